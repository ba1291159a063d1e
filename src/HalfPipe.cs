/*
 * A block with a Log child carrying two triangle colliders, two light borders and an eye.
 * Triangles is called by HalfPipeTouch on each triangle. While the sun is alive, it lights that
 * side's border on the first hit, plays the plus-one sound and raises the half-pipe statistic.
 * Initialize turns both lights off again, so each side scores at most once per initialization.
 */
using UnityEngine;

public class HalfPipe : BlockBase,IBlock {
	public int height = 1; 
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f; 
	public Vector3 size;
	float maxScale;
	float mfX;
	public Vector3 position;
	Transform LightRight;
	Transform LightLeft;
	Transform TriangleRight;
	Transform TriangleLeft;
	public Transform MainTransform;
	GameObject Eye1;
	GameObject goMain;
	Sun sunRef ;
	
	void Awake()
	{
		goMain= transform.Find("Log").gameObject;
		MainTransform=goMain.transform;
		TriangleLeft=goMain.transform.Find("TriangleLeft");
		TriangleRight=goMain.transform.Find("TriangleRight");
		LightRight=goMain.transform.Find("LightBorderRight");
		LightLeft=goMain.transform.Find("LightBorderLeft");
		Eye1=transform.Find("Log/Eye1").gameObject;
		SetBasics();
	}

	void Start()
	{
		// The sun is looked up by the scene object name CircleSun; Triangles reads its alive flag.
		sunRef = GameObject.Find("CircleSun").GetComponent<Sun>();
	}
	public void Initialize(float width,float height,int blockState){

		LoadComponents();
		LightLeft.gameObject.SetActive(false);
		LightRight.gameObject.SetActive(false);

		goMain.transform.localScale=new Vector2(width,height);
		// The collider is fetched here after scaling rather than in Awake.
		selfColl=goMain.GetComponent<Collider2D>();
		numberOfTouched=blockState;
	}
	
	public void SetPos(float x,float y)
	{
		transform.position=position = new Vector2(x,y);
		goMain.transform.position=new Vector2(goMain.transform.position.x,floorposition+goMain.transform.localScale.y/200);
		// Eye1's y scale is its x scale times Log's width-to-height ratio, which undoes Log's
		// stretch. With Log at 200 by 100 and an eye x scale of 0.1, the y scale becomes 0.2, so
		// both come to 20 in world units.
		Eye1.transform.localScale=new Vector2(Eye1.transform.localScale.x,Eye1.transform.localScale.x*(goMain.transform.localScale.x/goMain.transform.localScale.y));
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

	
	
	
	
	
	public void Triangles(GameObject coll){
		if(sunRef.alive){
			// The light's activeSelf doubles as the already-scored flag, so repeated hits on the
			// same triangle add nothing.
			if(coll.transform==TriangleLeft&&!LightLeft.gameObject.activeSelf){
			LightLeft.gameObject.SetActive(true);
				gController.soundManager.PlayPlusOneSound();
				Stats.halfpipeCount++;
				Stats.Report25Halfpipe();

				Stats.Report100Halfpipe();
			}
			if(coll.transform==TriangleRight&&!LightRight.gameObject.activeSelf){
			LightRight.gameObject.SetActive(true);
				gController.soundManager.PlayPlusOneSound();
				Stats.halfpipeCount++;
				// Achievement reports run after the count is raised.
				Stats.Report25Halfpipe();

				Stats.Report100Halfpipe();
			}
		}
	}
	
	/// <summary>
	/// Ordinary contacts only count a touch and play a sound; scoring happens in Triangles.
	/// </summary>
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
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
