/*
 * Holds two overlays, the PanelMenu and PanelPopup children, which Start hides once the popup's
 * texts are filled. ShowMenu and ShowPopup pause the game, record the shown panel in currentWindow
 * and block Hide for closableAfter real seconds through the DelayClose coroutine. After that, Hide
 * closes whichever panel is current and unpauses the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIIAPLevels : UIBasic, IUIBasic {
	private GameController gc;

	private GameObject menuGO;

	private GameObject popupGO;

	private GameObject currentWindow;

	private bool blockClose = false;
	public float closableAfter = 1f;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController> ();

		menuGO = this.transform.Find("PanelMenu").gameObject;

		popupGO = this.transform.Find("PanelPopup").gameObject;
	}

	private void LoadTexts() {
		GameObject text1 = this.popupGO.transform.GetChild (0).gameObject;
		text1.GetComponent<Text> ().text = gc.GetText ("iap_all_1");

		// The second text sits one level deeper, under the popup's second child.
		GameObject text2 = this.popupGO.transform.GetChild (1).GetChild (0).gameObject;
		text2.GetComponent<Text> ().text = gc.GetText ("iap_all_2");
	}

	// Use this for initialization
	void Start () {
		LoadTexts ();

		popupGO.SetActive (false);
		menuGO.SetActive (false);
	}

	public void Hide() {
		// Does nothing when no panel is open or the close delay is still running; with
		// closableAfter at 1, a Hide half a second after ShowMenu is ignored.
		if (currentWindow == null || blockClose) {
			return;
		}

		currentWindow.SetActive (false);
		currentWindow = null;
		gc.PauseGame (false);
	}

	IEnumerator DelayClose(float waitTime){
		yield return new WaitForSecondsRealtime (waitTime);

		UnblockClose ();
	}

	public bool isEnabled() {
		return this.gameObject.activeSelf;
	}

	public void ShowMenu() {
		menuGO.SetActive(true);

		blockClose = true;
		StartCoroutine (DelayClose (closableAfter));

		gc.PauseGame (true);

		currentWindow = menuGO;
	}

	private void UnblockClose() {
		blockClose = false;
	}

	public void Show() {
	}

	public void ShowPopup() {
		// As for the menu, a tap closes the popup only after closableAfter seconds; HidePopup
		// closes it directly.
		blockClose = true;
		StartCoroutine (DelayClose (closableAfter));

		gc.PauseGame (true);

		popupGO.SetActive (true);

		currentWindow = popupGO;
	}

	public void HidePopup() {
		gc.PauseGame (false);

		popupGO.SetActive (false);

		currentWindow = null;
	}
}
