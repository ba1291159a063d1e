/*
 * Defines a column block that scales, positions and animates a child "Main" object and reacts to
 * collisions on it. Awake caches the children it needs. Initialize sizes Main and the "Drawings"
 * child, then starts the animation at a random point. SetPos places the root and rests Main on
 * floorposition. Initialize must run before SetPos, because SetPos reads Main's scale. touchMe
 * counts every hit, and lights the column once when its switch child is struck.
 */
using UnityEngine;

public class Column : BlockBase, IBlock
{
    /// <summary>
    /// Child that carries the collider and receives the width and height scale; the root only
    /// carries the position.
    /// </summary>
    private GameObject goMain;
    public Transform MainTransform;
    /// <summary>
    /// Copy of the last position passed to SetPos.
    /// </summary>
    public Vector3 position;
    private GameObject Drawings;
    private Transform childSwitch;
    /// <summary>
    /// Set once the switch child has been hit; Initialize clears it.
    /// </summary>
    private bool LightOn;
    private Animator animator;

    void Awake ()
    {
        // Runs the BlockBase setup before any child lookups.
        SetBasics();
        // Transform.Find returns null for a missing child, so a missing "Main" makes the
        // .gameObject access throw here.
        goMain = transform.Find("Main").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();
        animator = transform.GetComponent<Animator>();
        // The collision target that touchMe compares against to decide whether to light the
        // column.
        childSwitch = transform.Find("Main/Column");
        Drawings = transform.Find("Drawings").gameObject;
    }

    public void Initialize(float width, float height , int blockState)
    {
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        numberOfTouched = blockState;
        // A random start time between 0 and 1 through the clip, so several columns do not animate
        // in step.
        animator.Play("Column", -1 , Random.Range(0f, 1f) );
        LightOn = false;
        // Drawings scale follows only the width, in both axes; for example, width 250 gives 250 *
        // 80 / 10000 = 2 on both axes.
        Drawings.transform.localScale = new Vector2(goMain.transform.localScale.x * 80f / 10000f , goMain.transform.localScale.x * 80f / 10000f);
    }

    public void SetPos(float x, float y)
    {
        transform.position = position = new Vector2(x, y);
        // Keeps Main's x, which follows the root moved above, and sets its y from whatever
        // floorposition holds now; a height scale of 400 puts the centre 4/... 400 / 200 = 2 units
        // above floorposition.
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
        Drawings.transform.position = goMain.transform.position;
    }

    public Vector3 GetSize()
    {
        return selfColl.bounds.size;
    }

    public GameObject GetGameObject()
    {
        return goMain;
    }

    public Transform GetTransform()
    {
        return MainTransform;
    }
        
    public void touchMe(Collision2D coll)
    {
        numberOfTouched++;
        gController.soundManager.PlayRandomSound();
        // Only a hit on the switch child while the light is off triggers this, so the level-change
        // sound and the stop animation play once per Initialize.
        if(coll.transform == childSwitch && !LightOn)
        {
            gController.soundManager.PlayGameSound(gController.soundManager.LevelChange[0], true);
            animator.Play("ColumnStop", -1, 0 );
            LightOn = true;
        }
    }

    /// <summary>
    /// Each explicit IBlock member from here on forwards to the BlockBase method of the same name,
    /// so code holding an IBlock reaches the shared base logic.
    /// </summary>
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
