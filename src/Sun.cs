/*
 * Drives a physics ball through a side-scrolling level. FixedUpdate applies a constant forward
 * push each physics step. While the primary mouse button is held, it instead brakes, pushes down
 * when falling and drives flame effects and sounds; when steering mode is on, it pulls the body
 * toward the pointer and spends a fuel counter. The *_root handlers receive collision and trigger
 * events: they award fuel for newly touched blocks, keep the ball bouncing, and kill it after it
 * sits still or stays in water too long. Power-ups and steering share one gravity counter,
 * currentGravityScale, which is clamped to 0..1 whenever it is written to the rigidbody.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Sun: MonoBehaviour {

	public float bounce = 1;
	/// <summary>
	/// 1 for forward, -1 while BackSun is active; it multiplies xSpeed in FixedUpdate, so it also
	/// flips the sign of the braking force.
	/// </summary>
	int direction = 1;
	public float ylimit = -6f; //could go to design?
	public float stepBounce = 0.09f;
	public float xSpeed = 2f;
	public float xSpeedSlowMult = 1f;
	public float xSpeedMax = 5f;
	public float precisionForce = 5f;
	public float slowDownFactor = 30f;
	/// <summary>
	/// Above this height FixMaxAltitude pushes down. With the defaults, y = 45 gives 5 * ((45 - 40)
	/// / 5) = 5 units of downward force.
	/// </summary>
	public float maxAltitude = 40;
	float altitudeSlowdownHeight = 5;
	public float altitudeSlowdownForce = 5;
	float highestJump;

	public bool alive = true;

	public Vector2 startPosition = new Vector2 (0, 45); //should go to design
	public float jumpForce;

	public Rigidbody2D rb;

	Collider2D selfColl;
	Collider2D destroyColl;
	SunDestroyTrigger destroyTriggerLogic;
	public float downForce = 2f;

	/// <summary>
	/// The farthest x reached while alive and the game is on; GetFarthest returns it.
	/// </summary>
	float xFarthest = 0;

	GameController gameController;

	public float stoppedTimeout = 5f;
	/// <summary>
	/// The last two rigidbody positions, with [0] the newest; shifted once per FixedUpdate.
	/// </summary>
	Vector2[] prevPosition = new Vector2[2];

	public float drownTime = 5f;
	float currentDrownTime = 5f;

	TrailRenderer TrailRenderer;

	public float controlForce = 5;
	public float controlTopSpeed = 6;
	public float controlExtraTopSpeed = 10;

	public float maxControlTime = 10;
	public float controlTimePerFuelUnit = 1f;

	Color StartColor;
	public float curXSpeed;

	float ColorSpeed;
	public float ColorSpeedInc;
	public SpriteRenderer OverSR;
	public GameObject OverGO;
	public Color DeathColor;
	public Color OverStartColor;
	public Color OverEndColor;

	public int featherTime = 15;
	public float controlExtraForce = 15;

	IEnumerator FeatherCoroutine = null;
	IEnumerator BackCoroutine = null;

	Bird birdLogic;

	public int controlTouchCountTrigger;

	public bool controlled;

	/// <summary>
	/// A sum of contributions: 1 after ResetBirdControl, -1 while steering, -0.9 while Feather is
	/// on. For example 1 - 0.9 - 1 = -0.9 is applied as gravity 0; ending steering gives 0.1, then
	/// ending Feather gives 1.0.
	/// </summary>
	float currentGravityScale;

	public bool FeatherOn = false;
	public bool BackOn = false;
	public bool BackReserveOn = false;

	public ParticleSystem sunPs;
	public ParticleSystem Flame;
	public ParticleSystem Colision;
	public ParticleSystem Water;
	public ParticleSystem Smoke;
	public ParticleSystem BigFlame;
	public ParticleSystem Trail;

	public Text scoreText;
	public int scoreValue;

	public float sizespeed;


	public Vector3 birdStartOffset;

	GameObject scoreBox;
	GameObject bird;

	GameObject FeatherGlow;
	Color GlowBigSRColor;
	Color GlowBigSRColor2;

	GameObject audioplayer;
	AudioManage soundmanager;

	/// <summary>
	/// Drag read once in Start and restored whenever steering or button hold ends.
	/// </summary>
	float BaseDrag;

	public float pressureThreshold = 0.7f;

	public float pressureExtraForceMultUp = 0.7f;
	public float pressureExtraForceMultDown = 0.05f;

	public float pressureXSlowMult = 2f;

	public bool sunPsOn;
	public bool bigFlamePsOn;

	public float backForce = 8f;

	public float backForcePressure = 4f;

	Animator animator;
	float stoppedTimeoutCurrent;

	bool underwater = false;

	public float currentControlTime;

	/// <summary>
	/// Instance ID of the water trigger last entered. Only leaving that same object clears
	/// drowning, so leaving a different overlapping water volume keeps the timer running.
	/// </summary>
	int lastTriggeredBlock;

	/// <summary>
	/// Rolling windows refreshed every 0.1 s. The size check runs before adding, so each list holds
	/// at most 9 samples, about 0.9 s.
	/// </summary>
	List<Vector3> lastPositions = new List<Vector3> ();

	List<Vector3> lastVelocities = new List<Vector3> ();

	Vector3 avgPos;
	Vector3 avgVelocity;
	float avgVelMagnitude;

	bool forceTouchSupport = false;

	/// <summary>
	/// Captured in Start; StopBigFlame restores bounciness to this value.
	/// </summary>
	float baseBounce;

	public Vector2 lastFixedVelocity;
	 
	void Start () {

		gameController = GameObject.Find ("GameController").GetComponent<GameController> ();

		FeatherGlow = GameObject.Find ("GlowBig3");
		FeatherGlow.SetActive (false);
		audioplayer = GameObject.Find ("AudioPlayer");
		soundmanager = (AudioManage)audioplayer.GetComponent (typeof(AudioManage));

		gameController = GameObject.Find ("GameController").GetComponent<GameController> ();

		scoreBox = GameObject.Find ("Points");
		scoreText = scoreBox.GetComponent<Text> ();

		OverGO = GameObject.Find ("Over");
		OverSR = OverGO.GetComponent<SpriteRenderer> ();

		animator = gameObject.GetComponent<Animator> ();

		rb = GetComponent<Rigidbody2D> ();

		BaseDrag = rb.drag;

		baseBounce = bounce;

		// SetBounce writes this collider's sharedMaterial, so a bounciness change affects every
		// collider that uses the same physics material.
		selfColl = transform.Find ("BounceTrigger").GetComponent<CircleCollider2D> ();

		// Gives the body its initial forward velocity before any force is applied.
		rb.velocity = new Vector2 (xSpeed, 0);

		stoppedTimeoutCurrent = stoppedTimeout;

		// Both sampling loops run for the object's lifetime. The average getters return zero until
		// the first 0.1 s tick.
		StartCoroutine (PositionsLoop ());
		StartCoroutine (VelocitiesLoop ());

		//check if device supports pressure sensitve touch
		if (Input.touchPressureSupported) 
		{
			forceTouchSupport = true;

			Debug.Log ("------------------- touch supported!!!!!!!");
		} 


	}

	/// <summary>
	/// The bird is resolved here so birdLogic is ready for FixBirdPos and fuel updates called
	/// before this object's Start.
	/// </summary>
	void Awake(){
		bird = GameObject.Find ("Bird");
		birdLogic = bird.GetComponent<Bird> ();	
	}

	/// <summary>
	/// Records velocity every 0.1 s and keeps two different averages. Samples (2,0) and (0,2) give
	/// avgVelMagnitude 2, but avgVelocity (1,1), whose length is about 1.41, because opposing
	/// motion cancels in the vector average.
	/// </summary>
	IEnumerator VelocitiesLoop(){

		lastVelocities.Add (rb.velocity);

		int count = 0;
		while (true) {
			yield return new WaitForSeconds (0.1f);

			if (lastVelocities.Count > 8) {
				lastVelocities.RemoveAt (0);
			}

			lastVelocities.Add (rb.velocity);

			// The list always holds at least the first sample, so count is never zero when
			// dividing.
			count = 0;
			avgVelMagnitude = 0f;
			avgVelocity.Set (0f, 0f, 0f);
			foreach (Vector3 lastVelocity in lastVelocities) {
				avgVelMagnitude += lastVelocity.magnitude;
				avgVelocity += lastVelocity;
				count++;
			}

			avgVelMagnitude /= count;
			avgVelocity /= count;
			 
		}
	}

	/// <summary>
	/// Same 0.1 s sampling as VelocitiesLoop, averaging transform positions into avgPos.
	/// </summary>
	IEnumerator PositionsLoop(){

		lastPositions.Add (transform.position);

		int count = 0;
		while (true) {
			yield return new WaitForSeconds (0.1f);

			if (lastPositions.Count > 8) {
				lastPositions.RemoveAt (0);
			}

			lastPositions.Add (transform.position);

			avgPos = new Vector3 (0f, 0f, 0f);
			count = 0;
			foreach (Vector3 lastPosition in lastPositions) {
				avgPos += lastPosition;
				count++;
			}
			avgPos /= count;
		}
	}

	public Vector3 GetAvgPos(){
		return avgPos;
	}

	public float GetAvgVelMagnitude(){
		return avgVelMagnitude;
	}

	public Vector3 GetAvgVel(){
		return avgVelocity;
	}

	/// <summary>
	/// Places the bird at this object's position plus birdStartOffset.
	/// </summary>
	public void FixBirdPos(){
		birdLogic.SetPos (transform.position + birdStartOffset);
	}

	/// <summary>
	/// Reacts only to objects named Water and only while alive; drowning itself is counted down in
	/// Update.
	/// </summary>
	public void OnTriggerEnter2D_root(Collider2D coll){

		if (alive) {
			if (coll.gameObject.name == "Water") {				
				underwater = true;
				Water.Play ();
				lastTriggeredBlock = coll.gameObject.GetInstanceID ();
			}
		}
	}

	public void OnTriggerExit2D_root(Collider2D coll){

		if (coll.gameObject.name == "Water" && coll.gameObject.GetInstanceID () == lastTriggeredBlock) {
			ResetDrown ();
			Water.Stop ();
		} 
		// Any trigger exit, water or not, refills the stopped timer.
		stoppedTimeoutCurrent = stoppedTimeout;

	}

	void OnCollisionStay2D(Collision2D coll)
	{
		OnCollisionStay2D_root (coll);
	}

	/// <summary>
	/// Runs every physics step while touching something. A contact normal with |x| ≤ 0.05 (a flat
	/// floor or ceiling) adds a half-jumpForce impulse each step; steeper surfaces add none.
	/// </summary>
	public void OnCollisionStay2D_root(Collision2D coll)
	{	if (alive) {
			if (coll.contacts [0].normal.x > 0.05f || coll.contacts [0].normal.x < -0.05f) {		

			} else {
				rb.AddForce (new Vector2 (0, jumpForce / 2), ForceMode2D.Impulse);
			}

			// Below speed 1.5 the stopped timer drains by fixedDeltaTime; with the default 5 s,
			// about 5 s of near-rest kills the ball.
			if (rb.velocity.magnitude < 1.5f) {

				stoppedTimeoutCurrent -= Time.fixedDeltaTime;

				if (stoppedTimeoutCurrent < 0) {

				 
					// The first stop death may show a tutorial instead of reloading, but Die runs
					// in both cases.
					if (gameController.tutorial.CanShowFirstDeathStop ())
					{
						gameController.tutorial.ShowFirstDeathStopDelay ();
					}
					else
					{
						gameController.reloadScene (2f);
					}

					Die ();
					stoppedTimeoutCurrent = stoppedTimeout;
				}
			}
		}

	}

	public void OnCollisionExit2D_root(Collision2D coll)
	{
		// A full upward jumpForce impulse whenever any contact ends, whether alive or dead.
		rb.AddForce (new Vector2 (0, jumpForce), ForceMode2D.Impulse);
	}

	public void CheckBirdControlTutorial()
	{
		// Checked before the fuel increment, so it fires when the stored fuel was already at least
		// 4.
		if (currentControlTime >= 4)
		{
			gameController.tutorial.ShowBirdControlDelay ();
			gameController.SaveTutorialPrefs ();
		}
	}

	public void OnCollisionEnter2D_root(Collision2D coll)
	{
		if (alive) {
			
			// Requires the collided object's root to carry an IBlock component.
			IBlock touchedBlock = coll.transform.root.GetComponent<IBlock> ();
			touchedBlock.touchMe (coll);
		
			gameController.tutorial.ShowBounce (false);

			// The touched flag makes each block count once.
			if (!touchedBlock.GetTouched ()) {

				touchedBlock.SetTouched (true);

				gameController.IncBlockTouchCount ();
				// LightCube clones still raise blockTouchCount but never grant fuel.
				if (touchedBlock.GetRootGO().name != "LightCube(Clone)") {
					// Once the count exceeds controlTouchCountTrigger, one unit of fuel is added
					// (capped at maxControlTime) and the count restarts at zero.
					if (gameController.blockTouchCount > controlTouchCountTrigger) {
						
						if (currentControlTime < maxControlTime) {

							CheckBirdControlTutorial ();

							currentControlTime = Mathf.Min(currentControlTime + 1, maxControlTime);
						}
						gameController.blockTouchCount = 0;
						birdLogic.SetFuelIndicator (currentControlTime, true);

						if (!controlled) {

							SunShowControlButton ();

						}
					}
				}
			}

			// Impact effects are skipped for the object named WaterFloor.
			if (coll.gameObject.name != "WaterFloor") {
				Flame.Play ();
				Colision.Play ();
			}
		} else {
			soundmanager.PlayDeadBounce();
		}
	}

	public void SunShowControlButton()
	{
		gameController.ShowControlButton ();
	}

	public float GetFarthest()
	{
		return xFarthest;
	}

	/// <summary>
	/// The drowning timer uses frame time; it stops once Die sets alive to false.
	/// </summary>
	void Update (){

		if (alive) {

			if (underwater) {
				currentDrownTime -= Time.deltaTime;

				if (currentDrownTime < 0) {
					
					gameController.reloadScene (2f);
					Die ();
				}
			}

		}

	}

	void ResetDrown(){
		underwater = false;
		currentDrownTime = drownTime;
	}
	/// <summary>
	/// Called from FixedUpdate only while the button is held and steering is on. Gravity is zeroed
	/// and drag set to 1.5 for the hold.
	/// </summary>
	void BirdControl(){

 
		if (Input.GetMouseButton (0)) {

			rb.gravityScale = 0;
			rb.drag = 1.5f;

			// The last unit of fuel drains at half rate, so it lasts 2 s instead of 1 s.
			if (currentControlTime < 1){
				currentControlTime = Mathf.Max(currentControlTime - (Time.fixedDeltaTime / 2f), 0 );                   
			}else{
				currentControlTime = Mathf.Max(currentControlTime - Time.fixedDeltaTime, 0 );                   
			}
 
			birdLogic.SetFuelIndicator (currentControlTime, true);

			// When fuel runs out, steering stops, but this step's pull is still applied below.
			if (currentControlTime <= 0) {
				StopBirdControl ();
			}

			Vector3 relativeVector = Input.mousePosition;
			// Sets z to the distance from the camera to the world z = 0 plane, so the pointer maps
			// onto the play plane.
			relativeVector.z = -Camera.main.transform.position.z;
			Vector2 absoluteMouse = Camera.main.ScreenToWorldPoint(relativeVector);

			// Speed is capped before the pull is added; Feather raises both the force and the cap.
			float force = controlForce;
			if (FeatherOn) {
				force += controlExtraForce;

				if (rb.velocity.magnitude > controlExtraTopSpeed) {
					rb.velocity = rb.velocity.normalized * controlExtraTopSpeed;
				}

			} else {
				if (rb.velocity.magnitude > controlTopSpeed) {
					rb.velocity = rb.velocity.normalized * controlTopSpeed;
				}
			}

			// The pull has constant magnitude, whatever the distance to the pointer.
			rb.AddForce ((absoluteMouse - rb.position).normalized * force );


		}

 
	}

	public void StopFlame()
	{
		sunPsOn = false;
		sunPs.Stop ();
		soundmanager.Stopflame ();
	}

	public void StopBigFlame()
	{
		bigFlamePsOn = false;
		BigFlame.Stop ();
		soundmanager.StopPowerFlame ();

        SetBounce(baseBounce);
    }

	public bool ExtraForceIsOn()
	{
		// Desktop equivalent of a hard press: left plus right button, or left button plus Space.
		bool buttonPressed = (Input.GetMouseButton (0) && Input.GetMouseButton (1)) || (Input.GetMouseButton (0) && Input.GetKey (KeyCode.Space));
		
		// Pressure from plain touches counts only on devices without stylus support.
		bool normalTouch = forceTouchSupport && Input.touchCount > 0 && ! Input.stylusTouchSupported;
		bool stylusTouch = Input.stylusTouchSupported && Input.touchCount > 0 && Input.GetTouch (0).type == TouchType.Stylus;

		// Compares the pressure ratio with pressureThreshold; 0.8 of maximum pressure beats the
		// default 0.7.
		if ( (( normalTouch || stylusTouch) && 
			Input.GetTouch (0).pressure / Input.GetTouch (0).maximumPossiblePressure > pressureThreshold) || buttonPressed ) {
			
			return true;
		} else {
			return false;
		}
	}

	void FixedUpdate () {

		if (alive && gameController.gameon) {

			// Snapshot taken before this step's forces change the velocity.
			lastFixedVelocity = rb.velocity;
			prevPosition [1] = prevPosition [0];
			prevPosition [0] = rb.position;

			if (transform.position.x > xFarthest) {
				xFarthest = transform.position.x;
			}

			// The base forward force, negative while BackSun is active.
			var force = xSpeed * direction;
			var v = new Vector2 (0, 0);

			if (Input.GetMouseButton (0)) {

				// Steering replaces all other held-button handling, and the early return also
				// skips the ylimit wrap for this step.
				if (controlled) {

					StopFlame ();

					BirdControl ();
					FixMaxAltitude ();

					return;
				}

				// Extra downward force applies only while falling; the small flame starts then,
				// unless either flame is already on.
				float downf = 0;
				if (rb.velocity.y < 0) {
					downf = -downForce;
					if (!sunPsOn && !bigFlamePsOn) {
						sunPsOn = true;
						sunPs.Play ();

						soundmanager.Playflame ();
					}
				} else {
					if (sunPsOn) {
						StopFlame ();
					}
				}


				// With xSpeed 2 and precisionForce 5, force is 10 normally, or 5 when |vx| < 0.5.
				if (rb.velocity.x < 0.5f && rb.velocity.x > -0.5f) {
					force *= precisionForce / 2;
				} else {
					force *= precisionForce;
				}

				bool currentPressureState = ExtraForceIsOn ();
				if (currentPressureState) {
					if (rb.velocity.y < 0) {
						// A hard press adds pushes on top of downf: 0.05 * downForce while
						// falling, 0.7 * downForce while rising. The big flame replaces the small
						// one.
						downf -= pressureExtraForceMultDown * downForce;
					} else {
						downf -= pressureExtraForceMultUp * downForce;
					}

					//also decrease speed
					force *= pressureXSlowMult;


					if (!bigFlamePsOn) {
						bigFlamePsOn = true;
						BigFlame.Play ();
						soundmanager.PlayPowerFlame ();
						StopFlame ();
					}

				} else {
					if (bigFlamePsOn) {
						StopBigFlame ();
					}
				}

				if (BackOn) {
					if (bigFlamePsOn) {
						// With direction -1 and the defaults, this adds -2 - 8 = -10 in x, or -6
						// during a hard press.
						rb.AddForce (new Vector2 (xSpeed * direction - backForcePressure, 0));
					} else {
						rb.AddForce (new Vector2 (xSpeed * direction - backForce, 0));
					}
				}

				// With direction 1 this x force opposes the current horizontal motion; direction
				// -1 flips its sign.
				if (rb.velocity.x > 0) {
					rb.AddForce (new Vector2 (-force * direction * xSpeedSlowMult, downf));
				} else {
					rb.AddForce (new Vector2 (force * direction * xSpeedSlowMult, downf));
				}

			} else { 

				// On release, drag and the gravity counter are reapplied and any flames are
				// stopped.
				rb.drag = BaseDrag;
				rb.gravityScale = Mathf.Clamp (currentGravityScale, 0, 1);
				if (sunPsOn) {
					sunPsOn = false;
					sunPs.Stop ();
					soundmanager.Stopflame ();
				}

				if (bigFlamePsOn) {
					StopBigFlame ();
				}
 
 
				v.x = force;

				if (controlled) {
					v.x = 0;
					v.y = 0;
				}
			}

			// While the button is held, v stays zero, so this adds nothing.
			rb.AddForce (v);

			// Falling below ylimit moves the ball up by 20, for example y = -6.5 becomes 13.5.
			if (transform.position.y < ylimit) {
				transform.position += new Vector3 (0, 20, 0);
			}

			FixMaxAltitude ();

		}

		// Updated on every step, even when dead or when the game is off.
		if (transform.position.y > highestJump) {
			highestJump = transform.position.y;
		}
	}

	void FixMaxAltitude(){
		
		// Acts only on upward motion, growing linearly with the height above maxAltitude.
		if (transform.position.y >= maxAltitude) {
			//cut the gas and see if u stop rising, should help with getting into a rising column
			if (rb.velocity.y > 0) {
				rb.AddForce (new Vector2 (0, -altitudeSlowdownForce * ((transform.position.y - maxAltitude) / altitudeSlowdownHeight)));
			}
		}

	}

	public void Launch(){
		rb.isKinematic = false;
		alive = true;
	}

	void SetBounce(float newBounce){
		selfColl.sharedMaterial.bounciness = newBounce;
	}

	/// <summary>
	/// Returns the ball to a kinematic, motionless state at startPosition. ResetBirdControl sets
	/// the gravity counter back to exactly 1.
	/// </summary>
	public void Reset(){
		transform.position = startPosition;
		ResetBirdControl ();
		FixBirdPos ();
		rb.isKinematic = true;
		rb.velocity = new Vector2(0, 0);

	    SetBounce(bounce);


        selfColl.enabled = true;

		rb.drag = BaseDrag;

		animator.Play ("Base", -1, 0f);

		Smoke.Stop ();
		BigFlame.Stop ();
		Trail.Play (); 
	}

	/// <summary>
	/// Ends steering, flames and water effects before the scene changes.
	/// </summary>
	public void BeforeSceneSwitch(){
		StopBirdControl ();
		StopBigFlame ();
		sunPs.Stop ();
		soundmanager.Stopflame ();
		StopWater ();
	}

	void StopWater(){
		soundmanager.StopWater ();
		ResetDrown ();
		Water.Stop ();
	}

	/// <summary>
	/// Stops steering, effects and power-ups, marks the ball dead, lowers bounciness to 0.2, then
	/// calls DecLives.
	/// </summary>
	public void Die(){

		ResetDrown ();
		StopBirdControl ();

		//turn on gameover screen
		OverStartColor = OverSR.color;
		// The overlay's current color is captured before the overlay is enabled.
		OverSR.enabled = true; 

		StopBigFlame ();
		sunPs.Stop (); 
		Trail.Stop ();
		soundmanager.Stopflame ();
		Water.Stop ();
		alive = false;
	    SetBounce(0.2f); //should go to design
        selfColl.enabled = false;
		selfColl.enabled = true;
		soundmanager.PlayDie ();

		Flame.Clear ();
		Flame.Stop ();
		Colision.Clear ();
		Colision.Stop ();

		if (FeatherOn) {
			StopFeather ();
		}

		if (BackOn){
			resetBack ();
		}

		animator.Play ("Sun", -1, 0f);

		Smoke.Play ();

		gameController.DecLives ();

	}

	/// <summary>
	/// Starts a 10 s reverse run. A run already active is reset first, so the timer restarts
	/// instead of stacking.
	/// </summary>
	public void BackSun(){

		if (BackOn || !alive) { //part of fix when reset happens on BackOn and Bird+GameOn
			resetBack ();
		}

		soundmanager.PlayActivateBack ();

		direction = -1;

		BackCoroutine = BackSunTimeStart (10);
		StartCoroutine (BackCoroutine);

		if (FeatherOn) {
			animator.Play ("SunBackPlusFeather", -1, 0f);
		} else {
			animator.Play ("SunBack", -1, 0f);
		}

		BackOn = true;
	}

	/// <summary>
	/// Waits while the game is paused, then counts down only while not steering and pauses the back
	/// sound during steering. A 10 s run with 3 s of steering ends about 13 s after starting.
	/// </summary>
	IEnumerator BackSunTimeStart(float waittime){
		
		bool SoundPaused = false;

		while (Time.timeScale == 0) {
			yield return null;
		}

		while (controlled || waittime > 0) {

			if (!controlled) {
				waittime -= Time.deltaTime;//reduce as normal
				if (SoundPaused) {
					gameController.soundManager.PauseBACK (false);
					SoundPaused = false;
				}
			} else {
				if (!SoundPaused) {
					gameController.soundManager.PauseBACK (true);
					SoundPaused = true;
				}
			}

			yield return null;
		}
	

		resetBack ();
	}

	/// <summary>
	/// Does nothing before any BackSun call. BackCoroutine is never cleared, so later calls still
	/// reset direction and flags.
	/// </summary>
	public void resetBack(){

		if (BackCoroutine == null) {

			return;
		}

		StopCoroutine (BackCoroutine);
		direction = 1;

		if (FeatherOn) {
			animator.Play ("SunFeather", -1, 0f);
		} else {
			animator.Play ("Base", -1, 0f);
		}

		if (!alive) {
			soundmanager.StopActivateBack ();
		}

		BackOn = false;
		BackReserveOn = false;
	}

	/// <summary>
	/// Sets the gravity counter to 1 outright, unlike StopBirdControl, which adds 1.
	/// </summary>
	void ResetBirdControl(){
		currentGravityScale = 1;

		rb.gravityScale = currentGravityScale;
		rb.drag = BaseDrag;

		controlled = false;

		gameController.HideControlButton ();
		birdLogic.SetControl (false);
		birdLogic.ResetFuelIndicator ();

		currentControlTime = 0;
	}

	/// <summary>
	/// Adding 1 undoes StartBirdControl's -1; any remaining fuel is discarded.
	/// </summary>
	void StopBirdControl(){
		
		gameController.HideControlButton ();
		birdLogic.SetControl (false);
		birdLogic.ResetFuelIndicator ();

		currentControlTime = 0;

		currentGravityScale += 1;

		rb.gravityScale = Mathf.Clamp (currentGravityScale, 0, 1);
		rb.drag = BaseDrag;

		controlled = false;

		birdLogic.StopControlAnim ();


	}

	/// <summary>
	/// While paused, steering starts only if no window is open, or if the open window is
	/// BirdControl, which is closed and the game resumed.
	/// </summary>
	public void StartBirdControl(){


		if (gameController.GameIsPaused ()) {

			GameObject currentWindow = gameController.GetCurrentWindow ();
			if (currentWindow != null && currentWindow.name == "BirdControl") {
				gameController.CloseAllWindowsAndResume ();
			} else if (currentWindow != null && currentWindow.name != "BirdControl") {
				return;
			}
		}

  
		gameController.soundManager.PlayPressControl ();


		birdLogic.SetControl (true);
		birdLogic.SetFuelIndicator (currentControlTime, true);
		gameController.HideControlButton ();

		currentGravityScale -= 1;
		rb.gravityScale = Mathf.Clamp (currentGravityScale, 0, 1);

		controlled = true;

		birdLogic.StartControlAnim ();

	}

	public void ToggleControlled(){
		if (controlled == false) {
			
			StartBirdControl ();

		} else {

			StopBirdControl ();

		}
	}

	/// <summary>
	/// An active Feather is stopped first so its -0.9 is not applied twice and its timer restarts.
	/// </summary>
	public void LightSun(){

		if (FeatherOn) {
			StopFeather ();
		}

		soundmanager.PlayFeather ();

		currentGravityScale += -0.9f;
		rb.gravityScale = Mathf.Clamp (currentGravityScale, 0, 1);

		FeatherOn = true;

		if (BackOn) {
			animator.Play ("SunBackPlusFeather", -1, 0f);
		} else {
			animator.Play ("SunFeather", -1, 0f);
		}

		FeatherGlow.SetActive (true);

		FeatherCoroutine = FeatherTimeStart (featherTime);
		
		StartCoroutine(FeatherCoroutine);
	}


	public void StopFeather(){
		
		StopCoroutine (FeatherCoroutine);

		if (!alive) {
			soundmanager.StopFeather ();

		}

		// Gives back the 0.9 that LightSun took from the gravity counter.
		currentGravityScale += 0.9f;
		rb.gravityScale = Mathf.Clamp (currentGravityScale, 0, 1);

		FeatherGlow.SetActive (false);

		FeatherOn = false;

		if (BackOn) {
			animator.Play ("SunBack", -1, 0f);
		} else {
			animator.Play ("Base", -1, 0f);
		}

	}

	/// <summary>
	/// Waits out any pause, then featherTime seconds of scaled time, so slow motion lengthens the
	/// effect.
	/// </summary>
	IEnumerator FeatherTimeStart(int waittime){

		while (Time.timeScale == 0) {
			yield return null;
		}

		yield return new WaitForSeconds (waittime);

		StopFeather ();

	}



}
