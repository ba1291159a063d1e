/*
 * Drives one building block through a touch state held in numberOfTouched: 0–6 is base, 7 is black
 * with a ghost in its window and a slow up-and-down bob, and 8 is touched yellow. Each collision
 * routed to touchMe advances the state, plays sounds and glows the window. The eighth touch either
 * runs the flag checkpoint, possibly after a demo purchase popup or a rewarded video, or collects
 * the ghosts for points. Initialize sets state and scale, SetPos places the block from
 * floorposition and moveRange, and Remove hands the flag and ghosts back to gController's pools.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Block : BlockBase, IBlock {
	
	public int height = 1;
	public float speedForce = 0.0001f;
	public float bounceEdgeHeight = 0.11f;
	
	private float maxScale;
	private float speedscaleBlock;
	private float mfX;
	private Animator animator;
	
	private Transform WindowBlock;
	private GameObject WindowBlockOB;

	private float Iniy;
    private float startTimeRandom;
	
	private GameObject goMain;
	private GameObject goWindow;
	private SpriteRenderer BlockSR;
	private WindowGlow SCWindowGlow;
	
	public Transform MainTransform;
	private bool blackGhostVisible;
	/// <summary>
	/// This advances only in FixedUpdate while the state is 7, so the bob phase holds still in
	/// every other state.
	/// </summary>
	private float timeForPingpong = 0;
	/// <summary>
	/// Ghosts currently parented to the window; the list is emptied when they are collected and in
	/// Remove.
	/// </summary>
	public List<GameObject> BlackGhostList = new List<GameObject>();

	private ParticleSystem TakeGhostParticle;
	private GameObject TakeGhostParticleGO;
	private GameObject Drawings;
	
	public GameObject TopText;
	
	void Awake() {
		SetBasics();
		goMain = transform.Find("Main").gameObject;
		Drawings = transform.Find("Drawings").gameObject;
		MainTransform = goMain.transform;
		goWindow = transform.Find("WindowBlock").gameObject;
		GameObject windowGlowObject = goWindow.transform.Find("Glow").gameObject;
		SCWindowGlow = windowGlowObject.GetComponent<WindowGlow>();
		
		selfColl = goMain.GetComponent<Collider2D>();
		animator = goMain.GetComponent<Animator>();
		
		BlockSR = goMain.GetComponent<SpriteRenderer>();
		TopText = transform.Find("Canvas").gameObject;
	}
	
	void Start () {
		GameObject goTakeGhostParticle = GameObject.Find("TakeGhostParticle");
		SetTakeGhostParticle(goTakeGhostParticle);
	}

	public void SetTakeGhostParticle(GameObject paramTakeGhostParticleGO){
		TakeGhostParticleGO = paramTakeGhostParticleGO;
		TakeGhostParticle = TakeGhostParticleGO.GetComponent<ParticleSystem>();
	}
	
	/// <summary>
	/// LoadComponents resets touchCount, and blockState restores numberOfTouched directly. The
	/// default layer and sorting order are set before SetState so that state 8 can override them.
	/// speedscaleBlock, between 5 and 10, sets the bob period.
	/// </summary>
	public void Initialize(float width, float height, int blockState) {
		LoadComponents();
		goMain.transform.localScale = new Vector2(width, height);
		speedscaleBlock = Random.Range(5f,10f);
		numberOfTouched = blockState;
		BlockSR.sortingOrder = 221;
		goMain.layer = LayerMask.NameToLayer("Block");
		
		TopText.SetActive(false);
		
		SetState();
		FixWindowPos();
		SetPingpongPosition();
	}
	
	/// <summary>
	/// States 0–6 jump to the end of Base, and 7 only sets Black, because its ghost arrives through
	/// AddChildItem. State 8 shows Yellow, moves off the Block layer and draws above other sprites;
	/// any other value changes nothing.
	/// </summary>
	public void SetState() {
		switch (numberOfTouched) {
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
				animator.Play("Base",-1, 1f);
				//base
				break;
			case 7:
				//black
				animator.SetBool("Black",true);
				break;
			case 8:
				//yellow
				animator.SetBool("Touched",true);
				goMain.layer = 0;
				BlockSR.sortingOrder = 502;
				animator.Play("Yellow",-1, 1f);
				break;
		}
	}
	
	/// <summary>
	/// The argument is not read. Only a black block gets a ghost, plus its top text when the target
	/// level is 3.
	/// </summary>
	public override void AddChildItem(GameObject go) {
		if(numberOfTouched == 7) {
			AddBlackGhost();
			if(gController.userTargetLevel == 3){
				TopText.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The y argument is ignored: the collider's bottom rests on floorposition. The bob runs from
	/// that rest height down to the higher of two values: rest minus moveRange, and
	/// floorPositionVisible minus a quarter of the height. For example, floor 0, height 4 and range
	/// 3 give a bob from 2 down to max(-1, -4.8) = -1. A range of 10 stops at -4.8, which leaves a
	/// quarter of the block above -3.8.
	/// </summary>
	public void SetPos(float x, float y) {
  		transform.position = new Vector2(x, floorposition + selfColl.bounds.size.y/2);
		moveMinY = Mathf.Max(transform.position.y - moveRange, floorPositionVisible - selfColl.bounds.size.y / 4);
		moveMaxY = floorposition + selfColl.bounds.size.y/2;
		Drawings.transform.localScale = new Vector2(goMain.transform.localScale.x/1.2f , goMain.transform.localScale.x/1.2f);
		Drawings.transform.position = new Vector2(transform.position.x,goMain.transform.position.y + (selfColl.bounds.size.y / 2 - Drawings.transform.localScale.y / 200) - selfColl.bounds.size.x/12);
		TopText.transform.localPosition = new Vector2(0,selfColl.bounds.center.y + 5);
		FixWindowPos();
		// While timeForPingpong is 0 this keeps y at moveMaxY; after some bobbing it moves the
		// block to its current phase.
		SetPingpongPosition();
	}
	
	public Vector3 GetSize() {
		return selfColl.bounds.size;
	}
	
	public GameObject GetGameObject() {
		return goMain;
	}
	
	public Transform GetTransform() {
		return MainTransform;
	}
	
	/// <summary>
	/// Places the window 0.31 in from the collider's top-left corner.
	/// </summary>
	private void FixWindowPos() {
		goWindow.transform.position = new Vector2(goMain.transform.position.x - selfColl.bounds.size.x / 2 + 0.31f, goMain.transform.position.y + selfColl.bounds.size.y / 2 - 0.31f);
	}
	
	/// <summary>
	/// The state is incremented first, so case N handles the Nth touch; touches 1–5 play PlayBlock
	/// clips 0–4.
	/// </summary>
	public void touchMe (Collision2D coll) {		
		numberOfTouched++;
		switch (numberOfTouched) {
			case 1:
                gController.soundManager.PlayBlock(numberOfTouched - 1);
				gController.soundManager.PlayPlusOneSound();
				SCWindowGlow.Glow();
				break;
			case 2:
				gController.soundManager.PlayPlusOneSound();
				gController.soundManager.PlayBlock(numberOfTouched - 1);
                SCWindowGlow.Glow();
				break;
			case 3:
				gController.soundManager.PlayPlusOneSound();
				gController.soundManager.PlayBlock(numberOfTouched - 1);
                SCWindowGlow.Glow();
				break;
			case 4:
				gController.soundManager.PlayPlusOneSound();
				gController.soundManager.PlayBlock(numberOfTouched - 1);
                SCWindowGlow.Glow();
				break;
			case 5:
				gController.soundManager.PlayPlusOneSound();
				gController.soundManager.PlayBlock(numberOfTouched - 1);
                SCWindowGlow.Glow();
				break;
			case 6:
				gController.soundManager.PlayRandomSound();
				gController.soundManager.PlayPlusOneSound();
                SCWindowGlow.Glow();
				break;
			case 7:
				animator.SetBool("Black",true);
				gController.soundManager.PlayPlusOneSound();
				gController.soundManager.PlayBlock(5);
				gController.soundManager.PlayRandomSound();
                SCWindowGlow.Glow();
                AddBlackGhost();
				break;
			case 8:
				// With a flag, touch 8 counts only if the score is nonzero and touchCount is not
				// 1; otherwise the state steps back to 7 so the next touch retries. Demo mode
				// defers OnFlagTouched to a purchase callback. So do levels where lastLevel%3 == 2
				// (2, 5, 8…) when lives are not unlimited and checkpoint ads are on. Meanwhile the
				// state stays at 8, so further touches reach the default case.
				if(flag) {
					if(gController.score!=0 && GetTouchCount()!=1)
					{
						int lastLevel=gController.GetUserTargetLevel();

						if(gController.IsDemo()){
							gController.OnBuyFullVersion = OnFlagTouched;
							gController.ShowIAPLevelsPopupDelayed();
						}
						else if(gController.GetIapUnlimitedLives()!=1 && gController.gameClient.GetAdsEnabledCheckpoint() && lastLevel>0 && lastLevel%3==2)
						{
							gController.adsManager.OnCompleteCallback = OnFlagTouchedAndCloseWindow;
							gController.ShowVideoForCheckpoint();
						}
						else
							OnFlagTouched();
					}
					else
					{
						gController.soundManager.PlayRandomSound();
						numberOfTouched--;
					}
				} else {
					goMain.layer = 0;
					gController.soundManager.PlayPlusOneSound();
					gController.soundManager.PlayRandomSound();
					// Each collected ghost gets a particle burst mirrored to its facing, goes back
					// to the pool and adds one point.
					if(blackGhostVisible) {
						gController.soundManager.PlayBlock(7);
						TopText.SetActive(false);
                        BlockSR.sortingOrder = 502;
                        animator.SetBool ("Touched", true);
						gController.tutorial.HideBox();
						gController.tutorial.ShowFirstGhostDelay();
						foreach (GameObject ghost in BlackGhostList) {
							TakeGhostParticle.transform.position = ghost.transform.position;
                            if(ghost.transform.localScale.x<0)
                             TakeGhostParticleGO.transform.localScale = new Vector3(-1f, 1f, 1f);
                            else
                             TakeGhostParticleGO.transform.localScale = new Vector3(1f, 1f, 1f);

                            TakeGhostParticle.Play();
							gController.blockPool.poolGhosts.DestroyObjectPool(ghost);
							blackGhostVisible = false;
							gController.AddPoints(1);
						}
						BlackGhostList.Clear();
					}
				}
				break;
			default:
				gController.soundManager.PlayRandomSound();
				break;
		}
	}

	/// <summary>
	/// Completion callback for the checkpoint video: it closes the ad windows, then runs the flag
	/// logic.
	/// </summary>
	private void OnFlagTouchedAndCloseWindow(){
		gController.HideAdsLoading();
		gController.HideAdsYesNoCancel();
		OnFlagTouched();
	}

	/// <summary>
	/// The flag lives on the root's IBlock. A new ghost is added before ActivateChildItems, so it
	/// also raises its flag and counts toward the flag total; the score then drops by one.
	/// </summary>
	private void OnFlagTouched(){
		goMain.layer = 0;
		IBlock theBlockComponent =  transform.root.GetComponent<IBlock>();
		theBlockComponent.GetFlag().PlayLight();
		animator.SetBool("Touched",true);
		AddBlackGhost();
		gController.tutorial.HideBox();
		gController.tutorial.ShowFirstLightDelay();
		ActivateChildItems(true);
		BlockSR.sortingOrder = 502;
		gController.soundManager.PlayBlock(6);
		gController.soundManager.PlayBlock(8);
		gController.AddPoints(-1);
		gController.LevelAnalytics();


	}
	
	/// <summary>
	/// When withPoints is true, every listed ghost records the flag as last touched and raises the
	/// flag count once, so three ghosts add three.
	/// </summary>
	public void ActivateChildItems(bool withPoints) {
		foreach (GameObject item in BlackGhostList) {
			if (withPoints)
			{
				gController.SetLastTouchedFlag(flag);
				gController.IncFlagCount();
			}
			BlackGhost scBlackGhost = item.GetComponent<BlackGhost>();
			scBlackGhost.Onflag(0);
		}
	}
	
	/// <summary>
	/// Takes a pooled ghost, parents it to the window at a fixed local offset and scale, and gives
	/// it gController before Initialize, because the ghost's Update reads the tutorial through that
	/// field.
	/// </summary>
	public void AddBlackGhost() {
		GameObject elem = gController.blockPool.poolGhosts.GetObject();
		elem.SetActive(true);
		elem.transform.parent = goWindow.transform;
		elem.transform.localPosition = new Vector2(0,0.018f);
		elem.transform.localScale = new Vector2(0.03f,0.03f);
		BlackGhostList.Add(elem);
		blackGhostVisible = true;
		BlackGhost scBlackGhost = elem.GetComponent<BlackGhost>();
		scBlackGhost.gameController = gController;
		scBlackGhost.Initialize();
	}
	
	private void Move() {
		if(numberOfTouched == 7) {
			SetPingpongPosition();
		}
	}
	
	/// <summary>
	/// PingPong(t/speedscaleBlock, 1) runs 0→1→0 over 2×speedscaleBlock seconds, and SmoothStep
	/// eases between moveMaxY and moveMinY. For example, speedscaleBlock 5 at t 2.5 gives 0.5,
	/// halfway down, and a full cycle takes 10 s.
	/// </summary>
	private void SetPingpongPosition() {
        transform.position = new Vector2(transform.position.x, Mathf.SmoothStep(moveMaxY, moveMinY ,Mathf.PingPong(timeForPingpong / speedscaleBlock, 1)));
	}
	
	void FixedUpdate () {
		if (numberOfTouched == 7) {
			timeForPingpong += Time.fixedDeltaTime;
		}
		Move();
	}
	
	/// <summary>
	/// Overrides the base version, which destroys the flag: here the flag is detached and pooled,
	/// and each ghost is reactivated and unparented before going back to its pool.
	/// </summary>
	public override void Remove() {
		if (flag != null) {
			flag.gameObject.transform.parent = null;
			gController.blockPool.poolFlags.DestroyObjectPool(flag.gameObject);
			flag = null;
		}
		foreach (GameObject item in BlackGhostList) {
			item.SetActive(true);
			item.transform.parent = null;
			gController.blockPool.poolGhosts.DestroyObjectPool(item);
		}
		BlackGhostList.Clear();
	}

	#region Interface IBlock
	/// <summary>
	/// These explicit IBlock members forward to the BlockBase methods of the same name.
	/// </summary>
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
