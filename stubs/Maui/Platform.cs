// Stand-ins for MAUI's platform parts that the app only names:
// Permissions (in a `using static`) and Android's ResourceIdManager, which the
// Android resource designer parts call; on this machine there is nothing to update.
namespace Microsoft.Maui.ApplicationModel
{
    /// <summary>
    /// Empty here, while MAUI's Permissions holds the permission types and the check and request
    /// methods.
    /// </summary>
    public static class Permissions { }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
