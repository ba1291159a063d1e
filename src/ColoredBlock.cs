/*
 * Sets up a block with a face: a "Main" child carrying eyes, teeth and four drawings, coloured
 * from the BlockColors entry picked by the block's state. Awake looks up every sprite renderer by
 * path under Main. Initialize scales Main and paints all of them. SetPos rests Main on the
 * BlockBase floor height and reshapes the eyes against Main's proportions, so it should follow
 * Initialize. On touch the block animates, plays sounds and pushes the sun upward. The IBlock
 * members mostly pass to BlockBase.
 */
using UnityEngine;

public class ColoredBlock : BlockBase, IBlock {

	private GameObject goLeftEye, goRightEye, goMain;
	public Transform MainTransform;
	public Vector3 position;
	public Color EyeColor;
	public BlockColor[] BlockColors;
	private BlockColor CurrentColor;

	private Animator animator;
	private SpriteRenderer MainColorSR,
						   Drawing1SR,
						   Drawing2SR,
						   Drawing3SR,
						   Drawing4SR,
						   LeftEye,
						   RightEye,
						   inLeftEye,
						   inRightEye,
						   UnderLeft,
						   UnderRight,
						   Theeth1,
						   Theeth2,
						   Theeth3,
						   TopRight,
						   TopLeft;

