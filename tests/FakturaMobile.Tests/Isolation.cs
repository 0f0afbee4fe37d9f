using System.Runtime.CompilerServices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FakturaMobile.Tests;

static class Isolation
{
    // Preferences go to a folder of the test run, not to the user's own.
    [ModuleInitializer]
    internal static void KeepPreferencesApart() =>
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("FakturaMobile.Tests").FullName);
}
