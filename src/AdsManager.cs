/*
 * Shows a rewarded Unity Ads video from a button and adds 10 coins to the saved "Coins" preference
 * when the video finishes. Start wires the button and initializes the ads service. Update shows
 * the button only while the placement has a video ready. ShowAd passes HandleShowResult to the ads
 * service as the result callback. In menu mode the start button is hidden during the ad and shown
 * again by the callback, so ShowAd relies on Start having found it first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    
    public Text prizeText;
    public bool isMenu;
    [SerializeField]
    private Button adButton;
    private GameObject cm;
    private GameObject startBut;
    string gameId = "YOUR_GAME_ID";
    [HideInInspector]
    public string placementId = "rewardedVideo";
    bool isAd = true;
    // Start is called before the first frame update
    void Start()
    {
        if (isMenu)
        {
            startBut = GameObject.Find("StartButton");
            cm = GameObject.Find("CanvasMenu");
        }
        if (adButton)
        {
            // ShowAd takes no arguments, so it can be added straight to the button's parameterless
            // click event.
            adButton.onClick.AddListener(ShowAd);
            
        }

        if (Advertisement.isSupported)
        {
            // The second argument turns on test mode.
            Advertisement.Initialize(gameId, true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (adButton)
        {
            // This runs every frame, so the button appears and disappears as ad availability
            // changes.
            adButton.gameObject.SetActive(Advertisement.IsReady(placementId));
            
        }
    }
    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show(placementId, options);
        if (isMenu)
        {
            startBut.SetActive(false);
        }
        
    }

    void HandleShowResult(ShowResult result)
    {
        if(isMenu)
        startBut.SetActive(true);
        // Every result re-shows the start button. Only a finished video pays out; skipped and
        // failed results just log.
        if (result == ShowResult.Finished)
        {
            prizeText.transform.parent.gameObject.SetActive(true);
            prizeText.text = "10";
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
            
           
            
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
