using System.Runtime.CompilerServices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FakturaMobile.Tests;

static class Isolation
{
    // Preferences and the test server's trusted certificate go to a folder of the test run, not to the user's own.
    [ModuleInitializer]
    internal static void KeepPreferencesApart()
    {
        var folder = Directory.CreateTempSubdirectory("FakturaMobile.Tests").FullName;
        // On Linux, .NET puts LocalApplicationData under XDG_DATA_HOME and the current user's
        // certificate stores under HOME.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        Environment.SetEnvironmentVariable("HOME", folder);
    }
}
