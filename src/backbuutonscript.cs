using UnityEngine;

public class backbuutonscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void back()
    {
        // Scenes load by build-settings index.
        Application.LoadLevel(0);
    }
    public void play()
    { 
         Application.LoadLevel(7);
     }
}
