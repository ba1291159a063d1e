using UnityEngine;

public class SwitchCollision : MonoBehaviour { 

	IBlock parentBlock;

	// Use this for initialization
	void Start () {
	 
	}

	/// <summary>
	/// parentBlock must be set via SetParent before any collision.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		parentBlock.touchMe (coll);//pass touchit here
	}

	public void SetParent(IBlock parentBlockParam){
		parentBlock = parentBlockParam;
	}
 
}
