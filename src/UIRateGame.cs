/*
 * Rate-the-game panel. Start fills three labels from localized keys and deactivates the object,
 * Show activates it and pauses the game, and Hide unpauses the game, deactivates the panel and
 * clears the controller's focused window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIRateGame : UIBasic, IUIBasic{
	private GameController gc;

	private GameObject rateButtonGo;
	private GameObject panelGo;

	private bool blockClose = false;
	public float closableAfter = 1f;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController>();

		panelGo = this.transform.Find("Panel").gameObject;
		rateButtonGo = this.transform.Find("Panel/RateButton").gameObject;
	}

	private void LoadTexts() {
		GameObject rateTextGo = this.transform.Find ("Panel/TextRate").gameObject;
		GameObject rateButtonTextGo = this.transform.Find ("Panel/RateButton/Text").gameObject;
		GameObject alreadyTextGo = this.transform.Find ("Panel/Already/Text").gameObject;

		rateTextGo.GetComponent<Text> ().text = gc.GetText ("rate_1");
		rateButtonTextGo.GetComponent<Text> ().text = gc.GetText ("rate_2");
		alreadyTextGo.GetComponent<Text> ().text = gc.GetText ("rate_already_1");
	}

	// Use this for initialization
	void Start () {
		LoadTexts ();

		// Start runs only while the object is active, so the labels are filled before it hides
		// itself.
		this.gameObject.SetActive (false);
	}

	public bool isEnabled() {
		return this.gameObject.activeSelf;
	}

	private void UnblockClose() {
		blockClose = false;
	}

	public void Show() {
		this.gameObject.SetActive (true);

		// Hide ignores calls until DelayClose clears this flag closableAfter real seconds later;
		// with the default of 1, a tap half a second after Show leaves the panel open.
		blockClose = true;
		StartCoroutine (DelayClose (closableAfter));

		gc.PauseGame (true);
	}

	IEnumerator DelayClose(float waitTime){
		yield return new WaitForSecondsRealtime (waitTime);

		UnblockClose ();
	}

	public void Hide() {
		if (blockClose) {
			return;
		}

		gc.PauseGame (false);
		this.gameObject.SetActive (false);

		gc.SetFocusedWindow (null);
	}
}
