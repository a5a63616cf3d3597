/*
 * Checks the invasion map script end to end. Each test builds a map, through Run from lobby
 * variables (level, length, setting, map type, seed) or directly with NewMap and one setup call.
 * It then reads back the triggers, areas and placements recorded in RandomMap.Map. Expected
 * landing times come from WaveTime, so these tests depend on a 180 s start, a 70 s interval and a
 * break before each later cycle of ten waves. Conditions and effects are compared as exact
 * strings, so their argument order and number formatting matter.
 */
using static MapRun;

/// <summary>The lanes by map type, the invasion's triggers, and the waves landed with their extra spawns.</summary>
public class InvasionTests
{
    [Theory]
    [InlineData("plain")]
    [InlineData("IsCHOKE")]
    [InlineData("IsBACKDOOR")]
    [InlineData("IsNAVAL")]
    public void LanesFollowTheMapType(string type)
    {
        // Type "plain" turns on none of the IsCHOKE, IsBACKDOOR or IsNAVAL flags, so it is the
        // baseline the other types are compared against.
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", "seed=1", type + "=true");
        string A = map.Loc("Quest_Area_A"), B = map.Loc("Quest_Area_B"), E = map.Loc("Quest_Area_E");
        string P1 = map.Loc("Player1"), P3 = map.Loc("Player3"), P4 = map.Loc("Player4");
        bool plain = type == "plain", backdoor = type == "IsBACKDOOR", naval = type == "IsNAVAL";

        Trigger frontal = map.WaveGroups(1)[0];
        Assert.Equal(A, frontal.DeployLoc());
        // Only a choke map routes the frontal group past players 3 and 4 before E and player 1.
        // Every other type goes straight to E, then player 1.
        Assert.Equal(type == "IsCHOKE" ? new[] { P3, P4, E, P1 } : new[] { E, P1 }, map.Route(frontal));
        // Single throws when no spawn or several spawns match, so a second battering-ram spawn
        // also fails the test.
        Trigger ram = map.Spawns().Single(t => t.Units()[0] == "Gr_Sie_BatteringRam x1");
        Assert.Equal(B, ram.DeployLoc());
        Assert.Equal(new[] { E }, map.Route(ram));

        // Wave 12's advanced units: a flank to each of players 3 and 4, or one wonder-bound pair of groups.
        var flanks = map.Spawns().Where(t => t.Timer() - WaveTime(12, 60) is >= 0 and <= 5 && t.Units()[0] == "Gr_Inf_Pezhetairoi_C x3").ToList();
        Assert.Equal(2, flanks.Count);
        var routes = flanks.Select(t => string.Join(" ", map.Route(t)));
        // Plain maps send one flank through each of players 3 and 4 on to E. Other types send both
        // flanks straight to E.
        Assert.Equal(plain ? new[] { P3 + " " + E, P4 + " " + E } : new[] { E, E }, routes);
        Assert.All(flanks, t => Assert.Contains(t.DeployLoc(), backdoor ? new[] { P3, P4 } : new[] { A }));
        // On plain and backdoor maps the second flank lands together with the first. On choke and
        // naval maps it lands 5 s later.
        Assert.Equal(plain || backdoor ? new[] { 0f, 0f } : new[] { 0f, 5f }, flanks.Select(t => t.Timer() - flanks[0].Timer()));

        // Areas whose names contain _CHILD_ mark quest areas A to D as unbuildable on non-naval
        // maps. Assert.Equal compares sequences in order, so the build order of these areas
        // matters.
        var unbuildable = map.Areas.Where(a => a.Name.Contains("_CHILD_")).Select(a => a.Parent.Name);
        Assert.Equal(naval ? new string[0] : new[] { "Quest_Area_A", "Quest_Area_B", "Quest_Area_C", "Quest_Area_D" }, unbuildable);
        Assert.All(map.Areas.Where(a => a.Name.Contains("_CHILD_")), a => Assert.Equal("Minoan\\SCRIPTONLY_Dirt51_NOBUILD_df", a.TerrainReplacements["Minoan\\Dirt51_df"]));
        Area mask = RandomMap.FindArea("Terrain Mask");
        // A naval map instead builds one Terrain Mask area of MaxSize 1 that carries a replacement
        // for the Minoan BUGFIXONLY dirt.
        Assert.Equal(naval, mask != null && mask.MaxSize == 1f && mask.TerrainReplacements.ContainsKey("Minoan\\BUGFIXONLY_MinoanDirt_df"));
        Assert.Equal(naval ? 2 : 0, map.Named("UtilsWA_PATROL_").Count(t => t.Name.EndsWith("_SPAWN")));
    }

