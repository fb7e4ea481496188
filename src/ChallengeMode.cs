/*
 * Stores a chosen challenge as PlayerPrefs strings, reads it back into the state enum, and starts
 * a challenge match. SetChallengeMode must run before PlayChallengeMode, because the entry fee is
 * looked up from the stored state string. GameController later reads the same keys.
 */
using UnityEngine;

public class ChallengeMode : MonoBehaviour
{
	public ChallengeState state;

	public enum ChallengeState
	{
		TURKEY_WAR,
		USA_FIGHT,
		RIO_JANEIRO,
		BOXING_MATCH
	}

	public void InitializeChallengeState()
	{
		// An unrecognized or missing string matches no branch, so state keeps its previous value.
		string currentState = PlayerPrefs.GetString ("challenge_mode_state");
		if (currentState == "challenge_mode_turkey_war")
		{
			state = ChallengeState.TURKEY_WAR;
		}
		else if (currentState == "challenge_mode_usa_fight")
		{
			state = ChallengeState.USA_FIGHT;
		}
		else if (currentState == "challenge_mode_rio_jeneiro")
		{
			state = ChallengeState.RIO_JANEIRO;
		}
		else if (currentState == "challenge_mode_boxing_match")
		{
			state = ChallengeState.BOXING_MATCH;
		}
	}

	public void SetChallengeMode (int challengeState)
	{
		// Indices 0 to 3 follow the enum order; any other value writes nothing and leaves the
		// previous selection stored.
		if (challengeState == 0)
		{
			PlayerPrefs.SetString ("challenge_mode_state", "challenge_mode_turkey_war");
			PlayerPrefs.SetString ("challenge_mode_playing_team", "challenge_mode_team_turkey");
		}
		else if(challengeState == 1)
		{
			PlayerPrefs.SetString ("challenge_mode_state", "challenge_mode_usa_fight");
			PlayerPrefs.SetString ("challenge_mode_playing_team", "challenge_mode_team_usa");
		}
		else if(challengeState == 2)
		{
			PlayerPrefs.SetString ("challenge_mode_state", "challenge_mode_rio_jeneiro");
			PlayerPrefs.SetString ("challenge_mode_playing_team", "challenge_mode_team_brazil");
		}
		else if(challengeState == 3)
		{
			PlayerPrefs.SetString ("challenge_mode_state", "challenge_mode_boxing_match");
			PlayerPrefs.SetString ("challenge_mode_playing_team", "challenge_mode_team_kungfu");
		}
	}

	public void PlayChallengeMode()
	{
		PlayerPrefsX.SetBool("challenge_mode", true);
		PlayerPrefs.SetInt("Player", 1);
		PlayerPrefsX.SetBool("Tournament", false);
		PlayerPrefsX.SetBool("Playing", false);
		// -1 marks no saved timer, so GameController starts the challenge clock at zero instead of
		// resuming a reloaded round.
		PlayerPrefs.SetFloat("runtime_play_time", -1);
		InventoryManager.Instance.RemovePlayerBalance (Constants.GetChallengeModeFeeFromState (PlayerPrefs.GetString ("challenge_mode_state")));
		Application.LoadLevel("MainGame");
	}
}
