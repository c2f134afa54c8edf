/*
 * Activates the Google Play Games platform at Start and signs the local user in unless they are
 * already authenticated. After a successful sign-in it reports the saved Record to the top-cats
 * leaderboard. TopPlayers opens that leaderboard's UI for an authenticated user and otherwise logs
 * an error.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class GPSManager : MonoBehaviour
{
    void Start()
    {
        PlayGamesPlatform.Activate();
        SignIn();
    }

    public void SignIn()
    {
        if (Social.localUser.authenticated)
        {
            return;
        }
        Social.localUser.Authenticate((bool succes) =>
        {
            if (succes)
            {
                Debug.Log("Logged In!");
                Social.ReportScore(PlayerPrefs.GetInt("Record"), GPRating.leaderboard_top_cats, (bool success) => { });
            }
            else
            {
                Debug.Log("FAIL Log In!");
            }
        });
    }

    public void TopPlayers()
    {
        if (Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(GPRating.leaderboard_top_cats);
        }
        else
        {
            Debug.LogError("Please, connect to Google Play Services");
        }
    }

}
