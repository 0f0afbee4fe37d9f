/*
 * Builds a request address from stored preferences, shows it in an alert, then fetches and
 * deserializes the customer list and caches the array on the instance.
 */
using FakturaMobile;

using System.Net.Http.Json;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using System.Text.Json;

namespace FakturaMobile.Data;
class DataService
{
    /// <summary>
    /// One client per service instance, reused for every request it makes.
    /// </summary>
    private HttpClient httpClient = new HttpClient();
    public CustomerListCompact[]? _customerListCompact;
    public CustomerListCompact[]? CustomerListCompact
    {
        get { return _customerListCompact; }
        set { _customerListCompact = value; }
    }

    public async Task<CustomerListCompact[]?> GetCustomerListCompact()
    {
        string server = Preferences.Get("Server", "");
        string location = Preferences.Get("Location", "");
        string requestUri = $"https://{server}/FakturaAPI/GetCustomerListCompact?Location={location}";

        await Application.Current.MainPage.DisplayAlert("Alert", requestUri, "OK");

        var response = await httpClient.GetAsync(requestUri);
        var jsonResponse = await response.Content.ReadAsStringAsync();
        // Caching here means later reads of the property return this same array.
        this.CustomerListCompact = JsonConvert.DeserializeObject<CustomerListCompact[]>(jsonResponse);

        return this.CustomerListCompact;

    }
}
