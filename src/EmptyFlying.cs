/*
 * A flying block with no touch behaviour. Awake caches Main and its collider. Initialize
 * re-centres Main under the root, and SetScale sizes Main at 90 percent of the requested scale.
 * SetPos moves only the root, with no floor snapping, and touchMe does nothing. The IBlock members
 * forward to the inherited methods.
 */
using UnityEngine;

public class EmptyFlying : BlockBase, IBlock
{
	private GameObject goMain;

	private Vector2 originalSize;
	
	// Use this for initialization
	private void Awake()
	{
       SetBasics();
		goMain = transform.Find("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();

        // Width and height are stored here but not applied. Scale is applied only through
        // SetScale.
        originalSize = new Vector2 (width, height);
		// Re-centres Main on the root, so that SetPos alone decides where the block appears.
		goMain.transform.localPosition = new Vector2 (0, 0);
	}

	public override void SetScale(Vector2 scale)
	{
		// Shrinks both axes by 10 percent: (100, 50) becomes (90, 45).
		goMain.transform.localScale = new Vector2(scale.x * 0.9f, scale.y * 0.9f);
	}

	private void Start(){
		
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
		// Returns the root object, unlike the ground blocks, which return Main.
		return gameObject;
	}
	
	public void SetPos(float x, float y)
	{
		// Only the root moves, and floorposition is not used.
		transform.position = new Vector2 (x, y);
	}
	
	/// <summary>
	/// Touches change neither the count nor the sound.
	/// </summary>
	public void touchMe(Collision2D coll)
	{
      
	}
	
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