	private void Awake(){
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();
		MainColorSR = goMain.GetComponent<SpriteRenderer>();
		Drawing1SR = goMain.transform.Find("Drawing1").gameObject.GetComponent<SpriteRenderer>();
		Drawing2SR = goMain.transform.Find("Drawing2").gameObject.GetComponent<SpriteRenderer>();
		Drawing3SR = goMain.transform.Find("Drawing3").gameObject.GetComponent<SpriteRenderer>();
		Drawing4SR = goMain.transform.Find("Drawing4").gameObject.GetComponent<SpriteRenderer>();
		goLeftEye = goMain.transform.Find("LeftEye").gameObject;
		goRightEye = goMain.transform.Find("RightEye").gameObject;
		animator = goMain.GetComponent<Animator>();
		LeftEye = goLeftEye.GetComponent<SpriteRenderer>();
		RightEye = goRightEye.GetComponent<SpriteRenderer>();;
		// Find with a slash path walks down the hierarchy, so these need LeftEye/inLeft/UnderLeft
		// and its right-side match; if one is missing, .gameObject throws.
		UnderLeft = goMain.transform.Find("LeftEye/inLeft/UnderLeft").gameObject.GetComponent<SpriteRenderer>();
		UnderRight = goMain.transform.Find("RightEye/inRight/UnderRight").gameObject.GetComponent<SpriteRenderer>();
		inLeftEye = goMain.transform.Find("LeftEye/inLeft").gameObject.GetComponent<SpriteRenderer>();
		inRightEye = goMain.transform.Find("RightEye/inRight").gameObject.GetComponent<SpriteRenderer>();
		Theeth1 = goMain.transform.Find("Theeth1").gameObject.GetComponent<SpriteRenderer>();
		Theeth2 = goMain.transform.Find("Theeth2").gameObject.GetComponent<SpriteRenderer>();
		Theeth3 = goMain.transform.Find("Theeth3").gameObject.GetComponent<SpriteRenderer>();
	}

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;
		// numberOfTouched indexes BlockColors, so blockState must be below its length, or this
		// throws IndexOutOfRangeException.
		MainColorSR.color = BlockColors [numberOfTouched].BlockColorBase;
		// Drawings 1 and 3 and the under-eye sprites take BlockDrawing1, and drawings 2 and 4 take
		// BlockDrawing2. The body, eyes, inner eyes and teeth take the base colour.
		Drawing1SR.color = BlockColors [numberOfTouched].BlockDrawing1;
		Drawing2SR.color = BlockColors [numberOfTouched].BlockDrawing2;
		Drawing3SR.color = BlockColors [numberOfTouched].BlockDrawing1;
		Drawing4SR.color = BlockColors [numberOfTouched].BlockDrawing2;
		LeftEye.color = BlockColors[numberOfTouched].BlockColorBase;
		RightEye.color = BlockColors[numberOfTouched].BlockColorBase;
		UnderLeft.color = BlockColors[numberOfTouched].BlockDrawing1;
		UnderRight.color = BlockColors[numberOfTouched].BlockDrawing1;
		inLeftEye.color = BlockColors[numberOfTouched].BlockColorBase;
		inRightEye.color = BlockColors[numberOfTouched].BlockColorBase;
		Theeth1.color = BlockColors[numberOfTouched].BlockColorBase;
		Theeth2.color = BlockColors[numberOfTouched].BlockColorBase;
		Theeth3.color = BlockColors[numberOfTouched].BlockColorBase;
	}
	public void SetPos(float x, float y)
	{
		position = transform.position = new Vector2 (x, y);
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
		// The eye's y scale becomes its x scale times Main's width-to-height ratio. With Main at
		// 200 × 100 and eye x at 0.5, eye y is 1, so the eye's combined scale comes out even: 0.5
		// × 200 and 1 × 100.
		LeftEye.transform.localScale = new Vector2 (LeftEye.transform.localScale.x, (LeftEye.transform.localScale.x) * (goMain.transform.localScale.x/ goMain.transform.localScale.y));
		RightEye.transform.localScale = new Vector2 (RightEye.transform.localScale.x, (RightEye.transform.localScale.x) * (goMain.transform.localScale.x/ goMain.transform.localScale.y));
	}

	#region IBLOCK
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
		// The count rises on every touch, but the colours are set again only by Initialize.
		this.numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		// While the touch animation is already playing, repeat touches only count and play the
		// random sound.
		if (!animator.GetCurrentAnimatorStateInfo(0).IsName("ColoredBlocktouch")) {
			// The index runs from 0 to 9, so ColoredBlockSounds needs at least ten entries.
			gController.soundManager.PlayGameSound(gController.soundManager.ColoredBlockSounds[Random.Range (0, 10)], true);
			animator.Play ("ColoredBlocktouch", -1, 1);
			// Rotating (1, 0) by 90° about z gives (0, 1), so the force points straight up with a
			// size of Main's x scale over 10; a scale of 200 gives 20.
			gController.sun.rb.AddForce((Quaternion.AngleAxis(90, Vector3.forward) * new Vector2(1, 0)).normalized * goMain.transform.localScale.x/10);
		}
			
	}
	#endregion
	#region IBLOCK
	/// <summary>
	/// These explicit IBlock members each forward to the BlockBase method of the same name.
	/// </summary>
	int IBlock.GetBlockWidth()
	{
		return GetBlockWidth ();
	}
	Flag IBlock.GetFlag()
	{
		return GetFlag ();
	}
	float IBlock.GetMoveRange()
	{
		return GetMoveRange ();
	}
	Vector2 IBlock.GetPosition()
	{
		return GetPosition ();
	}
	GameObject IBlock.GetRootGO()
	{
		return GetRootGO ();
	}
	int IBlock.GetTouchCount()
	{
		return GetTouchCount ();
	}
	void IBlock.SetTouchCount(int touchCountParam)
	{
		SetTouchCount (touchCountParam);
	}
	#endregion
	#region IBLOCKBASE
	Collider2D IBlock.GetCollider()
	{
		return GetCollider ();
	}
	void IBlock.SetFloorPosition(float fp)
	{
		SetFloorPosition (fp);
	}
	void IBlock.SetFlag(Flag f)
	{
		SetFlag (f);
	}
	void IBlock.SetType(string type)
	{
		SetType (type);
	}
	string IBlock.GetBlockType()
	{
		return GetBlockType ();
	}
	bool IBlock.GetIsOccurrence()
	{
		return GetIsOccurrence ();
	}
	bool IBlock.GetTouched()
	{
		return GetTouched ();
	}
	void IBlock.SetTouched(bool isTouched)
	{
		SetTouched (isTouched);
	}
	void IBlock.SetIsOccurrence(bool isOcc)
	{
		SetIsOccurrence (isOcc);
	}
	void IBlock.SetMaxHeight(float y)
	{
		SetMaxHeight (y);
	}
	void IBlock.SetBlockWidth(int bWidth)
	{
		SetBlockWidth (bWidth);
	}
	void IBlock.SetMovementRange(float range)
	{
		SetMovementRange (range);
	}
	void IBlock.SetRotationSpeed(float rotateSpeed)
	{
		SetRotationSpeed (rotateSpeed);
	}
	void IBlock.IncTouchCount()
	{
		IncTouchCount ();
	}
	#endregion
}
