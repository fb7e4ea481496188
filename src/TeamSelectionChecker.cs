/*
 * Shows which team is currently chosen on a team-selection screen. CheckTeamSelection reads the
 * stored team from "PlayerTeam", or from "singel_player_team" in single-player mode, and turns it
 * into a display name with Constants.GetTeamFlag. That name drives two things: it lights up the
 * flag object named "<name>Flag" while dimming all others, and SetPlayerImages uses it to fill the
 * defender and striker previews. SetPlayerImages then re-runs the fight button's CheckValidation,
 * so the button reflects the choice just stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectionChecker : MonoBehaviour {
    /// <summary>
    /// Flag objects compared by name; each must have a child called "FlagHighlighter", since Find's
    /// result is used directly.
    /// </summary>
    public GameObject[] teams;
    public Image defenderImage;
    public Image strikerImage;

    /// <summary>
    /// For each team, index 0 is the defender preview and index 1 the striker preview, so every
    /// array needs at least two sprites.
    /// </summary>
    public Sprite[] argentina;
    public Sprite[] brazil;
    public Sprite[] natherland;
    public Sprite[] nigeria;
    public Sprite[] australia;
    public Sprite[] blackops;
    public Sprite[] england;
    public Sprite[] france;
    public Sprite[] germany;
    public Sprite[] italy;
    public Sprite[] kungfu;
    public Sprite[] mexico;
    public Sprite[] ninja;
    public Sprite[] portugal;
    public Sprite[] spain;
    public Sprite[] superhero;
    public Sprite[] turkey;
    public Sprite[] canada;
    public Sprite[] usa;

    public GameObject fightButton;
    public Image[,] playerImages = new Image[4, 2];

    // Start is called before the first frame update
    void Start() {
        CheckTeamSelection();
    }

    public void CheckTeamSelection()
    {
        // Logs whether the key exists and its stored value.
        Debug.Log(PlayerPrefs.HasKey("PlayerTeam") + " --- " + PlayerPrefs.GetString("PlayerTeam"));
        if (!PlayerPrefsX.GetBool("single_player_mode")) {
            // The branch is taken when the key exists, even if its value is empty, or when the
            // value is non-empty.
            if (PlayerPrefs.HasKey("PlayerTeam") || PlayerPrefs.GetString("PlayerTeam") != string.Empty) 
            {
                string playerTeam = PlayerPrefs.GetString("PlayerTeam");
                // The display name returned here must match both the flag object names and the
                // strings in SetPlayerImages.
                string foundTeamFlag = Constants.GetTeamFlag(playerTeam);
                SetPlayerImages(foundTeamFlag);

                Debug.Log("selected team: " + foundTeamFlag);

                // Exactly the matching object is highlighted; for example "Brazil" lights
                // "BrazilFlag" and turns the highlighter off on every other flag.
                foreach (GameObject team in teams)
                {
                    if (team.name == foundTeamFlag + "Flag")
                    {
                        // Show Team Highlight Image 
                        team.transform.Find("FlagHighlighter").gameObject.SetActive(true);
                    }
                    else
                    {
                        team.transform.Find("FlagHighlighter").gameObject.SetActive(false);
                        // Hide Team Highlight Image
                    }
                }
            }
        } else {
            // Same steps as above, but reading the single-player key, so the two modes keep
            // separate selections.
            if (PlayerPrefs.HasKey("singel_player_team") || PlayerPrefs.GetString("singel_player_team") != string.Empty) {
                string playerTeam = PlayerPrefs.GetString("singel_player_team");
                string foundTeamFlag = Constants.GetTeamFlag(playerTeam);
                SetPlayerImages(foundTeamFlag);

                Debug.Log("selected team: " + foundTeamFlag);

                foreach (GameObject team in teams) {
                    if (team.name == foundTeamFlag + "Flag") {
                        team.transform.Find("FlagHighlighter").gameObject.SetActive(true);
                    }
                    else {
                        team.transform.Find("FlagHighlighter").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Needs an exact, case-sensitive match such as "KungFu", "Blackops" or "Natherland". An
    /// unknown name hides both preview images instead of leaving stale sprites. Every path ends by
    /// refreshing the fight button.
    /// </summary>
    private void SetPlayerImages(string teamName)
    {
        defenderImage.gameObject.SetActive(true);
        strikerImage.gameObject.SetActive(true);

        if (teamName == "Argentina") {
            defenderImage.sprite = argentina[0];
            strikerImage.sprite = argentina[1];
        }
        else if (teamName == "Brazil") {
            defenderImage.sprite = brazil[0];
            strikerImage.sprite = brazil[1];
        }
        else if (teamName == "Natherland") {
            defenderImage.sprite = natherland[0];
            strikerImage.sprite = natherland[1];
        }
        else if (teamName == "Nigeria") {
            defenderImage.sprite = nigeria[0];
            strikerImage.sprite = nigeria[1];
        }
        else if (teamName == "Australia") {
            defenderImage.sprite = australia[0];
            strikerImage.sprite = australia[1];
        }
        else if (teamName == "England") {
            defenderImage.sprite = england[0];
            strikerImage.sprite = england[1];
        }
        else if (teamName == "France") {
            defenderImage.sprite = france[0];
            strikerImage.sprite = france[1];
        }
        else if (teamName == "Germany") {
            defenderImage.sprite = germany[0];
            strikerImage.sprite = germany[1];
        }
        else if (teamName == "Italy") {
            defenderImage.sprite = italy[0];
            strikerImage.sprite = italy[1];
        }
        else if (teamName == "Mexico") {
            defenderImage.sprite = mexico[0];
            strikerImage.sprite = mexico[1];
        }
        else if (teamName == "Portugal") {
            defenderImage.sprite = portugal[0];
            strikerImage.sprite = portugal[1];
        }
        else if (teamName == "Spain") {
            defenderImage.sprite = spain[0];
            strikerImage.sprite = spain[1];
        }
        else if (teamName == "Turkey") {
            defenderImage.sprite = turkey[0];
            strikerImage.sprite = turkey[1];
        }
        else if (teamName == "Canada") {
            defenderImage.sprite = canada[0];
            strikerImage.sprite = canada[1];
        }
        else if (teamName == "Superhero") {
            defenderImage.sprite = superhero[0];
            strikerImage.sprite = superhero[1];
        }
        else if (teamName == "KungFu") {
            defenderImage.sprite = kungfu[0];
            strikerImage.sprite = kungfu[1];
        }
        else if (teamName == "Blackops") {
            defenderImage.sprite = blackops[0];
            strikerImage.sprite = blackops[1];
        }
        else if (teamName == "USA") {
            defenderImage.sprite = usa[0];
            strikerImage.sprite = usa[1];
        }
        else if (teamName == "Ninja") {
            defenderImage.sprite = ninja[0];
            strikerImage.sprite = ninja[1];
        }
        else {
            defenderImage.gameObject.SetActive(false);
            strikerImage.gameObject.SetActive(false);
            Debug.Log("No Team Image");
        }

        SetFightButtonActive();
    }

    void SetFightButtonActive()
    {
        // fightButton must carry a CheckValidation component; Validation re-reads PlayerPrefs, so
        // it must run after the team has been stored.
        fightButton.GetComponent<CheckValidation>().Validation();
    }
}
