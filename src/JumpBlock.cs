/*
 * A plain block with a Main child. Awake caches Main and its collider, and Initialize loads
 * components, scales Main and sets the touch count. SetPos places it on floorposition, and each
 * hit counts a touch and plays a random sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class JumpBlock : BlockBase, IBlock {

	public int height = 1; 
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f; 
	float maxScale;
	public Vector3 position;
	float Iniy;
	GameObject goMain;
	public Transform MainTransform;
	public List<GameObject> BlackGhostList = new List<GameObject>();
	void Awake(){
		SetBasics();
		goMain= transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();
	}	
	
	public void Initialize(float width,float height,int blockState){
		
		LoadComponents();
		// width and height go straight into Main's local scale; SetPos reads the y scale back to
		// lift Main.
		goMain.transform.localScale=new Vector2(width,height);

		maxScale=Random.Range(1f,10f);
		if(goMain.transform.localScale.y<maxScale)
		maxScale=goMain.transform.localScale.y;
		// The touch count starts at blockState rather than zero.
		numberOfTouched=blockState;
	}
	
	public void SetPos(float x,float y)
	{
		
		transform.position=position = new Vector2(x,y);
		// Main's y is floorposition plus its y scale over 200, so a y scale of 40 lifts it 0.2.
		// Its x keeps the value it has after the root moves.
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
	/// The collision is passed in, but the contact itself is not inspected here.
	/// </summary>
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}


	
	/// <summary>
	/// Explicit IBlock members forward to the BlockBase methods of the same name.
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
