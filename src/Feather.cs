/*
 * A collectible feather. Awake caches Main, its animator and collider, and a sibling particle
 * object. Start looks up the sun by name. When something enters the feather's trigger,
 * CatchFeather bursts particles at Main, lights the sun and hides Main, but only while the sun is
 * alive. Initialize re-enables Main for reuse.
 */
using UnityEngine;

public class Feather : BlockBase, IBlock
{
    private GameObject goMain;
    public int interval;
    private Animator animator;
    private GameObject Explosion;

    private GameObject sunRef;
    private Sun sunRefSC;
    private ParticleSystem FeatherParticlesPS;
    private Vector2 direction;

    // Use this for initialization
    private void Awake()
	{
        SetBasics();
		goMain = transform.Find("Main").gameObject;
        animator = goMain.GetComponent<Animator>();
		animator.cullingMode = AnimatorCullingMode.CullCompletely;
		selfColl = goMain.GetComponent<Collider2D> ();
        // FeatherParticles is a direct child of the root, like Main, so their local coordinates
        // share the same space.
        Explosion = transform.Find("FeatherParticles").gameObject;
        FeatherParticlesPS = Explosion.GetComponent<ParticleSystem>();
    }

    private void Start(){
        // The name lookup runs in Start, so CatchFeather fails if it is called before Start has
        // run.
        sunRef = GameObject.Find("CircleSun");
        sunRefSC = sunRef.GetComponent<Sun>();
    }

	public void Initialize(float width, float height, int blockState)
	{
		LoadComponents();
		// Re-shows Main, which CatchFeather hides.
		goMain.SetActive(true);
    }

	public override void SetScale(Vector2 scale)
	{
		// Both bounds are 175, so the scale is always (175, 175) and the scale argument is not
		// used.
		int randomScale = Random.Range (175, 175);

		goMain.transform.localScale = new Vector2(randomScale, randomScale);
	}
	public void CatchFeather()
	{
	    // If the sun is not alive, nothing happens and the feather stays visible.
	    if (sunRefSC.alive)
	    {
	        // Copies Main's local pose onto the particles, so the burst appears where the feather
	        // is.
	        Explosion.transform.localRotation = goMain.transform.localRotation;
	        Explosion.transform.localPosition = goMain.transform.localPosition;
	        FeatherParticlesPS.Play();
	        sunRefSC.LightSun();
	        // Hiding Main also turns off its trigger, so the same feather cannot be caught twice
	        // until Initialize runs.
	        goMain.SetActive(false);
	    }
	}

	public Vector3 GetSize()
	{
		return selfColl.bounds.size;
	}

	public Transform GetTransform()
	{
		return goMain.transform;
	}

	public GameObject GetGameObject()
	{
		return gameObject;
	}

	public void SetPos(float x, float y)
	{
		// The feather floats 3 units above the given point. Its animation starts at a random phase
		// so that feathers do not bob together.
		transform.position = new Vector2 (x, y + 3f);
        animator.Play("Feather", -1, Random.Range(0f, 1f));
    }


	/// <summary>
	/// Counts the hit without a sound, unlike the other blocks.
	/// </summary>
	public void touchMe(Collision2D coll)
	{
       	numberOfTouched++;
	}
	
	int IBlock.GetBlockWidth()
	{
		return GetBlockWidth();
	}
	
	Flag IBlock.GetFlag()
	{
		return GetFlag();
	}
	
	float IBlock.GetMoveRange()
	{
		return GetMoveRange();
	}
	
	Vector2 IBlock.GetPosition()
	{
		return GetPosition();
	}
	
	GameObject IBlock.GetRootGO()
	{
		return GetRootGO();
	}
	
	int IBlock.GetTouchCount()
	{
		return GetTouchCount();
	}
	
	void IBlock.SetTouchCount(int touchCountParam)
	{
		SetTouchCount(touchCountParam);
	}
	
	Collider2D IBlock.GetCollider()
	{
		return GetCollider();
	}
	
	void IBlock.SetFloorPosition(float fp)
	{
		SetFloorPosition(fp);
	}
	
	void IBlock.SetFlag(Flag f)
	{
		SetFlag(f);
	}
	
	void IBlock.SetType(string type)
	{
		SetType(type);
	}
	
	string IBlock.GetBlockType()
	{
		return GetBlockType();
	}
	
	bool IBlock.GetIsOccurrence()
	{
		return GetIsOccurrence();
	}
	
	bool IBlock.GetTouched()
	{
		return GetTouched();
	}
	
	void IBlock.SetTouched(bool isTouched)
	{
		SetTouched(isTouched);
	}
	
	void IBlock.SetIsOccurrence(bool isOcc)
	{
		SetIsOccurrence(isOcc);
	}
	
	void IBlock.SetMaxHeight(float y)
	{
		SetMaxHeight(y);
	}
	
	void IBlock.SetBlockWidth(int bWidth)
	{
		SetBlockWidth(bWidth);
	}
	
	void IBlock.SetMovementRange(float range)
	{
		SetMovementRange(range);
	}
	
	void IBlock.SetRotationSpeed(float rotateSpeed)
	{
		SetRotationSpeed(rotateSpeed);
	}
	
	void IBlock.IncTouchCount()
	{
		IncTouchCount();
	}
}
