using UnityEngine;
using UnityEngine.UI;

public class InveaseEffect : MonoBehaviour
{
    public float speed;

    private Text txt;
    void Start()
    {
        txt = GetComponent<Text>();
    }

    
    void Update()
    {
        // Alpha moves toward 1 by deltaTime*speed of the way left each frame. At 60 fps with speed
        // 30 that is half the way.
        txt.color = new Color(txt.color.r,txt.color.g,txt.color.b , Mathf.Lerp(txt.color.a,1, Time.deltaTime * speed));
    }
}
