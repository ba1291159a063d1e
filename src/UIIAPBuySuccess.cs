using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase success notice that hides itself five seconds after showing.
/// </summary>
public class UIIAPBuySuccess : MonoBehaviour {

	private GameController gc;

	private GameObject rateButtonGo;
	private GameObject text;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
	}

	private void LoadTexts() {
		// The label is expected to be the first child.
		GameObject text1 = this.transform.GetChild (0).gameObject;

		text1.GetComponent<Text> ().text = gc.GetText ("iap_buy_success_1");
	}

	// Use this for initialization
	void Start () {
		LoadTexts ();

		// Texts are loaded first so they are set while the object is still active, then it is
		// hidden until Show.
		this.gameObject.SetActive (false);
	}

	public bool isEnabled() {
		return this.gameObject.activeSelf;
	}

	public void Show() {
		this.gameObject.SetActive (true);

		// Invoke calls Hide by name; a Hide still pending from an earlier Show is cancelled first.
		CancelInvoke ("Hide");
		Invoke ("Hide", 5f);
	}

	public void Hide() {
		this.gameObject.SetActive (false);
	}
}
