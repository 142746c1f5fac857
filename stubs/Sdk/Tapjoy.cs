// Stand-in for the Tapjoy plug-in (TapjoyUnity.Tapjoy, and the Tapjoy namespace that GiftManager imports): records the GCM sender id.
namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public static string GcmSender;
        public static void SetGcmSender(string senderId) { GcmSender = senderId; }
    }
}

namespace Tapjoy
{
    /// <summary>The plug-in's older namespace; nothing in it is called.</summary>
    public static class TapjoyPlugin { }
}
