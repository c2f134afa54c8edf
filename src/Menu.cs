/*
 * StartGame stops the Theme sound and plays GameProcess through the object named AudioManager.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public void StartGame()
    {
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Stop("Theme");
        GameObject.Find("AudioManager").GetComponent<AudioManager>().Play("GameProcess");
    }
}
