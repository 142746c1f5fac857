// Stand-in for the Tapjoy plug-in (TapjoyUnity.Tapjoy, and the Tapjoy namespace that GiftManager imports): takes the
// GCM sender id and does nothing with it.
namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public static void SetGcmSender(string senderId) { }
    }
}

namespace Tapjoy
{
    /// <summary>The plug-in's older namespace; nothing in it is called.</summary>
    public static class TapjoyPlugin
    {
    }
}
