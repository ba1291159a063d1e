/*
 * Ends the intro slide: OnAnimDone force-closes the tutorial's current slide, deactivates this
 * object, clears Tutorial.blocked so Tutorial.Update runs again, then notifies the game
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TutorialTextBox : MonoBehaviour, IPointerDownHandler
{
    public Tutorial tutorial;

    Text text;
    GameController gc;

    // Use this for initialization
    void Awake()
    {
        this.gc = GameObject.Find("GameController").GetComponent<GameController>();
    }

    void Start()
    {
        text = GetComponent<Text>();
        tutorial = GameObject.Find("tutorial").GetComponent<Tutorial>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnAnimDone()
    {
        tutorial.HideBoxForce();
        this.gameObject.SetActive(false);
        tutorial.blocked = false;
        gc.OnIntroDone();
    }

    /// <summary>
    /// text is set only in Start, so this needs Start to have run.
    /// </summary>
    public void SetText(string txt)
    {
        text.text = txt;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
