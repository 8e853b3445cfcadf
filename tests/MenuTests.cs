/*
 * Drives the menu scene with the same commands and checks the report lines that Scenes.Menu sets
 * up: the page, the ball grid, the labels and the shown panels. Tests seed SaveManager's state or
 * PlayerPrefs first, then open the menu or run commands. Some tests go into gameplay through
 * PlayGame or Played and come back through DataManager.Menu, checking that settings, coins and
 * owned balls survive the reload.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuOpensWithMusicCoinsHighscoreShopAndLeaderboard()
    {
        SaveState state = SaveManager.Instance.state;
        state.coins = 30;
        state.highScore = 7;
        // ballOwned 3 is bits 0 and 1, so Ball0 and Ball1 are owned and Ball2 is locked; Save is
        // called before Open so the menu loads these values.
        state.ballOwned = 3;
        state.activeBall = 1;
        SaveManager.Instance.Save();

        string menu = Open();

        Assert.Contains("fade: 0.99", menu);
        Assert.Contains("music: MainSound at 0.4", menu);
        Assert.Contains("Coins: 30 | Highscore: Highscore: 7 | BuySet: Current | Leaderboard: Player: 7", menu);
        Assert.Contains("balls: Ball0, Ball1 (chosen), Ball2 locked", menu);
        // The fade falls from 0.99 to 0.66 over one second.
        Assert.Contains("fade: 0.66", Run("wait 1"));
    }

    [Fact]
    public void NavigationSlidesTheMenuToEachPlace()
    {
        // Each click starts a slide, and 2 s later the container rests at the position pages
        // names; the moves run in order, so each starts where the last one ended.
        string[,] moves =
        {
            { "OnShopClick", "shop" }, { "OnShopBallClick", "ball shop" }, { "OnShopBackClick", "shop" },
            { "OnShopClothClick", "cloth shop" }, { "OnClasificationClick", "leaderboard" },
            { "OnSettingsClick", "settings" }, { "OnBackClick", "main" }
        };
        for (int i = 0; i < moves.GetLength(0); i++)
        {
            Assert.Contains("sliding", Run("click MenuScene." + moves[i, 0]));
            Assert.Contains("page: " + moves[i, 1], Run("wait 2"));
        }
    }

    [Fact]
    public void BallShopBuysWithEnoughCoinsAndWarnsWhenShort()
    {
        // Ball1 costs 50; with 0 coins, buying shows Warm and changes neither the coins nor the
        // lock.
        Assert.Contains("BuySet: Buy: 50", Run("press Ball1"));
        string shortOfCoins = Run("click MenuScene.OnBallBuySet");
        Assert.Contains("shown: Warm", shortOfCoins);
        Assert.Contains("Coins: 0", shortOfCoins);
        Assert.Contains("Ball1 locked", shortOfCoins);
        Assert.DoesNotContain("shown: Warm", Run("click MenuScene.CloseWarm"));

        SaveManager.Instance.state.coins = 60;
        // Buying leaves 60 - 50 = 10 coins with Ball1 unlocked and chosen; pressing an owned ball
        // that is not chosen offers Select.
        string bought = Run("click MenuScene.OnBallBuySet");
        Assert.Contains("Coins: 10", bought);
        Assert.Contains("BuySet: Current", bought);
        Assert.Contains("Ball1 (chosen)", bought);
        Assert.Contains("BuySet: Select", Run("press Ball0"));

        string reopened = Open();
        Assert.Contains("Coins: 10", reopened);
        Assert.Contains("Ball0, Ball1 (chosen), Ball2 locked", reopened);
    }

    [Fact]
    public void SoundSwitchesTurnOffAndOnAndAreRestored()
    {
        // MusicOn toggles, so this first click turns the music off and the later click turns it
        // back on.
        Assert.DoesNotContain("music:", Run("click MenuScene.MusicOn"));
        string off = Run("click MenuScene.SFXOn");
        Assert.Contains("Music: Off | SFX: Off", off);

        // With SFX off, a foot hit in gameplay plays no Bounce, and both switches keep their state
        // when the menu is rebuilt.
        Assert.DoesNotContain("(sound) Bounce", Played("collide Ball0 FootLeft"));
        string reopened = Run("click DataManager.Menu");
        Assert.Contains("Music: Off | SFX: Off", reopened);
        Assert.DoesNotContain("music:", reopened);

        Assert.Contains("SFX: On", Run("click MenuScene.SFXOn"));
        Assert.Contains("music: MainSound at 0.4", Run("click MenuScene.MusicOn"));
        Assert.Contains("(sound) Bounce", Played("collide Ball0 FootLeft"));
    }

    [Fact]
    public void DeleteProgressAsksThenResetsCoinsHighscoreAndBalls()
    {
        SaveManager.Instance.state.coins = 50;
        SaveManager.Instance.state.highScore = 3;
        // Buys Ball1 for 10 of the 50 coins, so deleting has an owned ball to relock.
        SaveManager.Instance.BuyBall(1, 10);

        Assert.Contains("shown: DeletePanel", Run("click MenuScene.DeleteButtonYes"));
        Assert.DoesNotContain("DeletePanel", Run("click MenuScene.DeleteButtonNo"));
        string deleted = Run("click MenuScene.DeleteButtonYes", "click MenuScene.DeleteScore");

        Assert.Contains("Coins: 0 | Highscore: Highscore: 0", deleted);
        Assert.Contains("Ball1 locked", deleted);
        Assert.DoesNotContain("DeletePanel", deleted);
    }

    [Fact]
    public void AboutUsOpensAndClosesAndRepeatTutorialStartsIt()
    {
        Assert.Contains("shown: AboutUs", Run("click MenuScene.AboutUs"));
        Assert.DoesNotContain("AboutUs", Run("click MenuScene.AboutUsClose"));

        // With Tut at 1, repeatTut still opens the first hint.
        PlayerPrefs.SetInt("Tut", 1);
        Assert.Contains("FirstTut, ThumbRight", Run("click MenuScene.repeatTut"));
    }

    [Fact]
    public void RewardedVideoIsReadyAndGivesCoinsAtOnce()
    {
        Assert.DoesNotContain("ButtonBlock", Open());
        // The ad stub hands Finished to the callback at once, so the 100-coin reward arrives in
        // one step.
        Assert.Contains("Coins: 100", Run("click UnityAds.ShowRewardedVideo"));
        Assert.Equal(100, SaveManager.Instance.state.coins);
    }

    [Fact]
    public void ClothShopWarmAndBuyPanelsClose()
    {
        // Both cloth shop panels are built shown, and each closes on its own.
        Assert.Contains("shown: ClothWarm, BuyPanel", Open());
        Assert.Contains("shown: ClothWarm\n", Run("click Cloth_Selector.CloseBuyPanel"));
        Assert.DoesNotContain("Cloth", Run("click Cloth_Selector.CloseWarm"));
    }

    [Fact]
    public void PlayOpensGameplay()
    {
        string gameplay = Run("click MenuScene.PlayGame");
        Assert.Contains("Score: 0 | Max: Max.: 0 | CoinsText: 0", gameplay);
        // Highscore is a menu label, so its absence shows the menu is gone.
        Assert.DoesNotContain("Highscore", gameplay);
    }

    [Fact]
    public void TypedMistakesAreAnsweredAndTheGameGoesOn()
    {
        // Each bad command gets a one-line answer, and the later wait shows that the game carries
        // on.
        Assert.Equal("Unknown command: jump\n", Run("jump"));
        Assert.Equal("No object Nowhere\n", Run("collide Ball0 Nowhere"));
        Assert.Equal("No button runs MenuScene.Fly\n", Run("click MenuScene.Fly"));
        Assert.Contains("page: main", Run("wait 0.1"));
    }

    [Fact]
    public void SaveManagerSavesAndLoadsStateThroughPlayerPrefs()
    {
        SaveState state = SaveManager.Instance.state;
        state.coins = 12;
        state.highScore = 9;
        state.activeBall = 2;
        // ballOwned 5 is bits 0 and 2, so Ball2 is owned and Ball1 is not; BuyBall(1, 13) with 12
        // coins fails and leaves the coins at 12.
        state.ballOwned = 5;
        SaveManager.Instance.Save();
        Open();

        Assert.Equal(12, SaveManager.Instance.state.coins);
        Assert.Equal(9, SaveManager.Instance.state.highScore);
        Assert.True(SaveManager.Instance.IsBallOwned(2));
        Assert.False(SaveManager.Instance.IsBallOwned(1));
        Assert.False(SaveManager.Instance.BuyBall(1, 13));
        Assert.Equal(12, SaveManager.Instance.state.coins);
    }
}
