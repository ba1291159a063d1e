/*
 * Keeps this object's local x equal to the MainCamera object's local x, leaving y unchanged.
 */
using UnityEngine;

public class MountainFollowCam : MonoBehaviour {
	GameObject mainCam;
	// Use this for initialization
	void Start () {
		mainCam = GameObject.Find("MainCamera");

	}
	
	void LateUpdate () {
		transform.localPosition = new Vector2(mainCam.transform.localPosition.x,transform.localPosition.y);

	}
}
