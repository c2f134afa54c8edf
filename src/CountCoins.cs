/*
 * Each frame, writes the PlayerPrefs integer stored under keyType into the attached Text; a
 * missing key shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountCoins : MonoBehaviour
{
    private Text txt;

    public string keyType = "Coins";
    void Start()
    {
        txt = GetComponent<Text>();
    }

    private void Update()
    {
        txt.text = PlayerPrefs.GetInt(keyType).ToString();
    }

}
