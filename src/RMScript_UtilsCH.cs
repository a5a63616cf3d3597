using System;

public partial class RMScript : RandomMap
{
    #region UtilsCH
    // The civ tables: one row a civ, in the order of the m_TechData_* rows.
    static RMScript()
    {
        m_CivNameArray = new string[] { "Greek", "Egyptian", "Minoan" };
        m_CivPrefixArray = new string[] { "Gr", "Eg", "Mn" };
        m_WALL_UNITS = new string[] { "Gr_Bldg_Wall", "Eg_Bldg_Wall", "Mn_Bldg_Wall" };
    }

    // The player's civ row, from the civ the lobby gave the player.
    int UtilsCH_GetCivIndex(int nPlayerID)
    {
        return Array.IndexOf(m_CivNameArray, GetPlayerCiv(nPlayerID));
    }

    // A trigger of the UtilsCH_ helpers, named uniquely from m_CurrentCHTriggerIndex; it runs at
    // the start of the game.
    int UtilsCH_CreateTrigger(string strName)
    {
        int triggerID = CreateTrigger("UtilsCH_" + strName + "_" + m_CurrentCHTriggerIndex);
        m_CurrentCHTriggerIndex++;
        return triggerID;
    }

    /// <summary>
    /// In the game, the player's units of that type become its civ's version (the civ prefix
    /// swapped); nothing is done when the unit already is.
    /// </summary>
    public void UtilsCH_ReplaceUnitToMatchPlayerCiv(string strUnit, int nPlayerID)
    {
        string strCivUnit = m_CivPrefixArray[UtilsCH_GetCivIndex(nPlayerID)] + strUnit.Substring(strUnit.IndexOf('_'));
        if (strCivUnit == strUnit)
            return;
        UtilsCH_CreateTrigger("REPLACE");
        TriggerEffect_ReplaceUnit(nPlayerID, strUnit, strCivUnit);
    }

    /// <summary>In the game, the player's walls of other civs become its civ's.</summary>
    public void UtilsCH_ForceWallsToMatchPlayerCiv(int nPlayerID)
    {
        foreach (string strWall in m_WALL_UNITS)
        {
            UtilsCH_ReplaceUnitToMatchPlayerCiv(strWall, nPlayerID);
        }
    }

    /// <summary>
    /// Makes the civ's start tech and its age techs up to nAge active (the champion ones when
    /// bChampion is set; the first column is age 2) and denies its dummy age techs.
    /// </summary>
    public void UtilsCH_FullTechUnlock(int nPlayerID, int nAge, bool bChampion)
    {
        int civ = UtilsCH_GetCivIndex(nPlayerID);
        int[,] ageTechs = bChampion ? m_TechData_ChampionAge : m_TechData_Age;

        UtilsCH_CreateTrigger("TECH_UNLOCK");
        TriggerEffect_SetTechStatus(nPlayerID, m_TechData_Start[civ].ToString(), m_TechStatusActive);
        for (int i = 0; i < nAge - 1; i++)
        {
            TriggerEffect_SetTechStatus(nPlayerID, ageTechs[civ, i].ToString(), m_TechStatusActive);
        }
        for (int i = 0; i < m_TechData_DummyAge.GetLength(1); i++)
        {
            if (m_TechData_DummyAge[civ, i] != -1)
                TriggerEffect_SetTechStatus(nPlayerID, m_TechData_DummyAge[civ, i].ToString(), m_TechStatusInactive);
        }
    }

    /// <summary>Forbids the player prefix + "_" + suffix for every civ prefix.</summary>
    public void UtilsCH_ForbidUnitTypeBySuffix(int nPlayerID, string strSuffix)
    {
        UtilsCH_CreateTrigger("FORBID");
        foreach (string prefix in m_CivPrefixArray)
        {
            TriggerEffect_ForbidUnit(nPlayerID, prefix + "_" + strSuffix);
        }
    }

    /// <summary>The player's civ's palintonon, as the roster names it: Gr_Sie_Palintonon.</summary>
    public string UtilsCH_GetCivPalintonon(int nPlayerID)
    {
        return m_CivPrefixArray[UtilsCH_GetCivIndex(nPlayerID)] + "_Sie_Palintonon";
    }
    #endregion
}
