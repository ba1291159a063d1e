using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIAdsLoading : UIDefaultWindow {

    // Use this for initialization
    void Awake()
    {
        // Only fills gameController; the base Awake is not called.
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
