/*
 * Sets up one wave-defense scenario for a random map: it holds per-match state, tunes enemy damage
 * by difficulty, builds spawn and target location lists, times the waves and adds a demo-end tip.
 * The state includes player ids, trigger and object counters, unit names, tech tables and location
 * lists. SetEnemyDPSHandlers reads m_Tier and chooses among fixed sets of population thresholds
 * for the enemy player against the human and coop players. SetupMap turns named areas into trigger
 * location strings and fills the shared lists according to the map flags. GetWaveStartTime works
 * out wave timing from m_StartDelay, m_WaveInterval and m_CycleBreak.
 */
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap
{
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    /// <summary>
    /// Starts at 1001, the same as the challenge trigger, camp, group and tracking counters, while
    /// the force-complete, object and area counters start at 1.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001; // Countertech Triggers
    private int m_CurrentCHTriggerIndex = 1001; // Challenge Triggers
    /// <summary>
    /// The two status values differ, 2 here and 1 below, so code that compares a status against
    /// them can tell the two states apart.
    /// </summary>
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    // base tech ids
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    // generic tech ids
    private int[,] m_TechData_Age = new int[,]
    { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
    // champion tech ids
    private int[,] m_TechData_ChampionAge = new int[,]
    { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
    // techs to deny from player
    private int[,] m_TechData_DummyAge = new int[,]
    { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
    // DB track tier index
    private int _gtCurrentTrackingIndex = 1001;

    // global tracking settings
    readonly int _gtLevelsPerTier = 5;
    /// <summary>
    /// With _gtLevelsPerTier at 5, a cap of 40 equals eight blocks of five levels, and the starting
    /// level of 20 is the end of the fourth block.
    /// </summary>
    readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// Has five entries, so only indexes 0 to 4 are valid; index 5 or more throws
    /// IndexOutOfRangeException, as it does for the two damage arrays below.
    /// </summary>
    readonly float[] _gtNuggetHp = new float[] { 150, 180, 225, 450, 700 };
    /// <summary>
    /// Matches the ranged array from index 2 onward and differs only at indexes 0 and 1, where it
    /// is 0.18 against 0.15.
    /// </summary>
    readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    readonly string _gtPlayerTier = "GT_PlayerTier";
    readonly int _gtStartingPlayerLevel = 20;
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;
    /// <summary>
    /// Every population threshold passed to UtilsCT_SetDPSPopCheckToggle in SetEnemyDPSHandlers is
    /// 170 or lower, so all of them stay under this limit.
    /// </summary>
    private int m_MaxPopAllowed = 180; // hard limit
    private string m_InvasionModeWaveCompleteV1 = "{61951}"; // Survival - Wave completed: Next wave in...
    private string m_InvasionModeWaveCompleteV2 = "{61952}"; // Survival - Wave completed: Next wave in...
    private string m_InvasionModeMilestone = "{61953}"; // Survival - Milestone Crossed
    /// <summary>
    /// Holds the same resource string as m_PopupTextResourceBonus, so the two fields show the same
    /// text.
    /// </summary>
    private string m_InvasionModeCycleBonus = "{61954}"; // Survival - Cycle Bonus
    private string m_InvasionModeTextType = "QuestObjectiveComplete";
    private string m_InvasionModeSurvivalSound = "UI_QuestBonus_Survival";
    private string m_InvasionModeBonusSound = "UI_QuestBonus_Enemies";
    private string m_InvasionModeSound = "UI_QuestReminderUpdate";
    private int m_ScoreBaseKillValue = 1;
    private int m_ScoreBaseTimeBonus = 10;
    /// <summary>
    /// The two wave bonuses and the cycle bonus are flat amounts, separate from the per-kill base
    /// value of 1 and the time bonus of 10.
    /// </summary>
    private int m_ScoreBaseWave04Bonus = 500;
    private int m_ScoreBaseWave10Bonus = 1000;
    private int m_ScoreBaseCycleBonus = 1000;
    private int m_HumanPlayerID = 1;
    private int m_EnemyPlayerID = 2;
    /// <summary>
    /// Receives the same damage handlers as m_HumanPlayerID in SetEnemyDPSHandlers and gets its own
    /// naval patrol trigger in SetupMap.
    /// </summary>
    private int m_CoopPlayerID = 7; //GAIA for Atlantis' second player
    private int m_AllyPlayerID = 8; //GAIA for Auto Ally Support
    /// <summary>
    /// The first wave's start time in GetWaveStartTime, and also the delay passed to both naval
    /// patrols in SetupMap.
    /// </summary>
    private float m_StartDelay = 180;
    /// <summary>
    /// Gap in the same time units between consecutive waves in GetWaveStartTime; for example, wave
    /// 3 starts at 180 + 2 * 70 = 320 if it does not cross a cycle break.
    /// </summary>
    private float m_WaveInterval = 70;
    private int m_PowerUnitCount = 1;
    // base units
    private string m_BasicUnitCycle01 = "INVALID";
    /// <summary>
    /// Each unit name begins as "INVALID" and keeps that value until something assigns a real unit
    /// name.
    /// </summary>
    private string m_BasicUnitCycle02 = "INVALID";
    private string m_BasicUnitCycle03 = "INVALID";
    private string m_AdvancedUnit = "INVALID";
    private string m_PowerUnit = "INVALID";
    private string m_SpecialUnit = "INVALID";
    private string m_CounterUnit = "INVALID";
    private string m_PriestUnit = "Gr_Spc_Priest";
    private List<WaveTechSet> m_EnemyTechList = new List<WaveTechSet>();
    /// <summary>
    /// SetupMap fills this list, and its order depends on the flags: with m_IsCHOKE set and
    /// m_IsBACKDOOR clear it holds player 3, player 4, area E and player 1; otherwise only area E
    /// and player 1.
    /// </summary>
    private List<string> m_DefaultTargetLocList = new List<string>();
    private List<string> m_FrontalSpawnLocList = new List<string>();
    private List<string> m_SiegeSpawnLocList = new List<string>();
    private List<string> m_GenSpawnLocList = new List<string>();
    private List<string> m_SideSpawnLocList = new List<string>();
    private List<string> m_CustomTargetWonder = new List<string>();
    private List<string> m_CustomTargetPlayer3 = new List<string>();
    private List<string> m_CustomTargetPlayer4 = new List<string>();
    /// <summary>
    /// Filled only in naval mode, where it holds the player 3 area and serves as the spawn list for
    /// both trireme patrols.
    /// </summary>
    private List<string> m_NavalSpawnLocList = new List<string>();
    private List<string> m_NavalTargetLocList = new List<string>();
    #region 01_Void_DifficultyLevels.txt

    /// <summary>
    /// Scales enemy damage in two ways, picked by m_Tier. The first check is separate from the
    /// else-if chains below, so tiers below 4 get the flat -0.3 changes, and tier 3 also gets its
    /// own threshold set. The infantry chain and the archer chain pick the same threshold set for
    /// the same tier. For tiers 4 and up, the first argument adds up to 0.9 over ten thresholds.
    /// For tier 3 it adds up to 0.7 over six thresholds, and for tiers below 3 to 0.7 over eight.
    /// </summary>
    private void SetEnemyDPSHandlers()
    {
        // Both lists are passed unchanged to every call below, so a name added here affects every
        // tier branch for that group.
        List<string> infantry = new List<string> { "Gr_Inf_Spearman", "Gr_Inf_Hypaspist", "Gr_Inf_Hoplite", "Gr_Cav_Podromos", "Gr_Cav_Hippikon" };
        List<string> archers = new List<string> { "Gr_Cav_Sarissophoroi", "Gr_Arc_Toxotai", "Gr_Arc_Peltast", "Gr_Arc_Gastrophes", "Eg_Sie_Catapult", "Eg_Arc_ChariotArcher", "Gr_Sie_Ballista" };
        // Tier 3 enters this block and the tier-3 branches below, while tiers 4 and up skip it and
        // get only the threshold toggles.
        if (m_Tier < 4)
        {
            // difficulty 1-3
            UtilsCT_ModifyUnitDPS(m_EnemyPlayerID, infantry, -0.3f, -0.3f, -0.3f, -0.3f);
            // Matches the infantry call above except for the trailing false, which every archer
            // call in this method passes and no infantry call does.
            UtilsCT_ModifyUnitDPS(m_EnemyPlayerID, archers, -0.3f, -0.3f, -0.3f, -0.3f, false);
        }
        // The tier checks below run from the top down, so a tier of 5 matches here and never
        // reaches the tier-3 branch.
        if (m_Tier > 3)
        {
            // difficulty 4-5
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 80);
            // The ten human-player thresholds run from 80 to 170 in steps of 10. Each is 0.1
            // except 110 to 140, which are 0.05 each, and 170, which is 0.2.
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 90);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 100);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 110);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 130);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 140);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 160);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 170);
            // Repeats the human-player thresholds and amounts for the coop player, so the two
            // players face the same scaling.
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 80);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 90);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 100);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 110);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 130);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 140);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 160);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 170);
        }
        else if (m_Tier > 2)
        {
            // difficulty 3
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 30);
            // Tier 3 uses only six thresholds: 30, 40, 50, 120, 150 and 170. Each is 0.1, except
            // 170, which is 0.2.
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 40);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 50);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 170);
            // Same six thresholds for the coop player.
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 30);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 40);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 50);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 170);
        }
        // difficulty 1-2
        else
        {
            // difficulty 1-2
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 30);
            // Any tier below 3, including 0 or negative values, ends up here. The thresholds are
            // 30 to 60 at 0.05, then 70, 120 and 150 at 0.1, and 170 at 0.2.
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 40);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 50);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 60);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 70);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_HumanPlayerID, 170);
            // Same eight thresholds and amounts for the coop player.
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 30);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 40);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 50);
            UtilsCT_SetDPSPopCheckToggle(0.05f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 60);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 70);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 120);
            UtilsCT_SetDPSPopCheckToggle(0.1f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 150);
            UtilsCT_SetDPSPopCheckToggle(0.2f, infantry, m_EnemyPlayerID, m_CoopPlayerID, 170);
        }
        // difficulty 4-5
        if (m_Tier > 3)
        {
            // difficulty 4-5
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 80, false);
            // The archer chain reuses the infantry thresholds and amounts for each tier, and every
            // call here adds the trailing false argument.
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 90, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 100, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 110, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 130, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 140, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 160, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_HumanPlayerID, 170, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 80, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 90, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 100, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 110, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 130, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 140, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 160, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_CoopPlayerID, 170, false);
        }
        else if (m_Tier > 2)
        {
            // difficulty 3
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 30, false);
            // Tier-3 archer thresholds match the tier-3 infantry set: 30, 40, 50, 120, 150 and
            // 170.
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 40, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 50, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_HumanPlayerID, 170, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 30, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 40, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 50, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_CoopPlayerID, 170, false);
        }
        // difficulty 1-2
        else
        {
            // difficulty 1-2
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 30, false);
            // Archer thresholds for tiers below 3 match the infantry set, from 30 up to 170.
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 40, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 50, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_HumanPlayerID, 60, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 70, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_HumanPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_HumanPlayerID, 170, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 30, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 40, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 50, false);
            UtilsCT_SetDPSPopCheckToggle(0.05f, archers, m_EnemyPlayerID, m_CoopPlayerID, 60, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 70, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 120, false);
            UtilsCT_SetDPSPopCheckToggle(0.1f, archers, m_EnemyPlayerID, m_CoopPlayerID, 150, false);
            UtilsCT_SetDPSPopCheckToggle(0.2f, archers, m_EnemyPlayerID, m_CoopPlayerID, 170, false);
        }
    }
    #endregion

    #region 02_Map_Setup.txt

    /// <summary>
    /// Converts the named areas into trigger location strings, then adds them to the member lists
    /// according to m_IsBACKDOOR, m_IsCHOKE and m_IsNAVAL. Because it only appends, each call adds
    /// more entries to lists that are already filled. In naval mode it also applies a terrain
    /// replacement. At tier 3 and up, it adds two trireme patrols that can fire themselves again.
    /// </summary>
    private void SetupMap()
    {
        //Converts the static areas to strings for the trigger effects
        string spawnLoc1 = UtilsAH_ConvertAreaToTriggerString("Player1");
        string spawnLoc2 = UtilsAH_ConvertAreaToTriggerString("Player2");
        string spawnLoc3 = UtilsAH_ConvertAreaToTriggerString("Player3");
        string spawnLoc4 = UtilsAH_ConvertAreaToTriggerString("Player4");
        // Areas A to D are converted with an extra 8.0 argument, while area E and the player areas
        // use the default.
        string targetLocA = UtilsAH_ConvertAreaToTriggerString("Quest_Area_A", 8.0f);
        string targetLocB = UtilsAH_ConvertAreaToTriggerString("Quest_Area_B", 8.0f);
        string targetLocC = UtilsAH_ConvertAreaToTriggerString("Quest_Area_C", 8.0f);
        string targetLocD = UtilsAH_ConvertAreaToTriggerString("Quest_Area_D", 8.0f);
        string targetLocE = UtilsAH_ConvertAreaToTriggerString("Quest_Area_E");

        // Area A is the only frontal spawn and area B the only siege spawn, and B is left out of
        // the general spawn list below.
        m_FrontalSpawnLocList.Add(targetLocA);
        m_SiegeSpawnLocList.Add(targetLocB);

        m_GenSpawnLocList.Add(targetLocA);
        m_GenSpawnLocList.Add(targetLocC);
        m_GenSpawnLocList.Add(targetLocD);

        // With backdoor set, side spawns come from the player 3 and player 4 areas instead of
        // areas C and D.
        if (m_IsBACKDOOR)
        {
            m_SideSpawnLocList.Add(spawnLoc3);
            m_SideSpawnLocList.Add(spawnLoc4);
        }
        else
        {
            m_SideSpawnLocList.Add(targetLocC);
            m_SideSpawnLocList.Add(targetLocD);
        }

        m_CustomTargetWonder.Add(targetLocE);

        // These two entries are added before area E and player 1, so they come first in the list
        // when both flag conditions hold.
        if (m_IsCHOKE && !m_IsBACKDOOR)
        {
            m_DefaultTargetLocList.Add(spawnLoc3);
            m_DefaultTargetLocList.Add(spawnLoc4);
        }

        m_DefaultTargetLocList.Add(targetLocE);
        m_DefaultTargetLocList.Add(spawnLoc1);

        // Gives [player 3 area, area E] on a map that is neither naval nor backdoor, and only
        // [area E] otherwise; the player 4 list below follows the same pattern.
        if (!m_IsNAVAL && !m_IsBACKDOOR)
        {
            m_CustomTargetPlayer3.Add(spawnLoc3);
        }
        m_CustomTargetPlayer3.Add(targetLocE);

        if (!m_IsNAVAL && !m_IsBACKDOOR)
        {
            m_CustomTargetPlayer4.Add(spawnLoc4);
        }
        m_CustomTargetPlayer4.Add(targetLocE);

        //THIS IS WHERE THE FUN BEGINS AGAIN!
        if (!m_IsNAVAL)
        {
            // Only areas A to D are made unbuildable, and only on maps that are not naval; area E
            // and the player areas are left as they are.
            UtilsIM_ForceAreaUnbuilable("Quest_Area_A");
            UtilsIM_ForceAreaUnbuilable("Quest_Area_B");
            UtilsIM_ForceAreaUnbuilable("Quest_Area_C");
            UtilsIM_ForceAreaUnbuilable("Quest_Area_D");
        }
        else
        {
            // In naval mode, ships spawn at the player 3 area and target player 4 first, then
            // player 3.
            m_NavalSpawnLocList.Add(spawnLoc3);
            m_NavalTargetLocList.Add(spawnLoc4);
            m_NavalTargetLocList.Add(spawnLoc3);

            //add special terrain mask for this map.
            Area areaMask = new Area("Terrain Mask");
            areaMask.SetSize(1.0f, 1.0f);
            areaMask.SetLocation(0.5f, 0.5f);
            // Swaps one Minoan dirt terrain for another inside the mask. Build comes after the
            // size, location and replacement are set.
            areaMask.AddTerrainReplacement("Minoan\\BUGFIXONLY_MinoanDirt_df", "Minoan\\SCRIPTONLY_MinoanDirt_df");
            areaMask.Build();

        }

        //added in because the player's do not seem to spawn these units correctly from the patrols due to the arrival point being in uhh... the middle of nowhere!
        if (m_IsNAVAL && m_Tier > 2)
        {
            //player 1
            int trigger1 = UtilsWA_SpawnPatrol(m_StartDelay, m_EnemyPlayerID, "Gr_Shp_CatTrireme", 1, m_NavalSpawnLocList, m_NavalTargetLocList);
            // SwitchToTrigger makes the conditions and effect below attach to the patrol trigger
            // whose id was returned. After the 120 timer, once the human player has at least six
            // warships and the enemy has none, the trigger fires its own event again. This block
            // runs only on naval maps at tier 3 and above.
            SwitchToTrigger(trigger1);
            TriggerCondition_Timer(120.0f);
            TriggerCondition_PlayerUnitCount(m_HumanPlayerID, "AbstractWarShip", ">=", 6);
            TriggerCondition_PlayerUnitCount(m_EnemyPlayerID, "AbstractWarShip", "<", 1);
            TriggerEffect_FireEvent(trigger1);

            //player 2
            int trigger2 = UtilsWA_SpawnPatrol(m_StartDelay, m_EnemyPlayerID, "Gr_Shp_CatTrireme", 1, m_NavalSpawnLocList, m_NavalTargetLocList);
            // Same setup for the coop player, with its own patrol trigger, so either player's
            // fleet can start a new patrol.
            SwitchToTrigger(trigger2);
            TriggerCondition_Timer(120.0f);
            TriggerCondition_PlayerUnitCount(m_CoopPlayerID, "AbstractWarShip", ">=", 6);
            TriggerCondition_PlayerUnitCount(m_EnemyPlayerID, "AbstractWarShip", "<", 1);
            TriggerEffect_FireEvent(trigger2);
        }
    }
    #endregion

    #region 10_Main_Spawnlist.txt
    /// <summary>
    /// Counts from wave 1; for example, wave 11 starts at 180 + 10 * 70 = 880 plus one
    /// m_CycleBreak. Wave 21 starts at 180 + 20 * 70 = 1580 plus two breaks, because any wave above
    /// 20 also passes the check for waves above 10. Wave 0 would give 180 - 70 = 110.
    /// </summary>
    private float GetWaveStartTime(int nWave)
    {
        float offSet = m_StartDelay + ((nWave - 1) * m_WaveInterval);
        if (nWave > 20) { offSet += m_CycleBreak; }
        if (nWave > 10) { offSet += m_CycleBreak; }
        return offSet;
    }
    #endregion

    #region 43_CustomDemoEnd.txt
    /// <summary>
    /// Shows the demo-end tip once the ATTACK_COMPLETE quest variable goes above 0. The condition
    /// and effect attach to the trigger created just before them, so these three calls have to stay
    /// in this order.
    /// </summary>
    private void CustomDemoEndProtip()
    {
        CreateTrigger("__PROTIP_DEMO_END", true, false, false, 4);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", ">", 0);
        TriggerEffect_ShowProtip("TIP_B01_DemoEnd");
    }
    #endregion
}
