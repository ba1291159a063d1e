/*
 * A block whose child named block holds the collider and scaling, while the animator sits on the
 * root. Initialize picks a starting animation from the stored state. touchMe counts touches and,
 * either by chance or on the fifth count, plays UpTriangle with the black block sound. The IBlock
 * members forward to BlockBase.
 */
using UnityEngine;

public class BlackBlock : BlockBase, IBlock {

	private float maxScale;
	private float speedscaleBlock;
	public Vector3 position;

	Animator animator;
	Transform WindowBlock;
	GameObject WindowBlockOB;
	GameObject goMain;
	public Transform MainTransform;

	void Awake () 
	{
		SetBasics ();
		goMain = transform.Find("block").gameObject;
		MainTransform = goMain.transform;
		animator = gameObject.GetComponent<Animator> ();
		selfColl = (Collider2D)goMain.GetComponent(typeof(Collider2D));

	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;
		switch(numberOfTouched)
		{
		case 0:
			// Layer -1 plays, from its start, the first state with this name found in any layer.
			animator.Play("BaseBlackBlock",-1,0F);
			break;
		case 1:
			animator.Play("UpTriangle",-1, 0F);
			// Setting the count to 6 puts it past both triggers in touchMe, so later touches only
			// play the random sound.
			numberOfTouched = 6;
			break;
		case 2:
			animator.Play("BigTriangleUp", -1, 0F);
			numberOfTouched = 6;
			break;
		default:
			break;
		}
	}

	public void SetPos(float x, float y)
	{
		transform.position = position = new Vector2(x, y);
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

	public void touchMe(Collision2D coll)
	{
		numberOfTouched++;
		// Random.Range with ints excludes 3, so this is a 1 in 3 chance, tried only while the
		// count is still below 5 after the increment.
		if((Random.Range(0,3) == 0) && numberOfTouched < 5)
		{
			animator.Play ("UpTriangle",-1,0F);
			gController.soundManager.PlayBlackBlock(0);
			// Jumping to 10 skips case 5 below and rules out any later random trigger; this touch
			// then falls to the default case and also plays the random sound.
			numberOfTouched = 10;
		}
		switch(numberOfTouched)
		{
			// Reached when counts 1 to 4 all missed the random chance: the fifth touch from 0
			// plays the triangle with both sounds.
			case 5:
				animator.Play ("UpTriangle",-1,0F);
				gController.soundManager.PlayRandomSound();
				gController.soundManager.PlayBlackBlock(0);
				break;
			default:
				gController.soundManager.PlayRandomSound();
				break;
		}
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
