/*
 * Moves a background ship that waits ahead of the CircleSun object, then drifts left and respawns.
 * initialize randomizes the delay, scale, speed and height, and starts Timer, which sets Flying
 * after the delay. Update then calls Move, and leaving the bounds around the sun calls initialize
 * again.
 */
using UnityEngine;
using System.Collections;

public class ShipBG : MonoBehaviour {

	GameObject sun;
	bool Flying;

	IEnumerator coroutine;
	float Speedx;
	float Speedy;
	int layer;
	Animator animator;

	void Start () {
	
		// dynamski pronala≈æi --
		sun = GameObject.Find ("CircleSun");
		Flying = false;
		animator = gameObject.GetComponent<Animator> ();
		animator.cullingMode = AnimatorCullingMode.CullCompletely; 
		initialize ();
	}

	void initialize(){


		float waitTime = Random.Range (0.0f, 10.0f);
		coroutine = Timer (waitTime);
		StartCoroutine (coroutine);
		transform.position = new Vector3 (sun.transform.position.x + 80, Random.Range (10f, 60f), transform.position.z);

		float scale = Random.Range (0.5f, 0.8f);
		transform.localScale = new Vector3 (scale, scale, 0);
		
		Speedx = Random.Range (0.05f, 0.5f);
		Speedy = Random.Range (-0.2f, 0.2f);

		transform.position = new Vector3(sun.transform.position.x +60, Random.Range(10f,60f), 10);
		
	}

	void Update () {

		if (Flying) {
			Move ();
		} else {
			// While the ship waits, x is reset to 100 units ahead of the sun each frame, which
			// overrides the x that initialize set.
			transform.position = new Vector3(sun.transform.position.x + 100, transform.position.y , transform.position.z);
		}

		if(transform.position.x < sun.transform.position.x - 100 || transform.position.y < -50 || transform.position.y > 100){
			Flying = false;
			initialize();
				
		}

	}
	
	IEnumerator Timer(float waitTime) {

		while(true){
			yield return new WaitForSeconds(waitTime);
			StopCoroutine (coroutine);
			Flying = true;

		}
	}

	
	void Move(){
		// Steps are applied per frame and scaled by timeScale only; Speedx is always positive, so
		// the ship moves left.
		transform.position = new Vector3(transform.position.x - Speedx * Time.timeScale, transform.position.y - Speedy * Time.timeScale, transform.position.z);
	}
}
