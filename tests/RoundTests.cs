/*
 * Tests that play whole rounds from the main menu and check each stage. These stages are the
 * tutorial before the first drag, the stretch and return of the cat's body while dragging, and
 * where spawned obstacles and cookies appear. They also cover scoring, coin pickup, the single
 * ending on a hit, the saved record, leaderboard scores and ad counts over several games. Coins
 * and the record are read back from PlayerPrefs.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void StartShowsTheGameAndTheFirstDragEndsTheTutorial()
    {
        Assert.NotNull(Find("MenuCanvas"));
        Assert.Null(Find("GameCanvas"));
        Assert.Equal("GingerCat(Clone)", Find("GameScene").transform.GetChild(0).name);
        // Before any tap, the menu is shown, the cat is the first child of GameScene and the theme
        // music plays.
        Assert.True(Playing("Theme"));

        Scenes.Click("StartButton");
        Scenes.Play(3);
        Assert.False(Playing("Theme"));
        Assert.True(Playing("GameProcess"));
        Assert.Null(Find("MenuCanvas"));
        Assert.NotNull(Find("Tutorial"));
        // Three seconds after start, no obstacle has spawned while the tutorial is up.
        Assert.Null(Find("Obstacle(Clone)"));

        // A zero pixel drag still counts as the first drag. The tutorial then closes between 0.9
        // and 1.1 seconds later.
        Drag(0);
        Scenes.Play(0.9f);
        Assert.NotNull(Find("Tutorial"));
        Scenes.Play(0.2f);
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(PlayUntil("Obstacle(Clone)"));
    }

    [Fact]
    public void LaterGamesSpawnWithoutTheTutorial()
    {
        HitCat(StartUntil("Obstacle(Clone)"));
        Scenes.Play(1.1f);
        Scenes.Click("LoseHomeButton");
        Scenes.Play(0.1f);

        Scenes.Click("StartButton");
        // Without the tutorial, the first obstacle still takes more than 0.9 seconds but no more
        // than 3.1 seconds.
        Scenes.Play(0.9f);
        Assert.Null(Find("Tutorial"));
        Assert.Null(Find("Obstacle(Clone)"));
        Scenes.Play(2.2f);
        Assert.NotNull(Find("Obstacle(Clone)"));
    }

    [Fact]
    public void DraggingStretchesTheCatWithinItsRangeAndReleaseReturnsIt()
    {
        Scenes.Click("StartButton");
        Scenes.Play(0.1f);
        // 96 pixels of 1920 are 0.5 world units at orthographicSize 5; moveKoef 2 makes 1.
        Drag(96);
        Assert.Equal(1, Body.localPosition.y, 3);
        Assert.Equal(0, Body.localPosition.x, 3);
        Assert.Equal(1, Find("Head").transform.localPosition.y, 3);
        Assert.Equal(2, Find("Neck").transform.localScale.y, 3);
        // Tail scale is 1 - 0.5 / 3, about 0.833, for the same 1 unit of body travel.
        Assert.Equal(1 - 0.5f / 3, Find("Tail").transform.localScale.y, 3);

        // By the existing scale, 960 pixels would be 10 world units, but the body stops at 3.
        Drag(960);
        Assert.Equal(3, Body.localPosition.y, 3);
        // After release the body comes back gradually, from 3 to about 2 in one second and to 0 by
        // 3.1 seconds.
        Find("ScrollScreen").SendMessage("OnMouseUp");
        Scenes.Play(1);
        Assert.Equal(2, Body.localPosition.y, 1);
        Scenes.Play(2.1f);
        Assert.Equal(0, Body.localPosition.y, 3);
    }

    [Fact]
    public void SpawnersPlaceObstaclesAtTheBodyAndCookiesAboveOrBelowItForTheirLifeTime()
    {
        var obstacle = StartUntil("Obstacle(Clone)");
        Assert.Equal("ObstacleSpawner", obstacle.transform.parent.name);
        // Obstacles appear within one unit of the body's height and at x about -6; cookies appear
        // at least one unit above or below it.
        Assert.InRange(obstacle.transform.position.y, Body.position.y - 1, Body.position.y + 1);
        Assert.Equal(-6, obstacle.transform.position.x, 1);
        var cookie = PlayUntil("FishCookie(Clone)");
        Assert.Equal("FishCookieSpawner", cookie.transform.parent.name);
        Assert.True(cookie.transform.position.y >= Body.position.y + 1 || cookie.transform.position.y <= Body.position.y - 1);

        // Both spawned objects are gone 5.1 seconds later without being touched.
        Scenes.Play(5.1f);
        Assert.False(obstacle);
        Assert.False(cookie);
    }

    [Fact]
    public void AnObstaclePastTheCatScoresOnce()
    {
        var obstacle = StartUntil("Obstacle(Clone)");
        // This loop has no frame cap, so it runs until the first score arrives.
        while (Score.scoreCount == 0)
        {
            Scenes.Play(0.02f);
        }
        // The point is given only once the obstacle has passed x = 1.
        Assert.True(obstacle.transform.position.x > 1);
        var plus = Find("ScorePlusParent").transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
        Assert.Equal("+1", plus.text);
        Assert.True(Find("ScoreUpAudioSource").GetComponent<AudioSource>().isPlaying);
        // The bonus counter counts down from 10 with each score; PlayTests shows it back at "10"
        // when a bonus is offered.
        Assert.Equal("9", TextOf("BonusCount"));
        float height = plus.transform.position.y;
        Scenes.Play(0.5f);
        // Half a second more play must not score the same obstacle a second time.
        Assert.Equal(1, Score.scoreCount);
        Assert.Equal("1", TextOf("ScoreInGame"));
        Assert.True(plus.transform.position.y > height);
        // The "+1" label rises and fades after the score.
        Assert.True(plus.color.a < 1);
    }

    [Fact]
    public void ACookieInTheCatsTriggerPaysCoins()
    {
        var cookie = StartUntil("FishCookie(Clone)");
        var where = cookie.transform.position;
        // Sending OnTriggerEnter with the cookie's collider acts as the cookie touching the head.
        Find("Head").SendMessage("OnTriggerEnter", cookie.GetComponent<Collider>());
        Scenes.Play(0.02f);
        Assert.False(cookie);
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.True(Playing("FishCookiePickUp"));
        var effect = Find("PickUpEffect(Clone)");
        Assert.Equal("GameScene", effect.transform.parent.name);
        // The pickup effect is placed under GameScene at the height of the collected cookie.
        Assert.Equal(where.y, effect.transform.position.y, 3);

        Find("PauseBut").SendMessage("OnMouseUpAsButton");
        Scenes.Click("HomeButton");
        Scenes.Play(0.1f);
        // The coin total saved in PlayerPrefs is what the menu shows after going home.
        Assert.Equal("1", TextOf("Coins"));
    }

    [Fact]
    public void AHitEndsTheRoundOnceAndShowsTheLoseTab()
    {
        var obstacle = StartUntil("Obstacle(Clone)");
        // Score is set directly so the record and leaderboard values can be checked.
        Score.scoreCount = 3;
        HitCat(obstacle);
        // The second hit must change nothing: one lose sound, one leaderboard entry, a game count
        // of 1.
        HitCat(obstacle);
        Assert.True(Playing("Lose"));
        Assert.Equal(3, PlayerPrefs.GetInt("Record"));
        Assert.Equal(3, PlayGamesPlatform.Instance.scores.Values.Single());
        Assert.False(Find("ScrollScreen").GetComponent<DragCat>().enabled);
        Assert.Equal(1, Game_Manager.gamesCount);
        // The lose tab shows up between 0.9 and 1.1 seconds after the hit.
        Scenes.Play(0.9f);
        Assert.Null(Find("LoseTab"));
        Scenes.Play(0.2f);
        Assert.Equal("3", TextOf("ScoreInTab"));
        Assert.Equal("3", TextOf("HighScoreInTab"));
        Assert.Null(Find("PauseBut"));
        Assert.Null(Find("ScoreInGame"));
        Assert.Null(Find("ObstacleSpawner"));
        Assert.Null(Find("FishCookieSpawner"));
    }

    [Fact]
    public void AnOldRecordStaysAndEveryFourthGameFromTheFifthShowsAnAd()
    {
        // A higher earlier record must survive five games that each score 3.
        PlayerPrefs.SetInt("Record", 10);
        for (int game = 1; game <= 5; game++)
        {
            Score.scoreCount = 3;
            // The first game starts from the menu; restarts from the lose tab go straight into a
            // round, so later games only wait for an obstacle.
            HitCat(game == 1 ? StartUntil("Obstacle(Clone)") : PlayUntil("Obstacle(Clone)"));
            // No ad is shown in games 1 to 4; the fifth hit shows exactly one.
            Assert.Equal(game == 5 ? 1 : 0, Advertisement.shown);
            Scenes.Play(1.1f);
            Scenes.Click("LoseRestartButton");
            Scenes.Play(0.1f);
        }
        Assert.Equal(10, PlayerPrefs.GetInt("Record"));
        Assert.Equal(0, PlayGamesPlatform.Instance.scores.Values.Single());
    }
}
