using System.Collections;
using UnityEngine;

public class LimitLifeTime : MonoBehaviour
{

    public float lifeTime;
    // Start is called before the first frame update
    void Start()
    {
        // Destroys the object lifeTime seconds after Start, in scaled time.
        StartCoroutine(Life());
    }

    private IEnumerator Life()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }
}
