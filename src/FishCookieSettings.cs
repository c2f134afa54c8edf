/*
 * Destroys its GameObject lifeTime seconds after Start, waiting in a coroutine on scaled game
 * time.
 */
using System.Collections;
using UnityEngine;

public class FishCookieSettings : MonoBehaviour
{
    public float lifeTime;

    void Start()
    {
        StartCoroutine(Life(lifeTime));
    }

    private IEnumerator Life(float _lifeTime)
    {
        yield return new WaitForSeconds(_lifeTime);
        Destroy(gameObject);
    }
}
