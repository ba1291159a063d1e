/*
 * Defines a block that, unlike the floor-standing blocks, is placed at the exact point given and
 * sized only through SetScale. Initialize records the requested size and recentres Main on the
 * root, but does not scale it. SetScale makes Main square from the x value alone. Touches do
 * nothing.
 */
using UnityEngine;

public class DisturbingDiamond : BlockBase, IBlock {
    private GameObject goMain;
    public Transform MainTransform;
    public Vector3 position;
    private Vector2 originalSize;

    void Awake()
    {
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        // No MainTransform is set here; GetTransform reads goMain.transform directly.
        selfColl = goMain.GetComponent<Collider2D>();
    }

    /// <summary>
    /// blockState is not applied, so the touch count keeps whatever value BlockBase gives it.
    /// </summary>
    public void Initialize(float width, float height, int blockState)
    {
        LoadComponents();
        originalSize = new Vector2(width, height);
        // Centres Main on the root, so SetPos on the root moves the whole diamond.
        goMain.transform.localPosition = new Vector2(0, 0);        
    }
  

    public override void SetScale(Vector2 scale)
    {
        // Only scale.x is used, reduced by 10% in both axes; a scale of (2, 5) becomes (1.8, 1.8).
        goMain.transform.localScale = new Vector2(scale.x * 0.9f, scale.x * 0.9f);
    }

    public Vector3 GetSize()
    {
        return selfColl.bounds.size;
    }

    public Transform GetTransform()
    {
        return goMain.transform;
    }

    /// <summary>
    /// Returns the root, while GetTransform returns Main's transform.
    /// </summary>
    public GameObject GetGameObject()
    {
        return gameObject;
    }

    public void SetPos(float x, float y)
    {
        // No floorposition offset is applied; the diamond sits at the given point.
        transform.position = new Vector2(x, y);        
    }

    /// <summary>
    /// A contact changes nothing: no count and no sound.
    /// </summary>
    public void touchMe(Collision2D coll)
    {

    }
    

    /// <summary>
    /// Each explicit IBlock member from here on forwards to the BlockBase method of the same name.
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
