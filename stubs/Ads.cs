// Stand-in for the ad plug-ins' layer that the scripts talk to (AdMob and Unity Ads). No ad network is here: nothing
// is ever loaded or ready and nothing plays; the flags change only by the scripts' or a test's own assignment.
public static class AdmobInfo {
	public static string IsAdInterstitial = "";
	public static string IsVideoLoaded = "";
	public static string IsVideoShowed = "";
	public static string BannerCmd = "";
}

public static class UnityAdsInfo {
	public static string Ads_Flow = "";
}

namespace Ads {
	public static class MyUnityADS {
		public static bool IsReady() { return false; }
		public static bool IsReadyShow() { return false; }
		public static void ShowAd() { }
		public static void ShowRewardedAd() { }
	}
}
