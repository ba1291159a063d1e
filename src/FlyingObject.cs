/*
 * Carries the position that FlyingObjectMachine tests against the screen start before calling
 * Remove.
 */
using UnityEngine;

public class FlyingObject : MonoBehaviour {
	public Vector3 position;

		
	private void Start () {
	
	}
	
	private void Update () {
				
	}

	public void Remove(){
	}
}
