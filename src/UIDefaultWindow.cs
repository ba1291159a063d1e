/*
 * Base class for modal popup windows. Awake binds the children named Text, Loading and Yes; then
 * Start and a countdown in Update ask OnStatusChangeCallback whether to show the Yes button or the
 * loading indicator. Show activates the window, pauses the game, marks the controller modal and
 * adds the window to gameController.windowStack, while Hide and ConfirmAndHide undo the pause and
 * the modal flag. Subclasses override CheckStatus, SetLoading, SetReady and Hide to change what
 * each state shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDefaultWindow : MonoBehaviour {

	protected float refreshTimeCurrent;
	protected float refreshTimeStart = 1f;
	protected bool isModal = true;
	protected GameController gameController;
	protected Text mainText;

	public Callback OnCloseCallback;
	public VideoCallback OnConfirmCallback;
	public StatusCallback OnStatusChangeCallback;

	protected GameObject loadingGO;

	protected GameObject confirmGO;

	// Use this for initialization
	protected virtual void Awake () {
		gameController = GameObject.Find ("GameController").GetComponent<GameController> ();
		mainText = transform.Find ("Text").GetComponent<Text>();

		loadingGO = transform.Find ("Loading").gameObject;
		// SetLoading and SetReady null-check confirmGO because subclasses that replace this Awake
		// leave it unset.
		confirmGO = transform.Find ("Yes").gameObject;
		loadingGO.SetActive(false);
		refreshTimeCurrent = refreshTimeStart;
	}

	public void SetMainText(string label) {
		mainText.text = gameController.GetText (label);
	}

	protected virtual void SetLoading() {
		loadingGO.SetActive(true);

		if (confirmGO != null) {
			confirmGO.SetActive (false);
		}
	}

	protected virtual void SetReady() {
		loadingGO.SetActive(false);

		if (confirmGO != null) {
			confirmGO.SetActive (true);
		}
	}

	public void SetModal(bool enabled = true) {
		isModal = enabled;
	}

	public bool IsModal() {
		return isModal;
	}

	protected virtual void Start () {
		CheckStatus ();
	}

	public void ShowDelayed() {
		Invoke ("Show", 0.5f);
	}

	public void Show() {
		this.gameObject.SetActive (true);
		gameController.PauseGame (true);
		gameController.SetModal (true);
		gameController.windowStack.Add(this);
	}

	virtual public void Hide() {
		if (this.gameObject.activeSelf)
		{
			// GetBlockPause lets the controller keep the game paused after this window closes; the
			// modal flag is cleared either way.
			if (gameController.GetBlockPause() == false) {
				gameController.PauseGame(false);
			}

			gameController.SetModal (false);
			this.gameObject.SetActive (false);
		}
	}

	public void ConfirmAndHide() {
		if (this.gameObject.activeSelf)
		{
			gameController.SetModal (false);
			gameController.PauseGame(false);
			OnCloseCallback ();
			this.gameObject.SetActive (false);
		}
	}

	public void Confirm(string tag) {
		OnConfirmCallback (tag);
	}

	protected virtual void CheckStatus() {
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

	public bool IsShowing() {
		// A parent being inactive does not change the result.
		return this.gameObject.activeSelf;
	}

	protected virtual void Update() { 
		refreshTimeCurrent -= Time.unscaledDeltaTime;

		// The countdown uses unscaled time, so Time.timeScale does not slow it. With
		// refreshTimeStart at 1, the status is checked about once per real second, and resetting
		// to the start value drops any overshoot.
		if (refreshTimeCurrent <= 0) {
			refreshTimeCurrent = refreshTimeStart;
			CheckStatus ();
		}
	}
}
