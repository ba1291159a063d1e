/*
 * A block that keeps a square Main, sized from the x scale alone, and plays a rotation animation
 * from a random phase whenever it is placed.
 */
using UnityEngine;

public class FlyingIceCube : BlockBase, IBlock {
	
	private Animator animator;
	
	private GameObject goMain;
	
	private void Awake(){
		SetBasics();
		goMain = transform.Find ("Main").gameObject;
		selfColl = goMain.GetComponent<Collider2D> ();
		
		// The Animator comes from the hierarchy root. CullCompletely stops it entirely while off
		// screen.
		animator=transform.root.gameObject.GetComponent<Animator>();
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
	}
	
	public void Initialize(float width, float height, int blockState){
		LoadComponents();
	}
	
	public override void SetScale(Vector2 scale){
		// Only scale.x is used, so the block stays square at 80% of the requested width.
		goMain.transform.localScale=new Vector2(scale.x*.8f,scale.x*.8f);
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
		// A random normalized time keeps neighbouring cubes from spinning in sync.
		animator.Play("FlyingIceCubeRotation",-1,Random.Range(0f,1f));

	}
	
	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
	}
}