    [Fact]
    public void NavalPatrolsGoRoundFromPlayer3AndRespawnWhileAPlayerHasAFleet()
    {
        MapState map = Run("LevelDropDown=2", "IsNAVAL=true");
        string P3 = map.Loc("Player3"), P4 = map.Loc("Player4");

        var patrols = map.Named("UtilsWA_PATROL_").Where(t => t.Name.EndsWith("_SPAWN")).ToList();
        // The first argument of the first PlayerUnitCount condition is the watched player, so one
        // patrol is expected for player 1 and one for player 7, in that order.
        Assert.Equal(new[] { 1, 7 }, patrols.Select(t => int.Parse(t.If("PlayerUnitCount")[0].Split(", ")[0])));
        foreach (Trigger patrol in patrols)
        {
            Assert.Equal((P3, "Gr_Shp_CatTrireme x1"), (patrol.DeployLoc(), patrol.Units().Single()));
            // Only the first four waypoints are checked. They alternate between player 4 and
            // player 3.
            Assert.Equal(new[] { P4, P3, P4, P3 }, map.Route(patrol).Take(4));
            Assert.Equal(new[] { "180", "120" }, patrol.If("Timer"));
            Assert.Equal(new[] { "ATTACK_COMPLETE, ==, 0" }, patrol.If("QuestVarCheck"));
            // Each patrol needs its watched player to hold at least 6 warships while player 4
            // holds none.
            Assert.EndsWith("AbstractWarShip, >=, 6", patrol.If("PlayerUnitCount")[0]);
            Assert.Equal("4, AbstractWarShip, <, 1", patrol.If("PlayerUnitCount")[1]);
            // The patrol's FireEvent effect names its own id.
            Assert.Contains(patrol.Id.ToString(), patrol.Do("FireEvent"));
        }
        // Every other patrol trigger starts inactive.
        Assert.Empty(map.Named("UtilsWA_PATROL_").Except(patrols).Where(t => t.Active));
        // Level 1 builds no patrol triggers at all, even on a naval map.
        Assert.Empty(Run("LevelDropDown=1", "IsNAVAL=true").Named("UtilsWA_PATROL_"));
    }

    /// <summary>
    /// Gives a wave's landing time: 180 s for wave 1, 70 s per later wave, plus one break after
    /// wave 10 and another after wave 20. For example, wave 21 with a 60 s break lands at 180 +
    /// 20×70 + 60 + 60 = 1700 s. It covers three cycles only, so the four-cycle test works out its
    /// own times.
    /// </summary>
    static float WaveTime(int wave, float cycleBreak) => 180 + (wave - 1) * 70 + (wave > 10 ? cycleBreak : 0) + (wave > 20 ? cycleBreak : 0);

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void WavesRunAtTheirTimesForEachLengthUntilTheAttackIsComplete(int length)
    {
        MapState map = Run("LevelDropDown=2", "LengthDropDown=" + length, "SettingDropDown=2");
        // Length 0, 1 or 2 gives 10, 20 or 30 waves.
        int waves = 10 * (length + 1);

        Assert.Equal(waves, map.Named("UtilsIM_INVASION_WAVE_").Count());
        for (int i = 1; i <= waves; i++)
        {
            Trigger wave = map.T("UtilsIM_INVASION_WAVE_" + i);
            Assert.Equal(WaveTime(i, 60), wave.Timer());
            Assert.Equal(new[] { "ATTACK_COMPLETE, ==, 0" }, wave.If("QuestVarCheck"));
            Assert.Equal(new[] { "INVASION_WAVECOUNT, " + i }, wave.Do("QuestVarSet"));
            Assert.Equal(new[] { i.ToString() }, wave.Do("InvasionSetWaveNumber"));
            Assert.Equal(new[] { (i * 5).ToString() }, wave.Do("InvasionSetPointsPerKill"));
            // Exactly one spawn per wave sets INVASION_WAVE_i_READY, which the wave bonus triggers
            // check.
            Assert.Single(map.Spawns(), t => t.Do("QuestVarSet").Contains($"INVASION_WAVE_{i}_READY, 1"));
        }

        List<Trigger> complete = map.Named("UtilsAH_ATTACK_COMPLETE_").ToList();
        Assert.Equal(4, complete.Count);
        Assert.All(complete, t => Assert.Equal("ATTACK_COMPLETE, 1", t.Do("QuestVarSet").Single()));
        // The first completion check comes one interval after the last wave, with one break per
        // extra cycle. Length 2 gives 180 + 30×70 + 2×60 = 2400 s.
        float finalWave = 180 + waves * 70 + length * 60;
        Assert.Equal((finalWave, "4, <, 1"), (complete[0].Timer(), complete[0].If("PlayerPopulation").Single()));
        // The second completion check waits 120 s longer and has its timer as its only condition.
        Assert.Equal((finalWave + 120, 0), (complete[1].Timer(), complete[1].Conditions.Count - 1));
        // The last two completion triggers have no timer. One checks for players 1 and 7 having no
        // victory units left, the other for player 1 having none of the three wonders.
        Assert.Equal(new[] { "1, LogicalTypeNeededForVictory, ==, 0", "7, LogicalTypeNeededForVictory, ==, 0" }, complete[2].If("PlayerUnitCount"));
        Assert.Equal(new[] { "", "2", "3" }.Select(n => $"1, Mn_Bldg_Wonder{n}, ==, 0"), complete[3].If("PlayerUnitCount"));
        Assert.All(complete.Skip(2), t => Assert.Empty(t.If("Timer")));
    }

