/*
 * A mountain block with two observatories that light up separately when hit, after which the whole
 * mountain plays a lit animation. Initialize restarts all three animators at time 0 and clears the
 * light flags, so a reused block starts dark. touchMe tells the observatories apart by the name of
 * the hit collider's parent, and each one lights only once.
 */
using UnityEngine;

public class MountainBlock : BlockBase, IBlock {
	
	float maxScale;
	float speedscaleBlock;
	float mfX;
	public Vector3 position;
	Animator animator;
	Transform WindowBlock;
	GameObject WindowBlockOB;
	GameObject goMain;
	bool LightOn;
	bool LightOnOb1;
	bool LightOnOb2;
	public Transform MainTransform;
	string Observatory1;
	string Observatory2;
	Animator Ob1animator;
	Animator Ob2animator;
	
	void Awake() {
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		animator = gameObject.GetComponent<Animator>();
		selfColl = goMain.GetComponent<Collider2D>();
		Observatory1 = "Observatory";
		Observatory2 = "Observatory2";
		Ob1animator = transform.Find("Main/Observatory").GetComponent<Animator>();
		Ob2animator = transform.Find("Main/Observatory2").GetComponent<Animator>();
	}
	
	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		numberOfTouched = blockState;
		Ob1animator.Play("Observatory",-1,0f);
		Ob2animator.Play("Observatory",-1,0f);
		animator.Play("MountainBase",-1,0f);
		LightOn=false;
		LightOnOb1=false;
		LightOnOb2=false;
	}

	public void SetPos(float x, float y) {
		position = transform.position = new Vector2(x, y);
		// Raises the Main child above floorposition by its y scale divided by 200: a scale of 100
		// gives 0.5.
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
		// Once both observatories are lit, LightOn skips this block, so later hits only count and
		// play the random sound.
		if(LightOn==false){
			// The hit collider must have a parent, since its name is read.
			if (coll.transform.parent.name == Observatory1 && LightOnOb1==false)
			{
				Ob1animator.Play("ObservatoryTouched1",-1,0f);
				LightOnOb1=true;
				gController.soundManager.PlayPlusOneSound();
			}
			else if (coll.transform.parent.name == Observatory2 && LightOnOb2==false)
			{
				Ob2animator.Play("ObservatoryTouched2",-1,0f);
				gController.soundManager.PlayPlusOneSound();
				LightOnOb2=true;
			}
			if (LightOnOb1 && LightOnOb2 )
			{
				animator.Play("MountainLight",-1,0f);
				LightOn=true;
			}
		}
		gController.soundManager.PlayRandomSound();
	}
	
}
