/*
 * Every frame, reads the completion flags that gamecontroler writes under each scene name and
 * deactivates the next level's object. For example, "level3" equal to 1 deactivates Level4.
 */
using UnityEngine;

public class levelselection : MonoBehaviour
{
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;
    public GameObject Level6;
    public GameObject Level7;
    public GameObject Level8;

    void Start()
    {

    }

    void Update()
    {
        // GetInt returns 0 for a missing key, so before any level is cleared nothing is
        // deactivated.
        if (PlayerPrefs.GetInt("level1") == 1)
        {
            Level2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            Level3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            Level4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            Level5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            Level6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            Level7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            Level8.SetActive(false);
        }
    }
}
