/*
 * Places scripted external objects and builds per-player quest areas for a random map script; the
 * fields hold state shared with other parts of the partial class. PlaceExternalObjects walks every
 * external object index, turns each usable one into a proto ObjectDef or a Grouping, and places it
 * for its team in its named area, returning the definitions keyed by name. Area-level constraints
 * and place-at-center settings are read from mQuestTargetConstraints and mQuestTargetPlaceAtCenter
 * by area name. CreatePlayerAreas builds one single-blob area per qualifying player and flags each
 * area name through SetQuestTargetPlaceAtCenter.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    private bool isMapSkirmish;
    private bool isTerrainPickerInitalized;
    private TerrainData selectedData;
    string region;
    string questMapSize;
    private int m_NextNuggetIndex;
    private bool areNuggetsLegendary;
    private bool m_TODStarted;
    private bool _gtInitComplete;
    private bool _gtPreInitComplete;
    private bool m_MaxTroopCountSet;
    private bool m_AttackManagementSet;
    static Dictionary<string, int> dTechList;
    int m_TechStatusInactive;
    static string[] m_CivPrefixArray;
    static string[] m_CivNameArray;
    static Dictionary<string, int> m_COMMON_UNITS;
    static Dictionary<string, int>[] m_CUSTOM_UNITS;
    static List<FactoryTechInfo>[] m_MILITARY_FACTORIES;
    static List<UnitTechInfo>[] m_MILITARY_UNITS;
    static string[,] m_SKIRMISH_GUARD_UNITS;
    static string[] m_SKIRMISH_HIGH_RESOURCES_UNIT;
    static string[] m_CONVERTING_PRIEST_UNITS;
    static string[] m_CUSTOM_SURVIVAL_UNIT;
    static string[] m_CUSTOM_SIEGE_BUILDING;
    static string[] m_CUSTOM_SIEGE_UNIT;
    static List<Dictionary<string, int>> m_NODE_CAPTURE_UNITS;
    static string[] m_WALL_UNITS;
    static List<MiscTechInfo>[] m_MISC_TECH;
    static Dictionary<string, List<int>> dAdvisorList;
    static List<MilestoneTechInfo>[] m_MILESTONE_TECH;
    string m_InvasionLocPrimary;
    bool m_InvasionModeSet;
    int m_InvasionModeHumanID;
    int m_InvasionModeEnemyID;
    int m_InvasionModeCoopID;
    int m_InvasionModeTier;
    int m_InvasionModeMaxCycles;
    float m_InvasionModeStartDelay;
    float m_InvasionModeWaveInterval;
    float m_InvasionModeCycleBreak;
    bool m_InvasionModeUseScore;
    int m_ScoreAdjustedTier;
    int m_Tier;
    int m_ScoreAdjust;
    int m_MaxCycles;
    float m_CycleBreak;
    bool m_IsINF;
    bool m_IsCAV;
    bool m_IsARC;
    bool m_IsDEMO;
    bool m_IsNAVAL;
    bool m_IsCHOKE;
    bool m_IsBACKDOOR;
    WaveDataSet m_WaveData01;
    WaveDataSet m_WaveData02;
    WaveDataSet m_WaveData03;
    WaveDataSet m_WaveData04;
    WaveDataSet m_WaveData05;
    WaveDataSet m_WaveData06;
    WaveDataSet m_WaveData07;
    WaveDataSet m_WaveData08;
    WaveDataSet m_WaveData09;
    WaveDataSet m_WaveData10;
    ExternalObjectSet PlaceExternalObjects(Class questTargetClass, float clusterDistance)
    {
        // The result holds each definition created, protos in ObjectList and groupings in
        // GroupingList, including ones that end up placing nothing.
        ExternalObjectSet result = new ExternalObjectSet();
        result.ObjectList = new Dictionary<string, ObjectDef>();
        result.GroupingList = new Dictionary<string, Grouping>();
        for (int i = 0; i < cNumberExternalObjects; i++)
        {
            string areaName = ExternObjGetArea(i);
            Area area = FindArea(areaName);
            // An entry whose area name does not resolve, whose team is negative or whose data is
            // empty is skipped entirely and never appears in the result.
            if (area == null)
                continue;
            int playerID = ExternObjGetTeam(i);
            if (playerID < 0)
                continue;
            string data = ExternObjGetData(i);
            if (data == "")
                continue;
            List<Constraint> constraints = null;
            // TryGetValue leaves constraints null when the area has no registered list, which the
            // later null checks rely on.
            mQuestTargetConstraints.TryGetValue(areaName, out constraints);
            bool forceAtCenter = ExternObjGetForceToCenter(i);
            // A true per-object flag wins; otherwise the area-level setting applies, and an area
            // missing from the dictionary yields false.
            if (!forceAtCenter)
            {
                mQuestTargetPlaceAtCenter.TryGetValue(areaName, out forceAtCenter);
            }
            string type = ExternObjGetType(i);
            string objectName = ExternObjGetName(i);
            if (type == "proto")
            {
                ObjectDef protoObject = new ObjectDef(objectName);
                // Dictionary.Add throws on a name already present, so object names must be unique
                // among protos, and likewise among groupings.
                result.ObjectList.Add(objectName, protoObject);
                int count = ExternObjGetCount(i);
                // A zero or negative count keeps the definition in the result but places nothing.
                if (count <= 0)
                    continue;
                bool useQuestTargetIndicator = ExternObjGetUseQuestTargetIndicator(i);
                if (useQuestTargetIndicator)
                {
                    protoObject.SetQuestTargetIndicator("Effects\\GamePlay\\Highlight\\Highlight.xml");
                }
                // When AddItem fails, class, constraints and placement are all skipped, yet the
                // definition stays in ObjectList.
                bool added = protoObject.AddItem(data, 1, clusterDistance);
                if (added == false)
                    continue;
                if (questTargetClass != null)
                {
                    protoObject.AddToClass(questTargetClass);
                }
                if (constraints != null)
                {
                    foreach (Constraint constraint in constraints)
                    {
                        protoObject.AddConstraint(constraint);
                    }
                }
                // Centered placement uses PlaceAtAreaLoc, otherwise PlaceInArea; both receive the
                // same team, area and count.
                if (forceAtCenter)
                {
                    protoObject.PlaceAtAreaLoc(playerID, area, count);
                }
                else
                {
                    protoObject.PlaceInArea(playerID, area, count);
                }
            }
            else if (type == "group")
            {
                Grouping group = new Grouping(objectName, data);
                // Groupings are allowed to place off the map, a setting protos never get.
                group.SetGroupingPlaceOffMapOK(true);
                result.GroupingList.Add(objectName, group);
                int count = ExternObjGetCount(i);
                if (count <= 0)
                    continue;
                if (questTargetClass != null)
                {
                    group.AddToClass(questTargetClass);
                }
                // Rotation type and unit orientation settings are read per object and apply only
                // to groupings.
                GroupingRotationType rotationType = ExternObjGetGroupingRotationType(i);
                group.SetRotationType(rotationType);
                bool rotateUnitOrientations = ExternObjGetGroupingRotateUnitOrientations(i);
                group.SetRotateUnitOrientations(rotateUnitOrientations);
                if (constraints != null)
                {
                    foreach (Constraint constraint in constraints)
                    {
                        group.AddConstraint(constraint);
                    }
                }
                if (forceAtCenter)
                {
                    group.PlaceAtAreaLoc(playerID, area, count);
                }
                else
                {
                    group.PlaceInArea(playerID, area, count);
                }
            }
        }
        return result;
    }
    void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug, bool ignoreAI)
    {
        int areaNumber = 1;
        // The tile count is converted once and used for every player's area.
        float size = AreaTilesToFraction(tiles);
        // The loop starts at 1, so player 0 never gets an area.
        for (int i = 1; i < cNumberPlayers; i++)
        {
            // With ignoreAI set, non-human players are skipped; spectators are skipped in every
            // case. For example, with humans 1 and 3 and AI 2, player 1 gets Player1 and player 3
            // gets Player2.
            if (ignoreAI && !IsPlayerHuman(i))
                continue;
            if (IsPlayerSpectator(i))
                continue;
            // Area names run Player1, Player2 and so on without gaps, because areaNumber only
            // advances for players that actually get an area.
            Area area = new Area("Player" + areaNumber);
            areaNumber += 1;
            area.SetAsPlayersArea(i);
            area.SetSize(size, size);
            area.AddToClass(playerAreaClass);
            area.SetCoherence(1.0f);
            if (debug)
            {
                // Debug only changes the terrain type of each player area.
                area.SetTerrainType("greek\\citytile01_df");
            }
            // Minimum and maximum blob counts are both 1, so each area is built as a single blob.
            area.SetMinBlobs(1);
            area.SetMaxBlobs(1);
            area.SetToPlayerLoc(i);
            area.SetWarnFailure(false);
            area.SetQuest(true);
            area.Build();
            // areaNumber was already advanced, so subtracting one names the area just built.
            this.SetQuestTargetPlaceAtCenter("Player" + (areaNumber - 1), true);
        }
    }
    void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug)
    {
        // Defaults ignoreAI to true, so only human players get areas.
        CreatePlayerAreas(playerAreaClass, tiles, debug, true);
    }
    void CreatePlayerAreas(Class playerAreaClass, int tiles)
    {
        // Defaults debug to false and, through the overload above, ignoreAI to true.
        CreatePlayerAreas(playerAreaClass, tiles, false);
    }
}
