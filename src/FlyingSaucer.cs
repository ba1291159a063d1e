/*
 * A plain block whose Main is recentred by Initialize and kept square by SetScale. Touches only
 * count up and play a random sound.
 */
using UnityEngine;

public class FlyingSaucer : BlockBase, IBlock {
	
	private Vector2 originalSize;
	
	private GameObject goMain;
	
	private void Awake(){
		SetBasics();
		goMain = transform.Find ("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
	}
	
	public void Initialize(float width, float height, int blockState){
		LoadComponents();
		
		originalSize=new Vector2(width,height);
		// originalSize is stored here, but sizing comes only from SetScale.
		goMain.transform.localPosition=new Vector2(0,0);
	}
	
	public override void SetScale(Vector2 scale){
		// Only scale.x is used, so Main is square at 75% of the requested width.
		goMain.transform.localScale=new Vector2(scale.x*.75f,scale.x*.75f);
	}
	
	public Vector3 GetSize(){
		return selfColl.bounds.size;
	}
	
	public Transform GetTransform(){
		return goMain.transform;
	}
	
	public GameObject GetGameObject(){
		return gameObject;
	}
	
	public void SetPos(float x,float y){
		transform.position=new Vector2(x,y);
	}
	
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}
	

}
