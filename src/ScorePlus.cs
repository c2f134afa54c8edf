/*
 * A floating +N label. StartMotion sets its text, then each frame it moves by direction per second
 * and its alpha eases toward 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScorePlus : MonoBehaviour
{
    public Vector2 direction;
    public float inviseSpeed;
    private bool isMove;

    private Text txt;

    void Start()
    {
        txt = GetComponent<Text>();       
    }

    // Update is called once per frame
    void Update()
    {
        if (!isMove)
        {
            return;
        }
        transform.Translate(direction * Time.deltaTime);
        // Each frame the alpha loses a deltaTime*inviseSpeed share of what remains, so it nears 0
        // but never reaches it.
        txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, Mathf.Lerp(txt.color.a, 0, Time.deltaTime * inviseSpeed));
    }

    public void StartMotion(int scoreIncrease)
    {
        GetComponent<Text>().text = "+" + scoreIncrease;
        isMove = true;
    }
}
