/*
 * Sets up a block whose Main child carries the collider, the animator and two eye sprites. Awake
 * caches those children once. Initialize must run before SetPos, because SetPos reads the Main
 * scale that Initialize writes, both to lift Main above the floor and to reshape the eyes. Touches
 * only raise the touch count and play a random sound.
 */
using UnityEngine;

public class RedDown : BlockBase, IBlock {

	private GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	private GameObject Drawings;
	private bool On;
	private GameObject LeftEye;
	private GameObject RightEye;
	private Animator animator;

	void Awake(){
		SetBasics ();

		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();

		LeftEye = transform.Find ("Main/Eye1").gameObject;
		RightEye = transform.Find ("Main/Eye2").gameObject;

		animator = goMain.GetComponent<Animator> ();
	}

	public void Initialize(float width, float height, int blockState){
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;

		// A random normalized start time between 0 and 1 puts each block at a different point in
		// the RedDown clip, so neighbouring blocks do not animate in step.
		animator.Play ("RedDown", -1, Random.Range(0.0f, 1.0f));
	}

	public void SetPos(float x, float y){
		transform.position = position = new Vector2 (x, y);
		// Main keeps the x it has after the root moves, and its y is the floor plus one
		// two-hundredth of its height scale: a height of 100 gives floorposition + 0.5.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
		// The eye's y scale becomes its x scale times width/height, which cancels Main's uneven
		// scaling. With Main at 200 x 100 and an eye x of 0.3, the eye y is 0.6, so both world
		// axes come out at 60 and the eyes stay undistorted.
		LeftEye.transform.localScale = new Vector2 (LeftEye.transform.localScale.x, LeftEye.transform.localScale.x * (goMain.transform.localScale.x/goMain.transform.localScale.y));
		RightEye.transform.localScale = new Vector2 (RightEye.transform.localScale.x, RightEye.transform.localScale.x * (goMain.transform.localScale.x/goMain.transform.localScale.y));
	}
	public Vector3 GetSize(){
		return selfColl.bounds.size;
	}
	public GameObject GetGameObject(){
		return goMain;
	}

	public Transform GetTransform(){
		return MainTransform;
	}

	public void touchMe(Collision2D coll){
		numberOfTouched++;
		gController.soundManager.PlayRandomSound ();
	}


	// defined in BlockBase.cs
	int IBlock.GetBlockWidth () { return GetBlockWidth (); }
	Flag IBlock.GetFlag () { return GetFlag();}
	float IBlock.GetMoveRange () { return GetMoveRange (); }
	Vector2 IBlock.GetPosition () { return GetPosition (); }
	GameObject IBlock.GetRootGO () { return GetRootGO (); }
	int IBlock.GetTouchCount () { return GetTouchCount (); }
	void IBlock.SetTouchCount (int touchCountParam) { SetTouchCount (touchCountParam); }
	Collider2D IBlock.GetCollider () { return GetCollider (); }
	void IBlock.SetFloorPosition (float fp) { SetFloorPosition(fp); }
	void IBlock.SetFlag (Flag f) { SetFlag (f);}
	void IBlock.SetType (string type) { SetType (type); }
	string IBlock.GetBlockType () { return GetBlockType (); }
	bool IBlock.GetIsOccurrence () { return GetIsOccurrence (); }
	bool IBlock.GetTouched () { return GetTouched (); }
	void IBlock.SetTouched (bool isTouched) { SetTouched (isTouched); }
	void IBlock.SetIsOccurrence (bool isOcc) { SetIsOccurrence(isOcc); }
	void IBlock.SetMaxHeight (float y) { SetMaxHeight(y); }
	void IBlock.SetBlockWidth (int bWidth) { SetBlockWidth(bWidth); }
	void IBlock.SetMovementRange (float range) { SetMovementRange (range); }
	void IBlock.SetRotationSpeed (float rotateSpeed) { SetRotationSpeed (rotateSpeed); }
	void IBlock.IncTouchCount () { IncTouchCount (); }
}
