/*
 * Sets up and places a wall block built from a Main child and an Eye1 child, plays its looping
 * animation and counts touches. Awake caches the children, the Main collider and the Animator, so
 * it must run before Initialize and SetPos use them. Initialize scales Main, seeds the touch count
 * from the saved blockState and sizes the eye from that state. SetPos moves the root, then lifts
 * Main relative to the floorposition value inherited from BlockBase. The IBlock members forward
 * each call to the BlockBase method of the same name.
 */
using UnityEngine;

public class WallBlock4 : BlockBase, IBlock
		
{
	public Vector3 position = new Vector3();
	GameObject goMain;
	GameObject Eye1;

	public Transform MainTransform;
	Animator animator;

	void Awake()
	{
		// set block basics such as size of parent and tag
		SetBasics ();

		// get references to child gameobjects
		goMain = this.transform.Find ("Main").gameObject;
		Eye1 = this.transform.Find ("Eye1").gameObject;

		// set main transform. need to assign this for other functions to use
		MainTransform = goMain.transform;

		//keep tabs on collider
		selfColl = goMain.GetComponent<Collider2D> ();

		animator = GetComponent<Animator> ();
		// With CullCompletely, Unity stops updating the Animator entirely while the block's
		// renderers are offscreen.
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents ();

		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;

		// Layer -1 plays on the default layer; a random normalized start time between 0 and 1 puts
		// separate walls at different points of the same clip.
		animator.Play ("BlockWall4", -1, UnityEngine.Random.Range (0f, 1f));

		// A negative x scale on the root is made positive, so the block is never mirrored after
		// Initialize.
		if (transform.localScale.x < 0f) {
			transform.localScale = new Vector2 (transform.localScale.x * -1f, transform.localScale.y); 
		}

		// Only states 0 and 1 size the eye: width 20 gives 2 by 2 for state 0 and 10 by 10 for
		// state 1; any other state leaves the eye's scale unchanged.
		switch (numberOfTouched) {
		case 0:
			Eye1.transform.localScale = new Vector2 (width / 10f, width / 10f);
			break;
		case 1:
			Eye1.transform.localScale = new Vector2 (width / 2f, width / 2f);
			break;
		}
	}

	public void SetPos (float x, float y)
	{
		// The root moves first, so Main's x already follows it; Main's y becomes floorposition
		// plus its height scale over 200, so height 100 gives floorposition + 0.5.
		this.transform.position = position = new Vector2 (x, y);
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
	}

	public Vector3 GetSize ()
	{
		// World-space size of the Main child's collider, not of the root.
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
		// Touches after Initialize raise the count but do not resize the eye, which is only set in
		// Initialize.
		numberOfTouched++;
		gController.soundManager.PlayRandomSound ();
	}

	#region IBlock Implementation

	/// <summary>
	/// Each explicit IBlock member below passes straight through to the inherited BlockBase method.
	/// </summary>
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
