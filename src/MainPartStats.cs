/*
 * Each frame, clamps this object's local y between minValue.y and maxValue.y and leaves x and z
 * alone; DragCat eases the body back toward minValue.
 */
using UnityEngine;

public class MainPartStats : MonoBehaviour
{
    public Vector3 minValue;
    public Vector3 maxValue;

    void Update()
    {
        if (transform.localPosition.y > maxValue.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, maxValue.y, transform.localPosition.z);
        }
        else if (transform.localPosition.y < minValue.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, minValue.y, transform.localPosition.z);
        }
    }

}
