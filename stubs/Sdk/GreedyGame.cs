// Stand-in for the GreedyGame plug-in (GreedyGame.Runtime.Common.GreedyAdManager): floating ad heads, fetched as
// AdNetworks.Fill["GreedyGame"] says.
namespace GreedyGame.Runtime.Common
{
    public class GreedyAdManager
    {
        public static GreedyAdManager Instance = new GreedyAdManager();

        public void FetchAdHead(string unitId) { AdNetworks.Ask("GreedyGame", unitId); }
        public void RemoveAllAdHead() { }
    }
}
