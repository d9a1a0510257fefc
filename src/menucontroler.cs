/*
 * Runs the main menu. It switches among the menu, exit and help panels, plays a click sound on a
 * throwaway object for each button, and loads build index 7 on play. Sound is controlled through
 * the static ismuted flag: this Update and gamecontroler both copy it into AudioListener.pause
 * every frame.
 */
using UnityEngine;

public class menucontroler : MonoBehaviour
{
    public GameObject exitbox;
    public GameObject menubox;
    public GameObject help;
    /// <summary>
    /// ismuted is static so it outlives the menu scene, and gamecontroler reads it every frame.
    /// </summary>
    public static bool ismuted;
    public AudioClip crash1;
    /// <summary>
    /// issetting is true only while the settings view is open; settings sets it, and exit, back and
    /// the Escape handler clear it.
    /// </summary>
    bool issetting = false;
    bool ismenu;
    bool isexit;
    GameObject go;



    void Start()
    {
        exitbox.SetActive(false);
        menubox.SetActive(false);
        issetting = false;
        ismenu = true;
        isexit = false;

        //Ad
        ConsoliAds.Instance.ShowBanner();

    }

    void Update()
    {
        // From settings, Escape brings back the menu box. Otherwise it opens the exit box. Because
        // ismenu is set in Start and never cleared, issetting is always reset at the end, so a
        // second Escape from the menu opens the exit box.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (issetting == true)
            {
                ismenu = true;
                menubox.SetActive(true);
                PlayAudioClip(crash1, transform.position, 2.0f);

            }
            if (issetting == false)
            {
                exitbox.SetActive(true);

                menubox.SetActive(false);
                PlayAudioClip(crash1, transform.position, 2.0f);
                DontDestroyOnLoad(go);


            }
            if (ismenu == true)
            {
                issetting = false;



            }
        }
        // Runs every frame, so the mute setting is reapplied even after another script changes the
        // listener state.
        if (ismuted == true)
        {


            AudioListener.pause = true;
        }
        if (ismuted == false)
        {


            AudioListener.pause = false;
        }
    }
    public void play()
    {
        // The click object is kept through this load so the sound carries into the next scene.
        Application.LoadLevel(7);
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        ConsoliAds.Instance.ShowAd(AdType.LevelScreen);
    }
    public void exit()
    {
        issetting = false;
        exitbox.SetActive(true);
        menubox.SetActive(false);
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        ConsoliAds.Instance.ShowAd(AdType.ExitGame);
    }
    public void back()
    {
        issetting = false;
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        menubox.SetActive(true);
    }
    /// <summary>
    /// This clears ismuted, which turns sound back on.
    /// </summary>
    public void audioon()
    {
        PlayAudioClip(crash1, transform.position, 2.0f);
        ismuted = false;
    }
    public void audioff()
    {

        ismuted = true;
        PlayAudioClip(crash1, transform.position, 2.0f);
    }
    public void settings()
    {
        issetting = true;
        menubox.SetActive(false);
        PlayAudioClip(crash1, transform.position, 2.0f);
    }
    public void rate()
    {
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void yes()
    {
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        // Application.Quit has no effect in the Editor.
        Application.Quit();


    }
    public void no()
    {
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);
        exitbox.SetActive(false);
        menubox.SetActive(true);



    }
    /// <summary>
    /// Creates a temporary object with an AudioSource, plays the clip at the given volume and
    /// destroys the object after clip.length seconds, so a missing clip fails here.
    /// </summary>
    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Create an empty game object
        go = new GameObject("One shot audio");
        go.transform.position = position;

        // Create a temporary audio source
        AudioSource source = go.AddComponent<AudioSource>();

        // Set the clip
        source.clip = clip;

        // Set other audio source properties here if you like (such as volume, pitch, etc)
        source.volume = volume;
        source.minDistance = 20;
        // Play
        source.Play();

        // Destroy the game object after the clip has played
        Destroy(go, clip.length);
    }
    /// <summary>
    /// Shows help by hiding both the menu and exit boxes; close reverses this and returns to the
    /// menu box.
    /// </summary>
    public void more()
    {
        help.SetActive(true);
        menubox.SetActive(false);
        exitbox.SetActive(false);
    }
    public void close()
    {
        help.SetActive(false);
        menubox.SetActive(true);
        exitbox.SetActive(false);
    }

}
