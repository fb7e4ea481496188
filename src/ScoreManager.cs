/*
 * Keeps both team scores in static fields mirrored to PlayerPrefs and on-screen text, and decides
 * when a match ends. Goals arrive through LeftTeam, RightTeam or UpdateScore, which raise a score,
 * animate the goal banner and then run GameOverCheck. Start resets or restores the scores
 * depending on the stored Playing flag, and GameController supplies mode, timers and targets and
 * receives the winner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScoreManager : MonoBehaviour
{
    public Text leftTeamScoreText, middleLineText, rightTeamScoreText;
    /// <summary>
    /// Static, so the win target and ad counter are shared by all instances and survive scene
    /// reloads.
    /// </summary>
    public static int goalCountToWin = 8, numberOfAdsShown;

    public Text goalText;
    public GameObject goalTextBG;
    private Transform initGoalTextPos;

    private static int leftTeamScore, rightTeamScore;
    public Team team;

    public static int GetLeftTeamScore { get { return leftTeamScore; } }
    public static int GetRightTeamScore { get { return rightTeamScore; } }

    private int LeftTeamScore { get { return leftTeamScore; } set { leftTeamScore = value; } }
    private int RightTeamScore { get { return rightTeamScore; } set { rightTeamScore = value; } }

    public enum Team { left, right, none }

    private ScoreManager sManager;
    private GameController gc;

    private void Start()
    {
        
        gc = FindObjectOfType(typeof(GameController)) as GameController;

        // A false flag means a fresh match, so the scores are zeroed; otherwise the saved scores
        // are reloaded and shown.
        if (!PlayerPrefsX.GetBool("Playing"))
        {
            PlayerPrefsX.SetBool("Playing", true);
            InitiallizedGamePlay();
        }
        else
        {
            leftTeamScore = PlayerPrefs.GetInt("LeftTeamScore");
            rightTeamScore = PlayerPrefs.GetInt("RightTeamScore");

            leftTeamScoreText.text = leftTeamScore.ToString();
            rightTeamScoreText.text = rightTeamScore.ToString();
        }
    }

    public void LeftTeam()
    {
        UpdateScore(Team.left);
        Debug.Log("Left Team Score : " + (leftTeamScore));
    }
    public void RightTeam()
    {
        UpdateScore(Team.right);
        Debug.Log("Right Team Score : " + (rightTeamScore));
    }

    public void UpdateScore(Team team)
    {
        switch (team)
        {
            case Team.left:
                LeftTeamScore += 1;
                leftTeamScoreText.text = (leftTeamScore).ToString();
                PlayerPrefs.SetInt("LeftTeamScore", leftTeamScore);
                // The banner slides in only if neither score equals the target; with the target at
                // 8, the goal that makes 8 shows none.
                if (GetLeftTeamScore != goalCountToWin && GetRightTeamScore != goalCountToWin)
                    goalTextBG.GetComponent<RectTransform>().DOAnchorPosY(0, 0.25f).SetEase(Ease.InOutBack);
                break;
            case Team.right:
                RightTeamScore += 1;
                rightTeamScoreText.text = (rightTeamScore).ToString();
                PlayerPrefs.SetInt("RightTeamScore", rightTeamScore);
                if (GetLeftTeamScore != goalCountToWin && GetRightTeamScore != goalCountToWin)
                    goalTextBG.GetComponent<RectTransform>().DOAnchorPosY(0, 0.25f).SetEase(Ease.InOutBack);
                break;
            // Leaves both scores as they were, but the game-over check below still runs.
            case Team.none:
                LeftTeamScore = leftTeamScore;
                RightTeamScore = rightTeamScore;
                break;
            default:
                Debug.Log("NOTHING");
                break;

        }

        GameOverCheck();
    }

    /// <summary>
    /// Once a challenge's time limit has passed, re-checks every frame so the match ends without
    /// waiting for another goal.
    /// </summary>
    private void Update()
    {
        if (gc.IsChallengeMode && gc.TimeSpan > gc.GetChallengeModeTimeSpan() && !gc.IsGameOver)
        {
            Debug.Log("time span: " + gc.TimeSpan);
            GameOverCheck();
        }
    }

    private void GameOverCheck()
    {
        if (!gc.IsChallengeMode)
        {
            // Outside challenge mode a team wins at goalCountToWin; in single-player mode a left
            // win pays the per-goal reward times the left score, e.g. eight rewards for 8.
            if (leftTeamScore >= goalCountToWin)
            {
                if (PlayerPrefsX.GetBool("single_player_mode"))
                {
                    InventoryManager.Instance.AddPlayerBalance(Constants.SINGLE_PLAYER_REWARD_PER_GOAL * leftTeamScore);
                }
                gc.GameOver(Team.left);
            }

            if (rightTeamScore >= goalCountToWin)
            {

                if (PlayerPrefsX.GetBool("single_player_mode"))
                {
                    InventoryManager.Instance.AddPlayerBalance(Constants.SINGLE_PLAYER_REWARD_PER_GOAL * leftTeamScore);
                }
                gc.GameOver(Team.right);
            }
        }
        else
        {
            Debug.Log("called");
            int maxCount = gc.GetChallengeModeTotalGoal();
            int goalsPerSession = gc.GetChallengeModeGoalsPerSession();
            float timeSpan = gc.GetChallengeModeTimeSpan();


            // After time is up, a boxing match goes to the right, as does a left score below the
            // per-session goal count; otherwise only a score equal to the total picks a winner.
            if (gc.TimeSpan > timeSpan)
            {
                if (gc.ChallengeMode == ChallengeMode.ChallengeState.BOXING_MATCH)
                {
                    gc.GameOver(Team.right);

                }
                else if (leftTeamScore < goalsPerSession)
                {
                    gc.GameOver(Team.right);
                }
                else
                {
                    if (leftTeamScore == maxCount)
                    {
                        gc.GameOver(Team.left);
                    }
                    else if (rightTeamScore == maxCount)
                    {
                        gc.GameOver(Team.right);
                    }
                }
            }
            else
            {

                // Within time, other challenges end only when a score equals the total; a boxing
                // match ends on any check, leader winning and a tie such as 3–3 going right.
                if (gc.ChallengeMode != ChallengeMode.ChallengeState.BOXING_MATCH)
                {
                    if (leftTeamScore == maxCount)
                    {
                        gc.GameOver(Team.left);
                    }
                    else if (rightTeamScore == maxCount)
                    {
                        gc.GameOver(Team.right);
                    }
                }
                else
                {
                    if (leftTeamScore > rightTeamScore)
                    {
                        gc.GameOver(Team.left);
                    }
                    else
                    {
                        gc.GameOver(Team.right);
                    }
                }


            }
        }
    }

    public void InitiallizedGamePlay()
    {
        // Zeroes the scores and ad counter and saves the scores, so a later Start finding Playing
        // set reloads zeros.
        leftTeamScore = rightTeamScore = numberOfAdsShown = 0;
        PlayerPrefs.SetInt("LeftTeamScore", leftTeamScore);
        PlayerPrefs.SetInt("RightTeamScore", rightTeamScore);


        leftTeamScoreText.text = leftTeamScore.ToString();
        rightTeamScoreText.text = rightTeamScore.ToString();

        Debug.Log("Team Score if Statement: ");
    }
}
