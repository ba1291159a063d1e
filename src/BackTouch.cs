/*
 * On any 2D trigger entry, sends the Sun back and makes the Back component on this object's root
 * play its explosion burst.
 */
using UnityEngine;

public class BackTouch : MonoBehaviour 
{
	private Back BackSC;
	private GameObject sunRef;
	private Sun sunRefSC;
	private GameObject audioplayer;
	public AudioManage soundManager;

	// Use this for initialization
	void Start ()
	{
		sunRef = GameObject.Find("CircleSun");
		sunRefSC =  sunRef.GetComponent<Sun>();
		BackSC = (Back)transform.root.gameObject.GetComponent(typeof(Back));
	}
		
	void OnTriggerEnter2D()
	{
		sunRefSC.BackSun();
		BackSC.CatchBack();
	}		


}
