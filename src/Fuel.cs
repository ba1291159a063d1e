/*
 * Drives a chain of fuel unit renderers trailing the bird. Each child's first child is one unit.
 * SetUnits shows the first amount units and plays a start or stop sound as the count rises or
 * falls. LateUpdate runs after the bird has moved and tethers unit 0 to the bird plus
 * attachOffset. Each next unit is tethered to the one before it, and every unit is turned to face
 * according to its side of the bird.
 */
using UnityEngine;

public class Fuel : MonoBehaviour {
	public float maxSpace=1.25f;
	public Vector3 attachOffset=new Vector3(-.34f,0,0);
	
	private Renderer[] fuelUnits;
	private GameObject[] fuelUnitsGO;
	
	public int qty;
	
	private int enabledCount;
	
	private GameObject bird;

	private int lastCount;

	GameController gameController;

	// Use this for initialization
	void Start () {
		// qty, the arrays and the loop below all take their size from the child count at start.
		qty=transform.childCount;
		fuelUnits=new Renderer[transform.childCount];
		
		fuelUnitsGO=new GameObject[transform.childCount];
		
		
		for(int i=0;i<transform.childCount;i++){
			fuelUnitsGO[i]=transform.GetChild(i).GetChild(0).gameObject;
			fuelUnits[i]=fuelUnitsGO[i].GetComponent<Renderer>();
		}
		
		DisableAll();
		
		bird=GameObject.Find ("Bird");


		gameController=GameObject.Find ("GameController").GetComponent<GameController>();

	}
	
	public void DisableAll(){
		enabledCount = 0;
		lastCount = 0;
		for(int i=0;i<fuelUnits.Length;i++){
			fuelUnits[i].enabled=false;
		}
		
	}
	
	private void EnableAll(){
		for(int i=0;i<fuelUnits.Length;i++){
			fuelUnits[i].enabled=true;
		}
		
	}
	
	public void SetInbetweenPos(float inBetween){
		
	}
	
	public void SetUnits(int amount){
		
		enabledCount=0;
		
		// Index i is shown when amount > i. For example, with 5 units and amount 3, units 0 to 2
		// show and enabledCount is 3. Any amount at or above the unit count shows all of them.
		for(int i=fuelUnits.Length-1;i>=0 ;i--){
			if(amount>i){
				enabledCount++;
				fuelUnits[i].enabled=true;
			}else{
				fuelUnits[i].enabled=false;
			}
		}

		// An amount of 0 or less plays no sound. Otherwise the sound is chosen by comparing with
		// the previous visible count.
		if(amount>0){
			if(lastCount < amount){
				gameController.soundManager.PlayControlStart();
			}else if(lastCount >amount){
				gameController.soundManager.PlayControlStop();
			}
		}

		lastCount = enabledCount;
	}
	
	/// <summary>
	/// Pulls follower back to at most maxSpace from anchor without pushing it closer.
	/// </summary>
	void FixRelativePos (Vector3 anchor, Transform follower){
		
		Vector3 displacement=(follower.position-anchor);

		if(displacement.magnitude>maxSpace){
			
			// Example: with maxSpace 1.25 and a displacement of length 2, the follower is pulled
			// back to 1.25 along the same direction.
			follower.position=anchor+ (displacement.normalized)*maxSpace;

		}
		
	}
	
	private void LateUpdate(){

		// With nothing visible, the chain is neither moved nor rotated.
		if(enabledCount==0){
			return;
		}
		FixRelativePos(bird.transform.position+attachOffset,fuelUnitsGO[0].transform);
		
		for(int i=0;i<fuelUnitsGO.Length;i++){
			
			// The loop runs over all units, hidden ones too, so the whole chain stays tethered.
			if(i>0)FixRelativePos(fuelUnitsGO[i-1].transform.position,fuelUnitsGO[i].transform);
			
			// Units right of the bird get z 90 and the rest get z −90.
			if(bird.transform.position.x<fuelUnitsGO[i].transform.position.x){
				fuelUnitsGO[i].transform.eulerAngles=new Vector3(0,0,90);
			}else{
				fuelUnitsGO[i].transform.eulerAngles=new Vector3(0,0,-90);
			}
		}
		
		
		
	}
	

}
