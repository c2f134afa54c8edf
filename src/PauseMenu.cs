/*
 * Pauses a round by setting Time.timeScale to 0 and the static gameIsPaused flag, and swaps the
 * gameplay UI for the pause menu. Clicking this object's collider pauses. Resume has to be called
 * from another object, because Pause deactivates this one. Restart and Home set timeScale back to
 * 1, since a scene load does not reset it. They also set Game_Manager.isPlay, so the next scene
 * opens in play or in the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenu : MonoBehaviour
{
    public static bool gameIsPaused;
    public GameObject pauseMenuUI, tapScreen, scorePlus, bonusPanel;
    void Start()
    {
        gameIsPaused = false;
    }
    private void OnMouseUpAsButton()
    {
        if (gameIsPaused == false)
        {
            Pause();
        }
    }

    public void Resume()
    {
        scorePlus.SetActive(true);
        pauseMenuUI.SetActive(false);
        tapScreen.SetActive(true);
        Time.timeScale = 1f;
        gameIsPaused = false;
        gameObject.SetActive(true);
        bonusPanel.SetActive(true);
    }

    public void Pause()
    {
        scorePlus.SetActive(false);
        pauseMenuUI.SetActive(true);
        tapScreen.SetActive(false);
        Time.timeScale = 0f;
        gameIsPaused = true;
        gameObject.SetActive(false);
        bonusPanel.SetActive(false);
    }

    public void Restart()
    {
        Time.timeScale = 1f;
        Game_Manager.isPlay = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Home()
    {
        Time.timeScale = 1f;
        Game_Manager.isPlay = false;
        FindObjectOfType<LoadScenes>().Home();     
    }

}
