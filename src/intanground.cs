/*
 * Spawns a copy of the ground prefab at this object's position every 1.25 scaled seconds. Each
 * coroutine run starts the next one, so spawning pauses while timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class intanground : MonoBehaviour
{
    public GameObject ground;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(spawnGround());
        
    }
    IEnumerator spawnGround()
    {
        yield return new WaitForSeconds(1.25f);
       
        Instantiate(ground, transform.position, Quaternion.identity);
        StartCoroutine(spawnGround());
    }
}
