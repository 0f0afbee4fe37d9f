/*
 * Checks that the app starts on Settings inside an AppShell with six routes, and that four of
 * those routes open pages showing only a welcome text.
 */
using Host;

namespace FakturaMobile.Tests;

public class StartTests
{
    [Fact]
    public void AppStartsOnSettingsInAShellOfSixPages()
    {
        var shown = new Phone().Start();

        Assert.IsType<AppShell>(Application.Current!.MainPage);
        Assert.Equal(["Settings", "CustomerList", "ItemList", "RentList", "SupplierList", "UserList"], Shell.Current.Items.Select(item => item.Route));
        Assert.StartsWith("== Settings ==\nServer\n[1] ", shown);
    }

    [Fact]
    public void ItemRentSupplierAndUserListOpenFromTheShell()
    {
        var phone = new Phone();
        phone.Start();

        foreach (var page in new[] { "ItemList", "RentList", "SupplierList", "UserList" })
            Assert.Equal($"== {page} ==\nWelcome to .NET MAUI!\n", phone.Do("go " + page));
    }
}
