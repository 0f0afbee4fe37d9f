/*
 * Supplier list page that only loads its XAML-defined layout.
 */
namespace FakturaMobile.Forms;

public partial class SupplierList : ContentPage
{
	public SupplierList()
	{
		InitializeComponent();
	}
}
