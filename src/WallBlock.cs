/*
 * Wall obstacle built on BlockBase, whose visible and colliding part is a child named Main.
 * Initialize scales Main to width by height, stores the block state as the touch count and mirrors
 * Main for state 10. SetPos then places the root and rests Main on the floor according to its
 * scaled height. The IBlock members at the end forward to the BlockBase methods of the same name.
 */
using UnityEngine;

public class WallBlock : BlockBase, IBlock {
	public Vector3 position;

	private GameObject goMain;
	public Transform MainTransform;

	private Animator animator;

	void Awake () {
		SetBasics ();

		goMain = this.transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;

		// Size and collisions come from Main's collider, not from one on the root.
		selfColl = goMain.GetComponent<Collider2D>();

		if (goMain.GetComponent<Animator>() != null) {
			animator = goMain.GetComponent<Animator> ();
			animator.cullingMode = AnimatorCullingMode.CullCompletely;
		}
	}

	public void Initialize(float width, float height, int blockState) {
		LoadComponents ();

		goMain.transform.localScale = new Vector2(width, height);

		numberOfTouched = blockState;
	
		// A negative root x scale is made positive, so only the mirroring below decides which way
		// the wall faces; with width 2, height 3 and state 10, Main's scale ends as (-2, 3).
		if (transform.localScale.x < 0) {
			transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
		}

		switch (numberOfTouched) {
		case 0:
			break;
		case 10:
			goMain.transform.localScale = new Vector2 (goMain.transform.localScale.x * -1, goMain.transform.localScale.y);
			break;
		default:
			break;
		}
	}

	public void SetPos(float x, float y) {
		transform.position = position = new Vector2(x, y);
		// Main keeps its x and sits at floorposition plus its y scale divided by 200; height 100
		// on floorposition -4 gives y -3.5. This must run after Initialize, which sets that scale.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
	}

	public Vector3 GetSize() {
		// Bounds are in world space, so the size includes Main's scale.
		return selfColl.bounds.size; 
	}

	public GameObject GetGameObject() {
		return goMain;
	}

	public Transform GetTransform() {
		return MainTransform;
	}

	public void touchMe(Collision2D coll) {
	    numberOfTouched = numberOfTouched + 1;
		gController.soundManager.PlayRandomSound();
	}

	int IBlock.GetBlockWidth() {
		return GetBlockWidth();
	}

	Flag IBlock.GetFlag() {
		return GetFlag();
	}

	float IBlock.GetMoveRange() {
		return GetMoveRange();
	}

	Vector2 IBlock.GetPosition() {
		return GetPosition();
	}

	GameObject IBlock.GetRootGO() {
		return GetRootGO();
	}

	int IBlock.GetTouchCount() {
		return GetTouchCount();
	}

	void IBlock.SetTouchCount(int touchCountParam) {
		SetTouchCount (touchCountParam);
	}

	Collider2D IBlock.GetCollider() {
		return GetCollider();
	}

	void IBlock.SetFloorPosition(float fp) {
		SetFloorPosition(fp);
	}

	void IBlock.SetFlag(Flag f) {
		SetFlag(f);
	}

	void IBlock.SetType(string type) {
		SetType(type);
	}

	string IBlock.GetBlockType() {
		return GetBlockType();
	}

	bool IBlock.GetIsOccurrence() {
		return GetIsOccurrence();
	}

	bool IBlock.GetTouched() {
		return GetTouched();
	}

	void IBlock.SetTouched(bool isTouched) {
		SetTouched(isTouched);
	}

	void IBlock.SetIsOccurrence(bool isOcc) {
		SetIsOccurrence(isOcc);
	}

	void IBlock.SetMaxHeight(float y) {
		SetMaxHeight(y);
	}

	void IBlock.SetBlockWidth(int bWidth) {
		SetBlockWidth(bWidth);
	}

	void IBlock.SetMovementRange(float range) {
		SetMovementRange(range);
	}

	void IBlock.SetRotationSpeed(float rotateSpeed) {
		SetRotationSpeed (rotateSpeed);
	}

	void IBlock.IncTouchCount() {
		IncTouchCount();
	}
}
