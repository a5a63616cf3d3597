/*
 * Sets up an invasion scenario from map variables. Main reads the scenario file, the three UI
 * dropdowns and the map-mode flags, loads the map, and turns the dropdowns into tier, cycle count,
 * cycle break and score adjustment. The Set* helpers then fill shared fields such as the unit
 * names, m_PowerUnitCount and m_EnemyTechList, and these go to UtilsIM_InvasionSetup. Next it
 * fills ten wave data objects and schedules extra timed spawns through UtilsWA_SpawnWave at
 * offsets from GetWaveStartTime. Last, it hands each wave object to UtilsIM_InvasionLand.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
public override void Main()
{
	// The float argument runs from 0.01 here to 1.0 on both the failure return and the final
	// "Done." call.
	RandomMap.SetStatusText("", 0.01f);

	// An empty default means a missing variable and an empty value are caught by the same check
	// below.
	string scenarioFile = RandomMap.VariableGet("scenarioFile", "");

	// Returning here leaves the map untouched, because terrain, scenario and wave setup all come
	// after this check.
	if (string.IsNullOrEmpty(scenarioFile))
	{
		RandomMap.SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
		return;
	}

	// Each dropdown defaults to index 0. That gives tier 1, one cycle and score adjustment -3
	// through the mappings further down.
	int levelDropDown = RandomMap.VariableGet("LevelDropDown", 0);
	int lengthDropDown = RandomMap.VariableGet("LengthDropDown", 0);
	int settingDropDown = RandomMap.VariableGet("SettingDropDown", 0);
	
	// These four flags choose spawn lists and targets for many of the extra spawns below. A flag
	// that is missing reads as false.
	m_IsDEMO = RandomMap.VariableGet("IsDEMO", false);
	m_IsNAVAL = RandomMap.VariableGet("IsNAVAL", false);
	m_IsCHOKE = RandomMap.VariableGet("IsCHOKE", false);
	m_IsBACKDOOR = RandomMap.VariableGet("IsBACKDOOR", false);

	RandomMap.Info("UI DATA: UIData01:[" + levelDropDown + "], UIData02:[" + lengthDropDown + "], UIData03:[" + settingDropDown + "]");
	RandomMap.Info("MAP DATA: scenarioFile:[" + scenarioFile + "], m_IsDEMO:[" + m_IsDEMO + "], m_IsNAVAL:[" + m_IsNAVAL + "], m_IsCHOKE:[" + m_IsCHOKE + "], m_IsBACKDOOR:[" + m_IsBACKDOOR + "]");

	// Both civilization-matching calls run before the terrain and scenario are loaded below.
	UtilsCH_ReplaceUnitToMatchPlayerCiv("Gr_Bldg_GuardTower", m_HumanPlayerID);
	
    UtilsCH_ForceWallsToMatchPlayerCiv(m_HumanPlayerID);


	// Load Terrain Data
    	
	GetTerrain("Greek Coast");

	// Setup Map
	   
	RandomMap.InitializeFromScenario(scenarioFile);
	// InitializeFromScenario runs before these map settings and the object placement that follows.
	RandomMap.SetSkipBeautify(true);
   	UtilsCT_StartDayNightCycle(-1);

	Class questTargets = new Class("questTargets");
	PlaceExternalObjects(questTargets, 0f);



	// WAVE / DIFFICULTY DATA

	m_Tier = levelDropDown + 1;
	// Index 0 gives one cycle. Each blocks guarded by m_MaxCycles > 1 or > 2 below adds the extra
	// spawns for cycle 2 or cycle 3 only when the map is that long.
	m_MaxCycles = lengthDropDown + 1;

	// Higher tiers get shorter pauses between cycles: tier 4 and up get 30 seconds, tier 3 gets
	// 60, tiers 1 and 2 get 90.
	if (m_Tier > 3) m_CycleBreak = 30f;
	else if (m_Tier > 2) m_CycleBreak = 60f;
	else m_CycleBreak = 90f;


	// IM: Difficulty rankings are calculated by adding m_ScoreAdjust to adjust the final difficulty by -3 to +3.
	switch (settingDropDown)
    {
        // Several indexes share a value: cases 2, 4 and 6 all give 0, and cases 1 and 3 both give
        // -2. Any index outside 0–8 hits the default and leaves m_ScoreAdjust at whatever value it
        // already held.
        case 0:
            m_ScoreAdjust = -3;
            break;
        case 1:
            m_ScoreAdjust = -2;
            break;
        case 2:
             m_ScoreAdjust = 0;
            break;

        case 3:
            m_ScoreAdjust = -2;
            break;
        case 4:
            m_ScoreAdjust = 0;
            break;
        case 5:
            m_ScoreAdjust = 1;
            break;
        case 6:
            m_ScoreAdjust = 0;
            break;
        case 7:
            m_ScoreAdjust = 2;
            break;
        case 8:
            m_ScoreAdjust = 3;
            break;

        default:
            break;
    }
    
    // These bonuses stack on the switch result. For example, setting 8 with both flags set gives 3
    // + 1 + 2 = 6.
    if (RandomMap.VariableGet("bIsElite", false)) {
        m_ScoreAdjust++;
    }
    if(RandomMap.VariableGet("IsLEGENDARY", false)) {
        m_ScoreAdjust += 2; // IM: So if you really want to punish yourself, you gotta go legendary.
    }

	
	// The enemy ID moves by the raw dropdown index, not by m_Tier. It changes before the logging,
	// the Set* calls and UtilsIM_InvasionSetup, so all of them see the shifted ID.
	m_EnemyPlayerID += levelDropDown;
	
	// IM: This gets the full time of the map in minutes.
	float f_NumMinutes = (m_StartDelay + (m_MaxCycles * 10 * m_WaveInterval) + ((m_MaxCycles - 1)*m_CycleBreak)) / 60f;

	// As a worked example, tier 4 with three cycles gives a 30 s break, so the total is
	// (m_StartDelay + 30 × m_WaveInterval + 2 × 30) / 60 minutes.
	RandomMap.Info("CALCULATED DATA: m_Tier:[" + m_Tier + "], m_MaxCycles:[" + m_MaxCycles + "], nTotalMinutes:[" + f_NumMinutes + "], m_EnemyPlayerID:[" + m_EnemyPlayerID + "]");



	// IM: All the units and tech for invasions should happen before we invoke UtilsIM_InvasionSetup.
	

	SetupAlly();
	// The order matters: m_EnemyTechList, which is passed to UtilsIM_InvasionSetup below, and the
	// unit-name fields used by every wave below are only read after these calls have run.
	SetupPlayers();
	SetEnemyCoreUnits();
	SetEnemyPowerUnit();
	SetEnemySpecialUnit();
	SetEnemyTech();
	SetEnemyRoster();
	SetEnemyDPSHandlers();
	SetupMap();

	// IM: Last for Demo Rolls
	if (m_IsDEMO == true)
	{
		// This runs after SetupMap, and before the demo flag is passed inverted as a boolean
		// argument to UtilsIM_InvasionSetup.
		CustomDemoEndProtip();
	}




	// SETUP IMPORTANT INVASION DATA

	
	UtilsIM_InvasionSetup(m_HumanPlayerID, m_EnemyPlayerID, m_CoopPlayerID,
		m_Tier, m_ScoreAdjust, m_MaxCycles,
		m_StartDelay, m_WaveInterval, m_CycleBreak,
		(m_IsDEMO == false), m_EnemyTechList
		);

	// Each wave object gets a spawn list, a target list, a GroupingDataSet and one list of
	// UnitDataSet for each of three cycles. The basic unit field changes per cycle, from
	// m_BasicUnitCycle01 to m_BasicUnitCycle03.
	m_WaveData01.SpawnLocList = m_FrontalSpawnLocList;
	m_WaveData01.TargetLocList = m_DefaultTargetLocList;
	// GroupingDataSet and UnitDataSet both take five integer columns along with m_Tier.
	// GroupingDataSet takes one more integer before them.
	m_WaveData01.GroupingData = new GroupingDataSet(3, 8, 8, 8, 8, 8, m_Tier);
	m_WaveData01.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 1, 1, 1, 1, 1, m_Tier)
	};
	m_WaveData01.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 3, 3, 3, 4, 4, m_Tier),
	};
	m_WaveData01.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 3, 3, 3, 4, 4, m_Tier),
	};

	// The argument to GetWaveStartTime is (cycle − 1) × 10 + wave number. So 11–20 are the cycle 2
	// waves and 21–30 the cycle 3 waves, which is why they sit under m_MaxCycles > 1 and > 2. A
	// negative offset schedules a spawn before the wave's start time.
	if (m_MaxCycles > 1)
	{
		// Only one branch runs. Tier 3 and up gets m_Tier × 4 priests (12 at tier 3) 5 s after a
		// ballista. Tier 2 gets a catapult. Tier 1 gets four advanced units.
		if (m_Tier > 2)
		{
            UtilsWA_SpawnWave(GetWaveStartTime(11) + 5f, m_EnemyPlayerID, m_PriestUnit, m_Tier * 4, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
            UtilsWA_SpawnWave(GetWaveStartTime(11), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 1)
            UtilsWA_SpawnWave(GetWaveStartTime(11), m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		else
            UtilsWA_SpawnWave(GetWaveStartTime(11), m_EnemyPlayerID, m_AdvancedUnit, 4, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);


		// This extra squad of m_Tier × 2 basic units leaves 5 s before the wave, so tier 4 gets 8
		// and tier 5 gets 10.
		if (m_Tier > 3)
            UtilsWA_SpawnWave(GetWaveStartTime(11) - 5f, m_EnemyPlayerID, m_BasicUnitCycle02, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);

		if (m_Tier > 4) {
			// The first branch needs all three flags false and uses the siege spawns against
			// Player3 and Player4. Any backdoor map takes the second branch, which uses the side
			// spawns. The third branch covers choke or naval maps without backdoor, and sends its
			// ballista at the wonder instead.
			if (!m_IsCHOKE && !m_IsNAVAL && !m_IsBACKDOOR) {
                UtilsWA_SpawnWave(GetWaveStartTime(11) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(11) + 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetPlayer4);
			}
			else if (m_IsBACKDOOR) {
                UtilsWA_SpawnWave(GetWaveStartTime(11) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(11) + 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer4);
			}
			else 
                UtilsWA_SpawnWave(GetWaveStartTime(11) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
	}
	// This mirrors the cycle 2 block above for wave 1 of cycle 3, with larger counts: m_Tier × 6
	// priests released at an 8f spacing. Tier 1 gets a catapult 10 s early plus eight advanced
	// units.
	if (m_MaxCycles > 2) {
		if (m_Tier > 2)
		{
            UtilsWA_SpawnWave(GetWaveStartTime(21) + 5f, m_EnemyPlayerID, m_PriestUnit, m_Tier * 6, 1, 8f, m_FrontalSpawnLocList, m_CustomTargetWonder);
            UtilsWA_SpawnWave(GetWaveStartTime(21), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 1)
            UtilsWA_SpawnWave(GetWaveStartTime(21), m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		else
		{
            UtilsWA_SpawnWave(GetWaveStartTime(21) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
            UtilsWA_SpawnWave(GetWaveStartTime(21), m_EnemyPlayerID, m_AdvancedUnit, 8, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
		}
		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(21) - 5f, m_EnemyPlayerID, m_BasicUnitCycle03, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);

			// Tier 5 gets 2 ballistas per target and tier 4 gets 1.
			int count = (m_Tier > 4) ? 2 : 1;
			if (!m_IsCHOKE && !m_IsNAVAL && !m_IsBACKDOOR) {
                UtilsWA_SpawnWave(GetWaveStartTime(21) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", count, 1, 0, m_SiegeSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(21) + 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", count, 1, 0, m_SiegeSpawnLocList, m_CustomTargetPlayer4);
			}
			else if (m_IsBACKDOOR) {
                UtilsWA_SpawnWave(GetWaveStartTime(21) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(21) + 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer4);
			}
			else
                UtilsWA_SpawnWave(GetWaveStartTime(21) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, count, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
	}

	m_WaveData02.SpawnLocList = m_FrontalSpawnLocList;
	m_WaveData02.TargetLocList = m_DefaultTargetLocList;
	// Only the first GroupingDataSet value differs from wave 1 (6 instead of 3). The unit counts
	// per column are also a little higher.
	m_WaveData02.GroupingData = new GroupingDataSet(6, 8, 8, 8, 8, 8, m_Tier);
	m_WaveData02.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 2, 2, 2, 2, 2, m_Tier),
	};
	m_WaveData02.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 3, 3, 4, 4, 4, m_Tier),
	};
	m_WaveData02.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 3, 3, 4, 4, 4, m_Tier),
	};

	// m_IsCAV is not set in this method; it is read here after all the setup calls. For cavalry,
	// tier 1 gives −1 and tier 2 gives 0, so the guard skips the spawn. Tier 3 gives 1. Without
	// cavalry, tier 1 already gives 3.
	int reinforceCount = (m_IsCAV ? (m_Tier - 2) : (2 + m_Tier));
	if (reinforceCount > 0)
    	UtilsWA_SpawnWave(GetWaveStartTime(2) + 30f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount, 1, 0, m_GenSpawnLocList, m_CustomTargetWonder);

	if (m_MaxCycles > 1)
    {
		// At tier 3 this is 7 units with cavalry and 14 without.
		int reinforceCount2 = (m_IsCAV ? (4 +m_Tier) : (8 + m_Tier*2));
        UtilsWA_SpawnWave(GetWaveStartTime(12) + 20f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount2, 2, 10f, m_GenSpawnLocList, m_CustomTargetWonder);

		// From tier 3 on, m_Tier advanced units are added and the routing uses the same three-way
		// flag split as wave 1. Open maps send one group at each flank target at the wave's start
		// time, not offset.
		if (m_Tier > 2) {
			int count = m_Tier;
			if (!m_IsCHOKE && !m_IsNAVAL && !m_IsBACKDOOR)
			{
                UtilsWA_SpawnWave(GetWaveStartTime(12), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_FrontalSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(12), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_FrontalSpawnLocList, m_CustomTargetPlayer4);
			}
			else if (m_IsBACKDOOR)
			{
                UtilsWA_SpawnWave(GetWaveStartTime(12), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(12), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer4);
			}
			else
                UtilsWA_SpawnWave(GetWaveStartTime(12), m_EnemyPlayerID, m_AdvancedUnit, count, 2, 5f, m_FrontalSpawnLocList, m_CustomTargetWonder);
		}
	}
	if (m_MaxCycles > 2)
	{
		// At tier 3 this is 12 units with cavalry and 24 without, released with the third argument
		// 3 and a 10 s spacing value.
		int reinforceCount3 = (m_IsCAV ? (9 + m_Tier) : (15 + m_Tier*3));
        UtilsWA_SpawnWave(GetWaveStartTime(22) + 10f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount3, 3, 10f, m_GenSpawnLocList, m_CustomTargetWonder);
		if (m_Tier > 2) {
			// This doubles the cycle 2 count, so tier 3 sends 6 per group here against 3 in cycle
			// 2.
			int count = m_Tier*2;
			if (!m_IsCHOKE && !m_IsNAVAL && !m_IsBACKDOOR)
			{
                UtilsWA_SpawnWave(GetWaveStartTime(22), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_FrontalSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(22), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_FrontalSpawnLocList, m_CustomTargetPlayer4);
			}
			else if (m_IsBACKDOOR)
			{
                UtilsWA_SpawnWave(GetWaveStartTime(22), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer3);
                UtilsWA_SpawnWave(GetWaveStartTime(22), m_EnemyPlayerID, m_AdvancedUnit, count, 1, 0, m_SideSpawnLocList, m_CustomTargetPlayer4);
			}
			else
                UtilsWA_SpawnWave(GetWaveStartTime(22), m_EnemyPlayerID, m_AdvancedUnit, count, 2, 5f, m_FrontalSpawnLocList, m_CustomTargetWonder);
		}
	}

	// This is the only wave so far that spawns from m_GenSpawnLocList, not the frontal list. Each
	// cycle adds a unit type: counter units, then advanced units.
	m_WaveData03.SpawnLocList = m_GenSpawnLocList;
	m_WaveData03.TargetLocList = m_DefaultTargetLocList;
	m_WaveData03.GroupingData = new GroupingDataSet(10, 3, 3, 3, 3, 3, m_Tier);
	m_WaveData03.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 3, 4, 5, 6, 6, m_Tier),
		new UnitDataSet(m_CounterUnit, 1, 2, 2, 2, 2, m_Tier),
	};
	m_WaveData03.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 4, 6, 6, 8, 8, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 1, 1, 1, 1, 3, m_Tier),
		new UnitDataSet(m_CounterUnit, 2, 2, 2, 2, 4, m_Tier),
	};
	m_WaveData03.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 6, 6, 8, 8, 8, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 1, 1, 1, 1, 4, m_Tier),
		new UnitDataSet(m_CounterUnit, 2, 2, 2, 2, 8, m_Tier),
	};

	if (m_MaxCycles > 1)
	{
		// This uses the same reinforcement formulas as wave 2, offset 20 s into wave 13 and 10 s
		// into wave 23.
		int reinforceCount2 = (m_IsCAV ? (4 + m_Tier) : (8 + m_Tier * 2));
        UtilsWA_SpawnWave(GetWaveStartTime(13) + 20f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount2, 2, 10f, m_GenSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2)
	{
		int reinforceCount3 = (m_IsCAV ? (9 + m_Tier) : (15 + m_Tier*3));
        UtilsWA_SpawnWave(GetWaveStartTime(23) + 10f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount3, 3, 10f, m_GenSpawnLocList, m_CustomTargetWonder);
	}

	m_WaveData04.SpawnLocList = m_FrontalSpawnLocList;
	m_WaveData04.TargetLocList = m_DefaultTargetLocList;
	// The first GroupingDataSet value here is 0, unlike the other waves. The power unit entry in
	// Cycle03 has 0 in its first column, so the m_PowerUnitCount columns are the only ones that
	// add power units.
	m_WaveData04.GroupingData = new GroupingDataSet(0, 1, 1, 1, 1, 1, m_Tier);
	m_WaveData04.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 8, 8, 8, 10, 10, m_Tier),
		new UnitDataSet(m_CounterUnit, 4, 4, 4, 4, 4, m_Tier),
		new UnitDataSet(m_PriestUnit, 2, 2, 2, 2, 2, m_Tier)
	};
	m_WaveData04.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 12, 12, 16, 18, 18, m_Tier),
		new UnitDataSet(m_CounterUnit, 4, 4, 4, 4, 4, m_Tier),
		new UnitDataSet(m_PriestUnit, 4, 4, 6, 6, 6, m_Tier)
	};
	m_WaveData04.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 18, 18, 18, 24, 24, m_Tier),
		new UnitDataSet(m_CounterUnit, 6, 6, 6, 6, 6, m_Tier),
		new UnitDataSet(m_PriestUnit, 4, 4, 6, 8, 8, m_Tier),
		new UnitDataSet(m_PowerUnit, 0, m_PowerUnitCount, m_PowerUnitCount, m_PowerUnitCount, m_PowerUnitCount, m_Tier)
	};

	// m_MaxCycles is lengthDropDown + 1, so this guard holds for any dropdown index of 0 or more.
	// The battering ram is scheduled 10 s before wave 4 and the m_Tier chieftains 10 s after it.
	if (m_MaxCycles > 0) {
		int bossCount = m_Tier;
        UtilsWA_SpawnWave(GetWaveStartTime(4) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
        UtilsWA_SpawnWave(GetWaveStartTime(4) - 10f, m_EnemyPlayerID, "Gr_Sie_BatteringRam", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 1)
	{
		int bossCount = m_Tier*3;
        UtilsWA_SpawnWave(GetWaveStartTime(14) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);

        // These reinforcements use the side spawns, unlike most other reinforcement calls, which
        // use m_GenSpawnLocList.
        int reinforceCount2 = (m_IsCAV ? (5 + m_Tier) : (6 + m_Tier*2));
        UtilsWA_SpawnWave(GetWaveStartTime(14) + 20f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount2, 2, 10f, m_SideSpawnLocList, m_CustomTargetWonder);

		// The fifth argument grows with tier: 6 ballistas at tier 5, 3 at tier 4, catapults with 2
		// at tier 3 and 1 below that, all 10 s before the wave.
		if (m_Tier > 4) {
            UtilsWA_SpawnWave(GetWaveStartTime(14) - 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 6, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(14) - 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 3, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 2) {
            UtilsWA_SpawnWave(GetWaveStartTime(14) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(14) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2)
	{
		int bossCount = m_Tier * 3;
        UtilsWA_SpawnWave(GetWaveStartTime(24) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount, 2, 3f, m_FrontalSpawnLocList, m_CustomTargetWonder);

		// With cavalry this adds only m_Tier to the base of 10, while the other case adds three
		// times the tier. At tier 5 that is 15 against 25.
		int reinforceCount2 = (m_IsCAV ? (10 + m_Tier) : (10 + m_Tier*3));
        UtilsWA_SpawnWave(GetWaveStartTime(24) + 10f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount2, 3, 10f, m_SideSpawnLocList, m_CustomTargetWonder);

		// Unlike the cycle 2 chain above, the catapult tier with the value 2 starts at m_Tier > 1.
		// Tier 2 gets two here, and only tier 1 falls to the single catapult.
		if (m_Tier > 4) {
            UtilsWA_SpawnWave(GetWaveStartTime(24) - 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 6, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(24) - 10f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 3, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else if (m_Tier > 1) {
            UtilsWA_SpawnWave(GetWaveStartTime(24) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(24) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}






	// All three cycles of wave 5 use only the counter unit, in counts that rise per cycle and per
	// column.
	m_WaveData05.SpawnLocList = m_GenSpawnLocList;
	m_WaveData05.TargetLocList = m_DefaultTargetLocList;
	m_WaveData05.GroupingData = new GroupingDataSet(6, 8, 8, 8, 8, 8, m_Tier);
	m_WaveData05.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_CounterUnit, 1, 2, 2, 3, 3, m_Tier),
	};
	m_WaveData05.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_CounterUnit, 3, 3, 4, 5, 6, m_Tier),
	};
	m_WaveData05.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_CounterUnit, 5, 6, 6, 7, 8, m_Tier),
	};

    // This first nomad spawn has no cycle guard, so it runs for every map length. Tier 1 gets 3
    // infantry. The later cycles switch to m_Tier × 2 archers and then cavalry.
    UtilsWA_SpawnWave(GetWaveStartTime(5), m_EnemyPlayerID, "Eg_Inf_NomadInf_C", m_Tier + 2, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
	if (m_MaxCycles > 1)
        UtilsWA_SpawnWave(GetWaveStartTime(15), m_EnemyPlayerID, "Eg_Arc_NomadArc_C", m_Tier * 2, 2, 5f, m_FrontalSpawnLocList, m_CustomTargetWonder);
	if (m_MaxCycles > 2)
        UtilsWA_SpawnWave(GetWaveStartTime(25), m_EnemyPlayerID, "Eg_Cav_NomadCav_C", m_Tier * 2, 3, 5f, m_FrontalSpawnLocList, m_CustomTargetWonder);

	m_WaveData06.SpawnLocList = m_GenSpawnLocList;
	m_WaveData06.TargetLocList = m_DefaultTargetLocList;
	// Here the last five GroupingDataSet values are 2, 3, 3, 3, 3, not all equal as in most waves.
	m_WaveData06.GroupingData = new GroupingDataSet(8, 2, 3, 3, 3, 3, m_Tier);
	m_WaveData06.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 9, 9, 9, 10, 10, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 1, 1, 1, 1, 1, m_Tier),
	};
	m_WaveData06.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 6, 6, 6, 8, 8, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 2, 2, 2, 2, 2, m_Tier),
		new UnitDataSet(m_CounterUnit, 2, 2, 2, 2, 2, m_Tier),
	};
	m_WaveData06.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 6, 6, 6, 8, 8, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 2, 3, 4, 4, 4, m_Tier),
		new UnitDataSet(m_CounterUnit, 2, 2, 2, 2, 2, m_Tier),
	};
	
	// Assault Tension
	if (m_MaxCycles > 1 && m_Tier > 4) {
        // This extra assault only runs at tier 5 or above, and only from cycle 2 on. It never
        // happens in the first cycle.
        UtilsWA_SpawnWave(GetWaveStartTime(16), m_EnemyPlayerID, m_BasicUnitCycle02, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
        UtilsWA_SpawnWave(GetWaveStartTime(16) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2 && m_Tier > 4) {
        UtilsWA_SpawnWave(GetWaveStartTime(26), m_EnemyPlayerID, m_BasicUnitCycle03, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
        UtilsWA_SpawnWave(GetWaveStartTime(26) + 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}






	m_WaveData07.SpawnLocList = m_GenSpawnLocList;
	m_WaveData07.TargetLocList = m_DefaultTargetLocList;
	// Wave 7 is built around the power unit. Its counts are multiples of m_PowerUnitCount,
	// reaching × 6 in the last column of Cycle03. The basic-unit entry in Cycle01 drops to 0 in
	// the last two columns.
	m_WaveData07.GroupingData = new GroupingDataSet(12, 3, 3, 3, 3, 3, m_Tier);
	m_WaveData07.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 1, 1, 2, 0, 0, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 2, 2, 2, 4, 4, m_Tier),
		new UnitDataSet(m_PowerUnit, 0, m_PowerUnitCount, m_PowerUnitCount, m_PowerUnitCount, m_PowerUnitCount, m_Tier)
	};
	m_WaveData07.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_AdvancedUnit, 4, 4, 4, 6, 10, m_Tier),
		new UnitDataSet(m_PowerUnit, m_PowerUnitCount, m_PowerUnitCount * 2, m_PowerUnitCount * 2, m_PowerUnitCount * 2, m_PowerUnitCount * 2, m_Tier)
	};
	m_WaveData07.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_AdvancedUnit, 4, 4, 4, 6, 10, m_Tier),
		new UnitDataSet(m_PowerUnit, m_PowerUnitCount * 2, m_PowerUnitCount * 3, m_PowerUnitCount * 3, m_PowerUnitCount * 4, m_PowerUnitCount * 6, m_Tier)
	};

	// This has no cycle guard, so at tier 4 and up a ballista comes 5 s before wave 7 for every
	// map length.
	if (m_Tier > 3) {
        UtilsWA_SpawnWave(GetWaveStartTime(7) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 1)
	{
		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(17) - 10f, m_EnemyPlayerID, m_BasicUnitCycle02, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		if (m_Tier > 2) {
            // The fifth argument follows the tier: tier 3 gives 2 and tier 5 gives 4. Tiers 1–2
            // get the single catapult from the else branch.
            UtilsWA_SpawnWave(GetWaveStartTime(17) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier - 1, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(17) - 5f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2)
	{
		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(27) - 10f, m_EnemyPlayerID, m_BasicUnitCycle03, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		if (m_Tier > 2) {
            // Cycle 3 uses m_Tier itself, not m_Tier − 1, so each tier is one higher than the
            // cycle 2 call.
            UtilsWA_SpawnWave(GetWaveStartTime(27) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(27) - 5f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}

	m_WaveData08.SpawnLocList = m_GenSpawnLocList;
	m_WaveData08.TargetLocList = m_DefaultTargetLocList;
	m_WaveData08.GroupingData = new GroupingDataSet(6, 8, 8, 8, 8, 8, m_Tier);
	m_WaveData08.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 3, 3, 3, 4, 4, m_Tier),
	};
	m_WaveData08.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 4, 4, 4, 6, 6, m_Tier),
	};
	m_WaveData08.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 4, 6, 6, 6, 8, m_Tier),
	};

	// Without cavalry this is 8 + m_Tier, so tier 1 gives 9. With cavalry it is 3 + m_Tier, so
	// tier 1 gives 4. The spawn comes 30 s after wave 8 starts.
	int reinforceCount7 = (m_IsCAV ? (3 + m_Tier) : (8 + m_Tier));
    UtilsWA_SpawnWave(GetWaveStartTime(8) + 30f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount7, 1, 0, m_GenSpawnLocList, m_CustomTargetWonder);
	// Each map gets exactly one siege unit at wave 8: a catapult from tier 2 up, a battering ram
	// at tier 1.
	if (m_Tier > 1)
        UtilsWA_SpawnWave(GetWaveStartTime(8), m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	else
        UtilsWA_SpawnWave(GetWaveStartTime(8), m_EnemyPlayerID, "Gr_Sie_BatteringRam", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	if (m_MaxCycles > 1)
	{
		int reinforceCount8 = (m_IsCAV ? (6 + m_Tier) : (8 + m_Tier*2));
        UtilsWA_SpawnWave(GetWaveStartTime(18) + 20f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount8, 2, 10f, m_GenSpawnLocList, m_CustomTargetWonder);
		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(18) - 5f, m_EnemyPlayerID, m_BasicUnitCycle02, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
            // The guard keeps m_Tier − 3 at 1 or more: tier 4 gives 1 and tier 5 gives 2.
            UtilsWA_SpawnWave(GetWaveStartTime(18), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier - 3, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(18), m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2)
	{
		int reinforceCount9 = (m_IsCAV ? (8 + m_Tier) : (14 + m_Tier));
        UtilsWA_SpawnWave(GetWaveStartTime(28) + 10f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount9, 3, 10f, m_SideSpawnLocList, m_CustomTargetWonder);
		if (m_Tier > 3)
		{
            UtilsWA_SpawnWave(GetWaveStartTime(28) - 5f, m_EnemyPlayerID, m_BasicUnitCycle03, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
            // Here the tier-based value m_Tier − 1 is the fourth argument, while most other
            // ballista calls put it in the fifth. Tier 4 gives 3.
            UtilsWA_SpawnWave(GetWaveStartTime(28), m_EnemyPlayerID, "Gr_Sie_Ballista", m_Tier - 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		else
            UtilsWA_SpawnWave(GetWaveStartTime(28), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}

	m_WaveData09.SpawnLocList = m_GenSpawnLocList;
	m_WaveData09.TargetLocList = m_DefaultTargetLocList;
	m_WaveData09.GroupingData = new GroupingDataSet(15, 2, 2, 2, 2, 2, m_Tier);
	// The two branches differ only in Cycle01. With cavalry, the first three columns use
	// m_BasicUnitCycle02 and the last two switch to advanced units. Cycle02 and Cycle03 are the
	// same in both branches.
	if (m_IsCAV) {
		m_WaveData09.Cycle01_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_BasicUnitCycle02, 3, 4, 6, 0, 0, m_Tier),
			new UnitDataSet(m_AdvancedUnit, 0, 0, 0, 8, 8, m_Tier),
			new UnitDataSet(m_SpecialUnit, 1, 3, 4, 5, 5, m_Tier)
		};
		m_WaveData09.Cycle02_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_AdvancedUnit, 4, 6, 7, 12, 20, m_Tier),
			new UnitDataSet(m_SpecialUnit, 3, 4, 5, 6, 8, m_Tier),
		};
		m_WaveData09.Cycle03_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_AdvancedUnit, 6, 8, 10, 14, 30, m_Tier),
			new UnitDataSet(m_SpecialUnit, 2, 4, 8, 10, 18, m_Tier)
		};
	}
	else {
		m_WaveData09.Cycle01_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_AdvancedUnit, 3, 4, 6, 8, 8, m_Tier),
			new UnitDataSet(m_SpecialUnit, 1, 3, 4, 5, 5, m_Tier)
		};
		m_WaveData09.Cycle02_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_AdvancedUnit, 4, 6, 7, 12, 20, m_Tier),
			new UnitDataSet(m_SpecialUnit, 3, 4, 5, 6, 8, m_Tier),
		};
		m_WaveData09.Cycle03_UnitData = new List<UnitDataSet>
		{
			new UnitDataSet(m_AdvancedUnit, 6, 8, 10, 14, 30, m_Tier),
			new UnitDataSet(m_SpecialUnit, 2, 4, 8, 10, 18, m_Tier)
		};
	}
	// The same formula as reinforceCount7 is used here, offset 30 s into wave 9.
	int reinforceCount10 = (m_IsCAV ? (3 + m_Tier) : (8 + m_Tier));
    UtilsWA_SpawnWave(GetWaveStartTime(9) + 30f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount10, 1, 0, m_GenSpawnLocList, m_CustomTargetWonder);
	if (m_MaxCycles > 1)
	{
		int reinforceCount11 = (m_IsCAV ? (7 + m_Tier) : (11 + m_Tier));
        UtilsWA_SpawnWave(GetWaveStartTime(19) + 20f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount11, 2, 10f, m_GenSpawnLocList, m_CustomTargetWonder);

		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(19) - 5f, m_EnemyPlayerID, m_BasicUnitCycle02, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
            // With the m_Tier > 3 guard, the fifth argument m_Tier − 2 is 2 at tier 4 and 3 at
            // tier 5.
            UtilsWA_SpawnWave(GetWaveStartTime(19), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier - 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
	}
	if (m_MaxCycles > 2)
	{
		int reinforceCount12 = (m_IsCAV ? (8 + m_Tier) : (14 + m_Tier));
        UtilsWA_SpawnWave(GetWaveStartTime(29) + 10f, m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount12, 3, 10f, m_GenSpawnLocList, m_CustomTargetWonder);

		if (m_Tier > 3) {
            UtilsWA_SpawnWave(GetWaveStartTime(29) - 5f, m_EnemyPlayerID, m_BasicUnitCycle03, m_Tier * 2, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
		// Tier 3 also gets ballistas in cycle 3, with m_Tier − 1 as the fifth argument (2 at tier
		// 3), though it had none in cycle 2.
		if (m_Tier > 2) {
            UtilsWA_SpawnWave(GetWaveStartTime(29), m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier - 1, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		}
	}

	m_WaveData10.SpawnLocList = m_FrontalSpawnLocList;
	m_WaveData10.TargetLocList = m_DefaultTargetLocList;
	// The last GroupingDataSet column is 2, where the other four are 1.
	m_WaveData10.GroupingData = new GroupingDataSet(5, 1, 1, 1, 1, 2, m_Tier);

	m_WaveData10.Cycle01_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle01, 12, 12, 12, 16, 16, m_Tier),
		new UnitDataSet(m_CounterUnit, 0, 2, 2, 2, 2, m_Tier),
		new UnitDataSet(m_PriestUnit, 2, 2, 4, 6, 6, m_Tier),
	};
	m_WaveData10.Cycle02_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle02, 12, 12, 12, 16, 16, m_Tier),
		new UnitDataSet(m_CounterUnit, 4, 4, 4, 4, 4, m_Tier),
		new UnitDataSet(m_PriestUnit, 4, 4, 6, 6, 6, m_Tier),
	};
	m_WaveData10.Cycle03_UnitData = new List<UnitDataSet>
	{
		new UnitDataSet(m_BasicUnitCycle03, 12, 12, 16, 20, 20, m_Tier),
		new UnitDataSet(m_AdvancedUnit, 0, 0, 2, 6, 6, m_Tier),
		new UnitDataSet(m_CounterUnit, 4, 4, 4, 4, 4, m_Tier),
		new UnitDataSet(m_PriestUnit, 4, 6, 8, 8, 8, m_Tier),
	};

	int reinforceCount13 = (m_IsCAV ? (3 + m_Tier) : (8 + m_Tier));
    UtilsWA_SpawnWave(GetWaveStartTime(10), m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount13, 2, 10f, m_GenSpawnLocList, m_CustomTargetWonder);

	// Wave 10 of every length gets 3 chieftains, or 6 from tier 4. The m_PowerUnitCount power
	// units come 15 s after the wave start.
	int bossCount1 = (m_Tier > 3) ? 6 : 3;
    UtilsWA_SpawnWave(GetWaveStartTime(10) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount1, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);

	// This threshold is m_Tier > 3. The matching values for cycles 2 and 3 (count2, count3) switch
	// at m_Tier > 2, so tier 3 gets 2 here and 3 later.
	int count1 = (m_Tier > 3) ? 3 : 2;
    UtilsWA_SpawnWave(GetWaveStartTime(10) + 15f, m_EnemyPlayerID, m_PowerUnit, m_PowerUnitCount, count1, 3f, m_FrontalSpawnLocList, m_CustomTargetWonder);

	if (m_Tier > 3) {
        UtilsWA_SpawnWave(GetWaveStartTime(10) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, 2, 10f, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	else
        UtilsWA_SpawnWave(GetWaveStartTime(10) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 1, 0, m_SiegeSpawnLocList, m_CustomTargetWonder);

	if (m_MaxCycles > 1)
	{
		int reinforceCount14 = (m_IsCAV ? (5 + m_Tier) : (8 + m_Tier));
        // These reinforcements start at the wave time itself, with the third argument 3 and a 3f
        // spacing, not the 10f used elsewhere.
        UtilsWA_SpawnWave(GetWaveStartTime(20), m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount14, 3, 3f, m_GenSpawnLocList, m_CustomTargetWonder);
		int bossCount2 = (m_Tier > 3) ? 6 : 3;
        UtilsWA_SpawnWave(GetWaveStartTime(20) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount2, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
		int count2 = (m_Tier > 2) ? 3 : 2;
        // The power unit count doubles here and triples in cycle 3 (m_PowerUnitCount × 3).
        UtilsWA_SpawnWave(GetWaveStartTime(20) + 15f, m_EnemyPlayerID, m_PowerUnit, m_PowerUnitCount * 2, count2, 3f, m_FrontalSpawnLocList, m_CustomTargetWonder);
		if (m_Tier > 2)
            UtilsWA_SpawnWave(GetWaveStartTime(20) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 1, m_Tier, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		else
            UtilsWA_SpawnWave(GetWaveStartTime(20) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}
	if (m_MaxCycles > 2)
	{
		int reinforceCount15 = (m_IsCAV ? (5 + m_Tier) : (8 + m_Tier));
        // The final reinforcement call raises the third argument to 6, the largest in this method.
        UtilsWA_SpawnWave(GetWaveStartTime(30), m_EnemyPlayerID, m_BasicUnitCycle01, reinforceCount15, 6, 3f, m_GenSpawnLocList, m_CustomTargetWonder);
		int bossCount3 = (m_Tier > 3) ? 6 : 3;
        UtilsWA_SpawnWave(GetWaveStartTime(30) + 10f, m_EnemyPlayerID, "Npc_SP_Chieftan", bossCount3, 1, 0, m_FrontalSpawnLocList, m_CustomTargetWonder);
		int count3 = (m_Tier > 2) ? 3 : 2;
        UtilsWA_SpawnWave(GetWaveStartTime(30) + 15f, m_EnemyPlayerID, m_PowerUnit, m_PowerUnitCount * 3, count3, 3f, m_FrontalSpawnLocList, m_CustomTargetWonder);
		if (m_Tier > 2)
            UtilsWA_SpawnWave(GetWaveStartTime(30) - 5f, m_EnemyPlayerID, "Gr_Sie_Ballista", 2, m_Tier, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
		else
            UtilsWA_SpawnWave(GetWaveStartTime(30) - 10f, m_EnemyPlayerID, "Eg_Sie_Catapult", 1, 2, 5f, m_SiegeSpawnLocList, m_CustomTargetWonder);
	}

	// Each wave number from 1 to 10 is paired with its m_WaveDataNN object, and each object has
	// all its fields assigned above before it is passed here.
	UtilsIM_InvasionLand(1, m_WaveData01);
	UtilsIM_InvasionLand(2, m_WaveData02);
	UtilsIM_InvasionLand(3, m_WaveData03);
	UtilsIM_InvasionLand(4, m_WaveData04);
	UtilsIM_InvasionLand(5, m_WaveData05);
	UtilsIM_InvasionLand(6, m_WaveData06);
	UtilsIM_InvasionLand(7, m_WaveData07);
	UtilsIM_InvasionLand(8, m_WaveData08);
	UtilsIM_InvasionLand(9, m_WaveData09);
	UtilsIM_InvasionLand(10, m_WaveData10);

	// Reached only after a valid scenarioFile; the early return above leaves the status at the
	// failure text.
	RandomMap.SetStatusText("Done.", 1.0f);
}
}
