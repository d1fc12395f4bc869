// Stand-in for Stan's Assets Mobile Native Popups: the rate popup is logged when shown and waits for an answer from the host or a test; the preloader shows nothing.
using UnityEngine;

public enum MNDialogResult {
	RATED,
	DECLINED,
	REMIND
}

public class MNPopup {
	public delegate void MNPopupAction();
}

public class MNRateUsPopup : MNPopup {
	// Host/test side: the popup shown last and not answered yet (null if none).
	public static MNRateUsPopup Shown;

	public readonly string title;
	public readonly string message;
	public readonly string rate;
	public readonly string decline;
	public readonly string remind;
	MNPopupAction onRate;
	MNPopupAction onDecline;

	static MNRateUsPopup() {
		Engine.Resetting += delegate {
			Shown = null;
		};
	}

	public MNRateUsPopup(string title, string message, string rate, string decline, string remind) {
		this.title = title;
		this.message = message;
		this.rate = rate;
		this.decline = decline;
		this.remind = remind;
	}

	public void SetAppleId(string appleId) {
	}

	public void AddRateUsListener(MNPopupAction callback) {
		onRate += callback;
	}

	public void AddDeclineListener(MNPopupAction callback) {
		onDecline += callback;
	}

	public void Show() {
		Shown = this;
		Debug.Log(title + " " + message + " [" + rate + "] [" + decline + "] [" + remind + "]");
	}

	// Host/test side: closes the shown popup with the player's choice (REMIND calls no listener).
	public static void Answer(MNDialogResult result) {
		MNRateUsPopup popup = Shown;
		Shown = null;
		if (result == MNDialogResult.RATED && popup.onRate != null) {
			popup.onRate();
		}
		if (result == MNDialogResult.DECLINED && popup.onDecline != null) {
			popup.onDecline();
		}
	}
}

public static class MNP {
	public static void ShowPreloader(string title, string message) {
	}

	public static void HidePreloader() {
	}
}
