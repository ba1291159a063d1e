/*
 * A log block built from breakable fragments, with a top piece chosen by state. SetState picks
 * which top shows and either regenerates every fragment, each of which then rolls its own hidden
 * or hard look, or hides them all. Fragments call Explodes to play the shared particle burst where
 * they broke.
 */
using UnityEngine;

public class MultiBlock : BlockBase, IBlock {

	public Vector3 size;
	float maxScale;
	float mfX;
	public Vector3 position;
	GameObject goMain,Top,Top2,Jump;
	public ParticleSystem explosion;
	public Transform MainTransform;
	//state=0 es normal, 1 es burbuja, 2 es rojo
	public int height = 1;
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f;

	void Awake() {
		SetBasics();
		goMain = transform.Find("Log").gameObject;
		Top = transform.Find("Top").gameObject;
		Top2 = transform.Find("Top2").gameObject;
		Jump = transform.Find("Top/Jump").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();
		explosion = transform.Find("Explosion").GetComponent<ParticleSystem>();

	}

	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		// Both tops are scaled square by the width.
		Top.transform.localScale = new Vector2(width, width);
		Top2.transform.localScale = new Vector2(width, width);

		SetState(blockState);
	}
	public void SetState(int blockState){
		switch(blockState) {
		case 0 :
			Top.SetActive(false);
			Top2.SetActive(true);
			Jump.SetActive(false);
			// Every child of the log must carry a MultiBlock_Frag, or GetComponent returns null
			// and the call fails.
			foreach (Transform fragment in goMain.transform) {
				MultiBlock_Frag TheFrag = fragment.gameObject.GetComponent<MultiBlock_Frag>();
				TheFrag.Regen();
			}
			break;
		case 1 :
			Top.SetActive(true);
			Top2.SetActive(false);
			Jump.SetActive(false);
			foreach (Transform fragment in goMain.transform) {
				MultiBlock_Frag TheFrag = fragment.gameObject.GetComponent<MultiBlock_Frag>();
				TheFrag.Regen();
			}
			break;
		// State 2 leaves no fragments to break and adds the Jump child.
		case 2 :
			Debug.Log("Red");
			Top.SetActive(true);
			Top2.SetActive(false);
			Jump.SetActive(true);
			foreach (Transform fragment in goMain.transform) {
				MultiBlock_Frag TheFrag = fragment.gameObject.GetComponent<MultiBlock_Frag>();
				TheFrag.Hide();
			}
			break;
		// Any other state leaves the tops and fragments as they were.
		default :
			break;
		}
	}

	public void SetPos(float x, float y) {
		position = transform.position = new Vector2(x, y);
		goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y/200);
		// Both tops sit 72 units above the object's origin in local space.
		Top.transform.localPosition = new Vector2(0f,0.3f*240);
		Top2.transform.localPosition = new Vector2(0f,0.3f*240);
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

	public void Explodes(Vector2 where){
		explosion.transform.position = new Vector2(where.x,where.y);
		// Rewinding before Play restarts the burst even if it was still running.
		explosion.time = 0;
		explosion.Play();
	}



}
