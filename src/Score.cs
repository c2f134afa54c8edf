/*
 * Keeps the round's score in the static scoreCount, sets it to 0 at Start and writes it to the
 * attached Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    [HideInInspector] public Text txtScore;
    public static int scoreCount;
    


    void Start()
    {
        txtScore = GetComponent<Text>();
        scoreCount = 0;
    }

    void Update()
    {
        txtScore.text = System.Convert.ToString(scoreCount);
    }

    
}
