/*
 * Window that offers a video or a purchase, with a restore countdown, and falls back to a
 * no-connection view. Awake locates children by path and starts in the offer layout. Start fills
 * the localized texts and asks OnStatusChangeCallback through CheckStatus. SetReady and SetLoading
 * toggle the two layouts and reset the video text. Update shows the countdown and rechecks the
 * status every refreshTimeStart unscaled seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIAdsNoChoiceIAP : UIDefaultWindow {

    Text timerText;
    GameObject timerBox;

    GameObject confirmAdGO;
    GameObject confirmIapGO;

    GameObject confirmAdGOBG;
    GameObject confirmIapGOBG;

    GameObject noConnectionTextGO;
    GameObject loadingGOBG;

    protected Text watchVideoText;
    protected Text iapText;
    protected Text noConnectionText;
    
    // Use this for initialization
    void Awake()
    {
        // Paths are fixed; a missing child makes Find return null, and the following .gameObject
        // throws.
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        loadingGO = this.transform.Find("Loading").gameObject;

        confirmAdGO = this.transform.Find("WatchAVideo/Text").gameObject;
        confirmAdGOBG = this.transform.Find("WatchAVideo").gameObject;
        confirmIapGO = this.transform.Find("IAP/Text").gameObject;
        confirmIapGOBG = this.transform.Find("IAP").gameObject;
        noConnectionTextGO = this.transform.Find("NoConnection/Text").gameObject;
        // loadingGOBG is the NoConnection parent, toggled together with loadingGO and the
        // no-connection text.
        loadingGOBG = this.transform.Find("NoConnection").gameObject;

        // Starts in the offer layout until CheckStatus decides.
        loadingGO.SetActive(false);
        noConnectionTextGO.SetActive(false);
        loadingGOBG.SetActive(false);

        // The first periodic recheck in Update comes one full interval after Awake.
        refreshTimeCurrent = refreshTimeStart;

        watchVideoText = confirmAdGO.GetComponent<Text>();
        iapText = confirmIapGO.GetComponent<Text>();
        noConnectionText = noConnectionTextGO.GetComponent<Text>();
    }

    void Start ()
    {
        timerBox = this.transform.Find("TimerText").gameObject;
        timerText = timerBox.GetComponent<Text>();

        watchVideoText.text = gameController.GetText("menu_video_gain_sun");
        iapText.text = gameController.GetText("iap_buy_suns");
        noConnectionText.text = gameController.GetText("net_turn_on");

        // This is required after every change to watchVideoText, because the match below compares
        // the exact localized string.
        ChangeColorForChinese();

        CheckStatus();
    }

    // 在這個對話框中,只能用純字串,而沒辦法用TEXTMui
    void ChangeColorForChinese()
    {
        // Matches only these exact strings, so any other language or wording is left unchanged.
        // Each branch wraps one phrase in a tag and appends a trailing mark, so a second call no
        // longer matches and does nothing.
        if (watchVideoText.text == "觀看壹段小視頻獲得壹個免費太陽好嗎？")
        {
            watchVideoText.text = "觀看壹段小視頻獲得壹個<color=#FF7D7DFF>免費</color>太陽好嗎？ ✓";
        }
        if (watchVideoText.text == "观看一段小视频获得一个免费太阳好吗？")
        {
            watchVideoText.text = "观看一段小视频获得一个<color=#FF7D7DFF>免费</color>太阳好吗？ ✓";
        }       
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
        // The video text shows the same net_turn_on message as noConnectionText, without the
        // highlight.
        watchVideoText.text = gameController.GetText("net_turn_on");

        base.SetLoading();

        loadingGO.SetActive(true);
        noConnectionTextGO.SetActive(true);
        loadingGOBG.SetActive(true);

        confirmAdGOBG.SetActive(false);
        confirmIapGOBG.SetActive(false);

        gameController.HideIAPWorldIcon();
    }

    public void SetReady()
    {
        watchVideoText.text = gameController.GetText("menu_video_gain_sun");

        loadingGO.SetActive(false);
        noConnectionTextGO.SetActive(false);
        loadingGOBG.SetActive(false);

        confirmAdGOBG.SetActive(true);
        confirmIapGOBG.SetActive(true);

        // SetReady resets watchVideoText to the plain localized text, so the highlight has to be
        // applied again.
        ChangeColorForChinese();

        base.SetReady();
    }

    void CheckStatus()
    {
        // Without a callback, the window keeps whatever layout was last set.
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
            // Rounds before splitting, so 3599.7 s shows 60:00.
            int seconds = (int)Mathf.Round(gameController.lifeRestoreTimeCurrent) % 60;
            int minutes = (int)Mathf.Round(gameController.lifeRestoreTimeCurrent) / 60;
            timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }

        refreshTimeCurrent -= Time.unscaledDeltaTime;

        // Unscaled countdown, so rechecks continue while timeScale is 0.
        if (refreshTimeCurrent <= 0f)
        {
            refreshTimeCurrent = refreshTimeStart;
            CheckStatus();
        }
    }
}
