/*
 * Runs the map's post-initialisation setup: it logs the mode flags, picks day-night or static
 * lighting, configures AI enemies for each team listed in the EnemyTeamID map variable and records
 * the mode flags as quest variables. For every enemy team it calls SetupAiEnemy and then
 * EnableNewShipForAiByTeam, which builds one trigger per matching computer player to swap its ship
 * units and set a tech status.
 */
using System;

public partial class RMScript : RandomMap {
    private void PostInitSetup()
    {
        if (_isMapCoop)
            RandomMap.Info("MAP SETTINGS: bIsREPEAT:[" + _bIsRepeat + "], bIsELITE:[" + _bIsElite + "], bIsLEGENDARY:[" +
                           _bIsLegendary + "], region:[" + region + "], MainPlayerID:[" + _mainPlayerId +
                           "], CoopPlayerID:[" + _coopPlayerId + "]");
        else
            RandomMap.Info("MAP SETTINGS: bIsREPEAT:[" + _bIsRepeat + "], bIsELITE:[" + _bIsElite + "], bIsLEGENDARY:[" +
                           _bIsLegendary + "], region:[" + region + "], MainPlayerID:[" + _mainPlayerId + "]");

        if (RandomMap.VariableGet("UseDayNigthCycle", false))
            SetDayNigthCycle(_bIsRepeat);
        else
            SetMapLighting(_bIsRepeat);

        //Spawn units for the enemies if any
        var enemyTeams = RandomMap.VariableGet("EnemyTeamID", string.Empty);
        // Any throw here, including a non-numeric ID from Convert.ToInt32, lands in the catch, so
        // teams parsed before the bad entry stay set up and team index 1 is then set up as well.
        try
        {
            if (!string.IsNullOrEmpty(enemyTeams))
            {
                var teamIds = enemyTeams.Split(',');
                if (teamIds.Length > 0)
                {
                    foreach (var teamId in teamIds)
                    {
                        // IDs in the variable are one-based while team indices here are
                        // zero-based, so "2,3" sets up teams 1 and 2.
                        var teamIndex = Convert.ToInt32(teamId) - 1;
                        SetupAiEnemy(_bIsRepeat, _bIsElite, _bIsLegendary, teamIndex);
                        EnableNewShipForAiByTeam(teamIndex);
                    }
                }
                else
                    throw new Exception("Invalid EnemyTeamID");
            }
            else
                throw new Exception("Invalid EnemyTeamID");
        }
        catch (Exception)
        {
            RandomMap.Info("There wasn't a vaild EnemyTeamID");
            // The fallback uses team index 1, which matches an EnemyTeamID of "2".
            SetupAiEnemy(_bIsRepeat, _bIsElite, _bIsLegendary, 1);
            EnableNewShipForAiByTeam(1);
        }

        // Modifies the guardians
        ModifyGuardians(_bIsLegendary);


        CreateTrigger("GameDifficultySEL", true, true, false, 4, false, false);

        // Each quest variable is set only when its flag holds and is never reset to 0 here.
        if (!_isMapCoop) TriggerEffect_QuestVarSet("solo", 1);
        if (_bIsRepeat) TriggerEffect_QuestVarSet("repeat", 1);
        if (_bIsElite) TriggerEffect_QuestVarSet("elite", 1);
        if (_bIsLegendary) TriggerEffect_QuestVarSet("legendary", 1);
    }

    private void EnableNewShipForAiByTeam(int nTeam)
    {
        // The loop starts at 1, so player 0 is never checked, and humans on the team are skipped.
        for (int i = 1; i < cNumberPlayers; i++)
        {
            if (RandomMap.GetPlayerTeam(i) == nTeam && !RandomMap.IsPlayerHuman(i))
            {
                    //Setup trigger to remplace Fire-Ship
                CreateTrigger("EnableNewShipForAi" + i, true, true);
                TriggerEffect_ForbidAndDisableUnit(i, "No_Shp_FireShip");
                TriggerEffect_UnforbidAndEnableUnit(i, "NorseFire");
                TriggerEffect_ForbidAndDisableUnit(i, "No_Shp_Longship");
                TriggerEffect_UnforbidAndEnableUnit(i, "NorseTireme");

                    //Unlock the tech for it
               TriggerEffect_SetTechStatus(i, TechTreeId["B05_LongshipGeneral_FirepotAttack"], 2);
            }
        }
    }
}
