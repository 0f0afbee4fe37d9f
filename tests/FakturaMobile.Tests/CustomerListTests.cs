using FakturaMobile.Data;
using Host;
using Microsoft.Maui.Storage;

namespace FakturaMobile.Tests;

public class CustomerListTests : IDisposable
{
    readonly FakturaServer server = new(Customer(1, "Bäckerei Huber", "München"), Customer(2, "Gasthof Zur Post", "Bad Tölz"));
    readonly Phone phone = new();
    const string Rows = "(1) Bäckerei Huber | München\n(2) Gasthof Zur Post | Bad Tölz\n";

    public CustomerListTests()
    {
        Preferences.Set("Server", server.Address);
        Preferences.Set("Location", "Filiale");
        Global.MasterData = null;
        phone.Start();
    }

    public void Dispose() => server.Dispose();

    static CustomerListCompact Customer(int id, string name, string town) => new()
    {
        KUID = id, KUANREDE = "Firma", KUNAME1 = name, KUNAME2 = $"Name2 {id}", KUSTRASSE = $"Straße {id}", KUPLZ = $"8000{id}", KUORT = town,
        KUPERSON = $"Person {id}", KUZUHAENDEN = $"Hände {id}", KUTELEFON1 = $"089 {id}1", KUTELEFON2 = $"089 {id}2", KUTELEFAX = $"089 {id}3",
        KUEMAIL = $"kunde{id}@mail.example", KUINTERNET = $"www.kunde{id}.example"
    };

    [Fact]
    public void CustomerListShowsTheCustomersOfTheLocationSet()
    {
        var shown = phone.Do("go CustomerList");

        Assert.Equal($"Alert: http://{server.Address}/FakturaAPI/GetCustomerListCompact?Location=Filiale [OK]\n== Kundenübersicht ==\nFilter\n[1] \n" + Rows, shown);
        Assert.Equal(["/FakturaAPI/GetCustomerListCompact?Location=Filiale"], server.Requests);
    }

    [Fact]
    public void HeldListIsShownAgainWithoutRequestAndEmptyOneIsAskedFor()
    {
        phone.Do("go CustomerList");
        phone.Do("go Settings");
        Assert.EndsWith(Rows, phone.Do("go CustomerList"));
        Assert.Single(server.Requests);

        Global.MasterData!.CustomerListCompact = [];
        phone.Do("go Settings");
        Assert.EndsWith(Rows, phone.Do("go CustomerList"));
        Assert.Equal(2, server.Requests.Count);
    }

    [Fact]
    public void FilterKeepsCustomersWhoseNameOrTownHoldsTheTextIgnoringCase()
    {
        phone.Do("go CustomerList");

        Assert.EndsWith("[1] tÖlz\n(1) Gasthof Zur Post | Bad Tölz\n", phone.Do("type 1 tÖlz"));
        Assert.EndsWith("[1] BÄCK\n(1) Bäckerei Huber | München\n", phone.Do("type 1 BÄCK"));
        Assert.EndsWith("[1] \n" + Rows, phone.Do("type 1"));
        Assert.Equal(2, Global.MasterData!.CustomerListCompact!.Length);
    }
}
