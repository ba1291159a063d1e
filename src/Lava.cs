/*
 * A plain block under a Main child. Awake caches Main and its collider, and Initialize scales Main
 * from width and height and sets the touch count from blockState. SetPos places it against
 * floorposition.
 */
using UnityEngine;

public class Lava :  BlockBase,IBlock {
	GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	GameObject Drawings;

	void Awake()
	{
		SetBasics();
		goMain= transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();
	}
	
	public void Initialize(float width,float height,int blockState){
		// LoadComponents runs before scaling; the collider was already cached in Awake.
		LoadComponents();
		
		goMain.transform.localScale=new Vector2(width,height);
		numberOfTouched=blockState;
		
	}
	


	public void SetPos(float x,float y)
	{
		transform.position=position = new Vector2(x,y);
		// Main's y becomes floorposition plus its y scale divided by 200, for example 0.5 above
		// floorposition for a y scale of 100.
		goMain.transform.position=new Vector2(goMain.transform.position.x,floorposition+goMain.transform.localScale.y/200);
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
	/// Every contact, whatever it hit, raises the touch count by one and plays a random sound.
	/// </summary>
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();

	}
	
	/// <summary>
	/// These explicit IBlock members only delegate to BlockBase.
	/// </summary>
	int IBlock.GetBlockWidth(){return GetBlockWidth();}
	Flag IBlock.GetFlag(){return GetFlag();}
	float IBlock.GetMoveRange(){return GetMoveRange();}
	Vector2 IBlock.GetPosition(){return GetPosition();}
	GameObject IBlock.GetRootGO(){return GetRootGO();}
	int IBlock.GetTouchCount(){return GetTouchCount();}
	void IBlock.SetTouchCount(int touchCountParam){SetTouchCount(touchCountParam);}
	Collider2D IBlock.GetCollider(){return GetCollider();}
	void IBlock.SetFloorPosition(float fp){	SetFloorPosition(fp);}
	void IBlock.SetFlag(Flag f){	SetFlag(f);}
	void IBlock.SetType(string type){	SetType(type);}
	string IBlock.GetBlockType(){	return GetBlockType();}
	bool IBlock.GetIsOccurrence(){	return GetIsOccurrence();}
	bool IBlock.GetTouched(){	return GetTouched();}
	void IBlock.SetTouched(bool isTouched){	SetTouched(isTouched);}
	void IBlock.SetIsOccurrence(bool isOcc){ SetIsOccurrence(isOcc);}
	void IBlock.SetMaxHeight(float y){	SetMaxHeight(y);}
	void IBlock.SetBlockWidth(int bWidth){	SetBlockWidth(bWidth);}
	void IBlock.SetMovementRange(float range){	SetMovementRange(range);}
	void IBlock.SetRotationSpeed(float rotateSpeed){	SetRotationSpeed(rotateSpeed);}
	void IBlock.IncTouchCount(){	IncTouchCount();}

}
