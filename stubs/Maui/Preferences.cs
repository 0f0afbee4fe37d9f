// Stand-in for Microsoft.Maui.Storage.Preferences: the values are kept in a
// file under the user's local application data, so they survive a restart.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

public static class Preferences
{
    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FakturaMobile", "preferences.json");

    public static string Get(string key, string defaultValue) =>
        Read().TryGetValue(key, out var value) && value != null ? value : defaultValue;

    public static void Set(string key, string? value)
    {
        var values = Read();
        values[key] = value;
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
    }

    static Dictionary<string, string?> Read() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string?>>(File.ReadAllText(FilePath))! : new();
}
