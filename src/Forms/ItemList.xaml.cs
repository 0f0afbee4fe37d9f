/*
 * Item list page; its constructor only builds the XAML-defined layout.
 */
namespace FakturaMobile.Forms;

public partial class ItemList : ContentPage
{
	public ItemList()
	{
		InitializeComponent();
	}
}
