/*
 * After a short delay, draws a two-point line from this object to a point at the root object's x
 * and 4.7 units higher. setblock must set Block before the delay runs out.
 */
using UnityEngine;

public class LineLight : MonoBehaviour {
	public LineRenderer lineRenderer;

	public string MySortingLayer;
	public int MySortingOrderInLayer;
	public GameObject Block;
	float timer;
	public float Delais = 0.1f;
	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.sortingLayerName=MySortingLayer;
		lineRenderer.sortingOrder= MySortingOrderInLayer;
		

		
	}
	public void setblock(){
		Block=transform.root.gameObject;
	}
	// Update is called once per frame
	void Update () {
	if (Time.timeScale > 0) 
	{
		if (timer > Delais) {
				
			Vector2 farEnd = new Vector2 (Block.transform.position.x, transform.position.y + 4.7f); 
			Vector2 nearEnd = new Vector2 (transform.position.x, transform.position.y);
			lineRenderer.SetPosition (0, nearEnd);
			lineRenderer.SetPosition (1, farEnd);
		} 
		else 
		{
			// Grows by a fixed 0.05 per unpaused frame, so Delais counts frames, not seconds: 0.1
			// takes about three frames.
			timer += 0.05f;


		}
	} 
	
	}
}
