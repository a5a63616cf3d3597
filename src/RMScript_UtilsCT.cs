using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    #region UtilsCT
    // A trigger of the UtilsCT_ helpers, named uniquely from m_CurrentCTTriggerIndex. With no
    // condition added it runs at the start of the game.
    int UtilsCT_CreateTrigger(string strName, bool bActive = true)
    {
        int triggerID = CreateTrigger("UtilsCT_" + strName + "_" + m_CurrentCTTriggerIndex, bActive, false);
        m_CurrentCTTriggerIndex++;
        return triggerID;
    }

    // Adds to the current trigger one stat change of each unit for the player.
    void UtilsCT_AddUnitStat(int nPlayerID, List<string> units, string strStat, params float[] amounts)
    {
        foreach (string unit in units)
        {
            TriggerEffect_ModifyUnitStat(nPlayerID, unit, strStat, amounts);
        }
    }

    public void UtilsCT_ModifyUnitMeleeDPS(int nPlayerID, string strUnit, float n1, float n2, float n3, float n4)
    {
        UtilsCT_ModifyUnitDPS(nPlayerID, new List<string> { strUnit }, n1, n2, n3, n4, true);
    }

    public void UtilsCT_ModifyUnitRangedDPS(int nPlayerID, string strUnit, float n1, float n2, float n3, float n4)
    {
        UtilsCT_ModifyUnitDPS(nPlayerID, new List<string> { strUnit }, n1, n2, n3, n4, false);
    }

    public void UtilsCT_ModifyUnitDPS(int nPlayerID, List<string> units, float n1, float n2, float n3, float n4, bool bMelee = true)
    {
        UtilsCT_CreateTrigger("DPS");
        UtilsCT_AddUnitStat(nPlayerID, units, bMelee ? "MeleeDPS" : "RangedDPS", n1, n2, n3, n4);
    }

    public void UtilsCT_ModifyUnitHealth(int nPlayerID, string strUnit, float nAmount, float nSecond)
    {
        UtilsCT_ModifyUnitHealth(nPlayerID, new List<string> { strUnit }, nAmount, nSecond);
    }

    public void UtilsCT_ModifyUnitHealth(int nPlayerID, List<string> units, float nAmount, float nSecond)
    {
        UtilsCT_CreateTrigger("HEALTH");
        UtilsCT_AddUnitStat(nPlayerID, units, "Health", nAmount, nSecond);
    }

    /// <summary>
    /// Applies once nCheckPlayerID's count of strCheckUnit meets strOp nCount. Each call is a
    /// trigger of its own, so the thresholds stack.
    /// </summary>
    public void UtilsCT_ModifyUnitHealth(int nPlayerID, List<string> units, float nAmount, float nSecond, int nCheckPlayerID, string strCheckUnit, string strOp, int nCount)
    {
        UtilsCT_ModifyUnitHealth(nPlayerID, units, nAmount, nSecond);
        TriggerCondition_PlayerUnitCount(nCheckPlayerID, strCheckUnit, strOp, nCount);
    }

    public void UtilsCT_ModifyUnitSpeed(int nPlayerID, string strUnit, float nAmount)
    {
        UtilsCT_CreateTrigger("SPEED");
        UtilsCT_AddUnitStat(nPlayerID, new List<string> { strUnit }, "Speed", nAmount);
    }

    public void UtilsCT_ModifyUnitBuildTime(int nPlayerID, List<string> units, float nAmount)
    {
        UtilsCT_CreateTrigger("BUILDTIME");
        UtilsCT_AddUnitStat(nPlayerID, units, "BuildTime", nAmount);
    }

    /// <summary>
    /// While nCheckPlayerID's population is at or above nPopulation, the enemy's units have
    /// nAmount more DPS: the step is given when the population reaches it and taken back when it
    /// falls below, each trigger starting the other.
    /// </summary>
    public void UtilsCT_SetDPSPopCheckToggle(float nAmount, List<string> units, int nEnemyID, int nCheckPlayerID, int nPopulation, bool bMelee = true)
    {
        string strStat = bMelee ? "MeleeDPS" : "RangedDPS";

        int onTriggerID = UtilsCT_CreateTrigger("DPS_POP_ON");
        TriggerCondition_PlayerPopulation(nCheckPlayerID, ">=", nPopulation);
        UtilsCT_AddUnitStat(nEnemyID, units, strStat, nAmount, nAmount, nAmount, nAmount);

        int offTriggerID = UtilsCT_CreateTrigger("DPS_POP_OFF", false);
        TriggerCondition_PlayerPopulation(nCheckPlayerID, "<", nPopulation);
        UtilsCT_AddUnitStat(nEnemyID, units, strStat, -nAmount, -nAmount, -nAmount, -nAmount);
        TriggerEffect_FireEvent(onTriggerID);

        SwitchToTrigger(onTriggerID);
        TriggerEffect_FireEvent(offTriggerID);
    }

    /// <summary>At nTime, grants the player the amounts of the three cost resources and the fourth; negative takes. Returns the trigger.</summary>
    public int UtilsCT_GrantResources(int nPlayerID, float n1, float n2, float n3, float n4, float nTime)
    {
        int triggerID = UtilsCT_CreateTrigger("GRANT");
        TriggerCondition_Timer(nTime);
        TriggerEffect_GrantResources(nPlayerID, n1, n2, n3, n4);
        return triggerID;
    }

    /// <summary>A trigger of that name making each tech active for the player at the start.</summary>
    public void UtilsCT_SetTechActive(List<string> techs, int nPlayerID, string strTriggerName)
    {
        CreateTrigger(strTriggerName);
        foreach (string tech in techs)
        {
            TriggerEffect_SetTechStatus(nPlayerID, tech, m_TechStatusActive);
        }
    }

    /// <summary>The same, at nTime seconds.</summary>
    public void UtilsCT_SetTechActive(List<string> techs, int nPlayerID, string strTriggerName, float nTime)
    {
        UtilsCT_SetTechActive(techs, nPlayerID, strTriggerName);
        TriggerCondition_Timer(nTime);
    }

    /// <summary>Starts the day/night cycle; only the first call does.</summary>
    public void UtilsCT_StartDayNightCycle(int nCycles)
    {
        if (m_TODStarted)
            return;
        m_TODStarted = true;
        UtilsCT_CreateTrigger("DAYNIGHT");
        TriggerEffect_StartDayNightCycle(nCycles);
    }

    /// <summary>Forces the population cost of each listed unit for the player.</summary>
    public void UtilsCT_ForcePlayerPopCosts(int nPlayerID, List<string> units)
    {
        UtilsCT_CreateTrigger("POPCOST");
        foreach (string unit in units)
        {
            TriggerEffect_ForcePopCost(nPlayerID, unit);
        }
    }
    #endregion
}
