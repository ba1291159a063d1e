/*
 * Defines a block with two scaled children, Main and "Floor", both stacked up from floorposition.
 * blockState selects how tall the Floor piece is. Touches only add to the count and play a sound.
 * Initialize sets the scales that SetPos reads, so Initialize must run first.
 */
using UnityEngine;

public class DeathBlock : BlockBase, IBlock
{

    private GameObject goMain;
    public Transform MainTransform;
    public Vector3 position;
    private GameObject Drawings;
    private GameObject Floor;
    private bool On;

    // Use this for initialization
    void Awake()
    {
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        // Floor is looked up before MainTransform is assigned; a missing child throws on
        // .gameObject.
        Floor = transform.Find("Floor").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();
    }

    public void Initialize(float width, float height, int blockState)
    {
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        numberOfTouched = blockState;

        // blockState 0 makes the Floor 200 high whatever the height given; 1 copies the block
        // height; any other value leaves the Floor scale as it already was.
        switch(numberOfTouched)
        {
            case 0:
                Floor.transform.localScale = new Vector2(width, 200);
                break;
            case 1:
                Floor.transform.localScale = new Vector2(width, height);
                break;

            default:
                break;
        }
    }

    public void SetPos(float x, float y)
    {
        transform.position = position = new Vector2(x, y);
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
        // Floor uses the same rule as Main, centre at floorposition plus scale / 200, so a Floor
        // height of 200 puts its centre 1 unit above floorposition.
        Floor.transform.position = new Vector2(goMain.transform.position.x, floorposition + Floor.transform.localScale.y / 200f);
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

    /// <summary>
    /// Every contact counts and sounds; unlike the column, nothing depends on which part was hit.
    /// </summary>
    public void touchMe(Collision2D coll)
    {
        numberOfTouched++;
        gController.soundManager.PlayRandomSound();        
    }

    /// <summary>
    /// From here, each explicit IBlock member just calls the matching BlockBase method.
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
