/*
 * Displays the shared compact customer list, loading it through Global.MasterData on appearance
 * when missing, filters it as text changes, and on selection stores the customer in
 * Global.CurrentCustomer and opens the CustomerDetail route.
 */
using FakturaMobile.Data;

namespace FakturaMobile.Forms;

public partial class CustomerList : ContentPage
{
	public CustomerList()
	{
		InitializeComponent();
	}

	protected override async void OnAppearing()
	{
		base.OnAppearing();
		await Task.Delay(100);
		await DoReloadData();
	}

	private async Task DoReloadData() {
		// A cached non-empty list is reused; otherwise a fresh DataService replaces the shared one
		// before loading.
		if(Global.MasterData == null || Global.MasterData.CustomerListCompact == null || Global.MasterData.CustomerListCompact.Length == 0) {
			Global.MasterData = new DataService();
			await ReadCustomerListCompact();
		}
		ViewCustomerList.ItemsSource = Global.MasterData.CustomerListCompact;
    }
	private async Task ReadCustomerListCompact() {
		await Global.MasterData.GetCustomerListCompact();
	}

	private void OnFilterChanged(object sender, TextChangedEventArgs e) {
		string filter = e.NewTextValue ?? "";
		ViewCustomerList.ItemsSource = Global.MasterData?.CustomerListCompact?.Where(c =>
			c.KUNAME1.Contains(filter, StringComparison.OrdinalIgnoreCase) || c.KUORT.Contains(filter, StringComparison.OrdinalIgnoreCase)).ToArray();
	}

	private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
        if (e.CurrentSelection.Count != 0) {
			Global.CurrentCustomer = (CustomerListCompact?)e.CurrentSelection[0];
            Shell.Current.GoToAsync("CustomerDetail");
            // Clearing the selection re-raises this event with an empty selection, which the count
            // check ignores.
            ViewCustomerList.SelectedItem = null;
        }
    }
}
