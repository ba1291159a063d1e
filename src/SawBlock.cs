/*
 * Sets up a saw block whose Circle child is lifted out from under Main in Awake and then sized and
 * placed by hand. Initialize sets Main's size, derives the circle's size from the width and may
 * mirror the whole block. SetPos then puts Main on the floor and lines the circle up with it.
 */
using UnityEngine;

public class SawBlock : BlockBase, IBlock {

	public Vector3 position;
	private GameObject goMain;
	public Transform MainTransform;
	private Transform Circle;
	private GameObject CircleGO;
	private Animator animator;

	void Awake(){
		SetBasics ();
		Circle = this.transform.Find ("Main/Circle");
		CircleGO = Circle.gameObject;

		goMain = transform.Find ("Main").gameObject;
		// Reparenting the circle to Main's parent, the root, keeps it out of Main's uneven
		// width/height scale, so the uniform scale set in Initialize gives a round circle.
		Circle.SetParent (goMain.transform.parent);
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		animator = CircleGO.GetComponent<Animator> ();
		// With CullCompletely, the circle's animation stops entirely while its renderers are off
		// screen.
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
	}

	public void Initialize(float width, float height, int blockState){
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		// Both axes use width/1050, so a width of 2100 gives a circle scale of 2.
		Circle.localScale = new Vector2 (goMain.transform.localScale.x /1050, goMain.transform.localScale.x /1050);
		numberOfTouched = blockState;

		// Forcing the root's x scale positive first makes the mirror step absolute: blockState 1
		// always ends mirrored and any other value ends unmirrored, however many times Initialize
		// runs.
		if (transform.localScale.x < 0) {
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
		}

		if (numberOfTouched == 0) {
			// nothing
		} else if (numberOfTouched == 1) {
			transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
			// mirroring
		}
	}

	public void SetPos(float x, float y){
		transform.position = position = new Vector2 (x, y);
		// Main keeps its world x, and a height of 100 puts it 0.5 above the floor.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
		// The circle takes the main part's world y.
		Circle.position = new Vector2 (Circle.position.x, goMain.transform.position.y);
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
