// Stand-in for the GreedyGame plug-in (GreedyGame.Runtime.Common.GreedyAdManager): floating ad heads, fetched as AdNetworks.Fill["GreedyGame"] says.
using System.Collections.Generic;

namespace GreedyGame.Runtime.Common
{
    public class GreedyAdManager
    {
        public static GreedyAdManager Instance = new GreedyAdManager();
        /// <summary>The ad heads on screen, by unit id.</summary>
        public List<string> AdHeads = new List<string>();

        public void FetchAdHead(string unitId) { if (AdNetworks.Ask("GreedyGame", unitId)) AdHeads.Add(unitId); }
        public void RemoveAllAdHead() { AdHeads.Clear(); }
    }
}
