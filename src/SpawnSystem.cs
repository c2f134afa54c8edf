/*
 * Spawns random prefabs from enemies as children of mainObject in a coroutine loop that runs until
 * stop is set. The object's tag picks placement: "ObstacleSpawn" keeps mainObject's x and z near
 * BodyMain's height, and "FishCookieSpawn" picks a random height above or below BodyMain. Update
 * redraws spawnWait every frame, so each iteration waits a fresh random delay. Start launches the
 * loop when Game_Manager.isPlay is set, and StartSpawn launches it when Game_Manager.isFirst is
 * not.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnSystem : MonoBehaviour
{ 
    public GameObject mainObject;
    public GameObject[] enemies;
    public Vector3 spawnValuesMin;
    public Vector3 spawnValuesMax;
    public float spawnWait;
    public float spawnMaxWait;
    public float spawnMinWait;
    /// <summary>
    /// Only the first and last elements are read, as the range of the initial delay.
    /// </summary>
    public float[] strtWait;
    public bool stop;
    private Vector3 spwnPos;
    int randEnemy;



    void Start()
    {
        if (Game_Manager.isPlay)
            StartCoroutine(WaitSpawner());
    }

    void Update()
    {
        spawnWait = UnityEngine.Random.Range(spawnMinWait, spawnMaxWait);
    }
    
    public void StartSpawn()
    {
        if (!Game_Manager.isFirst)
        {
            StartCoroutine(WaitSpawner());
        }
    }

    void ObstaclePos()
    {
        // Height is BodyMain's y plus a random value in -1..1, while x and z copy mainObject.
        spwnPos = new Vector3(mainObject.transform.position.x, GameObject.Find("BodyMain").transform.position.y + UnityEngine.Random.Range(-1f, 1f), mainObject.transform.position.z);
    }

    void FishCookiePos()
    {
        // Stays -1 when the chosen side has under 1 unit of room, e.g. BodyMain at y 4 with
        // spawnValuesMax.y 4.5 in case 0.
        float maxMin = -1;
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                // Case 0 places above BodyMain and needs at least 1 unit of gap to
                // spawnValuesMax.y; case 1 mirrors this below.
                if ((spawnValuesMax.y - GameObject.Find("BodyMain").transform.position.y) >= 1)
                {
                    maxMin = UnityEngine.Random.Range(GameObject.Find("BodyMain").transform.position.y + 1, spawnValuesMax.y);
                }
                break;
            case 1:
                if ((GameObject.Find("BodyMain").transform.position.y - spawnValuesMin.y) >= 1)
                {
                    maxMin = UnityEngine.Random.Range(spawnValuesMin.y, GameObject.Find("BodyMain").transform.position.y - 1);
                }
                break;
        }
        // The chosen height is added to mainObject's y, like the random x and z offsets.
        spwnPos = new Vector3(UnityEngine.Random.Range(spawnValuesMin.x, spawnValuesMax.x) + mainObject.transform.position.x,
                           maxMin + mainObject.transform.position.y,
                           UnityEngine.Random.Range(spawnValuesMin.z, spawnValuesMax.z) + mainObject.transform.position.z);
    }

    IEnumerator WaitSpawner()
    {
        stop = false;

        yield return new WaitForSeconds(UnityEngine.Random.Range(strtWait[0], strtWait[strtWait.Length - 1]));

        while (!stop)
        {
            randEnemy = UnityEngine.Random.Range(0, enemies.Length);
            // If the tag matches neither value, spwnPos keeps its previous value, which is zero
            // before the first placement.
            if (this.gameObject.tag == "ObstacleSpawn")
            {
                ObstaclePos();
            }else if (this.gameObject.tag == "FishCookieSpawn")
            {
                FishCookiePos();
            }
            Instantiate(enemies[randEnemy], spwnPos, this.gameObject.transform.rotation, mainObject.transform);

            // The delay is multiplied by Time.timeScale; with timeScale 0 it becomes zero.
            yield return new WaitForSeconds(spawnWait * Time.timeScale);
        }
    }
}
