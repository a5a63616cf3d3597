using System;

public partial class RMScript : RandomMap
{
    #region UtilsAH
    /// <summary>
    /// A point of the named area at least nMinEdgeDistance from its edge, as a trigger location
    /// string; null when there is no such area. The point is found the way Core_MakeCampInArea
    /// finds its deploy point, by placing an object in the area: with a marker unit the marker is
    /// that object and stays there, without one nothing is left.
    /// </summary>
    public string UtilsAH_ConvertAreaToTriggerString(string strAreaName, float nMinEdgeDistance = 0.0f, string strMarkerUnit = null)
    {
        Area area = FindArea(strAreaName);
        if (area == null)
            return null;

        string strUniqueParam = "UtilsAH_POINT_" + m_CurrentObjectIndex;
        m_CurrentObjectIndex++;

        ObjectDef pointDef = new ObjectDef(strUniqueParam);
        if (!String.IsNullOrEmpty(strMarkerUnit))
            pointDef.AddItem(strMarkerUnit, 1, 0);
        if (nMinEdgeDistance > 0.0f)
            pointDef.AddConstraint(new EdgeDistanceConstraint(strUniqueParam + "_EDGE", area, nMinEdgeDistance));

        pointDef.PlaceInArea(0, area, 1);

        float XPosMeters = 0.0f;
        float ZPosMeters = 0.0f;
        GetUnitPosition(pointDef.GetUnitPlacedOfPlayer(0), out XPosMeters, out ZPosMeters);
        return GetTriggerLocationString(XPosMeters, ZPosMeters);
    }

    /// <summary>A trigger that sets ATTACK_COMPLETE to 1; callers add its conditions. Returns its id.</summary>
    public int UtilsAH_AddTrigger_ATTACK_COMPLETE()
    {
        int triggerID = CreateTrigger("UtilsAH_ATTACK_COMPLETE_" + m_CurrentForceCompleteIndex);
        m_CurrentForceCompleteIndex++;
        TriggerEffect_QuestVarSet("ATTACK_COMPLETE", 1);
        return triggerID;
    }

    /// <summary>The same, at nTime seconds.</summary>
    public int UtilsAH_AddTrigger_ATTACK_COMPLETE(float nTime)
    {
        int triggerID = UtilsAH_AddTrigger_ATTACK_COMPLETE();
        TriggerCondition_Timer(nTime);
        return triggerID;
    }

    /// <summary>Places the grouping for the player at the point in meters, turned at random when bRotate is set.</summary>
    public void UtilsAH_AddGrouping(int playerID, string strGrouping, float xMeters, float zMeters, string strUniqueParam, int nIndex, bool bRotate)
    {
        Grouping grouping = new Grouping(strUniqueParam + nIndex + "_GROUPING", strGrouping);
        grouping.AddToClass(playerGroupingClass);
        grouping.SetRotationType(bRotate ? GroupingRotationType.Random : GroupingRotationType.None);
        grouping.PlaceAtLoc(playerID, xMeters / XFractionToMeters(1.0f), zMeters / ZFractionToMeters(1.0f), 1);
    }
    #endregion
}
