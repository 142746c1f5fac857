/*
 * Holds the fallback state for each of the four ad types (banner, full, more, video): a failed
 * flag and the last fallback order used. Each value is read and written through a plain
 * getter/setter pair that performs no checks.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace NeocortexData
{
	public class NeocortexFallBack {
		/// <summary>
		/// Members are numbered by position from 0, so inserting a channel shifts the numeric value
		/// of every channel after it.
		/// </summary>
		public enum AdChannelEnum {  AdChannelAdMob,AdChannelFlurry,AdChannelAppLovin,AdChannelChartboost, AdChannelCustomPopup,  AdChannelNordaro,  AdChannelMLSelf,      AdChannelMopub, AdChannelPlayHaven, AdChannelRevmob, AdChannelTapJoy, AdChannelVServ, AdChannelVungle,AdChannelAppodeal,AdChannelInmobi,AdChannelAdcolony,AdChannelFb};
		/// <summary>
		/// AdTypeNone is 0, so a default AdTypeEnum value means no type.
		/// </summary>
		public enum AdTypeEnum { AdTypeNone,  AdTypeBanner, AdTypeFull, AdTypeMore, AdTypeVideo, };
		/// <summary>
		/// The failed flags start as false, the C# default for bool.
		/// </summary>
		private bool isBannerFallBackFailed;
		private bool isFullFallBackFailed;
		private bool isMoreFallBackFailed;
		private bool isVideoFallBackFailed;
		/// <summary>
		/// The order fields start at -1, below any order index of 0 or higher, to show that none
		/// has been recorded yet.
		/// </summary>
		private int lastBannerFallBackOrder=-1;
		private int lastFullFallBackOrder=-1;
		private int lastMoreFallBackOrder=-1;
		private int lastVideoFallBackOrder=-1;

		public NeocortexFallBack ()
		{
		}

		public bool getIsBannerFallBackFailed()
		{
			return isBannerFallBackFailed;
		}
		public void setIsBannerFallBackFailed(bool val)
		{
			isBannerFallBackFailed=val;	
		}
		public int getLastBannerFallBackOrder()
		{
			return lastBannerFallBackOrder;
		}
		public void setLastBannerFallBackOrder(int val)
		{
			lastBannerFallBackOrder=val;	
		}
		public bool getIsFullFallBackFailed()
		{
			return isFullFallBackFailed;
		}
		public void setIsFullFallBackFailed(bool val)
		{
			isFullFallBackFailed=val;	
		}
		public int getLastFullFallBackOrder()
		{
			return lastFullFallBackOrder;
		}
		public void setLastFullFallBackOrder(int val)
		{
			lastFullFallBackOrder=val;	
		}
		public bool getIsMoreFallBackFailed()
		{
			return isMoreFallBackFailed;
		}
		public void setIsMoreFallBackFailed(bool val)
		{
			isMoreFallBackFailed=val;	
		}
		public int getLastMoreFallBackOrder()
		{
			return lastMoreFallBackOrder;
		}
		public void setLastMoreFallBackOrder(int val)
		{
			lastMoreFallBackOrder=val;	
		}
		public bool getIsVideoFallBackFailed()
		{
			return isVideoFallBackFailed;
		}
		public void setIsVideoFallBackFailed(bool val)
		{
			isVideoFallBackFailed=val;	
		}
		public int getLastVideoFallBackOrder()
		{
			return lastVideoFallBackOrder;
		}
		public void setLastVideoFallBackOrder(int val)
		{
			lastVideoFallBackOrder=val;	
		}
	}


}
