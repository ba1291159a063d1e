/*
 * Ad prompt built on UIDefaultWindow. When OnStatusChangeCallback reports false, it shows the
 * no-network text, a lone No button and the loading indicator. When it reports true, it shows the
 * yes/no text with both buttons. The check runs on Start and again once per refreshTimeStart of
 * unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdsYesNo : UIDefaultWindow {

	[SerializeField]
	protected GameObject onlyNoGO;

	[SerializeField]
	protected GameObject noGO;

	void Awake () {
		// Serialized values are replaced by the children named OnlyNo and No, found before
		// base.Awake binds Text, Loading and Yes.
		onlyNoGO = transform.Find("OnlyNo").gameObject;
		noGO = transform.Find("No").gameObject;

		base.Awake();

		onlyNoGO.SetActive(false);
	}

	public void SetLoading() {
		onlyNoGO.SetActive(true);
		noGO.SetActive (false);
		mainText.text = gameController.GetText ("ads_checkpoint_no_net");
		base.SetLoading ();
	}

	public void SetReady() {
		onlyNoGO.SetActive(false);
		noGO.SetActive (true);
		mainText.text = gameController.GetText ("ads_checkpoint_yes_no");
		base.SetReady ();
	}

	protected override void CheckStatus() {
		if (OnStatusChangeCallback == null) {
			return;
		}

		bool result = OnStatusChangeCallback ();

		if (result) {
			SetReady ();
		} else {
			SetLoading ();
		}
	}

	void Update() { 
		refreshTimeCurrent -= Time.unscaledDeltaTime;

		if (refreshTimeCurrent <= 0) {
			refreshTimeCurrent = refreshTimeStart;
			CheckStatus ();
		}
	}
}
