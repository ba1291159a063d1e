/*
 * A flag marker attached to a block, showing a text label. SetParent must come first: it parents
 * the flag, keeps its size and caches the block's collider. Initialize and LateUpdate then place
 * it above the block or report tutorial events. LateUpdate does nothing until a parent is set.
 */
using UnityEngine;
using UnityEngine.UI;



public class Flag : MonoBehaviour
{
    public float baseOffset = 1f;

	private IBlock parentBlock;
	private GameObject parentGo;
	private Collider2D blockColl;
    private SpriteRenderer sRender;
    private Text textBox;
	public float height;
    private int level;

	public GameObject sunGo;

	public GameController gameController;

	private SpriteRenderer sr;
	private Animator flagAnim;


	void Awake()
	{
        // The label is the Text on the first grandchild.
        textBox = transform.GetChild(0).GetChild(0).GetComponent<Text>();
		flagAnim = this.GetComponent<Animator>();

		sr = this.GetComponent<SpriteRenderer>();
		// The height is read once from the sprite bounds in Awake.
		height = sr.bounds.size.y;

        sunGo = GameObject.Find("CircleSun");
    }

    public void SetLevel(int paramLevel)
    {
        level = paramLevel;
    }

    public int GetLevel()
    {
        return level;
    }

	public void PlayLight(){
		flagAnim.Play("GlowingLight",-1,0);
	}

	public void PlayLightStart(){
		flagAnim.Play("FlagOnStart",-1,0);
	}

	public void Initialize()
	{
		flagAnim.Play("Flag",-1,0);
		// With a parent, the flag sits at the collider's top plus baseOffset. Half a 4-unit-tall
		// collider plus offset 1 puts it 3 above the parent's centre.
		if (parentGo)
		{
			transform.position = new Vector2 (parentGo.transform.position.x, parentGo.transform.position.y + blockColl.bounds.size.y /2 + baseOffset);
		}
	}

	void LateUpdate(){
		if (!parentGo)
			return;
		if (gameController.tutorial.isEnabled)
		{
			// A missed flag is one whose block's right edge has passed left of the sun. This check
			// runs first and returns early, so ShowSeeFlag is skipped for that frame.
			if (parentGo.transform.position.x + blockColl.bounds.size.x/2 < sunGo.transform.position.x ){
				gameController.tutorial.ShowMissed(false);
				return;
			}

			
			// Otherwise, the see-flag hint fires once the flag's x is left of the tutorial
			// trigger.
			if (this.transform.position.x < gameController.tutorial.positionTrigger.x ){
				gameController.tutorial.ShowSeeFlag(false);
				return;
			}

		}
	}

	public void SetText(string txt)
	{
		textBox.text = txt;
	}

	public IBlock GetParent()
	{
		return parentBlock;
	}

	public void SetParent(IBlock parent)
	{
		parentBlock = parent;
		// For most blocks this returns Main rather than the root, so the flag follows Main's
		// scale.
		parentGo = parent.GetGameObject ();
		transform.parent = parentGo.transform;
		// Dividing by the parent's scale keeps the flag's world size. A flag scaled 1 on a parent
		// scaled 100 gets a local scale of 0.01.
		transform.localScale = new Vector3 (transform.localScale.x / parentGo.transform.localScale.x, transform.localScale.y / parentGo.transform.localScale.y, 0); 
		transform.localPosition = new Vector3 (0f, 20f, 0f);
		// This collider's bounds place the flag in Initialize and drive the LateUpdate checks.
		blockColl = parentBlock.GetCollider ();
	}


}
