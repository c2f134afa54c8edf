/*
 * Scene navigation for UI buttons. Shop stores its argument in the static lastScene and loads
 * scn_shop; Back loads lastScene, which is 0 until Shop runs; Home loads build index 0. StartGame
 * swaps the Theme music for GameProcess. RateGame opens the store page only when some network is
 * reachable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadScenes : MonoBehaviour
{
    public static int lastScene = 0;

    public void StartGame()
    {
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Stop("Theme");
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Play("GameProcess");
    }

    public void Home()
    {
        SceneManager.LoadScene(0);
    }

    public void Back()
    {
        SceneManager.LoadScene(lastScene);
    }

    public void Shop(int sceneIndex)
    {
        lastScene = sceneIndex;
        SceneManager.LoadScene("scn_shop");
    }

    public void RateGame()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.VelvaVex.ElasticCat");
        }
    }

}
