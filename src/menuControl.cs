/*
 * Loads the GamePlay scene when PlayButton is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuControl : MonoBehaviour
{
   public void PlayButton()
    {
        SceneManager.LoadScene("GamePlay");
    }
}
