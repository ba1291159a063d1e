/*
 * A block with a Main child for the collider and size, and a Drawings child for the animator and
 * artwork. Initialize sets the size and the touch state, then SetPos puts Main on the floor and
 * fits Drawings to it. SetPos reads the scale that Initialize writes, so Initialize comes first.
 * touchMe counts touches and starts the Bank animation with a roar.
 */
using UnityEngine;

public class Bank : BlockBase, IBlock
{

	Animator animator;
	GameObject goMain, Drawings;
	public Transform MainTransform;
	
	public Vector3 position;

	void Awake () 
	{
		SetBasics ();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = (Collider2D)goMain.GetComponent(typeof(Collider2D));
		Drawings = transform.Find("Drawings").gameObject;
		animator = Drawings.GetComponent<Animator>();

	}

	public void Initialize (float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;
		// A normalized time of 1 jumps to the end of BankReset on layer 0 instead of playing it
		// through.
		animator.Play ("BankReset",0, 1F);

	}
	
	public void SetPos(float x, float y)
	{
		transform.position = position = new Vector2(x, y);
		// Main is lifted localScale.y/200 above floorposition; a y scale of 100 gives
		// floorposition + 0.5.
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
		// Both axes use Main's x scale divided by 1.2, so a Main x scale of 120 gives Drawings a
		// scale of 100 by 100.
		Drawings.transform.localScale = new Vector2(goMain.transform.localScale.x/1.2f, goMain.transform.localScale.x/1.2f);
		// Uses the Drawings scale set just above. With a collider 2 wide and 1 high and a scale of
		// 100, y = Main y + 0.5 - 0.5 - 2/12, about Main y - 0.17.
		Drawings.transform.position = new Vector2(this.transform.position.x,  goMain.transform.position.y +((selfColl.bounds.size.y/2)-(Drawings.transform.localScale.y/200))-(((selfColl.bounds.size .x/12))));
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
		// The roar and restart happen only when layer 0 is not already in the Bank state. Touches
		// during the animation then only count and play the random sound.
		if(!animator.GetCurrentAnimatorStateInfo(0).IsName("Bank"))
		{
			gController.soundManager.PlayGameSound(gController.soundManager.Roar, true);
			animator.Play ("Bank", 0, 0F);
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
