/*
 * Runs a simpler two-step block. Touch 1 plays sounds; touch 2 recolours the child sprite and
 * takes it off the block layer; later touches play only the last sound. Until touch 2, the child's
 * x scale pulses slowly. Each frame, while the block's x lies between blockStartUpdate and
 * blockEndUpdate, the main part is re-pinned to the block's x and to floorposition. Initialize
 * resets colour, layer and facing, and a stored state of 0 mirrors the block and starts it at one
 * touch.
 */
using UnityEngine;

public class BlockAngle : BlockBase, IBlock {
	
	public Vector3 size;
	public int height = 1;
	public float speedForce = 0.0001f;
	
	private float maxScale;
	private float mfX;
	public Vector3 position;
	public int counterblack;
	public GameObject child;
	private SpriteRenderer childRenderer;
	
	private GameObject goMain;
	public Transform MainTransform;
	private int Speed;
	
	private BlockMachine bm;

	public Color TouchedColor;
	private Color BaseColor;
	
	void Awake() {
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		MainTransform = goMain.transform;
		selfColl = goMain.GetComponent<Collider2D>();
		
		child = goMain.transform.GetChild(0).gameObject;
		childRenderer = child.GetComponent<SpriteRenderer>();
		// Kept so that Initialize can undo the touched colour on a reused block.
		BaseColor = childRenderer.color;
	}
	
	void Start () {
		bm = GameObject.Find("BlockMachine").GetComponent<BlockMachine>();
	}
	
	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		// This is a large divisor, so the pulse in FixTransform is very slow: at Speed 500 the x
		// scale grows by 0.002 per second.
		Speed = Random.Range(500,1000);
		mfX = transform.position.x - goMain.transform.localScale.x / 2;
		childRenderer.color = BaseColor;
		numberOfTouched = blockState;
		child.layer = GameController.LAYER_BLOCK;
		// Un-mirroring first means the state-0 flip below always starts from the same facing.
		if(transform.localScale.x < 0) {
			transform.localScale = new Vector2(transform.localScale.x * -1 , transform.localScale.y);
		}
		switch (numberOfTouched) {
			case 0:
				//turning arrow
				transform.localScale = new Vector2(transform.localScale.x * -1 , transform.localScale.y);
				// State 0 becomes 1, so the first touch lands in case 2.
				numberOfTouched = 1;
				break;
		}
	}

	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public GameObject GetGameObject() {
		return goMain;
	}
	
	public void SetPos(float x, float y) {
   		// Unlike Block.SetPos, the y argument is used here and is also stored in the public
   		// position field.
   		transform.position = position = new Vector2(x,y);
		FixTransform();
	}
	
	public Transform GetTransform() {
		return MainTransform;
	}
	
	public void touchMe (Collision2D coll) {
		numberOfTouched++;
		switch (numberOfTouched) {
			case 1:
				gController.soundManager.PlayRandomSound();
				gController.soundManager.PlayPlusOneSound();
                break;
			case 2:
				childRenderer.color = TouchedColor;
				child.layer = 0;
				gController.soundManager.PlayRandomSound();
				gController.soundManager.PlayPlusOneSound();
				break;
			default:
				gController.soundManager.PlayLastSound();
				break;
		}
	}

	/// <summary>
	/// Outside that x window the block keeps its last transform.
	/// </summary>
	void Update () {
		if (transform.position.x < bm.blockStartUpdate.x ||
			transform.position.x > bm.blockEndUpdate.x) return;
		FixTransform();
	}
	
	/// <summary>
	/// The x scale ping-pongs between 0 and half the child's y scale; for example, y scale 1 with
	/// Speed 500 reaches 0.5 after 250 s. goMain's y is floorposition plus localScale.y/200, so a y
	/// scale of 400 sits 2 above the floor.
	/// </summary>
	private void FixTransform() {
		if (numberOfTouched < 2) {
			child.transform.localScale = new Vector3(Mathf.PingPong(Time.time / Speed, child.transform.localScale.y / 2), child.transform.localScale.y , 0);
		}
		mfX = transform.position.x;
   		goMain.transform.position = new Vector2(mfX, floorposition + goMain.transform.localScale.y / 200);
	}

	#region Interface IBlock
	int IBlock.GetBlockWidth() { return GetBlockWidth();  }
	Flag IBlock.GetFlag() { return GetFlag();  }
	float IBlock.GetMoveRange() { return GetMoveRange();  }
	Vector2 IBlock.GetPosition() { return GetPosition();  }
	GameObject IBlock.GetRootGO() { return GetRootGO();  }
	int IBlock.GetTouchCount() { return GetTouchCount();  }
	void IBlock.SetTouchCount(int touchCountParam) { SetTouchCount(touchCountParam); }
	Collider2D IBlock.GetCollider() {	return GetCollider();	}
	void IBlock.SetFloorPosition(float fp) { SetFloorPosition(fp); }
	void IBlock.SetFlag(Flag f) { SetFlag(f); }
	void IBlock.SetType(string type) { SetType(type); }
	string IBlock.GetBlockType() { return GetBlockType();  }
	bool IBlock.GetIsOccurrence() { return GetIsOccurrence(); }
	bool IBlock.GetTouched() { return GetTouched();  }
	void IBlock.SetTouched(bool isTouched) { SetTouched(isTouched); }
	void IBlock.SetIsOccurrence(bool isOcc) { SetIsOccurrence(isOcc); }
	void IBlock.SetMaxHeight(float y) { SetMaxHeight(y); }
	void IBlock.SetBlockWidth(int bWidth) { SetBlockWidth(bWidth);  }
	void IBlock.SetMovementRange (float range) {  SetMovementRange (range);  }
	void IBlock.SetRotationSpeed(float rotateSpeed) { SetRotationSpeed(rotateSpeed); }
	void IBlock.IncTouchCount() { IncTouchCount(); }
	#endregion
}
