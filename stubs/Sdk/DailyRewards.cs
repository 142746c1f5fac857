// Stand-in for the Daily Rewards asset (com.niobiumstudios.dailyrewards): a reward is due when a day has passed since
// the last claim (kept in PlayerPrefs); DailyRewardsCanvas is the plainest form of its "DailyRewardsExampleCanvas"
// scene.
using System;
using UnityEngine;

namespace com.niobiumstudios.dailyrewards
{
    public class DailyRewards
    {
        const string LastClaimKey = "DailyRewardsLastClaim";
        static readonly DailyRewards one = new DailyRewards();
        public static DailyRewards instance { get { return one; } }

        /// <summary>Never claimed, or claimed a day or more ago.</summary>
        public bool isRewardAvailable()
        {
            long ticks;
            return !long.TryParse(PlayerPrefs.GetString(LastClaimKey), out ticks)
                || DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc) >= TimeSpan.FromDays(1);
        }

        internal void claimReward() { PlayerPrefs.SetString(LastClaimKey, DateTime.UtcNow.Ticks.ToString()); }
    }

    /// <summary>The asset's scene: records the claim and goes on to the menu.</summary>
    public class DailyRewardsCanvas : MonoBehaviour
    {
        void Start()
        {
            DailyRewards.instance.claimReward();
            Application.LoadLevel("MenuScene");
        }
    }
}
