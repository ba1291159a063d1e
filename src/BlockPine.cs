/*
 * Sets up a block whose visible and colliding part is the child named "Log", scaled to a requested
 * size and resting on the floor height kept in BlockBase. Awake caches the child, its transform
 * and its collider. Initialize sizes the child and sets the touch count from blockState. SetPos
 * then places the root and re-aligns the child, so it reads the scale Initialize set and should
 * follow it. The IBlock members mostly hand off to BlockBase, while GetSize, GetGameObject and
 * GetTransform answer from the child.
 */
using UnityEngine;

public class BlockPine : BlockBase, IBlock
{
    public int height = 1;

    public Vector3 size;

    public float speedForce = 0.0001f, bounceEdgeHeight = 0.11f;
    private float maxScale;
    
    private float mfX;

    public Vector3 position;
    public Transform MainTransform;

    private GameObject goMain;

    private void Awake()
    {
        SetBasics();
        // transform.Find with a plain name searches direct children only, so a prefab without a
        // "Log" child makes .gameObject throw here.
        goMain = transform.Find("Log").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();
    }

    public void Initialize(float width, float height, int blockState)
    {
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        numberOfTouched = blockState;
    }
    public void SetPos(float x, float y)
    {
        position = transform.position = new Vector2(x, y);
        // The child keeps the root's new x, but its y becomes floorposition plus its y scale over
        // 200; for example, a y scale of 300 on floorposition 2 gives 3.5.
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
    }

    #region IBLOCK
    public Vector3 GetSize()
    {
        // Collider2D bounds are in world space, so this size includes the scale set in Initialize.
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
        // The collision argument is not read; each touch only raises the count by one and plays a
        // random sound.
        this.numberOfTouched++;
        gController.soundManager.PlayRandomSound();
    }
    #endregion

    #region IBLOCK
    /// <summary>
    /// These explicit IBlock members each forward to the BlockBase method of the same name.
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
    #endregion
    #region IBLOCKBASE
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
    #endregion
}
