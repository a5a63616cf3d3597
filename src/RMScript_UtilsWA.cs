using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    #region UtilsWA
    /// <summary>
    /// Spawns nGroupCount groups of the units, group g at nDelay + g * nGroupInterval. Each group
    /// is a new army of the player that deploys each unit's count at a location drawn from
    /// spawnLocs and then heads to the targets in list order. Returns the first group's trigger,
    /// -1 when there is no group.
    /// </summary>
    public int UtilsWA_SpawnWave(float nDelay, int nPlayerID, List<UnitDataSet> units, int nGroupCount, float nGroupInterval, List<string> spawnLocs, List<string> targetLocs)
    {
        int firstTriggerID = -1;
        for (int g = 0; g < nGroupCount; g++)
        {
            int triggerID = UtilsWA_DeployArmy("UtilsWA_WAVE_", nDelay + g * nGroupInterval, nPlayerID, units, spawnLocs, targetLocs, false);
            if (g == 0)
                firstTriggerID = triggerID;
        }
        return firstTriggerID;
    }

    /// <summary>The same, with nCount of one unit in each group.</summary>
    public int UtilsWA_SpawnWave(float nDelay, int nPlayerID, string strUnit, int nCount, int nGroupCount, float nGroupInterval, List<string> spawnLocs, List<string> targetLocs)
    {
        return UtilsWA_SpawnWave(nDelay, nPlayerID, UtilsWA_UnitList(strUnit, nCount), nGroupCount, nGroupInterval, spawnLocs, targetLocs);
    }

    /// <summary>Deploys nCount of the unit after nDelay and sends the army round patrolLocs; returns its trigger.</summary>
    public int UtilsWA_SpawnPatrol(float nDelay, int nPlayerID, string strUnit, int nCount, List<string> spawnLocs, List<string> patrolLocs)
    {
        return UtilsWA_DeployArmy("UtilsWA_PATROL_", nDelay, nPlayerID, UtilsWA_UnitList(strUnit, nCount), spawnLocs, patrolLocs, true);
    }

    List<UnitDataSet> UtilsWA_UnitList(string strUnit, int nCount)
    {
        return new List<UnitDataSet> { new UnitDataSet(strUnit, nCount, nCount, nCount, nCount, nCount, 1) };
    }

    // One army: a spawn trigger at nDelay, while ATTACK_COMPLETE is 0, deploying the units at a
    // location drawn from spawnLocs, and a move trigger for each target, each fired by the one
    // before as the army arrives; with bLoop the last target leads back to the first.
    int UtilsWA_DeployArmy(string strUniqueParam, float nDelay, int nPlayerID, List<UnitDataSet> units, List<string> spawnLocs, List<string> targetLocs, bool bLoop)
    {
        string strName = strUniqueParam + m_CurrentGroupIndex;
        m_CurrentGroupIndex++;

        int armyID = CreateArmy(nPlayerID, strName + "_ARMY");

        int[] moveTriggerIDs = new int[targetLocs.Count];
        for (int i = 0; i < moveTriggerIDs.Length; i++)
        {
            moveTriggerIDs[i] = CreateTrigger(strName + "_MOVE_" + (i + 1), false, false);
        }
        for (int i = 0; i < moveTriggerIDs.Length; i++)
        {
            int nextTriggerID = -1;
            if (i + 1 < moveTriggerIDs.Length)
                nextTriggerID = moveTriggerIDs[i + 1];
            else if (bLoop)
                nextTriggerID = moveTriggerIDs[0];

            SwitchToTrigger(moveTriggerIDs[i]);
            TriggerEffect_ArmyMove(nPlayerID, armyID, targetLocs[i], "true", nextTriggerID);
        }

        string strSpawnLoc = spawnLocs[RandomMap.RandInt(0, spawnLocs.Count - 1)];

        int spawnTriggerID = CreateTrigger(strName + "_SPAWN");
        TriggerCondition_Timer(nDelay);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        foreach (UnitDataSet unit in units)
        {
            if (unit.Count > 0)
                TriggerEffect_ArmyDeploy(nPlayerID, armyID, unit.Unit, strSpawnLoc, unit.Count, "true");
        }
        if (moveTriggerIDs.Length > 0)
            TriggerEffect_FireEvent(moveTriggerIDs[0]);

        return spawnTriggerID;
    }
    #endregion
}
