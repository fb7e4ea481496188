/*
 * Runs one match scene: it sets up the touch buttons, tracks the challenge timer, turns a goal
 * into slow motion followed by a scene reload, and settles the end of a match. GoalDetection
 * writes the shared static gameOver flag. Update consumes it once, drops time scale to 0.2 and
 * schedules BallThroughAgain, which reloads the scene until a team reaches the goal target. Match
 * settings and progress live in PlayerPrefs keys such as challenge_mode, challenge_mode_state,
 * Tournament and runtime_play_time; runtime_play_time carries the timer across reloads. GameOver
 * pays challenge rewards and advances tournament rounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public float slowDownTime = 5.0f;
	public GameObject gameOverPanel;
    public GameObject rematchBtn;

    [Header ("GameOver Display")]
    public Image redWinImage;
    public Image blueWinImage;

	[Header("Challenge Display")]
	public Text timerText;
	public Text rewardTitleText;
	public Text rewardText;
	public Image rewardIcon;

    [Header ("Left Player Buttons")]
    public ButtonSetup lGkButton;
    public ButtonSetup lStrikerButton;

    [Header ("Right Player Buttons")]
    public ButtonSetup rGkButton;
    public ButtonSetup rStrikerButton;

	[HideInInspector]
    public static bool gameOver = false;

    /// <summary>
    /// Guards the goal handling in Update so it runs once per scene instance, after which gameOver
    /// is cleared.
    /// </summary>
    private bool gameOverCall;
	private bool slowMotion;
	private bool isChallengeMode;
	private ScoreManager sm;
	/// <summary>
	/// Challenge clock in seconds, restored from runtime_play_time in Start and saved there before
	/// a reload.
	/// </summary>
	private float timeSpan;

    [Header("Touch Move Buttons")]
    public MoveButtonSetup movelGkButton;
    public MoveButtonSetup movelStrikerButton;
    public MoveButtonSetup moverGkButton;
    public MoveButtonSetup moverStrikerButton;

	[Header("Touch Left Move Buttons")]
	public MoveLeftButtonSetup LeftmovelGkButton;
	public MoveLeftButtonSetup LeftmovelStrikerButton;
	public MoveLeftButtonSetup LeftmoverGkButton;
	public MoveLeftButtonSetup LeftmoverStrikerButton;

	public bool IsChallengeMode
	{
		get { return isChallengeMode; }
	}

	public float TimeSpan
	{
		get { return timeSpan; }
	}

	/// <summary>
	/// Rereads challenge_mode_state from PlayerPrefs on every access, so each of the lookups below
	/// reads storage again.
	/// </summary>
	public ChallengeMode.ChallengeState ChallengeMode 
	{
		get { return ChallengeModeType (); }
	}

	public bool IsGameOver
	{
		get { return gameOver; }
	}

	private void OnDestroy()
	{
		if (IsChallengeMode)
		{
		}
	}

    void Awake ()
    {   
        // With Player set to 1, the two goalkeeper button sets are retagged to drive the left
        // keeper and the left striker, and every striker button object is hidden.
        if (PlayerPrefs.GetInt("Player") == 1)
        {
            if (lGkButton != null)
            {
                lGkButton.playerTag = ButtonSetup.PlayerTag.lGK;
            }

            if (movelGkButton != null)
            {
                movelGkButton.playerTag = MoveButtonSetup.PlayerTag.lGK;   
            }

			if (LeftmovelGkButton != null)
			{
				LeftmovelGkButton.playerTag = MoveLeftButtonSetup.PlayerTag.lGK;   
			}

            if (rGkButton != null)
            {
                rGkButton.playerTag = ButtonSetup.PlayerTag.lStriker;
            }

            if (moverGkButton != null)
            {
                moverGkButton.playerTag = MoveButtonSetup.PlayerTag.lStriker;
            }

			if (LeftmoverGkButton != null)
			{
				LeftmoverGkButton.playerTag = MoveLeftButtonSetup.PlayerTag.lStriker;
			}

            if (lStrikerButton != null)
            {
                lStrikerButton.gameObject.SetActive (false);
            }

            if (movelStrikerButton != null)
            {
                movelStrikerButton.gameObject.SetActive (false);
            }

			if (LeftmovelStrikerButton != null)
			{
				LeftmovelStrikerButton.gameObject.SetActive (false);
			}

            if (rStrikerButton != null)
            {
                rStrikerButton.gameObject.SetActive (false);
            }

            if (moverStrikerButton != null)
            {
                moverStrikerButton.gameObject.SetActive (false);
            }

			if (LeftmoverStrikerButton != null)
			{
				LeftmoverStrikerButton.gameObject.SetActive (false);
			}
        }
		// Read in Awake so Start and the first Update already see the mode.
		isChallengeMode = isChallengeModes ();
    }

    void Start()
    {
        // Time scale and the static flag survive a scene load, so the slow motion and goal state
        // of the previous round are undone here.
        Time.timeScale = 1.0f;
        gameOver = false;

        sm = FindObjectOfType (typeof(ScoreManager)) as ScoreManager;
        gameOverPanel.SetActive (false);
        rematchBtn.SetActive (true);

		Debug.Log ("is challenge mode: " + IsChallengeMode);

		if (timerText != null)
		{
			if (IsChallengeMode) 
			{
				timerText.gameObject.SetActive (true);
			}
			else
			{
				timerText.gameObject.SetActive (false);
			}
		}

		// -1 means no saved time; any other stored value resumes the clock, so a challenge keeps
		// counting across the reloads after each goal.
		if (IsChallengeMode &&
			PlayerPrefs.HasKey("runtime_play_time") &&
			PlayerPrefs.GetFloat ("runtime_play_time") != -1) 
		{
			Debug.Log ("time span: " + PlayerPrefs.GetFloat ("runtime_play_time"));
			timeSpan = PlayerPrefs.GetFloat ("runtime_play_time");
		}
    }

    void Update()
    {
		if (!gameOver && isChallengeMode)
		{
			// Example: after 12.7 seconds the label reads 12 followed by the stage limit; once the
			// clock passes the limit the label is hidden, but counting goes on.
			timeSpan += Time.deltaTime;
			if (timerText != null)
			{
				timerText.text = (int) timeSpan + " : " + GetChallengeModeTimeSpan (); 
				if (timeSpan > GetChallengeModeTimeSpan ())
				{
					timerText.gameObject.SetActive (false);
				}
			}
		}

        if (!gameOverCall && gameOver)
        {
			// The flag is cleared at once, so other readers of gameOver see it only until this
			// Update runs.
			gameOverCall = true;
            gameOver = false;

            slowMotion = true;
            // Invoke uses scaled time, so at 0.2 the one-second delay below lasts about five real
            // seconds.
            Time.timeScale = 0.2f;
        }

		if (slowMotion)
		{
			slowMotion = false;
			// slowMotion is set and consumed in the same frame, so exactly one BallThroughAgain is
			// scheduled per goal.
			Invoke ("BallThroughAgain", 1.00f);
		}
    }

    public void GameOver(ScoreManager.Team winTeam)
    {
		// The saved clock is cleared so the next challenge does not resume from this match.
		timeSpan = 0;
		PlayerPrefs.SetFloat ("runtime_play_time", -1);

        gameOverPanel.SetActive (true);
        // Tournament and challenge matches hide rematch; a challenge win by the left team pays
        // out, with the boxing stage unlocking the kung fu team for free instead of paying coins.
        if (PlayerPrefsX.GetBool("Tournament"))
        {
            rematchBtn.SetActive (false);
        }
		else if (PlayerPrefsX.GetBool ("challenge_mode"))
		{
			rematchBtn.SetActive (false);
			if (winTeam == ScoreManager.Team.left)
			{
				if (ChallengeMode == global::ChallengeMode.ChallengeState.BOXING_MATCH)
				{
					InventoryManager.Instance.UnlockKungfuTeam (true);
				}
				else
				{
					InventoryManager.Instance.AddPlayerBalance (Constants.GetChallengeModeRewardFromState (PlayerPrefs.GetString ("challenge_mode_state")));
					this.rewardTitleText.gameObject.SetActive (true);
					this.rewardText.gameObject.SetActive (true);
					this.rewardIcon.gameObject.SetActive (true);
					rewardText.text = Constants.GetChallengeModeRewardFromState (PlayerPrefs.GetString ("challenge_mode_state")).ToString ();
				}
			}
		}

        // Tournament progress advances only on a left-team win; a right-team win just shows the
        // blue image.
        switch (winTeam)
        {
            case ScoreManager.Team.left:
                redWinImage.gameObject.SetActive (true);
                blueWinImage.gameObject.SetActive (false);
                TournamentCheck ();
				ChallengeModeCheck ();
                break;
            case ScoreManager.Team.right:
                blueWinImage.gameObject.SetActive (true);
                redWinImage.gameObject.SetActive (false);
                break;
            default:
                Debug.Log ("NOTHING");
                break;
        }
    }

    public void BallThroughAgain()
    {
		if (IsChallengeMode) {
			// While neither score equals the stage goal total, the clock is saved and the scene is
			// reloaded; once a score equals it, no reload happens.
			if (!gameOver &&
			   ScoreManager.GetLeftTeamScore != GetChallengeModeTotalGoal () && ScoreManager.GetRightTeamScore != GetChallengeModeTotalGoal ()) {
				PlayerPrefs.SetFloat ("runtime_play_time", timeSpan);
				SceneManager.LoadScene (Application.loadedLevel);
			}
		} 
		else
		{
			// Outside challenges the target is ScoreManager.goalCountToWin, and the clock is not
			// saved.
			if (ScoreManager.GetLeftTeamScore != ScoreManager.goalCountToWin && ScoreManager.GetRightTeamScore != ScoreManager.goalCountToWin)
			{
				SceneManager.LoadScene (Application.loadedLevel);
			}
		}
    }

	public void SaveTime()
	{
		if (isChallengeMode)
		{
		}
	}

    public void BackToMain()
    {
        AdmobAdManager.instance.ShowVideoInterstitial();
        SceneManager.LoadScene("MainMenu");
    }

    public void Rematch()
    {
        sm.InitiallizedGamePlay ();
        SceneManager.LoadScene (Application.loadedLevel);
    }

    void TournamentCheck()
    {
        Debug.Log ("Tournament Check Call");
        if (PlayerPrefsX.GetBool("Tournament"))
        {
            Debug.Log ("Tournament Check working");
            // Each left win advances QuarterFinal to SemiFinal to Final; winning the Final wraps
            // back to QuarterFinal and unlocks the next league, and any other stored value
            // restarts at QuarterFinal.
            string tS = PlayerPrefs.GetString ("TournamentState");
            if (tS == "QuarterFinal")
            {
                PlayerPrefs.SetString ("TournamentState", "SemiFinal");
            }
            else if (tS == "SemiFinal")
            {
                PlayerPrefs.SetString("TournamentState", "Final");
            }
            else if(tS == "Final")
            {
                PlayerPrefs.SetString("TournamentState", "QuarterFinal");
                UnlockLeague ();
            }
            else
            {
                PlayerPrefs.SetString ("TournamentState", "QuarterFinal");
            }
        }
    }

	void ChallengeModeCheck()
	{
		if (IsChallengeMode)
		{
			
		}
	}

    void UnlockLeague()
    {
        // BronzeCup unlocks SilverCup with UnlockedLeague 1 and SilverCup unlocks GoldCup with 2,
        // each only the first time; any other league only logs.
        if (PlayerPrefs.GetString ("CurrentLeague") == "BronzeCup")
        {
            if(!PlayerPrefsX.GetBool("SilverCup"))
            {
                PlayerPrefsX.SetBool ("SilverCup", true);
                PlayerPrefs.SetInt ("UnlockedLeague", 1);    
            }
        }
        else if(PlayerPrefs.GetString ("CurrentLeague") == "SilverCup")
        {
            if(!PlayerPrefsX.GetBool("GoldCup"))
            {
                PlayerPrefsX.SetBool ("GoldCup", true);
                PlayerPrefs.SetInt ("UnlockedLeague", 2);
            }
        }
        else
        {
            Debug.Log ("Bronze League Unlocked");
        }
    }

	bool isChallengeModes()
	{
		if (PlayerPrefsX.GetBool ("challenge_mode"))
			return true;

		return false;
	}

	/// <summary>
	/// Any unrecognized or missing state falls back to BOXING_MATCH, so the getters below always
	/// match one of their four branches.
	/// </summary>
	ChallengeMode.ChallengeState ChallengeModeType()
	{
		if (PlayerPrefs.GetString ("challenge_mode_state") == "challenge_mode_turkey_war")
		{
			return global::ChallengeMode.ChallengeState.TURKEY_WAR;
		}
		else if (PlayerPrefs.GetString ("challenge_mode_state") == "challenge_mode_usa_fight")
		{
			return global::ChallengeMode.ChallengeState.USA_FIGHT;
		}
		else if (PlayerPrefs.GetString ("challenge_mode_state") == "challenge_mode_rio_jeneiro")
		{
			return global::ChallengeMode.ChallengeState.RIO_JANEIRO;
		}
		else if (PlayerPrefs.GetString ("challenge_mode_state") == "challenge_mode_boxing_match")
		{
			return global::ChallengeMode.ChallengeState.BOXING_MATCH;
		}
		return global::ChallengeMode.ChallengeState.BOXING_MATCH;
	}

	/// <summary>
	/// Each getter maps the current stage to its Constants entry; the trailing 0 is returned only
	/// for a state outside the four enum values.
	/// </summary>
	public int GetChallengeModeTotalGoal()
	{
		if (ChallengeMode == global::ChallengeMode.ChallengeState.TURKEY_WAR)
		{
			return Constants.TURKEY_WAR_GOALS_TOTAL;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.USA_FIGHT)
		{
			return Constants.USA_FIGHT_GOALS_TOTAL;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.RIO_JANEIRO)
		{
			return Constants.RIO_JANEIRO_GOALS_TOTAL;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.BOXING_MATCH)
		{
			return Constants.BOXING_MATCH_GOALS_TOTAL;
		}
		return 0;
	}

	public float GetChallengeModeTimeSpan()
	{
		if (ChallengeMode == global::ChallengeMode.ChallengeState.TURKEY_WAR)
		{
			return Constants.TURKEY_WAR_TIME_LIMIT;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.USA_FIGHT)
		{
			return Constants.USA_FIGHT_TIME_LIMIT;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.RIO_JANEIRO)
		{
			return Constants.RIO_JANEIRO_TIME_LIMIT;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.BOXING_MATCH)
		{
			return Constants.BOXING_MATCH_TIME_LIMIT;
		}
		return 0;
	}

	public int GetChallengeModeGoalsPerSession()
	{
		if (ChallengeMode == global::ChallengeMode.ChallengeState.TURKEY_WAR)
		{
			return Constants.TURKEY_WAR_GOALS_PER_SESSION;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.USA_FIGHT)
		{
			return Constants.USA_FIGHT_GOALS_PER_SESSION;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.RIO_JANEIRO)
		{
			return Constants.RIO_JANEIRO_GOALS_PER_SESSION;
		}
		else if (ChallengeMode == global::ChallengeMode.ChallengeState.BOXING_MATCH)
		{
			return Constants.BOXING_MATCH_GOALS_PER_SESSION;
		}
		return 0;
	}
}
