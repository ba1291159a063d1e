/*
 * On any trigger entry while the sun is alive, restarts the Palm animation and plays one of six
 * harp sounds, index 0 to 5.
 */
using UnityEngine;

public class Harp : MonoBehaviour {

	BlockBase parentBlock;
	Animator Anim;
	void Awake(){
		parentBlock = transform.root.gameObject.GetComponent<BlockBase>();
		Anim=transform.gameObject.GetComponent<Animator>();
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if(parentBlock.gController.sun.alive){
		Anim.Play("Palm",-1,0f);
		parentBlock.gController.soundManager.PlayHarp(Random.Range(0,6));
		}

	}

}
