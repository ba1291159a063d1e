using UnityEngine;

/// <summary>
/// Base for windows that override Awake and Start; both are empty here.
/// </summary>
public class UIBasic : MonoBehaviour {

	// Use this for initialization
	protected virtual void Awake () {
	}
	
	protected virtual void Start () {
	}
}
