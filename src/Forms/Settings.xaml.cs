/*
 * Settings page whose bindings read from a new ProfileViewModel made per page instance.
 */
using FakturaMobile.ViewModel;

namespace FakturaMobile.Forms;

public partial class Settings : ContentPage
{
    public Settings()
	{
		InitializeComponent();
        this.BindingContext = new ProfileViewModel();
    }
}
