using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class plant : MonoBehaviour
{
    public GameObject plante;
    
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Spawn());
    }

    // Update is called once per frame
    void Update()
    {
       
    }
     /// <summary>
     /// Spawns a plant at this spawner's position every 3 seconds, with each run starting the next.
     /// </summary>
     IEnumerator Spawn()
    {
        yield return new WaitForSeconds(3);
        Instantiate(plante, transform.position, Quaternion.identity);
        StartCoroutine(Spawn());
    }
}
