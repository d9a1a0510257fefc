/*
 * Runs one level's flow as a per-frame state machine driven by three static flags: ispause,
 * isgameover and isgmeclear. Escape, pausebutton and pausebtn.pause set ispause, and this script
 * sets isgmeclear when no objects tagged "enemy" remain. Each Update checks the flags in the order
 * pause, game over, clear. Each of those branches hides the HUD and player, freezes time, pauses
 * audio, shows its panel and shows one ad. The public button handlers undo that freeze or load
 * another scene, and Start resets everything for a fresh level.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamecontroler : MonoBehaviour
{

    public GameObject gameover;
    public GameObject gameclear;
    public GameObject gamepause;

    public GameObject targettex;

    public GameObject[] objects;
    public Text targettxt;

    public GameObject playerr;
    public int totlenemy;




    public GameObject ui;
    public GameObject ui2freak;
    public GameObject player;
    public GameObject ui3;
    public GameObject freakcontroller;
    bool overad;
    bool sucad;
    bool pausead;

    /// <summary>
    /// The flags are static, so they outlive scene loads; Start clears them so a new level does not
    /// open paused or finished.
    /// </summary>
    public static bool ispause;
    public static bool isgameover;
    public static bool isgmeclear;

    void Start()
    {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        targettext();

        player.SetActive(true);


        gameover.SetActive(false);
        gameclear.SetActive(false);
        gamepause.SetActive(false);



        ispause = false;
        isgameover = false;
        isgmeclear = false;
        ui.SetActive(true);
        ui3.SetActive(true);
        ui2freak.SetActive(true);

        Time.timeScale = 1;
        // Each ad guard starts true and is cleared after its first ad, so a branch that repeats
        // every frame shows its ad at most once per scene load.
        overad = true;
        pausead = true;
        sucad = true;
        AudioListener.pause = false;
    }



    void Update()
    {
        targettext();
        // Follows the menu's mute switch. The pause, game-over and clear blocks below still force
        // the listener paused in the same frame.
        if (menucontroler.ismuted == true)
        {


            AudioListener.pause = true;
        }
        if (menucontroler.ismuted == false)
        {


            AudioListener.pause = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ispause = true;
        }
        objects = GameObject.FindGameObjectsWithTag("enemy");
        // Clearing depends only on the tagged-enemy count, so a level with no "enemy" objects is
        // cleared on its first Update.
        if (objects.Length == 0)
        {
            isgmeclear = true;
        }
        if (ispause == true)
        {
            freakcontroller.SetActive(false);
            ui3.SetActive(false);
            Time.timeScale = 0;

            player.SetActive(false);
            AudioListener.pause = true;
            if (pausead == true)
            {
                ConsoliAds.Instance.ShowAd(AdType.OnPause);
                pausead = false;
            }
            ui.SetActive(false);
            ui2freak.SetActive(false);

            targettex.SetActive(false);

            gamepause.SetActive(true);
        }
        else
        {
            gamepause.SetActive(false);
        }
        // Game over clears isgmeclear before the clear check, so while isgameover stays true it
        // wins even if the last enemy is gone in the same frame.
        if (isgameover == true)
        {
            freakcontroller.SetActive(false);
            AudioListener.pause = true;
            isgmeclear = false;

            targettex.SetActive(false);
            ui3.SetActive(false);
            ispause = false;

            player.SetActive(false);


            if (overad == true)
            {
                ConsoliAds.Instance.ShowAd(AdType.LevelFailedComplete);
                overad = false;
            }



            ui.SetActive(false);
            ui2freak.SetActive(false);
            Time.timeScale = 0;

            gameover.SetActive(true);
        }


        if (isgmeclear == true)
        {
            freakcontroller.SetActive(false);
            string levelName = Application.loadedLevelName;
            print(levelName);
            // The completion flag is stored under the scene name; levelselection reads keys
            // "level1" to "level7", so a scene must carry one of those names to unlock the next
            // button.
            PlayerPrefs.SetInt(levelName, 1);
            AudioListener.pause = true;
            ispause = false;

            isgameover = false;
            ui3.SetActive(false);
            targettex.SetActive(false);
            player.SetActive(false);

            if (sucad == true)
            {
                // Failure and clear use the same ad type but separate guards, so each outcome can
                // show its own ad once.
                ConsoliAds.Instance.ShowAd(AdType.LevelFailedComplete);
                sucad = false;
            }


            ui.SetActive(false);
            ui2freak.SetActive(false);
            Time.timeScale = 0;

            gameclear.SetActive(true);
        }

    }
    public void gotmenu()
    {
        // timeScale and AudioListener.pause are global and survive LoadLevel, so they are restored
        // here or the menu would load frozen and silent.
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel(0);
        ConsoliAds.Instance.ShowAd(AdType.Menu);
    }
    public void gotEXPERT()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }
    public void retrygame()
    {
        freakcontroller.SetActive(true);
        ui3.SetActive(true);

        player.SetActive(true);

        AudioListener.pause = false;


        ui.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale = 1;
        // Reloading the current build index creates a fresh controller, whose Start resets the
        // static flags and ad guards.
        Application.LoadLevel(Application.loadedLevel);

    }
    public void resumegame()
    {
        freakcontroller.SetActive(true);
        AudioListener.pause = false;
        ui3.SetActive(true);

        ui.SetActive(true);
        ui2freak.SetActive(true);
        gamepause.SetActive(false);
        Time.timeScale = 1;

        ispause = false;

        player.SetActive(true);
        targettex.SetActive(true);
    }
    public void gotnext()
    {
        freakcontroller.SetActive(true);
        AudioListener.pause = false;
        ui.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale = 1;
        // Loads the scene that follows the current one in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void pausebutton()
    {

        // The listener is unpaused here, but the next Update sees ispause and pauses it again.
        AudioListener.pause = false;
        ispause = true;
    }

    /// <summary>
    /// Shows the kill count as totlenemy minus the live enemies. For example, totlenemy 10 with 3
    /// enemies left displays "7". totlenemy comes from the inspector and must match the level's
    /// enemy count.
    /// </summary>
    void targettext()
    {
        objects = GameObject.FindGameObjectsWithTag("enemy");

        targettxt.text = (totlenemy - objects.Length).ToString();
    }
}
