/*
 * One breakable piece of a MultiBlock log. When the sun hits a soft piece while alive, the piece
 * explodes and vanishes, and the hit adds one unit of control time up to the sun's maximum. Regen
 * rerolls the piece's look each time the log is reset.
 */
using UnityEngine;

public class MultiBlock_Frag : MonoBehaviour {
	public Sun sun;
	public MultiBlock mb;
	bool Hard;
	SpriteRenderer mySpriteRenderer;
	Bird birdLogic; 
	GameObject obj;
	Color StartColor;

	void Awake(){
		mb = transform.root.GetComponent<MultiBlock>();
		obj = gameObject.transform.GetChild(0).gameObject;
		mySpriteRenderer = GetComponent<SpriteRenderer>();

		StartColor = mySpriteRenderer.color;
		// Regen reads obj and the renderer, so it must run after they are set.
		Regen();
	}
	// Use this for initialization
	void Start() {
		birdLogic = GameObject.Find("Bird").GetComponent<Bird>();
		sun = GameObject.Find("CircleSun").GetComponent<Sun>(); 

	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (sun.alive && !Hard) {
			mb.Explodes(transform.position);
			gameObject.SetActive(false);
			mb.gController.soundManager.PlayBlock(Random.Range(0, 5));
			
			if(sun.currentControlTime<sun.maxControlTime)
			{
				sun.CheckBirdControlTutorial();
				sun.currentControlTime++;
				birdLogic.SetFuelIndicator(sun.currentControlTime, true);
				if(!sun.controlled)
				{
					sun.SunShowControlButton();
				}
			}
			if (sun.controlled)
			{
				sun.rb.velocity = sun.lastFixedVelocity;
			}
		}
	}
	public void Hide(){
		gameObject.SetActive(false);
	}
	public void Regen(){
		gameObject.SetActive(true);
		obj.SetActive(true);
		Hard = false;
		gameObject.layer = LayerMask.NameToLayer("Default");
		mySpriteRenderer.sortingOrder = 520;
		mySpriteRenderer.color = StartColor;
		// Half the pieces are hidden; of the rest, one in nine is hard, so 1 in 18 overall.
		if(Random.Range(1,3) == 1){
			gameObject.SetActive(false);
		}
		else if(Random.Range(1,10) == 1){
			Hard = true;
			obj.SetActive(false);
			mySpriteRenderer.color = new Color(0f,0f,0f,1f);
			gameObject.layer = LayerMask.NameToLayer("Block");
			mySpriteRenderer.sortingOrder = 100;
		}
	}
}
