using UnityEngine;
using UnityEngine.UI;

//this script shows the level completed panel once no enemy is left. it is just helper script

public class scoreandlvlup : MonoBehaviour
{
    public int score = 100;
    public GameObject[] enem1;


    public Text scorepoint, scoretotal;
    public GameObject lvlcompleted;

    void Start()
    {
        lvlcompleted.SetActive(false);
    }


    /// <summary>
    /// This check runs every frame. Once no object tagged "enemy" is left, the panel stays shown,
    /// since nothing here hides it again.
    /// </summary>
    void Update()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

        if (enemies.Length == 0)
        {
            lvlcompleted.SetActive(true);

        }

    }
}
