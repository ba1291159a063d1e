/*
 * Sets up a block whose visible and colliding part is the child named "Main", scaled to a
 * requested size and resting on the BlockBase floor height. Awake caches the child and its
 * collider. Initialize loads components, scales the child and sets the touch count. SetPos then
 * places the root and re-aligns the child, so it should follow Initialize. The IBlock members
 * mostly pass straight to BlockBase.
 */
using UnityEngine;

public class ClimbBlock : BlockBase, IBlock
{
    public Vector3 position;
    private GameObject goMain;
    public Transform MainTransform;

    private void Awake()
    {
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();
    }

    public void Initialize(float width, float height, int blockState)
    {
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        // blockState becomes the touch count directly, replacing any earlier count.
        numberOfTouched = blockState;
    }
    public void SetPos(float x, float y)
    {
        position = transform.position = new Vector2(x, y);
        // The child keeps the root's new x, but its y is floorposition plus its y scale over 200;
        // for example, a y scale of 100 on floorposition 0 puts it at 0.5.
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + (goMain.transform.localScale.y / 200));
    }

    #region IBLOCK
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
        this.numberOfTouched++;
        // Each touch raises the count by one and plays a random sound; the collision is not read.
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
