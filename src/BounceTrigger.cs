/*
 * Relays collision and trigger events from a child collider to the parent Sun. While the sun is
 * alive, it first checks for a deadly contact; on one, it shows the tutorial's first-death message
 * or reloads the scene after 3 s, then kills the sun.
 */
using UnityEngine;

public class BounceTrigger : MonoBehaviour
{
    private Sun sunLogic;
    private GameController gameController;

    void Start()
    {
        sunLogic = this.gameObject.transform.parent.GetComponent<Sun>();
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (sunLogic.alive)
        {
            bool sideHit = false;
            // Only the first contact counts. A normal with x of ±0.95 or more is nearly
            // horizontal, so (0.97, 0.24) is a side hit and (0.7, 0.7) is not.
            if (coll.contacts[0].normal.x >= 0.95f || coll.contacts[0].normal.x <= -0.95f)
            {
                sideHit = true;
            }
            // The dead layer always kills; the block layer kills only on a side hit. After a death
            // the return skips the normal collision handling.
            if (coll.gameObject.layer == GameController.LAYER_DEAD || (coll.gameObject.layer == GameController.LAYER_BLOCK && sideHit))
            {
                if (gameController.tutorial.CanShowFirstDeath())
                {
                    gameController.tutorial.ShowFirstDeathDelay();
                }
                else
                {
                    gameController.reloadScene(3f);
                }
                sunLogic.Die();
                return;
            }
        }

        sunLogic.OnCollisionEnter2D_root(coll);
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        sunLogic.OnCollisionExit2D_root(coll);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        sunLogic.OnTriggerEnter2D_root(coll);
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        sunLogic.OnTriggerExit2D_root(coll);
    }
}
