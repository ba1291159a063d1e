/*
 * Shows and hides the button by moving it between its starting local position and x = -2000.
 * ActivateBack clears the Sun's BackReserveOn, calls BackSun and then hides the button.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
	private GameObject sunRef;
	private Sun sunRefSC;
	private GameObject BackButtonOB;
	
	private Vector3 Position;
	
	// Use this for initialization
	void Start ()
	{
		sunRef = GameObject.Find("CircleSun");
		sunRefSC =  sunRef.GetComponent<Sun>();
		BackButtonOB = transform.gameObject;
		Position = BackButtonOB.transform.localPosition;
		DesactivateBackButton();
		
	}
	
	public void ActivateBack ()
	{
		sunRefSC.BackReserveOn = false;
		sunRefSC.BackSun ();
		DesactivateBackButton ();
	}

	public void ActivateBackButton ()
	{
		BackButtonOB.transform.localPosition = Position;
	}

	public void DesactivateBackButton ()
	{
		BackButtonOB.transform.localPosition = new Vector2(-2000, 0);
	}
}
