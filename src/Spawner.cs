/*
 * Sets up a match. Awake loads the ball prefabs and every team's prefab set from Resources, and
 * decides whether the right side is AI-controlled. Start then picks both teams by mode:
 * tournament, challenge or random. Each path fills teamL and teamR through getTeam, which also
 * swaps the matching flag sprite. TeamPlayerSpawn puts each side's goalkeeper and striker on their
 * physics layers, spawns them at their points and schedules BallSpawn two seconds later. The mode,
 * the player count and the team names all come from PlayerPrefs keys written by the menu scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {
    /// <summary>
    /// Positions where each side's goalkeeper and striker clones are placed; only position is used,
    /// and rotation is always identity.
    /// </summary>
    public Transform spawnPointLeftGK;
    public Transform spawnPointLeftStriker;
    public Transform spawnPointRightGK;
    public Transform spawnPointRightStriker;

    /// <summary>
    /// Candidate ball positions; BallSpawn picks one at random, so at least one entry is required.
    /// </summary>
    public Transform[] spawnPointsBall;

    public Image leftFlag;
    public Image rightFlag;

    /// <summary>
    /// Prefab arrays for the left and right sides, replaced at Start by one of the loaded team
    /// arrays; each needs objects tagged for goalkeeper and striker or nothing spawns for that
    /// role.
    /// </summary>
    public GameObject[] teamL;
    public GameObject[] teamR;

    /// <summary>
    /// Set by BallSpawn, so it stays unassigned until about two seconds after TeamPlayerSpawn runs.
    /// </summary>
    public GameObject selectedBall;

    /// <summary>
    /// Each array receives every GameObject under its Resources folder in Awake; getTeam hands one
    /// of them out as a side's roster.
    /// </summary>
    private GameObject[] ballAll;
    private GameObject[] netherlandTeam;
    private GameObject[] nigeriaTeam;
    private GameObject[] argentinaTeam;
    private GameObject[] brazilTeam;
    private GameObject[] australiaTeam;
    private GameObject[] blackOpsTeam;
    private GameObject[] englandTeam;
    private GameObject[] franceTeam;
    private GameObject[] germanyTeam;
    private GameObject[] italyTeam;
    private GameObject[] kungfuTeam;
    private GameObject[] mexicoTeam ;
    private GameObject[] ninjaTeam;
    private GameObject[] portugalTeam;
    private GameObject[] spainTeam;
    private GameObject[] superheroTeam;
    private GameObject[] turkeyTeam;
    private GameObject[] canadaTeam;
    private GameObject[] usaTeam;

    /// <summary>
    /// Flag sprites that getTeam puts on leftFlag or rightFlag when a team name matches.
    /// </summary>
    public Sprite argentinaFlag;
    public Sprite australiaFlag;
    public Sprite blackopsFlag;
    public Sprite brazilFlag;
    public Sprite englandFlag;
    public Sprite franceFlag;
    public Sprite germanyFlag;
    public Sprite italyFlag;
    public Sprite kungfuFlag;
    public Sprite mexicoFlag;
    public Sprite ninjaFlag;
    public Sprite natherlandFlag;
    public Sprite nigeriaFlag;
    public Sprite portugalFlag;
    public Sprite spainFlag;
    public Sprite superheroFlag;
    public Sprite turkeyFlag;
    public Sprite canadaFlag;
    public Sprite usaFlag;

    /// <summary>
    /// Applied only to the right-side clones; left-side clones always get AI = false.
    /// </summary>
    private bool playWithAI;
    /// <summary>
    /// Exclusive upper bound for Random.Range, giving indices 0 to 18, one for each branch in
    /// RandomTeamSelect.
    /// </summary>
    private int totalTeam = 19;

    /// <summary>
    /// Runs before Start, so all team arrays and the AI flag are ready before any team selection
    /// reads them.
    /// </summary>
    void Awake() { 
        ballAll = Resources.LoadAll<GameObject>("BallPrefabs");
        // team0, team1 and team2 back the Netherlands, Nigeria and Argentina arrays; the other
        // folders are named after their team.
        netherlandTeam = Resources.LoadAll<GameObject>("Teams/team0");
        nigeriaTeam = Resources.LoadAll<GameObject>("Teams/team1");
        argentinaTeam = Resources.LoadAll<GameObject>("Teams/team2");
        brazilTeam = Resources.LoadAll<GameObject>("Teams/team_brazil");
        australiaTeam = Resources.LoadAll<GameObject>("Teams/team_australia");
        blackOpsTeam = Resources.LoadAll<GameObject>("Teams/team_blackops");
        englandTeam = Resources.LoadAll<GameObject>("Teams/team_england");
        franceTeam = Resources.LoadAll<GameObject>("Teams/team_france");
        germanyTeam = Resources.LoadAll<GameObject>("Teams/team_germany");
        italyTeam = Resources.LoadAll<GameObject>("Teams/team_italy");
        kungfuTeam = Resources.LoadAll<GameObject>("Teams/team_kungfu");
        mexicoTeam = Resources.LoadAll<GameObject>("Teams/team_mexico");
        ninjaTeam = Resources.LoadAll<GameObject>("Teams/team_ninja");
        portugalTeam = Resources.LoadAll<GameObject>("Teams/team_portugal");
        spainTeam = Resources.LoadAll<GameObject>("Teams/team_spain");
        superheroTeam = Resources.LoadAll<GameObject>("Teams/team_superhero");
        turkeyTeam = Resources.LoadAll<GameObject>("Teams/team_turkey");
        canadaTeam = Resources.LoadAll<GameObject>("Teams/team_canada");
        usaTeam = Resources.LoadAll<GameObject>("Teams/team_usa");

        // Tournament mode always plays against the AI. Otherwise "Player" 1 means AI and 2 means a
        // second human, and any other value leaves the field at its default false.
        if (PlayerPrefsX.GetBool("Tournament") == false) {
            if (PlayerPrefs.GetInt("Player") == 1)
                playWithAI = true;
            if (PlayerPrefs.GetInt("Player") == 2)
                playWithAI = false;
        } else {
            playWithAI = true;
        }
    }

    void Start() {
        // Tournament is checked first, so it wins even if challenge_mode is also still set.
        if (PlayerPrefsX.GetBool("Tournament") == true) {
            SetTournamentTeam();
        } else if (PlayerPrefsX.GetBool("challenge_mode") == true) {
            Debug.Log("challenge mode");
            SetChallengeModeTeam();
        } else {
            // Team Random SetUp
            RandomTeamSelect();
        }
    }

    /// <summary>
    /// Needs teamL and teamR filled, which every Start path does just before calling it.
    /// </summary>
    public void TeamPlayerSpawn() {
        // For LayerSetUp ----- ------ ----
        for (int i = 0; i < teamL.Length; i++) {
            if (teamL[i].gameObject.name.Contains("GK")) {
                teamL[i].gameObject.layer = 14;

                Transform[] children = teamL[i].gameObject.GetComponentsInChildren<Transform>();
                for (int j = 0; j < children.Length; j++)
                {
                    children[j].gameObject.layer = 14;
                }

            } else {
                teamL[i].gameObject.layer = 15;

                Transform[] children = teamL[i].gameObject.GetComponentsInChildren<Transform>();
                for (int j = 0; j < children.Length; j++)
                {
                    children[j].gameObject.layer = 15;
                }
            }
        }

        for (int i = 0; i < teamR.Length; i++) {
            if (teamR[i].gameObject.name.Contains("GK")) {
                teamR[i].gameObject.layer = 16;

                Transform[] children = teamR[i].gameObject.GetComponentsInChildren<Transform>();
                for (int j = 0; j < children.Length; j++)
                {
                    children[j].gameObject.layer = 16;
                }

            } else {
                teamR[i].gameObject.layer = 17;

                Transform[] children = teamR[i].gameObject.GetComponentsInChildren<Transform>();
                for (int j = 0; j < children.Length; j++)
                {
                    children[j].gameObject.layer = 17;
                }
            }
        }

        // For SpawnPointSetUp -- ----- ----- ------
        foreach (GameObject player in teamL) {
            if (player.tag == "lGK") {
                GameObject go = Instantiate(player, spawnPointLeftGK.position, Quaternion.identity);
                // Each spawned prefab must carry a PlayerController; the left side is always
                // human-controlled.
                go.GetComponent<PlayerController>().AI = false;
            }
                
            if (player.tag == "lStriker") {
                GameObject go = Instantiate(player, spawnPointLeftStriker.position, Quaternion.identity);
                go.GetComponent<PlayerController>().AI = false;
            }
                
        }

        foreach (GameObject player in teamR) {
            if (player.tag == "rGK") {
                GameObject go = Instantiate(player, spawnPointRightGK.position, Quaternion.identity);
                // The right side uses the mode chosen in Awake, for example AI whenever Tournament
                // is set.
                go.GetComponent<PlayerController>().AI = playWithAI;
            }
                
            if (player.tag == "rStriker") {
                GameObject go = Instantiate(player, spawnPointRightStriker.position, Quaternion.identity);
                go.GetComponent<PlayerController>().AI = playWithAI;
            }
        }

        // Invoke looks the method up by name string, so BallSpawn must keep this exact name; the
        // two-second delay gives the players time to appear before the ball.
        Invoke("BallSpawn", 2);
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound; with three spawn points the choice is 0, 1
    /// or 2, and the ball prefab is drawn the same way from ballAll.
    /// </summary>
    public void BallSpawn() {
        int spawnPoint = Random.Range(0, spawnPointsBall.Length);
        int elementBall = Random.Range(0, ballAll.Length);

        selectedBall = Instantiate(ballAll[elementBall],
                spawnPointsBall[spawnPoint].position, Quaternion.identity);
    }

    public void RandomTeamSelect() {
        // Two independent draws; if they collide, the loop below redraws index2 until it differs,
        // so the sides always get different random teams.
        int index = Random.Range(0, totalTeam);
        int index2 = Random.Range(0, totalTeam);

        if (index2 == index) {
            do {
                index2 = Random.Range(0, totalTeam);
            } while (index2 == index);
        }

        // Index-to-team table for the left side, for example 0 gives team_turkey and 18 gives
        // team_natherland; each call also sets leftFlag.
        if (index == 0) {
            teamL = getTeam("team_turkey", leftFlag);
        }
        if (index == 1) {
            teamL = getTeam("team_nigeria", leftFlag);
        }
        if (index == 2) {
            teamL = getTeam("team_argentina", leftFlag);
        }
        if (index == 3) {
            teamL = getTeam("team_brazil", leftFlag);
        }
        if (index == 4) {
            teamL = getTeam("team_australia", leftFlag);
        }
        if (index == 5) {
            teamL = getTeam("team_blackops", leftFlag);
        }
        if (index == 6) {
            teamL = getTeam("team_england", leftFlag);
        }
        if (index == 7) {
            teamL = getTeam("team_france", leftFlag);
        }
        if (index == 8) {
            teamL = getTeam("team_germany", leftFlag);
        }
        if (index == 9) {
            teamL = getTeam("team_italy", leftFlag);
        }
        if (index == 10) {
            teamL = getTeam("team_kungfu", leftFlag);
        }
        if (index == 11) {
            teamL = getTeam("team_mexico", leftFlag);
        }
        if (index == 12) {
            teamL = getTeam("team_ninja", leftFlag);
        }
        if (index == 13) {
            teamL = getTeam("team_portugal", leftFlag);
        }
        if (index == 14) {
            teamL = getTeam("team_spain", leftFlag);
        }
        if (index == 15) {
            teamL = getTeam("team_superhero", leftFlag);
        }
        if (index == 16) {
            teamL = getTeam("team_canada", leftFlag);
        }
        if (index == 17) {
            teamL = getTeam("team_usa", leftFlag);
        }
        if (index == 18) {
            teamL = getTeam("team_natherland", leftFlag);
        }
            
        // A stored single-player team replaces the random left team when getTeam recognises it. A
        // missing key reads as an empty string, getTeam returns null, and ?? keeps the random pick
        // along with the flag it already set.
        teamL = getTeam(PlayerPrefs.GetString("singel_player_team"), leftFlag) ?? teamL;

        // The right side uses the same table with the second index and is always random in this
        // path.
        if (index2 == 0) {
            teamR = getTeam("team_turkey", rightFlag);
        }
        if (index2 == 1) {
            teamR = getTeam("team_nigeria", rightFlag);
        }
        if (index2 == 2) {
            teamR = getTeam("team_argentina", rightFlag);
        }
        if (index2 == 3) {
            teamR = getTeam("team_brazil", rightFlag);
        }
        if (index2 == 4) {
            teamR = getTeam("team_australia", rightFlag);
        }
        if (index2 == 5) {
            teamR = getTeam("team_blackops", rightFlag);
        }
        if (index2 == 6) {
            teamR = getTeam("team_england", rightFlag);
        }
        if (index2 == 7) {
            teamR = getTeam("team_france", rightFlag);
        }
        if (index2 == 8) {
            teamR = getTeam("team_germany", rightFlag);
        }
        if (index2 == 9) {
            teamR = getTeam("team_italy", rightFlag);
        }
        if (index2 == 10) {
            teamR = getTeam("team_kungfu", rightFlag);
        }
        if (index2 == 11) {
            teamR = getTeam("team_mexico", rightFlag);
        }
        if (index2 == 12) {
            teamR = getTeam("team_ninja", rightFlag);
        }
        if (index2 == 13) {
            teamR = getTeam("team_portugal", rightFlag);
        }
        if (index2 == 14) {
            teamR = getTeam("team_spain", rightFlag);
        }
        if (index2 == 15) {
            teamR = getTeam("team_superhero", rightFlag);
        }
        if (index2 == 16) {
            teamR = getTeam("team_canada", rightFlag);
        }
        if (index2 == 17) {
            teamR = getTeam("team_usa", rightFlag);
        }
        if (index2 == 18) {
            teamR = getTeam("team_natherland", rightFlag);
        }

        TeamPlayerSpawn();
    }

    /// <summary>
    /// Reads names written by the tournament menu; they must match getTeam's keys, since getTeam
    /// returns null for any name it does not know.
    /// </summary>
    void SetTournamentTeam() {
        string playerTeam = PlayerPrefs.GetString("PlayerTeam");
        string againstTeam = PlayerPrefs.GetString("AgainstTeam");

        teamL = getTeam(playerTeam, leftFlag);
        teamR = getTeam(againstTeam, rightFlag);
        TeamPlayerSpawn();
    }

    /// <summary>
    /// Only four stored values are recognised. Any other value leaves teamL at whatever it already
    /// held, and the right side is always the Mexico roster.
    /// </summary>
    void SetChallengeModeTeam()
    {
        string playerTeam = PlayerPrefs.GetString("challenge_mode_playing_team");

        if (playerTeam == "challenge_mode_team_brazil")
        {
            teamL = getTeam("team_brazil", leftFlag);
            Debug.Log("player BRAZIL");
        }

        else if (playerTeam == "challenge_mode_team_turkey")
        {
            teamL = getTeam("team_turkey", leftFlag);
        }
        else if (playerTeam == "challenge_mode_team_usa")
        {
            teamL = getTeam("team_usa", leftFlag);
            Debug.Log("Team usa");
        }
        else if (playerTeam == "challenge_mode_team_kungfu")
        {
            teamL = getTeam("team_kungfu", leftFlag);
            Debug.Log("Team kungfu");
        }

        teamR = getTeam("team_mexico", rightFlag);

        TeamPlayerSpawn();
    }

   /// <summary>
   /// Compares teamName to fixed strings; on a match it sets the given image's sprite to that
   /// team's flag and returns the preloaded array. Unknown names, including an empty string, return
   /// null and leave the image unchanged.
   /// </summary>
   private GameObject[] getTeam(string teamName, Image imageView) {
        if (teamName == "team_natherland") {
            imageView.sprite = natherlandFlag;
            return netherlandTeam;
        }
        if (teamName == "team_nigeria") {
            imageView.sprite = nigeriaFlag;
            return nigeriaTeam;
        }
        if (teamName == "team_argentina") {
            imageView.sprite = argentinaFlag;
            return argentinaTeam;
        }
        if (teamName == "team_brazil") {
            imageView.sprite = brazilFlag;
            return brazilTeam;
        }
        if (teamName == "team_australia") {
            imageView.sprite = australiaFlag;
            return australiaTeam;
        }
        if (teamName == "team_blackops") {
            imageView.sprite = blackopsFlag;
            return blackOpsTeam;
        }
        if (teamName == "team_england") {
            imageView.sprite = englandFlag;
            return englandTeam;
        }
        if (teamName == "team_france") {
            imageView.sprite = franceFlag;
            return franceTeam;
        }
        if (teamName == "team_germany") {
            imageView.sprite = germanyFlag;
            return germanyTeam;
        }
        if (teamName == "team_italy") {
            imageView.sprite = italyFlag;
            return italyTeam;
        }
        if (teamName == "team_kungfu") {
            imageView.sprite = kungfuFlag;
            return kungfuTeam;
        }
        if (teamName == "team_mexico") {
            imageView.sprite = mexicoFlag;
            return mexicoTeam;
        }
        if (teamName == "team_ninja") {
            imageView.sprite = ninjaFlag;
            return ninjaTeam;
        }
        if (teamName == "team_portugal") {
            imageView.sprite = portugalFlag;
            return portugalTeam;
        }
        if (teamName == "team_spain") {
            imageView.sprite = spainFlag;
            return spainTeam;
        }
        if (teamName == "team_superhero") {
            imageView.sprite = superheroFlag;
            return superheroTeam;
        }
        if (teamName == "team_turkey") {
            imageView.sprite = turkeyFlag;
            return turkeyTeam;
        }
        if (teamName == "team_canada") {
            imageView.sprite = canadaFlag;
            return canadaTeam;
        }
        if (teamName == "team_usa") {
            imageView.sprite = usaFlag;
            return usaTeam;
        }
        // Callers rely on this null: RandomTeamSelect uses it with ?? to keep its random pick.
        return null;
    }
}
