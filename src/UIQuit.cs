/*
 * Quit confirmation window whose QuitBackText child shows the localized quit text. Show pauses the
 * game and opens through the base Show, Confirm closes the window and calls Application.Quit, and
 * Hide unpauses before running the base Hide.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIQuit : UIDefaultWindow {
	private GameObject textGO;

	protected Text text1;

	void Awake () {
		gameController = GameObject.Find ("GameController").GetComponent<GameController>();

		textGO = transform.Find ("QuitBackText").gameObject;

		text1 = textGO.GetComponent<Text> ();
	}

	void Start () {
		text1.text = gameController.GetText ("quit");
	}

	public void Show() {
		gameController.PauseGame (true);
		base.Show ();
	}

	IEnumerator HideWithDelay(float delay){
		yield return new WaitForSecondsRealtime (delay);
		base.Hide ();
		gameController.SetBlockPause (false);
		gameController.PauseGame (false);
		if (OnCloseCallback != null) {
			OnCloseCallback ();
		}
	}

	public void Confirm() {
		base.Hide ();
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit ();
	}

	public void Hide() {
		gameController.PauseGame(false);
		base.Hide ();
	}
}
