using UnityEngine;

public class movePipe : MonoBehaviour
{
    public float speed;
                // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        // Moves left at speed units per second; freezes while timeScale is 0.
        pos.x -= speed * Time.deltaTime;
        transform.position = pos;
    }
}
