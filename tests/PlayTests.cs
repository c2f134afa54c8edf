/*
 * Tests that drive the game through fixed time steps and check scene objects and shared static
 * fields. They cover the bonus offered after scored obstacles, the separate effect of each bonus
 * kind, the pause menu and the back key on each screen. BonusManager.bonusNow, Score.scoreCount,
 * both koef fields and Time.timeScale are static, so the tests set or read them directly rather
 * than through scene objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Bonus calls Find on every access, so after a restart it reaches the BonusManager in the new
    /// scene instead of holding a destroyed one.
    /// </summary>
    static BonusManager Bonus => Find("BonusManager").GetComponent<BonusManager>();

    static Image BonusIcon => Bonus.bonusPlace;

    /// <summary>
    /// Steps in 0.02 second frames until the score reaches the target, capped at 5000 frames (100
    /// seconds of game time). It does not fail at the cap, so the assertions that follow are what
    /// catch a score that never arrives.
    /// </summary>
    static void PlayUntilScored(int score)
    {
        for (int frame = 0; frame < 5000 && Score.scoreCount < score; frame++)
        {
            Scenes.Play(0.02f);
        }
    }

    [Fact]
    public void TenScoredObstaclesOfferABonusThatRunsForItsTime()
    {
        StartUntil("Obstacle(Clone)");
        // At nine scores no bonus is offered yet; the tenth score plus one more frame brings the
        // icon in.
        PlayUntilScored(9);
        Assert.Null(Find("BonusIcon"));
        PlayUntilScored(10);
        Scenes.Play(0.02f);
        Assert.Equal("10", TextOf("BonusCount"));
        Assert.NotNull(Find("BonusIcon"));

        // The expected effects depend on which bonus was offered, so the sprite name is read
        // before the click.
        string bonus = BonusIcon.sprite.name;
        Scenes.Click("BonusIcon");
        Scenes.Play(1);
        Assert.Null(Find("BonusCount"));
        // One second into a bonus, the icon is dimmed to alpha 0.7 and its fill sits strictly
        // between empty and full, like a running countdown.
        Assert.Equal(0.7f, BonusIcon.color.a);
        Assert.InRange(BonusIcon.fillAmount, 0.01f, 0.99f);
        // Only the bonus that was offered changes its value; the other two stay at 1.
        Assert.Equal(bonus == "SlowMotion" ? 0.5f : 1, Time.timeScale);
        Assert.Equal(bonus == "CoinsX2" ? 2 : 1, CoinPickUp.koef);
        Assert.Equal(bonus == "ScoreX2" ? 2 : 1, ThrowObject.koef);
        // This makes 5.1 seconds since the click, so every value must be back at 1 and the counter
        // shown again.
        Scenes.Play(4.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, CoinPickUp.koef);
        Assert.Equal(1, ThrowObject.koef);
        Assert.Null(Find("BonusIcon"));
        Assert.NotNull(Find("BonusCount"));
    }

    [Fact]
    public void EachBonusDoublesItsOwnValueAndNoNewOneIsOfferedWhileItRuns()
    {
        var cookie = StartUntil("FishCookie(Clone)");
        // Writing the private index after the offering frame swaps in the bonus under test before
        // the click. Index 0 goes last because its branch ends the round and returns.
        var index = typeof(BonusManager).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (int bonus in new[] { 1, 2, 0 })
        {
            BonusManager.bonusNow = true;
            Scenes.Play(0.02f);
            index.SetValue(Bonus, bonus);
            Scenes.Click("BonusIcon");
            // Asking for a new bonus while one runs must leave the icon's button disabled.
            BonusManager.bonusNow = true;
            Scenes.Play(0.02f);
            Assert.False(BonusIcon.GetComponent<Button>().interactable);
            if (bonus == 1)
            {
                // With index 1 one cookie pays 2 coins, where RoundTests shows a plain cookie
                // paying 1.
                Find("Head").SendMessage("OnTriggerEnter", cookie.GetComponent<Collider>());
                Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
            }
            else if (bonus == 2)
            {
                int score = Score.scoreCount;
                // The loop stops at the first score at or above score + 1, so a doubled obstacle
                // lands on exactly score + 2.
                PlayUntilScored(score + 1);
                Assert.Equal(score + 2, Score.scoreCount);
            }
            else
            {
                Assert.NotNull(Find("FreezeEffect"));
                Assert.Equal(0.5f, Time.timeScale);
                // A hit during slow motion restores time scale 1 and removes the freeze effect.
                HitCat(PlayUntil("Obstacle(Clone)"));
                Assert.Equal(1, Time.timeScale);
                Assert.Null(Find("FreezeEffect"));
                return;
            }
            // 5.1 seconds lets the bonus run out, so the button must be enabled again.
            Scenes.Play(5.1f);
            Assert.True(BonusIcon.GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void PauseHoldsTheGameAndResumeRestartOrHomeLeaveIt()
    {
        var obstacle = StartUntil("Obstacle(Clone)");
        Find("PauseBut").SendMessage("OnMouseUpAsButton");
        var where = obstacle.transform.position;
        // With time scale 0, five seconds pass without moving the obstacle or destroying it,
        // although obstacles are gone after 5.1 seconds of normal play.
        Scenes.Play(5);
        Assert.NotNull(Find("PauseMenu"));
        Assert.Null(Find("PauseBut"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(where.x, obstacle.transform.position.x);
        // Unity's bool conversion on an object is false once it is destroyed, so this checks the
        // obstacle still exists.
        Assert.True(obstacle);

        Scenes.Click("ResumeButton");
        Scenes.Play(0.1f);
        Assert.Null(Find("PauseMenu"));
        Assert.NotNull(Find("PauseBut"));
        Assert.NotNull(Find("ScrollScreen"));
        Assert.True(obstacle.transform.position.x > where.x);

        BonusManager.bonusNow = true;
        Scenes.Play(0.02f);
        Find("PauseBut").SendMessage("OnMouseUpAsButton");
        Scenes.Click("RestartButton");
        Scenes.Play(0.1f);
        // Restart loads a fresh round, so the obstacle from before is destroyed.
        Assert.False(obstacle);
        BonusManager.bonusNow = true;
        Scenes.Play(0.02f);
        Assert.NotNull(Find("BonusIcon"));
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("GameCanvas"));
        Assert.NotNull(PlayUntil("Obstacle(Clone)"));

        Find("PauseBut").SendMessage("OnMouseUpAsButton");
        Scenes.Click("HomeButton");
        Scenes.Play(0.1f);
        Assert.NotNull(Find("CanvasMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    static void Escape()
    {
        // Playing one frame after the key press lets the key be handled before the assertions.
        Input.PressKey(KeyCode.Escape);
        Scenes.Play(0.02f);
    }

    [Fact]
    public void TheBackKeyActsOnTheScreenShown()
    {
        Scenes.Click("InteractableDPButton");
        Scenes.Play(0.02f);
        Scenes.Click("SpinButton");
        // Escape while the spin runs does not close the daily prize screen; after three seconds it
        // does.
        Escape();
        Assert.NotNull(Find("CanvasDailyPrize"));
        Scenes.Play(3);
        Escape();
        Assert.Null(Find("CanvasDailyPrize"));
        Assert.NotNull(Find("CanvasMenu"));
        Assert.Null(Find("Glow"));
        // With the glow gone and the DPCount button disabled, the prize can't be taken twice.
        Assert.False(Find("DPCount").GetComponent<Button>().interactable);

        Scenes.Click("SettingsButton");
        Scenes.Play(0.02f);
        Escape();
        Assert.Null(Find("CanvasSettings"));
        Assert.NotNull(Find("CanvasMenu"));
        Assert.False(Application.quitRequested);
        // Escape on the main menu is the only step here that asks the application to quit.
        Escape();
        Assert.True(Application.quitRequested);

        Scenes.Click("StartButton");
        Scenes.Play(0.1f);
        Escape();
        Assert.True(PauseMenu.gameIsPaused);
        Assert.NotNull(Find("PauseMenu"));
        // A second Escape from the pause menu leaves the round for the main menu.
        Escape();
        Scenes.Play(0.02f);
        Assert.NotNull(Find("CanvasMenu"));

        Scenes.Click("ShopButton");
        Scenes.Play(0.1f);
        Escape();
        Scenes.Play(0.02f);
        Assert.NotNull(Find("GameManager"));
    }
}
