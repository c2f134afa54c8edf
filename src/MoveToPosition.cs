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
        // Moves only while all three axes differ from endPos. Once any one matches, motion stops.
        if(transform.position.x != endPos.x)
        {
            if (transform.position.y != endPos.y)
            {
                if (transform.position.z != endPos.z)
                {
                    transform.position = Vector3.MoveTowards(transform.position, endPos, Time.deltaTime * speed);

                }
            }
        }
    }
}
