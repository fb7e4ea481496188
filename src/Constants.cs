/*
 * Holds compile-time settings and lookups for the game's match modes, including goal counts, time
 * limits, entry fees, rewards, unlock prices and string keys for saved data. GetTeamName and
 * GetTeamFlag translate between flag strings and team key strings in both directions.
 * GetChallengeModeFeeFromState and GetChallengeModeRewardFromState map a challenge state string to
 * an amount. All members are const or static, so nothing is shared between calls and the methods
 * can be called in any order. Every lookup compares whole strings exactly and returns a fallback,
 * null or 0, when nothing matches.
 */
using System;
using UnityEngine;

/// <summary>
/// Constants
/// </summary>
public class Constants
{
    #region Challenge mode
    /// <summary>
    /// Each challenge has one constant in each of the groups below, matched by name prefix: total
    /// goals, goals per session, time limit, fee and reward.
    /// </summary>
    public const int TURKEY_WAR_GOALS_TOTAL = 6;
    public const int USA_FIGHT_GOALS_TOTAL = 6;
    public const int RIO_JANEIRO_GOALS_TOTAL = 6;
    public const int BOXING_MATCH_GOALS_TOTAL = 1;

    /// <summary>
    /// In every challenge the per-session count is no greater than the total, for example Turkey
    /// war 4 of 6 and Boxing match 1 of 1.
    /// </summary>
    public const int TURKEY_WAR_GOALS_PER_SESSION = 4;
    public const int USA_FIGHT_GOALS_PER_SESSION = 3;
    public const int RIO_JANEIRO_GOALS_PER_SESSION = 2;
    public const int BOXING_MATCH_GOALS_PER_SESSION = 1;

    /// <summary>
    /// The limits shrink as the fee rises, from 120 down to 30.
    /// </summary>
    public const float TURKEY_WAR_TIME_LIMIT = 120f;
    public const float USA_FIGHT_TIME_LIMIT = 90f;
    public const float RIO_JANEIRO_TIME_LIMIT = 60f;
    public const float BOXING_MATCH_TIME_LIMIT = 30f;

    /// <summary>
    /// These are the amounts GetChallengeModeFeeFromState returns. They run from 150 for Turkey war
    /// to 600 for Boxing match.
    /// </summary>
    public const int TURKEY_WAR_FEE = 150;
    public const int USA_FIGHT_FEE = 250;
    public const int RIO_JANEIRO_FEE = 400;
    public const int BOXING_MATCH_FEE = 600;

    /// <summary>
    /// Turkey war pays 250 against a 150 fee, a net gain of 100, and Rio Janeiro pays 800 against
    /// 400. GetChallengeModeRewardFromState has no branch for the boxing state, so it returns 0
    /// there and never returns the -1 below.
    /// </summary>
    public const int TURKEY_WAR_REWARD = 250;
    public const int USA_FIGHT_REWARD = 400;
    public const int RIO_JANEIRO_REWARD = 800;
    public const int BOXING_MATCH_REWARD = -1;

    /// <summary>
    /// Each of these unlock prices belongs with the saved-data key string of the same team further
    /// down.
    /// </summary>
    public const int PLAYER_UNLOCK_KUNGFU_FEE = 1500;
    public const int PLAYER_UNLOCK_BLACKOPS_FEE = 3000;
    public const int PLAYER_UNLOCK_SUPERHERO_FEE = 4500;

    /// <summary>
    /// Stored data is found by these string values, not by the constant names. Changing a value
    /// means entries saved under the old string are no longer found.
    /// </summary>
    public const string PLAYER_BALANCE_KEY = "player_balance";
    public const string PLAYER_UNLOCK_KUNGFU = "player_unlock_kungfu";
    public const string PLAYER_UNLOCK_BLACKOPS = "player_unlock_blackops";
    public const string PLAYER_UNLOCK_SUPERHERO = "player_unlock_superhero";
    #endregion

    #region Single player
    public const string SINGLE_PLAYER_MODE = "single_player_mode";
    /// <summary>
    /// Lookups use this exact value, spelling included, so it must stay as it is for existing saved
    /// entries to match.
    /// </summary>
    public const string SINGLE_PLAYER_TEAM = "singel_player_team";
    public const int SINGLE_PLAYER_REWARD_PER_GOAL = 10;
    #endregion

    #region ////// CHALLENGE MODE ///////
    public const string CHALLENGE_MODE = "challenge_mode";
    public const string CHALLENGE_MODE_PLAYING_TEAM = "challenge_mode_playing_team";
    public const string CHALLENGE_MODE_STATE = "challenge_mode_state";

