/*
 * Lets the player stretch the object named BodyMain by dragging. A press records its x and z and
 * the offset from the pointer's world point; a drag then moves only its y, scaled by moveKoef; on
 * release, Update eases it back toward the minValue of its MainPartStats at toBackSpeed units per
 * second. Any press or drag while Game_Manager.isFirst is set ends the tutorial.
 */
using UnityEngine;

public class DragCat : MonoBehaviour
{
    [HideInInspector] public Transform mainObject;
    private Vector3 screenPoint;
    private Vector3 offset;

    private float lockedPosX;
    private float lockedPosZ;

    public float toBackSpeed = 1f;
    [SerializeField] private float moveKoef = 2f;

    private bool isDrag;

    void Start()
    {
        isDrag = false;
        mainObject = GameObject.Find("BodyMain").transform;
    }

    void Update()
    {
        if (!isDrag)
        {
            if (mainObject.localPosition.y != mainObject.gameObject.GetComponent<MainPartStats>().minValue.y)
            {
                mainObject.localPosition = Vector3.MoveTowards(mainObject.localPosition, mainObject.gameObject.GetComponent<MainPartStats>().minValue, Time.deltaTime * toBackSpeed);
            }
        }
    }

    void OnMouseDown()
    {
        if (Game_Manager.isFirst)
        {
            FindObjectOfType<Game_Manager>().EndTutorial();
        }
        
        isDrag = true;
        lockedPosX = mainObject.position.x;
        lockedPosZ = mainObject.position.z;
        offset = mainObject.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (Game_Manager.isFirst)
        {
            FindObjectOfType<Game_Manager>().EndTutorial();
        }
        
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        curPosition.x = lockedPosX;
        curPosition.z = lockedPosZ;
        // The y is scaled after the offset is added, so with moveKoef 2 a pointer that gives y 1.5
        // puts the body at y 3, while x and z stay where the press left them.
        mainObject.position = new Vector3(curPosition.x, curPosition.y * moveKoef, curPosition.z);
    }

    void OnMouseUp()
    {
        isDrag = false;
    }

}
