using UnityEngine;

/// <summary>
/// Flag is static, so any script can set it to queue the death sound.
/// </summary>
public class PLAYERDEATHSOUND : MonoBehaviour {
    public AudioClip deathsound;
    public Texture blood;
    public static bool isatacking = false;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isatacking)
        {
            // Each frame the flag is set queues one sound two seconds later.
            Invoke("PLAYSOUND", 2f);
        }
        isatacking = false;
	}
    void deathsoundplay()
    {
    }
    //draw blood texture
    void OnGUI()
    {
        if (isatacking) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);

        }
    }
    void PLAYSOUND()
    {
        // Needs an AudioSource on this object.
        this.GetComponent<AudioSource>().PlayOneShot(deathsound);
    }
    
}
