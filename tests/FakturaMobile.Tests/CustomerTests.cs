/*
 * Drives the customer pages through a Phone against a FakturaServer that answers with two fixed
 * customers, then checks what the screen shows and which requests reach the server. xUnit builds a
 * new instance for each test, so each test gets its own server and Phone. The preferences file and
 * Global's members outlive a test, so the constructor sets them before phone.Start. Rows is the
 * unfiltered list as Phone prints it.
 */
using FakturaMobile.Data;
using System.Reflection;
using FakturaMobile.Forms;
using Host;
using Microsoft.Maui.Storage;

namespace FakturaMobile.Tests;

public class CustomerTests : IDisposable
{
    readonly FakturaServer server = new(Customer(1, "Bäckerei Huber", "München"), Customer(2, "Gasthof Zur Post", "Bad Tölz"));
    readonly Phone phone = new();
    const string Rows = "(1) Bäckerei Huber | München\n(2) Gasthof Zur Post | Bad Tölz\n";

    public CustomerTests()
    {
        Preferences.Set("Server", server.Address);
        Preferences.Set("Location", "Filiale");
        Global.MasterData = null;
        Global.CurrentCustomer = null;
        phone.Start();
    }

    public void Dispose() => server.Dispose();

    /// <summary>
    /// Every field is built from the id, so a detail page proves which customer it shows: customer
    /// 2 gets the postcode 80002 and the first phone number 089 21.
    /// </summary>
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

        // The alert comes before the heading because Phone records alerts while the command runs
        // and prints the page only afterwards. [1] is the empty filter entry.
        Assert.Equal($"Alert: https://{server.Address}/FakturaAPI/GetCustomerListCompact?Location=Filiale [OK]\n== Kundenübersicht ==\nFilter\n[1] \n" + Rows, shown);
        Assert.Equal(["/FakturaAPI/GetCustomerListCompact?Location=Filiale"], server.Requests);
    }

    [Fact]
    public void HeldListIsShownAgainWithoutRequestAndEmptyOneIsAskedFor()
    {
        phone.Do("go CustomerList");
        phone.Do("go Settings");
        Assert.EndsWith(Rows, phone.Do("go CustomerList"));
        Assert.Single(server.Requests);

        // An emptied held list makes the page fetch again, so an empty list counts as not loaded.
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

    [Fact]
    public void TappingACustomerShowsItsDetailsAndBackShowsTheList()
    {
        phone.Do("go CustomerList");

        Assert.Equal("""
            == Kundendaten ==
            KundenNr.
            2
            Anrede
            Firma
            Name1
            Gasthof Zur Post
            Name2
            Name2 2
            Straße
            Straße 2
            PLZ
            80002
            Ort
            Bad Tölz
            Person
            Person 2
            zu Händen
            Hände 2
            Telefon 1
            089 21
            Telefon 2
            089 22
            Telefax
            089 23
            E-Mail
            kunde2@mail.example
            Internet
            www.kunde2.example

            """, phone.Do("tap 2"));
        Assert.EndsWith("[1] \n" + Rows, phone.Do("back"));
        Assert.Single(server.Requests);
        // Tapping row 2 again passes only if the list's SelectedItem no longer equals customer 2.
        // The stub's setter ignores an unchanged value and would raise no SelectionChanged.
        Assert.StartsWith("== Kundendaten ==\nKundenNr.\n2\n", phone.Do("tap 2"));
    }

    [Fact]
    public void ClearedSelectionGoesNowhere()
    {
        phone.Do("go CustomerList");
        var list = (CustomerList)Shell.Current.CurrentPage!;

        // The handler is private, so reflection calls it with a null sender and the empty
        // selection that clearing raises. The page must stay and no customer may become current.
        typeof(CustomerList).GetMethod("OnSelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(list, [null, new SelectionChangedEventArgs([])]);

        Assert.Same(list, Shell.Current.CurrentPage);
        Assert.Null(Global.CurrentCustomer);
    }
}
