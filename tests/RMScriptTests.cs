/*
 * Runs the whole script through Main with Name=Value arguments and checks the printed trigger log.
 * Run clears the static variable table and redirects console output before each run, so values
 * from an earlier test cannot leak in.
 */
using System;
using System.IO;
using Xunit;

public class RMScriptTests
{
    private static string Run(params string[] args)
    {
        RandomMap.Variables.Clear();
        var output = new StringWriter();
        Console.SetOut(output);
        RandomMap.Main(args);
        return output.ToString();
    }

    [Fact]
    public void SoloRunSetsUpOnlyTheListedTeamsAi()
    {
        // Elite alone gives a unit count of 2. Player 1 is human and player 4 has no team setting,
        // so neither should get AI setup.
        var output = Run("NumberPlayers=5", "Player1Team=1", "Player1Human=true", "Player2Team=1", "Player3Team=2",
            "EnemyTeamID=2,3", "EnemyUnit=Raider", "region=Fjords", "bIsELITE=true");
        Assert.StartsWith("MAP SETTINGS: bIsREPEAT:[False], bIsELITE:[True], bIsLEGENDARY:[False], region:[Fjords], " +
            "MainPlayerID:[1]\nTrigger MapLighting active:True\n  SetLighting Day 0\n" +
            "Trigger SetupAiEnemy2 active:True\n  UnitCreate 2 Raider 2\nTrigger EnableNewShipForAi2", output);
        Assert.Contains("UnitCreate 3 Raider 2\nTrigger EnableNewShipForAi3", output);
        Assert.DoesNotMatch("Ai[14]", output);
        Assert.DoesNotContain("Guardians", output);
        Assert.EndsWith("QuestVarSet solo 1\n  QuestVarSet elite 1\n", output);
    }

    [Fact]
    public void CoopRepeatRunCyclesLightingAndFallsBackOnBadEnemyTeamId()
    {
        // Repeat with legendary gives a count of 3. The repeat run starts at Night, so NightToDay
        // is the active trigger.
        var output = Run("NumberPlayers=3", "Player2Team=1", "CoopPlayerID=2", "EnemyTeamID=abc", "EnemyUnit=Raider",
            "UseDayNigthCycle=true", "bIsREPEAT=true", "bIsLEGENDARY=true");
        Assert.Contains("CoopPlayerID:[2]\nTrigger MapLighting active:True\n  SetLighting Night 0\n" +
            "Trigger DayToNight active:False\n  Timer 300\n  SetLighting Night 30\n  ActivateTrigger NightToDay\n" +
            "Trigger NightToDay active:True\n  Timer 300\n  SetLighting Day 30\n  ActivateTrigger DayToNight\n" +
            "There wasn't a vaild EnemyTeamID\nTrigger SetupAiEnemy2 active:True\n  UnitCreate 2 Raider 3\n", output);
        // The stub numbers tech names in the order they are first looked up, so id 1 means
        // LegendaryGuardians is the second distinct name used.
        Assert.Contains("ModifyGuardians active:True\n  SetTechStatus 0 1 2\n", output);
        Assert.DoesNotContain("solo", output);
    }
}
