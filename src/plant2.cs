using UnityEngine;

public class plant2 : MonoBehaviour
{
    public float speed;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        // Moves up at speed units per second; a negative speed sinks it.
        pos.y += speed * Time.deltaTime;
        transform.position = pos;
        
    }
}
