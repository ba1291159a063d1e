/*
 * Sets the attached camera to clear with a solid color on start, then calls ChooseColor, which
 * draws a random integer and switches on it.
 */
using UnityEngine;

public class Introduction : MonoBehaviour {

	private Camera cam;
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public float ColorChangeSpeed;
	
	void Start () {
		cam=GetComponent<Camera>();
		cam.clearFlags=CameraClearFlags.SolidColor;
		ChooseColor();
	}
	
	private void ChooseColor(){
		int x=Random.Range(0,3);
		switch(x){
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}
}
