/*
 * Checks the lookup helpers in Constants: flag strings and team names convert both ways on exact
 * strings, and each challenge state string selects its own fee and reward.
 */
using System.Linq;
using Xunit;

public class ConstantsTests
{
    [Fact]
    public void TeamNamesAndFlagsMapBothWaysOnExactStrings()
    {
        // Reflection reads every public field whose name starts with FLAG_ as a string, so a new
        // flag constant joins this test without editing it.
        string[] flags = typeof(Constants).GetFields().Where(field => field.Name.StartsWith("FLAG_")).Select(field => (string)field.GetValue(null)).ToArray();
        Assert.Equal(19, flags.Select(Constants.GetTeamName).Distinct().Count());
        foreach (string flag in flags)
        {
            Assert.StartsWith("team_", Constants.GetTeamName(flag));
            Assert.Equal(flag, Constants.GetTeamFlag(Constants.GetTeamName(flag)));
        }
        Assert.Equal("team_kungfu", Constants.GetTeamName("KungFu"));
        Assert.Null(Constants.GetTeamName("Kungfu"));
        Assert.Null(Constants.GetTeamName(null));
        Assert.Null(Constants.GetTeamFlag("Brazil"));
        Assert.Null(Constants.GetTeamFlag(null));
    }

    [Fact]
    public void ChallengeFeesAndRewardsFollowTheState()
    {
        string[] states = { "challenge_mode_turkey_war", "challenge_mode_usa_fight", "challenge_mode_rio_jeneiro", "challenge_mode_boxing_match", "challenge_mode_rio_janeiro", null };
        // Only the exact spelling rio_jeneiro is priced; rio_janeiro and null both yield 0, and a
        // boxing match has a fee of 600 but a reward of 0.
        Assert.Equal(new[] { 150, 250, 400, 600, 0, 0 }, states.Select(Constants.GetChallengeModeFeeFromState));
        Assert.Equal(new[] { 250, 400, 800, 0, 0, 0 }, states.Select(Constants.GetChallengeModeRewardFromState));
    }
}
