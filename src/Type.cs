/*
 * Types a fixed story line into txtStory one character every 0.03 seconds by coroutine. When the
 * text is complete it mutes the audio source and reveals the Okay button, and Back returns to
 * scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//this script just a helper script 

public class Type : MonoBehaviour
{
    public Text txtStory;
    string text;
    public GameObject btnOkay;

    public AudioSource audioSource;

    void Start()
    {
        // WaitForSeconds runs on scaled time, so a timeScale of 0 carried over from a paused scene
        // would stall TypeText forever; setting it to 1 first lets the typing advance.
        Time.timeScale = 1;
        btnOkay.SetActive(false);
        text = "You are stucked in a no man's land where dangerous creatures are killing people. Save them all by Killing the dangerous Monsters and Aliens!";
        StartCoroutine(TypeText());
    }

    void Update()
    {
    }

    IEnumerator TypeText()
    {
        foreach (char letter in text.ToCharArray())
        {
            txtStory.text += letter;
            yield return new WaitForSeconds(0.03f);
        }

        audioSource.mute = true;
        btnOkay.SetActive(true);
    }

    public void Back()
    {
        Application.LoadLevel(0);
    }

}
