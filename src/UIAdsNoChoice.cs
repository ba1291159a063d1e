/*
 * Window for a life restore by ad, with a countdown to the next restore. Start shows the ready
 * text, then CheckStatus asks OnStatusChangeCallback: true keeps the ready state and false
 * switches to SetLoading. Update shows lifeRestoreTimeCurrent as minutes:seconds and repeats
 * CheckStatus every refreshTimeStart unscaled seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIAdsNoChoice : UIDefaultWindow {

    Text timerText;
    GameObject timerBox;
    
    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start ()
    {
        timerBox = this.transform.Find("TimerText").gameObject;
        timerText = timerBox.GetComponent<Text>();

        // Overwritten at once by SetReady, then by the state that CheckStatus finds.
        mainText.text = gameController.GetText("ads_life_restore");

        SetReady();
        CheckStatus();
    }

    public void HideTimer()
    {
        timerBox.SetActive(false);
    }

    public void ShowTimer()
    {
        timerBox.SetActive(true);
    }

    public void SetLoading()
    {
        sbyte life = gameController.GetCurrentMaxLives();
        string txt = gameController.GetText("ads_life_restore_no_net");
        // Replace changes every "3" in the text; with 5 max lives, "3 lives" becomes "5 lives".
        txt = txt.Replace("3", life.ToString());
        mainText.text = txt;

        base.SetLoading();
    }

    public void SetReady()
    {
        sbyte life = gameController.GetCurrentMaxLives();
        string txt = gameController.GetText("ads_life_restore");
        // Every "3" in the text becomes "1".
        txt = txt.Replace("3", "1");
        mainText.text = txt;

        base.SetReady();
    }

    void CheckStatus()
    {
        // With no callback, the window stays in the state that Start's SetReady left.
        if (OnStatusChangeCallback == null)
        {
            return;
        }

        bool res = OnStatusChangeCallback();
        
        if (res)
        {
            SetReady();
        }
        else
        {
            SetLoading();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.lifeRestoreTimeCurrent >= 0f)
        {
            // Example: 125.6 s gives 02:06, and 59.6 s gives 01:00.
            int seconds = (int)Mathf.Round(gameController.lifeRestoreTimeCurrent) % 60;
            int minutes = (int)Mathf.Round(gameController.lifeRestoreTimeCurrent) / 60;
            timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }

        // Rechecks the status every refreshTimeStart seconds; unscaled, so a timeScale of 0 does
        // not stop it.
        refreshTimeCurrent -= Time.unscaledDeltaTime;

        if (refreshTimeCurrent <= 0f)
        {
            refreshTimeCurrent = refreshTimeStart;
            CheckStatus();
        }
    }
}
