/*
 * Drives one thrown object. Start gives it a random z tilt, schedules destruction after lifeTime
 * and plays its sound after 0.05 s. Until it hits a "CatObject", FixedUpdate pushes it with an x
 * force and spin that grow with Score.scoreCount. Once its x passes scorePlusPosX, it awards koef
 * points a single time, shows a plus popup, and outside a bonus counts down
 * BonusManager.bonusCount. At zero the count resets to 10 and bonusNow is set. A cat hit stops the
 * push and ends the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThrowObject : MonoBehaviour
{
    public Vector3 throwDirection;
    public Vector3 objRotation;
    public float lifeTime;
    public float scorePlusPosX;
    public float throwKoef;
    public float rotKoef;
    /// <summary>
    /// Static, so one value is shared by every thrown object as both the popup amount and the added
    /// score.
    /// </summary>
    static public int koef = 1;
    Rigidbody rb;
    bool isThrow;
    bool isPlus;
    BonusManager bm;
    void Start()
    {
        transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0f, 180f));
        rb = GetComponent<Rigidbody>();
        isThrow = false;
        isPlus = false;
        StartCoroutine(DeleteObject());
        StartCoroutine(BeforeAudio());
        bm = GameObject.Find("BonusManager").GetComponent<BonusManager>();
    }

    void FixedUpdate()
    {
        if (!isThrow)
        {
            // Extra x force is throwKoef times sqrt(3·score+1); at score 5 that is 4·throwKoef.
            rb.AddForce(new Vector3(throwDirection.x + throwKoef * Mathf.Sqrt(Score.scoreCount * 3 + 1), throwDirection.y, throwDirection.z), ForceMode.Force);
            // The spin about z grows linearly with score and is scaled by the frame's delta time.
            Quaternion rotation = Quaternion.Euler(new Vector3(objRotation.x,
                                                               objRotation.y,
                                                               objRotation.z+ rotKoef*(Score.scoreCount + 1))*Time.deltaTime);
            rb.MoveRotation(rb.rotation * rotation);

        }
        // isPlus limits the award to once per object, even after a collision.
        if (transform.position.x > scorePlusPosX && !isPlus)
        {
            // The popup goes at a random x in 0..1.5 and z 0, near the object's height.
            GameObject scorePlus = Instantiate(GameObject.Find("GameManager").GetComponent<Game_Manager>().plus1,
                new Vector3(UnityEngine.Random.Range(0f, 1.5f), transform.position.y + UnityEngine.Random.Range(-0.5f, 0.5f), 0), Camera.main.transform.rotation, GameObject.Find("ScorePlusParent").transform);
            scorePlus.GetComponent<ScorePlus>().StartMotion(koef);
            GameObject.Find("ScoreUpAudioSource").GetComponent<AudioSource>().Play();
            Score.scoreCount += koef;
            if (!BonusManager.isBonus)
            {
                bm.bonusCount = bm.bonusCount - 1;
                bm.BonusCountInTab();
                if (bm.bonusCount == 0)
                {
                    bm.bonusCount = 10;
                    bm.BonusCountInTab();
                    BonusManager.bonusNow = true;
                }
            }
            isPlus = true;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag== "CatObject")
        {
            // Only the push stops; the scoring check in FixedUpdate still runs.
            isThrow = true;
            GameObject.Find("GameManager").GetComponent<Game_Manager>().EndGame(); 
        }
    }
    IEnumerator BeforeAudio()
    {
        yield return new WaitForSeconds(0.05f);
        this.GetComponent<AudioSource>().Play();
    }

    IEnumerator DeleteObject()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(this.gameObject);
    }

}
