/*
 * Builds a water block from two children, a "Water" body and a "WaterFloor" base, sized to one
 * width and both resting on the BlockBase floor height. Awake caches them and stores the floor
 * collider as the block's own collider. Initialize scales both children, calls LoadComponents to
 * cache the combined collider height that GetHeight returns, and fits the particle emitter box to
 * the water. SetPos places the root and re-aligns both children, so it belongs after Initialize.
 * The IBlock members mostly hand off to BlockBase.
 */
using UnityEngine;

public class BlockWater : BlockBase, IBlock
{
    public Vector3 size;
    private float maxScale;
    private float mfX;
    public Vector3 position;
    public int counterblack;
    public ParticleSystem WaterPS;
    public float speedForce = 0.0001f;
    private GameObject goFloor, goWater;
    public Transform MainTransform;
    private float height;
    private Collider2D waterColl, floorColl;

    private void Awake()
    {
        SetBasics();
        goWater = transform.Find("Water").gameObject;
        goFloor = transform.Find("WaterFloor").gameObject;
        waterColl = goWater.GetComponent<Collider2D>();
        floorColl = goFloor.GetComponent<Collider2D>();
        // The floor collider, not the water trigger, is stored as selfColl.
        this.selfColl = floorColl;
        MainTransform = goWater.transform;
        MainTransform = goWater.transform;
    }
    public override void LoadComponents()
    {
        // Height is the two colliders' heights added together and is cached before the base load.
        // It is refreshed only when this runs, so GetHeight reflects the scales set before the
        // last call.
        height = waterColl.bounds.size.y + floorColl.bounds.size.y;
        base.LoadComponents();
    }

    public void Initialize(float width, float height, int blockState)
    {
        goWater.transform.localScale = new Vector2(width, height);
        // Size comes from the water collider alone, taken before the floor is scaled, so GetSize
        // leaves out the floor.
        size = goWater.GetComponent<Collider2D>().bounds.size;

        // The float overload of Random.Range gives 1 to 10 inclusive, which is then capped at the
        // root's y scale.
        this.maxScale = Random.Range(1f, 10f);
        // The floor keeps a fixed y scale of 200 whatever height is requested.
        goFloor.transform.localScale = new Vector2(width, 200);
        LoadComponents();
        if (transform.localScale.y < this.maxScale)
        {
            this.maxScale = transform.localScale.y;
        }

        var shape = WaterPS.shape;
        // The emitter box is the water scale divided by 100; for example, a scale of 300 × 150
        // gives a 3 × 1.5 box.
        shape.box = new Vector2(goWater.transform.localScale.x / 100, goWater.transform.localScale.y / 100);
    }

    void Start()
    {
    }

    #region IBLOCK
    public Vector3 GetSize()
    {
        return size;
    }

    public override float GetHeight()
    {
        return height;
    }
    public GameObject GetGameObject()
    {
        // Unlike GetTransform, this returns the root object rather than the water child.
        return gameObject;
    }

    public void SetPos(float x, float y)
    {
        position = transform.position = new Vector2(x, y);
        // Each child's y becomes floorposition plus its y scale over 200, so the floor, at scale
        // 200, sits 1 above floorposition.
        goWater.transform.position = new Vector2(goWater.transform.position.x, floorposition + (goWater.transform.localScale.y / 200));
        goFloor.transform.position = new Vector2(goFloor.transform.position.x, floorposition + (goFloor.transform.localScale.y / 200));
    }

    public Transform GetTransform()
    {
        return MainTransform;
    }

    public void touchMe(Collision2D coll)
    {
        this.numberOfTouched++;
        gController.soundManager.PlayRandomSound();
        // Touching water plays the plus-one sound on top of the random one.
        gController.soundManager.PlayPlusOneSound();
    }
    #endregion

    #region IBLOCK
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