    [Fact]
    public void AFourthCycleOfWavesWaitsForItsThirdBreakAsItsSpawnsDo()
    {
        RandomMap.NewMap(new Dictionary<string, string>(), 0);
        // Calls setup directly with four cycles, which no lobby length reaches, to check that
        // cycle 4's waves and techs also wait for a third break.
        new RMScript().UtilsIM_InvasionSetup(1, 4, 7, 3, 0, 4, 60f, 30f, 90f, true, new List<WaveTechSet>());
        MapState map = RandomMap.Map;

        // UtilsIM_InvasionLand lands cycle 4 at start + (wave - 1) intervals + 3 breaks; its techs follow wave 31 by 5 s.
        Assert.Equal(60 + 30 * 30 + 3 * 90, map.T("UtilsIM_INVASION_WAVE_31").Timer());
        Assert.Equal(map.T("UtilsIM_INVASION_WAVE_31").Timer() + 5, map.T("UtilsIM_INVASION_TECH04").Timer());
        // Completion follows the last wave by one interval, here 30 s.
        Assert.Equal(map.T("UtilsIM_INVASION_WAVE_40").Timer() + 30, map.Named("UtilsAH_ATTACK_COMPLETE_").First().Timer());
    }

    [Fact]
    public void WaveBonusesAndMilestonesAwardScaledPoints()
    {
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", "SettingDropDown=2");

        Trigger bonus = map.T("UtilsIM_INVASION_BONUS_5");
        // The wave 5 bonus needs the wave count to be 5, that wave's spawn to be ready and the
        // attack to be unfinished. It also needs player 4 to have no population left.
        Assert.Equal(new[] { "INVASION_WAVECOUNT, ==, 5", "INVASION_WAVE_5_READY, ==, 1", "ATTACK_COMPLETE, ==, 0" }, bonus.If("QuestVarCheck"));
        Assert.Equal(new[] { "4, <, 1" }, bonus.If("PlayerPopulation"));
        Assert.Equal(new[] { "UtilsIM_INVASION_WAVE_5, 70, 0, , -1" }, bonus.Do("CounterAddTimer"));
        Assert.Equal(new[] { "UtilsIM_INVASION_WAVE_5, 250, 1" }, bonus.Do("InvasionCalculateXpTimeBonus"));
        Assert.Equal(new[] { "QuestObjectiveComplete, {61951}, 0.5, 0.25" }, bonus.Do("PopupText"));

        // Milestone triggers are keyed by the last underscore part of their name, so
        // UtilsIM_INVASION_MILESTONE_14 gets key 14. A duplicate name would make ToDictionary
        // throw.
        var milestones = map.Named("UtilsIM_INVASION_MILESTONE_").ToDictionary(t => int.Parse(t.Name.Split('_').Last()));
        Assert.Equal(new[] { 4, 10, 14, 20, 24, 30 }, milestones.Keys);
        Assert.All(milestones.Values, t => Assert.False(t.Active));
        Assert.Equal(new[] { "21000" }, milestones[14].Do("InvasionAwardPoints"));
        Assert.Equal(new[] { "30000" }, milestones[10].Do("InvasionAwardPoints"));
        // Each milestone starts inactive and is fired by the following wave: wave 5 fires
        // milestone 4, wave 11 fires milestone 10, and so on.
        foreach (int wave in new[] { 5, 11, 15, 21, 25 })
            Assert.Equal(new[] { milestones[wave - 1].Id.ToString() }, map.T("UtilsIM_INVASION_WAVE_" + wave).Do("FireEvent"));
        // Milestone 30 has no following wave, so no FireEvent anywhere names it.
        Assert.DoesNotContain(milestones[30].Id.ToString(), map.Do("FireEvent"));
    }

