/*
 * A plain block with a scalable Main child. Awake caches Main and its collider, and Initialize
 * scales Main and restores the touch count. SetPos rests Main on the floor, and touchMe counts
 * hits with a random sound. Its IBlock members forward to the inherited implementations.
 */
using UnityEngine;

public class DoorPit : BlockBase, IBlock
{
    public Vector3 position;
    private GameObject goMain;
    public Transform MainTransform;

    private GameObject Drawings;
    private bool On;

    // Use this for initialization
    private void Awake()
	{
         SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform; 
		// The block's collider is Main's, so GetSize and the flag placement use Main's bounds, not
		// the root's.
		selfColl = goMain.GetComponent<Collider2D>();
	}  

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();

        // Unlike Dome, width and height are kept as given, so Main may be stretched unevenly.
        goMain.transform.localScale = new Vector2(width, height);
		numberOfTouched = blockState;

	}

	
	public void SetPos(float x, float y)
	{
		// The root goes to (x, y), and Main's y becomes floorposition + scale.y/200. A scale y of
		// 200 on floor 0 gives 1.
		transform.position = position = new Vector2 (x, y);
		goMain.transform.position = (new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200));
	}
	
	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	/// <summary>
	/// Returns Main, not the root object, so a Flag parented through this call follows Main's
	/// scale.
	/// </summary>
	public GameObject GetGameObject()
	{
		return goMain;
	}

	public Transform GetTransform()
	{
        return MainTransform;
	}
	
	/// <summary>
	/// Each hit increments the count and plays a random sound. There is no per-collider logic here.
	/// </summary>
	public void touchMe(Collision2D coll)
	{
       	numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}
	
	/// <summary>
	/// The explicit IBlock members below forward to the inherited methods.
	/// </summary>
	int IBlock.GetBlockWidth()
	{
		return GetBlockWidth();
	}
	
	Flag IBlock.GetFlag()
	{
		return GetFlag();
	}
	
	float IBlock.GetMoveRange()
	{
		return GetMoveRange();
	}
	
	Vector2 IBlock.GetPosition()
	{
		return GetPosition();
	}
	
	GameObject IBlock.GetRootGO()
	{
		return GetRootGO();
	}
	
	int IBlock.GetTouchCount()
	{
		return GetTouchCount();
	}
	
	void IBlock.SetTouchCount(int touchCountParam)
	{
		SetTouchCount(touchCountParam);
	}
	
	Collider2D IBlock.GetCollider()
	{
		return GetCollider();
	}
	
	void IBlock.SetFloorPosition(float fp)
	{
		SetFloorPosition(fp);
	}
	
	void IBlock.SetFlag(Flag f)
	{
		SetFlag(f);
	}
	
	void IBlock.SetType(string type)
	{
		SetType(type);
	}
	
	string IBlock.GetBlockType()
	{
		return GetBlockType();
	}
	
	bool IBlock.GetIsOccurrence()
	{
		return GetIsOccurrence();
	}
	
	bool IBlock.GetTouched()
	{
		return GetTouched();
	}
	
	void IBlock.SetTouched(bool isTouched)
	{
		SetTouched(isTouched);
	}
	
	void IBlock.SetIsOccurrence(bool isOcc)
	{
		SetIsOccurrence(isOcc);
	}
	
	void IBlock.SetMaxHeight(float y)
	{
		SetMaxHeight(y);
	}
	
	void IBlock.SetBlockWidth(int bWidth)
	{
		SetBlockWidth(bWidth);
	}
	
	void IBlock.SetMovementRange(float range)
	{
		SetMovementRange(range);
	}
	
	void IBlock.SetRotationSpeed(float rotateSpeed)
	{
		SetRotationSpeed(rotateSpeed);
	}
	
	void IBlock.IncTouchCount()
	{
		IncTouchCount();
	}
}
