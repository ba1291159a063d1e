/*
 * A flying block. Awake caches Main, its collider and animator. Initialize re-centres Main, and
 * SetScale makes it a square at 90 percent of the x scale. SetPos moves only the root, and touchMe
 * counts hits with a sound. The IBlock members forward to the inherited methods.
 */
using UnityEngine;

public class FlyingCube : BlockBase, IBlock
{
    private GameObject goMain;
    private Animator animator;

    // Use this for initialization
    private void Awake()
	{
        SetBasics();
		goMain = transform.Find("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = goMain.GetComponent<Animator>();
	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();
		// Re-centres Main, so that the root position alone places the block.
		goMain.transform.localPosition = new Vector2 (0, 0);
	}

	public override void SetScale(Vector2 scale)
	{
		// Only x is used, so the result is square: (100, 40) becomes (90, 90).
		goMain.transform.localScale = new Vector2(scale.x * 0.9f, scale.x * 0.9f);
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
		// Returns the root object, not Main.
		return gameObject;
	}
	
	public void SetPos(float x, float y)
	{
		// No floor snapping; the block stays exactly at (x, y).
		transform.position = new Vector2 (x, y);
	}


	/// <summary>
	/// Each hit increments the count and plays a random sound.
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
