/*
 * Each test drives the game through text commands and checks the replies, the score text, the
 * ball's position, saved prefs and static game state. Run passes its commands to Program.Command
 * in order and returns the last reply, which is what most assertions read. Miss is shared setup
 * that ends a run and leaves the Revive panel open. The game's state is static and outlives a
 * test, so the constructor resets it and rebuilds the game before every test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the game as the start does and plays it with the start's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before each test. Prefs and flags are
    /// reset before Build so that the game is built with these defaults and no gold, ad count or
    /// SDK state carries over from an earlier test.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        GameManager.ADTimes = 0;
        GameAddSet.sdkState = GameSDKState.PayAndAds;
        GameAddSet.adsState = AdsState.All;
        TJSDKBase.Instance.Paid = false;
        Program.Build();
    }

    /// <summary>
    /// Select is lazy, so ToArray is what makes every command run, in order, before Last picks the
    /// final reply. With no lines Last throws.
    /// </summary>
    static string Run(params string[] lines) => lines.Select(Program.Command).ToArray().Last();

    /// <summary>
    /// Reads the player's live position on each access, so it always shows the state after the
    /// latest Run.
    /// </summary>
    static Vector3 Ball => GameCtrl.Player.transform.position;

    /// <summary>Lands once on the straight floors, then steers off them; the Revive panel is then fully shown.</summary>
    static void Miss() => Run("Player PointDown", "wait 0.6", "mouse 600", "wait 2.2");

    [Fact]
    public void APressStartsTheRunWhichEndsAtAMiss()
    {
        Run("Player PointDown", "mouse 60", "wait 0.4");
        Assert.Equal(1, Ball.x, 2);
        // While a run is going, the menu's ball button gets no hit.
        Assert.StartsWith("nothing was hit", Run("Btn_Ball"));
        Run("wait 0.7");
        Assert.Equal("2", GameCtrl.instance.ScoreText.text);
        Run("mouse 600", "wait 1");
        Assert.False(GameCtrl.Bo_GameStart);
        Assert.Contains("Revive 1", Run("wait 1.3"));
        Assert.Equal(-15, Ball.y, 1);
    }

    [Fact]
    public void AMissByLessThanTheFloorWidthBursts()
    {
        // Steering by 90 instead of 60 misses the next floor by less than its width, so the ball
        // bursts at once rather than falling.
        Run("Player PointDown", "mouse 90", "wait 0.6");
        Assert.False(GameCtrl.Bo_GameStart);
        Assert.True(GameCtrl.Player.ExplodeEF.isPlaying);
    }

    [Theory]
    [InlineData(GameSDKState.Test)]
    [InlineData(GameSDKState.PayAndAds)]
    public void ReviveIsFreeInTestAndThroughAWatchedAd(GameSDKState state)
    {
        // The state is set after Build and before the miss, without rebuilding.
        GameAddSet.sdkState = state;
        Miss();
        Assert.DoesNotContain("Revive", Run("Revive Revive", "wait 0.6"));
        Assert.Equal("1", GameCtrl.instance.ScoreText.text);
        // A revive gives back the score of 1 from before the miss and puts the ball over the first
        // floor.
        Assert.Equal(GameCtrl.FloorList[0].transform.position.x, Ball.x);
    }

    [Theory]
    [InlineData("Revive Continue")]
    [InlineData("wait 5")]
    public void ContinueOrTheCountdownRestarts(string command)
    {
        Miss();
        Run(command, "wait 0.3");
        Assert.Equal("0", GameCtrl.instance.ScoreText.text);
        // Both vectors are compared as strings, so they only need to match to the precision that
        // Vector3.ToString prints.
        Assert.Equal(new Vector3(0, 0.5f, 0).ToString(), Ball.ToString());
        Assert.Contains("Collection", Run("Btn_Ball"));
    }

    [Theory]
    [InlineData(GameSDKState.PayAndAds, true)]
    [InlineData(GameSDKState.Ads, false)]
    [InlineData(GameSDKState.None, false)]
    public void TheMenuShowsTheShopPerSdkState(GameSDKState state, bool shop)
    {
        GameAddSet.sdkState = state;
        // Rebuilt because the constructor built the menu under PayAndAds, and the Shop button
        // follows the state at build time.
        Program.Build();
        Assert.Equal(shop, Run("Btn_Shop").Contains("Shop"));
        Assert.StartsWith("nothing was hit", Run("Btn_Gift"));
        Assert.StartsWith("nothing was hit", Run("Btn_Share"));
    }

    [Fact]
    public void EscapeQuitsThroughTheSdk()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed right after the key press so that it does not stay on the static
        // event after this test.
        Application.quitting += onQuit;
        Run("key Escape");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void TheCollectionTogglesPagesAndPaysForAds()
    {
        Transform menu = SceneManager.instance.Scenes[0].transform;
        Run("Btn_Ball", "wait 0.3");
        CollectionScene collection = CollectionScene.instance;
        Assert.Equal(20, menu.position.y);
        Run("Collection Toggle_Platform true", "Collection Toggle_Skin false");
        Assert.True(collection.Page[1].activeSelf);
        Assert.False(collection.Page[0].activeSelf);
        Assert.Equal(170 / 255f, collection.ToggleText[1].color.g, 3);
        Assert.Equal(50 / 255f, collection.ToggleText[0].color.g, 3);
        // 4 becomes 5 after one watched ad, which pays 15 gold and hides the button. A second
        // watch pays nothing more.
        GameManager.ADTimes = 4;
        Run("Collection WatchAd");
        Assert.Equal(15, GameManager.Gold);
        Assert.Equal(5, PlayerPrefs.GetInt("ADTimes"));
        Assert.False(collection.watchAdGo.gameObject.activeSelf);
        Run("Collection WatchAd");
        Assert.Equal(15, GameManager.Gold);
        Run("Collection Close");
        Assert.Equal(0, menu.position.y);
        Assert.DoesNotContain("Collection", Run("wait 0.3"));
    }

    [Fact]
    public void APlatformIsBoughtWithEnoughGoldAndChosenWhenOwned()
    {
        GameManager.Gold = 100;
        // 100 gold buys Platform3 and leaves 0 gold.
        Run("Btn_Ball", "wait 0.3", "Collection Toggle_Platform true", "Platform3 Click");
        Assert.Equal(0, GameManager.Gold);
        Assert.Equal(3, GameManager.PlatformID);
        Assert.Equal("Platform3", CollectionScene.instance.PlatformChoose.parent.gameObject.name);
        // With 0 gold, Platform4 is neither bought nor chosen.
        Run("Platform4 Click");
        Assert.Equal(3, GameManager.PlatformID);
        Assert.False(PlayerPrefs.HasKey("Platform4"));
        Run("Platform0 Click");
        Assert.Equal(0, GameManager.PlatformID);
    }

    [Fact]
    public void TheShopGivesCoinsOnlyWhenPaidOrInTest()
    {
        // The shop opens only after the 0.3 wait, so the first Buy1 hits nothing.
        Assert.StartsWith("nothing was hit", Run("Btn_Shop", "Shop Buy1"));
        Run("wait 0.3", "Shop Buy1");
        Assert.Equal(0, GameManager.Gold);
        TJSDKBase.Instance.Paid = true;
        Run("Shop Buy1", "Shop Buy2", "Shop Buy3", "Shop Buy4");
        // The four packs give 366 when paid. Test mode gives the same 366 again, for 732.
        Assert.Equal(366, GameManager.Gold);
        TJSDKBase.Instance.Paid = false;
        GameAddSet.sdkState = GameSDKState.Test;
        Run("Shop Buy1", "Shop Buy2", "Shop Buy3", "Shop Buy4");
        Assert.Equal(732, GameManager.Gold);
    }

    [Fact]
    public void AWrongGiftCodeIsRefused()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Gift);
        Assert.Contains("兑换码错误！", Run("wait 0.3", "type abc", "Gift CheckPassword"));
        Assert.Contains("请在下方输入兑换码", Run("wait 1"));
    }

    [Fact]
    public void TheGrayscaleAmountReachesTheMaterialClamped()
    {
        ScreenEffect effect = GameObject.Find("Main Camera").GetComponent<ScreenEffect>();
        // Values of 3 and -1 should reach the material as 1 and 0. The 0.02 wait lets a frame pass
        // so that the new value is passed on.
        effect.grayScaleAmount = 3;
        Run("wait 0.02");
        Assert.Equal(1, effect.material.GetFloat("_Range"));
        effect.grayScaleAmount = -1;
        Run("wait 0.02");
        Assert.Equal(0, effect.material.GetFloat("_Range"));
    }
}
