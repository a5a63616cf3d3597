/*
 * Runs the map script against a test host and checks what it leaves in MapState: status text, log
 * lines, placements, areas and triggers. Most tests build the map through MapRun's Run, passing
 * lobby settings as key=value strings, and then read RandomMap.Map. A few call RMScript methods
 * directly, private ones through CallPrivate, after setting up the map themselves. Every assertion
 * reads the shared RandomMap.Map after the script has run, so it checks the state one run left
 * behind.
 */
using static MapRun;

/// <summary>The map as the host runs it: loading, the scenario's objects, the lobby settings, demo, terrain, and the area and camp helpers.</summary>
public class MapTests
{
    [Fact]
    public void WithoutAScenarioTheMapStopsWithTheError()
    {
        // An empty settings dictionary carries no scenarioFile, so Main has to stop early. The
        // test expects the failure status at full progress and no areas, triggers or log lines.
        RandomMap.NewMap(new Dictionary<string, string>(), 0);
        new RMScript().Main();
        MapState map = RandomMap.Map;

        Assert.Equal(("Failed to load. Invalid scenarioFile.", 1.0f), (map.StatusText, map.StatusProgress));
        Assert.Null(map.ScenarioFile);
        Assert.Empty(map.Areas);
        Assert.Empty(map.Triggers);
        Assert.Empty(map.Log);
    }

    [Fact]
    public void FromTheScenarioTheMapIsDoneAndLogsItsData()
    {
        // Level 2, length 2 and setting 5 come back in the first log line as UIData01 to UIData03.
        // The third line shows tier 3 (level + 1), 3 cycles (length + 1), 40 minutes and enemy
        // player 4 (2 + level).
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", "SettingDropDown=5", "IsCHOKE=true");

        Assert.Equal(("Done.", 1.0f), (map.StatusText, map.StatusProgress));
        Assert.True(map.SkipBeautify);
        Assert.Equal(new[] {
            "UI DATA: UIData01:[2], UIData02:[2], UIData03:[5]",
            "MAP DATA: scenarioFile:[survival.scn], m_IsDEMO:[False], m_IsNAVAL:[False], m_IsCHOKE:[True], m_IsBACKDOOR:[False]",
            "CALCULATED DATA: m_Tier:[3], m_MaxCycles:[3], nTotalMinutes:[40], m_EnemyPlayerID:[4]" }, map.Log.Take(3));
    }

    [Fact]
    public void QuestObjectsArePlacedForTheirTeamInTheirAreaAndOtherRowsPlaceNothing()
    {
        // Only the first three rows have a known area, a team of 0 or more, data other than '-', a
        // count above zero and the kind proto or group. Only those rows should yield placements
        // that hold items.
        string file = WriteScenario(new[] {
            "object proto Centred Gr_Bldg_Shrine Quest_Area_E 1 1 true true None false",
            "object proto Spread Gr_Bldg_House Player1 1 3 false false None false",
            "object group Camp Grouping_Camp Quest_Area_A 2 2 false false Random true",
            "object proto NoArea Gr_Bldg_House Nowhere 1 1 false false None false",
            "object proto NoTeam Gr_Bldg_House Player1 -1 1 false false None false",
            "object proto NoData - Player1 1 1 false false None false",
            "object proto NoCount Gr_Bldg_House Player1 1 0 false false None false",
            "object group NoGroupCount Grouping_Camp Player1 1 0 false false None false",
            "object bush Other Env_GreekBush Player1 1 1 false false None false" });

        MapState map = Run("scenarioFile=" + file);

        // The shrine row, with both of its flags true, goes to the area's location. The others use
        // PlaceInArea. The Items filter drops placements that hold nothing.
        Assert.Equal(new[] {
            "object Centred [Gr_Bldg_Shrine] x1 for 1 PlaceAtAreaLoc Quest_Area_E",
            "object Spread [Gr_Bldg_House] x3 for 1 PlaceInArea Player1",
            "grouping Camp [Grouping_Camp] x2 for 2 PlaceInArea Quest_Area_A" },
            map.Placed.Where(p => p.Items.Count > 0).Select(p => $"{p.Kind} {p.Name} [{string.Join(",", p.Items)}] x{p.Count} for {p.Player} {p.How} {p.Area}"));
    }

