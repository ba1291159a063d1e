/*
 * Paces a ghost sprite left and right across a band centred on the root's first child, switching
 * between walking and idle spells of 1 to 5 random seconds; the Animator runs only while it walks.
 * Initialize must run before the ghost walks, because it sets goMain, the first deadline and the
 * starting facing. Onflag later swaps the two child flags.
 */
using UnityEngine;

public class BlackGhost : MonoBehaviour {

	private float originalGhostSpeed;
	public float GhostSpeed = 0.02f;
	private bool GhostWalk;
	private float WalkDelais;
	private Animator blackGhostAnim;
	
	private GameObject goMain;
	private GameObject LocalFlag;
	private GameObject LocalFlagArrived;
	private LineLight LocalFlagArrivedlight;
	public GameController gameController;
	void Awake() {
		blackGhostAnim = transform.GetComponent<Animator>();
		// CullCompletely stops the animation while the ghost's renderers are not visible.
		blackGhostAnim.cullingMode = AnimatorCullingMode.CullCompletely;
		LocalFlag = transform.GetChild(0).gameObject;
		LocalFlagArrived = transform.GetChild(1).gameObject;
		LocalFlagArrivedlight = LocalFlagArrived.GetComponent<LineLight>();
		// This overwrites any inspector value, so the speed that Initialize restores is always
		// 0.02.
		GhostSpeed = 0.02f;
		originalGhostSpeed = GhostSpeed;
	}
	public void Initialize() {
		goMain = transform.root.GetChild(0).gameObject;
		WalkDelais = Time.time;
		transform.position = new Vector2(goMain.transform.position.x,transform.position.y);
		GhostSpeed = originalGhostSpeed;
		LocalFlag.SetActive(true);
		LocalFlagArrived.SetActive(false);
		// A pooled ghost may come back mirrored; un-mirroring it here matches the positive speed
		// just restored.
		if(transform.localScale.x < 0) {
			transform.localScale = new Vector2(transform.localScale.x * -1 , transform.localScale.y);
		}
	}
	void Update () {
		GhostMove();

		if(gameController != null && gameController.tutorial.isEnabled){
			if(transform.position.x > 30){
				if( transform.position.x < gameController.tutorial.positionTrigger.x){
					gameController.tutorial.ShowCheckpoints(false ) ;
				}
			}
		}
	}
	public void Onflag(int point) {
		LocalFlag.SetActive(false);
		LocalFlagArrived.SetActive(true);
		LocalFlagArrivedlight.setblock();
	}
	public void SetParent(IBlock block) {
		
	}
	private void GhostMove() {
		if(GhostWalk) {
			// Each limit is the centre ± localScale.x/200, minus 15 times the ghost's own x scale.
			// For example, centre 10, scale 400 and ghost scale 0.03 give 11.55 and 7.55. Flipping
			// scale and speed together keeps the sprite facing the way it moves.
			if(transform.position.x >= goMain.transform.position.x + goMain.transform.localScale.x / 200 - transform.localScale.x * 15) {
				transform.localScale = new Vector2(transform.localScale.x * -1 , transform.localScale.y);
				GhostSpeed = GhostSpeed * -1;
			}else if(transform.position.x <= goMain.transform.position.x - goMain.transform.localScale.x / 200 - transform.localScale.x * 15) {
				transform.localScale = new Vector2(transform.localScale.x * -1 , transform.localScale.y);
				GhostSpeed = GhostSpeed * -1;
			}
			// The step is per frame, scaled by Time.timeScale, so a time scale of 0 freezes the
			// ghost in place.
			transform.position = new Vector2(transform.position.x + GhostSpeed * Time.timeScale ,transform.position.y);
			if(Time.time > WalkDelais) {
				GhostWalk = false;
				blackGhostAnim.enabled = false;
				WalkDelais = Time.time + Random.Range(1f,5f);
			}
		}else{
			if(Time.time > WalkDelais) {
				WalkDelais = Time.time + Random.Range(1f,5f);
				GhostWalk = true;
				blackGhostAnim.enabled = true;
			}
		}
	}
}
