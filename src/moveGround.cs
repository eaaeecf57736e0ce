using UnityEngine;

public class moveGround : MonoBehaviour
{
    public float speed;
    

    // Update is called once per frame
    void Update()
    {
        // Moves left at speed units per second; halts when timeScale is 0.
        transform.Translate(-Time.deltaTime * speed, 0, 0);
        
    }
}
