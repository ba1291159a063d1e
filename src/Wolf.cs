/*
 * Sets up a wolf block whose jaw animation turns on once, either from a saved blockState of 1 or
 * when its Switch child is touched. Awake caches the Main child, its collider, the Drawings and
 * Switch children under Main, and the root Animator, and passes this block to the SwitchCollision
 * through SetParent. Initialize scales Main, corrects the Drawings aspect, and picks the idle or
 * jaw clip from blockState. touchMe counts every touch but only switches the jaw on while it is
 * still off. The IBlock members forward to BlockBase.
 */
using UnityEngine;

public class Wolf : BlockBase, IBlock
{
	GameObject goMain;																		
	public Transform MainTransform;															
	public Vector3 position = new Vector3();												
	GameObject Drawings;																	
	Animator animator;																		
	SwitchCollision childSwitch;															
	/// <summary>
	/// True once the jaw clip has been started; only Initialize and touchMe set it, and it stops
	/// the jaw clip and bonus sound from replaying.
	/// </summary>
	bool On;																				

	void Awake ()																			
	{
		// set block basics such as size of parent and tag									
		SetBasics ();																		

		// get references to child gameobjects												
		goMain = this.transform.Find ("Main").gameObject;
		MainTransform = goMain.transform;

		//keep tabs on collider
		selfColl = goMain.GetComponent<Collider2D> ();

		// Both paths sit under Main; if either child is missing, Find returns null and the member
		// access throws a NullReferenceException.
		Drawings = this.transform.Find ("Main/Drawings").gameObject;						
		childSwitch = this.transform.Find ("Main/Switch").gameObject.GetComponent<SwitchCollision>();
		childSwitch.SetParent (this);														

		animator = this.transform.GetComponent<Animator>();									
	}																						

																							
	public void Initialize (float width, float height, int blockState)						
	{
		LoadComponents ();

		// set lead object size 
		goMain.transform.localScale = new Vector2 (width, height);

		numberOfTouched = blockState;													

		// Drawings y scale becomes its x scale times Main's width over height. With Drawings x 1,
		// width 2 and height 4 this gives y 0.5, so under Main's scale both world axes come out as
		// 2 and the drawing stays square.
		Drawings.transform.localScale = new Vector2 (Drawings.transform.localScale.x, 
			Drawings.transform.localScale.x * goMain.transform.localScale.x / goMain.transform.localScale.y);

		// Idle is played and On cleared first; only blockState 1 then overrides with the jaw clip,
		// and every other value stays idle.
		animator.Play ("WolfIdle", -1, 0f);												
		On = false;																		

		if (blockState == 1) {
			animator.Play ("WolfJaw", -1, 0f);											
			On = true;																	
		}																					
	}

	// used to set position of block but also account for difference in size compared to other block types
	public void SetPos (float x, float y)													
	{
		// set position of parent object
		this.transform.position = position = new Vector2 (x, y);							

		// set position of moving block..must be moved after the parent transform because of the sub-transforms
		goMain.transform.position = new Vector2 (goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
	}

	/// <summary>
	/// World-space size of the Main child's collider.
	/// </summary>
	public Vector3 GetSize ()																
	{
		return selfColl.bounds.size;														
	}

	public GameObject GetGameObject ()
	{
		return goMain;
	}
	
	public Transform GetTransform ()														
	{
		return MainTransform;															
	}

	public void touchMe (Collision2D coll)													
	{
		numberOfTouched++;																	
		gController.soundManager.PlayRandomSound();											

		// The check goes by the colliding object's name, so any object named Switch triggers it.
		// The count and random sound happen on every touch, while the jaw clip and the plus-one
		// sound play only on the first such touch while off.
		if (coll.gameObject.name == "Switch" && !On) {										
			animator.Play ("WolfJaw", -1, 0f);												
			On = true;																		
			gController.soundManager.PlayPlusOneSound ();									
		}																					
	}

	#region IBlock Implementation															

	/// <summary>
	/// Each explicit IBlock member below forwards unchanged to the inherited BlockBase method.
	/// </summary>
	int IBlock.GetBlockWidth ()																
	{
		return GetBlockWidth ();															
	}

	Flag IBlock.GetFlag ()																	
	{
		return GetFlag();																	
	}

	float IBlock.GetMoveRange ()															
	{
		return GetMoveRange ();																
	}

	UnityEngine.Vector2 IBlock.GetPosition ()												
	{
		return GetPosition ();																
	}

	GameObject IBlock.GetRootGO ()															
	{
		return GetRootGO ();																
	}

	int IBlock.GetTouchCount ()																
	{
		return GetTouchCount ();															
	}

	void IBlock.SetTouchCount(int touchCountParam)											
	{
		SetTouchCount (touchCountParam);													
	}

	Collider2D IBlock.GetCollider ()														
	{
		return GetCollider ();																
	}

	void IBlock.SetFloorPosition (float fp)													
	{
		SetFloorPosition (fp);																
	}

	void IBlock.SetFlag (Flag f)															
	{
		SetFlag (f);																		
	}

	void IBlock.SetType (string type)														
	{
		SetType (type);																		
	}

	string IBlock.GetBlockType ()															
	{
		return GetBlockType ();																
	}

	bool IBlock.GetIsOccurrence ()															
	{
		return GetIsOccurrence ();															
	}

	bool IBlock.GetTouched ()																
	{
		return GetTouched ();																
	}

	void IBlock.SetTouched (bool isTouched)													
	{
		SetTouched (isTouched); 															
	}

	void IBlock.SetIsOccurrence (bool isOcc)												
	{
		SetIsOccurrence (isOcc); 															
	}

	void IBlock.SetMaxHeight (float y)														
	{
		SetMaxHeight (y);																	
	}

	void IBlock.SetBlockWidth (int bWidth)													
	{
		SetBlockWidth (bWidth);																
	}

	void IBlock.SetMovementRange (float range)												
	{
		SetMovementRange (range);															
	}

	void IBlock.SetRotationSpeed (float rotateSpeed)										
	{
		SetRotationSpeed (rotateSpeed);														
	}

	void IBlock.IncTouchCount ()															
	{
		IncTouchCount ();																	
	}

	#endregion
}
