/*
 * Runs the in-game tutorial as text slides, children of one UI container, most of which pause the
 * game while shown. Game code calls Show* methods directly or through *Delay methods, which store
 * the slide in delayMethod and run it from a coroutine after a wait. Unforced calls show each
 * slide at most once until Reset, tracked by the *Done flags, and most also need isEnabled. Once
 * shown, a slide ignores HideBox until timer seconds pass in Update. HideBox then runs any pending
 * delayMethod, so one slide can chain the next. Slideshow mode instead forces every slide in a
 * fixed order, one per tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through the scene object named "tutorial", the same name
/// Start uses to find the root of the slide hierarchy.
/// </summary>
public class Tutorial : MonoBehaviour
{
    private GameController gameController;
    private GameObject TutorialUI;

    /// <summary>
    /// Both delegate types take the force flag the Show* methods take: true shows the slide
    /// whatever isEnabled and the done flags say, and leaves the flags unchanged.
    /// </summary>
    public delegate void DelayDelegate(bool force);
    public delegate void InstantDelegate(bool force);

    /// <summary>
    /// Gates unforced slides: when false, most Show* methods return unless forced, HideBox honours
    /// canHide, and Update stops moving positionTrigger.
    /// </summary>
    public bool isEnabled = false;
    /// <summary>
    /// Minimum seconds a slide stays up before HideBox accepts a close; ResetTimer copies it into
    /// timeLeft.
    /// </summary>
    public float timer = 5f;
    /// <summary>
    /// Countdown in unscaled seconds; it only matters while timerEnabled is true.
    /// </summary>
    private float timeLeft = 1f;
    private bool timerEnabled = false;
    /// <summary>
    /// The bird-control and power-flame slides set this false, and either hide method sets it back
    /// to true; HideBox checks it only when isEnabled is false.
    /// </summary>
    public bool canHide = true;
    /// <summary>
    /// World point recomputed every frame while enabled; nothing in this class reads it.
    /// </summary>
    public Vector2 positionTrigger;

    /// <summary>
    /// Counts first-ghost requests, so ShowFirstGhostDelay can choose between the first-ghost and
    /// light-up slides.
    /// </summary>
    private int ghostCount = 0;

    private Transform tutorialSunPolis;
    private Transform tutorialBounce;
    private Transform tutorialControls;
    private Transform tutorialCheckpoints;
    private Transform tutorialFirstGhost;
    private Transform tutorialFirstLight;
    private Transform tutorialFirstDeath;
    private Transform tutorialFirstDeathStop;
    public Transform tutorialPause;
    private Transform tutorialMissed;
    private Transform tutorialSeeFlag;
    private Transform tutorialLightUp;
    private Transform tutorialShowBirdControl;
    private Transform tutorialShowPowerFlame;
    private Transform tutorialContainer;
    /// <summary>
    /// Slide shown last; the hide methods deactivate it, and IsCurrentShowingSlide and Update
    /// compare against it. It is not cleared when hidden.
    /// </summary>
    public GameObject currentTextBox = null;

    /// <summary>
    /// Each flag is set only by an unforced show of its slide and cleared by Reset, so an unforced
    /// call shows that slide at most once per Reset.
    /// </summary>
    private bool controlsDone = false;
    private bool bounceDone = false;
    private bool firstGhostDone = false;
    private bool firstLightDone = false;
    private bool firstDeathDone = false;
    private bool firstDeathStopDone = false;
    private bool checkpointsDone = false;
    private bool pauseDone = false;
    private bool missedDone = false;
    private bool seeFlagDone = false;
    private bool lightUpDone = false;
    public bool birdControlDone = false;
    public bool powerFlameDone = false;

    /// <summary>
    /// Follow-up called with force false: coroutines from the *Delay methods call it when their
    /// wait ends, and HideBox calls it after closing a slide. PreShow, ShowPause and ShowIntro
    /// clear it, so a slide chains onward only if it reassigns it afterwards, as the first-death
    /// slides do.
    /// </summary>
    public Tutorial.DelayDelegate delayMethod;

    // SLIDESHOW
    private int slideshowIndex = 0;
    private bool slideshowEnabled = false;
    /// <summary>
    /// Filled in Start; StartSlideshow and Update index into it, so neither works before Start has
    /// run.
    /// </summary>
    private Tutorial.InstantDelegate[] slideshowItems;

    /// <summary>
    /// While true, Update does nothing at all; ShowIntro sets it and TutorialTextBox.OnAnimDone
    /// clears it.
    /// </summary>
    public bool blocked;

    /// <summary>
    /// Read only in Start, so SetClient has to be called before Start for the intro swap to happen.
    /// </summary>
    private bool isForClient;

    // Use this for initialization
    void Start()
    {
        // Both lookups go by scene object name and throw if either object is missing.
        gameController = GameObject.Find("GameController").GetComponent<GameController>();
        TutorialUI = GameObject.Find("tutorial");
        // Slides are bound by child position in the container, so reordering the hierarchy binds
        // the wrong slides. Indices 10 and 14 are not bound here, and 14 is used only for the
        // client intro below.
        tutorialContainer = TutorialUI.transform.GetChild(0);
        tutorialSunPolis = tutorialContainer.GetChild(0);
        tutorialBounce = tutorialContainer.GetChild(1);
        tutorialControls = tutorialContainer.GetChild(2);
        tutorialCheckpoints = tutorialContainer.GetChild(3);
        tutorialFirstGhost = tutorialContainer.GetChild(4);
        tutorialFirstLight = tutorialContainer.GetChild(5);
        tutorialFirstDeath = tutorialContainer.GetChild(6);
        tutorialPause = tutorialContainer.GetChild(7);
        tutorialFirstDeathStop = tutorialContainer.GetChild(8);
        tutorialMissed = tutorialContainer.GetChild(9);
        tutorialSeeFlag = tutorialContainer.GetChild(11);
        tutorialLightUp = tutorialContainer.GetChild(12);
        tutorialShowBirdControl = tutorialContainer.GetChild(13);
        tutorialShowPowerFlame = tutorialContainer.GetChild(15);

        
        // The client variant hides the default intro slide and swaps in child 14, so ShowIntro and
        // the later SetActive(false) calls act on that one instead.
        if (isForClient)
        {
            tutorialSunPolis.gameObject.SetActive(false);
            tutorialSunPolis = tutorialContainer.GetChild(14);
        }

        

        // Slideshow order; Update advances one entry per tap. Every entry is called with force
        // true, so the done flags are untouched.
        slideshowItems = new Tutorial.InstantDelegate[] {
            ShowControls,
            ShowBounce,
            ShowFirstDeathMain,
            ShowFirstDeathStopMain,
            ShowCheckpoints,

            ShowFirstGhostMain,
            ShowLightUp,
            ShowSeeFlag,
            ShowFirstLightMain,

            ShowMissed,
            ShowPause,
            ShowBirdControl,
            ShowPowerFlame
        };

        // Needs the slide fields above to be bound first.
        LoadTexts();
    }

    public void SetClient()
    {
        isForClient = true;
    }

    /// <summary>
    /// Each slide keeps its two text children at positions 1 and 2; child 0 is left as it is, and
    /// the intro slide gets no text here.
    /// </summary>
    private void LoadTexts()
    {
        tutorialBounce.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_bounce_1");
        tutorialBounce.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_bounce_2_no3dtouch");

        tutorialControls.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_controls_1");
        tutorialControls.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_controls_2");

        tutorialCheckpoints.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_checkpoints_1");
        tutorialCheckpoints.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_checkpoints_2");

        tutorialFirstLight.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_firstlight_1");
        tutorialFirstLight.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_firstlight_2");

        tutorialFirstGhost.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_firstghost_1");
        tutorialFirstGhost.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_firstghost_2");

        tutorialFirstDeath.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_firstdeath_1");
        tutorialFirstDeath.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_firstdeath_2");

        tutorialFirstDeathStop.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_firstdeathstop_1");
        tutorialFirstDeathStop.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_firstdeathstop_2");

        tutorialPause.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_pause_1");
        tutorialPause.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_pause_2");

        tutorialMissed.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_missed_1");
        tutorialMissed.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_missed_2");

        tutorialSeeFlag.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_see_flag_1");
        tutorialSeeFlag.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_see_flag_2");

        tutorialLightUp.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_light_up_1");
        tutorialLightUp.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_light_up_2");

        tutorialShowBirdControl.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_birdcontrol_1");
        tutorialShowBirdControl.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_birdcontrol_2");

        tutorialShowPowerFlame.GetChild(1).GetComponent<Text>().text = gameController.GetText("tuto_powerflame_1");
        tutorialShowPowerFlame.GetChild(2).GetComponent<Text>().text = gameController.GetText("tuto_powerflame_2_no3dtouch");
    }

    /// <summary>
    /// Clears progress, so every unforced slide can show again and the next ghost request counts as
    /// the first. The timer, canHide, blocked and the slideshow state are left as they are.
    /// </summary>
    public void Reset()
    {
        delayMethod = null;
        controlsDone = false;
        bounceDone = false;
        firstGhostDone = false;
        firstLightDone = false;
        firstDeathDone = false;
        firstDeathStopDone = false;
        checkpointsDone = false;
        pauseDone = false;
        missedDone = false;
        seeFlagDone = false;
        lightUpDone = false;
        birdControlDone = false;
        powerFlameDone = false;
        ghostCount = 0;
    }

    /// <summary>
    /// With timer at 5, HideBox refuses to close the slide for the next 5 unscaled seconds.
    /// </summary>
    private void ResetTimer()
    {
        timeLeft = timer;
        timerEnabled = true;
    }

    /// <summary>
    /// Calls the game controller's deletePlayerPrefsNO first, then shows entry 0, the controls
    /// slide, forced.
    /// </summary>
    public void StartSlideshow()
    {
        gameController.deletePlayerPrefsNO();

        slideshowEnabled = true;
        slideshowIndex = 0;
        slideshowItems[slideshowIndex](true);
    }


    /// <summary>
    /// Pattern shared by most Show* methods. Unless forced, return when disabled or already done.
    /// Otherwise pause and strip the HUD through PreShow, start the minimum-display timer, show the
    /// container and this slide, and record it as currentTextBox.
    /// </summary>
    public void ShowBounce(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !bounceDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialBounce.gameObject.SetActive(true);
            this.currentTextBox = tutorialBounce.gameObject;

            // A forced show leaves bounceDone alone, so a later unforced call still shows the
            // slide.
            if (!force)
            {
                bounceDone = true;
            }
        }
    }

    public void ShowPause(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        // Unlike PreShow, this hides only the score, so the rest of the HUD stays visible over the
        // pause slide.
        if (force || !pauseDone)
        {
            gameController.HideHudScore();
            this.delayMethod = null;
            gameController.PauseGame(true);
            gameController.soundManager.PlayTutoShowSlide();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialPause.gameObject.SetActive(true);
            this.currentTextBox = tutorialPause.gameObject;

            if (!force)
            {
                pauseDone = true;
            }

            // Turns the options button back on after ShowFirstLightMain turned it off.
            gameController.btnOptionsEnabled = true;
        }
    }

    /// <summary>
    /// Shared setup: hides the HUD, pauses the game, plays the slide sound and drops any queued
    /// follow-up.
    /// </summary>
    private void PreShow()
    {
        gameController.HideHudElements();
        gameController.PauseGame(true);
        gameController.soundManager.PlayTutoShowSlide();
        // Clearing here means the slide that was just queued does not run again when HideBox calls
        // delayMethod on close.
        this.delayMethod = null;
    }

    /// <summary>
    /// Shows the intro slide with no enable check and without pausing. ResetTimer starts the
    /// countdown, but blocked holds Update off, so the 5 s (with timer at 5) only begin once
    /// TutorialTextBox clears blocked.
    /// </summary>
    public void ShowIntro()
    {
        this.delayMethod = null;
        gameController.HideHudElements();
        ResetTimer();
        this.blocked = true;
        tutorialContainer.gameObject.SetActive(true);
        tutorialSunPolis.gameObject.SetActive(true);
        this.currentTextBox = tutorialSunPolis.gameObject;
    }

    public void ShowControls(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !controlsDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialControls.gameObject.SetActive(true);
            // Hides the intro slide in case it is still up; the other slides do the same.
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialControls.gameObject;

            if (!force)
            {
                controlsDone = true; 
            }            
        }
    }

    public void ShowCheckpoints(bool force)
    {
        // Unless forced, this needs bounceDone as well as isEnabled, so unforced, the checkpoints
        // slide never shows before the bounce slide has.
        if (!isEnabled || !bounceDone)
        {
            if (!force)
            {
                return;
            }            
        }

        if (force || !checkpointsDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialCheckpoints.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialCheckpoints.gameObject;

            if (!force)
            {
                checkpointsDone = true;
            }            
        }
    }

    /// <summary>
    /// Uses the box's own active flag, which both hide methods clear.
    /// </summary>
    public bool IsCurrentShowingSlide()
    {
        if (currentTextBox != null && currentTextBox.activeSelf)
        {
            return true;
        }

        return false;
    }

    public void ShowMissed(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !missedDone)
        {
            PreShow();
            // PreShow hid the whole HUD; this brings it back and then hides only the score.
            gameController.ShowHudElements();
            gameController.HideHudScore();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialMissed.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialMissed.gameObject;

            if (!force)
            {
                missedDone = true;
            }

            // One second later ShowPauseDelay queues the pause slide, which then waits until the
            // game is no longer hard paused.
            Invoke("ShowPauseDelay", 1f);
        }
    }

    public void ShowLightUp(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }
        if (force || !lightUpDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialLightUp.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialLightUp.gameObject;

            if (!force)
            {
                lightUpDone = true;
            }
        }
    }

    /// <summary>
    /// There is no isEnabled check, so unforced calls show this slide once per Reset even with the
    /// tutorial disabled.
    /// </summary>
    public void ShowBirdControl(bool force)
    {
        if (force || !birdControlDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialShowBirdControl.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialShowBirdControl.gameObject;
            // With canHide false and isEnabled false, HideBox cannot close this slide;
            // HideBoxForce still can.
            this.canHide = false;          

            if (!force)
            {
                birdControlDone = true;
            }
        }
    }

    /// <summary>
    /// 3 s delay. The slide comes from delayMethod when the wait ends, so a later *Delay call made
    /// before then replaces it.
    /// </summary>
    public void ShowBirdControlDelay()
    {
        this.delayMethod = ShowBirdControl;
        StartCoroutine(Show(3f));
    }

    public void ShowPowerFlame(bool force)
    {
        if (force || !powerFlameDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialShowPowerFlame.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialShowPowerFlame.gameObject;
            this.canHide = false;

            if (!force)
            {
                powerFlameDone = true;
            }
        }
    }

    /// <summary>
    /// Same as ShowBirdControlDelay, but for the power-flame slide.
    /// </summary>
    public void ShowBirdPowerFlameDelay()
    {
        this.delayMethod = ShowPowerFlame;
        StartCoroutine(Show(3f));
    }

    public void ShowSeeFlag(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !seeFlagDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialSeeFlag.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialSeeFlag.gameObject;

            if (!force)
            {
                seeFlagDone = true;
            }
        }
    }

    /// <summary>
    /// Polls once a second and calls delayMethod on the first check where the game is not hard
    /// paused; that first check comes after one second even if the game was never paused.
    /// </summary>
    IEnumerator ShowAsap()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if (!gameController.IsHardPaused())
            {
                if (this.delayMethod != null)
                {
                    this.delayMethod(false);
                }

                // Ends after one call, whether or not a follow-up was queued.
                break;
            }
        }
    }

    /// <summary>
    /// Reads delayMethod when the wait ends, not when the coroutine starts: the last assignment by
    /// then runs, and nothing runs if something cleared it.
    /// </summary>
    IEnumerator Show(float time)
    {
        yield return new WaitForSeconds(time);

        if (this.delayMethod != null)
        {
            this.delayMethod(false);
        }
    }

    public void ShowMissedDelay()
    {
        this.delayMethod = ShowMissed;
        StartCoroutine(Show(0.5f));
    }

    /// <summary>
    /// The first call queues the first-ghost slide, and each later call until Reset queues the
    /// light-up slide. Example: calls 1, 2 and 3 give ghost, light-up, light-up.
    /// </summary>
    public void ShowFirstGhostDelay()
    {
        if (ghostCount == 0) // first message ever
        {
            ghostCount++;
            this.delayMethod = ShowFirstGhostMain;
        }
        else
        {
            this.delayMethod = ShowLightUp;
        }

        StartCoroutine(Show(0.5f));
    }

    public void ShowPauseDelay()
    {
        this.delayMethod = ShowPause;

        StartCoroutine(ShowAsap());
    }

    private void ShowFirstGhostMain(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !firstGhostDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialFirstGhost.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialFirstGhost.gameObject;

            if (!force)
            {
                firstGhostDone = true;
            }
        }
    }

    public void ShowFirstLightDelay()
    {
        this.delayMethod = ShowFirstLightMain;
        StartCoroutine(Show(1f));
    }

    private void ShowFirstLightMain(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !firstLightDone)
        {
            PreShow();
            gameController.soundManager.PlayGameSound(gameController.soundManager.LevelChange[3], true);
            ResetTimer();
            gameController.ShowHudElements();
            // Turns the options button off; ShowPause turns it back on later in this chain.
            gameController.btnOptionsEnabled = false;
            gameController.HideHudScore();

            tutorialContainer.gameObject.SetActive(true);
            tutorialFirstLight.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialFirstLight.gameObject;

            if (!force)
            {
                firstLightDone = true;
            }
            
            // Queues the missed slide 0.5 s later, even on a forced show; that call is unforced,
            // so it still checks isEnabled and missedDone.
            ShowMissedDelay();
        }
    }

    /// <summary>
    /// Same test that ShowFirstDeathMain applies to unforced calls.
    /// </summary>
    public bool CanShowFirstDeath()
    {
        return isEnabled && !firstDeathDone;
    }

    public bool CanShowFirstDeathStop()
    {
        return isEnabled && !firstDeathStopDone;
    }

    public void ShowFirstDeathDelay()
    {
        this.delayMethod = ShowFirstDeathMain;
        StartCoroutine(Show(1.5f));
    }

    public void ShowFirstDeathStopDelay()
    {
        this.delayMethod = ShowFirstDeathStopMain;
        StartCoroutine(Show(1.5f));
    }

    public void ShowFirstDeathMain(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !firstDeathDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialFirstDeath.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialFirstDeath.gameObject;

            if (!force)
            {
                firstDeathDone = true;
            }

            // Set after PreShow, so closing this slide with HideBox runs ShowFirstDeathOnClose;
            // HideBoxForce does not run it.
            this.delayMethod = ShowFirstDeathOnClose;
        }
    }

    /// <summary>
    /// Clears the follow-up before calling reloadScene(3f), so a second HideBox does not call it
    /// again.
    /// </summary>
    public void ShowFirstDeathOnClose(bool force)
    {
        this.delayMethod = null;
        gameController.reloadScene(3f);
    }

    public void ShowFirstDeathStopMain(bool force)
    {
        if (!isEnabled && !force)
        {
            return;
        }

        if (force || !firstDeathStopDone)
        {
            PreShow();
            ResetTimer();
            tutorialContainer.gameObject.SetActive(true);
            tutorialFirstDeathStop.gameObject.SetActive(true);
            tutorialSunPolis.gameObject.SetActive(false);
            this.currentTextBox = tutorialFirstDeathStop.gameObject;

            if (!force)
            {
                firstDeathStopDone = true;
            }

            this.delayMethod = ShowFirstDeathOnClose;
        }
    }

    public void Launch()
    {
    }

    /// <summary>
    /// True until timer seconds after the latest ResetTimer, counted only while Update is not
    /// blocked.
    /// </summary>
    public bool IsTimerEnabled()
    {
        return timerEnabled;
    }

    /// <summary>
    /// Closes the slide at once. It ignores the timer and canHide and does not run delayMethod,
    /// which stays queued for the next HideBox.
    /// </summary>
    public void HideBoxForce()
    {
        canHide = true;
        gameController.PauseGame(false);
        gameController.ShowHudElements();

        if (currentTextBox != null)
        {
            currentTextBox.SetActive(false);
        }

        tutorialContainer.gameObject.SetActive(false);
    }

    /// <summary>
    /// Close requested by the player; runs the queued follow-up afterwards.
    /// </summary>
    public void HideBox()
    {
        // Still inside the minimum display time.
        if (timerEnabled)
        {
            return;
        }

        // canHide blocks a close only while the tutorial is disabled.
        if (!isEnabled && !canHide)
        {
            return;
        }

        canHide = true;
        gameController.PauseGame(false);
        gameController.ShowHudElements();

        if (currentTextBox != null)
        {
            currentTextBox.SetActive(false);
        }

        tutorialContainer.gameObject.SetActive(false);

        // Runs after the slide is hidden, so a follow-up that shows a new slide is not hidden
        // along with it. Example: after the first-death slide, this calls ShowFirstDeathOnClose.
        if (this.delayMethod != null)
        {
            this.delayMethod(false);            
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Blocked during the intro; this also stops the timer countdown and slideshow taps.
        if (blocked)
        {
            return;
        }

        // The power-flame slide closes itself once the player holds the mouse button while the
        // sun's extra force is on, bypassing the timer and canHide.
        if (currentTextBox == tutorialShowPowerFlame.gameObject && Input.GetMouseButton(0) && gameController.sun.ExtraForceIsOn())
        {
            this.HideBoxForce();
        }

        if (timerEnabled)
        {
            // Unscaled time, so a timeScale of 0 does not stop the countdown.
            timeLeft -= Time.unscaledDeltaTime;

            if (timeLeft <= 0f)
            {
                timerEnabled = false;
            }
        }

        if (isEnabled)
        {
            // Viewport point 95% across at the bottom edge, at a depth equal to the camera's
            // distance from z = 0; for a camera at z = -10 that depth is 10.
            positionTrigger = Camera.main.ViewportToWorldPoint(new Vector3(0.95f, 0, -Camera.main.transform.position.z));
        }

        // Each tap force-closes the current slide and forces the next one, skipping the timer. A
        // forced first-death slide still queues ShowFirstDeathOnClose, but HideBoxForce never runs
        // it.
        if (slideshowEnabled && Input.GetMouseButtonDown(0))
        {
            this.HideBoxForce();

            // With 13 entries, the tap on index 12 closes the last slide and ends the slideshow.
            if (slideshowIndex < slideshowItems.Length - 1)
            {
                slideshowIndex++;
                slideshowItems[slideshowIndex](true);
            }
            else
            {
                slideshowEnabled = false;
            }
        }
    }

    void WatchGO(Transform go)
    {
    }

    void TutoSteps(int steps)
    {
        switch (steps)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            default:
                break;
        }
    }
}
