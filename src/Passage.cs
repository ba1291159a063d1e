/*
 * Presents a block built around one child object named "Main", whose scale, collider and vertical
 * placement define the block, while the root carries the horizontal position. Awake must run
 * before Initialize and SetPos because it caches that child and its collider. Initialize sizes the
 * child and seeds the touch count, SetPos places the root and then rests the child on the floor
 * line, and the explicit IBlock members simply forward to BlockBase.
 */
using UnityEngine;


public class Passage : BlockBase, IBlock {


	public BlockColor[] BlockColors;

	BlockColor CurrentColor;


	GameObject goMain; // it's one panel
	public Transform MainTransform;

	public Vector3 position;

	void Awake()
	{
		SetBasics();
		
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();

	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		numberOfTouched = blockState;
	}

	 /// <summary>
	 /// Declared with new, so this version runs only when called through a Passage reference;
	 /// through BlockBase the base SetPos runs. The child keeps its current world x, already moved
	 /// with the root, but its y becomes floorposition + localScale.y/200, e.g. a height scale of
	 /// 100 puts it 0.5 above the floor.
	 /// </summary>
	 new public void SetPos(float x, float y )
	{	
		transform.position = position = new Vector2(x,y);
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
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

	public void touchMe( Collision2D coll )
	{
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}

	int IBlock.GetBlockWidth ()
	{
		return base.GetBlockWidth ();
	}

	Flag IBlock.GetFlag ()
	{
		return base.GetFlag ();
	}

	float IBlock.GetMoveRange ()
	{
		return base.GetMoveRange ();
	}

	Vector2 IBlock.GetPosition ()
	{
		return base.GetPosition ();
	}

	GameObject IBlock.GetRootGO ()
	{
		return base.GetRootGO ();
	}

	int IBlock.GetTouchCount ()
	{
		return base.GetTouchCount ();
	}

	void IBlock.SetTouchCount (int touchCountParam)
	{
		base.SetTouchCount (touchCountParam);
	}

	Collider2D IBlock.GetCollider ()
	{
		return base.GetCollider ();
	}

	void IBlock.SetFloorPosition (float fp)
	{
		base.SetFloorPosition (fp);
	}

	void IBlock.SetFlag (Flag f)
	{
		base.SetFlag (f);
	}

	void IBlock.SetType (string type)
	{
		base.SetType (type);
	}

	string IBlock.GetBlockType ()
	{
		return base.GetBlockType ();
	}

	bool IBlock.GetIsOccurrence ()
	{
		return base.GetIsOccurrence ();
	}

	bool IBlock.GetTouched ()
	{
		return base.GetTouched ();
	}

	void IBlock.SetTouched (bool isTouched)
	{
		base.SetTouched (isTouched);
	}

	void IBlock.SetIsOccurrence (bool isOcc)
	{
		base.SetIsOccurrence (isOcc);
	}

	void IBlock.SetMaxHeight (float y)
	{
		base.SetMaxHeight (y);
	}

	void IBlock.SetBlockWidth (int bWidth)
	{
		base.SetBlockWidth (bWidth);
	}

	void IBlock.SetMovementRange (float range)
	{
		base.SetMovementRange (range);
	}

	void IBlock.SetRotationSpeed (float rotateSpeed)
	{
		base.SetRotationSpeed (rotateSpeed);
	}

	void IBlock.IncTouchCount ()
	{
		base.IncTouchCount ();
	}
}
