public partial class RMScript : RandomMap {
    /// <summary>
    /// Map variables are read once when the object is built: repeat, elite and legendary default to
    /// false, the main player to 1 and the coop player to 0.
    /// </summary>
    private readonly bool _bIsRepeat = VariableGet("bIsREPEAT", false);
    private readonly bool _bIsElite = VariableGet("bIsELITE", false);
    private readonly bool _bIsLegendary = VariableGet("bIsLEGENDARY", false);
    private readonly int _mainPlayerId = VariableGet("MainPlayerID", 1);
    private readonly int _coopPlayerId = VariableGet("CoopPlayerID", 0);
    /// <summary>
    /// A coop player id of 0 (the default) or any negative value counts as a solo map.
    /// </summary>
    private bool _isMapCoop => _coopPlayerId > 0;

    public void Generate() => PostInitSetup();

    /// <summary>
    /// Sets the starting light with no fade, Night on a repeat run and Day otherwise, through a
    /// trigger that is active and runs at once.
    /// </summary>
    private void SetMapLighting(bool bIsRepeat)
    {
        CreateTrigger("MapLighting", true, true);
        TriggerEffect_SetLighting(bIsRepeat ? "Night" : "Day", 0);
    }

    /// <summary>
    /// The two triggers hand off to each other: each waits 300 seconds, fades over 30 seconds and
    /// then activates the other. Only the one leaving the starting light is active, so a repeat run
    /// that starts at Night begins with NightToDay.
    /// </summary>
    private void SetDayNigthCycle(bool bIsRepeat)
    {
        SetMapLighting(bIsRepeat);

        CreateTrigger("DayToNight", !bIsRepeat, false);
        TriggerCondition_Timer(300);
        TriggerEffect_SetLighting("Night", 30);
        TriggerEffect_ActivateTrigger("NightToDay");

        CreateTrigger("NightToDay", bIsRepeat, false);
        TriggerCondition_Timer(300);
        TriggerEffect_SetLighting("Day", 30);
        TriggerEffect_ActivateTrigger("DayToNight");
    }

    /// <summary>
    /// Count is 1 plus one for each of repeat, elite and legendary, so repeat with legendary gives
    /// 3. The loop checks players 1 up to cNumberPlayers minus 1, so NumberPlayers=5 checks players
    /// 1 to 4, and each computer player on nTeam gets its own trigger.
    /// </summary>
    private void SetupAiEnemy(bool bIsRepeat, bool bIsElite, bool bIsLegendary, int nTeam)
    {
        var unit = RandomMap.VariableGet("EnemyUnit", string.Empty);
        var count = 1 + (bIsRepeat ? 1 : 0) + (bIsElite ? 1 : 0) + (bIsLegendary ? 1 : 0);
        for (int i = 1; i < cNumberPlayers; i++)
        {
            if (RandomMap.GetPlayerTeam(i) == nTeam && !RandomMap.IsPlayerHuman(i))
            {
                CreateTrigger("SetupAiEnemy" + i, true, true);
                TriggerEffect_UnitCreate(i, unit, count);
            }
        }
    }

    /// <summary>
    /// Only legendary runs change anything: player 0 gets status 2 on the LegendaryGuardians tech.
    /// </summary>
    private void ModifyGuardians(bool bIsLegendary)
    {
        if (!bIsLegendary) return;

        CreateTrigger("ModifyGuardians", true, true);
        TriggerEffect_SetTechStatus(0, TechTreeId["LegendaryGuardians"], 2);
    }
}
