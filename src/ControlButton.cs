/*
 * Hides its own GameObject on Start; Enable and Disable show or hide it later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlButton : MonoBehaviour
{

    void Start()
    {
        Disable();
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Enable()
    {
        gameObject.SetActive(true);
    }
}
