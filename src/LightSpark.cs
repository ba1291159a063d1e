/*
 * A decorative spark block whose "Main" child holds the collider and an Animator playing a sparkle
 * loop. Initialize only loads the base components and ignores its size and state arguments. Size
 * comes instead from the SetScale override, which picks a random square scale. SetPos restarts the
 * animation at a random point, so sparks placed together do not blink in step. touchMe counts the
 * touch and plays a sound.
 */
using UnityEngine;

public class LightSpark : BlockBase, IBlock {

	Animator animator;

	GameObject goMain;

	void Awake()
	{
		SetBasics();
		goMain=transform.Find("Main").gameObject;
		selfColl=goMain.GetComponent<Collider2D>();
		animator=goMain.GetComponent<Animator>();
		// CullCompletely stops the animator entirely while its renderers are off screen.
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
		
	}
	
	public void Initialize(float width,float height, int blockState)
	{
		LoadComponents(); // from block base for uis
		
	}

	public override void SetScale (Vector2 scale)
	{
		// Integer Random.Range excludes the top value, so both axes get the same scale from 200 to
		// 599. The scale argument is ignored.
		int size = Random.Range(200,600);
		goMain.transform.localScale = new Vector2(size,size);
	}


	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}
	
	public Transform GetTransform()
	{
		return goMain.transform;
	}

	public GameObject GetGameObject()
	{
		return this.gameObject;
	}
	
	public void SetPos(float x, float y)
	{

		transform.position=new Vector2 (x,y);
		// Layer -1 plays the first state with this name. The random normalised start time between
		// 0 and 1 offsets where the loop begins.
		animator.Play("LightSparkle",-1,Random.Range(0.0f,1.0f));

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
