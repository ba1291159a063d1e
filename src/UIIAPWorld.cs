/*
 * Shop window listing five purchase items under the children IAP1 to IAP5. FixTexts rebuilds their
 * labels from localized names, an optional promo suffix, and either store price strings or fixed
 * USD labels. Show reruns FixTexts and then does what the base Show does; Hide runs the base Hide
 * and then asks the controller to CheckLives. The base Update still polls the base CheckStatus,
 * which toggles the inherited Loading and Yes objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIIAPWorld : UIDefaultWindow {
	private GameObject iap1GO;
	private GameObject iap2GO;
	private GameObject iap3GO;
	private GameObject iap4GO;
	private GameObject iap5GO;

	protected Text text1;
	protected Text text2;
	protected Text text3;
	protected Text text4;
	protected Text text5;

	/// <summary>
	/// Hides the base Awake and calls it first, so mainText, loadingGO and confirmGO are looked up.
	/// </summary>
	void Awake () {
		base.Awake ();
		gameController = GameObject.Find ("GameController").GetComponent<GameController>();

		iap1GO = transform.Find ("IAP1").gameObject;
		iap2GO = transform.Find ("IAP2").gameObject;
		iap3GO = transform.Find ("IAP3").gameObject;
		iap4GO = transform.Find ("IAP4").gameObject;
		iap5GO = transform.Find ("IAP5").gameObject;

		text1 = transform.Find ("IAP1/TextIAP1").gameObject.GetComponent<Text>();
		text2 = transform.Find ("IAP2/TextIAP2").gameObject.GetComponent<Text>();
		text3 = transform.Find ("IAP3/TextIAP3").gameObject.GetComponent<Text>();
		text4 = transform.Find ("IAP4/TextIAP4").gameObject.GetComponent<Text>();
		text5 = transform.Find ("IAP5/TextIAP5").gameObject.GetComponent<Text>();
	}

	void Start () {
		FixTexts ();
	}

	private void FixTexts() {
		// Each label restarts from its localized text, so the suffixes appended below do not pile
		// up when Show calls this again.
		text1.text = gameController.GetText ("iap_item_1");
		text2.text = gameController.GetText ("iap_item_2");
		text3.text = gameController.GetText ("iap_item_3");
		text4.text = gameController.GetText ("iap_item_4");
		text5.text = gameController.GetText ("iap_item_5");

		if (gameController.gameClient.GetPromo1BundleCode () == ".promo1") {
			// Rich-text markup draws the promo description in red at size 30, followed by an
			// equals sign before the price.
			text1.text += "<color=#FF0000FF><size=30> - " + gameController.GetText("iap_promo1_desc1") + "</size></color><size=30> =</size>";
			text2.text += "<color=#FF0000FF><size=30> - " + gameController.GetText("iap_promo1_desc1") + "</size></color><size=30> =</size>";
			text3.text += "<color=#FF0000FF><size=30> - " + gameController.GetText("iap_promo1_desc1") + "</size></color><size=30> =</size>";
			text4.text += "<color=#FF0000FF><size=30> - " + gameController.GetText("iap_promo1_desc1") + "</size></color><size=30> =</size>";
			text5.text += "<color=#FF0000FF><size=30> - " + gameController.GetText("iap_promo1_desc1") + "</size></color><size=30> =</size>";
		}

		// The presence of key "1" is taken to mean that all five prices are loaded; otherwise
		// fixed USD labels are appended, so item 1 ends in " USD $1".
		if (gameController.pricesStr.ContainsKey ("1")) {
			text1.text += " <size=30>" + gameController.pricesStr ["1"] + "</size>";
			text2.text += " <size=30>" + gameController.pricesStr ["2"] + "</size>";
			text3.text += " <size=30>" + gameController.pricesStr ["3"] + "</size>";
			text4.text += " <size=30>" + gameController.pricesStr ["4"] + "</size>";
			text5.text += " <size=30>" + gameController.pricesStr ["5"] + "</size>";
		} else {
			text1.text += " USD $1";
			text2.text += " USD $2";
			text3.text += " USD $2";
			text4.text += " USD $2";
			text5.text += " USD $5";
		}

		// Item 1 is hidden only while the promo bundle is active and its hidden-items list
		// contains "1"; in every other case it is shown again.
		if (gameController.gameClient.GetPromo1BundleCode () == ".promo1" && System.Array.IndexOf (gameController.gameClient.GetPromo1HiddenItems (), "1") != -1 ) {
			iap1GO.SetActive (false);
		} else {
			iap1GO.SetActive (true);
		}
	}

	public override void Hide() {
		base.Hide();

		gameController.CheckLives ();
	}

	public void SetLoading() {
		sbyte lifeRestore = 1;
		string tempString = gameController.GetText ("ads_life_restore_no_net");
		// Replaces every "3" in the localized text with "1", so a "+3" becomes "+1". These public
		// methods hide the base ones, so the base CheckStatus does not reach them.
		tempString = tempString.Replace("3", lifeRestore.ToString());
		text1.text = tempString;

		base.SetLoading();
	}

	public void SetReady() {
		sbyte lifeRestore = 1;
		string tempString = gameController.GetText ("ads_life_restore");
		tempString = tempString.Replace("3", lifeRestore.ToString());
		mainText.text = tempString;

		base.SetReady();
	}


	void CheckStatus() {
		bool result = OnStatusChangeCallback ();

		if (result) {
			SetReady ();
		} else {
			SetLoading ();
		}
	}

	public void Show() {
		FixTexts ();

		this.gameObject.SetActive (true);
		gameController.PauseGame (true);
		gameController.SetModal (true);

		gameController.windowStack.Add(this);
	}
}
