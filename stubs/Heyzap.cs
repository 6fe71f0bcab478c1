// Stand-in for the Heyzap ad SDK: shows no ads and calls nothing outside. Each ad type keeps
// whether one ad is loaded; showing it writes a line naming the type and tells the type's listener.
using System;
using UnityEngine;

namespace Heyzap {

	public class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;
		public static string publisherKey;
		public static bool started;

		public static void Start (string publisher_id, int options) {
			publisherKey = publisher_id;
			started = true;
		}

		// The stand-in writes no debug logs to hide.
		public static void HideDebugLogs () {
		}

		public static void ShowMediationTestSuite () {
			Console.WriteLine ("Heyzap mediation test suite opens");
		}
	}

	// One state per ad type: TAd is the type itself.
	public class HZAd<TAd> {
		public delegate void AdDisplayListener (string adState, string adTag);
		private static AdDisplayListener listener;
		private static bool loaded;

		public static void SetDisplayListener (AdDisplayListener displayListener) {
			listener = displayListener;
		}

		public static void Fetch () {
			loaded = loaded || HeyzapAds.started;
		}

		public static bool IsAvailable () {
			return loaded;
		}

		public static void Show () {
			if (loaded) {
				loaded = false;
				Console.WriteLine (typeof (TAd).Name + " shown");
				if (listener != null) {
					listener ("show", "default");
				}
			}
		}
	}

	public class HZInterstitialAd : HZAd<HZInterstitialAd> {
	}

	public class HZVideoAd : HZAd<HZVideoAd> {
	}

	public class HZIncentivizedAd : HZAd<HZIncentivizedAd> {
	}

	// No banner is ever shown, so its listener is never kept or told and its dimensions are empty.
	public class HZBannerAd {
		public delegate void AdDisplayListener (string adState, string adTag);

		public static void SetDisplayListener (AdDisplayListener displayListener) {
		}

		public static void GetCurrentBannerDimensions (out Rect banner) {
			banner = new Rect ();
		}
	}
}
