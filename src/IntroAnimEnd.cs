/*
 * Caches the LoadGame on OverBlack in Awake; End starts loading the game through it.
 */
using UnityEngine;

public class IntroAnimEnd : MonoBehaviour {

	LoadGame lg;
	void Awake()
	{
		lg=GameObject.Find("OverBlack").GetComponent<LoadGame>();
	}
	public void End(){
		lg.LoadTheGame();
	}
}
