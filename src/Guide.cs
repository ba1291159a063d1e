/*
 * Shows finger-gesture hint objects while the player's target level is below 3. Each frame it
 * hides every hint unless the mouse button is held during active, unpaused play without the sun
 * being controlled, then picks one hint set from the sun's particle flags. The three bools
 * remember which set is showing so the same branch is not re-entered every frame.
 */
using UnityEngine;

public class Guide : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		TwofingerOB.SetActive(false);
		OnefingerOB.SetActive(false);
		OnefingerUpOB.SetActive(false);
		OnefingerDownOB.SetActive(false);
		TwofingerDownOB.SetActive(false);
		GC= GameObject.Find("GameController").GetComponent<GameController>();
	}
	GameController GC;
	bool overlevel;
	public GameObject OnefingerOB;
	public GameObject OnefingerUpOB;
	public GameObject OnefingerDownOB;
	public GameObject TwofingerOB;
	public GameObject TwofingerDownOB;
	bool OnefingerUp;
	bool OnefingerDown;
	bool TwofingerDown;

	// Update is called once per frame
	void Update () {
		// From level 3 on, the else branch hides all hints once, guarded by overlevel, which is
		// cleared again if the level drops back under 3.
		if(GC.userTargetLevel<3){
		if(overlevel)
			overlevel=false;
		if(!Input.GetMouseButton(0)||GC.hardPause||GC.showingModalWindow||Time.timeScale==0||!GC.gameon||GC.sun.controlled)
		{
			OnefingerDownOB.SetActive(false);
			OnefingerOB.SetActive(false);
			OnefingerUpOB.SetActive(false);
			OnefingerDown=false;
			OnefingerUp=false;
			TwofingerOB.SetActive(false);
			TwofingerDownOB.SetActive(false);
			TwofingerDown=false;
			return;
		}
		// The one-finger-down hint appears when sunPsOn is set, and is skipped while either down
		// hint is already showing.
		if(GC.sun.sunPsOn && !OnefingerDown && !TwofingerDown)
		{
			OnefingerDownOB.SetActive(true);
			OnefingerOB.SetActive(true);
			OnefingerUpOB.SetActive(false);

			OnefingerDown=true;
			OnefingerUp=false;
		}
		else if(Input.GetMouseButton(0) && !GC.sun.sunPsOn && !OnefingerUp && !GC.sun.bigFlamePsOn)
		{
			OnefingerOB.SetActive(true);
			OnefingerDownOB.SetActive(false);
			OnefingerUpOB.SetActive(true);

			OnefingerUp=true;
			OnefingerDown=false;
			TwofingerDown=false;

			TwofingerOB.SetActive(false);
			TwofingerDownOB.SetActive(false);
		}
		else if(GC.sun.bigFlamePsOn && !TwofingerDown)
		{
			OnefingerOB.SetActive(false);
			OnefingerDownOB.SetActive(false);
			OnefingerUpOB.SetActive(false);
			OnefingerDown=false;
			OnefingerUp=false;
			
			TwofingerDown=true;
			TwofingerOB.SetActive(true);
			TwofingerDownOB.SetActive(true);
		}
		}
		else{
			if(!overlevel){
			overlevel=true;
				OnefingerDownOB.SetActive(false);
				OnefingerOB.SetActive(false);
				OnefingerUpOB.SetActive(false);
				OnefingerDown=false;
				OnefingerUp=false;
				TwofingerOB.SetActive(false);
				TwofingerDownOB.SetActive(false);
				TwofingerDown=false;
			}
		}
	}
}
