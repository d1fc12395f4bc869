// Stand-in for the Chartboost ads SDK: nothing is ever cached or shown.
namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
		public static readonly CBLocation GameOver = new CBLocation();
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) {
		}

		public static void cacheRewardedVideo(CBLocation location) {
		}

		public static bool hasInterstitial(CBLocation location) {
			return false;
		}

		public static void showInterstitial(CBLocation location) {
		}
	}
}
