using UnityEngine;
using UnityEngine.SceneManagement;

public class gamecontroll : MonoBehaviour
{
    [SerializeField]
    private GameObject gameoverPanel;

    public static gamecontroll instan;
    
    void Awake()
    {
        makeInstan();
    }
    
    void makeInstan()
    {
        // Only the first instance registers; a later one leaves instan pointing at the earlier
        // object.
        if(instan == null)
        {
            instan = this;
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
