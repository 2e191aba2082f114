// Stand-in for the game that hosts the script: map variables come from Name=Value arguments,
// triggers are printed and tech ids are numbered as first looked up.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public abstract class RandomMap {
    public static readonly Dictionary<string, string> Variables = new();

    public static void Main(string[] args)
    {
        foreach (var arg in args)
            Variables[arg.Split('=')[0]] = arg.Substring(arg.IndexOf('=') + 1);
        new RMScript().Generate();
    }

    public static void Info(string message) => Console.WriteLine(message);

    public static T VariableGet<T>(string name, T defaultValue) =>
        Variables.TryGetValue(name, out var value) ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;

    public static int cNumberPlayers => VariableGet("NumberPlayers", 1);
    public static string region => VariableGet("region", string.Empty);
    public static int GetPlayerTeam(int player) => VariableGet("Player" + player + "Team", -1);
    public static bool IsPlayerHuman(int player) => VariableGet("Player" + player + "Human", false);

    public readonly TechTree TechTreeId = new();

    public class TechTree : List<string> {
        public int this[string name] { get { if (!Contains(name)) Add(name); return IndexOf(name); } }
    }

    public static void CreateTrigger(string name, bool active, bool runImmediately, bool loop = false,
        int priority = 4, bool exclusive = false, bool temporary = false) =>
        Console.WriteLine("Trigger " + name + " active:" + active);

    private static void Print(object[] args, [CallerMemberName] string name = "") =>
        Console.WriteLine("  " + name.Split('_')[1] + " " + string.Join(" ", args));

    public static void TriggerCondition_Timer(int seconds) => Print([seconds]);
    public static void TriggerEffect_QuestVarSet(string name, int value) => Print([name, value]);
    public static void TriggerEffect_ForbidAndDisableUnit(int player, string unit) => Print([player, unit]);
    public static void TriggerEffect_UnforbidAndEnableUnit(int player, string unit) => Print([player, unit]);
    public static void TriggerEffect_SetTechStatus(int player, int tech, int status) => Print([player, tech, status]);
    public static void TriggerEffect_SetLighting(string lighting, int fadeTime) => Print([lighting, fadeTime]);
    public static void TriggerEffect_ActivateTrigger(string name) => Print([name]);
    public static void TriggerEffect_UnitCreate(int player, string unit, int count) => Print([player, unit, count]);
}
