using UnityEngine;

public class MainIntroCam : MonoBehaviour {
	LoadGame loadObject;
	// Use this for initialization
	void Start () {
		loadObject = GameObject.Find("OverBlack").GetComponent<LoadGame>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Only calls SwitchScene on the "OverBlack" loader.
	/// </summary>
	void LoadTheGame()
	{
		loadObject.SwitchScene();
	}
}
