using UnityEngine;
using UnityEngine.SceneManagement;

public class gamecontroll : MonoBehaviour
{
    [SerializeField]
    private GameObject gameoverPanel;

    public static gamecontroll instance;
    
    void Awake()
    {
        makeInstance();
    }
    
    void makeInstance()
    {
        // Only the first instance registers; a later one leaves instance pointing at the earlier
        // object.
        if(instance == null)
        {
            instance = this;
        }
    }


    public void ShowGameOver()
    {
        gameoverPanel.SetActive(true);
    }

    public void RestartButton()
    {
        SceneManager.LoadScene("GamePlay");
    }
    public void MenuButton()
    {
        SceneManager.LoadScene("mainMenu");
    }

}
