/*
 * Passes its own GameObject to the root HalfPipe on each collision, so Triangles can tell which
 * side was hit.
 */
using UnityEngine;

public class HalfPipeTouch : MonoBehaviour {
	
	HalfPipe halfPipe;
	// Use this for initialization
	void Start () {
		halfPipe=transform.root.GetComponent("HalfPipe") as HalfPipe;
	}
	
	void OnCollisionEnter2D (Collision2D coll){
		halfPipe.Triangles(gameObject);
	}
	
}
