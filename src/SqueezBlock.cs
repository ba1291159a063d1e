/*
 * A square block whose Main child plays the SqueezBlock animation from a random phase and sits on
 * the floor line. Awake caches Main, its collider and its Animator and starts the animation.
 * Initialize sizes Main and sets the touch count from blockState, and SetPos moves the root and
 * then snaps Main's height to the floor. The IBlock region forwards each call to BlockBase.
 */
using UnityEngine;

public class SqueezBlock : BlockBase, IBlock {
	
	public Vector3 	position;
	GameObject 		goMain;
	public Transform MainTransform;
	Animator animator;


	void Awake() {//called after all prefabs are loaded
		
		SetBasics ();
		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = goMain.GetComponent<Animator> ();
		animator.cullingMode = AnimatorCullingMode.CullCompletely; 
		// The animation starts once here, at a random normalized time so that blocks do not move
		// in step; Initialize does not restart it.
		animator.Play("SqueezBlock",-1, Random.Range(0f, 1f));
	}
	
	
	
	
	// Initialize the newly spawned instance
	public void Initialize( float width, float height, int blockState ) {//called from BlockFactory
		
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		// Height is replaced with the width, so Main is always square: Initialize(2, 5, 0) ends
		// with a scale of (2, 2).
		MainTransform.localScale = new Vector2 (MainTransform.localScale.x, MainTransform.localScale.x);; // calculate based on given width
		numberOfTouched = blockState;
		
	}
	
	public void SetPos(float x, float y){// teleport is faster then collider.
		
		transform.position = position = new Vector2(x,y);
		// Main's y is floorposition plus scale.y/200, so with a scale of (2, 2) Main sits 0.01
		// above floorposition.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
		
		
	}
	
	
	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public GameObject GetGameObject(){
		return goMain;
	}
	
	public Transform GetTransform(){
		return MainTransform;
	}
	
	public void touchMe( Collision2D coll ){
		// Each collision adds one to the count that Initialize seeded from blockState.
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