    #region Challenge state
    /// <summary>
    /// These are the only state strings the fee and reward lookups recognise, and they must match
    /// exactly. The Rio Janeiro value keeps its own spelling, which differs from the constant name.
    /// </summary>
    public const string CHALLENGE_MODE_TURKEY_WAR = "challenge_mode_turkey_war";
    public const string CHALLENGE_MODE_USA_FIGHT = "challenge_mode_usa_fight";
    public const string CHALLENGE_MODE_RIO_JANEIRO = "challenge_mode_rio_jeneiro";
    public const string CHALLENGE_MODE_BOXING_MATCH = "challenge_mode_boxing_match";
    #endregion

    #region Teams
    /// <summary>
    /// These challenge team keys are separate strings from the TEAM_* values, and neither
    /// GetTeamName nor GetTeamFlag handles them.
    /// </summary>
    public const string CHALLENGE_MODE_TEAM_TURKEY = "challenge_mode_team_turkey";
    public const string CHALLENGE_MODE_TEAM_USA = "challenge_mode_team_usa";
    public const string CHALLENGE_MODE_TEAM_BRAZIL = "challenge_mode_team_brazil";
    public const string CHALLENGE_MODE_TEAM_KUNGFU = "challenge_mode_team_kungfu";

    /// <summary>
    /// These are the values GetTeamName returns, one for each FLAG_* constant below, 19 in all.
    /// </summary>
    public const string TEAM_AUSTRALIA = "team_australia";
    public const string TEAM_ARGENTINA = "team_argentina";
    public const string TEAM_BLACKOPS = "team_blackops";
    public const string TEAM_BRAZIL = "team_brazil";
    public const string TEAM_ENGLAND = "team_england";
    public const string TEAM_FRANCE = "team_france";
    public const string TEAM_GERMANY = "team_germany";
    public const string TEAM_ITALY = "team_italy";
    public const string TEAM_KUNGFU = "team_kungfu";
    public const string TEAM_MEXICO = "team_mexico";
    public const string TEAM_NETHERLAND = "team_natherland";
    public const string TEAM_NIJERIA = "team_nigeria";
    public const string TEAM_NINJA = "team_ninja";
    public const string TEAM_PORTUGAL = "team_portugal";
    public const string TEAM_SPAIN = "team_spain";
    public const string TEAM_SUPERHERO = "team_superhero";
    public const string TEAM_TURKEY = "team_turkey";
    public const string TEAM_CANADA = "team_canada";
    public const string TEAM_USA = "team_usa";

    /// <summary>
    /// These are the inputs GetTeamName expects. Case matters, so "KungFu" matches but "Kungfu"
    /// does not. The Netherlands value keeps its own spelling.
    /// </summary>
    public const string FLAG_AUSTRALIA = "Australia";
    public const string FLAG_Argentina = "Argentina";
    public const string FLAG_BLACKOPS = "Blackops";
    public const string FLAG_BRAZIL = "Brazil";
    public const string FLAG_ENGLAND = "England";
    public const string FLAG_FRANCE = "France";
    public const string FLAG_GERMANY = "Germany";
    public const string FLAG_ITALY = "Italy";
    public const string FLAG_KUNGFU = "KungFu";
    public const string FLAG_MEXICO = "Mexico";
    public const string FLAG_NETHERLAND = "Natherland";
    public const string FLAG_NIJERIA = "Nigeria";
    public const string FLAG_NINJA = "Ninja";
    public const string FLAG_PORTUGAL = "Portugal";
    public const string FLAG_SPAIN = "Spain";
    public const string FLAG_SUPERHERO = "Superhero";
    public const string FLAG_TURKEY = "Turkey";
    public const string FLAG_CANADA = "Canada";
    public const string FLAG_USA = "USA";

    #endregion

    #endregion ////// END CHALLENGE MODE ///////

    /// <summary>
    /// Gets the name of the team.
    /// </summary>
    /// <returns>The team name.</returns>
    /// <param name="flagName">Flag name.</param>
    public static string GetTeamName(string flagName)
    {
        // The chain compares the input with each flag using string equality, which is exact and
        // case-sensitive, and returns at the first match. For example, "KungFu" gives
        // "team_kungfu". A null input matches no branch.
        if (flagName == FLAG_AUSTRALIA)
            return TEAM_AUSTRALIA;
        else if (flagName == FLAG_Argentina)
            return TEAM_ARGENTINA;
        else if (flagName == FLAG_BLACKOPS)
            return TEAM_BLACKOPS;
        else if (flagName == FLAG_BRAZIL)
            return TEAM_BRAZIL;
        else if (flagName == FLAG_ENGLAND)
            return TEAM_ENGLAND;
        else if (flagName == FLAG_FRANCE)
            return TEAM_FRANCE;
        else if (flagName == FLAG_GERMANY)
            return TEAM_GERMANY;
        else if (flagName == FLAG_ITALY)
            return TEAM_ITALY;
        else if (flagName == FLAG_KUNGFU)
            return TEAM_KUNGFU;
        else if (flagName == FLAG_MEXICO)
            return TEAM_MEXICO;
        else if (flagName == FLAG_NETHERLAND)
            return TEAM_NETHERLAND;
        else if (flagName == FLAG_NIJERIA)
            return TEAM_NIJERIA;
        else if (flagName == FLAG_NINJA)
            return TEAM_NINJA;
        else if (flagName == FLAG_PORTUGAL)
            return TEAM_PORTUGAL;
        else if (flagName == FLAG_SPAIN)
            return TEAM_SPAIN;
        else if (flagName == FLAG_SUPERHERO)
            return TEAM_SUPERHERO;
        else if (flagName == FLAG_TURKEY)
            return TEAM_TURKEY;
        else if (flagName == FLAG_CANADA)
            return TEAM_CANADA;
        else if (flagName == FLAG_USA)
            return TEAM_USA;

        // Reached for an unknown, differently cased or null flag, so callers receive null and must
        // handle it.
        return null;
    }

