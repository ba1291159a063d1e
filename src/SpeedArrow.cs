/*
 * A speed-arrow block whose Main child is resized only in width and whose glow animation starts at
 * a random point whenever it is placed. Awake caches Main, its collider and the Animator on the
 * hierarchy's root object. Initialize stores the spawn size that SetScale later reuses for y.
 * touchMe counts hits and plays a sound, and the IBlock region forwards to BlockBase.
 */
using UnityEngine;

public class SpeedArrow : BlockBase, IBlock {

	Animator animator;
	GameObject goMain;
	Vector2 originalSize;

	
	void Awake() {//called after all prefabs are loaded
		
		
		SetBasics ();
		goMain = transform.Find ("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
		// The Animator is read from transform.root, so it belongs to the top object of the
		// hierarchy, which may be an ancestor of this one.
		animator = transform.root.gameObject.GetComponent<Animator> ();
		animator.cullingMode = AnimatorCullingMode.CullCompletely; 
	}
	



	// Initialize the newly spawned instance
	public void Initialize( float width, float height, int blockState ) {//called from BlockFactory
		
	
		LoadComponents();
		originalSize = new Vector2(width, height);
	}

	public override void SetScale(Vector2 scale){

		// Only scale.x is used, and y comes from originalSize, so Initialize must run first or
		// Main's y scale is 0. For example, scale (3,9) after Initialize(2,5,0) gives (3,5).
		goMain.transform.localScale = new Vector2(scale.x, originalSize.y);
	}



	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public Transform GetTransform(){
		return goMain.transform;
	}
	
	public GameObject GetGameObject() {
		// Returns the object this script sits on, not Main as Slope does.
		return gameObject;
	}

	public void SetPos(float x, float y){// teleport is faster then collider.
		transform.position = new Vector2(x,y);
		animator.Play("GlowArrow",-1, Random.Range(0f,1f)); // random offset to make them appear no in sync

	}

	public void touchMe( Collision2D coll ){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}


	#region Interface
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
	#endregion

}
