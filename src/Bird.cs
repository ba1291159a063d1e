/*
 * Drives the bird that trails the Sun. Each LateUpdate it eases toward the Sun and turns to face
 * it, and while the mouse button is held during play it draws a line from itself to the Sun.
 * SetControl switches the trail particles and control sounds only when the state changes. The fuel
 * methods pass a time value to the Fuel component on BirdFuel, which Awake finds before Start
 * reads it.
 */
using UnityEngine;

public class Bird : MonoBehaviour 
{
	private Sun sunRef;
	private float disty;
	private float distx;
	
	public LineRenderer lineRenderer; 
	public string MySortingLayer;
	public int MySortingOrderInLayer;
	public Color c1, c2, c3, c4;
	
	/// <summary>
	/// True while the bird is to the right of the Sun and its x scale is mirrored.
	/// </summary>
	bool Fliped = false;
	bool BirCall = false;
	
	Animator animator;
	
	public ParticleSystem trailPs;
	GameObject trail;

	private GameObject audioplayer;
	private AudioManage soundmanager;
	private GameController gameController;
	public Tutorial tutorial;	public bool controlPsOn;
	Vector3 trailDirection;

	// Fuel logic
	GameObject birdFuel;
	Fuel fuelLogic;
	/// <summary>
	/// The last whole-unit fuel value sent, so SetUnits runs only when that value changes; it
	/// starts at 0.
	/// </summary>
	int lastFuelRounded;

	// Use this for initialization
	void Start () 
	{	
		audioplayer = GameObject.Find ("AudioPlayer");
		soundmanager = (AudioManage)audioplayer.GetComponent(typeof(AudioManage));
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
		tutorial = GameObject.Find("tutorial").GetComponent<Tutorial>();

		sunRef = GameObject.Find("CircleSun").GetComponent<Sun>();
		
		lineRenderer = GetComponent<LineRenderer>();

		lineRenderer.sortingLayerName = MySortingLayer;
		lineRenderer.sortingOrder = MySortingOrderInLayer;

		trail =  transform.Find("BirdTrail").gameObject;
		trailPs = trail.GetComponent<ParticleSystem>();
		animator = this.GetComponent<Animator>();
		fuelLogic = birdFuel.GetComponent<Fuel>();
		Reset();
	}
	void Awake()
	{
		birdFuel = GameObject.Find("BirdFuel");
	}
	public void Reset()
	{
		trailPs.Stop();
		controlPsOn=false;
	}
	
	public void SetPos(Vector3 newPos)
	{
		transform.position = newPos;
		// The fuel object is moved with the bird so the two stay together.
		birdFuel.transform.position = newPos;
	}
	
	/// <summary>
	/// Acts only on a change: repeated calls with the same value do nothing, so sounds and
	/// particles don't restart every frame.
	/// </summary>
	public void SetControl(bool on)
	{
		if(on)
		{
			if(controlPsOn == false)
			{
				trailPs.Play();
				controlPsOn = true;
				soundmanager.PlayControlStart();
				soundmanager.PlayControl();
				if(BirCall)
				{
					soundmanager.StopBirdCall();
				}
			}
		}
		else
		{
			if(controlPsOn)
			{
				SetLineOff();
				trailPs.Stop();
				controlPsOn = false;
				soundmanager.PlayControlStop();
				soundmanager.StopControl();
			}
		}
	}
	
	public void StartControlAnim()
	{
		animator.SetBool("ControlAnimSwitch",true);
	}
	
	public void StopControlAnim()
	{
		animator.SetBool("ControlAnimSwitch",false);
	}
	
	
	void OnMouseDown()
	{
		sunRef.ToggleControlled();
	}	

	public void ResetFuelIndicator()
	{
		// Because lastFuelRounded starts at 0, a first reset with a time of 0 never calls
		// SetUnits.
		SetFuelIndicator(0f, false);
		fuelLogic.DisableAll();
	}

