/*
 * A white block whose blockState picks its look. State 0 hides Triangle and In. State 1 shows
 * both, sizes Main to width×height and makes In a square of side width. Any other state leaves
 * their visibility and scale untouched.
 */
using UnityEngine;

public class FlyingWhite : BlockBase, IBlock {
	
	private Vector2 originalSize;
	
	private GameObject goMain;
	private GameObject Triangle;
	private GameObject In;

	private void Awake(){
		SetBasics();
		goMain = transform.Find ("Main").gameObject;
		Triangle = transform.Find ("Main/Triangle").gameObject;
		// In is found on the block root, not under Main, so Main's scale does not carry over to
		// it.
		In = transform.Find ("In").gameObject;

		selfColl = goMain.GetComponent<Collider2D> ();
	}
	
	public void Initialize(float width, float height, int blockState){
		LoadComponents();
		
		originalSize=new Vector2(width,height);
		goMain.transform.localPosition=new Vector2(0,0);
		switch (blockState) {
			case 0:
				Triangle.SetActive (false);
				In.SetActive (false);
				break;
			case 1:
				Triangle.SetActive (true);
				In.SetActive (true);		
				goMain.transform.localScale=new Vector2(width,height);
				In.transform.localScale=new Vector2(width,width);
				break;
		}
	}
	
	/// <summary>
	/// This also writes Main's localScale, so whichever of SetScale and Initialize state 1 runs
	/// last decides the size. It keeps 90% of both axes.
	/// </summary>
	public override void SetScale(Vector2 scale){
		goMain.transform.localScale=new Vector2(scale.x*.9f,scale.y*.9f);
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
