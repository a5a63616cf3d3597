using System.Collections.Generic;

/// <summary>
/// One wave slot: where it spawns, where it heads, how its groups are split, and its units for
/// each cycle. A struct, since Main fills the m_WaveData fields member by member.
/// </summary>
public struct WaveDataSet
{
    public List<string> SpawnLocList;
    public List<string> TargetLocList;
    public GroupingDataSet GroupingData;
    public List<UnitDataSet> Cycle01_UnitData;
    public List<UnitDataSet> Cycle02_UnitData;
    public List<UnitDataSet> Cycle03_UnitData;
    public List<UnitDataSet> Cycle04_UnitData;
}

/// <summary>Seconds between a wave's groups, and the number of groups for the tier (1 to 5).</summary>
public class GroupingDataSet
{
    public float GroupInterval;
    public int GroupCount;

    public GroupingDataSet(float nInterval, int n1, int n2, int n3, int n4, int n5, int nTier)
    {
        GroupInterval = nInterval;
        GroupCount = new int[] { n1, n2, n3, n4, n5 }[nTier - 1];
    }
}

/// <summary>A unit and its count in each group for the tier (1 to 5).</summary>
public class UnitDataSet
{
    public string Unit;
    public int Count;

    public UnitDataSet(string strUnit, int n1, int n2, int n3, int n4, int n5, int nTier)
    {
        Unit = strUnit;
        Count = new int[] { n1, n2, n3, n4, n5 }[nTier - 1];
    }
}

/// <summary>An enemy tech, made active from the cycle CyclePreReq when the tier reaches TierPreReq.</summary>
public class WaveTechSet
{
    public int TierPreReq;
    public int CyclePreReq;
    public string TechString;

    public WaveTechSet(int nTierPreReq, int nCyclePreReq, string strTech)
    {
        TierPreReq = nTierPreReq;
        CyclePreReq = nCyclePreReq;
        TechString = strTech;
    }
}

/// <summary>What PlaceExternalObjects made, by name.</summary>
public class ExternalObjectSet
{
    public Dictionary<string, ObjectDef> ObjectList;
    public Dictionary<string, Grouping> GroupingList;
}

// Only named by fields of RMScript.
public class FactoryTechInfo { }
public class UnitTechInfo { }
public class MiscTechInfo { }
public class MilestoneTechInfo { }
