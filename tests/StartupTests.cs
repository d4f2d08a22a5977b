/*
 * Checks a first start of the scene: after half a second the score, best and coin labels read
 * zero, player prefs, gravity and frame rate are set, and the game service connects only after a
 * further wait.
 */
using UnityEngine;
using Xunit;

public class StartupTests : SceneTest
{
    [Fact]
    public void FirstStartShowsEmptyLabelsSeedsUnlocksAndConnectsAfterOneSecond()
    {
        Run("wait 0.5");
        Assert.Equal("0", GameManager.Instance.scoreLabel.text);
        Assert.Equal("Best: 0", GameManager.Instance.bestScoreLabel.text);
        Assert.Equal("0", GameManager.Instance.CoinLabel.text);
        Assert.Equal("100000000000000000001", PlayerPrefs.GetString("CharacterUnlocked"));
        Assert.Equal(new Vector3(0, -80, 0), Physics.gravity);
        Assert.Equal(60, Application.targetFrameRate);
        // The connection must still be absent here, so a connect that happens too early also fails
        // the test.
        Assert.False(UM_GameServiceManager.Instance.IsConnected);
        Run("wait 1");
        Assert.True(UM_GameServiceManager.Instance.IsConnected);
    }
}
