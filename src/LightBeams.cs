/*
 * Builds a floor-standing block from a "Main" child, whose collider gives the block its size, and
 * a "Drawings" child laid on top of it. Awake caches both children and the collider. Initialize
 * scales Main and sets the touch count. SetPos should follow Initialize, because it reads Main's
 * scale to place both Main and the drawing. touchMe counts a touch and plays a sound, and the
 * explicit IBlock members forward to the BlockBase versions.
 */
using UnityEngine;

public class LightBeams : BlockBase, IBlock {

	GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	GameObject Drawings;
	SpriteRenderer DrawingsSR;


	void Awake()
	{
		//first time, called before any other function of class
		SetBasics();
		goMain=transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();

		Drawings=transform.Find("Drawings").gameObject;

	

	}

	/// <summary>
	/// width and height become Main's local scale unchanged, and blockState is copied into
	/// numberOfTouched, so the block starts from the given touch count.
	/// </summary>
	public void Initialize(float width,float height, int blockState)
	{
		LoadComponents(); // from block base for uis
		goMain.transform.localScale=new Vector2 (width,height);
		numberOfTouched=blockState;
		
	}








	public void SetPos(float x, float y)
	{
		// Moving the root carries Main's x with it. Main's y is then set to floorposition plus
		// scale.y/200, so a height scale of 400 stands Main 2 units above the floor.
		transform.position=position=new Vector2 (x,y);
		// put the foot on the floor
		goMain.transform.position=new Vector2 (goMain.transform.position.x,floorposition+goMain.transform.localScale.y/200);

		// Both axes use Main's x scale, which keeps the drawing square: a width scale of 300 gives
		// 210 by 210.
		Drawings.transform.localScale=new Vector2 (goMain.transform.localScale.x*0.7f,goMain.transform.localScale.x*0.7f);

		// Centres the drawing on the block's x and sets it half the collider's height above Main's
		// y, pulled down by its own scale divided by 140.
		Drawings.transform.position=new Vector2 (transform.position.x,goMain.transform.position.y+(selfColl.bounds.size.y/2)-(Drawings.transform.localScale.y/140));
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
