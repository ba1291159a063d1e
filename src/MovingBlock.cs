/*
 * A block that slides up and down between moveMaxY and moveMinY through its Rigidbody2D, with a
 * random period and random horizontal mirroring chosen in Initialize. SetPos fixes the travel
 * range, and FixedUpdate advances a timer that SetPingpongPosition maps to a height.
 */
using System.Linq;
using UnityEngine;

public class MovingBlock : BlockBase, IBlock {
	
	float maxScale;
	float speedscaleBlock;
	float mfX;
	GameObject goMain;
	public Transform MainTransform;
	float Iniy;
	float startTimeRandom;
	public int height = 1;
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f;
	float timeForPingpong;
	Rigidbody2D rb;
	
	void Awake() {
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		rb = GetComponent<Rigidbody2D>();
		selfColl = goMain.GetComponent<Collider2D>();

	}
	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		int width_faktor = 1;
		// The integer Range excludes 2, so this mirrors the block half the time.
		if(Random.Range(0,2) == 1){
			width_faktor = -1;
		}
		goMain.transform.localScale = new Vector2(width*width_faktor, height);
		speedscaleBlock = Random.Range(2.0f,10.0f);
		numberOfTouched = blockState;
		SetPingpongPosition();
	}

	public override void AddChildItem(GameObject go) {
	}
	public void SetPos(float x, float y) {
		transform.position = new Vector2(x, floorposition+selfColl.bounds.size.y/2);
		// The lowest point is moveRange below the start, but not below floorPositionVisible minus
		// half the collider height.
		moveMinY = Mathf.Max(transform.position.y - moveRange, floorPositionVisible + (-selfColl.bounds.size.y/2));
		moveMaxY = floorposition+ selfColl.bounds.size.y /2;
		SetPingpongPosition();
	}

	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}



	public GameObject GetGameObject() {
		return goMain;
	}

	public Transform GetTransform() {
		return goMain.transform;
	}

	public void touchMe(Collision2D coll) {

		numberOfTouched++;
		gController.soundManager.PlayRandomSound();

	}

	public void ActivateChildItems(bool withPoints) {
	}

	void Move() {
		SetPingpongPosition();
	}
	void SetPingpongPosition() {
		// PingPong goes from 0 to 1 and back every 2*speedscaleBlock seconds, and SmoothStep eases
		// the ends; with speedscaleBlock 4, t=2 gives the midpoint.
		Vector2 nextPos = new Vector2 (transform.position.x, Mathf.SmoothStep(moveMaxY, moveMinY, Mathf.PingPong(timeForPingpong/speedscaleBlock,1)));
		rb.MovePosition (nextPos);
	}


	void FixedUpdate() {
		timeForPingpong += Time.fixedDeltaTime;
		Move();
	}

}
