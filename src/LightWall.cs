/*
 * Moves a wall along x every physics step at WallSpeed, which starts at 0.01. The speed grows by
 * WallMaxspeed while the sun leads the wall by more than 95 units.
 */
using UnityEngine;

public class LightWall : MonoBehaviour {
	Sun sun;
	Vector3 ScreenPos;
	
	float WallSpeed;
	public float WallMinspeed;
	public float WallMaxspeed;


	// Use this for initialization
	void Start () {
		sun = GameObject.Find("CircleSun").GetComponent<Sun>();
		WallSpeed = 0.01f;
	
	}
	void FixedUpdate()
	{
		if (sun.gameObject.transform.localPosition.x - transform.localPosition.x > 95) 
		{ 
			WallSpeed = WallSpeed + WallMaxspeed;

		}
		else if (WallSpeed > WallMinspeed) 
		{			
			WallSpeed = WallSpeed - (WallMaxspeed*2); 
		}
		// This check adds to the branch above. Under 30 units with speed above WallMinspeed, the
		// net change is minus one WallMaxspeed; at or below WallMinspeed, it is plus one.
		if (sun.gameObject.transform.localPosition.x - transform.localPosition.x < 30) 
		{ 
			WallSpeed = WallSpeed + WallMaxspeed;

		}
		transform.localPosition += new Vector3 (WallSpeed,0,0);

		
	}
}
