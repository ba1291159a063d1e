/*
 * Passes the end and showEnd calls on to the GameController object that Awake finds by name.
 */
using UnityEngine;

public class BackPause : MonoBehaviour
{
	GameController gc;
	
	public float timeScale = 1.0f;

	void Awake() {
		gc = GameObject.Find("GameController").GetComponent<GameController>();
	}

	public void end() {
		 
		gc.OnHideBackPause();
	}

	public void showEnd() {
		gc.OnShowBackPauseEnd();
	}

}
