/*
 * Serves as a floor whose trigger ends the run: when an object named "BounceTrigger" enters while
 * the sun is alive, it schedules a scene reload and kills the sun. Its height is kept relative to
 * floorposition, directly or by a LeanTween ease.
 */
using UnityEngine;

public class DeathFloor : MonoBehaviour {

    private Sun sun;
    private Collider2D selfColl;
    private float floorposition;
    private GameController gameController;
    public float moveTime = 2;
    

	// Use this for initialization
	void Awake () {
        selfColl = GetComponent<Collider2D>();
    }

    void Start ()
    {
        sun = GameObject.Find("CircleSun").GetComponent<Sun>();
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Checking sun.alive keeps a second entry from scheduling another reload after the sun has
        // died.
        if(coll.gameObject.name == "BounceTrigger" && sun.alive)
        {            
            gameController.reloadScene(3f);
            sun.Die();
        }
    }

    /// <summary>
    /// Moves so the top edge ends height units above floorposition, easing out over moveTime
    /// seconds; size.y / 2 equals the extents used in InstantFix, so both reach the same target.
    /// </summary>
    public void Fix(float height)
    {
        LeanTween.moveY(this.gameObject, floorposition - selfColl.bounds.size.y / 2 + height, moveTime).setEase(LeanTweenType.easeOutQuad);
    }

    public void InstantFix(float height)
    {
        transform.position = new Vector3(transform.position.x, floorposition - selfColl.bounds.extents.y + height , transform.position.z);
    }

    /// <summary>
    /// Places the top edge of the collider exactly at fp; Fix and InstantFix use 0 until this has
    /// run.
    /// </summary>
    public void SetFloorPosition(float fp)
    {
        floorposition = fp;
        transform.position = new Vector3(transform.position.x, floorposition - selfColl.bounds.extents.y , transform.position.z);
    }

        
}
