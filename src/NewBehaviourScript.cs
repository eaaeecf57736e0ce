/*
 * Spawns a copy of the pipe prefab every three to five seconds at a random height, keeping the
 * prefab's x and z. Each coroutine run starts the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public GameObject pipe;   
    
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnPipe());

    }        

    IEnumerator SpawnPipe()
    {
        yield return new WaitForSeconds(Random.Range(3f, 5f));   
        Vector3 pos = pipe.transform.position;
        pos.y = Random.Range(-1.3f, 1.26f);
        Instantiate(pipe, pos, Quaternion.identity);        
        StartCoroutine(SpawnPipe());
    }
}
