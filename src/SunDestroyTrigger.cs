using UnityEngine;



/// <summary>
/// No behaviour; the Sun keeps a field of this type.
/// </summary>
public class SunDestroyTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
