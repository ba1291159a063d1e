/*
 * Wall block with three visual variants, the children Main, Main2 and Main3; the block state
 * passed to Initialize keeps one of them active. The chosen child becomes goMain, MainTransform
 * and the source of selfColl, so SetPos, GetSize and the collider getters follow the variant in
 * use. Only Main3 is animated, and the IBlock members forward to BlockBase.
 */
using UnityEngine;

public class WallBlock3 : BlockBase, IBlock {
	public Vector3 position;

	private GameObject goMain;
	private GameObject goMain1;
	private GameObject goMain2;
	private GameObject goMain3;
	public Transform MainTransform;

	private Animator animator;

	void Awake () {
		SetBasics ();

		goMain1 = this.transform.Find ("Main").gameObject;
		goMain2 = this.transform.Find ("Main2").gameObject;
		goMain3 = this.transform.Find ("Main3").gameObject;
		// Requires an Animator on Main3; the Wall3 clip for state 2 plays on it.
		animator = goMain3.GetComponent<Animator>();
		animator.cullingMode = AnimatorCullingMode.CullCompletely;

		// Until Initialize runs, the first variant serves as goMain and supplies the collider.
		goMain = goMain1;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();
	}

	public void Initialize(float width, float height, int blockState) {
		LoadComponents ();

		numberOfTouched = blockState;
	
		if (transform.localScale.x < 0) {
			transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
		}

		// The state picks the variant: 0 uses Main, 1 uses Main2 and 2 uses Main3, so
		// Initialize(2, 3, 1) activates Main2 scaled to (2, 3). Any other state changes nothing
		// here and leaves the previous variant and its scale.
		switch (numberOfTouched) {
		case 0:
			goMain = goMain1;
			goMain.SetActive (true);
			goMain2.SetActive (false);
			goMain3.SetActive (false);
			MainTransform = goMain.transform;
			selfColl = goMain.GetComponent<Collider2D>();
			goMain.transform.localScale = new Vector2(width, height);
			break;
		case 1:
			goMain = goMain2;
			goMain.SetActive (true);
			goMain1.SetActive (false);
			goMain3.SetActive (false);
			MainTransform = goMain.transform;
			selfColl = goMain.GetComponent<Collider2D>();
			goMain.transform.localScale = new Vector2(width, height);
			break;
		case 2:
			goMain = goMain3;
			goMain1.SetActive (false);
			goMain2.SetActive (false);
			goMain3.SetActive (true);
			MainTransform = goMain.transform;
			selfColl = goMain.GetComponent<Collider2D>();
			goMain.transform.localScale = new Vector2(width, height);
			// Starts the Wall3 clip at a random normalized time between 0 and 1, on the first
			// layer holding that state, so separate walls start at different points of it.
			animator.Play ("Wall3", -1, Random.Range (0f,1f));
			break;
		default:
			break;
		}
	}

	public void SetPos(float x, float y) {
		transform.position = position = new Vector2(x, y);
		// Uses the active variant's scale; height 60 on floorposition 0 gives y 0.3. Call this
		// after Initialize, so that goMain is the chosen child.
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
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
		// Raises the touch count without switching variants; the variant changes only when
		// Initialize runs again.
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
