/*
 * Plays the intro and loads the main scene in the background with activation held back, keeping
 * this object alive across the scene change. The scene activates only after three steps in order.
 * First the load reaches 0.9. Then LoadTheGame has been called and the block pool reports
 * doneLoading, which starts the fade to white. Finally SwitchScene is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement; // Required to use Scene management! 
using System.Xml.Serialization;




public class LoadGame : MonoBehaviour {

	bool startFadeAnim;
	bool fadeAnimDone;
	Animator anim;

	Animator animBack;

	Animator animClient;
	Animator animCamToWhite;

	AudioSource introSong;

	BlockPool blockPool;
	bool readyToSwitch;

	Persistent persistent;

	void PostStart()
	{
	
		anim=GetComponent<Animator>();

		GameObject goClient = GameObject.Find("client_DORSALIO");
		GameObject goGeneric = GameObject.Find("AltaNo");
		
		animBack=GameObject.Find("Main Camera").GetComponent<Animator>();

		introSong=GetComponent<AudioSource>();
		persistent = GameObject.Find("GlobalGO").GetComponent<Persistent>();

		// Both intro objects and the animators start switched off. One intro is turned back on
		// below, chosen by persistent.client.
		anim.enabled=false;
		goClient.SetActive(false);
		goGeneric.SetActive(false);
		animBack.enabled=false;

	
	
		introSong.enabled=false;

		StartCoroutine(AsynchronousLoad("LightGiftMain"));

		introSong.enabled=true;


		if (persistent.client != "generic")
		{
			goClient.SetActive(true);
			Animator clientAnim = goClient.GetComponent<Animator>();
			clientAnim.Play("ChinaMainLandIntroAnim",-1,0f);
		} else{
			goGeneric.SetActive(true);
		}


		

		animBack.enabled=true;
	}
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	
		blockPool=GameObject.Find("BlockPool").GetComponent<BlockPool>();
		animCamToWhite=GameObject.Find("Main Camera").GetComponent<Animator>();
		Stats.Load();
		
		PostStart();

	}

	
	IEnumerator AsynchronousLoad (string scene) 
	{

		// Waits one frame before checking persistent.blocked, then keeps waiting as long as that
		// flag stays set.
		yield return null;

		while(persistent.blocked)
		{
			yield return null;
		}

	
		// Load the scene
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		ao.allowSceneActivation=false;
		anim.enabled=true;
		while (!ao.isDone)
		{

			// With allowSceneActivation false, progress stops at 0.9, so this branch repeats every
			// frame. The first pass only sets startFadeAnim.
			if (ao.progress == 0.9f) 
			{

				if(!startFadeAnim)
				{
					startFadeAnim=true;
				}
				else
				{
					if (fadeAnimDone && blockPool.doneLoading)
					{
						animCamToWhite.Play ("FadeToWhite",-1,0f);
						// Polls every 0.2 seconds until SwitchScene sets readyToSwitch.
						while(true)
						{
							yield return new WaitForSeconds(0.2f);
							
							if (readyToSwitch)
							{
								ao.allowSceneActivation=true;
								yield break;
							}
						}
					}
				}
				
			}
			yield return null;
		}
		
	}
	
	public void LoadTheGame()
	{
		fadeAnimDone=true;
	}

	public void SwitchScene()
	{
		readyToSwitch=true;
	}

}
