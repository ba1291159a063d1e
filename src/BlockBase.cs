/*
 * Holds the state shared by the block types: the touch state numberOfTouched that subclasses
 * advance, a separate touchCount, and floor and movement values. It also holds the flag, type and
 * width, each with a plain accessor that the IBlock forwarding members call. Remove and
 * AddChildItem are virtual so subclasses can replace them.
 */
using UnityEngine;

public class BlockBase : MonoBehaviour {
	
	protected Flag flag;
	protected int numberOfTouched;
	/// <summary>
	/// Separate from numberOfTouched; LoadComponents zeroes it, and Block reads it before accepting
	/// a flag touch.
	/// </summary>
	private int touchCount;
	protected Collider2D selfColl;
	
	protected float rotationSpeed;
	protected float floorposition;
	protected int widthInBlocks;
	protected float maxHeight;
	protected GameObject childItem;
	protected float moveRange;
	protected float moveMinY;
	protected float moveMaxY;
	protected string blockType;
	protected bool isOccurrence;
	/// <summary>
	/// Block.SetPos keeps the lowest bob centre no more than a quarter block height below this
	/// value.
	/// </summary>
	protected float floorPositionVisible = -3.8f;
	public GameController gController;
	private bool touched;
	
	/// <summary>
	/// Resets only touchCount; each subclass's Initialize sets numberOfTouched.
	/// </summary>
	public virtual void LoadComponents() {
		SetTouchCount(0);
	}
	
	public void SetFloorPosition(float fp) {
		floorposition = fp;
	}
	
	public void SetBasics() {
	}
	
	public void SetFlag(Flag f) {
		flag = f;
	}
	
	public void SetBlockWidth(int bWidth) {
		widthInBlocks = bWidth;
	}
	
	public void SetType(string bType) {
		blockType = bType;
	}

	public GameObject GetRootGO() {
		return gameObject;
	}
	
	public string GetBlockType() {
		return blockType;
	}
	
	public bool GetIsOccurrence() {
		return isOccurrence;
	}
	
	public void SetIsOccurrence(bool isOcc) {
		isOccurrence = isOcc;
	}
	
	public void SetMovementRange(float range) {
		moveRange = range;
	}
	
	public bool GetTouched() {
		return touched;
	}
	
	public void SetTouched(bool isTouched) {
		touched = isTouched;
	}
	
	public int GetBlockWidth() {
		return widthInBlocks;
	}
	
	public Vector2 GetPosition() {
		return transform.position;
	}
	
	public Flag GetFlag() {
		return flag;
	}
	
	public virtual float GetHeight() {
		return selfColl.bounds.size.y;
	}

	public float GetMoveRange() {
		return moveRange;
	}
	
	public virtual void AddChildItem(GameObject go) {

	}
	
	public int GetNumberOfTouched()
	{
		return numberOfTouched;
	}
	
	public Collider2D GetCollider() {
		return selfColl;
	}
	
	public int GetTouchCount() {
		return touchCount;
	}
	
	public void SetTouchCount(int touchCountParam) {
		touchCount = touchCountParam;
	}
	
	public void SetPosX(float x) {
		transform.position = new Vector2(x, transform.position.y);
	}
	
	/// <summary>
	/// Lowers moveMaxY so the collider's top stays at or below y; for example, y 5 with height 4
	/// caps the centre at 3. Min never raises it. Block.SetPos reassigns moveMaxY, so the cap holds
	/// only when this is called after SetPos.
	/// </summary>
	public void SetMaxHeight(float y) {
		maxHeight = y;
		if (selfColl != null)
			moveMaxY = Mathf.Min(y - selfColl.bounds.size.y / 2, moveMaxY);
	}

	public void IncTouchCount() {
		touchCount++;
	}
	
	public void SetRotationSpeed(float rotateSpeed) {
		rotationSpeed = rotateSpeed;
	}
	
	public virtual void SetScale(Vector2 blockScale) {
		
	}
	
	/// <summary>
	/// Destroys the flag outright; Block overrides this to pool the flag instead.
	/// </summary>
	public virtual void Remove() {
		if (flag != null)
			Destroy(flag.gameObject);
	}
}
