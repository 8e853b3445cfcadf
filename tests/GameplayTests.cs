/*
 * Drives the gameplay scene through typed commands (touch, collide, trigger, wait, click) and
 * asserts on the text reported after each call, plus a few saved values read directly. Object
 * names and start positions come from Scenes.Gameplay. Played begins a run, and the Run calls that
 * follow continue it. Each call returns what its own steps reported, which is why a later call can
 * lack a line an earlier one had.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Play
{
    [Fact]
    public void GameplayOpensWithActiveBallClothesMaxAndPressToStart()
    {
        // These are set before Played, so Ball2 becomes the ball in play and Max reads 4.
        SaveManager.Instance.state.activeBall = 2;
        SaveManager.Instance.state.highScore = 4;

        string opened = Played();

        Assert.Contains("Score: 0 | Max: Max.: 4", opened);
        Assert.Contains("shown: Ball2, PressToStart", opened);
        Assert.Contains("Short0, Shirt0, Head0, Shoe0", opened);
        Assert.DoesNotContain("Ball0", opened);
        // A fade of 0.99 means it has only just begun, and the music is heard at 0.15, below the
        // 0.4 the menu builds it with.
        Assert.Contains("fade: 0.99", opened);
        Assert.Contains("music: MainSound at 0.15", opened);
        Assert.Contains("Succesful iniciated", opened);
    }

    [Fact]
    public void TutorialShowsOnTheFirstPlayOnly()
    {
        // On a first play, Ball0 is in play, as Scenes.Gameplay picks ball 0 while Tut is 0.
        Assert.Contains("shown: Ball0, FirstTut, ThumbRight", Run("click MenuScene.PlayGame"));
        Assert.DoesNotContain("Tut", Run("touch right"));
        // The second hint arrives on a timer, within 1.3 s of the right touch.
        Assert.Contains("SecondTut, ThumbLeft", Run("wait 1.3"));
        Assert.DoesNotContain("Tut", Run("touch left"));

        string again = Run("click GameController.PlayAgain");
        Assert.Contains("PressToStart", again);
        Assert.DoesNotContain("Tut", again);
    }

    [Fact]
    public void TapsKickWithSidesTakingTurnsAndScrollTheScenery()
    {
        string right = Played("touch right");
        // The first touch sets every limb animation at once, turns the BodyUp motor to 20 and
        // starts the scenery scrolling; the tree moves from -2.5 to -2.51 within that step.
        Assert.Contains("animations: LegRight mover, LegLeft onTouch, Shorts RightTouch, HandRight handBack, HandLeft handTouch, Camera Boing, Shirt left_arm, FullBody moveBody", right);
        Assert.Contains("motors: BodyUp 20", right);
        Assert.Contains("Tree (-2.51, 0) moving", right);
        Assert.DoesNotContain("PressToStart", right);

        // A second touch on the same side sets no animations, so sides must alternate.
        Assert.DoesNotContain("animations", Run("touch right"));
        Assert.Contains("animations: LegRight onTouch, LegLeft mover", Run("touch left"));
        Assert.DoesNotContain("animations", Run("touch left"));
        // Dust appears within 0.5 s of the last touch, and by 0.8 s the tree no longer reports
        // moving, so only a comma follows its position.
        Assert.Contains("Dust Dust", Run("wait 0.5"));
        Assert.Matches(@"Tree \([^)]*\),", Run("wait 0.3"));
    }

    [Fact]
    public void FootTouchScoresPushesTheBallAndAPerfectTouchHoldsIt()
    {
        // Ball0 starts at (0, 2); a single foot hit scores 1, plays Bounce and lifts the ball to y
        // 2.04 within the step.
        string touched = Played("collide Ball0 FootRight");
        Assert.Contains("(sound) Bounce", touched);
        Assert.Contains("Score: 1", touched);
        Assert.Contains("Ball0 (0, 2.04) moving,", touched);

        // With the foot and the ball both in the perfect zone, the ball is held on x, here at y
        // 2.12.
        Assert.Contains("Ball0 (0, 2.12) moving FreezePositionX", Run("trigger FootRight PerfectZone", "trigger Ball0 PerfectZone"));
        // The hold lasts past 0.9 s after the foot leaves and is gone by 1.1 s.
        Assert.Contains("moving FreezePositionX", Run("leave FootRight PerfectZone", "wait 0.9"));
        Assert.DoesNotContain("FreezePositionX", Run("wait 0.2"));

        Run("trigger Ball0 BodyUp");
        // The ball reaching BodyUp sets its motor to a speed between -80 and -30, against the 20
        // set by a right touch.
        Assert.InRange(GameObject.Find("BodyUp").GetComponent<HingeJoint2D>().motor.motorSpeed, -80, -30);
    }

    [Fact]
    public void CoinTakenCountsHidesAndComesBackFurtherOn()
    {
        string taken = Played("trigger Ball0 Coin");
        Assert.Contains("(sound) Coin", taken);
        Assert.Contains("CoinsText: 1", taken);
        Assert.Contains("CoinCounter Coin!", taken);
        Assert.Contains("hidden: Coin", taken);
        Assert.Equal(1, SaveManager.Instance.state.actualCoins);

        // The coin is placed at x -2.99 so that one more scroll step carries it off the left; it
        // then reappears at an x starting with 3.
        GameObject.Find("Coin").transform.position = new Vector3(-2.99f, 2, 0);
        string back = Run("touch right");
        Assert.DoesNotContain("hidden", back);
        Assert.Contains("Coin (3", back);
    }

    [Fact]
    public void FallWithFourOrLessEndsTheRunAndSavesTheHighScore()
    {
        // Four hits give a score of 4, one short of the five that earn a second chance, so the
        // fall goes straight to game over.
        Played(Times(4, "collide Ball0 FootRight"));
        string over = Run("collide Ball0 Ground");

        Assert.Contains("Record: New HighScore: 4 !", over);
        Assert.Contains("shown: Record, GameOverMenu", over);
        Assert.DoesNotContain("ReloadPanel", over);
        Assert.Contains("body: limp", over);
        // The save is kept as XML in the "save" string, so the new high score is checked there.
        Assert.Contains("<highScore>4</highScore>", PlayerPrefs.GetString("save"));
        Assert.DoesNotContain("Record,", Run("wait 0.5"));
        Assert.DoesNotContain("animations", Run("touch right"));
        // After the fall, touches set no animations and the foot's touchForce is 0.
        Assert.Equal(0, GameObject.Find("FootRight").GetComponent<fuerzaBola>().touchForce);
    }

    [Fact]
    public void FallWithFiveOrMoreGivesOneSecondChanceThroughAVideo()
    {
        Played(Times(5, "collide Ball0 FootRight"));
        string chance = Run("collide Ball0 Ground");
        Assert.Contains("shown: ReloadPanel", chance);
        Assert.DoesNotContain("GameOverMenu", chance);
        Assert.DoesNotContain("animations", Run("touch right"));

        // The ad stub reports Finished at once, so the ball returns to its start at (0, 2),
        // frozen, and kicks work again.
        string back = Run("click UnityAdsGameplay.ShowRewardedVideo");
        Assert.DoesNotContain("ReloadPanel", back);
        Assert.Contains("Ball0 (0, 2) FreezeAll", back);
        Assert.Contains("LegRight mover", Run("touch right"));

        // A second fall in the same run goes straight to game over, so there is only one chance
        // per run.
        string over = Run("collide Ball0 Ground");
        Assert.Contains("GameOverMenu", over);
        Assert.DoesNotContain("ReloadPanel", over);
    }

    [Fact]
    public void SecondChanceEndsTheRunWhenTheBarRunsOut()
    {
        Played(Times(5, "collide Ball0 FootRight"));
        // The fill is the time left divided by 5 s, so about 2.5 s left reads 0.5; another 2.6 s
        // takes it past zero and the run finishes.
        Assert.Contains("bars: Bar 0.5", Run("collide Ball0 Ground", "wait 2.48"));
        string over = Run("wait 2.6");
        Assert.Contains("shown: Record, GameOverMenu", over);
        Assert.DoesNotContain("ReloadPanel", over);
    }

    [Fact]
    public void GameOverMenuAddsTheRunsCoinsToTheTotal()
    {
        SaveManager.Instance.state.coins = 10;
        string over = Played("trigger Ball0 Coin", "collide Ball0 Ground");
        // Total still shows the 10 from before the run, and the run's 1 coin is added on the way
        // to the menu, giving 11.
        Assert.Contains("CoinsText: 1 | Total: Total: 10", over);
        Assert.Contains("shown: GameOverMenu", over);
        Assert.Contains("Coins: 11", Run("click DataManager.Menu"));

        Played("trigger Ball0 Coin", "collide Ball0 Ground");
        // PlayAgain also adds the run's coin (11 + 1 = 12) and resets the three labels.
        Assert.Contains("Score: 0 | Max: Max.: 0 | CoinsText: 0", Run("click GameController.PlayAgain"));
        Assert.Equal(12, SaveManager.Instance.state.coins);
    }

    [Fact]
    public void GameOverMenuDeletesProgressShowsAboutUsAndRepeatsTheTutorial()
    {
        SaveManager.Instance.state.coins = 10;
        Played("collide Ball0 FootRight", "collide Ball0 Ground");
        Assert.Contains("AboutUs", Run("click DataManager.AboutUs"));
        Assert.DoesNotContain("AboutUs", Run("click DataManager.AboutUsClose"));
        Assert.Contains("DeletePanel", Run("click DataManager.DeleteButtonYes"));
        Assert.DoesNotContain("DeletePanel", Run("click DataManager.DeleteButtonNo"));

        // DeleteScore zeroes the coins and the high score here, and a menu opened afterwards shows
        // the same.
        Assert.Contains("Coins: 0 | Highscore: Highscore: 0", Run("click DataManager.DeleteScore"));
        Assert.Contains("Coins: 0 | Highscore: Highscore: 0", Open());

        Played("collide Ball0 Ground");
        Assert.Contains("FirstTut, ThumbRight", Run("click DataManager.RepeatTut"));
    }

    [Fact]
    public void SceneryThatLeavesOnTheLeftComesBackOnTheRight()
    {
        // After 2 s, each piece has passed the left edge and restarted to the right of where it
        // was placed: Background from -3.5, Tree from -2.5 and Cloud from -2.
        Played("touch right", "wait 2");

        Assert.InRange(GameObject.Find("Background").transform.position.x, 4, 4.4f);
        Assert.InRange(GameObject.Find("Tree").transform.position.x, 3, 3.5f);
        Assert.InRange(GameObject.Find("Cloud").transform.position.x, 2.9f, 3);
    }
}
