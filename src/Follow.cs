using UnityEngine;

/// <summary>
/// Detaches itself from its parent at start. Each frame it records the followed object's position
/// and counts retardCurrent down, reloading it from retard once it drops below zero.
/// </summary>
public class Follow : MonoBehaviour {
	
	public GameObject following;
	public float retard=1;
	private float retardCurrent=1;
	public float stopRange;
	private float velocity;

	private float moveDelay;
	private Vector3 previousPos;


	private float previousVelocity;
	// Use this for initialization
	void Start () {
		// With no parent, later moves of the former parent no longer carry this object along.
		transform.parent=null;
	}

	float parentVelocity(){
		// Speed is the distance since previousPos divided by frame time. It is meaningful only
		// before Update overwrites previousPos in the same frame.
		return (following.transform.position-previousPos).magnitude/Time.deltaTime;
	}
	
	void addForce(Vector3 force){
		transform.position+=force*Time.deltaTime;
	}
	
	// Update is called once per frame
	void Update () {		 
		previousPos=following.transform.position;

		
		retardCurrent-=Time.deltaTime;
		if(retardCurrent<0){
			retardCurrent=retard;
		}
	}
}
