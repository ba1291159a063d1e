using UnityEngine;
using Heyzap;

public delegate void VideoCallback(string tag);
public delegate bool StatusCallback();

/// <summary>
/// Rewarded videos through the Heyzap SDK, on GlobalGO. Show plays the fetched video and calls
/// OnCompleteCallback once it is watched; offline or with no video fetched it calls OnCannotShowCallback.
/// </summary>
public class AdsManager : MonoBehaviour {

	public Callback OnCompleteCallback;
	public Callback OnCannotShowCallback;

	// The tag of the video shown and not yet reported complete; UnqueueVideo drops it.
	private string queuedTag;

	void Awake () {
		HZIncentivizedAd.SetDisplayListener(OnAdDisplay);
	}

	public bool IsConnected() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void Show(string tag) {
		if (!IsConnected()) {
			Debug.Log("Ads: cannot show video " + tag + ", offline");
			CannotShow();
			return;
		}

		if (!HZIncentivizedAd.IsAvailable()) {
			Debug.Log("Ads: cannot show video " + tag + ", none fetched");
			HZIncentivizedAd.Fetch();
			CannotShow();
			return;
		}

		queuedTag = tag;
		Debug.Log("Ads: showing video " + tag);
		HZIncentivizedAd.Show(tag);
	}

	public void UnqueueVideo() {
		if (queuedTag != null) {
			Debug.Log("Ads: video " + queuedTag + " dropped");
			queuedTag = null;
		}
	}

	void CannotShow() {
		if (OnCannotShowCallback != null) {
			OnCannotShowCallback();
		}
	}

	void OnAdDisplay(string state, string tag) {
		if (tag != queuedTag) {
			return;
		}

		if (state == "incentivized_result_complete") {
			queuedTag = null;
			Debug.Log("Ads: video " + tag + " completed");
			if (OnCompleteCallback != null) {
				OnCompleteCallback();
			}
			HZIncentivizedAd.Fetch();
		} else if (state == "failed") {
			queuedTag = null;
			Debug.Log("Ads: video " + tag + " failed");
			CannotShow();
		}
	}
}
