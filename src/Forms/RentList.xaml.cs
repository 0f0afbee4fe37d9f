/*
 * Rent list page whose constructor only loads its XAML-defined layout.
 */
namespace FakturaMobile.Forms;

public partial class RentList : ContentPage
{
	public RentList()
	{
		InitializeComponent();
	}
}
