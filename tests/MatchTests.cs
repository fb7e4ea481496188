/*
 * Plays matches through the Play helpers and checks what the match scene does: where players spawn
 * and on which layers, which buttons drive which player, how goals score, rethrow and end a match,
 * and how tournament and challenge results change saved prefs and the balance. Each test begins
 * with Play.Start, which resets the engine, so state from one test does not reach the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    static string Text(string name) { return Play.Get<Text>(name).text; }
    static Vector2 Velocity(string tag) { return Play.Get<Rigidbody2D>(tag).velocity; }

    [Fact]
    public void SpawnerPlacesBothTeamsOnTheirLayersAndThrowsABall()
    {
        Play.Start();
        Play.Challenge(0);
        Assert.Equal("Turkey", Play.Get<Image>("LeftFlag").sprite.name);
        Assert.Equal("Mexico", Play.Get<Image>("RightFlag").sprite.name);
        string[] tags = { "lGK", "lStriker", "rGK", "rStriker" };
        string[] points = { "LeftGKSpawn", "LeftStrikerSpawn", "RightGKSpawn", "RightStrikerSpawn" };
        // Index i walks lGK, lStriker, rGK, rStriker, so the first two belong to Turkey on the
        // left and the last two to the computer-run Mexico side; the layer is 14 plus i on the
        // player and on its CenterOfMassMarker child, e.g. rGK gets 16.
        for (int i = 0; i < 4; i++)
        {
            GameObject player = Program.Lookup(tags[i]);
            Assert.StartsWith(i < 2 ? "team_turkey" : "team_mexico", player.name);
            Assert.Equal(14 + i, player.layer);
            Assert.Equal(14 + i, player.transform.Find("CenterOfMassMarker").gameObject.layer);
            Assert.Equal(Program.Lookup(points[i]).transform.position, player.transform.position);
            Assert.Equal(i >= 2, player.GetComponent<PlayerController>().AI);
        }
        // No ball exists 1.5 seconds in but one does at 2 seconds, so the first throw falls in
        // that half second.
        Play.Do("wait 1.5");
        Assert.Null(GameObject.FindGameObjectWithTag("Ball"));
        Play.Do("wait 0.5");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Ball"));
    }

    [Fact]
    public void TwoPlayerMatchKeepsEveryButtonAndNoComputer()
    {
        Play.Start();
        // Loading MainGame directly with Player set to 2 skips the menus; the 0.1 second run lets
        // the scene's objects start before the checks.
        PlayerPrefs.SetInt("Player", 2);
        SceneManager.LoadScene("MainGame");
        EngineHost.Run(0.1f);
        Assert.False(Play.Get<PlayerController>("rGK").AI);
        Assert.True(Play.Active("rStrikerJump"));
        Assert.Equal(ButtonSetup.PlayerTag.rGK, Play.Get<ButtonSetup>("rGKJump").playerTag);
    }

    [Fact]
    public void ButtonsDriveTheirPlayersAndTheComputerPlaysTheRightPair()
    {
        Play.Start();
        Play.QuickMatch("Brazil");
        // Pressing jump and right together gives the left keeper a velocity of 5 across and 8 up.
        Play.Do("click lGKJump Press", "click lGKRight Press");
        Assert.Equal(new Vector2(5, 8), Velocity("lGK"));
        // In the one-player layout the rGK buttons steer the left striker, so the mirrored pair of
        // presses gives it (-5, 8) while the real rGK stays still.
        Play.Do("click rGKLeft Press", "click rGKJump Press");
        Assert.Equal(new Vector2(-5, 8), Velocity("lStriker"));
        Assert.False(Play.Active("lStrikerJump"));
        Assert.False(Play.Active("rStrikerLeft"));
        Assert.Equal(new Vector2(0, 0), Velocity("rGK"));
        // After 2 seconds the computer has the right keeper moving left at speed 5.
        Play.Do("wait 2");
        Assert.Equal(-5, Velocity("rGK").x);
    }

    [Fact]
    public void GoalScoresForTheOtherSideAndRethrowsKeepingTheScore()
    {
        Play.Start();
        Play.QuickMatch("Brazil");
        Play.Do("wait 2");
        ScoreManager before = Play.Get<ScoreManager>("ScoreManager");
        // The ball entering LeftGoal scores for the right side; Log captures the sound and advert
        // lines printed during the trigger.
        string log = Play.Log(() => Play.Do("trigger LeftGoal Ball"));
        Assert.Contains("Sound: GoalSound plays", log);
        Assert.Contains("Ad: video interstitial shown", log);
        Assert.Equal("1", Text("RightScoreText"));
        // Time runs at 0.2 right after the goal, and the goal banner reaches y 0 within 1.5
        // seconds.
        Assert.Equal(0.2f, Time.timeScale);
        Play.Do("wait 1.5");
        Assert.Equal(0f, Play.Get<RectTransform>("GoalBanner").anchoredPosition.y);
        Play.Do("wait 4");
        // A different ScoreManager exists once the ball is rethrown, yet the 1-0 score carries
        // over and time is back at full speed.
        Assert.NotSame(before, Play.Get<ScoreManager>("ScoreManager"));
        Assert.Equal("1", Text("RightScoreText"));
        Assert.Equal("0", Text("LeftScoreText"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EightGoalsEndTheMatchThenRematchOrBackToTheMenu()
    {
        Play.Start();
        Play.QuickMatch("Brazil");
        Play.Do("wait 2");
        // Seven direct LeftTeam scores plus the goal in RightGoal make eight for the left side,
        // which ends the match.
        for (int goal = 0; goal < 7; goal++)
            Play.Do("click ScoreManager LeftTeam");
        ScoreManager match = Play.Get<ScoreManager>("ScoreManager");
        Play.Do("trigger RightGoal Ball", "wait 6");
        // The same ScoreManager remains, so no rethrow followed the deciding goal.
        Assert.Same(match, Play.Get<ScoreManager>("ScoreManager"));
        Assert.True(Play.Active("GameOverPanel"));
        Assert.True(Play.Active("RedWinImage"));
        Assert.False(Play.Active("BlueWinImage"));
        Assert.True(Play.Active("RematchButton"));
        // 150 starting balance plus 80 for winning the quick match.
        Assert.Equal(150 + 80, Play.Balance);

        // Rematch zeroes the score and hides the panel without leaving the scene; both BackToMain
        // paths return to level 1, and only the GameController one is checked for an advert.
        Play.Do("click GameController Rematch");
        Assert.Equal("0", Text("LeftScoreText"));
        Assert.False(Play.Active("GameOverPanel"));
        Assert.Contains("Ad: video interstitial shown", Play.Log(() => Play.Do("click GameController BackToMain")));
        Assert.Equal(1, Application.loadedLevel);
        Play.QuickMatch("Brazil");
        Play.Do("click InGameUI BackToMain");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TournamentWinMovesToTheNextStageWithoutRematch()
    {
        Play.Start();
        PlayerPrefs.SetString("TournamentState", "QuarterFinal");
        Play.TournamentMatch("Brazil");
        // Eight clicks alone end the match, and a tournament win offers no rematch but moves the
        // stage from QuarterFinal to SemiFinal.
        for (int goal = 0; goal < 8; goal++)
            Play.Do("click ScoreManager LeftTeam");
        Assert.True(Play.Active("GameOverPanel"));
        Assert.False(Play.Active("RematchButton"));
        Assert.Equal("SemiFinal", PlayerPrefs.GetString("TournamentState"));
    }

    [Fact]
    public void TournamentStagesCycleAndEachFinalUnlocksTheNextCup()
    {
        // Each row is league, stage, next stage and expected UnlockedLeague; a loss leaves the
        // stage alone, a win advances it and a Final win wraps to QuarterFinal, e.g. SilverCup
        // Final sets UnlockedLeague to 2 while GoldCup Final leaves it at 0.
        foreach ((string league, string stage, string next, int unlocked) in new[] {
            ("BronzeCup", "SemiFinal", "Final", 0), ("BronzeCup", "Final", "QuarterFinal", 1),
            ("SilverCup", "Final", "QuarterFinal", 2), ("GoldCup", "Final", "QuarterFinal", 0) })
        {
            Play.Start();
            Play.TournamentMatch("Brazil");
            // The prefs are set after the match starts, so GameOver reads these values rather than
            // the ones TournamentMatch wrote.
            PlayerPrefs.SetString("CurrentLeague", league);
            PlayerPrefs.SetString("TournamentState", stage);
            Play.Get<GameController>("GameController").GameOver(ScoreManager.Team.right);
            Assert.Equal(stage, PlayerPrefs.GetString("TournamentState"));
            Play.Get<GameController>("GameController").GameOver(ScoreManager.Team.left);
            Assert.Equal(next, PlayerPrefs.GetString("TournamentState"));
            Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLeague"));
        }
    }

    [Fact]
    public void ChallengeTimerRunsOnAcrossRethrowsAndAWinPays()
    {
        Play.Start();
        Play.Challenge(0);
        Play.Do("wait 3");
        // Three seconds in, the first number of the timer reads 3.
        Assert.Equal("3 : 120", Text("TimerText"));
        Play.Do("wait 0.5", "trigger RightGoal Ball", "wait 6");
        Assert.Equal("1", Text("LeftScoreText"));
        // A first number of 4 to 6 after the rethrow shows the count went on from where it stood
        // before the goal instead of restarting.
        Assert.InRange(int.Parse(Text("TimerText").Split(' ')[0]), 4, 6);
        // One earlier goal plus five more gives six, which wins challenge 0.
        for (int goal = 0; goal < 5; goal++)
            Play.Do("click ScoreManager LeftTeam");
        Assert.True(Play.Active("RedWinImage"));
        Assert.False(Play.Active("RematchButton"));
        Assert.True(Play.Active("RewardText"));
        Assert.Equal("250", Text("RewardText"));
        // 150 at start minus the 150 fee plus the 250 reward leaves 250.
        Assert.Equal(250, Play.Balance);
    }

    [Fact]
    public void ChallengeEndsByTimeOrByGoals()
    {
        Play.Start();
        Play.Challenge(2);
        // Challenge 2 is lost once 61 seconds pass, with the timer hidden and the right side shown
        // as winner.
        Play.Do("wait 61");
        Assert.False(Play.Active("TimerText"));
        Assert.True(Play.Active("BlueWinImage"));

        Play.Start();
        Play.Challenge(0);
        // Six right-side goals end challenge 0 for the computer.
        for (int goal = 0; goal < 6; goal++)
            Play.Do("click ScoreManager RightTeam");
        Assert.True(Play.Active("BlueWinImage"));

        Play.Start();
        Play.Challenge(3);
        // Challenge 3 lost on time leaves the KungFu team locked; one left goal wins it, shows no
        // reward text since its reward is 0, and unlocks the team instead.
        Play.Do("wait 31");
        Assert.True(Play.Active("BlueWinImage"));
        Assert.False(InventoryManager.Instance.IsKungFuUnlocked());

        Play.Start();
        Play.Challenge(3);
        Play.Do("click ScoreManager LeftTeam");
        Assert.True(Play.Active("RedWinImage"));
        Assert.False(Play.Active("RewardText"));
        Assert.True(InventoryManager.Instance.IsKungFuUnlocked());
    }

    [Fact]
    public void CameraFitsANarrowScreenAndZoomsToTheBallAtAGoal()
    {
        // At 1024 by 768 the camera size becomes 5 divided by 0.75, 0.75 being 768 over 1024,
        // about 6.667 checked to three decimals; the finally block puts back 1920 by 1080 for the
        // rest of this test and later ones.
        Screen.width = 1024;
        Screen.height = 768;
        try
        {
            Play.Start();
            Play.QuickMatch("Brazil");
            Assert.Equal(5f / 0.75f, Play.Get<Camera>("MainCamera").orthographicSize, 3);
        }
        finally
        {
            Screen.width = 1920;
            Screen.height = 1080;
        }
        Play.Start();
        Play.QuickMatch("Brazil");
        Play.Do("wait 2", "trigger RightGoal Ball", "wait 1.5");
        // 1.5 seconds after a goal the camera has zoomed to size 2 and centred horizontally on the
        // ball, which must be off x 0 so the match is not trivial.
        Assert.Equal(2f, Play.Get<Camera>("MainCamera").orthographicSize);
        Assert.NotEqual(0f, Program.Lookup("Ball").transform.position.x);
        Assert.Equal(Program.Lookup("Ball").transform.position.x, Program.Lookup("MainCamera").transform.position.x);
    }

    [Fact]
    public void PlayersTakeTheirCentreOfMassAndCountTheirTimeOnTheGround()
    {
        Play.Start();
        Play.QuickMatch("Brazil");
        Assert.Equal(new Vector2(0, -0.5f), Play.Get<Rigidbody2D>("lGK").centerOfMass);
        GroundDetection ground = Play.Get<GroundDetection>("lGK");
        // Touching Land for a second grounds the keeper with 1 to 1.2 seconds of ground time;
        // leaving contact with lStriker changes nothing, while leaving Land clears the flag and
        // the time but keeps firstTouchGroundDone.
        Play.Do("collide lGK Land", "wait 1");
        Assert.True(ground.isGrounded);
        Assert.InRange(ground.onGroundTime, 1f, 1.2f);
        Play.Do("collide lGK lStriker exit");
        Assert.True(ground.isGrounded);
        Play.Do("collide lGK Land exit");
        Assert.False(ground.isGrounded);
        Assert.True(ground.firstTouchGroundDone);
        Assert.Equal(0f, ground.onGroundTime);
    }

    [Fact]
    public void BackgroundTakesOneIndexForSkyLandAndReflection()
    {
        Play.Start();
        // Reseeding with 2 after the seed of 1 from Play.Start makes the background choice
        // repeatable and gives an index other than 0.
        UnityEngine.Random.InitState(2);
        Play.QuickMatch("Brazil");
        // The index is the text after Sky in the sprite name, and Land and ReflectLand must carry
        // the same one.
        string index = Play.Get<SpriteRenderer>("Sky").sprite.name.Substring("Sky".Length);
        Assert.NotEqual("0", index);
        Assert.Equal("Land" + index, Play.Get<SpriteRenderer>("Land").sprite.name);
        Assert.Equal("ReflectLand" + index, Play.Get<SpriteRenderer>("ReflectLand").sprite.name);
    }

    [Fact]
    public void GoalTextSlidesToTheMiddle()
    {
        Play.Start();
        Play.QuickMatch("Brazil");
        // InOutGoalText moves GoalText to y 0 within one second.
        Play.Do("click GoalText InOutGoalText", "wait 1");
        Assert.Equal(0f, Play.Get<RectTransform>("GoalText").anchoredPosition.y);
    }
}
