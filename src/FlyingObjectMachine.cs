using UnityEngine;
using System.Collections.Generic; //for lists

public class FlyingObjectMachine : MonoBehaviour {

	private List<FlyingObject> flyingObjects;
	
	private void Start () {
		flyingObjects = new List<FlyingObject>();
	}
	
	/// <summary>
	/// Drops entries left of startPos, then adds one if xCursor is before endPos.
	/// </summary>
	public void CheckQueue(float xCursor, Vector3 startPos, Vector3 endPos){
		//remove items not in screen
		
		for(int i=0;i<flyingObjects.Count;i++){
			if(flyingObjects[i].position.x<startPos.x){
				flyingObjects[i].Remove();
				// RemoveAt shifts the list, so i steps back to check the entry that took this place.
				flyingObjects.RemoveAt(i);
				i--;
			}
		}
		
		//insert new item
		if(xCursor<endPos.x){
			AddItem();
		}
		
	}
	
	private void AddItem(){
		
		

	}
	
}
