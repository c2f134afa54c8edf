/*
 * Spawns one randomly chosen theme prefab under spawnParent when the scene starts.
 */
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{
    
    public GameObject[] themes;
    public Transform spawnParent;
    void Start()
    {
        int index = Random.Range(0, themes.Length);
        Instantiate(themes[index], spawnParent);
    }

    
}
