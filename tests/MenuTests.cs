/*
 * Drives the menu scenes through the Scenes host: the shop, the daily prize wheel, ads, sound
 * settings, the puzzle, Play Games, rating and scene dressing. Each test starts from the fresh
 * launch that GameTest sets up. It clicks objects by name, advances time with Scenes.Play, then
 * checks scene objects, PlayerPrefs and the captured log. Relaunch keeps PlayerPrefs and the
 * network setting, so several tests write prefs and relaunch to see what a later launch shows.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Icon(cat) is the cat-th child of ContentCatIcons; IconSprite reads the sprite name of the
    /// Image on that icon's first child.
    /// </summary>
    static Transform Icon(int cat) => Find("ContentCatIcons").transform.GetChild(cat);

    static string IconSprite(int cat) => Icon(cat).GetChild(0).GetComponent<Image>().sprite.name;

    [Fact]
    public void TheShopListsTheCatsSellsALockedOneAndBackPlacesTheSelectedCat()
    {
        // 60 coins covers the cat priced 50 but not the one priced 100, so the test can check both
        // a refused sale and a made one.
        PlayerPrefs.SetInt("Coins", 60);
        Scenes.Click("ShopButton");
        Scenes.Play(0.1f);
        Assert.Equal("scn_shop", SceneManager.GetActiveScene().name);
        Assert.Equal("SelectedIcon", IconSprite(0));
        Assert.Equal("Cat", Find("ShopScene").transform.GetChild(0).name);
        // The locked cat's first child is inactive, and its second child holds the price text.
        Assert.False(Icon(1).GetChild(0).gameObject.activeSelf);
        Assert.Equal("50", Icon(1).GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("100", Icon(2).GetChild(1).GetChild(0).GetComponent<Text>().text);

        // Buying the 100-coin cat with 60 coins changes nothing: the coins stay 60 and the icon
        // keeps both children.
        Icon(2).GetComponent<Button>().onClick.Invoke();
        Scenes.Play(0.02f);
        Assert.Equal(60, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, Icon(2).childCount);

        // Buying the 50-coin cat leaves 60 - 50 = 10 coins and stores "OpenedCat" under "Black".
        // It makes index 1 the selected cat and removes the price child, leaving one. The selected
        // sprite moves to icon 1, icon 0 falls back to "GingerIcon", and the shop shows one cat
        // model.
        Icon(1).GetComponent<Button>().onClick.Invoke();
        Scenes.Play(0.02f);
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("OpenedCat", PlayerPrefs.GetString("Black"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCat"));
        Assert.Equal(1, Icon(1).childCount);
        Assert.Equal("SelectedIcon", IconSprite(1));
        Assert.True(Icon(1).GetChild(0).GetComponent<Animation>().isPlaying);
        Assert.Equal("GingerIcon", IconSprite(0));
        Assert.Equal(1, Find("ShopScene").transform.childCount);

        // Picking the owned cat 0 costs nothing and selects it. Cat 1 is picked again before Back,
        // so the game scene's first child is "BlackCat(Clone)".
        Icon(0).GetComponent<Button>().onClick.Invoke();
        Scenes.Play(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCat"));
        Icon(1).GetComponent<Button>().onClick.Invoke();
        Scenes.Click("BackButton");
        Scenes.Play(0.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("BlackCat(Clone)", Find("GameScene").transform.GetChild(0).name);
    }

    [Fact]
    public void TheDailyPrizeIsReadyOnAFirstRunAndASpinLocksItForTheWait()
    {
        // With no "LastSpin" pref, the prize counts as ready and the Glow object is shown.
        Assert.Equal("READY!", TextOf("DPCountText"));
        Assert.NotNull(Find("Glow"));
        Scenes.Click("InteractableDPButton");
        Scenes.Play(0.1f);
        // Opening the prize wheel takes CanvasMenu out of Find's reach.
        Assert.Null(Find("CanvasMenu"));
        Assert.Equal("SPIN!", TextOf("SpinButtonText"));

        // One second after the click the wheel still turns and the button is locked. The countdown
        // may read 24:00:00 or 23:59:ss, depending on rounding in that first second.
        Scenes.Click("SpinButton");
        Scenes.Play(1);
        Assert.True(SpinWheel.spinning);
        Assert.False(Find("SpinButton").GetComponent<Button>().interactable);
        Assert.Matches(@"^(23:59:\d\d|24:00:00)$", TextOf("SpinButtonText"));
        // LastSpin holds DateTime ticks as a string, and this checks it was written within the
        // last minute.
        Assert.True(ulong.Parse(PlayerPrefs.GetString("LastSpin")) > (ulong)DateTime.Now.AddMinutes(-1).Ticks);
        // 2.1 more seconds makes 3.1 after the click, and by then the spin has ended.
        Scenes.Play(2.1f);
        Assert.False(SpinWheel.spinning);

        // LastSpin set an hour back leaves 23:00:00 or 22:59:ss of the wait after a relaunch; set
        // 25 hours back, it is READY again.
        PlayerPrefs.SetString("LastSpin", DateTime.Now.AddHours(-1).Ticks.ToString());
        Relaunch();
        Assert.Null(Find("Glow"));
        Assert.False(Find("DPCount").GetComponent<Button>().interactable);
        Assert.Matches(@"^(22:59:\d\d|23:00:00)$", TextOf("DPCountText"));
        PlayerPrefs.SetString("LastSpin", DateTime.Now.AddHours(-25).Ticks.ToString());
        Relaunch();
        Assert.Equal("READY!", TextOf("DPCountText"));
    }

    [Fact]
    public void TheWheelPaysCoinsAPuzzlePartOrATryOncePerSpin()
    {
        Scenes.Click("InteractableDPButton");
        Scenes.Play(0.1f);
        var wheel = Find("Wheel").GetComponent<SpinWheel>();
        // A one-item prizes array forces the prize. The Spin call made while the click's spin
        // still turns pays nothing more, so the coins end at 50 rather than 100.
        wheel.prizes = new[] { "50" };
        Scenes.Click("SpinButton");
        Scenes.Play(1);
        wheel.Spin();
        Scenes.Play(2.1f);
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("50", TextOf("PrizeText"));

        // Each direct Spin is given 3.1 seconds, enough for the spin to end and pay.
        wheel.prizes = new[] { "Puzzle" };
        wheel.Spin();
        Scenes.Play(3.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Puzzles"));

        // "Try" grants another spin: the button is unlocked with "SPIN!" again and the coins stay
        // at 50.
        wheel.prizes = new[] { "Try" };
        wheel.Spin();
        Scenes.Play(3.1f);
        Assert.True(Find("SpinButton").GetComponent<Button>().interactable);
        Assert.Equal("SPIN!", TextOf("SpinButtonText"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void AFinishedAdPaysTenCoinsAndASkippedOrFailedOneOnlyLogs()
    {
        Assert.NotNull(Find("AdButton"));
        // The ad hides the menu until it answers on the next frame; the default Finished answer
        // pays 10 coins.
        Scenes.Click("AdButton");
        Assert.Null(Find("StartButton"));
        Scenes.Play(0.02f);
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("10", TextOf("PrizeText"));
        Assert.NotNull(Find("StartButton"));

        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // The next ads answer Skipped, then Failed. The menu comes back each time, no coins
            // are added and each case leaves its own log line.
            Advertisement.result = result;
            Scenes.Click("AdButton");
            Scenes.Play(0.02f);
            Assert.NotNull(Find("StartButton"));
        }
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Contains("Video was skipped", Log);
        Assert.Contains("Video failed to show", Log);
    }

    [Fact]
    public void SoundSettingsMuteTheMixerAndAreKeptAcrossLaunches()
    {
        var audio = AudioManager.instance;
        Assert.True(Playing("Theme"));
        // Meow is not among the manager's sounds, so the calls log the not-found message instead
        // of throwing.
        audio.Play("Meow");
        audio.Stop("Meow");
        Assert.Contains("Sound: Meow not found(", Log);
        Scenes.Click("ShopButton");
        Scenes.Play(0.1f);
        Scenes.Click("BackButton");
        Scenes.Play(0.1f);
        // After a trip to the shop and back, the same AudioManager instance and object remain, and
        // Find returns that one.
        Assert.Same(audio, AudioManager.instance);
        Assert.Same(audio.gameObject, Find("AudioManager"));

        Scenes.Click("SettingsButton");
        Scenes.Play(0.1f);
        // SoundOn sets the mixer's "volume" to -80, saves "Off" and is hidden; SoundOff saves "On"
        // and shows SoundOn again.
        Scenes.Click("SoundOn");
        Scenes.Play(0.02f);
        Assert.True(Scenes.mixer.GetFloat("volume", out float volume) && volume == -80);
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Null(Find("SoundOn"));
        Scenes.Click("SoundOff");
        Scenes.Play(0.02f);
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.NotNull(Find("SoundOn"));

        // The stored "Off" is applied again at launch.
        PlayerPrefs.SetString("Sound", "Off");
        Relaunch();
        Assert.True(Scenes.mixer.GetFloat("volume", out volume) && volume == -80);
    }

    [Fact]
    public void ALockHandsItsPartToTheUnlockButtonWhichSpendsAPuzzlePoint()
    {
        Scenes.Click("PuzzleButton");
        Scenes.Play(0.1f);
        // The third child of PuzzleGroup is part 2. Its first child's button hands index 2 to
        // UnlockButton and enables it.
        var part = Find("PuzzleGroup").transform.GetChild(2);
        part.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.True(Find("UnlockButton").GetComponent<Button>().interactable);
        Assert.Equal(2, Find("UnlockButton").GetComponent<Index>().partIndex);

        // With no puzzle points the unlock does nothing and the part keeps its lock child. With
        // one point, the point is spent, "Part2" becomes "UnlockedPart" and the lock goes.
        Scenes.Click("UnlockButton");
        Scenes.Play(0.02f);
        Assert.Equal(1, part.childCount);
        PlayerPrefs.SetInt("Puzzles", 1);
        Scenes.Click("UnlockButton");
        Scenes.Play(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("Puzzles"));
        Assert.Equal("UnlockedPart", PlayerPrefs.GetString("Part2"));
        Assert.Equal(0, part.childCount);

        // With parts 0 to 3 all unlocked, a relaunch drops UnlockButton, shows ShareButton and
        // shows Part0 with no lock.
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetString("Part" + i, "UnlockedPart");
        }
        Relaunch();
        Scenes.Click("PuzzleButton");
        Scenes.Play(0.1f);
        Assert.Null(Find("UnlockButton"));
        Assert.NotNull(Find("ShareButton"));
        Assert.Equal(0, Find("Part0").transform.childCount);
    }

    [Fact]
    public void PlayGamesSignsInWithTheStoredRecordAndShowsTheBoardOnlyWhenSignedIn()
    {
        // Record 7 is stored before the relaunch, and the board then shows 7, so the launch signs
        // in and reports the stored record.
        PlayerPrefs.SetInt("Record", 7);
        Relaunch();
        Assert.True(Social.localUser.authenticated);
        Scenes.Click("LeaderboardButton");
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: 7", Log);

        ((GooglePlayGames.BasicApi.PlayGamesLocalUser)Social.localUser).authenticated = false;
        // Once the user is signed out, the button only logs the request to connect.
        Scenes.Click("LeaderboardButton");
        Assert.Contains("Please, connect to Google Play Services", Log);
    }

    [Fact]
    public void RatingAndOnlineObjectsNeedTheNetwork()
    {
        // Rating opens the store page, which here is only logged.
        Scenes.Click("RateButton");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Log);

        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline, RateGame opens nothing: exactly one logged OpenURL is followed by " https".
        Find("LoadScenes").GetComponent<LoadScenes>().RateGame();
        Assert.Single(Log.Split("OpenURL"), part => part.StartsWith(" https"));
        Relaunch();
        // A launch without network leaves no RateButton.
        Assert.Null(Find("RateButton"));
    }

    [Fact]
    public void TheSceneIsDressed()
    {
        // The background gets one child and the camera sits at z = -10.
        Assert.Equal(1, Find("Background").transform.childCount);
        Assert.Equal(-10, Find("Main Camera").transform.position.z);
        // Over half a second the DPCount scale changes but stays within 0.9 to 1.1.
        float scale = Find("DPCount").transform.localScale.x;
        Scenes.Play(0.5f);
        Assert.InRange(Find("DPCount").transform.localScale.x, 0.9f, 1.1f);
        Assert.NotEqual(scale, Find("DPCount").transform.localScale.x);

        Scenes.Click("StartButton");
        Scenes.Play(0.5f);
        var hand = Find("TutorialHand").transform.position;
        Assert.True(hand.x > 0 && hand.y > -2 && hand.y < 2);
        float alpha = Find("TutorialText").GetComponent<Text>().color.a;
        // The tutorial text's alpha follows PingPong(time × 2, 1). For example, at time 0.6 the
        // input is 1.2, Repeat(1.2, 2) gives 1.2, and 1 - |1 - 1.2| = 0.8.
        Assert.Equal(Mathf.PingPong(Time.time * 2, 1), alpha, 3);

        Drag(0);
        // The cat is hit by the first spawned obstacle. After 1.1 seconds the GameOver text's
        // alpha reads 0.99 to three places.
        HitCat(PlayUntil("Obstacle(Clone)"));
        Scenes.Play(1.1f);
        Assert.Equal(0.99f, Find("GameOver").GetComponent<Text>().color.a, 3);
    }
}
