/*
 * Plays the LightWindow clip from its start on request and can hide the sprite; Start fetches both
 * components.
 */
using UnityEngine;

public class WindowGlow : MonoBehaviour {

	SpriteRenderer sr;
	Animator Anim;
	// Use this for initialization
	void Start () {
		sr = gameObject.GetComponent<SpriteRenderer> ();
		Anim = gameObject.GetComponent<Animator> ();
	}

	public void Glow()
	{
		Anim.Play ("LightWindow", -1, 0f);
	}

	void TurnOff()
	{
		sr.enabled = false;
	}
}
