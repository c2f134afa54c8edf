/*
 * Once at Start, shows the saved Record integer in the attached Text, or 0 if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreInTab : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text = System.Convert.ToString(PlayerPrefs.GetInt("Record"));
    }
}
