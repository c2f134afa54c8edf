/*
 * Once at Start, shows the current Score.scoreCount in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreInTab : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text = System.Convert.ToString(Score.scoreCount);
    }
}
