// Stand-in for the Heyzap ads SDK (rewarded video): an ad is ready after Fetch and completes when shown; offline nothing can be fetched or shown.
using UnityEngine;

namespace Heyzap {

	/// <summary>
	/// Rewarded ("incentivized") video. Show reports to the display listener, at once:
	/// "show", "incentivized_result_complete", "hide"; or "failed" when there is no ad or no network.
	/// </summary>
	public static class HZIncentivizedAd {

		public delegate void AdDisplayListener(string state, string tag);

		static bool ready;
		static AdDisplayListener listener;

		static bool Online() {
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		/// <summary>
		/// Loads the next ad; offline nothing is loaded (and an ad fetched before is dropped).
		/// </summary>
		public static void Fetch() {
			ready = Online();
		}

		public static bool IsAvailable() {
			return ready && Online();
		}

		public static void SetDisplayListener(AdDisplayListener displayListener) {
			listener = displayListener;
		}

		/// <summary>
		/// Shows the fetched ad, which the player watches to the end; it must be fetched again afterwards.
		/// </summary>
		public static void Show(string tag) {
			if (!IsAvailable()) {
				Report("failed", tag);
				return;
			}
			ready = false;
			Report("show", tag);
			Report("incentivized_result_complete", tag);
			Report("hide", tag);
		}

		static void Report(string state, string tag) {
			if (listener != null) {
				listener(state, tag);
			}
		}
	}
}
