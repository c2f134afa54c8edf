/*
 * Turns the Escape key, which Unity raises for the Android back button, into a back action chosen
 * per scene by the serialized typeOfScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonAndroid : MonoBehaviour
{
    [SerializeField]
    private int typeOfScene;
    [SerializeField]
    private string activeSceneName;
    public GameObject CanvasMenu;
    public PauseMenu pauseBut;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ChoiceBack();
        }
    }
    private void ChoiceBack()
    {
        switch (typeOfScene)
        {   
            // 0 quits, 1 closes a sub-canvas and returns to the menu, 2 pauses or, if already
            // paused, goes Home, and 3 loads build scene 0. Any other value does nothing.
            case 0:
                Application.Quit();
                break;
            case 1:
                // Back is ignored only while the wheel is spinning on the daily-prize canvas.
                if(!SpinWheel.spinning || activeSceneName != "CanvasDailyPrize")
                {
                    GameObject.Find("DPCount").GetComponent<PrizeScript>().Begin();
                    CanvasMenu.SetActive(true);
                    // GameObject.Find only sees active objects, so this must run while the
                    // sub-canvas is still active.
                    GameObject.Find(activeSceneName).SetActive(false);
                }
                    
                break;
            case 2:
                if(!PauseMenu.gameIsPaused)
                pauseBut.Pause();
                else
                {
                    pauseBut.Home();
                }

                break;
            case 3:
                SceneManager.LoadScene(0);

                break;
        }
    }
}
