using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily prize wheel. Each entry of prizes is one sector: "Puzzle" gives a puzzle part, "Try"
/// frees the wheel at once, and a number gives that many coins.
/// </summary>
public class SpinWheel : MonoBehaviour
{
    public static bool spinning;
    public static bool isTry;
    public string[] prizes;
    public float spinTime = 3f;
    public Text prizeText;

    public void Spin()
    {
        if (!spinning)
        {
            StartCoroutine(Rotate(Random.Range(0, prizes.Length)));
        }
    }

    IEnumerator Rotate(int sector)
    {
        spinning = true;
        float startAngle = transform.eulerAngles.z % 360;
        // Three full turns, then on to the sector's angle; sector 0 sits at 0 degrees.
        float endAngle = 360f * 3 + 360f / prizes.Length * sector;
        float time = 0;
        while (time < spinTime)
        {
            time += Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, Mathf.Lerp(startAngle, endAngle, time / spinTime));
            yield return null;
        }
        spinning = false;
        GivePrize(prizes[sector]);
    }

    void GivePrize(string prize)
    {
        if (prize == "Puzzle")
        {
            PlayerPrefs.SetInt("Puzzles", PlayerPrefs.GetInt("Puzzles") + 1);
        }
        else if (prize == "Try")
        {
            isTry = true;
        }
        else
        {
            prizeText.transform.parent.gameObject.SetActive(true);
            prizeText.text = prize;
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(prize));
        }
    }
}
