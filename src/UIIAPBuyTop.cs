/*
 * Purchase panel that fills its first child's Text from the localized key iap_buy_1 on Start. Show
 * pauses the game before activating the panel, while Hide only deactivates it and does not
 * unpause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIIAPBuyTop : MonoBehaviour, IPointerDownHandler {
	private GameController gc;

	private GameObject rateButtonGo;
	private GameObject text;

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
	}

	private void LoadTexts() {
		GameObject text1 = this.transform.GetChild (0).gameObject;

		text1.GetComponent<Text> ().text = gc.GetText ("iap_buy_1");
	}

	// Use this for initialization
	void Start () {
		LoadTexts ();
	}

	/// <summary>
	/// Empty body: pointer-down events on this panel do nothing here.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData) {
	}

	public bool isEnabled() {
		return this.gameObject.activeSelf;
	}

	public void Show() {
		gc.PauseGame (true);
		this.gameObject.SetActive (true);
	}
	
	public void Hide() {
		this.gameObject.SetActive (false);
	}
}
