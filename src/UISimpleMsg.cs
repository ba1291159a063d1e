/*
 * Short message overlay. SetTextKey sets its first child's text from a localized key. Show hides
 * the HUD, displays the message, and after a 3-second delay fades the text out over 0.5 seconds,
 * so the message stays up about 3.5 seconds before Hide runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISimpleMsg : MonoBehaviour {
	private GameController gc;

	private GameObject rateButtonGo;
	private RectTransform textTr;
	private Text text;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController>();

		textTr = (RectTransform)this.transform.GetChild (0);
		text = textTr.gameObject.GetComponent<Text>();
	}

	public void SetTextKey(string key) {
		text.text = gc.GetText (key);
	}

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive (false);
	}

	public bool isEnabled() {
		return this.gameObject.activeSelf;
	}

	public void ShowDelayed() {
		Invoke ("Show", 1.5f);
	}

	public void WaitAndShow(float delay) {
		// Invoke calls Show by name after the delay.
		Invoke ("Show", delay);
	}

	public void Show() {
		gc.HideHudElements ();

		this.gameObject.SetActive (true);

		LeanTween.alphaText (textTr, 0, 0.5f)
  		.setDelay(3)
		.setOnComplete(Hide);
	}

	public void Hide() {
		// Alpha is restored to 1 because the fade left it at 0, so the next Show starts opaque.
		Color c = text.color;
		text.color = new Color (c.r, c.g, c.b, 1f);

		this.gameObject.SetActive (false);
		gc.ShowHudElements ();
	}
}
