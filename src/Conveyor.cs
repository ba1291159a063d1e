/*
 * Defines a conveyor block whose Main child is scaled from a width and height, stands on
 * floorposition, and holds three "Top" pieces. Initialize picks the layer and colour of those
 * pieces from the controller's flag count, so the same block looks and collides differently later
 * in the game. Each touch adds to the touch count and plays a random sound. During the tutorial, a
 * touch can also call ShowPowerFlame. As in the other blocks, Initialize must come before SetPos,
 * because SetPos reads Main's height scale.
 */
using UnityEngine;

public class Conveyor : BlockBase, IBlock
{
    private GameObject goMain;
    public Transform MainTransform;
    public Vector3 position;
    private GameObject Theet1;
    private GameObject Theet2;
    private GameObject Theet3;
    private SpriteRenderer Theet1SR;
    private SpriteRenderer Theet2SR;
    private SpriteRenderer Theet3SR;
    /// <summary>
    /// Main child: it holds the collider, takes the size scale and parents the three top pieces.
    /// </summary>
    private bool On;
    /// <summary>
    /// Layer index of "Block", looked up once in Awake and reused whenever the flag count reaches
    /// 10.
    /// </summary>
    private int StartLayer;

	// Use this for initialization
	void Awake ()
    {
        // BlockBase setup runs before the child lookups, which throw if a named child is absent.
        SetBasics();
        goMain = transform.Find("Main").gameObject;
        MainTransform = goMain.transform;
        selfColl = goMain.GetComponent<Collider2D>();
        Theet1 = transform.Find("Main/Top (1)").gameObject;
        Theet2 = transform.Find("Main/Top (2)").gameObject;
        Theet3 = transform.Find("Main/Top (3)").gameObject;
        Theet1SR = Theet1.GetComponent<SpriteRenderer>();
        Theet2SR = Theet2.GetComponent<SpriteRenderer>();
        Theet3SR = Theet3.GetComponent<SpriteRenderer>();
        StartLayer = LayerMask.NameToLayer("Block");
    }

    /// <summary>
    /// blockState becomes the starting touch count, so a restored block keeps its earlier count.
    /// </summary>
    public void Initialize(float width, float height,int blockState)
    {
        LoadComponents();
        goMain.transform.localScale = new Vector2(width, height);
        numberOfTouched = blockState;
        
        // The flag count picks the state of the tops: 9 gives the Default layer with white
        // sprites, and 10 or more gives the Block layer with black sprites.
        if(gController.flagCount < 10)
        {
            Theet1.layer = LayerMask.NameToLayer("Default");
            Theet1SR.color = Color.white;
            Theet2.layer = LayerMask.NameToLayer("Default");
            Theet2SR.color = Color.white;
            Theet3.layer = LayerMask.NameToLayer("Default");
            Theet3SR.color = Color.white;
        }
        else
        {
            Theet1.layer = StartLayer;
            Theet1SR.color = Color.black;
            Theet2.layer = StartLayer;
            Theet2SR.color = Color.black;
            Theet3.layer = StartLayer;
            Theet3SR.color = Color.black;
        }
    }

    public void SetPos(float x, float y)
    {
        transform.position = position = new Vector2(x, y);
        // Main keeps the root's x and sits with its centre at floorposition plus height scale /
        // 200; a height of 300 gives 1.5 units.
        goMain.transform.position = new Vector2(goMain.transform.position.x, floorposition + goMain.transform.localScale.y / 200);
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

        // The tutorial is optional; the nested check avoids a null access when it is absent.
        if (gController.tutorial != null)
            if (gController.tutorial.powerFlameDone == false && GetRootGO().name == "Conveyor(Clone)")
                gController.tutorial.ShowPowerFlame(false);
    }

    /// <summary>
    /// Explicit IBlock members below each forward to the BlockBase method of the same name.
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
