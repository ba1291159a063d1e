/*
 * A block with three children: Main holds the collider, the sprite and a TriangleGrass child;
 * Drawings holds artwork; a Canvas serves as TopText. Initialize scales Main and switches the
 * grass and top text on or off from the stored touch state. SetPos then puts Main on the floor and
 * places Drawings and TopText from Main's sprite bounds. touchMe counts touches and plays a sound,
 * and the IBlock members forward to BlockBase.
 */
using UnityEngine;

public class BasicBlock : BlockBase, IBlock {

	
	public int height = 1;
	public Vector3 position;
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f;
	GameObject TriangleGrass;
	private float Iniy;
	GameObject goMain, Drawings;
	public GameObject TopText;
	public Transform MainTransform;
	private SpriteRenderer mainSR;
	void Awake () 
	{
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		selfColl = (Collider2D)goMain.GetComponent(typeof(Collider2D));
		MainTransform = goMain.transform;
		Drawings = transform.Find("Drawings").gameObject;
		// SetPos bases the drawing position on the main sprite's bounds.
		mainSR = (SpriteRenderer)goMain.GetComponent(typeof(SpriteRenderer));
		TriangleGrass = goMain.transform.Find("TriangleGrass").gameObject;
		TopText = transform.Find("Canvas").gameObject;

	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2 (width, height);
		// Both extras start hidden, so any state the switch does not match, such as 2, keeps them
		// off.
		TopText.SetActive(false);
		TriangleGrass.SetActive(false);
		numberOfTouched = blockState;
		switch(numberOfTouched)
		{
			case 0:
				TriangleGrass.SetActive(false);
				break;
			case 1:
				TriangleGrass.SetActive(true);
				break;
			case 3:
				TriangleGrass.SetActive(false);
				// State 3 shows the top text only when the controller's userTargetLevel is also 3.
				if( gController.userTargetLevel == 3)
				{
					TopText.SetActive(true);
				}
				break;
			default:
				break;
		}

	}
	
	public void SetPos(float x, float y)
	{
		transform.position = position = new Vector2(x, y);
		// Lifts Main localScale.y/200 above floorposition, using the scale that Initialize has
		// set.
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
		Bounds mainBounds;
		mainBounds = mainSR.bounds;
		// Drawings gets Main's x scale over 200 on both axes, so an x scale of 200 gives 1 by 1.
		Drawings.transform.localScale = new Vector2(goMain.transform.localScale.x/200, goMain.transform.localScale.x/200);
		// Drawings takes Main's local x and a y equal to the sprite's bound centre minus the
		// Drawings scale just set: a centre of 2 and a scale of 1 give 1.
		Drawings.transform.localPosition = new Vector2(goMain.transform.localPosition.x, mainBounds.center.y-Drawings.transform.localScale.y);
		// TopText sits at x 0, at the height of the sprite's bound centre.
		TopText.transform.localPosition = new Vector2 (0, mainBounds.center.y);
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
