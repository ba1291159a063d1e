/*
 * Sets up a light block whose blockState picks both whether it starts lit and which look it uses,
 * and which lights up once when a collision hits its RuffOff child. Initialize records blockState
 * in BaseState so that touchMe can later choose the matching lit clip. LightOn is shared between
 * the two methods, so a lit block ignores further switch hits. The drawings are scaled from the
 * block width on each Initialize.
 */
using UnityEngine;

public class RuffGround : BlockBase, IBlock {

	private GameObject goMain;
	public Transform MainTransform;
	public Vector3 position;
	private GameObject Drawings;
	private GameObject Drawings2;
	private GameObject Drawings3;
	private GameObject BaseTri;
	private float Speed;
	private Transform childSwitch;
	private bool LightOn;
	private int BaseState;
	Animator animator;


	void Awake(){
		SetBasics ();
		goMain = transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D> ();
		// The switch is the RuffOff child of the root, the same object later kept as Drawings3,
		// not a child of Main.
		childSwitch = transform.Find ("RuffOff");
		Drawings = transform.Find ("Ruff").gameObject;
		Drawings2 = transform.Find ("Ruff2").gameObject;
		Drawings3 = transform.Find ("RuffOff").gameObject;
		animator = transform.GetComponent<Animator> (); 
		BaseTri = transform.Find ("Main/LightTriangle").gameObject;

	}

	public void Initialize(float width, float height, int blockState){
		BaseState = blockState;
		LoadComponents ();
		goMain.transform.localScale = new Vector2 (width, height);
		numberOfTouched = blockState;
		// The sprites scale uniformly with width/1000 on both axes, so a width of 500 gives 0.5;
		// they follow the width but keep their shape.
		Drawings.transform.localScale = new Vector2 (goMain.transform.localScale.x * 100 / 100000, goMain.transform.localScale.x * 100 / 100000);
		Drawings2.transform.localScale = new Vector2 (goMain.transform.localScale.x * 100 / 100000, goMain.transform.localScale.x * 100 / 100000);
		Drawings3.transform.localScale = Drawings.transform.localScale;
		// Ruff and Ruff2 start hidden while RuffOff stays active. The triangle is shown here and
		// switched off below for states 2 to 5.
		Drawings.SetActive (false);
		Drawings2.SetActive (false);
		BaseTri.SetActive (true);

	



		// Even states (0, 2, 4) start dark on RuffOff at time 0, while odd states (1, 3, 5) start
		// lit at a random phase, with state 5 using RuffWhiteRed. Each case draws a new random
		// Speed between -1 and 1 for the animator. Any other value matches no case, so LightOn,
		// Speed and the clip keep what they had before.
		switch(blockState){
		case 0:
			LightOn = false;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed", Speed);
			animator.Play ("RuffOff", -1, 0.0f);
			break;
		case 1:
			LightOn = true;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed", Speed);
			animator.Play ("Ruff", -1, Random.Range(0.0f, 1.0f));
			break;
		case 2:
			LightOn = false;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed", Speed);
			animator.Play ("RuffOff", -1, 0.0f);
			BaseTri.SetActive (false);
			break;
		case 3:
			LightOn = true;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed",  Speed);
			animator.Play ("Ruff", -1, Random.Range(0.0f, 1.0f));
			BaseTri.SetActive (false);
			break;
		case 4:
			LightOn = false;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed", Speed);
			animator.Play ("RuffOff", -1, 0.0f);
			BaseTri.SetActive (false);
			break;
		case 5:
			LightOn = true;
			Speed = Random.Range (-1.0f, 1.0f);
			animator.SetFloat ("Speed",  Speed);
			animator.Play ("RuffWhiteRed", -1, Random.Range(0.0f, 1.0f));
			BaseTri.SetActive (false);
			break;
		}
	}

	public void SetPos(float x, float y){
		transform.position = position = new Vector2 (x, y);
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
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
		// Only a hit on the RuffOff child while the block is dark turns the light on, and only
		// once per Initialize. State 5 starts lit and never switches here.
		if (coll.transform == childSwitch && LightOn == false) {

			gController.soundManager.PlayGameSound(gController.soundManager.RuffGround[0],true);

				Speed = Random.Range (-1.0f, 1.0f);
				animator.SetFloat ("Speed", Speed);
				LightOn = true;
				// BaseState above 3 can only mean state 4 here, since state 5 is already lit, and
				// it lights to RuffWhiteRed. States 0 and 2 light to Ruff.
				if (BaseState > 3) {
					animator.Play ("RuffWhiteRed", -1, Random.Range (0.0f, 1.0f));
				} else {
					animator.Play ("Ruff", -1, Random.Range (0.0f, 1.0f));
				}
		}
		// The count and the random sound apply to every touch, switch or not.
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
