/*
 * A block with a Log child holding a stack collider and a door. Initialize scales Log, sizes the
 * door to keep its proportions and hides the door's child. The first hit on the stack shows that
 * child, plays the plus-one sound and raises the house statistic.
 */
using UnityEngine;

public class House1 : BlockBase,IBlock {
	public int height = 1; 
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f; 
	public Vector3 size;
	float maxScale;
	float mfX;
	GameObject goMain;
	public Vector3 position;
	Transform stack;
	Transform door;
	public Transform MainTransform;

	
	void Awake(){
		goMain= transform.Find("Log").gameObject;
		MainTransform=goMain.transform;
		stack=transform.Find("Log/stack");
		selfColl=goMain.GetComponent<Collider2D>();
		door=transform.Find("Log/Door");
		SetBasics();
	}	
	
	public void Initialize(float width,float height,int blockState){
		
		LoadComponents();
		
		goMain.transform.localScale=new Vector2(width,height);
		float Xscale=goMain.transform.localScale.x;
		float Yscale=goMain.transform.localScale.y;
		float aspect=Xscale/Yscale;
		// aspect is Log's width over height, so the door's y scale grows to cancel Log's stretch:
		// Log at 200 by 100 gives a door of 0.1 by 0.2, which is 20 by 20 in world units.
		door.localScale=new Vector2(0.1f,0.1f*aspect);
		// Hiding the door child resets the stack reward on each initialization.
		door.GetChild(0).gameObject.SetActive(false);
		numberOfTouched=blockState;
	}

	public void SetPos(float x,float y)
	{
		transform.position=position = new Vector2(x,y);
		// Only Log's y moves: floorposition plus its y scale divided by 200.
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
	
	
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		if(coll.transform==stack){
			// The door child's active state marks the reward as taken, so later stack hits only
			// count a touch and play a sound.
			if(!door.GetChild(0).gameObject.activeSelf){
			door.GetChild(0).gameObject.SetActive(true);
				gController.soundManager.PlayPlusOneSound();
				Stats.houseCount++;
				Stats.Report25House();
				
				Stats.Report50House();
			}
		}

	}

	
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
