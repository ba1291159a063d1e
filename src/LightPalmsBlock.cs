/*
 * A floor-standing block made of a single "Main" child whose collider defines its size. Awake
 * caches Main and the collider. Initialize scales Main and sets the touch count, and SetPos, which
 * reads that scale, should follow it. touchMe counts each collision and plays a random sound, and
 * the explicit IBlock members only forward to the BlockBase implementations.
 */
using UnityEngine;

public class LightPalmsBlock : BlockBase, IBlock {


	
	float maxScale; 
	float speedscaleBlock;
	

	public Vector3 position;
	Transform WindowBlock;
	GameObject WindowBlockOB;
	GameObject goMain;
	public Transform MainTransform;

	void Awake()
	{
		//first time, called before any other function of class
		SetBasics();
		goMain=transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();
		
	}

	public void Initialize(float width,float height, int blockState)
	{
		LoadComponents(); // from block base for uis
		// width and height are used as Main's local scale unchanged, not converted to world units.
		goMain.transform.localScale=new Vector2 (width,height);
		numberOfTouched=blockState;
		
	}
	
	public void SetPos(float x, float y)
	{
		// Moving the root carries Main's x along. Main's y is then set to floorposition plus
		// scale.y/200, so a height scale of 300 stands Main 1.5 units above the floor.
		transform.position=position=new Vector2 (x,y);
		// put the foot on the floor
		goMain.transform.position=new Vector2 (goMain.transform.position.x,floorposition+goMain.transform.localScale.y/200);
		
	}
	
	
	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}
	
	/// <summary>
	/// Returns Main rather than the root, matching GetTransform.
	/// </summary>
	public GameObject GetGameObject()
	{
		return goMain;
	}
	
	public Transform GetTransform()
	{
		return MainTransform;
	}




	public void touchMe(Collision2D coll)
	{
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();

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
