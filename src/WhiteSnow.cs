using UnityEngine;

/// <summary>
/// Block that encodes a fresh start as a mirrored root: state 0 flips x negative and is stored as
/// 1.
/// </summary>
public class WhiteSnow : BlockBase, IBlock
{
	GameObject goMain;

	public Transform MainTransform;
	public Vector3 position = new Vector3();

	// Use this for initialization
	void Awake ()
	{
		// set block basics such as size of parent and tag
		SetBasics ();

		// get references to child gameobjects
		goMain = this.transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;

		//keep tabs on collider
		selfColl = goMain.GetComponent<Collider2D> ();
	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents ();

		// set lead object size 
		goMain.transform.localScale = new Vector2 (width, height);

		numberOfTouched = blockState;

		// A negative x scale is made positive first, so after the switch the scale is negative
		// only for state 0 and positive for every other state.
		if (transform.localScale.x < 0f) {
			transform.localScale = new Vector2 (transform.localScale.x * -1f, transform.localScale.y); 
		}

		switch (numberOfTouched) {
		case 0:
			// Mirrors the root only after the sign was normalised above, so a repeated Initialize
			// with state 0 does not flip it back.
			transform.localScale = new Vector2 (transform.localScale.x * -1f, transform.localScale.y); 
			// State 0 is raised to 1, so the touch count is never 0 after Initialize. A later
			// Initialize with this stored value keeps the scale positive.
			numberOfTouched = 1;
			break;
		}
	}

	// used to set position of block but also account for difference in size compared to other block types
	public void SetPos (float x, float y)
	{
		// set position of parent object
		this.transform.position = this.position = new Vector2 (x, y);

		// set position of moving block..must be moved after the parent transform because of the sub-transforms
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200f);
	}

	// return the size of the object
	public Vector3 GetSize ()
	{
		return selfColl.bounds.size;
	}

	public GameObject GetGameObject ()
	{
		return goMain;
	}

	public Transform GetTransform ()
	{
		return MainTransform;
	}

	/// <summary>
	/// Only counts the touch and plays a sound. The scale set in Initialize is not changed here.
	/// </summary>
	public void touchMe (Collision2D coll)
	{
		numberOfTouched++;
		gController.soundManager.PlayRandomSound ();

	}

	#region IBlock Implementation

	int IBlock.GetBlockWidth ()
	{
		return GetBlockWidth ();
	}

	Flag IBlock.GetFlag ()
	{
		return GetFlag();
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

	void IBlock.SetTouchCount(int touchCountParam)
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