    /// <summary>
    /// Gets the name of the team flag.
    /// </summary>
    /// <returns>The team flag.</returns>
    /// <param name="teamName">Team name.</param>
    public static string GetTeamFlag(string teamName)
    {
        // This is the inverse of GetTeamName. Because the 19 pairs are one-to-one,
        // GetTeamFlag(GetTeamName(f)) gives back f for every FLAG_* value.
        if (teamName == TEAM_AUSTRALIA)
            return FLAG_AUSTRALIA;
        else if (teamName == TEAM_ARGENTINA)
            return FLAG_Argentina;
        else if (teamName == TEAM_BLACKOPS)
            return FLAG_BLACKOPS;
        else if (teamName == TEAM_BRAZIL)
            return FLAG_BRAZIL;
        else if (teamName == TEAM_ENGLAND)
            return FLAG_ENGLAND;
        else if (teamName == TEAM_FRANCE)
            return FLAG_FRANCE;
        else if (teamName == TEAM_GERMANY)
            return FLAG_GERMANY;
        else if (teamName == TEAM_ITALY)
            return FLAG_ITALY;
        else if (teamName == TEAM_KUNGFU)
            return FLAG_KUNGFU;
        else if (teamName == TEAM_MEXICO)
            return FLAG_MEXICO;
        else if (teamName == TEAM_NETHERLAND)
            return FLAG_NETHERLAND;
        else if (teamName == TEAM_NIJERIA)
            return FLAG_NIJERIA;
        else if (teamName == TEAM_NINJA)
            return FLAG_NINJA;
        else if (teamName == TEAM_PORTUGAL)
            return FLAG_PORTUGAL;
        else if (teamName == TEAM_SPAIN)
            return FLAG_SPAIN;
        else if (teamName == TEAM_SUPERHERO)
            return FLAG_SUPERHERO;
        else if (teamName == TEAM_TURKEY)
            return FLAG_TURKEY;
        else if (teamName == TEAM_CANADA)
            return FLAG_CANADA;
        else if (teamName == TEAM_USA)
            return FLAG_USA;

        // Reached for any unrecognised or null team string.
        return null;
    }

    /// <summary>
    /// Gets the challenge mode reward from state.
    /// </summary>
    /// <returns>The challenge mode reward from state.</returns>
    /// <param name="state">State.</param>
    public static int GetChallengeModeRewardFromState(string state)
    {
        // Only the Turkey war, USA fight and Rio Janeiro states have a reward branch here.
        if (state == CHALLENGE_MODE_TURKEY_WAR)
        {
            return Constants.TURKEY_WAR_REWARD;
        }
        else if (state == CHALLENGE_MODE_USA_FIGHT)
        {
            return Constants.USA_FIGHT_REWARD;
        }
        else if (state == CHALLENGE_MODE_RIO_JANEIRO)
        {
            return Constants.RIO_JANEIRO_REWARD;
        }

        // Returned for the boxing state, for unknown states and for null.
        return 0;
    }

    /// <summary>
    /// Gets the challenge mode fee from state.
    /// </summary>
    /// <returns>The challenge mode fee from state.</returns>
    /// <param name="state">State.</param>
    public static int GetChallengeModeFeeFromState(string state)
    {
        // Unlike the reward lookup, this one also covers the boxing state, which returns 600.
        if (state == CHALLENGE_MODE_TURKEY_WAR)
        {
            return Constants.TURKEY_WAR_FEE;
        }
        else if (state == CHALLENGE_MODE_USA_FIGHT)
        {
            return Constants.USA_FIGHT_FEE;
        }
        else if (state == CHALLENGE_MODE_RIO_JANEIRO)
        {
            return Constants.RIO_JANEIRO_FEE;
        }
        else if (state == CHALLENGE_MODE_BOXING_MATCH)
        {
            return Constants.BOXING_MATCH_FEE;
        }

        // Returned for an unrecognised or null state, so such a state costs nothing to enter.
        return 0;
    }
}
