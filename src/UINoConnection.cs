/*
 * Timed no-connection notice. Show blocks input, reveals the loading icon, the background and the
 * net_turn_on text, then runs the base Show. HideWithDelay closes the notice 4.5 real seconds
 * later: it clears the input block and the pause block, unpauses the game, and calls
 * OnCloseCallback if one is set. Awake replaces the base lookup, so Loading is the only base field
 * bound from the hierarchy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UINoConnection : UIDefaultWindow {
	private GameObject noConnectionTextGO;
	private GameObject loadingGOBG;

	protected Text text1;

	void Awake () {
		gameController = GameObject.Find ("GameController").GetComponent<GameController>();

		loadingGO = transform.Find ("Loading").gameObject;
		noConnectionTextGO = transform.Find ("NoConnection/Text").gameObject;
		loadingGOBG = transform.Find ("NoConnection").gameObject;
	
		loadingGO.SetActive(false);
		noConnectionTextGO.SetActive(false);
		loadingGOBG.SetActive(false);

		refreshTimeCurrent = refreshTimeStart;

		text1 = noConnectionTextGO.GetComponent<Text> ();
	}

	void Start () {
		text1.text = gameController.GetText ("net_turn_on");
	}

	public void Show() {
		gameController.SetInputBlocked (true);
		this.SetLoading();
		base.Show ();
		// Realtime wait, so the notice also closes while the game is paused. A hide still pending
		// from an earlier Show is stopped first.
		StopAllCoroutines ();
		StartCoroutine(HideWithDelay(4.5f));
	}

	IEnumerator HideWithDelay(float delay){
		yield return new WaitForSecondsRealtime (delay);
		// Hide unpauses only when the pause block is off, so the block is cleared and the game
		// unpaused explicitly afterwards.
		gameController.SetInputBlocked (false);
		this.Hide ();
		gameController.SetBlockPause (false);
		gameController.PauseGame (false);

		if (OnCloseCallback != null) {
			OnCloseCallback ();
		}
	}

	public void SetLoading() {
		text1.text = gameController.GetText ("net_turn_on");

		loadingGO.SetActive(true);
		noConnectionTextGO.SetActive(true);
		loadingGOBG.SetActive(true);
	}

	public void SetReady() {
	}

	void CheckStatus() {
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

	/// <summary>
	/// The countdown still resets here, but no status check runs from it.
	/// </summary>
	void Update() { 
		refreshTimeCurrent -= Time.unscaledDeltaTime;

		if (refreshTimeCurrent <= 0) {
			refreshTimeCurrent = refreshTimeStart;
		}
	}
}
