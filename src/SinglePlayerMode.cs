/*
 * Stores the player's chosen team from the flag sprites and starts a single-player match by
 * writing mode flags and loading the main scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class SinglePlayerMode : MonoBehaviour
{
    [SerializeField]
    private Sprite[] flags;
    private List<string> teams = new List<string>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPlayerTeam(string playerTeam)
    {

        // Rebuilt on each call, so it holds only the opponents from this choice.
        teams = new List<string>();
        foreach (Sprite item in flags)
        {
            if (Constants.GetTeamName(item.name) == Constants.GetTeamName(playerTeam))
            {
                PlayerPrefs.SetString("singel_player_team", Constants.GetTeamName(item.name));
                PlayerPrefsX.SetBool("single_player_mode", true);
            }
            else
            {
                teams.Add(Constants.GetTeamName(item.name));
            }
        }
    }

    public void PlaySinglePlayerMode()
    {
        PlayerPrefsX.SetBool("challenge_mode", false);
        PlayerPrefs.SetInt("Player", 1);
        PlayerPrefsX.SetBool("Tournament", false);
        // Clearing Playing makes the score manager zero both scores when the main scene starts.
        PlayerPrefsX.SetBool("Playing", false);
        Application.LoadLevel("MainGame");
    }
}
