/*
 * A slope block that outside code sets up through Initialize and places through SetPos, and that
 * switches on once when its Switch child is hit. Awake caches the Main child, its collider, the
 * Switch transform and the Animator. Initialize resets the animation and the On flag, scales Main
 * and may mirror it; touchMe counts hits and plays sounds. The IBlock region forwards each
 * interface call to the BlockBase method of the same name.
 */
using UnityEngine;

public class Slope : BlockBase, IBlock {

	GameObject goMain;
	public Transform MainTransform;
	public Vector3 	position;
	GameObject Drawings;
	Animator animator;
	Transform childSwitch;
	bool On;


	void Awake() {//called after all prefabs are loaded

		SetBasics ();
		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		childSwitch = transform.Find ("Main/Switch");
		animator = gameObject.GetComponent<Animator> ();

	}
	


	// Initialize the newly spawned instance
	public void Initialize( float width, float height, int blockState ) {//called from BlockFactory
		On = false;
		animator.Play("SlopeOff",-1,0f); // S when instantiated from prefab, it setts to its frozen state, here forces it to reset
		
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
	
		numberOfTouched = blockState;

		// blockState also serves as the starting touch count. A value of 1 mirrors Main by
		// negating its x scale, and any other value leaves it unmirrored.
		switch (numberOfTouched) {
		case 0:
			break;
		case 1:
			goMain.transform.localScale = new Vector2(goMain.transform.localScale.x * -1, goMain.transform.localScale.y);
			break;
		default:
			break;
		}
	}

	public void SetPos(float x, float y){// teleport is jednostavniji od collider.
		
		transform.position = position = new Vector2(x,y);
		// Main's y is floorposition plus scale.y/200, so a height scale of 100 puts Main 0.5 above
		// floorposition. Main's x stays wherever moving the root put it.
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
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		// Every hit counts and plays a sound. The switch sounds and the Slope animation run only
		// on the first hit on the Switch child after Initialize, because On is cleared only there.
		if (coll.transform == childSwitch && !On) {
			
			On = true;
			gController.soundManager.PlayPlusOneSound();
			animator.Play("Slope",-1,0f);
			gController.soundManager.PlayChurchSound();
		}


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
