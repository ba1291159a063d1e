using UnityEngine;

/// <summary>
/// Keeps the star dust horizontally with the sun while leaving its height untouched.
/// </summary>
public class StarDustSC : MonoBehaviour {

	GameObject sun;

	// Use this for initialization
	void Start () {
		sun = GameObject.Find("CircleSun");
		
	}
	
	// Update is called once per frame
	void Update () {

		// World position is used here, unlike Sky, which uses local position.
		transform.position = new Vector2(sun.transform.position.x, transform.position.y);
	}
}
