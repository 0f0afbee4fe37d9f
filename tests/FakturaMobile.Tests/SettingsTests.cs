using FakturaMobile.Forms;

namespace FakturaMobile.Tests;

public class SettingsTests
{
    static List<Entry> Entries(Element element) =>
        element.LogicalChildren.SelectMany(child => (child is Entry entry ? [entry] : Entries(child))).ToList();

    [Fact]
    public void TypedServerAndLocationAreShownOnTheNextSettingsPage()
    {
        var typed = Entries(new Settings());
        typed[0].Text = "127.0.0.1:5080";
        typed[1].Text = "Zentrale";

        var shown = Entries(new Settings());

        Assert.Equal(["127.0.0.1:5080", "Zentrale"], shown.Select(entry => entry.Text));
    }
}