    [Theory]
    [InlineData(0, 90f)]
    [InlineData(2, 60f)]
    [InlineData(4, 30f)]
    public void TheLevelSetsTheTierItsCycleBreakAndTheEnemySlot(int level, float cycleBreak)
    {
        // Length 1 gives two cycles of ten waves, so wave 21 does not exist. Wave 11 starts at 180
        // + 10 × 70 + the level's break: at level 2 that is 180 + 700 + 60 = 940. Every army
        // deploy names player 2 + level.
        MapState map = Run("LevelDropDown=" + level, "LengthDropDown=1");

        Assert.EndsWith($"m_Tier:[{level + 1}], m_MaxCycles:[2], nTotalMinutes:[{(180 + 1400 + cycleBreak) / 60f}], m_EnemyPlayerID:[{2 + level}]", map.Log[2]);
        Assert.Equal(180 + 10 * 70 + cycleBreak, map.T("UtilsIM_INVASION_WAVE_11").Timer());
        Assert.Null(map.FindTrigger("UtilsIM_INVASION_WAVE_21"));
        Assert.All(map.Do("ArmyDeploy"), deploy => Assert.StartsWith(2 + level + ", ", deploy));
    }

    [Theory]
    [InlineData(8, true, true, 9)] // 3 + 1 + 2 = 6, so 2 + tier 1 + 6
    [InlineData(0, false, false, 1)] // -3 gives 0, raised to 1
    [InlineData(9, false, false, 3)] // outside 0 to 8: no adjust
    public void TheSettingEliteAndLegendaryAdjustTheScore(int setting, bool elite, bool legendary, int pointsPerKillInWave1)
    {
        // The level is left at its default, so wave 1's InvasionSetPointsPerKill argument changes
        // only with the setting, Elite and Legendary flags.
        MapState map = Run("SettingDropDown=" + setting, "bIsElite=" + elite, "IsLEGENDARY=" + legendary);

        Assert.Equal(new[] { pointsPerKillInWave1.ToString() }, map.T("UtilsIM_INVASION_WAVE_1").Do("InvasionSetPointsPerKill"));
    }

    [Fact]
    public void ADemoRunHasFixedRollsNoScoreAndTheEndTip()
    {
        // A level 4 demo with seed 5 still has fixed waves: a single spearman in wave 1,
        // pezhetairoi and hoplites in wave 9, and a war elephant in wave 7. It sets no points per
        // kill and no milestones. Players 1 and 7 get the 300/300/300/100 grant. An active
        // priority-4 protip fires once ATTACK_COMPLETE is above zero.
        MapState map = Run("IsDEMO=true", "LevelDropDown=4", "LengthDropDown=2", "seed=5");

        Assert.Equal(new[] { "Gr_Inf_Spearman x1" }, map.WaveGroups(1)[0].Units());
        Assert.Equal(new[] { "Gr_Inf_Pezhetairoi_C x8", "Gr_Inf_Hoplite x5" }, map.WaveGroups(9)[0].Units());
        Assert.Contains("Eg_Cav_WarElephant x1", map.WaveGroups(7)[0].Units());
        Assert.Empty(map.T("UtilsIM_INVASION_KICKER").Do("InvasionSetPointsPerKill"));
        Assert.Empty(map.Do("InvasionSetPointsPerKill"));
        Assert.Empty(map.Named("UtilsIM_INVASION_MILESTONE_"));
        Assert.Equal(new[] { "QuestObjectiveComplete, {61952}, 0.5, 0.25" }, map.T("UtilsIM_INVASION_BONUS_4").Do("PopupText"));
        Assert.Equal(new[] { "1, 300, 300, 300, 100", "7, 300, 300, 300, 100" }, map.Do("GrantResources"));

        Trigger tip = map.T("__PROTIP_DEMO_END");
        Assert.Equal((true, 4), (tip.Active, tip.Priority));
        Assert.Equal(new[] { "ATTACK_COMPLETE, >, 0" }, tip.If("QuestVarCheck"));
        Assert.Equal(new[] { "TIP_B01_DemoEnd" }, tip.Do("ShowProtip"));
    }

    [Fact]
    public void TheDayNightCycleStartsAndTheTerrainIsSet()
    {
        // With default settings the terrain is Greek Coast, and the day/night cycle starts with
        // the single argument -1.
        MapState map = Run();

        Assert.Equal("Greek Coast", map.Terrain);
        Assert.Equal(new[] { "-1" }, map.Do("StartDayNightCycle"));
    }

