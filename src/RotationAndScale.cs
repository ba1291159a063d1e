using UnityEngine;

/// <summary>
/// Spins this sprite and pulses its width while the sun is alive, hiding it otherwise.
/// </summary>
public class RotationAndScale : MonoBehaviour {


	public Sun sun;
	private SpriteRenderer spriteRenderer;
	public float degreesPerSec = 360f;
	public float maxScale = 5f;
	public float speedscaleBlock = 5.0f;

	// Use this for initialization
	void Start () {
		// Needs an object named "CircleSun" with a Sun component in the scene, or Start throws.
		sun = GameObject.Find ("CircleSun").GetComponent<Sun> ();
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (sun.alive) {
		
			// otocit v tom miste a menit velikost
			float degrees = degreesPerSec * Time.deltaTime;
			float z = transform.localRotation.eulerAngles.z;
			transform.localRotation = Quaternion.Euler( new Vector3( 0, 0, z + degrees) );
			spriteRenderer.enabled = true;
			// PingPong swings the x scale between 0 and maxScale; with the defaults it goes 0 to 5
			// and back every 2 seconds.
			transform.localScale = new Vector3 (Mathf.PingPong(Time.time * speedscaleBlock, maxScale), transform.localScale.y, transform.localScale.z);
		} else {
			spriteRenderer.enabled = false;
		}
	}
}
