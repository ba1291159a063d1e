/*
 * Sets up a face block that sits on the floor and lights up the first time its head is struck.
 * Awake caches children of Main by path. Initialize resets the dark state: black particles, glows
 * off, mouth upright and the idle animation at a random phase. touchMe switches once to the lit
 * state. SetPos places the block and derives a vertical band from sprite bounds. FixDirection and
 * FixSpeed use that band to bob the head, thrusting up with particles near the bottom and falling
 * under gravity past the top.
 */
using UnityEngine;
using System.Collections;

public class FlyingFace : BlockBase,IBlock {
	private GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	
	private GameObject Head;
	private GameObject leftEye;
	private GameObject rightEye;
	private GameObject EyeLight1;
	private GameObject EyeLight2;
	private GameObject Glow;

	private GameObject leftEyeCenter;
	private GameObject Mouth;
	private GameObject rightEyeCenter;

	private Transform ThirdEyeTop;
	private GameObject ThirdEyeTopGlow;
	private SpriteRenderer ThirdEyeTopSR;

	private Animator animator;
	private SpriteRenderer srZone;
	private SpriteRenderer srHead;

	private ParticleSystem ps;

	private Transform childSwitch;

	public float eyeMoveSpeed=.6f;
	
	private bool On;
	
	public float followDistance=13;
	private bool isFollowing;
	private bool FaceLight;
	private float bottomLimit;
	private float topLimit;

	private int direction=1;

	public float maxSpeed;
	private float accel=1.002f;
	private float gravityForce;

	private Vector2 currentSpeed = new Vector2(0,0);

	private bool thrustOn;
	private bool restoringEyePosition;

	private float mass=.8f;
	private float aggresiveSpeed=2f;

	public Color White;
	public Color Black;

	private void Awake(){
		SetBasics();
		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();

		childSwitch = transform.Find ("Main/CircleNEW512");
		animator = gameObject.GetComponent<Animator>();

		Head = transform.Find ("Main/CircleNEW512").gameObject;
		ThirdEyeTop = transform.Find ("Main/CircleNEW512/ThirdEyeTop");
		ps = transform.Find("Main/CircleNEW512/Particle System").GetComponent<ParticleSystem> ();

		ThirdEyeTopSR = ThirdEyeTop.GetComponent<SpriteRenderer> ();

		ThirdEyeTopGlow = transform.Find ("Main/CircleNEW512/ThirdEyeTop/Glow").gameObject;
		Glow = transform.Find ("Main/CircleNEW512/Glow").gameObject;
		Mouth = transform.Find ("Main/CircleNEW512/Mouth").gameObject;
		
		GameObject GO = transform.Find ("Main/256Gradient").gameObject;
		srZone = GO.GetComponent<SpriteRenderer> ();
		srHead = Head.GetComponent<SpriteRenderer> ();

		// With mass 0.8 this is 0.784, which FixSpeed subtracts from vertical speed per second of
		// frame time.
		gravityForce = 0.98f * (mass);
	}

	public void Initialize(float width, float height, int blockState){
		LoadComponents();

		goMain.transform.localScale=new Vector2(width,height);
		// Head y scale is its x scale times width/height, which cancels Main's stretch: Main at
		// (2,1) with head x scale s gives head local (s,2s), so world (2s,2s) and the head stays
		// round.
		Head.transform.localScale = new Vector2(Head.transform.localScale.x,Head.transform.localScale.x*(width/height));
		numberOfTouched=blockState;

		ThirdEyeTopSR.sortingOrder=205;
		ThirdEyeTopGlow.SetActive (false);
		Glow.SetActive (false);
		FaceLight=false;

		ps.startColor = Black;

		// A random normalized start time keeps several faces out of step with each other.
		animator.Play("FlyingFace",-1,Random.Range(0f,1f));
		Mouth.transform.rotation=Quaternion.Euler (0,0,0);

	}

	public void SetPos(float x,float y){
		transform.position=position=new Vector2(x,y);
		// Main is lifted to floorposition plus one 200th of its own y scale, so taller blocks sit
		// slightly higher.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200f);


		// Bounds are in world space, so the band is computed only after the move above. The top
		// limit is the zone's top edge minus one head height, and the bottom limit is the zone's
		// bottom edge plus 1.5 head heights.
		topLimit = srZone.bounds.center.y + srZone.bounds.size.y / 2 - srHead.bounds.size.y;
		bottomLimit = srZone.bounds.center.y - srZone.bounds.size.y / 2 + srHead.bounds.size.y*1.5f;
	}
	
	public Vector3 GetSize(){
		return selfColl.bounds.size;
	}
	
	public GameObject GetGameObject(){
		return goMain;
	}

	public Transform GetTransform(){
		return MainTransform;
	}

	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		// Only a hit on the head child while still dark lights the face. Later hits still count
		// and play a random sound but change nothing else.
		if(coll.transform==childSwitch && !FaceLight){
			Glow.SetActive (true);
			Mouth.transform.rotation=Quaternion.Euler (0,0,180);
			FaceLight = true;
			ps.startColor = White;
			animator.Play("GlowFlyingFace",-1,0);
			gController.soundManager.PlayGameSound(gController.soundManager.FlyingFace[Random.Range(0, gController.soundManager.FlyingFace.Length)],true);
		}
	}

	/// <summary>
	/// Caps speed at maxSpeed, then picks a direction. Above topLimit it turns downward unless
	/// following. Below bottomLimit it always turns upward, even while following.
	/// </summary>
	private void FixDirection(){
		if(currentSpeed.magnitude>maxSpeed){
			currentSpeed=Vector2.ClampMagnitude(currentSpeed,maxSpeed);
		}
		
		if(Head.transform.position.y>topLimit){
			if(!isFollowing){
				direction=-1;
			}
		}else if(Head.transform.position.y<bottomLimit ){
			direction=1;
		}
	}

	/// <summary>
	/// While rising, adds accel per second, doubled by aggresiveSpeed when following, and starts
	/// the particles once. While falling it stops them once. Gravity is applied in both cases.
	/// Example at dt 0.02: +0.02004 against −0.01568, a net rise of 0.00436 per frame.
	/// </summary>
	private void FixSpeed(){
		if(direction==1){
			if(isFollowing){
				currentSpeed.y+=direction*accel*Time.deltaTime*aggresiveSpeed;
			}else{
				currentSpeed.y+=direction*accel*Time.deltaTime;

			}
			if(!thrustOn){
				ps.Play();
				thrustOn = true;
			}
		}else{
			if(thrustOn){
				ps.Stop();
				thrustOn = false;
			}
		}
		currentSpeed.y-=gravityForce*Time.deltaTime;

	}
	
	private IEnumerator EyeRestore(){
		
		float maxTime=2f;
		float currentTime=0;
		
		
		while(currentTime<=maxTime){
			yield return  null;
			currentTime +=Time.deltaTime;
			rightEyeCenter.transform.position=Vector3.Lerp(rightEyeCenter.transform.position,rightEye.transform.position,currentTime);
			leftEyeCenter.transform.position=Vector3.Lerp(leftEyeCenter.transform.position,leftEye.transform.position,currentTime);
		}
		
	}

	private void Update () {
	}
}
