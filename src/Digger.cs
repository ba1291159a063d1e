/*
 * Defines a plain block: a Main child is scaled to the given width and height and stood on
 * floorposition. Each touch adds one to the touch count and plays a random sound. The IBlock
 * members forward to the BlockBase methods.
 */
using UnityEngine;

public class Digger : BlockBase, IBlock
{

    /// <summary>
    /// Main holds the collider and the size scale; the root carries the position.
    /// </summary>
    private GameObject goMain;
    public Transform MainTransform;
    public Vector3 position;
    private GameObject Drawings;
    private SpriteRenderer DrawingsSR;

    // Use this for initialization
    void Awake()
    {
        // BlockBase setup runs first; Find throws here if there is no "Main" child.
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();

    }

    public void Initialize(float width, float height, int blockState)
    {
        // Components load before any scaling, so the gController used by touchMe is ready.
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        // blockState seeds the touch count, so a restored block resumes its earlier count.
        numberOfTouched = blockState;
    }

    public void SetPos(float x, float y)
    {
        transform.position = position = new Vector2(x, y);
        // Needs Initialize first, because the y offset is Main's height scale / 200; a height of
        // 100 puts its centre 0.5 units above floorposition.
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
    }

    public Vector3 GetSize()
    {
        // Returns the world size of the collider, which reflects the scale set in Initialize.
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

    /// <summary>
    /// Every contact counts and sounds the same way, whatever part was hit.
    /// </summary>
    public void touchMe(Collision2D coll)
    {
        numberOfTouched++;
        gController.soundManager.PlayRandomSound();
    }

    /// <summary>
    /// Explicit IBlock members below each call the BlockBase method with the same name.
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
