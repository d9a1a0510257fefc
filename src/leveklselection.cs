/*
 * Handles the level-select screen. Each level button shows the loading object, starts the device
 * activity indicator and plays a click sound. It then loads the build index that matches its
 * number, so level1 loads index 1 and level6 loads index 6. Escape and gotomenu return to scene 0
 * and request the Menu ad.
 */
using UnityEngine;
using System.Collections;

public class leveklselection : MonoBehaviour
{
    public AudioClip crash1;
    /// <summary>
    /// Holds the most recent one-shot audio object created by PlayAudioClip; each call overwrites
    /// it.
    /// </summary>
    GameObject go;
    public GameObject loading;
    void Start()
    {
        loading.SetActive(false);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
            ConsoliAds.Instance.ShowAd(AdType.Menu);
        }
    }
    public void level1()
    {
        loading.SetActive(true);
StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        // Marks the click-sound object to survive the scene change so the sound keeps playing
        // after LoadLevel; its timed Destroy still removes it.
        DontDestroyOnLoad(go);

        Application.LoadLevel(1);

    }
    public void level2()
    {
        loading.SetActive(true);
		StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(2);

    }
    public void level3()
    {
        loading.SetActive(true);
		StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(3);

    }
    public void level4()
    {
        loading.SetActive(true);
		StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(4);

    }
    public void level5()
    {
        loading.SetActive(true);
		StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(5);

    }
    public void level6()
    {
        loading.SetActive(true);

		StartCoroutine(Load());
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(6);

    }
    public void gotomenu()
    {
        PlayAudioClip(crash1, transform.position, 2.0f);
        DontDestroyOnLoad(go);

        Application.LoadLevel(0);
        ConsoliAds.Instance.ShowAd(AdType.Menu);
    }
    /// <summary>
    /// Builds a temporary object with its own AudioSource, plays the clip once and schedules
    /// destruction after clip.length seconds, so clip must not be null.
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
	/// Starts the large-style handheld activity indicator so something spins while the synchronous
	/// LoadLevel call that follows does its work.
	/// </summary>
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();		
		yield return new WaitForSeconds(0.0f);
		
	}
}
