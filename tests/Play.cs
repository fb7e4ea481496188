/*
 * Static helpers start a fresh game and feed it text commands, chaining the menu clicks that set
 * up a quick match, a tournament or a challenge, and reading components, active flags and the
 * balance back for assertions.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static: one test at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game from its Splash scene through the example's scenes and typed commands.
static class Play
{
    public static void Start()
    {
        // Reset comes first, then a fixed seed of 1 so random choices repeat from run to run, then
        // scene registration before the program starts.
        EngineHost.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Program.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    // What the game prints meanwhile
    public static string Log(Action action)
    {
        // The previous writer is restored in finally, so output after a failing action still
        // reaches the real console.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    public static void QuickMatch(string flag)
    {
        Do("click SinglePlayerMode SetPlayerTeam " + flag, "click SinglePlayerMode PlaySinglePlayerMode");
    }

    public static void TournamentMatch(string flag)
    {
        // Always plays BronzeCup; league, state, team and opponent are set in this order before
        // the match loads.
        Do("click Tournament SetLeague BronzeCup", "click Tournament InitilizedTournamentState", "click Tournament SetPlayerTeam " + flag,
            "click Tournament RandomTeamSelect", "click Tournament PlayTournament");
    }

    public static void Challenge(int challenge)
    {
        // challenge is the index passed to SetChallengeMode, e.g. 0 gives the Turkey war against
        // Mexico.
        Do("click ChallengeMode SetChallengeMode " + challenge, "click ChallengeMode InitializeChallengeState", "click ChallengeMode PlayChallengeMode");
    }

    public static T Get<T>(string name) { return Program.Lookup(name).GetComponent<T>(); }
    public static bool Active(string name) { return Program.Lookup(name).activeInHierarchy; }
    public static int Balance { get { return InventoryManager.Instance.GetPlayerBalance(); } }
}
