/*
 * Checks what the script sets up for the human side, players 1 and 7, and for the enemy, whose
 * slot is 2 + level (4 at level 2, 5 at level 3). Each test runs the map with lobby settings and
 * reads the arguments of named triggers' effects and conditions as comma-joined strings. Each
 * expected string lists the player, the unit or tech, and the values in the order the effect takes
 * them. Seeds fix the enemy's random rolls, and the level decides the tier, the enemy slot and the
 * tuning.
 */
using static MapRun;

/// <summary>The players' start (resources, buildings, techs by civ) and the enemy's units, tuning, techs and DPS steps.</summary>
public class PlayerAndEnemyTests
{
    const string Infantry = "seed=1", Cavalry = "seed=5"; // the seeds' first roll, the core unit type

    [Theory]
    [InlineData("LevelDropDown=0", "300, 300, 300, 100")]
    [InlineData("LevelDropDown=1", "100, 100, 100, -200")]
    [InlineData("LevelDropDown=2", "100, 100, 100, -350")]
    [InlineData("LevelDropDown=3", "0, 0, 0, -400")]
    [InlineData("LevelDropDown=4", "-100, -100, -100, -500")]
    [InlineData("LevelDropDown=4,IsDEMO=true", "300, 300, 300, 100")]
    public void PlayersStartWithTheTiersResources(string lobby, string grant)
    {
        // A lobby string can hold several settings separated by commas. In the demo case the level
        // 4 penalty is replaced by the level 0 grant. Only grant triggers with timer 0 are
        // checked, one row for player 1 and one for player 7.
        MapState map = Run(lobby.Split(','));

        Assert.Equal(new[] { "1, " + grant, "7, " + grant }, map.Named("UtilsCT_GRANT_").Where(t => t.Timer() == 0).SelectMany(t => t.Do("GrantResources")));
    }

    [Theory]
    [InlineData("Greek", "Gr", "74 0 1 2", "")]
    [InlineData("Egyptian", "Eg", "113 110 111 112", "442 443 444")]
    [InlineData("Minoan", "Mn", "780 773 774 775", "")]
    public void AHumanOfEachCivGetsItsTechsBuildingsAndPalintononCheck(string civ, string prefix, string active, string denied)
    {
        MapState map = Run("PlayerCiv1=" + civ);

        // Player 1's unlock trigger is found by its first SetTechStatus row. Active techs get
        // status 2, and the Egyptian denied techs follow with status 0.
        Trigger unlock = map.Named("UtilsCH_TECH_UNLOCK_").Single(t => t.Do("SetTechStatus")[0].StartsWith("1, "));
        Assert.Equal(active.Split(' ').Select(t => $"1, {t}, 2").Concat(denied.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => $"1, {t}, 0")),
            unlock.Do("SetTechStatus"));
        // Player 1's towers and walls from other civs are replaced with the same unit under the
        // human's prefix. For Egyptian, Gr_Bldg_GuardTower becomes Eg_Bldg_GuardTower. The civ's
        // own wall is skipped.
        Assert.Equal(new[] { "Gr_Bldg_GuardTower", "Gr_Bldg_Wall", "Eg_Bldg_Wall", "Mn_Bldg_Wall" }.Where(u => !u.StartsWith(prefix + "_")).Select(u => $"1, {u}, {prefix}{u[2..]}"),
            map.Do("ReplaceUnit"));
        List<string> checks = map.Named("UtilsCT_HEALTH_").SelectMany(t => t.If("PlayerUnitCount")).ToList();
        // The health checks count player 1's own civ palintonon at 10, 20 and 30. In every case
        // here, player 7 is checked for the Greek one.
        Assert.Equal(new[] { 10, 20, 30 }.Select(n => $"1, {prefix}_Sie_Palintonon, >=, {n}").Concat(new[] { 10, 20, 30 }.Select(n => $"7, Gr_Sie_Palintonon, >=, {n}")), checks);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DocksOfEveryCivAreForbiddenOnlyOnLandMaps(bool naval)
    {
        MapState map = Run("IsNAVAL=" + naval);

        // On a land map, three civs' docks for each of players 1 and 7 make six ForbidUnit rows. A
        // naval map has none.
        var docks = from p in new[] { 1, 7 } from civ in new[] { "Gr", "Eg", "Mn" } select $"{p}, {civ}_Bldg_Dock";
        Assert.Equal(naval ? Enumerable.Empty<string>() : docks, map.Do("ForbidUnit"));
    }

    [Fact]
    public void OnlyTheHumansWondersBuildSlowerAndTheAllyGetsItsWallTechs()
    {
        MapState map = Run();

        // Only player 1 gets BuildTime changes, on the three Minoan wonders. Player 8's two wall
        // techs go active at timer 0.
        Assert.Equal(new[] { "", "2", "3" }.Select(n => $"1, Mn_Bldg_Wonder{n}, BuildTime, 555"), map.Do("ModifyUnitStat").Where(s => s.Contains("BuildTime")));
        Trigger ally = map.T("ALLY_SET_WALLTECH");
        Assert.Equal(0f, ally.Timer());
        Assert.Equal(new[] { "8, TechArmorWall1, 2", "8, TechArmorWall2, 2" }, ally.Do("SetTechStatus"));
    }

