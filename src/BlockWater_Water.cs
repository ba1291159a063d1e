/*
 * Slows anything inside the water trigger, sinks the water object while the sun is alive, and
 * starts or stops the water sound through the parent block's controller.
 */
using UnityEngine;

public class BlockWater_Water : MonoBehaviour
{
    public float waterSlow = 0.45f;
    public float deathTime = 1f;
    private Sun sun;
    private GameObject goWater;
    private BlockBase parentBlock;
    private bool SoundWater;

    public BlockWater_Water()
    {
    }

    void Awake()
    {
        parentBlock = transform.root.gameObject.GetComponent<BlockBase>();
        SoundWater = false;
    }

    void Start()
    {
        sun = GameObject.Find("CircleSun").GetComponent<Sun>();
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        // Velocity is scaled, not reduced by a fixed step: at 0.45 and a 0.02 s fixed step, each
        // stay call keeps 0.9% of it.
        coll.attachedRigidbody.velocity *= (waterSlow * Time.fixedDeltaTime);
        if (sun.alive)
        {
            if (sun.bigFlamePsOn)
            {
                // The water sinks at 4 units per second while the big flame is on, and at 1
                // otherwise.
                transform.position = new Vector2(transform.position.x, transform.position.y - (4f * Time.fixedDeltaTime));
            }
            else
            {
                transform.position = new Vector2(transform.position.x, transform.position.y - (1f * Time.fixedDeltaTime));
            }
            if (!parentBlock.gController.soundManager.WaterAS.isPlaying)
            {
                parentBlock.gController.soundManager.PlayWater();
                SoundWater = true;
            }
        }
        else
        {
            SoundWater = false;
            parentBlock.gController.soundManager.StopWater();
        }

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // SoundWater records that this script started the sound, so leaving stops it only in that
        // case.
        if (SoundWater)
        {
            parentBlock.gController.soundManager.StopWater();
            SoundWater = false;
        }
    }
}
