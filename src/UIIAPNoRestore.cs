using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Notice that nothing could be restored; hides itself five seconds after showing.
/// </summary>
public class UIIAPNoRestore : MonoBehaviour {

	private GameController gc;

	private GameObject rateButtonGo;
	private GameObject text;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
	}

	private void LoadTexts() {
		// The label is expected to be the first child.
		GameObject text1 = this.transform.GetChild (0).gameObject;

		text1.GetComponent<Text> ().text = gc.GetText ("iap_norestore_1");
	}

	// Use this for initialization
	void Start () {
		LoadTexts ();

		// Texts are set before the object is hidden.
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