    /// <summary>
    /// Returns the class segment of a unit name, for example Gr_Inf_Spearman gives Inf. This lets
    /// the core and counter rolls be compared by class.
    /// </summary>
    static string Class(string unit) => unit.Split('_')[1];

    [Fact]
    public void EnemyRollsFollowTheirRulesAndTheirTuning()
    {
        var cores = new HashSet<string>();
        // Runs 24 seeds at level 3 (enemy player 5) and reads four rolls from fixed places: the
        // core is the first unit of wave 1, the counter the first unit of wave 5, the power the
        // last unit of wave 7 and the special the last unit of wave 9.
        for (int seed = 0; seed < 24; seed++)
        {
            MapState map = Run("LevelDropDown=3", "seed=" + seed);
            string core = map.WaveGroups(1)[0].Units()[0].Split(' ')[0];
            string counter = map.WaveGroups(5)[0].Units()[0].Split(' ')[0];
            string power = map.WaveGroups(7)[0].Units().Last().Split(' ')[0];
            string special = map.WaveGroups(9)[0].Units().Last().Split(' ')[0];
            List<string> stats = map.Do("ModifyUnitStat");
            cores.Add(core);

            // These tuning rows must hold for every seed. The blocks below check rows that depend
            // on which core was rolled.
            Assert.Contains("5, Gr_Cav_Sarissophoroi, RangedDPS, 0, -0.4, -1.2, -0.4", stats);
            Assert.Contains("5, Gr_Cav_Hippikon, Health, -200, 0", stats);
            Assert.NotEqual(Class(core), Class(counter));
            Assert.Contains(core, new[] { "Gr_Inf_Spearman", "Gr_Cav_Sarissophoroi", "Gr_Arc_Toxotai" });
            if (core == "Gr_Inf_Spearman")
            {
                Assert.Contains("5, Gr_Inf_Pezhetairoi_C, Health, 200, 0", stats);
                Assert.Contains(special, new[] { "Gr_Cav_Hippikon", "Gr_Arc_Gastrophes", "Gr_Inf_Phalanx_C", "Eg_Cav_NomadCav_C" });
            }
            if (core == "Gr_Cav_Sarissophoroi")
                Assert.Contains(power, new[] { "Gr_Inf_Somatophylaz_C", "Gr_Cav_Hetairoi_C" });
            if (core == "Gr_Arc_Toxotai")
                Assert.Contains("5, Gr_Arc_Toxotai, RangedDPS, 0.2, 0, 0, 0", stats);
            Assert.Contains(power switch
            {
                "Gr_Inf_Somatophylaz_C" => "5, Gr_Inf_Somatophylaz_C, Health, 1200, 0",
                "Gr_Cav_Hetairoi_C" => "5, Gr_Cav_Hetairoi_C, Health, 800, 0",
                "Eg_Cav_EliteElephant_C" => "5, Eg_Cav_EliteElephant_C, Health, 800, 0",
                _ => "5, Eg_Cav_WarElephant, Health, 400, 0",
            }, stats);
            // The power unit and the ballista must each carry the +300 health row exactly twice.
            foreach (string unit in new[] { power, "Gr_Sie_Ballista" })
                Assert.Equal(2, stats.Count(s => s == $"5, {unit}, Health, 300, 0"));
            Assert.Contains(special, new[] { "Gr_Inf_Hoplite", "Gr_Cav_Hippikon", "Gr_Arc_Gastrophes", "Gr_Inf_Phalanx_C", "Eg_Cav_NomadCav_C", "Eg_Inf_NomadInf_C", "Eg_Arc_NomadArc_C", "Eg_Inf_Khopesh_C" });
            foreach (string unit in new[] { "Gr_Inf_Phalanx_C", "Eg_Cav_NomadCav_C", "Eg_Inf_NomadInf_C", "Eg_Arc_NomadArc_C", "Eg_Inf_Khopesh_C" })
                Assert.Contains($"5, {unit}, Health, 400, 0", stats);
        }
        // All three cores appear across these seeds, so each core-dependent branch runs at least
        // once.
        Assert.Equal(3, cores.Count);
    }

