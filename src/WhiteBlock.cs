using UnityEngine;

/// <summary>
/// Block with a Drawings child that is sized and placed from Main in SetPos. The first touch while
/// the WhiteBlock clip isn't playing roars and restarts it.
/// </summary>
public class WhiteBlock : BlockBase, IBlock
{
	GameObject goMain;
	GameObject Drawings;

	public Transform MainTransform;
	public Vector3 position = new Vector3();
	Animator animator;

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

		Drawings = this.transform.Find ("Drawings").gameObject;

		// The animator is read from Drawings, not from the root, so touchMe checks that object's
		// state.
		animator = Drawings.GetComponent<Animator>();
	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents ();

		// set lead object size 
		goMain.transform.localScale = new Vector2 (width, height);

		// blockState is stored as given, with no range check.
		numberOfTouched = blockState;
	}

	// used to set position of block but also account for difference in size compared to other block types
	public void SetPos (float x, float y)
	{
		// set position of parent object
		this.transform.position = this.position = new Vector2 (x, y);

		// set position of moving block..must be moved after the parent transform because of the sub-transforms
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200f);
		// Drawings is square, with side Main's x scale / 1.2 (width 120 gives 100 on both axes).
		// It reads Main's scale, so Initialize must run before SetPos.
		Drawings.transform.localScale = new Vector2 (goMain.transform.localScale.x / 1.2f, goMain.transform.localScale.x / 1.2f);
		// Drawings x follows the parent, not Main. Its y is the collider top, less half the
		// Drawings height, less width/12. With a collider 1.2 wide and 2 tall and Drawings scale
		// 100, this is Main.y + 1 - 0.5 - 0.1 = Main.y + 0.4.
		Drawings.transform.position = new Vector2 (this.transform.position.x, goMain.transform.position.y +
			((selfColl.bounds.size.y / 2) - (Drawings.transform.localScale.y / 200f)) - (selfColl.bounds.size.x / 12f));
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

	public void touchMe (Collision2D coll)
	{
		numberOfTouched++;
		gController.soundManager.PlayRandomSound ();

		// only play roar when the animation is not already playing
		if (!animator.GetCurrentAnimatorStateInfo(0).IsName("WhiteBlock"))
		{
			// The count and the random sound happen on every touch. The roar and the restart
			// happen only when layer 0 is not already in the WhiteBlock state.
			gController.soundManager.PlayGameSound(gController.soundManager.BearRoar, true);
			animator.Play ("WhiteBlock", 0, 0f);
		}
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
