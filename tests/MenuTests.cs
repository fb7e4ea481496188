/*
 * Drives the splash and main menu scenes through Play commands and checks the menu rules: the
 * wallet singleton with its starting 150 and floor at 0, buying or earning the KungFu team, team
 * selection and the Fight button, tournament draws and league locks, and challenge entry fees.
 * Results are read back from PlayerPrefs, UI objects and the loaded level index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheMainMenu()
    {
        Play.Start();
        // Play.Start ends on level 1, the main menu, with TeamSelection present.
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Play.Get<TeamSelectionChecker>("TeamSelection"));

        // The splash stays for its delay
        EngineHost.Reset();
        // This part bypasses Program.Start: one frame lets SplashController start, then its delay
        // is set to 2, so the menu is still not loaded at 1 second and is loaded after 2.1.
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        EngineHost.Frame();
        Play.Get<SplashController>("SplashController").delayTime = 2;
        EngineHost.Run(1);
        Assert.Equal(0, Application.loadedLevel);
        EngineHost.Run(1.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void WalletGrantsOnceStaysAtOrAboveZeroAndTellsItsListeners()
    {
        // The listener is attached before Play.Start so it hears the first grant; the event is
        // static, so the finally block detaches it to keep later tests from adding to this list.
        List<int> heard = new List<int>();
        InventoryManager.onBalanceUpdate listener = heard.Add;
        InventoryManager.onBalanceUpdateEvent += listener;
        try
        {
            Play.Start();
            InventoryManager wallet = InventoryManager.Instance;
            // 150 plus 50 is 200, and removing 500 from 200 floors at 0 rather than going
            // negative.
            wallet.AddPlayerBalance(50);
            wallet.RemovePlayerBalance(500);
            Play.Do("click SinglePlayerMode PlaySinglePlayerMode", "click InGameUI BackToMain");
            // The same wallet survives loading the game and returning to the menu.
            Assert.Same(wallet, InventoryManager.Instance);
            Assert.Equal(0, Play.Balance);
            // grant, first scene load, Start, the two changes, then a load each way
            Assert.Equal(new[] { 150, 150, 150, 200, 0, 0, 0 }, heard);
            // A second InventoryManager is destroyed, and Unity's equality reports a destroyed
            // object as null.
            InventoryManager copy = new GameObject("Copy").AddComponent<InventoryManager>();
            Assert.True(copy == null);
        }
        finally
        {
            InventoryManager.onBalanceUpdateEvent -= listener;
        }
    }

    [Fact]
    public void KungFuTeamCosts1500OrComesFreeAsAReward()
    {
        Play.Start();
        InventoryManager wallet = InventoryManager.Instance;
        // With 150 the 1500 price fails, logs Insufficient balance and charges nothing; 150 plus
        // 1350 reaches exactly 1500, which buys the team and leaves 0.
        Assert.Contains("Insufficient balance", Play.Log(() => Assert.False(wallet.UnlockKungfuTeam(false))));
        Assert.Equal(150, Play.Balance);
        Assert.False(wallet.IsKungFuUnlocked());
        wallet.AddPlayerBalance(1350);
        Assert.True(wallet.UnlockKungfuTeam(false));
        Assert.Equal(0, Play.Balance);
        Assert.True(wallet.IsKungFuUnlocked());

        Play.Start();
        // Passing true unlocks the team as a reward without touching the 150 balance.
        Assert.True(InventoryManager.Instance.UnlockKungfuTeam(true));
        Assert.True(InventoryManager.Instance.IsKungFuUnlocked());
        Assert.Equal(150, Play.Balance);
    }

    [Fact]
    public void QuickMatchPutsTheChosenTeamOnTheLeftAgainstTheComputer()
    {
        Play.Start();
        // A tournament match comes first, so the quick match must replace the team and mode it
        // left in prefs.
        Play.TournamentMatch("Spain");
        Play.Do("click InGameUI BackToMain");
        Play.QuickMatch("Brazil");
        Assert.Equal("team_brazil", PlayerPrefs.GetString("singel_player_team"));
        Assert.True(PlayerPrefsX.GetBool("single_player_mode"));
        // Level 2 is the match scene: Brazil on the left under human control, the right striker
        // under the computer.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Brazil", Play.Get<Image>("LeftFlag").sprite.name);
        Assert.False(Play.Get<PlayerController>("lGK").AI);
        Assert.True(Play.Get<PlayerController>("rStriker").AI);
    }

    static bool Highlighted(string flag)
    {
        // A flag counts as highlighted when the FlagHighlighter child of the object named flag
        // plus Flag is itself active.
        return Program.Lookup(flag + "Flag").transform.Find("FlagHighlighter").gameObject.activeSelf;
    }

    [Fact]
    public void TeamScreenShowsTheTeamOfTheChosenMode()
    {
        Play.Start();
        // The screen follows whichever mode set a team last: single player Brazil, then Ninja,
        // then tournament Spain.
        Play.Do("click SinglePlayerMode SetPlayerTeam Brazil", "click TeamSelection CheckTeamSelection");
        Assert.True(Highlighted("Brazil"));
        Assert.False(Highlighted("Spain"));
        Assert.Equal("Brazil defender", Play.Get<Image>("DefenderImage").sprite.name);
        Assert.Equal("Brazil striker", Play.Get<Image>("StrikerImage").sprite.name);
        Play.Do("click SinglePlayerMode SetPlayerTeam Ninja", "click TeamSelection CheckTeamSelection");
        Assert.Equal("Ninja striker", Play.Get<Image>("StrikerImage").sprite.name);

        Play.Do("click Tournament SetPlayerTeam Spain", "click TeamSelection CheckTeamSelection");
        Assert.True(Highlighted("Spain"));
        Assert.False(Highlighted("Brazil"));
        Assert.Equal("Spain defender", Play.Get<Image>("DefenderImage").sprite.name);

        // A PlayerTeam value with no matching team leaves both player images hidden.
        PlayerPrefs.SetString("PlayerTeam", "team_atlantis");
        Play.Do("click TeamSelection CheckTeamSelection");
        Assert.False(Play.Active("DefenderImage"));
        Assert.False(Play.Active("StrikerImage"));
    }

    [Fact]
    public void FightButtonWaitsForATeam()
    {
        Play.Start();
        // With no team chosen the Fight button is disabled and gray; choosing one enables it in
        // white.
        Assert.False(Play.Get<Button>("FightButton").interactable);
        Assert.Equal(Color.gray, Play.Get<Image>("FightButton").color);
        Play.Do("click SinglePlayerMode SetPlayerTeam Brazil", "click TeamSelection CheckTeamSelection");
        Assert.True(Play.Get<Button>("FightButton").interactable);
        Assert.Equal(Color.white, Play.Get<Image>("FightButton").color);

        Play.Start();
        // Validation alone enables the button once the tournament has a team.
        Play.Do("click Tournament SetPlayerTeam Spain", "click FightButton Validation");
        Assert.True(Play.Get<Button>("FightButton").interactable);
    }

    [Fact]
    public void TournamentDrawsAnOpponentShowsTheBracketAndStartsTheMatch()
    {
        Play.Start();
        // The same click order Play.TournamentMatch uses, stopping before PlayTournament so the
        // bracket can be checked.
        Play.Do("click Tournament SetLeague BronzeCup", "click Tournament InitilizedTournamentState",
            "click Tournament SetPlayerTeam Brazil", "click Tournament RandomTeamSelect");
        string against = PlayerPrefs.GetString("AgainstTeam");
        Assert.Equal("BronzeCup", PlayerPrefs.GetString("CurrentLeague"));
        Assert.Equal("team_brazil", PlayerPrefs.GetString("PlayerTeam"));
        // The drawn opponent differs from the player and is stored both as AgainstTeam and as the
        // quarter-final opponent, whose flag name GetTeamFlag gives.
        Assert.NotEqual("team_brazil", against);
        Assert.Equal(against, PlayerPrefs.GetString("AgainstFlagInQuarterFinal"));
        Assert.True(Play.Active("QuarterFinalPanel"));
        Assert.False(Play.Active("SemiFinalPanel"));
        Assert.Equal("Brazil", Play.Get<Image>("QuarterPlayerFlag").sprite.name);
        Assert.Equal(Constants.GetTeamFlag(against), Play.Get<Image>("QuarterAgainstFlag").sprite.name);

        Play.Do("click Tournament PlayTournament");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Brazil", Play.Get<Image>("LeftFlag").sprite.name);
        Assert.Equal(Constants.GetTeamFlag(against), Play.Get<Image>("RightFlag").sprite.name);
    }

    [Fact]
    public void TheDrawnOpponentIsNeverThePlayerNorAnEarlierOpponent()
    {
        Play.Start();
        // With the state preset to Final and earlier opponents Spain and Italy saved, a hundred
        // draws check that none returns Brazil, Spain or Italy.
        PlayerPrefs.SetString("TournamentState", "Final");
        PlayerPrefs.SetString("AgainstFlagInQuarterFinal", "team_spain");
        PlayerPrefs.SetString("AgainstFlagInSemiFinal", "team_italy");
        Play.Do("click Tournament InitilizedTournamentState", "click Tournament SetPlayerTeam Brazil");
        for (int draw = 0; draw < 100; draw++)
        {
            Play.Get<Tournament>("Tournament").RandomTeamSelect();
            Assert.DoesNotContain(PlayerPrefs.GetString("AgainstTeam"), new[] { "team_brazil", "team_spain", "team_italy" });
        }
        // The final panel shows the saved earlier opponents and the player's flag.
        Assert.True(Play.Active("FinalPanel"));
        Assert.Equal("Spain", Play.Get<Image>("QuarterAgainstFlag").sprite.name);
        Assert.Equal("Italy", Play.Get<Image>("SemiAgainstFlag").sprite.name);
        Assert.Equal("Brazil", Play.Get<Image>("SemiPlayerFlag").sprite.name);
    }

    static void AssertLeague(string league, bool open)
    {
        // A league counts as open only when its button is interactable and white, closed when not
        // interactable and gray.
        Assert.Equal(open, Play.Get<Button>(league).interactable);
        Assert.Equal(open ? Color.white : Color.gray, Play.Get<Image>(league).color);
    }

    [Fact]
    public void LeaguesOpenUpToTheUnlockedOne()
    {
        Play.Start();
        AssertLeague("BronzeCup", true);
        AssertLeague("SilverCup", false);
        AssertLeague("GoldCup", false);
        // UnlockedLeague 1 opens SilverCup once the menu reloads, while GoldCup stays closed.
        PlayerPrefs.SetInt("UnlockedLeague", 1);
        SceneManager.LoadScene("MainMenu");
        EngineHost.Run(0.1f);
        AssertLeague("SilverCup", true);
        AssertLeague("GoldCup", false);
    }

    [Fact]
    public void ChallengeTakesItsFeeAndStartsInOnePlayerLayout()
    {
        Play.Start();
        // 150 plus 100 makes 250, exactly the fee for challenge 1, leaving 0.
        InventoryManager.Instance.AddPlayerBalance(100);
        Play.Challenge(1);
        Assert.Equal("challenge_mode_usa_fight", PlayerPrefs.GetString("challenge_mode_state"));
        Assert.Equal("challenge_mode_team_usa", PlayerPrefs.GetString("challenge_mode_playing_team"));
        Assert.Equal(0, Play.Balance);
        Assert.Equal(2, Application.loadedLevel);
        // Challenges show the timer and use the one-player button layout without lStrikerJump.
        Assert.True(Play.Active("TimerText"));
        Assert.False(Play.Active("lStrikerJump"));
    }
}