    [Theory]
    [InlineData(Infantry, "TechConversionResist1 GrStar_SiegHp1 GreekTechSpearman1", "TechInfAttack1 TechInfAttack2 GreekTechSpearman2 GreekTechHypaspist2", "")]
    [InlineData(Cavalry, "TechConversionResist1 GrStar_SiegHp1", "TechCavAttack1 TechCavAttack2", "GreekTechSarissophoroi2")]
    public void EnemyTechsGoActiveByTierAndCycle(string seed, string cycle1, string cycle2, string cycle3)
    {
        // Level 2 with length 2 gives enemy player 4 and three cycles, so TECH01 to TECH03 exist
        // and TECH04 does not.
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", seed);

        string[] cycles = { cycle1, cycle2, cycle3 };
        for (int c = 1; c <= 3; c++)
        {
            Trigger tech = map.T("UtilsIM_INVASION_TECH0" + c);
            Assert.Equal(cycles[c - 1].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(t => $"4, {t}, 2"), tech.Do("SetTechStatus"));
            // TECH01 has no condition. Cycle c waits for 180 + (c - 1) × (60 + 700) + 5, so cycle
            // 3 waits for 180 + 1520 + 5 = 1705.
            Assert.Equal(c == 1 ? Enumerable.Empty<float>() : new[] { 180 + (c - 1) * (60 + 700) + 5f }, tech.Conditions.Select(x => (float)x.Args[0]));
        }
        Assert.Null(map.FindTrigger("UtilsIM_INVASION_TECH04"));
    }

    [Fact]
    public void EveryUnitTheEnemyFieldsHasItsPopulationCostForced()
    {
        MapState map = Run("LevelDropDown=2", "LengthDropDown=2", "IsNAVAL=true");

        List<string> forced = map.Named("UtilsCT_POPCOST_").Single().Do("ForcePopCost");
        // The unit is the third field of each ArmyDeploy row. Every deployed unit except the
        // catapult trireme must be among the 31 forced rows for player 4.
        IEnumerable<string> fielded = map.Do("ArmyDeploy").Select(d => d.Split(", ")[2]).Distinct();
        Assert.Equal(31, forced.Count);
        Assert.All(fielded.Where(u => u != "Gr_Shp_CatTrireme"), unit => Assert.Contains("4, " + unit, forced));
    }

    [Theory]
    [InlineData(0, "30 40 50 60 70 120 150 170", "0.05 0.05 0.05 0.05 0.1 0.1 0.1 0.2")]
    [InlineData(1, "30 40 50 60 70 120 150 170", "0.05 0.05 0.05 0.05 0.1 0.1 0.1 0.2")]
    [InlineData(2, "30 40 50 120 150 170", "0.1 0.1 0.1 0.1 0.1 0.2")]
    [InlineData(3, "80 90 100 110 120 130 140 150 160 170", "0.1 0.1 0.1 0.05 0.05 0.05 0.05 0.1 0.1 0.2")]
    public void EnemyDPSStepsFollowEachPlayersPopulation(int level, string thresholds, string steps)
    {
        MapState map = Run("LevelDropDown=" + level);
        // Levels 0 and 1 share thresholds and steps. Level 2 has fewer, and level 3 starts at 80.
        int enemy = 2 + level;

        // Infantry (first unit the spearman) then archers (first the sarissophoroi), each for player 1 then player 7.
        var expected = from list in new[] { "Gr_Inf_Spearman, MeleeDPS", "Gr_Cav_Sarissophoroi, RangedDPS" }
                       from player in new[] { 1, 7 }
                       from step in thresholds.Split(' ').Zip(steps.Split(' '), (population, amount) => (population, amount))
                       select ($"{player}, >=, {step.population}", $"{enemy}, {list}, {step.amount}, {step.amount}, {step.amount}, {step.amount}");
        List<Trigger> on = map.Named("UtilsCT_DPS_POP_ON_").ToList();
        Assert.Equal(expected, on.Select(t => (t.If("PlayerPopulation").Single(), t.Do("ModifyUnitStat")[0])));
        foreach (Trigger t in on)
        {
            // Each ON trigger fires an inactive OFF trigger that checks the same population with <
            // and undoes the step, turning 0.05 into -0.05. The OFF trigger then fires the ON
            // trigger again, so the pair toggles.
            Trigger off = map.Triggers[int.Parse(t.Do("FireEvent").Single())];
            Assert.False(off.Active);
            Assert.Equal(t.If("PlayerPopulation").Single().Replace(">=", "<"), off.If("PlayerPopulation").Single());
            Assert.Equal(t.Do("ModifyUnitStat").Select(s => s.Replace(", 0.", ", -0.")), off.Do("ModifyUnitStat"));
            Assert.Equal(new[] { t.Id.ToString() }, off.Do("FireEvent"));
        }
        // Below level 3, the spearman's melee DPS and the ballista's ranged DPS also get a flat
        // -0.3 on all four fields.
        bool flatCut = level < 3;
        Assert.Equal(flatCut, map.Do("ModifyUnitStat").Contains($"{enemy}, Gr_Inf_Spearman, MeleeDPS, -0.3, -0.3, -0.3, -0.3"));
        Assert.Equal(flatCut, map.Do("ModifyUnitStat").Contains($"{enemy}, Gr_Sie_Ballista, RangedDPS, -0.3, -0.3, -0.3, -0.3"));
    }
}
