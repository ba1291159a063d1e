/*
 * A block whose "Fly" animator flag FlyingSquareFlyTrigger sets on collision and FyingOff clears.
 * Trigger plays the church sound once per Initialize, because the high flag latches until
 * Initialize resets it.
 */
using UnityEngine;

public class FlyingSquare : BlockBase, IBlock {
	
	public int interval;
	
	private Animator animator;
	
	private GameObject goMain;

	private AudioManage soundManager;

	
	private bool high;
	
	
	public override void LoadComponents(){
		
		base.LoadComponents();
	}
	
	private void Awake(){
		SetBasics();
		goMain = transform.Find ("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
		
		

		animator = gameObject.GetComponent<Animator>();
		animator.cullingMode = AnimatorCullingMode.CullCompletely;

	}
	
	public void Initialize(float width, float height, int blockState){
		LoadComponents();
		
		goMain.transform.localScale=new Vector2(width,height);
		// Main is offset 0.87 upward inside the block.
		goMain.transform.localPosition=new Vector2(0,.87f);

	
		high=false;
		
	}
	
	public override void SetScale(Vector2 scale){
		// Height is half the width. For example, scale.x 2 gives a local scale of (2,1). scale.y
		// is ignored.
		goMain.transform.localScale=new Vector2(scale.x,scale.x-scale.x*.5f);
	}


	public void FyingOff(){
		animator.SetBool("Fly", false);
	}
	
	public void Trigger() {
		// The high flag makes repeat triggers silent until the next Initialize.
		if(!high){
			high=true;
			gController.soundManager.PlayChurchSound();
		}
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
