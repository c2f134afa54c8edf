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
        // Alpha equals deltaTime*speed clamped to 0..1. At 60 fps with speed 30 that is 0.5.
        txt.color = new Color(txt.color.r,txt.color.g,txt.color.b , Mathf.Lerp(0,1, Time.deltaTime * speed));
    }
}
