using UnityEngine;

/// <summary>
/// Puts the line renderer in the chosen sorting layer and order so it layers correctly with
/// sprites.
/// </summary>
public class LinerRendererOrderInLayer : MonoBehaviour {
	LineRenderer lineRenderer;
	
	public string MySortingLayer;
	public int MySortingOrderInLayer;
	// Use this for initialization
	void Start () {
		
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.sortingLayerName=MySortingLayer;
		lineRenderer.sortingOrder= MySortingOrderInLayer;
		
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
