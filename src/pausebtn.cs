using UnityEngine;
using UnityEngine.UI;

//this script just a helper script

public class pausebtn : MonoBehaviour
{
    /// <summary>
    /// This only sets the shared flag. gamecontroler shows the pause screen on its next Update.
    /// </summary>
    public void pause()
    {

        gamecontroler.ispause = true;
    }


}
