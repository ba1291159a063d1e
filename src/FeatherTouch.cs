/*
 * Forwards any 2D trigger entry to the Feather on the root object, which then tries to catch
 * itself.
 */
using UnityEngine;

public class FeatherTouch : MonoBehaviour
{
    private Feather FeatherSC;

    private void Start()
    {
        FeatherSC = transform.root.gameObject.GetComponent<Feather>();
    }


    private void OnTriggerEnter2D()
    {
        FeatherSC.CatchFeather();
    }
}
