/*
 * Posts a string as the form field "data" to a fixed address when the enabled field is true, then
 * logs the response text or the error once the request ends.
 */
using UnityEngine;
using System.Collections;
using Stores;

public class NetworkHttp : MonoBehaviour {
	public bool enabled = false;
	public void SendData(string data){
		if (!enabled) 
			return;
		string url = "http://redirect-host.example/appredirect/";
		WWWForm form = new WWWForm();
		form.AddField("data", data);
		WWW www = new WWW (url, form);
		StartCoroutine(WaitForRequest(www));
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.text);
		} else {
			Debug.Log("WWW Error: "+ www.error);
		}    
	}
}
