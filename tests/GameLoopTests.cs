/*
 * Drives one running game through taps, bar hits, landings, score and coin messages, character
 * selection and scene restarts, then checks labels, physics state, part transforms, PlayerPrefs,
 * analytics events and logged lines. Each test inherits a fresh install from SceneTest, and Run
 * lets time pass or sends input and messages in order. The waits matter because taps only count
 * once play is enabled. Hits and messages after game over are expected to change nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GameLoopTests : SceneTest
{
    [Fact]
    public void ASavedGameIsLoadedOnStart()
    {
        PlayerPrefs.SetInt("Coin", 12);
        PlayerPrefs.SetInt("BestScore", 5);
        PlayerPrefs.SetInt("SelectedCharacter", 19);
        PlayerPrefs.SetInt("AdsRemoved", 1);
        PlayerPrefs.SetInt("ShouldRemind", 1);
        PlayerPrefs.SetInt("TotalGamePlayed", 3);
        // A second host is started because the one from the base constructor loaded before these
        // PlayerPrefs values were written, so only this one reads them on start.
        new Host();
        Run("wait 0.1");
        Assert.Equal("12", GameManager.Instance.CoinLabel.text);
        Assert.Equal("Best: 5", GameManager.Instance.bestScoreLabel.text);
        Assert.Equal("Cat", Host.Player().name);
        Assert.Equal(1, GameManager.isAdsRemoved);
        Assert.Equal(1, GameManager.UsersWantsToBeReminded);
        Assert.Equal(3, GameManager.TotalGamePlayed);
    }

    [Fact]
    public void TapJumpsWithTheSoundAndAnimatesTheCharacter()
    {
        // The 1.5 s wait comes before the tap because a tap at 0.1 s is ignored, as the next test
        // shows.
        Run("wait 1.5", "tap");
        Assert.Equal(new Vector3(0, 44, 0), Body.velocity);
        Assert.Contains("Sound jump", Log);
        Assert.True(GameManager.GameStateStartPlay);
        Run("wait 0.1");
        Assert.True(Part("eye_left").localPosition.y > 0);
        Run("wait 0.7");
        // By now 0.8 s have passed since the tap, and the left arm is expected to sit at 270
        // degrees within one decimal.
        Assert.Equal(270, Part("arm_left").eulerAngles.z, 1);
    }

    [Fact]
    public void TapIsIgnoredBeforePlayOverUiOnTheCharacterPageAndAfterGameOver()
    {
        // Each tap below is blocked for a different reason: too early, pointer over UI, the free
        // character page open, then game over.
        Run("wait 0.1", "tap");
        Assert.Equal(default(Vector3), Body.velocity);
        Run("wait 1.5");
        EventSystem.current.pointerOverUI = true;
        Run("tap");
        Assert.Equal(default(Vector3), Body.velocity);
        EventSystem.current.pointerOverUI = false;
        Run("send FreeGift SetFreePageOn true", "tap");
        Assert.Equal(default(Vector3), Body.velocity);
        // Closing the page lets this tap start play, and the BarLeft touch ends the run straight
        // away.
        Run("send FreeGift setActiveOff", "tap", "touch BarLeft");
        // The earlier tap left an upward velocity, so it is zeroed here; any jump from the tap
        // after game over would then show up as a nonzero value.
        Body.velocity = default(Vector3);
        Run("tap");
        Assert.Equal(default(Vector3), Body.velocity);
    }

    [Fact]
    public void CharactersSetThemselvesUpInStart()
    {
        Run("wait 1");
        // This fixed starting height is also the base of the fifty-below check in the last test.
        Assert.Equal(-15.43487f, Host.Player().transform.position.y, 3);
        Assert.Equal(180, Host.Player().transform.eulerAngles.y, 1);
        // Each Select restarts the scene with another slot; slots 7 and 12 are expected to keep
        // moving while idle, and slot 5's leg is checked once it has jumped.
        Select(7);
        float beeYaw = Host.Player().transform.eulerAngles.y;
        Run("wait 0.25");
        Assert.NotEqual(beeYaw, Host.Player().transform.eulerAngles.y, 1);
        Select(12);
        float flap = Part("arm_left").eulerAngles.z;
        Run("wait 0.05");
        Assert.NotEqual(flap, Part("arm_left").eulerAngles.z, 1);
        Select(5);
        Run("tap", "wait 0.33");
        Assert.Equal(270, Part("leg_left").eulerAngles.z, 0);
    }

    [Fact]
    public void AddScoreCountsAndPulsesTheLabel()
    {
        Run("wait 1.5", "tap", "send GameManager addScore", "send GameManager addScore", "wait 0.5");
        Assert.Equal("2", GameManager.Instance.scoreLabel.text);
        // Half a second after the second point, the score label is expected at 0.75 scale.
        Assert.Equal(0.75f, Of<Transform>("Score").localScale.x, 3);
    }

    [Fact]
    public void AFireBarEndsTheRunWithItsEffects()
    {
        Run("wait 1.5", "tap", "send GameManager addScore", "send GameManager addScore");
        Vector3 camera = Camera.main.transform.position;
        Run("touch BarLeftFire");
        Assert.True(GameManager.GameStateGameOver);
        Assert.Equal(new Color(1, 66f / 255f, 52f / 255f), Of<Image>("HitEffect").color);
        Assert.Contains("Sound hit fire bar", Log);
        Assert.Equal("HitByFire", Analytics.events.Last());
        Assert.True(Of<ParticleSystem>("FireHit").isPlaying);
        Assert.Contains("submitted to LeaderboardID", Log);
        // The saved best starts at 0 on a fresh install, so the two points become the new best of
        // 2.
        Assert.Equal("Best: 2", GameManager.Instance.bestScoreLabel.text);
        Run("wait 0.1");
        // The camera is expected to move during the hit and to be back at its old position 1.1 s
        // later, when the body is no longer kinematic.
        Assert.NotEqual(camera, Camera.main.transform.position);
        Assert.True(Body.isKinematic);
        Run("wait 1");
        Assert.False(Body.isKinematic);
        Assert.Equal(camera, Camera.main.transform.position);
        Assert.Equal(-20, Of<Transform>("BarLeftFire").position.x, 3);
        Assert.Equal(20, Of<Transform>("BarRightIce").position.x, 3);
    }

    /// <summary>
    /// held is whether the body is kinematic 0.1 s after the hit, and gravity is the expected
    /// Physics.gravity.y for that bar kind.
    /// </summary>
    [Theory]
    [InlineData("BarRightElectric", "HitByElectric", "hit electric bar", "ElectricHit", true, -80)]
    [InlineData("BarLeftIce", "HitByIce", "hit ice bar", "IceHit", true, -250)]
    [InlineData("BarRight", "HitByNormal", "hit normal bar", "NormalHit", false, -250)]
    public void EachBarKindHasItsOwnEffect(string bar, string analyticsEvent, string sound, string particle, bool held, float gravity)
    {
        Run("wait 1.5", "tap", "touch " + bar, "wait 0.1");
        Assert.True(GameManager.GameStateGameOver);
        Assert.Equal(analyticsEvent, Analytics.events.Last());
        Assert.Contains("Sound " + sound, Log);
        Assert.True(Of<ParticleSystem>(particle).isPlaying);
        Assert.Equal(held, Body.isKinematic);
        Assert.Equal(gravity, Physics.gravity.y);
        Run("wait 1");
        Assert.False(Body.isKinematic);
    }

    [Fact]
    public void OnlyTheFirstHitDuringPlayCountsAndTheScoreFreezes()
    {
        // A bar touched before the first tap does not end the run, because play has not started.
        Run("wait 1.5", "touch BarLeftFire");
        Assert.False(GameManager.GameStateGameOver);
        Run("tap", "touch BarLeftFire");
        int events = Analytics.events.Count;
        // After the first hit, a second bar and an addScore add no analytics event and leave the
        // score at 0.
        Run("touch BarRightElectric", "send GameManager addScore");
        Assert.Equal(events, Analytics.events.Count);
        Assert.Equal("0", GameManager.Instance.scoreLabel.text);
    }

    [Fact]
    public void NewBestShowsOnlyWhenTheOldBestWasAboveZero()
    {
        // The old best is 0 here, so a score of 1 shows as plain "Best: 1". After the restart, 2
        // beats 1 and shows the "NEW" prefix.
        Run("wait 1.5", "tap", "send GameManager addScore", "touch BarLeft");
        Assert.Equal("Best: 1", GameManager.Instance.bestScoreLabel.text);
        Run("send HUD RestartScene", "wait 1.5", "tap", "send GameManager addScore", "send GameManager addScore", "touch BarLeft");
        Assert.Equal("NEW Best: 2", GameManager.Instance.bestScoreLabel.text);
    }

    [Fact]
    public void LandingAfterGameOverPlaysTheEffectsAndRaisesTheButtonsOnce()
    {
        // A landing during play does not count as hitting the ground. Only the landings after the
        // BarLeft game over do.
        Run("wait 1.5", "tap", "land");
        Assert.False(GameManager.CharacterHitGround);
        Run("touch BarLeft", "land", "wait 0.5", "land", "wait 0.5");
        Assert.True(GameManager.CharacterHitGround);
        Assert.Contains("Sound hit ground", Log);
        Assert.True(Of<ParticleSystem>("SmokePuff").isPlaying && Of<ParticleSystem>("SmokeRing").isPlaying);
        // The buttons end at 1920 × 0.28 = 537.6 even after a second landing.
        Assert.Equal(1920 * 0.28f, Of<Transform>("GameOverButtons").position.y, 2);
    }

    [Fact]
    public void CoinsAreAddedReducedAndSaved()
    {
        // 50 added, then 20 taken away, leaves 30 in both the label and PlayerPrefs.
        Run("wait 0.1", "send GameManager addCoinWith 50", "send GameManager reduceCoinWith 20");
        Assert.Equal("30", GameManager.Instance.CoinLabel.text);
        Assert.Equal(30, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void ASelectionShowsTheChosenCharacterAfterTheReload()
    {
        Select(4);
        Run("tap", "wait 0.1");
        Assert.Equal("Squirrel", Host.Player().name);
        Assert.InRange(Part("Tail").eulerAngles.x, 270, 359);
        // Setting the global value and sending SetCharacterSelectionToGlobalValue reloads with
        // slot 9 and saves it.
        GameManager.CharacterPageSelectedCharacter = 9;
        Run("send GameManager SetCharacterSelectionToGlobalValue", "wait 0.1");
        Assert.Equal("Red Bird", Host.Player().name);
        Assert.Equal(9, PlayerPrefs.GetInt("SelectedCharacter"));
    }

    [Fact]
    public void BouncyJumpsWithoutBodyAnimationAndEveryBarKindEndsItsRun()
    {
        foreach (string bar in new[] { "BarLeftElectric", "BarRightFire", "BarLeftIce", "BarRight" })
        {
            // Each pass reselects and so restarts, which gives every bar a fresh run. The wait
            // inside Select lets the tap count straight away.
            Select(ThemeType.BOUNCY);
            Run("tap", "wait 0.1");
            Assert.Equal(new Vector3(0, 44, 0), Body.velocity);
            // An identity rotation after the jump shows that this theme does not animate the body.
            Assert.Equal(Quaternion.identity, Host.Player().transform.rotation);
            Run("touch " + bar);
            Assert.True(GameManager.GameStateGameOver);
        }
    }

    [Fact]
    public void RestartReloadsCountsTheGameAndKeepsTheBest()
    {
        Run("wait 1.5", "tap", "send GameManager addScore", "touch BarLeft");
        int played = GameStateManager.NumberOfGamePlayed;
        Run("send HUD RestartScene", "wait 1.5");
        Assert.Equal("0", GameManager.Instance.scoreLabel.text);
        Assert.Equal("Best: 1", GameManager.Instance.bestScoreLabel.text);
        Assert.False(GameManager.GameStateGameOver);
        // A restart adds one to the games-played count, and the reload keeps a single
        // GameStateManager instead of a copy.
        Assert.Equal(played + 1, GameStateManager.NumberOfGamePlayed);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGamePlayed"));
        Assert.Single(Engine.Objects, o => o.name == "GameStateManager");
    }

    [Fact]
    public void TheBaseStaysFiftyBelowThePlayer()
    {
        Run("wait 1.5");
        // Calling UpdateBaseObject directly should put the base at -15.43487 − 50 = -65.43487.
        GameManager.UpdateBaseObject(Host.Player().transform);
        Assert.Equal(-15.43487f - 50, Of<Transform>("Base").position.y, 3);
    }
}
