/*
 * Follows the sun with a perspective camera. TrackPlayer chases the sun's x, and AdjustZoom eases
 * y and z; both run every LateUpdate. The camera backs away further the higher the sun sits above
 * the fixed bottom line and the faster it moves along x. Clamps keep the view's lower edge at or
 * above that line. When the sun bobs fast in place, CheckIsShaking freezes the framing on a saved
 * position. Leaving that state ramps the follow speed back up through CamAccelCR.
 */
using UnityEngine;
using System.Collections;

public class MainCamera : MonoBehaviour {
	GameObject sun;
	Sun sunLogic;

	Rigidbody2D sunRb;
	Vector3 bottom;
	float diff;
	Vector3 targety;
	float destSpeedZoom;
	float currentSpeedZoom;
	public float zoomThreshold=10;
	public float startZ=-10;
	
	public bool StartGame;
	public float slowestspeed = 1.1f; 
	public float fastestspeed = 1.0f;
	public float maxdist = 1f;
	public float speedinc = 0.001f; 
	public float speeddec = 0.5f; 
	float speedx = 1;
	
	public float zoomOutFactor = 1.5f;
	
	
	
	
	public float maxZoomIn = -70f;

	public float maxZoomOut = -310f;
	
	
	public float speedZoomFactor=3; // in fct of speed, how much zoom ?
	public float speedZoomSmoothnessFactor=3; // in fct of speed, how smooth is zoom
	public float speedZoomInSmoothness=2f; // in fct of speed, how smooth is zoom in

	[Tooltip("passé cette vitesse moyene, la cam se stabilise")]
	public float AvgSpeedStableThreshold=9f; // avg speed above threshold is stable !
	public float stableTime=1f;
	float stableTimeCurrent;
	bool isStable;

	public float minZoomStable=-25f;

	Vector3 stablePos;


	public float camSpeedSmoothFactor = 0.03f;
	float camSpeedSmoothFactorOrig = 0.03f;

	public int fixedScreenWidthAndroid=480;	

	// in world unit
	public float shakeDetectVerticalLength=4.6f;
	
	void Start () {
		
		if (fixedScreenWidthAndroid>0)
		{
			// Keeps the aspect ratio using integer maths: a 1080 by 1920 screen becomes 480 by
			// 853.
			int height=fixedScreenWidthAndroid*Screen.height/Screen.width;
			Debug.Log("width: " + fixedScreenWidthAndroid + ", height: " + height);
			Screen.SetResolution(fixedScreenWidthAndroid,height,true);
		}

		// The world point of the bottom-left view corner at the near plane, lowered 3 units. It is
		// the floor line that the framing is kept above.
		bottom=Camera.main.ViewportToWorldPoint(new Vector3(0, 0, Camera.main.nearClipPlane));
		bottom.y-=3f; // display down some to be focus on the sun in v 2.3
		
		StartGame=true;
		transform.position = new Vector3(transform.position.x,transform.position.y,startZ); // at start zoom really far below Start Zoom
		// Saved so that CamAccelCR has a value to ramp back to.
		camSpeedSmoothFactorOrig=camSpeedSmoothFactor;
		
		SetOvers();
	}
	
	public Vector2 GetFrustumSize(float dist)
	{
		// Perspective frustum size at distance dist: with a 60 degree field of view and dist 10,
		// the height is about 11.55.
		float height = 2.0f*dist*Mathf.Tan(Camera.main.fieldOfView*0.5f*Mathf.Deg2Rad);
		float width = height*Camera.main.aspect;
		return new Vector2(width, height);
	}

	public float GetMaxFrustumWidth()
	{
		// maxZoomOut is negative, hence the Abs.
		float height = Mathf.Abs(2.0f*maxZoomOut*Mathf.Tan(Camera.main.fieldOfView*0.5f*Mathf.Deg2Rad));
		return height*Camera.main.aspect;
	}

	public float GetMaxFrustumHeight()
	{
		return Mathf.Abs(2.0f*maxZoomOut*Mathf.Tan(Camera.main.fieldOfView*0.5f*Mathf.Deg2Rad));
	}




