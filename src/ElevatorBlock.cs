/*
 * An animated elevator block. Awake caches Main, its collider and animator, and a Glow object
 * nested under Main. Initialize scales Main, starts the looping animation at a random point,
 * restores the touch count and corrects the glow's proportions for Main's scale. SetPos rests Main
 * on the floor, and touchMe counts hits with a sound.
 */
using UnityEngine;

public class ElevatorBlock : BlockBase, IBlock
{
    public Vector3 position;

    private GameObject goMain;
    public Transform MainTransform;

    private Animator animator;
    private GameObject Glow;

    // Use this for initialization
    private void Awake()
	{
       SetBasics();
		goMain = transform.Find("Main").gameObject;
		Glow = transform.Find("Main/Plate/LightTriangle/Glow").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = this.gameObject.transform.Find("Main").gameObject.GetComponent<Animator>();
		// The animator stops completely while off screen, so off-screen elevators cost no
		// animation updates.
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		// A random normalized start time between 0 and 1 keeps several elevators from moving in
		// step.
		animator.Play("Elevator", -1, Random.Range(0.0f,1f) );
		numberOfTouched = blockState;
		// Glow sits under Main, so Main's uneven scale would stretch it. Setting its y scale to x
		// × Main.x / Main.y offsets that ratio: Main (100, 200) with glow x 1 gives glow y 0.5.
		// This must follow the Main scaling above it.
		Glow.transform.localScale = new Vector2(Glow.transform.localScale.x,Glow.transform.localScale.x * goMain.transform.localScale.x/goMain.transform.localScale.y);
	}

	public void SetPos(float x, float y)
	{
		transform.position = position = new Vector2 (x, y);
		// Main's y becomes floorposition + scale.y/200. For example, floor 2 with scale y 100
		// gives 2.5.
		goMain.transform.position = (new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200));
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