    [Theory]
    [InlineData(2, 60f, "800, 800, 800, 600")]
    [InlineData(4, 30f, "500, 500, 500, 200")]
    public void CycleBonusesComeInTheBreakBeforeEachLaterCycle(int level, float cycleBreak, string grant)
    {
        MapState map = Run("LevelDropDown=" + level, "LengthDropDown=2", "SettingDropDown=2");
        // Level 2 gives an adjusted tier of 5, so the expected awards are 5000 and then 10000
        // points.
        int adjustedTier = 2 + level + 1;

        List<Trigger> grants = map.Named("UtilsCT_GRANT_").Where(t => t.Timer() > 0).ToList();
        float tech2 = WaveTime(11, cycleBreak) + 5, tech3 = WaveTime(21, cycleBreak) + 5;
        // Each grant comes 5 s after the break before a cycle starts. At level 2, tech 2 comes at
        // WaveTime(11, 60) + 5 = 945 s, so players 1 and 7 each get their grant at 945 − 60 + 5 =
        // 890 s.
        Assert.Equal(new[] { (tech2 - cycleBreak + 5, "1, " + grant), (tech2 - cycleBreak + 5, "7, " + grant), (tech3 - cycleBreak + 5, "1, " + grant), (tech3 - cycleBreak + 5, "7, " + grant) },
            grants.Select(t => (t.Timer(), t.Do("GrantResources").Single())));
        // Only player 1's grant awards points. SingleOrDefault turns player 7's empty list into 0.
        Assert.Equal(new[] { adjustedTier * 1000, 0, adjustedTier * 2000, 0 }, grants.Select(t => t.Do("InvasionAwardPoints").Select(int.Parse).SingleOrDefault()));
        Assert.Equal(new[] { "QuestObjectiveComplete, {61954}, 0.5, 0.2" }, grants[2].Do("PopupText"));
        Assert.Equal((tech2, tech3), (map.T("UtilsIM_INVASION_TECH02").Timer(), map.T("UtilsIM_INVASION_TECH03").Timer()));
    }