	void SetOvers()
	{
		Transform overlay= transform.GetChild(0);
		// Places the first child just past the near plane and makes it 1% larger than the view
		// there, so it covers the whole screen.
		overlay.localPosition=new Vector3(0,0,Camera.main.nearClipPlane+0.01f);

		Vector2 frustumSize = GetFrustumSize(Camera.main.nearClipPlane);
		overlay.localScale=new Vector3(frustumSize.x*1.01f,frustumSize.y*1.01f,1);

	}

	void Awake()
	{
		sun =GameObject.Find("CircleSun");
		sunRb=sun.GetComponent<Rigidbody2D>();
		sunLogic = sun.GetComponent<Sun>();
		TrackPlayer();
		AdjustZoom();
	}

	void TrackPlayer()
	{
		if (Time.timeScale == 0) 
		{
						return;
				} 
		// make camera slower if too fast
		if (Mathf.Abs(sun.transform.position.x - transform.position.x) > maxdist && speedx > fastestspeed)
			{
				// speedx divides the step below, so lowering it makes the camera close more of the
				// gap. It only shrinks while above fastestspeed.
				speedx = speedx  - speeddec;
			}
		// important, accelerate if user is active
		if (Input.GetMouseButton(0) && speedx < slowestspeed)
		{
			speedx = speedx + speedinc;
		}
		
		diff = transform.position.x - sun.transform.position.x;

		// Moves 1/speedx of the gap to the sun each frame. At speedx 1 the camera lands on the
		// sun's x; at 2, a 4-unit gap shrinks to 2.
		transform.position = new Vector3(transform.position.x - diff/speedx,transform.position.y,transform.position.z);
	}
	
	void LateUpdate () {
		TrackPlayer();
		AdjustZoom();
	}
	
	public void InstantTrack()
	{
		// Same framing as AdjustZoom but applied at once, using the sun's x with no speed zoom and
		// no smoothing.
		Vector3 target=Vector3.Lerp(bottom,sun.transform.position,0.7f);
		// Picks the distance at which half the view height spans half the sun-to-bottom gap times
		// zoomOutFactor. Because the sun is above bottom, the result is negative, which places the
		// camera behind the scene.
		float targetZ=(bottom.y - sun.transform.position.y) * 0.5f * zoomOutFactor / Mathf.Tan( Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad); ;
		// Never nearer than startZ.
		if (targetZ>startZ) 
		{
			targetZ=startZ;
		}   
		
		target.z=targetZ;
		target.x=sun.transform.position.x;
		
		float height = Mathf.Abs(2.0f*targetZ*Mathf.Tan(Camera.main.fieldOfView*0.5f*Mathf.Deg2Rad));
		// Raising target.y to minHeight keeps the view's lower edge at the z = 0 plane at or above
		// bottom.y.
		float minHeight=bottom.y+height/2;
		
		if (target.y < minHeight)
		{
			target.y=minHeight;
		}
		transform.position=target;
	}

	void CheckIsStableOld()
	{
		Vector3 pos = sunLogic.GetAvgPos();
		Vector3 distAvg = pos - sun.transform.position;
		if (Mathf.Abs(distAvg.y)<6.6f && Mathf.Abs(distAvg.x)<0.5f && transform.position.z<minZoomStable)
		{
			if (!isStable)
			{
				stableTimeCurrent+=Time.deltaTime;
				if (stableTimeCurrent>stableTime)
				{
					isStable=true;
				}
			} 

		} 
		else 
		{
			stableTimeCurrent=0;
			isStable=false;

		}

	}

	

	/// <summary>
	/// Counts time while the sun's average position stays within shakeDetectVerticalLength
	/// vertically and 0.5 horizontally and the camera is farther than minZoomStable. Past
	/// stableTime, the velocity checks below are retried every frame until they pass or the
	/// position check fails.
	/// </summary>
	void CheckIsShaking()
	{
		Vector3 pos = sunLogic.GetAvgPos();
		Vector3 distAvg = pos - sun.transform.position;
		if (Mathf.Abs(distAvg.y)<shakeDetectVerticalLength && Mathf.Abs(distAvg.x)<0.5f && transform.position.z<minZoomStable)
			{
				if (!isStable)
				{
					stableTimeCurrent+=Time.deltaTime;
					if (stableTimeCurrent>stableTime)
					{
						// GetAvgVelMagnitude must exceed AvgSpeedStableThreshold while GetAvgVel's
						// magnitude stays below 5. stablePos then freezes the point the framing
						// uses.
						if (sunLogic.GetAvgVelMagnitude()>AvgSpeedStableThreshold && sunLogic.GetAvgVel().magnitude<5f)
						{
							isStable=true;
							stablePos=sun.transform.position;
						}
						
					}
				} 
				
			} 
			else 
			{
				if (isStable)
				{
					// Leaving the stable state restarts the follow speed from zero.
					StartCoroutine(CamAccelCR());
				}
				stableTimeCurrent=0;
				isStable=false;
				
			}
		
	}

