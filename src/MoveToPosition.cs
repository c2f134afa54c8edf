/*
 * Snaps to startPos at Start, then each frame moves toward endPos at speed units per second.
 */
using UnityEngine;

public class MoveToPosition : MonoBehaviour
{
    public Vector3 startPos;
    public Vector3 endPos;
    public float speed;

    void Start()
    {
        transform.position = startPos;   
    }

    void Update()
    {
        // Moves until all three axes match endPos.
        if(transform.position.x != endPos.x || transform.position.y != endPos.y || transform.position.z != endPos.z)
        {
            // MoveTowards never overshoots, so the position lands exactly on endPos and the check
            // above stops the motion.
            transform.position = Vector3.MoveTowards(transform.position, endPos, Time.deltaTime * speed);

        }
    }
}
