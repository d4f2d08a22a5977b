/*
 * Exercises the settings, gift, reminder, sharing and leaderboard paths, and the UI animations,
 * through messages to scene objects. It then reads the results from PlayerPrefs, log lines, and
 * the purchase and notification managers. Purchases depend on the manager's Owned set, which the
 * base constructor clears and one test fills. Waits let spinners, countdowns and animations run
 * before they are checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PagesTests : SceneTest
{
    /// <summary>
    /// The label is read on every access, so each read after a wait sees the current countdown.
    /// </summary>
    static string Bonus { get { return Of<Text>("BonusPage").text; } }

    [Fact]
    public void AnUnpaidRemoveAdsLeavesAdsOnAndStopsTheSpinner()
    {
        // Nothing is owned, so the purchase fails. The spinner runs until the failure arrives 0.1
        // s later, and ads stay on.
        Run("wait 0.1", "send SettingPage setActiveOn", "send SettingPage RemoveAds");
        Assert.True(Host.Find("SettingPage").activeSelf);
        Assert.True(Handheld.spinning);
        Run("wait 0.1");
        Assert.False(Handheld.spinning);
        Assert.Contains("Product Remove_Ads purchase Failed", Log);
        Assert.Equal(0, GameManager.isAdsRemoved);
        Run("send SettingPage setActiveOff");
        Assert.False(Host.Find("SettingPage").activeSelf);
    }

    [Fact]
    public void RestoreUnlocksExactlyTheOwnedProducts()
    {
        Run("wait 0.1", "send SettingPage RestorePurchase", "wait 0.1");
        // With nothing owned, a restore still sets the first and last flags of the 21-flag string.
        Assert.Equal("100000000000000000001", PlayerPrefs.GetString("CharacterUnlocked"));
        Assert.Equal(0, GameManager.isAdsRemoved);
        // Owning these two products flips the second flag, saves AdsRemoved as 1 and destroys the
        // banner.
        UM_InAppPurchaseManager.Instance.Owned.UnionWith(new[] { "Monkey", "Remove_Ads" });
        Run("send SettingPage RestorePurchase", "wait 0.1");
        Assert.False(Handheld.spinning);
        Assert.Equal("110000000000000000001", PlayerPrefs.GetString("CharacterUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemoved"));
        Assert.Contains("Banner 0 destroyed", Log);
        Run("send HUD RestartScene", "wait 0.1");
        // After the reload, the first three unlock flags match the saved "110".
        Assert.Equal(new[] { true, true, false }, GameManager.CharacterUnlocked.Take(3));
    }

    [Fact]
    public void TheGiftPageCountsTheBonusDownAndCloses()
    {
        // Passing false opens the gift page with its countdown, which swaps the HUD for the
        // character camera and starts the bonus between 5 and 10.
        Run("wait 0.1", "send FreeGift SetFreePageOn false");
        Assert.True(Host.Find("Character Camera").activeSelf);
        Assert.False(Host.Find("HUD").activeSelf);
        Assert.InRange(int.Parse(Bonus), 5, 10);
        Run("wait 10");
        Assert.Equal("0", Bonus);
        Assert.True(GameManager.IsTimerFinished);
        Run("send FreeGift setActiveOff");
        Assert.True(Host.Find("HUD").activeSelf);
        Assert.False(Host.Find("Character Camera").activeSelf || Host.Find("FreeGift").activeSelf);
    }

    [Fact]
    public void TheFreeCharacterPageRunsNoCountdown()
    {
        // Passing true opens the free character page instead, where the bonus stays 0 and the
        // timer never finishes.
        Run("wait 0.1", "send FreeGift SetFreePageOn true", "wait 1.5");
        Assert.Equal("0", Bonus);
        Assert.False(GameManager.IsTimerFinished);
    }

    [Fact]
    public void AfterGameOverCoinsComeOnlyThroughTheGiftPageAndShowOnceItCloses()
    {
        // Once the run has ended, addCoinWith does nothing until the gift page is open. With the
        // page open, the coins are saved at once, but the label shows them only after the page
        // closes.
        Run("wait 1.5", "tap", "touch BarLeft", "send GameManager addCoinWith 10");
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Run("send FreeGift SetFreePageOn true", "send GameManager addCoinWith 10");
        Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("0", GameManager.Instance.CoinLabel.text);
        Run("send FreeGift setActiveOff");
        Assert.Equal("10", GameManager.Instance.CoinLabel.text);
    }

    [Fact]
    public void OnlyAReminderChoiceOfOneSchedulesFreeCoins()
    {
        // The constructor does not clear Scheduled, so its size is taken first and only the later
        // entries are compared.
        int before = UM_NotificationController.Instance.Scheduled.Count;
        Run("wait 0.1", "send GameManager ShowReminderOption");
        Assert.True(Host.Find("ReminderScreen").activeSelf);
        Run("send GameManager SetUserWantsToBeRemindedTo 0");
        Assert.False(Host.Find("ReminderScreen").activeSelf);
        Assert.Equal(before, UM_NotificationController.Instance.Scheduled.Count);
        // Choice 1 saves ShouldRemind and schedules the 3000 s entry, and SetNotificationWith adds
        // its own 60 s entry after it.
        Run("send GameManager ShowReminderOption", "send GameManager SetUserWantsToBeRemindedTo 1", "send GameStateManager SetNotificationWith 60");
        Assert.False(Host.Find("ReminderScreen").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ShouldRemind"));
        Assert.Equal(new[] { "Free Coins in 3000 s", "Free Coins in 60 s" }, UM_NotificationController.Instance.Scheduled.Skip(before));
    }

    [Fact]
    public void ShareAndTweetCarryTheScoreWithTheRightText()
    {
        Run("wait 1.5", "tap", "send GameManager addScore", "send Social shareAction");
        Assert.Contains("Share: I Scored my best 1 at Game #DashUp2. Can you beat me?", Log);
        Assert.Contains("with a 1080x1920 image", Log);
        Assert.Contains("Screenshot saved to the gallery", Log);
        // The best is written straight to PlayerPrefs, and the restart reloads it, so the tweet
        // pairs this run's score of 1 with a best of 5.
        PlayerPrefs.SetInt("BestScore", 5);
        Run("send HUD RestartScene", "wait 1.5", "tap", "send GameManager addScore", "send Social tweetAction");
        Assert.Contains("Tweet: I Scored 1 at Game #DashUp2. My Best is 5.", Log);
    }

    [Fact]
    public void TheLeaderboardListsTheSubmittedBest()
    {
        PlayerPrefs.SetInt("BestScore", 9);
        // The run ends at 0, which does not beat 9, so the leaderboard shows the stored 9.
        Run("send HUD RestartScene", "wait 1.5", "tap", "touch BarLeft", "send GameManager showLeaderboard");
        Assert.Contains("Leaderboard LeaderboardID: 9", Log);
    }

    [Fact]
    public void TheFreeCoinTextIsLocalised()
    {
        Run("wait 0.1");
        Assert.Equal("Free Coin In 50M", Of<Text>("FreeCoinText").text);
    }

    [Fact]
    public void OneOfTheThreeTunesPlays()
    {
        Run("wait 0.1");
        // The playing clip must both appear in the log and be one of the three tunes.
        Assert.Contains("Sound " + Of<AudioSource>("Music").clip.name, Log);
        Assert.Contains(Of<AudioSource>("Music").clip.name, new[] { "music 1", "music 2", "music 3" });
    }

    [Fact]
    public void UiElementsMoveScaleAndFadeAsTheirCommentsSay()
    {
        Run("wait 0.6");
        Assert.Equal(0, Of<Image>("TransitionOverlay").color.a, 3);
        Run("send Score MoveInAnimation", "send BestScore Appear", "send StoreButton moveInAnimation",
            "send TransitionOverlay StartTransition", "wait 1.3");
        // After 1.3 s the score sits at x 540 and y 1920 × 0.88 = 1689.6, with the store button at
        // x 270 and the overlay fully opaque.
        Assert.Equal(540, Of<Transform>("Score").position.x, 3);
        Assert.Equal(1920 * 0.88f, Of<Transform>("Score").position.y, 2);
        Assert.Equal(1, Of<Transform>("BestScore").localScale.x, 3);
        Assert.Equal(270, Of<Transform>("StoreButton").position.x, 3);
        Assert.Equal(1, Of<Image>("TransitionOverlay").color.a, 3);
        Run("send StoreButton moveOutAnimation", "send TapTutorial ActiveBlinkingAnimation", "wait 0.5");
        Assert.Equal(0, Of<Transform>("StoreButton").position.x, 3);
        // While blinking, Tap and Untap are expected to have different alpha values.
        Assert.NotEqual(Of<Image>("Tap").color.a, Of<Image>("Untap").color.a);
        Run("send TapTutorial turnOffTutorial", "wait 0.1");
        // Turning the tutorial off is expected to remove both objects from the scene.
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Tap" || o.name == "Untap");
    }
}
