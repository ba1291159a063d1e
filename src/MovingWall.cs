/*
 * A wall block whose Main child is scaled and set on the floor like the other blocks, with a
 * looping wall animation; each touch counts and plays a random sound.
 */
using UnityEngine;

public class MovingWall : BlockBase, IBlock {
	GameObject goMain;
	GameObject goWall;
	public Transform MainTransform;
	public Vector3 position;
	GameObject Drawings;
	SpriteRenderer DrawingsSR;
	Animator animator;
	
	void Awake() {
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();
		goWall = goMain.transform.Find("wall").gameObject;
		animator = goWall.GetComponent<Animator>();
	}
	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		// Starts the animation at a random point of its cycle, so separate walls are not in step.
		animator.Play("MovingWalls",-1,Random.Range(0f,1f));


		numberOfTouched = blockState;
	}
		
	public void SetPos(float x, float y) {
		position = transform.position = new Vector2(x, y);
		// Y comes from floorposition and the Main scale, not from the y argument.
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
	}
	
	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public GameObject GetGameObject() {
		return goMain;
	}
	
	public Transform GetTransform() {
		return MainTransform;
	}
	
	public void touchMe(Collision2D coll) {
		numberOfTouched++;
		gController.soundManager.PlayRandomSound();
		
	}
	
}