    [Theory]
    [InlineData(0, 1, "Gr_Inf_Spearman x12,Gr_Spc_Priest x2", "Gr_Inf_Spearman x1,Gr_Inf_Pezhetairoi_C x2")]
    [InlineData(2, 1, "Gr_Inf_Spearman x12,Gr_Inf_Hypaspist x2,Gr_Spc_Priest x4", "Gr_Inf_Spearman x2,Gr_Inf_Pezhetairoi_C x2,Gr_Cav_Hetairoi_C x2")]
    [InlineData(4, 2, "Gr_Inf_Spearman x16,Gr_Inf_Hypaspist x2,Gr_Spc_Priest x6", "Gr_Inf_Pezhetairoi_C x4,Gr_Cav_Hetairoi_C x2")]
    public void WavesLandWithTheTiersCountsAndGroups(int level, int wave10Groups, string wave10Units, string wave7Units)
    {
        MapState map = Run("LevelDropDown=" + level, "LengthDropDown=2", "seed=1");
        // The counter unit is read from wave 5's first group, and the expected strings substitute
        // it for Gr_Inf_Hypaspist.
        string basic = "Gr_Inf_Spearman", counter = map.WaveGroups(5)[0].Units()[0].Split(' ')[0];

        List<Trigger> wave1 = map.WaveGroups(1);
        // Wave 1 lands as eight groups 3 s apart, starting at 180 s, each one spearman. Only the
        // first group sets a quest variable.
        Assert.Equal(new[] { 180f, 183, 186, 189, 192, 195, 198, 201 }, wave1.Select(t => t.Timer()));
        Assert.All(wave1, t => Assert.Equal(new[] { basic + " x1" }, t.Units()));
        Assert.All(wave1.Skip(1), t => Assert.Empty(t.Do("QuestVarSet")));
        Assert.Equal(8, map.WaveGroups(11).Count);
        // Levels above 2 raise wave 4's basic count from 8 to 10.
        Assert.Equal(new[] { basic + (level > 2 ? " x10" : " x8"), counter + " x4", "Gr_Spc_Priest x2" }, map.WaveGroups(4).Single().Units());
        Assert.Equal(wave10Groups, map.WaveGroups(10).Count);
        Assert.Equal(wave10Units.Replace("Gr_Inf_Hypaspist", counter).Split(','), map.WaveGroups(10)[0].Units());
        // A count of 0 leaves the unit out: the power unit at tier 1, the basic unit at tier 5.
        Assert.Equal(wave7Units.Split(','), map.WaveGroups(7)[0].Units());
    }

    [Fact]
    public void ExtraSpawnsJoinTheirWavesWithTheTiersCounts()
    {
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", "seed=1");
        string A = map.Loc("Quest_Area_A"), B = map.Loc("Quest_Area_B"), E = map.Loc("Quest_Area_E");
        string[] general = { A, map.Loc("Quest_Area_C"), map.Loc("Quest_Area_D") };
        // Selects spawns with exactly one unit entry of this unit, as (time, entry, deploy
        // location) in recorded order. The trailing space keeps a unit name from matching a longer
        // name.
        IEnumerable<(float, string, string)> Spawned(string unit) =>
            map.Spawns().Where(t => t.Units().Count == 1 && t.Units()[0].StartsWith(unit + " ")).Select(t => (t.Timer(), t.Units()[0], t.DeployLoc()));

        Assert.Equal(new[] { (WaveTime(11, 60) + 5, "Gr_Spc_Priest x12", A), (WaveTime(21, 60) + 5, "Gr_Spc_Priest x18", A) }, Spawned("Gr_Spc_Priest"));
        Assert.Equal(new[] { (WaveTime(5, 60), "Eg_Inf_NomadInf_C x5", A) }, Spawned("Eg_Inf_NomadInf_C"));
        // Only ballistas near wave 17 are checked: one spawns 5 s before it lands and one as it
        // lands, both at B.
        Assert.Equal(new[] { (WaveTime(17, 60) - 5, "Gr_Sie_Ballista x1", B), (WaveTime(17, 60), "Gr_Sie_Ballista x1", B) }, Spawned("Gr_Sie_Ballista").Where(s => s.Item1 >= WaveTime(17, 60) - 5 && s.Item1 <= WaveTime(17, 60)));
        // Each tuple is (wave, seconds after it, count). For example, (14, 10, 9) expects 9
        // chieftains at WaveTime(14, 60) + 10 = 180 + 13×70 + 60 + 10 = 1160 s. The list follows
        // recorded order, not time.
        Assert.Equal(new[] { (4, 10, 3), (14, 10, 9), (24, 10, 9), (24, 13, 9), (10, 10, 3), (20, 10, 3), (30, 10, 3) }.Select(c => (WaveTime(c.Item1, 60) + c.Item2, "Npc_SP_Chieftan x" + c.Item3, A)),
            Spawned("Npc_SP_Chieftan"));
        // Expects three groups of 24 spearmen between 10 and 30 s after wave 22, each deployed at
        // A, C or D and routed straight to E.
        var reinforcements = map.Spawns().Where(t => t.Timer() >= WaveTime(22, 60) + 10 && t.Timer() <= WaveTime(22, 60) + 30 && t.Units().Single() == "Gr_Inf_Spearman x24").ToList();
        Assert.Equal(3, reinforcements.Count);
        Assert.All(reinforcements, t => Assert.Contains(t.DeployLoc(), general));
        Assert.All(reinforcements, t => Assert.Equal(new[] { E }, map.Route(t)));
    }
}
