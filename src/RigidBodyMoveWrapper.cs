using UnityEngine;

/// <summary>
/// Keeps the parent rigidbody's horizontal position while driving its height to movePos.y.
/// </summary>
public class RigidBodyMoveWrapper : MonoBehaviour {
	// this script is attached to a child of the moved rigidbody

	public Vector3 movePos;
	private Rigidbody2D rb;

	// Use this for initialization
	void Start () {
		// Requires a parent with a Rigidbody2D; without one the first Update throws.
		rb = transform.parent.GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// only change vertical position
		Vector2 newVec= new Vector2(rb.position.x, movePos.y);
		// move the rigidbody
		rb.MovePosition (newVec);
	}


}
