/*
 * Sets up an animated block whose Animator lives on the root object and whose Main child carries
 * the collider. Initialize must come before SetPos, which reads the height scale Initialize sets.
 * Touching only raises the count and plays a random sound.
 */
using UnityEngine;

public class ShiftSquare : BlockBase, IBlock {

	private GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	private GameObject Drawings;
	private Transform childSwitch;
	private bool LightOn;
	Animator animator;

	void Awake(){
		SetBasics ();

		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = transform.GetComponent<Animator> (); 
	}

	public void Initialize(float width, float height, int blockState){
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		// blockState is taken as the starting touch count.
		numberOfTouched = blockState;

		// Starting at a random normalized time from 0 to 1 gives each square its own phase in the
		// ShiftSquare clip.
		animator.Play ("ShiftSquare", -1, Random.Range(0.0f, 1.0f));
	}

	public void SetPos(float x, float y){
		transform.position = position = new Vector2 (x, y);
		// The root moves to (x, y). Main then keeps the x it has after that move and sits at
		// floorposition + height/200, which is 0.25 above the floor for a height of 50.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
	}
	public Vector3 GetSize(){
		// These are world-space bounds, so the size already includes Main's scale.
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
	/// <summary>
	/// As explicit interface implementations, these forwards can be called only through an IBlock
	/// reference.
	/// </summary>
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