	IEnumerator CamAccelCR()
	{
		
		float startSpeed=0;
		while(true)
		{
			// Rises 0.02 per second, so the default 0.03 is restored after about 1.5 seconds.
			// Until then, y and z follow slowly.
			startSpeed+=0.02f*Time.deltaTime;
			camSpeedSmoothFactor=startSpeed;
			if(startSpeed>camSpeedSmoothFactorOrig)
			{
				camSpeedSmoothFactor=camSpeedSmoothFactorOrig;
				break;
			}
			yield return null;
		}
	}


	
	public void AdjustZoom(){
        if (Time.timeScale == 0)
        {
            return;
        }
        
		
		CheckIsShaking();

		Vector3 whichSun=sun.transform.position;
		if (isStable)
		{
			whichSun=stablePos;
		}

		Vector3 target=Vector3.Lerp(bottom,whichSun,0.7f);
		// Target y lies 70% of the way from bottom to the sun, and z uses the same formula as
		// InstantTrack.
		float targetZ=(bottom.y - whichSun.y) * 0.5f * zoomOutFactor / Mathf.Tan( Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad) ; // the outer A = MIN VISIBLE SPACE
		
		// slow
		if (!isStable)
		{
			// Recomputed each frame, not accumulated. With speedZoomFactor 3 and smoothness 3, an
			// x velocity of 6 gives 18 and pulls z back by 6. It pulls back by only 3 when the new
			// value is below the last one, since speedZoomInSmoothness 2 also divides it.
			destSpeedZoom=sunRb.velocity.x*speedZoomFactor; 			
			if(currentSpeedZoom>destSpeedZoom)	{
				
				currentSpeedZoom=destSpeedZoom/speedZoomSmoothnessFactor/speedZoomInSmoothness;
			} else { 		
				
				currentSpeedZoom=destSpeedZoom/speedZoomSmoothnessFactor;
			}
			targetZ-=currentSpeedZoom;
			
		} 
		
		
		
		if (targetZ>startZ) 
		{
			targetZ=startZ;
		}   
		
		// After this clamp, z is at most maxZoomIn, so with the default -70 the camera never comes
		// nearer than 70 units.
		if (targetZ>maxZoomIn)
		{
			targetZ=maxZoomIn;
		}
		
		target.z=targetZ;
		// x keeps the value TrackPlayer set this frame.
		target.x=transform.position.x;
		
		float height = Mathf.Abs(2.0f*targetZ*Mathf.Tan(Camera.main.fieldOfView*0.5f*Mathf.Deg2Rad));
		float minHeight=bottom.y+height/2;
		
		
		if (target.y < minHeight)
		{
			target.y=minHeight;
		}


		// !!!!not lerp here, it will slow really fast when zooming out, and it creates boundaries...
		float tmpy=( transform.position.y - target.y)*camSpeedSmoothFactor;
		// Moves a fixed fraction of the gap per frame: a y gap of 10 at factor 0.03 closes 0.3
		// units, so the easing depends on frame rate.
		float tmpz=( transform.position.z - target.z)*camSpeedSmoothFactor;
		
		
		if (StartGame) 
		{
			StartGame = false; // zoom fast at start
			transform.position = target;
			
		}else {
			
            transform.position=new Vector3(target.x,transform.position.y-tmpy,transform.position.z-tmpz);
	
		}
		// The camera's distance to z = 0 is -z, so the far plane reaches 36 units beyond that
		// plane.
		Camera.main.farClipPlane = -transform.position.z + 36f;

	}
	
}
