/*
 * Runs one round in the scene. Start shows the menu or the game canvas according to the static
 * isPlay flag, shows the tutorial while isFirst holds, and has CatManager create the cat.
 * EndTutorial's coroutine waits tutorTime, then hides the tutorial and starts the spawners.
 * EndGame runs once per round behind gameHasEnded, saves any new record and calls LoseTab after
 * restDelay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Statics keep their values across scene loads, so once EndTutorial clears isFirst, later
    /// rounds skip the tutorial.
    /// </summary>
    public static bool gameHasEnded, isPlay, isFirst = true;
    public float restDelay = 1f, tutorTime;
    public GameObject loseTab, MenuCanvas, GameCanvas, bonusPanel;
    public GameObject[] GameProcessObjects, spawners;
    public GameObject tutorial, plus1;
    public static int gamesCount;

    void Start()
    {
        gameHasEnded = false;
        loseTab.SetActive(false);
        StartScene(isPlay);
        GameObject.Find("CatManager").GetComponent<CatInstantiate>().CatInstatiate();
    }

    public void StartScene(bool _isPlay)
    {
        MenuCanvas.SetActive(!_isPlay);
        GameCanvas.SetActive(_isPlay);
        ActivateGameProcessObj(_isPlay);
        if (isFirst)
        {
            StartTutorial();
        }
    }

    public void EndGame()
    {
        if (gameHasEnded == false)
        {  
            FindObjectOfType<BonusManager>().EndSlowMo();
            BonusManager.isBonus = false;
            BonusManager.bonusNow = false;
            FindObjectOfType<AudioManager>().Stop("FishCookiePickUp");
            FindObjectOfType<AudioManager>().Play("Lose");
            gameHasEnded = true;
            if (Score.scoreCount > PlayerPrefs.GetInt("Record"))
            {
                PlayerPrefs.SetInt("Record", Score.scoreCount);
                Social.ReportScore(Score.scoreCount,GPRating.leaderboard_top_cats, (bool success) => { });
            }
            GameObject.Find("ScrollScreen").GetComponent<DragCat>().enabled = false;

            // gamesCount counts games that ended before this one, so values 4, 8 and 12 mean the
            // fifth, ninth and thirteenth game to end; 0 is excluded.
            if(gamesCount % 4 ==0 && gamesCount != 0 && Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            gamesCount += 1;

            // Invoke finds the method by its name string, so renaming LoseTab would stop this
            // delayed call from finding it.
            Invoke("LoseTab", restDelay);
        }
    }

    public void LoseTab()
    {
        loseTab.SetActive(true);
        bonusPanel.SetActive(false);
        // GameObject.Find returns only active objects, so these three must still be active when
        // LoseTab runs.
        GameObject.Find("PauseBut").SetActive(false);
        GameObject.Find("ScoreInGame").SetActive(false);
        GameObject.Find("ScrollScreen").SetActive(false);
        for (int i = 0; i < spawners.Length; i++)
        {
            spawners[i].SetActive(false);
        }
        
    }

    public void StartSpawning()
    {
        for (int i = 0; i < spawners.Length; i++)
        {
            spawners[i].GetComponent<SpawnSystem>().StartSpawn();
        }
        
    }

    public void ActivateGameProcessObj(bool _isPlay)
    {
        for (int i = 0; i < GameProcessObjects.Length; i++)
        {
            GameProcessObjects[i].SetActive(_isPlay);
        }
    }

    public void StartTutorial()
    {
        tutorial.SetActive(true);
       
    }

    public void EndTutorial()
    {
        isFirst = false;
        StartCoroutine(TutorialWaiting());
       
    }

    private IEnumerator TutorialWaiting()
    {
        yield return new WaitForSeconds(tutorTime);
        tutorial.SetActive(false);
        StartSpawning();
    }
}
