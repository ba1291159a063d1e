/*
 * Fills the menu's button labels with localized strings from the game controller when the menu
 * starts. Each label is found as a "Text" child under a named button, so any missing child makes
 * Start throw before the remaining labels are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeleteProgression : MonoBehaviour {
    private GameController gc;

    private Text deleteProg;
    private Text replay;
    private Text quit;
    private Text continu;
    private Text watchTuto;
    private Text music;
    private Text sounds;
    private Text leaderboards;
    private Text restore;
    private Text gainSun;
    	
    protected void Start()
    {
        // The GameController must exist under that exact name, or the GetComponent call throws.
        gc = GameObject.Find("GameController").GetComponent<GameController>();
        deleteProg = transform.Find("DeleteProg").Find("Text").GetComponent<Text>();
        replay = transform.Find("Replay").Find("ReplayText").GetComponent<Text>();
        quit = transform.Find("Quit").Find("Text").GetComponent<Text>();
        continu = transform.Find("Continu").Find("Text").GetComponent<Text>();
        watchTuto = transform.Find("Tuto").Find("Text").GetComponent<Text>();
        music = transform.Find("Music").Find("Text").GetComponent<Text>();
        sounds = transform.Find("Sounds").Find("Text").GetComponent<Text>();
        leaderboards = transform.Find("LeaderBoards").Find("Text").GetComponent<Text>();
        restore = transform.Find("Restore").Find("Text").GetComponent<Text>();
        gainSun = transform.Find("GainSun").Find("Text").GetComponent<Text>();

        deleteProg.text = gc.GetText("menu_restart");
        quit.text = gc.GetText("menu_quit");
        // The "Replay" button shows the "menu_previous" text, and "Continu" shows "menu_continue".
        replay.text = gc.GetText("menu_previous");
        continu.text = gc.GetText("menu_continue");
        music.text = gc.GetText("menu_music");
        sounds.text = gc.GetText("menu_sounds");
        watchTuto.text = gc.GetText("menu_watch_tuto");
        leaderboards.text = gc.GetText("menu_leaderboards");
        restore.text = gc.GetText("menu_restore");
        gainSun.text = gc.GetText("menu_video_gain_sun");
    }

    /// <summary>
    /// Erases every key stored in PlayerPrefs, including everything saved through it.
    /// </summary>
    void delete()
    {
        PlayerPrefs.DeleteAll();
    }	
}
