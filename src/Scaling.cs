/*
 * Each frame, Mathf.PingPong moves the x and y scale back and forth between minScale and maxScale;
 * z is kept.
 */
using UnityEngine;

public class Scaling : MonoBehaviour
{
    public float scalingSpeed;
    public float minScale;
    public float maxScale;

    private void Update()
    {
        transform.localScale = new Vector3(Mathf.PingPong(Time.time * scalingSpeed, maxScale - minScale) + minScale, Mathf.PingPong(Time.time * scalingSpeed, maxScale - minScale) + minScale, transform.localScale.z);
    }
}
