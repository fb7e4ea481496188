// The game's scenes and Resources objects, built in code as the scene files would hold them, with
// blank placeholder sprites named after what they show.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public static class Scenes
{
    public static readonly string[] Names = { "Splash", "MainMenu", "MainGame" };
    static readonly string[] Tags = { "lGK", "lStriker", "rGK", "rStriker" };

    // Every flag name, as Constants' FLAG_* values hold them
    static readonly string[] Flags = typeof(Constants).GetFields().Where(field => field.Name.StartsWith("FLAG_")).Select(field => (string)field.GetValue(null)).ToArray();

    // In build order
    public static void Register()
    {
        EngineHost.AddScene(Names[0], () => Add<SplashController>("SplashController"));
        EngineHost.AddScene(Names[1], MainMenu);
        EngineHost.AddScene(Names[2], MainGame);
        EngineHost.Build(Assets);
    }

    static void MainMenu()
    {
        Add<InventoryManager>("InventoryManager");
        Sprite[] flags = Flags.Select(flag => new Sprite { name = flag }).ToArray();
        Set(Add<SinglePlayerMode>("SinglePlayerMode"), "flags", flags);

        Tournament tournament = Add<Tournament>("Tournament");
        Set(tournament, "flags", flags);
        Set(tournament, "playerTeamFlag", new[] { "Quarter", "Semi", "Final" }.Select(stage => Add<Image>(stage + "PlayerFlag")).ToArray());
        Set(tournament, "againstTeamFlag", new[] { "Quarter", "Semi", "Final" }.Select(stage => Add<Image>(stage + "AgainstFlag")).ToArray());
        Set(tournament, "panelSelectors", new[] { "QuarterFinalPanel", "SemiFinalPanel", "FinalPanel" }.Select(panel => Make(panel)).ToArray());

        TeamSelectionChecker checker = Add<TeamSelectionChecker>("TeamSelection");
        checker.teams = Flags.Select(flag => Make(flag + "Flag")).ToArray();
        foreach (GameObject team in checker.teams)
            Make("FlagHighlighter", team.transform).SetActive(false);
        checker.defenderImage = Add<Image>("DefenderImage");
        checker.strikerImage = Add<Image>("StrikerImage");
        foreach (string flag in Flags)
            Set(checker, flag.ToLower(), new[] { new Sprite { name = flag + " defender" }, new Sprite { name = flag + " striker" } });
        checker.fightButton = Button("FightButton");
        checker.fightButton.AddComponent<CheckValidation>();

        Add<ChallengeMode>("ChallengeMode");
        Set(Add<UnlockTournament>("UnlockTournament"), "LeagueIDs", new[] { Button("BronzeCup"), Button("SilverCup"), Button("GoldCup") });
    }

    // The camera comes first and the goals last: objects update in the order they were made.
    static void MainGame()
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CameraAspectRatio aspect = camera.AddComponent<CameraAspectRatio>();
        aspect.targetAspectWidth = 16;
        aspect.targetAspectHeight = 9;
        camera.AddComponent<CameraController>();

        GameController game = Add<GameController>("GameController");
        Transform panel = (game.gameOverPanel = Make("GameOverPanel")).transform;
        game.rematchBtn = Make("RematchButton", panel);
        game.redWinImage = Add<Image>("RedWinImage", panel);
        game.blueWinImage = Add<Image>("BlueWinImage", panel);
        game.timerText = Add<Text>("TimerText");
        game.rewardTitleText = Add<Text>("RewardTitleText", panel);
        game.rewardTitleText.text = "Reward";
        game.rewardText = Add<Text>("RewardText", panel);
        game.rewardIcon = Add<Image>("RewardIcon", panel);
        foreach (Component reward in new Component[] { game.rewardTitleText, game.rewardText, game.rewardIcon })
            reward.gameObject.SetActive(false);
        ButtonSetup[] jump = Tags.Select(tag => PlayerButton<ButtonSetup>(tag + "Jump", tag)).ToArray();
        MoveButtonSetup[] right = Tags.Select(tag => PlayerButton<MoveButtonSetup>(tag + "Right", tag)).ToArray();
        MoveLeftButtonSetup[] left = Tags.Select(tag => PlayerButton<MoveLeftButtonSetup>(tag + "Left", tag)).ToArray();
        game.lGkButton = jump[0];
        game.lStrikerButton = jump[1];
        game.rGkButton = jump[2];
        game.rStrikerButton = jump[3];
        game.movelGkButton = right[0];
        game.movelStrikerButton = right[1];
        game.moverGkButton = right[2];
        game.moverStrikerButton = right[3];
        game.LeftmovelGkButton = left[0];
        game.LeftmovelStrikerButton = left[1];
        game.LeftmoverGkButton = left[2];
        game.LeftmoverStrikerButton = left[3];

        ScoreManager score = Add<ScoreManager>("ScoreManager");
        score.leftTeamScoreText = Add<Text>("LeftScoreText");
        score.middleLineText = Add<Text>("MiddleLineText");
        score.rightTeamScoreText = Add<Text>("RightScoreText");
        score.goalTextBG = Make("GoalBanner", null, true);
        score.goalTextBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 600);
        GameObject goalText = Make("GoalText", score.goalTextBG.transform, true);
        goalText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 300);
        (score.goalText = goalText.AddComponent<Text>()).text = "GOAL!";
        goalText.AddComponent<TweenObject>().ease = Ease.InOutBack;

        Spawner spawner = Add<Spawner>("Spawner");
        spawner.spawnPointLeftGK = Make("LeftGKSpawn", null, false, -7).transform;
        spawner.spawnPointLeftStriker = Make("LeftStrikerSpawn", null, false, -3).transform;
        spawner.spawnPointRightGK = Make("RightGKSpawn", null, false, 7).transform;
        spawner.spawnPointRightStriker = Make("RightStrikerSpawn", null, false, 3).transform;
        spawner.spawnPointsBall = new[] { -2, 0, 2 }.Select(x => Make("BallSpawn" + x, null, false, x, 3).transform).ToArray();
        spawner.leftFlag = Add<Image>("LeftFlag");
        spawner.rightFlag = Add<Image>("RightFlag");
        foreach (string flag in Flags)
            Set(spawner, flag.ToLower() + "Flag", new Sprite { name = flag });

        AudioManager audio = Add<AudioManager>("AudioManager");
        audio.goalSound = Add<AudioSource>("GoalSound", audio.transform);

        RandomBackground background = Add<RandomBackground>("Background");
        background.skys = Sprites("Sky");
        background.lands = Sprites("Land");
        background.reflectLands = Sprites("ReflectLand");
        background.sky = Add<SpriteRenderer>("Sky", background.transform);
        background.land = Add<SpriteRenderer>("Land", null, 0, -3);
        background.land.gameObject.tag = "Land";
        background.land.gameObject.AddComponent<Collider2D>();
        background.reflectLand = Add<SpriteRenderer>("ReflectLand", background.transform);

        Add<InGameUI>("InGameUI");
        Goal("LeftGoal", GoalDetection.GoalPost.left, -9);
        Goal("RightGoal", GoalDetection.GoalPost.right, 9);
    }

    // Four players a team under every path that Spawner loads, and the balls
    static void Assets()
    {
        foreach (string team in "team0 team1 team2 team_brazil team_australia team_blackops team_england team_france team_germany team_italy team_kungfu team_mexico team_ninja team_portugal team_spain team_superhero team_turkey team_canada team_usa".Split(' '))
            foreach (string tag in Tags)
            {
                GameObject player = Make(team + " " + tag);
                player.tag = tag;
                player.AddComponent<Rigidbody2D>();
                player.AddComponent<Collider2D>();
                player.AddComponent<PlayerController>();
                player.AddComponent<GroundDetection>();
                player.AddComponent<CenterOfMass>().centerOfMassObj = Make("CenterOfMassMarker", player.transform, false, 0, -0.5f);
                EngineHost.AddResource("Teams/" + team, player);
            }
        foreach (string name in new[] { "Ball0", "Ball1" })
        {
            GameObject ball = Make(name);
            ball.tag = "Ball";
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<Collider2D>();
            EngineHost.AddResource("BallPrefabs", ball);
        }
    }

    static GameObject Make(string name, Transform parent = null, bool ui = false, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (ui)
            go.AddComponent<RectTransform>();
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component, new()
    {
        return Make(name, parent, false, x, y).AddComponent<T>();
    }

    static GameObject Button(string name)
    {
        Image image = Add<Image>(name);
        image.gameObject.AddComponent<Button>();
        return image.gameObject;
    }

    static T PlayerButton<T>(string name, string tag) where T : ButtonSetup, new()
    {
        T button = Add<T>(name);
        button.playerTag = (ButtonSetup.PlayerTag)System.Array.IndexOf(Tags, tag);
        return button;
    }

    static void Goal(string name, GoalDetection.GoalPost post, float x)
    {
        GoalDetection goal = Add<GoalDetection>(name, null, x);
        goal.goalPost = post;
        goal.gameObject.AddComponent<Collider2D>();
    }

    static Sprite[] Sprites(string name)
    {
        return Enumerable.Range(0, 3).Select(index => new Sprite { name = name + index }).ToArray();
    }

    // As the scene loader sets a field, private [SerializeField] ones too
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
