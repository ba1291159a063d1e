/*
 * A block with three antenna circles. Awake caches the Main child, its collider and animator, and
 * the three antenna transforms. Initialize resets the antenna visuals and animator flags, then
 * restores one antenna flag from the saved touch state. touchMe counts every hit and lights an
 * antenna the first time its own collider is struck, which also adds to the shared
 * Stats.antennaCount. Awake must run before Initialize or SetPos, since both use goMain and
 * animator.
 */
using UnityEngine;

public class Dome : BlockBase, IBlock
{
	public int height = 1;
	public float speedForce = 0.0001f;
	public Vector3 size;   

	float maxScale;

	public Vector3 position;
	private Animator animator;

	public int counterblack;

	public AudioClip Antenna;

	private Transform circlechild;

	private Transform CircleAntenna;
	private Transform CircleAntenna2;
	private Transform CircleAntenna3;
	public Transform MainTransform;
	private GameObject goMain;


	// Use this for initialization
	private void Awake()
	{
		SetBasics();
		CircleAntenna = transform.Find("Main/CircleAntenna");
		CircleAntenna2 = transform.Find("Main/CircleAntenna2");			
		CircleAntenna3 = transform.Find("Main/CircleAntenna3");
		animator = gameObject.GetComponent<Animator> ();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform; 
		selfColl = goMain.GetComponent<Collider2D>();
	}


	public void Initialize(float width, float height, int blockState){
		LoadComponents();
		// Hides the first child of Main's children at indices 8, 9 and 10, so a reused dome starts
		// clean; these indices depend on the prefab's child order.
		goMain.transform.GetChild (8).GetChild(0).gameObject.SetActive(false);
		goMain.transform.GetChild (9).GetChild(0).gameObject.SetActive(false);
		goMain.transform.GetChild (10).GetChild(0).gameObject.SetActive(false);


		// Clears all three flags and restarts the base state at time 0, so a previous setup cannot
		// leave an antenna state running.
		animator.SetBool("Antenna",false);
		animator.SetBool("Antenna2",false);
		animator.SetBool("Antenna3",false);
		animator.Play("DomeAnimBase",-1,0f);

		goMain.transform.localScale = new Vector2(width, height);
		// Forces the y scale to equal the x scale, so the height argument has no lasting effect:
		// width 120 with height 80 ends as (120, 120).
		MainTransform.localScale = new Vector2 (MainTransform.localScale.x, MainTransform.localScale.x);
		numberOfTouched = blockState;

		// Only one flag is set, chosen by the stored touch count: 1, 2 and 3 pick Antenna,
		// Antenna2 and Antenna3. Zero and any other value leave all three false.
		switch (numberOfTouched) {
		case 0:
			break;

		case 1:
			animator.SetBool("Antenna",true);
			break;

		case 2:
			animator.SetBool("Antenna2",true);
			break;

		case 3:
			animator.SetBool("Antenna3",true);
			break;

		default:
			break;

		}

	}


	public void SetPos(float x, float y)
	{
		// Places the root at (x, y), then snaps Main's y to floorposition plus localScale.y/200.
		// For example, floor -3 with scale y 120 gives -2.4. The floor must be set before this
		// call.
		transform.position = position = new Vector2 (x, y);
		goMain.transform.position = (new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200));
	}


	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	public GameObject GetGameObject()
	{
		return goMain;
	}

	public Transform GetTransform()
	{
		return MainTransform;
	}

	/// <summary>
	/// The count rises on every hit, antenna or not. The activeSelf check makes each antenna play
	/// its clip and add to Stats only once until Initialize hides it again.
	/// </summary>
	public void touchMe(Collision2D coll)
	{
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		if (coll.transform == CircleAntenna)
		{
			if (!coll.transform.GetChild(0).gameObject.activeSelf){
			coll.transform.GetChild(0).gameObject.SetActive(true);
				gController.soundManager.PlaySound(Antenna);
				Stats.antennaCount++;
			}
		}

		if (coll.transform == CircleAntenna2)
		{
			if (!coll.transform.GetChild(0).gameObject.activeSelf){
				coll.transform.GetChild(0).gameObject.SetActive(true);
				gController.soundManager.PlaySound(Antenna);
				Stats.antennaCount++;
			}
		}

		if (coll.transform == CircleAntenna3)
		{
			if (!coll.transform.GetChild(0).gameObject.activeSelf){
				coll.transform.GetChild(0).gameObject.SetActive(true);
				gController.soundManager.PlaySound(Antenna);
				Stats.antennaCount++;
			}
		}
	}
	
	/// <summary>
	/// The explicit IBlock members below only forward to the inherited methods of the same name.
	/// </summary>
	int IBlock.GetBlockWidth()
	{
		return GetBlockWidth();
	}
	
	Flag IBlock.GetFlag()
	{
		return GetFlag();
	}
	
	float IBlock.GetMoveRange()
	{
		return GetMoveRange();
	}
	
	Vector2 IBlock.GetPosition()
	{
		return GetPosition();
	}
	
	GameObject IBlock.GetRootGO()
	{
		return GetRootGO();
	}
	
	int IBlock.GetTouchCount()
	{
		return GetTouchCount();
	}
	
	void IBlock.SetTouchCount(int touchCountParam)
	{
		SetTouchCount(touchCountParam);
	}
	
	Collider2D IBlock.GetCollider()
	{
		return GetCollider();
	}
	
	void IBlock.SetFloorPosition(float fp)
	{
		SetFloorPosition(fp);
	}
	
	void IBlock.SetFlag(Flag f)
	{
		SetFlag(f);
	}
	
	void IBlock.SetType(string type)
	{
		SetType(type);
	}
	
	string IBlock.GetBlockType()
	{
		return GetBlockType();
	}
	
	bool IBlock.GetIsOccurrence()
	{
		return GetIsOccurrence();
	}
	
	bool IBlock.GetTouched()
	{
		return GetTouched();
	}
	
	void IBlock.SetTouched(bool isTouched)
	{
		SetTouched(isTouched);
	}
	
	void IBlock.SetIsOccurrence(bool isOcc)
	{
		SetIsOccurrence(isOcc);
	}
	
	void IBlock.SetMaxHeight(float y)
	{
		SetMaxHeight(y);
	}
	
	void IBlock.SetBlockWidth(int bWidth)
	{
		SetBlockWidth(bWidth);
	}
	
	void IBlock.SetMovementRange(float range)
	{
		SetMovementRange(range);
	}
	
	void IBlock.SetRotationSpeed(float rotateSpeed)
	{
		SetRotationSpeed(rotateSpeed);
	}
	
	void IBlock.IncTouchCount()
	{
		IncTouchCount();
	}
}