    [Fact]
    public void TestAreaShowsItsPointsWithBushesAndPaintsTheArea()
    {
        var script = new RMScript();
        MapState map = RunScript(script);
        // RunScript keeps the script instance so the helper can be called after the map is built.
        // The area count is taken first so that only the areas TestArea adds are checked.
        int areas = map.Areas.Count;

        script.UtilsIM_TestArea("Quest_Area_B", 8f);
        // The unknown area name adds nothing, so all 100 bushes and the one new child area belong
        // to Quest_Area_B.
        script.UtilsIM_TestArea("Nowhere", 8f);

        List<Placement> bushes = map.Placed.Where(p => p.Items.Contains("Env_GreekBush")).ToList();
        Assert.Equal(100, bushes.Count);
        // Each bush is placed in the area for player 0, and its X and Z give back the same trigger
        // location string as the area.
        Assert.All(bushes, b => Assert.Equal(("Quest_Area_B", "PlaceInArea", 0, map.Loc("Quest_Area_B")), (b.Area, b.How, b.Player, RandomMap.GetTriggerLocationString(b.X, b.Z))));
        Area child = Assert.Single(map.Areas.Skip(areas));
        Assert.Equal(("Quest_Area_B", "Greek\\GrassDefault_df", 0f, 1f), (child.Parent.Name, child.Terrain, child.MinSize, child.MaxSize));
    }

    [Fact]
    public void PlayerAreasAreNamedWithoutGapsAndEachOneIsCentred()
    {
        // The tower row belongs to slot 7, which is made human. The area rows are then stripped
        // from the file, so the only areas are the ones CreatePlayerAreas makes.
        string file = WriteScenario(new[] { "object proto Tower Gr_Bldg_GuardTower Player2 7 1 false false None false" }, (7, "human"));
        File.WriteAllLines(file, File.ReadAllLines(file).Where(l => !l.StartsWith("area")));
        RandomMap.NewMap(new Dictionary<string, string>(), 0);
        RandomMap.InitializeFromScenario(file);
        var script = new RMScript();

        script.CallPrivate("CreatePlayerAreas", new Class("players"), 100);
        script.CallPrivate("PlaceExternalObjects", new Class("quest"), 0f);

        MapState map = RandomMap.Map;
        // The areas are named Player1 and Player2 with no gap, even though the second human sits
        // in slot 7. Both are marked to be placed at their centre, and the tower for Player2 goes
        // to that area's location for player 7.
        Assert.Equal(new[] { ("Player1", 1), ("Player2", 7) }, map.Areas.Select(a => (a.Name, a.Player)));
        Assert.Equal(new[] { "Player1", "Player2" }, map.QuestTargetPlaceAtCenter.Where(c => c.Value).Select(c => c.Key));
        Assert.Equal(("Player2", "PlaceAtAreaLoc", 7), map.Placed.Select(p => (p.Area, p.How, p.Player)).Single());
    }

    [Fact]
    public void AForcedCampDeploysAtItsFactoryAndItsMoveStartsTheLoop()
    {
        MapState map = Run();
        var camp = new Class("camps");

        // The camp is made on a fresh RMScript after a normal run, with Quest_Area_A passed as the
        // area it deploys to. Its triggers are then found by the name UtilsCA_CAMPA_1001.
        int spawnID = (int)new RMScript().CallPrivate("Core_MakeCampInArea", 2, "Gr_Bldg_Barracks", "Gr_Inf_Spearman", 0f, 30f, map.Loc("Quest_Area_E"),
            true, camp, RandomMap.FindArea("Quest_Area_A"), 5f, 0f, "Grouping_Camp", 10f, 0f, false, "", 0, -1);

        Trigger loop = map.T("UtilsCA_CAMPA_1001_TRIGGER_LOOP");
        Trigger move = map.T("UtilsCA_CAMPA_1001_TRIGGER_MOVE");
        Trigger spawn = map.Triggers[spawnID];
        Assert.Equal((false, true), (loop.Active, loop.Loop));
        // The move's ArmyMove fifth argument names the loop, and the spawn fires the move. A
        // finished move therefore starts the loop, which begins inactive but set to repeat.
        Assert.Equal(loop.Id, (int)move.Effects.Single(e => e.Name == "ArmyMove").Args[4]);
        Assert.Equal(new[] { move.Id.ToString() }, spawn.Do("FireEvent"));
        Assert.Equal(map.Loc("Quest_Area_A"), spawn.DeployLoc());
        Placement grouping = map.Placed.Single(p => p.Name == "UtilsCA_CAMPA_1001_GROUPING");
        Assert.Equal(("Grouping_Camp", 2, "PlaceAtLoc"), (grouping.Items[0], grouping.Player, grouping.How));
        // The camp's grouping is placed at a single location for player 2, and that location is
        // read back as a trigger location string.
        Assert.Equal("210,0,352", RandomMap.GetTriggerLocationString(grouping.X, grouping.Z));
    }
}
