/*
 * Checks that a server and location typed into Settings are shown again by a new Phone, because
 * Preferences keeps them in a file.
 */
using Host;

namespace FakturaMobile.Tests;

public class SettingsTests
{
    [Fact]
    public void TypedServerAndLocationAreShownAgainAfterARestart()
    {
        var phone = new Phone();
        phone.Start();
        phone.Do("type 1 127.0.0.1:5080");
        phone.Do("type 2 Zentrale");

        Assert.Equal("== Settings ==\nServer\n[1] 127.0.0.1:5080\nLocation\n[2] Zentrale\n", new Phone().Start());
    }
}
