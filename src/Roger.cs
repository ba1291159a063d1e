/*
 * Builds a block with four switch children under Main, each of which fires its own animation and
 * sounds the first time a collision hits it. Initialize clears the four On flags, restarts the
 * idle clip and optionally mirrors Main, so a block can be reused with every switch armed again.
 * The Animator sits on the root object, not on Main.
 */
using UnityEngine;

public class Roger : BlockBase, IBlock {

	private GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	private GameObject Drawings;
	private Animator animator;
	private Transform childSwitch;
	private Transform childSwitch1;
	private Transform childSwitch2;
	private Transform childSwitch3;
	private bool On;
	private bool On1;
	private bool On2;
	private bool On3;

	void Awake(){
		SetBasics ();

		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		childSwitch = transform.Find ("Main/Switch");
		childSwitch1 = transform.Find ("Main/Switch1");
		childSwitch2 = transform.Find ("Main/Switch2");
		childSwitch3 = transform.Find ("Main/Switch3");
		animator = gameObject.GetComponent<Animator> ();
	}

	public void Initialize(float width, float height, int blockState){
		On = false;
		On1 = false;
		On2 = false;
		On3 = false;

		animator.Play ("RogerIdle", -1, 0.0f);
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;

		// blockState doubles as the starting touch count and as an orientation selector: 1 flips
		// Main's x scale negative, and any other value leaves it as set from width.
		if (numberOfTouched == 0) {
			// nothing
		} else if (numberOfTouched == 1) {
			goMain.transform.localScale = new Vector2(goMain.transform.localScale.x * -1, goMain.transform.localScale.y);
			// mirroring
		}
	}

	public void SetPos(float x, float y){
		// Only the root moves to (x, y). Main then keeps its resulting world x and is lifted to
		// the floor plus height/200.
		transform.position = position = new Vector2 (x, y);
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
	}
	/// <summary>
	/// Size comes from the collider's world bounds, so it reflects Main's scale, and a mirrored
	/// block still reports a positive width.
	/// </summary>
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
		// Every touch counts and plays a random sound, whatever part was hit.
		numberOfTouched++;
		gController.soundManager.PlayRandomSound ();
		// Each switch is matched by the collided transform and guarded by its own flag, so it
		// plays its clip, the plus-one sound and the church sound at most once until the next
		// Initialize.
		if (coll.transform == childSwitch && On == false) {
			On = true;
			gController.soundManager.PlayPlusOneSound ();
			animator.Play ("Roger", -1, 0.0f);
				gController.soundManager.PlayChurchSound ();
		
		}
		if (coll.transform == childSwitch1 && On1 == false) {
			On1 = true;
			gController.soundManager.PlayPlusOneSound ();
			animator.Play ("Roger1", -1, 0.0f);
			gController.soundManager.PlayChurchSound ();
		}
		if (coll.transform == childSwitch2 && On2 == false) {
			On2 = true;
			gController.soundManager.PlayPlusOneSound ();
			animator.Play ("Roger2", -1, 0.0f);
			gController.soundManager.PlayChurchSound ();

		}
		if (coll.transform == childSwitch3 && On3 == false) {
			On3 = true;
			gController.soundManager.PlayPlusOneSound ();
			animator.Play ("Roger3", -1, 0.0f);
			gController.soundManager.PlayChurchSound ();

		}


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
