/*
 * On any collision, adds to Stats.flyingCount and sets the "Fly" flag on the Animator of the
 * hierarchy root.
 */
using UnityEngine;

public class FlyingSquareFlyTrigger: MonoBehaviour {

	private Animator FlyingSquareAN;
	private GameController gameController;
	void Start()
	{

		Transform root = this.transform.root;
		FlyingSquareAN = root.GetComponent<Animator> ();
		gameController = GameObject.Find ("GameController").GetComponent<GameController>();
	}


	public void OnCollisionEnter2D(Collision2D coll){
		Stats.flyingCount++;
		// Every collision, not just the first, increments the counter.
		FlyingSquareAN.SetBool ("Fly", true);
	}	
}
