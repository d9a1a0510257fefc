/*
 * Opens each level on an objective panel with play frozen. The player, action camera, health bar,
 * target display, pause button and the controller object are all hidden, gamecontroler is disabled
 * and timeScale is set to 0. close() reverses every step and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

//this script helper script for objective 
public class objective : MonoBehaviour {
	public GameObject player;
    public GameObject des;
    public GameObject actncamra;
    public GameObject healthbar;
    public GameObject tARGET,pausebtn,freekcontrl;
    public gamecontroler gamply;
    void Start()
    {
        des.SetActive(true);
        player.SetActive(false);
        actncamra.SetActive(false);
        // Disabling gamecontroler stops its Update, so enemy checks, the pause key and mute
        // handling do not run while the panel is up.
        gamply.enabled=false;
        healthbar.SetActive(false);
        tARGET.SetActive(false);
        pausebtn.SetActive(false);
        freekcontrl.SetActive(false);
        Time.timeScale = 0;
}
	

	void Update () {
	
	}
    public void close()
    {
        Time.timeScale = 1;
        des.SetActive(false);
        freekcontrl.SetActive(true);

        pausebtn.SetActive(true);
        player.SetActive(true);
        actncamra.SetActive(true);
        gamply.enabled = true;
        healthbar.SetActive(true);
        tARGET.SetActive(true);
        freekcontrl.SetActive(true);
    }
}
