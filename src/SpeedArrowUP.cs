/*
 * Behaves like SpeedArrow in its shown code: a block whose Main child is scaled only in width and
 * whose GlowArrow animation starts at a random point on each placement. Awake caches Main, its
 * collider and the root object's Animator; Initialize keeps the spawn size for SetScale. touchMe
 * counts hits and plays a sound, and the IBlock region forwards calls to BlockBase.
 */
using UnityEngine;

public class SpeedArrowUP : BlockBase, IBlock {
	
	Animator animator;
	GameObject goMain;
	Vector2 originalSize;
	
	
	void Awake() {//called after all prefabs are loaded
		
		
		SetBasics ();
		goMain = transform.Find ("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = transform.root.gameObject.GetComponent<Animator> ();
		animator.cullingMode = AnimatorCullingMode.CullCompletely; 
	}
	
	
	// Initialize the newly spawned instance
	public void Initialize( float width, float height, int blockState ) {//called from BlockFactory
		
		
		LoadComponents();
		originalSize = new Vector2(width, height);
	}
	
	public override void SetScale(Vector2 scale){
		
		// Height always comes from the originalSize set in Initialize, so calling SetScale before
		// Initialize leaves Main with a y scale of 0. For example, Initialize(1,4,0) followed by
		// SetScale((2,7)) gives (2,4).
		goMain.transform.localScale = new Vector2(scale.x, originalSize.y);
	}
	
	void Start () {
		
	}
	
	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public Transform GetTransform(){
		return goMain.transform;
	}
	
	public GameObject GetGameObject() {
		// Returns the object this script sits on, while GetTransform returns Main's transform.
		return gameObject;
	}
	
	public void SetPos(float x, float y){// teleport is faster then collider.
		transform.position = new Vector2(x,y);
		// Restarting the state here means each SetPos call picks a new phase, even when the arrow
		// was already playing.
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
