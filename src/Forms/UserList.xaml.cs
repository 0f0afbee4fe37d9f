/*
 * User list page that only loads its XAML-defined layout.
 */
namespace FakturaMobile.Forms;

public partial class UserList : ContentPage
{
	public UserList()
	{
		InitializeComponent();
	}
}
