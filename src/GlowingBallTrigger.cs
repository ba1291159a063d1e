/*
 * Relays each physics-step overlap of this trigger to the GlowingBall on the root object, which
 * pushes the ball away.
 */
using UnityEngine;

public class GlowingBallTrigger : MonoBehaviour
{
    GlowingBall GlowingBallSC;

    GameObject sunRef;

    void Start()
    {
        GlowingBallSC = transform.root.gameObject.GetComponent<GlowingBall>();
    }

    /// <summary>
    /// Runs every physics step while the overlap lasts, so the push repeats rather than firing
    /// once.
    /// </summary>
    void OnTriggerStay2D(Collider2D sun)
    {
        GlowingBallSC.SunHisIn(sun);
    }
}
