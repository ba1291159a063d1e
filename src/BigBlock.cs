/*
 * The plainest block here, with only a Main child carrying the collider and scaling. Awake gathers
 * the BlockBase basics and Main, and Initialize sets Main's size and the stored touch state.
 * SetPos places the root and lifts Main above the floor, and touchMe counts touches and plays a
 * sound. The IBlock members forward to BlockBase.
 */
using UnityEngine;

public class BigBlock : BlockBase, IBlock {

	
	public int height = 1;
	public Vector3 position;
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f;
	GameObject TriangleGrass;
	private float Iniy;
	GameObject goMain;
	public Transform MainTransform;

	void Awake () 
	{
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = (Collider2D)goMain.GetComponent(typeof(Collider2D));
	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2 (width, height);
		// blockState is stored as the touch count and has no other effect on this block.
		numberOfTouched = blockState;
	}
	
	public void SetPos(float x, float y)
	{
		transform.position = position = new Vector2(x, y);
		// Main keeps its x and is raised localScale.y/200 above floorposition, so a y scale of 300
		// gives 1.5. It reads the scale that Initialize set, so Initialize comes first.
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
	}

	
	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	public GameObject GetGameObject()
	{
		// Returns Main, matching GetTransform, rather than the root object that SetPos moves.
		return goMain;
	}
	
	public Transform GetTransform()
	{
		return MainTransform;
	}

	public void touchMe(Collision2D coll)
	{
		numberOfTouched++;
		int touchcheck = numberOfTouched;
		gController.soundManager.PlayRandomSound();
	}


	#region IBlock implementation
	
	/// <summary>
	/// Each IBlock member forwards to the BlockBase method of the same name.
	/// </summary>
	int IBlock.GetBlockWidth ()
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

	#endregion

}
