/*
 * A one-shot light block: touching it while the sun is alive plays a particle burst, hides the
 * "Main" child and gives the sun one more unit of control time, up to its maximum. Awake caches
 * Main and its collider. Start finds the "Bird" and "CircleSun" objects by name, so touchMe relies
 * on Start having run. Initialize switches Main back on, which undoes the hiding done in touchMe,
 * and SetPos only moves the root.
 */
using UnityEngine;

public class LightCube : BlockBase, IBlock {
	GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;

	GameObject Drawings;

	Bird birdLogic;
	public Sun sun;
	public ParticleSystem explosion;
	void Awake()
	{
		//first time, called before any other function of class
		SetBasics();
		goMain=transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();

	}
	void Start() 
	{
		birdLogic=GameObject.Find("Bird").GetComponent<Bird>();
		sun = GameObject.Find ("CircleSun").GetComponent<Sun>();

	}

	public void Initialize(float width,float height, int blockState)
	{
		goMain.SetActive(true);
		LoadComponents(); // from block base for uis
		goMain.transform.localScale=new Vector2 (width,height);
		numberOfTouched=blockState;
		
	}

	public void SetPos(float x, float y)
	{
		transform.position=position=new Vector2 (x,y);
		
	}


	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	/// <summary>
	/// Unlike the Main child used by GetSize and GetTransform, this returns the root object.
	/// </summary>
	public GameObject GetGameObject()
	{
		return this.gameObject;
	}

	public Transform GetTransform()
	{
		return MainTransform;
	}


	/// <summary>
	/// The one assigned particle system is moved to the point and rewound to time 0 before Play, so
	/// each burst starts from its beginning.
	/// </summary>
	public void Explodes(Vector2 where)
	{
		explosion.transform.position = new Vector2 (where.x, where.y);
		explosion.time=0;
		explosion.Play ();
	}

	public void touchMe(Collision2D coll)
	{
		if (sun.alive) {
			Explodes(transform.position);
			goMain.SetActive(false);
			// Integer Random.Range excludes its upper bound, so the sound index is 0 to 4.
			gController.soundManager.PlayBlock(Random.Range(0,5));
			// Control time only grows while it is below maxControlTime. At the cap the block is
			// still used up but adds nothing: with a cap of 3 and a current value of 3, the value
			// stays 3.
			if (sun.currentControlTime < sun.maxControlTime) {
				sun.CheckBirdControlTutorial();
				sun.currentControlTime++;

				birdLogic.SetFuelIndicator(sun.currentControlTime,true);

				// if bird control is disabled, instead of wasting light, enable controlling again
				if (!sun.controlled) {
					sun.SunShowControlButton();
				}
			}

			// While the sun is controlled, whatever velocity the collision left is replaced by the
			// sun's stored lastFixedVelocity.
			if (sun.controlled)
			{
				sun.rb.velocity = sun.lastFixedVelocity;
			}
		}
	}

	int IBlock.GetBlockWidth()
	{
		return GetBlockWidth ();
	}

	Flag IBlock.GetFlag ()
	{
		return GetFlag ();
	}

	float IBlock.GetMoveRange ()
	{
		return GetMoveRange ();
	}

	Vector2 IBlock.GetPosition ()
	{
		return GetPosition ();
	}

	GameObject IBlock.GetRootGO ()
	{
		return GetRootGO ();
	}

	int IBlock.GetTouchCount ()
	{
		return GetTouchCount ();
	}

	void IBlock.SetTouchCount (int touchCountParam)
	{
		SetTouchCount (touchCountParam);
	}

	Collider2D IBlock.GetCollider ()
	{
		return GetCollider ();
	}

	void IBlock.SetFloorPosition (float fp)
	{
		SetFloorPosition (fp);
	}

	void IBlock.SetFlag (Flag f)
	{
		SetFlag (f);
	}

	void IBlock.SetType (string type)
	{
		SetType (type);
	}

	string IBlock.GetBlockType ()
	{
		return GetBlockType ();
	}

	bool IBlock.GetIsOccurrence ()
	{
		return GetIsOccurrence ();
	}

	bool IBlock.GetTouched ()
	{
		return GetTouched ();
	}

	void IBlock.SetTouched (bool isTouched)
	{
		SetTouched (isTouched);
	}

	void IBlock.SetIsOccurrence (bool isOcc)
	{
		SetIsOccurrence (isOcc);
	}

	void IBlock.SetMaxHeight (float y)
	{
		SetMaxHeight (y);
	}

	void IBlock.SetBlockWidth (int bWidth)
	{
		SetBlockWidth (bWidth);
	}

	void IBlock.SetMovementRange (float range)
	{
		SetMovementRange (range);
	}

	void IBlock.SetRotationSpeed (float rotateSpeed)
	{
		SetRotationSpeed (rotateSpeed);
	}

	void IBlock.IncTouchCount ()
	{
		IncTouchCount ();
	}

}
