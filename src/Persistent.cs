/*
 * Builds the GameClient that later code reads, chosen from the client string set in the Inspector,
 * and keeps this object alive across scene loads. For non-generic clients it also starts a vendor
 * SDK when the client asks for one, switches localization to a language derived from the system
 * language, and fills a health notice label. The blocked flag stays set from the Huawei SDK start
 * until HuaweiOnPayResult answers. Ads are then switched off or prefetched according to the chosen
 * client.
 */
using UnityEngine;
using System;
using SmartLocalization;
using UnityEngine.UI;

public class Persistent : MonoBehaviour {

    [Tooltip("possible values: dorsalio, dorsalio-ly, dorsalio-huawei, generic")]
    public string client = "generic";

    public bool clientSpecific;
    public GameClient gameClient;
    public bool blocked;

	// Use this for initialization
	void Awake () {

        DontDestroyOnLoad(this.gameObject);

        if (client != "generic")
        {
            // Stays empty unless the system language is Simplified or Traditional Chinese; the
            // client's FilterLanguage gets the final say below.
            String languageCode = string.Empty;
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                languageCode = "zh-CHS";
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                languageCode = "zh-CHT";
            }

            if (client == "dorsalio")
            {
                gameClient = new DORSALIOClient();
            }
            else if (client == "dorsalio-ly")
            {
                gameClient = new DORSALIOMainLandLYClient();
            }
            else if (client == "dorsalio-huawei")
            {
                gameClient = new DORSALIOMainLandHuaweiClient();
            }
            else
            {
                Debug.Log("wrong client. Quitting.");
                Application.Quit();
                // Application.Quit does not end this method, so the return keeps the code below
                // from using a null gameClient.
                return;
            }

            initSDK();
            clientSpecific = true;
			
			languageCode = gameClient.FilterLanguage(languageCode);
			
            LanguageManager lm = LanguageManager.Instance;
            lm.ChangeLanguage(languageCode);

            String healthyText = lm.GetTextValue("health_advice");
            GameObject.Find("/Canvas/client_DORSALIO/Healthy").GetComponent<Text>().text = healthyText;
        }
        else
        {
            gameClient = new GenericClient();
        }

		if (!gameClient.GetAdsEnabledLives()) {
			GetComponent<AdsManager> ().enabled = false;
		} else {
			Heyzap.HZIncentivizedAd.Fetch ();
		}
	}

    void initSDK()
    {
        if (gameClient.GetSDK() == "huawei")
        {
            blocked = true;
            Helpers.InitHuaweiSDK();
        }
    }
	
	void OnApplicationQuit(){
		print("on application quit.");
	}
	
	void OnApplicationPause(bool paused){
		print("start: on app pause: " + paused);
	}

    public void HuaweiOnPayResult(string success)
    {
        blocked = false;
        Debug.Log("Huawei pay result: '" + success + "'");

        // Only the exact string "false" quits; any other value, including an empty one, lets the
        // game continue.
        if (success == "false")
        {
            Debug.Log("quit Application");
            Application.Quit();
        }
        else
        {
            Debug.Log("continue Application");
        }
    }
}
