/*
 * Loads the shell from its XAML and lets the route CustomerDetail push a CustomerDetail page.
 */
using FakturaMobile.Forms;

namespace FakturaMobile;

public partial class AppShell : Shell
{
	public AppShell()
	{
		InitializeComponent();
		Routing.RegisterRoute("CustomerDetail", typeof(CustomerDetail));
	}
}