	public void SetFuelIndicator(float time, bool withAnim)
	{
		// Whole units round up and the fraction is passed separately: 2.3 gives 3 units and 0.3 in
		// between, while 2.0 gives 2 and 0.
		int roundedOffTime = Mathf.CeilToInt(time);
		if(roundedOffTime != lastFuelRounded)
		{
			fuelLogic.SetUnits(roundedOffTime);
		}
		fuelLogic.SetInbetweenPos(time % 1f);

		lastFuelRounded = roundedOffTime;

		if(withAnim)
		{
			// Restarts BirdGlow from its beginning on layer 1.
			animator.Play("BirdGlow",1,0);
		}		
	}

	void Update () 
	{
	}
	
	void LateUpdate () 
	{
		// With a time scale of 0, the bird neither moves nor flips.
		if(Time.timeScale != 0)
		{
			Vector3 SunPosition = sunRef.transform.localPosition;
			if( this.transform.localPosition.y != SunPosition.y)
			{
				// Each frame closes 1/50 of the vertical gap: from y 10 with the Sun at 0, the
				// bird moves to 9.8.
				disty = (this.transform.localPosition.y - SunPosition.y)/50;
				this.transform.localPosition = new Vector2(this.transform.localPosition.x, this.transform.localPosition.y - disty);
			}
			
			// Horizontally the bird follows only when it is 4 or more units away, closing 1/100 of
			// the gap per frame.
			if( Mathf.Abs(this.transform.localPosition.x - SunPosition.x) >= 4) 
			{			
				distx = (this.transform.localPosition.x - sunRef.transform.localPosition.x)/100;
				this.transform.localPosition = new Vector2(this.transform.localPosition.x - distx, this.transform.localPosition.y);
			}
			if(this.transform.localPosition.x > sunRef.transform.localPosition.x)
			{
				if(Fliped == false)
				{
					Fliped = true;
					float newx =transform.localScale.x*-1;
					transform.localScale = new Vector3 (newx, transform.localScale.y, 1);
				}
				
			}
			else
			{
				if(Fliped)
				{
					Fliped = false;
					float newx =transform.localScale.x*-1;
					transform.localScale = new Vector3 (newx, transform.localScale.y, 1);
				}
			}
			
		}
		

		if(Input.GetMouseButton(0) && gameController.gameon == true)
		{	
			Line();
		}
		else
		{
			SetLineOff();
			if(BirCall)
			{
				soundmanager.StopBirdCall();
				BirCall = false;
			}
		}
	}
	
	public void SetLineOff()
	{
		lineRenderer.SetVertexCount(0);
	}
	
	public void Line ()
	{
		
		if(sunRef.alive && Time.timeScale != 0 && !tutorial.IsTimerEnabled()){
			
			// The bird call starts once per hold and only while control is off; LateUpdate stops
			// it when the button is released.
			if(BirCall == false && controlPsOn==false)
			{
				soundmanager.PlayBirdCall();
				BirCall = true;
			}
				Vector3 SunPosition = sunRef.transform.localPosition;
				if(sunRef.controlled){
				// When the Sun is controlled only the colours change; the vertex count stays as it
				// was.
				lineRenderer.SetColors(c2, c2); //2 Color
			}
			else
			{
				lineRenderer.SetColors(c1, c2); //2 Color
				lineRenderer.SetVertexCount(2);
				Vector3 rayStart = transform.localPosition;
				// The line starts 1.4 units out on the side that faces the Sun: to the right when
				// unflipped, to the left when flipped.
				if(!Fliped)
				{
					rayStart.x+=1.4f;
					lineRenderer.SetPosition (0, rayStart);
					
					lineRenderer.SetPosition (1, SunPosition);
				}
				else
				{
					rayStart.x-=1.4f;
					lineRenderer.SetPosition (0, rayStart);
					
					lineRenderer.SetPosition (1, SunPosition);
				}
			}
		}
		else
		{
			lineRenderer.SetVertexCount(0);
		}
	}
}
