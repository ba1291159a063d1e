/*
 * Presents a block whose collider and scale live on the "redblock" child while its animator sits
 * on the root, with a "Drawings" child scaled to match. The touch count doubles as an animation
 * state: Initialize starts the base or raised triangle clip for states 0 and 1, and touchMe
 * switches to the raised clip on the touch that brings the count to 1. Unlike the other blocks,
 * SetPos lifts the whole root by floorposition.
 */
using UnityEngine;

public class RedBlock : BlockBase, IBlock
{
	float maxScale;
	float speedscaleBlock;
	public Vector3 position;
	Animator animator;
	Transform WindowBlock;
	GameObject WindowBlockOB;
	GameObject goMain; // it's one panel
	public Transform MainTransform;
	
	GameObject Drawings;

	void Awake()
	{
		SetBasics();
		
		goMain = transform.Find("redblock").gameObject;
		MainTransform = goMain.transform;
        animator = gameObject.GetComponent<Animator>();
		selfColl = goMain.GetComponent<Collider2D>();


		Drawings = transform.Find("Drawings").gameObject;



	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		
		// Both axes follow the width, e.g. width 100 gives a Drawings scale of 0.8 on x and y.
		Drawings.transform.localScale = new Vector2(goMain.transform.localScale.x * 80/10000, goMain.transform.localScale.x * 80/10000);
		numberOfTouched = blockState;

		switch (numberOfTouched) {
		case 0:
            // Normalized time 0 starts the clip from its beginning.
            animator.Play("RedTriangleBase", -1, 0f);
			break;
		case 1:
            animator.Play("RedTriangleUp", -1, 0f);
            break;
		default:
			break;
		}
	}

    new public void SetPos(float x, float y)
	{
		// The y passed in is an offset above the floor line, e.g. y 1 with floorposition -3 puts
		// the root at -2.
		transform.position = position = new Vector2(x, y + floorposition);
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

		// A block initialized with state 0 rises on its first touch; one started at state 1 goes
		// to 2 and only plays the random sound.
		switch (numberOfTouched) {
		case 1:
            animator.Play("RedTriangleUp", -1, 0f);
           
            gController.soundManager.PlayRandomSound();
			gController.soundManager.PlayBlackBlock(0);
			break;

		default:
			gController.soundManager.PlayRandomSound();
			break;
		}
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
