/*
 * Each frame, copies the CircleSun object's local x onto this object's local position and keeps
 * its own local y.
 */
using UnityEngine;

public class Sky : MonoBehaviour {

	public GameObject sun;
	public int numberOfTouched;


	void Start () {
		sun = GameObject.Find("CircleSun").gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		gameObject.transform.localPosition =  new Vector2 (sun.transform.localPosition.x,gameObject.transform.localPosition.y);
		
	}
}
