using UnityEngine;

/// <summary>
/// Block that pushes the ball away while the ball stays inside its trigger.
/// </summary>
public class GlowingBall : BlockBase, IBlock
{
    public int interval = 0;

    Animator animator;
    GameObject goMain;
    GameObject Explosion;
    ParticleSystem ExplosionPS;

    GameObject sunRef;
    public Rigidbody2D rb;
    Vector2 direction;
    
    /// <summary>
    /// Push strength for each physics step; it is negated when applied, so the ball is pushed away.
    /// </summary>
    int force = 40;
    
    void Awake()
    {
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        selfColl = goMain.GetComponent<Collider2D>();
        animator = goMain.GetComponent<Animator>();
        // The animation stops entirely while off-screen.
        animator.cullingMode = AnimatorCullingMode.CullCompletely;
        
        Explosion = transform.Find("Main/Explosion").gameObject;
        ExplosionPS = Explosion.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Looks up the ball in Start rather than Awake, so an object named "CircleSun" must exist by
    /// then or the next line throws.
    /// </summary>
    void Start()
    {
        sunRef = GameObject.Find("CircleSun");
        rb = sunRef.GetComponent<Rigidbody2D>();
    }
    
    public void Initialize(float width, float height, int blockState)
    {
        LoadComponents();
    }

    /// <summary>
    /// Uses only scale.x for both axes, so the block stays round; for example 50 gives 0.5.
    /// </summary>
    public override void SetScale(Vector2 scale)
    {
        goMain.transform.localScale = new Vector2(scale.x / 100, scale.x / 100);
    }
    
    /// <summary>
    /// Called every physics step while the ball overlaps, so the push builds up over time; the
    /// collider argument is not used.
    /// </summary>
    public void SunHisIn(Collider2D coll)
    {
        // Unit vector from the ball to this block; multiplied by -force, the push points away
        // from the block.
        direction = (transform.position - sunRef.transform.position).normalized;
        rb.AddForce(direction * -force);
    }

    public void Exit(Collider2D coll)
    {
        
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
        transform.position = new Vector2(x, y);
        // Starts the animation at a random point so neighbouring blocks do not pulse in step.
        animator.Play("GlowingBall", -1, Random.Range(0.0f, 1.0f));
    }

    public void touchMe(Collision2D coll)
    {  
        numberOfTouched++;
        gController.soundManager.PlayRandomSound();
        ExplosionPS.Play();
    }
    
    // ReSharper disable once RedundantOverridenMember
    int IBlock.GetBlockWidth()
    {
        return GetBlockWidth();
    }
    
    // ReSharper disable once RedundantOverridenMember
    Flag IBlock.GetFlag()
    {
        return GetFlag();
    }
    
    // ReSharper disable once RedundantOverridenMember
    float IBlock.GetMoveRange()
    {
        return GetMoveRange();
    }
    
    // ReSharper disable once RedundantOverridenMember
    Vector2 IBlock.GetPosition()
    {
        return GetPosition();
    }
    
    // ReSharper disable once RedundantOverridenMember
    GameObject IBlock.GetRootGO()
    {
        return GetRootGO();
    }
    
    // ReSharper disable once RedundantOverridenMember
    int IBlock.GetTouchCount()
    {
        return GetTouchCount();
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetTouchCount(int touchCountParam)
    {
        SetTouchCount(touchCountParam);
    }
    
    // ReSharper disable once RedundantOverridenMember
    Collider2D IBlock.GetCollider()
    {
        return GetCollider();
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetFloorPosition(float fp)
    {
        SetFloorPosition(fp);
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetFlag(Flag f)
    {
        SetFlag(f);
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetType(string type)
    {
        SetType(type);
    }
    
    // ReSharper disable once RedundantOverridenMember
    string IBlock.GetBlockType()
    {
        return GetBlockType();
    }
    
    // ReSharper disable once RedundantOverridenMember
    bool IBlock.GetIsOccurrence()
    {
        return GetIsOccurrence();
    }
    
    // ReSharper disable once RedundantOverridenMember
    bool IBlock.GetTouched()
    {
        return GetTouched();
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetTouched(bool isTouched)
    {
        SetTouched(isTouched);
    }
        
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetIsOccurrence(bool isOcc)
    {
        SetIsOccurrence(isOcc);
    }
    
    // ReSharper disable once RedundantOverridenMember
    void IBlock.SetMaxHeight(float y)
    {
        SetMaxHeight(y);
    }
    
    // ReSharper disable once RedundantOverridenMember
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
