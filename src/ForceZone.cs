/*
 * A trigger zone that pushes bodies inside it along a unit direction, with strength force, while
 * the sun is alive. Entering it plays a boost sound only while the game is running as well. The
 * direction comes from angle, or from a random angle that Update may re-roll on any frame.
 */
using UnityEngine;

public class ForceZone : MonoBehaviour {
	
	public float force=8;
	public float angle=90;
	
	public MainCamera cam;
	
	private Vector2 direction;
	public bool RandomDir;
	public bool FollowAngle;
	private int DirectionNumber;
	public AudioClip blockBoost;
	private BlockBase parentBlock;

	// Use this for initialization
	void Awake () {
		parentBlock=transform.root.gameObject.GetComponent<BlockBase>();

	}
	
	void Start () {
		blockBoost = Resources.Load("Sounds/boost",typeof(AudioClip)) as AudioClip;

		if(RandomDir){
			DirectionNumber=Random.Range(0,360);
			// The x axis is rotated about z, so 90 degrees gives (0,1). The integer range yields 0
			// to 359.
			direction=(Quaternion.AngleAxis(DirectionNumber , Vector3.forward)*new Vector2(1,0)).normalized;
		}else{
			direction=(Quaternion.AngleAxis(angle , Vector3.forward)*new Vector2(1,0)).normalized;
		}
	}

	void OnTriggerEnter2D(Collider2D coll){

		if(parentBlock.gController.sun.alive && parentBlock.gController.gameon){
		parentBlock.gController.soundManager.PlayGameSound(blockBoost,true);
		}
	}
	
	void OnTriggerStay2D(Collider2D coll){

		//for each flying object, apply force in direction of power

		if(parentBlock.gController.sun.alive){

			// Applied on every physics step while the collider stays inside, so the push builds up
			// over time.
			coll.attachedRigidbody.AddForce(direction*force);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(RandomDir){
			// The integer range is 1 to 9, so the direction re-rolls on about one frame in nine.
			if(Random.Range(1,10)==1){
				DirectionNumber=Random.Range(0,360);
				direction=(Quaternion.AngleAxis(DirectionNumber , Vector3.forward)*new Vector2(1,0)).normalized;
			}
		}
	}
}
