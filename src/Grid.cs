/*
 * A block whose Main child carries three animated squares and a Switch collider. Initialize draws
 * random square speeds, scales Main and sets the touch count, and SetPos places it against
 * floorposition. Each hit counts a touch and plays a sound, and a hit on Switch toggles the
 * squares between spinning and still, with On tracking which.
 */
using UnityEngine;

public class Grid :  BlockBase,IBlock {
	GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	GameObject Drawings;
	float RotSpeed;
	/// <summary>
	/// True while the squares spin; touchMe reads it to decide whether the next Switch hit stops or
	/// restarts them.
	/// </summary>
	bool On;
	Animator animator;
	Animator Square1;
	Animator Square2;
	Animator Square3;
	Transform childSwitch;
	
	void Awake()
	{
		SetBasics();
		goMain= transform.Find("Main").gameObject;
		MainTransform=goMain.transform;
		selfColl=goMain.GetComponent<Collider2D>();
		childSwitch=transform.Find("Main/Switch");
		Square1=transform.Find("Main/Square1").gameObject.GetComponent<Animator>();
		Square2=transform.Find("Main/Square2").gameObject.GetComponent<Animator>();
		Square3=transform.Find("Main/Square3").gameObject.GetComponent<Animator>();
		animator=gameObject.GetComponent<Animator>();
		// AlwaysAnimate keeps the squares' animators updating even when their renderers are off
		// screen.
		Square1.cullingMode=AnimatorCullingMode.AlwaysAnimate;
		Square2.cullingMode=AnimatorCullingMode.AlwaysAnimate;
		Square3.cullingMode=AnimatorCullingMode.AlwaysAnimate;
		
	}


	public void Initialize(float width,float height,int blockState){
		// RandomSpeed also sets On to true, so every freshly initialized grid starts spinning.
		RandomSpeed();
		LoadComponents();

		goMain.transform.localScale=new Vector2(width,height);
		numberOfTouched=blockState;

	}

	public void SetPos(float x,float y)
	{
		transform.position=position = new Vector2(x,y);
		// Only Main's y is recomputed: floorposition plus its y scale divided by 200, so a y scale
		// of 100 puts Main 0.5 above floorposition.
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

	void RandomSpeed(){
		// Each square draws its own speed in the inclusive range -1.5 to 1.5, so they can turn at
		// different rates or in opposite directions.
		RotSpeed=Random.Range(-1.5f,1.5f);
		Square1.SetFloat("RotSpeed",RotSpeed);
		animator.Play("Grid",-1,0f);
		RotSpeed=Random.Range(-1.5f,1.5f);
		Square2.SetFloat("RotSpeed",RotSpeed);
		animator.Play("Grid",-1,0f);
		RotSpeed=Random.Range(-1.5f,1.5f);
		Square3.SetFloat("RotSpeed",RotSpeed);
		On=true;
	}
	
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		// Only a contact with the Switch child toggles the squares; every other contact just
		// counts and plays a sound.
		if(coll.transform == childSwitch)
		{
			gController.soundManager.PlayPlusOneSound();
			animator.Play("Grid",-1,0f);
			if(!On){
				RandomSpeed();
			}
			else
			{
				// Zero speed halts all three squares; On becomes false so the next Switch hit
				// draws new speeds.
				Square1.SetFloat("RotSpeed",0);
				Square2.SetFloat("RotSpeed",0);
				Square3.SetFloat("RotSpeed",0);
				On=false;
			}

		}
		
	}

	
	/// <summary>
	/// Explicit IBlock members forward straight to the BlockBase methods of the same name.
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
