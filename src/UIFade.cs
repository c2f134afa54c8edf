/*
 * Makes the attached Text's alpha pulse from 0 to 1 and back, cycling every 2/fadeSpeed seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFade : MonoBehaviour
{
    public float fadeSpeed;
    Text txt;

    private void Start()
    {
        txt = GetComponent<Text>();
    }
    private void Update()
    {
        txt.color = new Vector4(txt.color.r, txt.color.g, txt.color.b, Mathf.PingPong(Time.time*fadeSpeed, 1f));
    }
}
