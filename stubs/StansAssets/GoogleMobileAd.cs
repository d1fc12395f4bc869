// Stand-in for Stan's Assets Google Mobile Ad: no ad is ever loaded or shown.
public static class GoogleMobileAd {
	public static void Init() {
	}

	public static void LoadInterstitialAd() {
	}

	public static void ShowInterstitialAd() {
	}
}
