/*
 * Runs the tournament bracket through quarter-final, semi-final and final, keeping progress in
 * PlayerPrefs. SetPlayerTeam stores the player's team and builds the pool of possible opponents,
 * leaving out the player's own team and any earlier opponents. RandomTeamSelect draws one opponent
 * into "AgainstTeam", and SetAgainstFlag records it for the current stage and redraws the bracket
 * flags. InitilizedTournamentState must run first, because SetAgainstFlag switches on state.
 * PlayTournament sets the mode flags that Spawner reads and loads "MainGame".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tournament : MonoBehaviour {
    [SerializeField]
    private Image[] playerTeamFlag;
    [SerializeField]
    private Image[] againstTeamFlag;

    [SerializeField]
    private Sprite[] flags;

    [SerializeField]
    private GameObject[] panelSelectors;

    public TournamentState state;

    private List<string> teams = new List<string>();

    /// <summary>
    /// Any stored value other than "Final" or "SemiFinal", including a missing key, starts at
    /// QuarterFinal.
    /// </summary>
    public void InitilizedTournamentState() {
        string state = PlayerPrefs.GetString("TournamentState");
        if (state == "Final")
        {
            this.state = TournamentState.Final;
        }
        else if (state == "SemiFinal")
        {
            this.state = TournamentState.SemiFinal;
        }
        else
        {
            this.state = TournamentState.QuarterFinal;
        }
    }

    public void SetLeague(string leagueName) {
        PlayerPrefs.SetString("CurrentLeague", leagueName);
    }

    /// <summary>
    /// Both sides of the comparison go through Constants.GetTeamName. The matching flag's name
    /// becomes "PlayerTeam" and turns single-player mode off; every other flag joins the opponent
    /// pool.
    /// </summary>
    public void SetPlayerTeam(string playerTeam) 
    {
        teams = new List<string>();
        foreach (Sprite flag in flags)
        {
            Debug.Log("set player team: " + flag.name + ", " + Constants.GetTeamName(playerTeam));
            if (Constants.GetTeamName(flag.name) == Constants.GetTeamName(playerTeam))
            {
                PlayerPrefs.SetString("PlayerTeam", Constants.GetTeamName(flag.name));
                PlayerPrefsX.SetBool("single_player_mode", false);
            }
            else
            {
                teams.Add(Constants.GetTeamName(flag.name));
            }
        }
        // Earlier opponents are taken out so they cannot be drawn again; List.Remove deletes the
        // first match and does nothing if the name is absent.
        if (PlayerPrefs.GetString("TournamentState") == "Final")
        {
            teams.Remove(PlayerPrefs.GetString("AgainstFlagInSemiFinal"));
            teams.Remove(PlayerPrefs.GetString("AgainstFlagInQuarterFinal"));
        }
        if (PlayerPrefs.GetString("TournamentState") == "SemiFinal")
        {
            teams.Remove(PlayerPrefs.GetString("AgainstFlagInQuarterFinal"));
        }
    }

    public void RandomTeamSelect() {
        string playerTeam = PlayerPrefs.GetString("PlayerTeam");
        // The stored name is converted with GetTeamFlag before SetPlayerTeam normalises it again,
        // which also rebuilds the pool.
        SetPlayerTeam(Constants.GetTeamFlag(playerTeam));
        if (teams.Count != 0) {
            // The upper bound is exclusive, so any pool entry from 0 to Count-1 can be drawn.
            int index = UnityEngine.Random.Range(0, teams.Count);
            string vsTeam = teams[index];
            PlayerPrefs.SetString("AgainstTeam", vsTeam);
            SetAgainstFlag(vsTeam);
        }
        else {
            PlayerPrefs.SetString("AgainstTeam", teams[0]);
        }
    }

    /// <summary>
    /// The quarter-final and semi-final opponents are saved under their own keys so that later
    /// stages can exclude them and show them again.
    /// </summary>
    void SetAgainstFlag(string vsTeam) 
    {
        switch (state)
        {
            case TournamentState.QuarterFinal:
                PlacedFlag(0, vsTeam);
                PlayerPrefs.SetString("AgainstFlagInQuarterFinal", vsTeam);
                break;
            case TournamentState.SemiFinal:
                PlacedFlag(1, vsTeam);
                PlayerPrefs.SetString("AgainstFlagInSemiFinal", vsTeam);
                break;
            case TournamentState.Final:
                PlacedFlag(2, vsTeam);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Slot 0 is the quarter-final, 1 the semi-final and 2 the final; panelSelectors and both flag
    /// arrays need three entries. Only the current stage's panel is shown. For stage 2, the
    /// player's flag fills all three player slots, against-slots 0 and 1 come from the saved
    /// earlier opponents, and slot 2 comes from vsTeam.
    /// </summary>
    void PlacedFlag(int stateStatus, string vsTeam) {
        for (int i = 0; i < 3; i++) {
            if (i == stateStatus) {
                panelSelectors[i].SetActive(true);
            }
            else {
                panelSelectors[i].SetActive(false);
            }
        }

        string team = PlayerPrefs.GetString("PlayerTeam");
        foreach (Sprite flag in flags) {
            if (Constants.GetTeamName(flag.name) == team)
            {
                playerTeamFlag[stateStatus].sprite = flag;
                if (stateStatus == 2)
                {
                    playerTeamFlag[1].sprite = flag;
                    playerTeamFlag[0].sprite = flag;
                }
                if (stateStatus == 1)
                {
                    playerTeamFlag[0].sprite = flag;
                }
            }
            if (Constants.GetTeamName(flag.name) == vsTeam)
            {
                againstTeamFlag[stateStatus].sprite = flag;
            }
            if (stateStatus == 2)
            {
                if (Constants.GetTeamName(flag.name) == PlayerPrefs.GetString("AgainstFlagInQuarterFinal"))
                {
                    againstTeamFlag[0].sprite = flag;
                }
                if (Constants.GetTeamName(flag.name) == PlayerPrefs.GetString("AgainstFlagInSemiFinal"))
                {
                    againstTeamFlag[1].sprite = flag;
                }
            }
            if (stateStatus == 1)
            {
                if (Constants.GetTeamName(flag.name) == PlayerPrefs.GetString("AgainstFlagInQuarterFinal"))
                {
                    againstTeamFlag[0].sprite = flag;
                }
            }
        }
    }

    void SemiAndFinalBlank()
    {
    }

    /// <summary>
    /// Tournament true makes Spawner take the tournament path and force the AI opponent;
    /// challenge_mode is cleared in case it was left set.
    /// </summary>
    public void PlayTournament() {
        PlayerPrefsX.SetBool("challenge_mode", false);
        PlayerPrefsX.SetBool("Tournament", true);
        PlayerPrefsX.SetBool("Playing", false);

        Application.LoadLevel("MainGame");
    }

    public enum TournamentState
    {
        QuarterFinal,
        SemiFinal,
        Final
    }
}
