/*
 * Sets up the players and the enemy for a random-map scenario that scales with m_Tier (1 to 5),
 * with m_IsDEMO forcing fixed choices. SetupPlayers gives the human and coop players starting
 * resources, tech unlocks and build limits. The SetEnemy* methods adjust enemy unit stats and roll
 * which units fill the m_BasicUnitCycle, m_AdvancedUnit, m_CounterUnit, m_PowerUnit and
 * m_SpecialUnit fields. SetEnemyCoreUnits sets the m_IsINF, m_IsCAV and m_IsARC flags, and
 * SetEnemyPowerUnit, SetEnemySpecialUnit and SetEnemyTech read those flags, so the core-unit roll
 * must run before them. SetEnemyRoster passes a fixed list of unit names to
 * UtilsCT_ForcePlayerPopCosts for the enemy.
 */
using System.Collections.Generic;


public partial class RMScript : RandomMap
{
    /// <summary>
    /// Activates both armor-wall techs for the ally player in one UtilsCT_SetTechActive call, under
    /// the label "ALLY_SET_WALLTECH".
    /// </summary>
    void SetupAlly()
    {
        List<string> wallTechs = new List<string>();
        wallTechs.Add("TechArmorWall1");
        wallTechs.Add("TechArmorWall2");
        UtilsCT_SetTechActive(wallTechs, m_AllyPlayerID, "ALLY_SET_WALLTECH", 0.0f);
    }

    /// <summary>
    /// Chooses one resource amount and one pop amount from the tier, then grants the same pair to
    /// the human and the coop player. It also slows wonder building for the human, unlocks techs
    /// for both players, and forbids docks on maps that are not naval.
    /// </summary>
    void SetupPlayers()
    {
        RandomMap.Info("----------------------------------------------------------------");
        RandomMap.Info("SetupPlayers");

        float costMod = 0.0f;
        float popMod = 0.0f;

        // The non-short-circuit | still gives an ordinary logical OR on these bools, so demo mode
        // takes the tier-1 amounts whatever m_Tier holds. A tier outside 1 to 5 matches no branch
        // and leaves both amounts at 0.
        if (m_Tier == 1 | m_IsDEMO)
        {
            costMod = 300.0f;
            popMod = 100.0f;

            RandomMap.Info(" 1 [" + costMod + "][" + popMod + "]");
        }
        else if (m_Tier == 2)
        {
            costMod = 100.0f;
            popMod = -200.0f;

            RandomMap.Info(" 2 [" + costMod + "][" + popMod + "]");
        }
        else if (m_Tier == 3)
        {
            costMod = 100.0f;
            popMod = -350.0f;

            RandomMap.Info(" 3 [" + costMod + "][" + popMod + "]");
        }
        else if (m_Tier == 4)
        {
            // Tier 4 leaves costMod at its starting 0, so only the pop amount changes.
            popMod = -400.0f;

            RandomMap.Info(" 4 [" + costMod + "][" + popMod + "]");
        }
        else if (m_Tier == 5)
        {
            costMod = -100.0f;
            popMod = -500.0f;

            RandomMap.Info(" 5 [" + costMod + "][" + popMod + "]");
        }

        RandomMap.Info("----------------------------------------------------------------");

        // costMod goes into each of the three resource arguments and popMod into the fourth. For
        // example, tier 3 grants +100, +100, +100 and -350.
        UtilsCT_GrantResources(m_HumanPlayerID, costMod, costMod, costMod, popMod, 0.0f);
        UtilsCT_GrantResources(m_CoopPlayerID, costMod, costMod, costMod, popMod, 0.0f);

        List<string> wonderUnits = new List<string>();
        wonderUnits.Add("Mn_Bldg_Wonder");
        wonderUnits.Add("Mn_Bldg_Wonder2");
        wonderUnits.Add("Mn_Bldg_Wonder3");

        // Only the human player gets the changed build time for the three wonder buildings; the
        // coop player keeps the default.
        UtilsCT_ModifyUnitBuildTime(m_HumanPlayerID, wonderUnits, 555.0f);

        UtilsCH_FullTechUnlock(m_HumanPlayerID, 4, false);
        UtilsCH_FullTechUnlock(m_CoopPlayerID, 4, false);

        // The dock ban uses a name suffix, so it hits every unit type whose name ends in
        // "Bldg_Dock" for both players.
        if (m_IsNAVAL == false)
        {
            UtilsCH_ForbidUnitTypeBySuffix(m_HumanPlayerID, "Bldg_Dock");
            UtilsCH_ForbidUnitTypeBySuffix(m_CoopPlayerID, "Bldg_Dock");
        }
    }

    /// <summary>
    /// Weakens the enemy's three Greek cavalry units before the roll, so these ranged, melee and
    /// health changes apply whichever core type is chosen. It then rolls the core type, sets
    /// exactly one of the three type flags, fills the three cycle units and the advanced unit, and
    /// picks a counter unit.
    /// </summary>
    void SetEnemyCoreUnits()
    {
        UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Cav_Sarissophoroi", 0.0f, -0.4f, -1.2f, -0.4f);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyPlayerID, "Gr_Cav_Podromos", 0.0f, -0.4f, -0.4f, -0.8f);
        UtilsCT_ModifyUnitMeleeDPS(m_EnemyPlayerID, "Gr_Cav_Hippikon", 0.0f, -0.4f, -0.4f, -0.4f);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Cav_Sarissophoroi", -100.0f, 0.0f);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Cav_Podromos", -100.0f, 0.0f);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Cav_Hippikon", -200.0f, 0.0f);

        // Demo mode always takes the infantry branch. If the roll ever returned a value other than
        // 1, 2 or 3, no branch would run and the flags and unit fields would keep their earlier
        // values.
        int coreUnitType = (m_IsDEMO) ? 1 : RandomMap.RandInt(1, 3);

        if (coreUnitType == 1) // INF
        {
            m_IsINF = true;
            m_IsCAV = false;
            m_IsARC = false;

            m_BasicUnitCycle01 = "Gr_Inf_Spearman";
            m_BasicUnitCycle02 = "Gr_Inf_Hypaspist";
            m_BasicUnitCycle03 = "Gr_Inf_Hoplite";

            m_AdvancedUnit = "Gr_Inf_Pezhetairoi_C";

            if (m_Tier > 3)
            {
                // The Pezhetairoi health bonus grows by 200 per tier above 3: tier 4 gives 200 and
                // tier 5 gives 400.
                float buffHealth = 200.0f * (m_Tier - 3);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Inf_Pezhetairoi_C", buffHealth, 0.0f);
            }

            // A roll from RandInt(1, 100) compared against 50 picks one of two counter units. Each
            // branch's counter is drawn from the other two classes.
            if (RandomMap.RandInt(1, 100) > 50)
            {
                m_CounterUnit = "Gr_Cav_Podromos";
            }
            else
            {
                m_CounterUnit = "Gr_Arc_Peltast";
            }

        }
        else if (coreUnitType == 2) // CAV
        {
            m_IsINF = false;
            m_IsCAV = true;
            m_IsARC = false;

            m_BasicUnitCycle01 = "Gr_Cav_Sarissophoroi";
            m_BasicUnitCycle02 = "Gr_Cav_Podromos";
            m_BasicUnitCycle03 = "Gr_Cav_Hippikon";

            m_AdvancedUnit = "Gr_Cav_Hippikon";

            // At tier 1 the third cycle slot repeats Podromos, so the cycle holds only two
            // distinct units.
            if (m_Tier == 1)
            {
                m_BasicUnitCycle03 = "Gr_Cav_Podromos";
            }

            if (RandomMap.RandInt(1, 100) > 50)
            {
                m_CounterUnit = "Gr_Inf_Hypaspist";
            }
            else
            {
                m_CounterUnit = "Gr_Arc_Peltast";
            }
        }
        else if (coreUnitType == 3) // ARC
        {
            m_IsINF = false;
            m_IsCAV = false;
            m_IsARC = true;

            m_BasicUnitCycle01 = "Gr_Arc_Toxotai";
            m_BasicUnitCycle02 = "Gr_Arc_Peltast";
            m_BasicUnitCycle03 = "Gr_Arc_Gastrophes";

            m_AdvancedUnit = "Eg_Arc_ChariotArcher";

            // The three archer tiers are tiers 1–2, tier 3 and tiers 4–5. Lower tiers get larger
            // cuts to the second DPS argument; for example, Toxotai go from -0.5 to -0.2 to 0.0.
            // Toxotai health rises by 50, 60 and then 80.
            if(m_Tier < 3) {
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Toxotai", 0.1f, -0.5f, -0.1f, -0.1f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Peltast", 0.1f, -0.5f, -0.1f, -0.1f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Eg_Arc_ChariotArcher", -0.1f, -0.3f, -0.3f, -0.3f);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Arc_Toxotai", 50.0f, 0.0f);
            } else if(m_Tier < 4) {
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Toxotai", 0.1f, -0.2f, 0.0f, -0.1f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Peltast", 0.1f, -0.2f, 0.0f, -0.1f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Eg_Arc_ChariotArcher", 0.0f, -0.1f, -0.1f, -0.1f);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Arc_Toxotai", 60.0f, 0.0f);
            } else {
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Toxotai", 0.2f, 0.0f, 0.0f, 0.0f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Gr_Arc_Peltast", 0.2f, 0.0f, 0.0f, 0.0f);
                UtilsCT_ModifyUnitRangedDPS(m_EnemyPlayerID, "Eg_Arc_ChariotArcher", 0.1f, 0.0f, 0.0f, 0.0f);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Arc_Toxotai", 80.0f, 0.0f);
            }

            // As with cavalry, tier 1 repeats Peltast in the third cycle slot.
            if (m_Tier == 1)
            {
                m_BasicUnitCycle03 = "Gr_Arc_Peltast";
            }

            if (RandomMap.RandInt(1, 100) > 50)
            {
                m_CounterUnit = "Gr_Inf_Hypaspist";
            }
            else
            {
                m_CounterUnit = "Gr_Cav_Podromos";
            }
        }
    }

    /// <summary>
    /// Picks the enemy power unit, its count and its health changes. Demo mode keeps the War
    /// Elephant default (type 4). A cavalry core rolls only 1–2, so elephants are possible only for
    /// infantry and archer cores.
    /// </summary>
    void SetEnemyPowerUnit()
    {
        m_PowerUnit = "Eg_Cav_WarElephant";
        int powerUnitType = 4;
        if (m_IsDEMO == false)
        {
            if (m_IsCAV)
            {
                powerUnitType = RandomMap.RandInt(1, 2);
            }
            else
            {
                powerUnitType = RandomMap.RandInt(1, 4);
            }
        }

        // Only type 1, and type 2 above tier 2, assign m_PowerUnitCount. In every other case the
        // field keeps whatever value it held before this method ran.
        if (powerUnitType == 1)
        {
            m_PowerUnit = "Gr_Inf_Somatophylaz_C";

            m_PowerUnitCount = 2;
            if (m_Tier > 1)
            {
                m_PowerUnitCount = 3;
            }

            // The Somatophylaz bonus is 400 per tier above 1: tier 1 gives 0 and tier 5 gives
            // 1600.
            float calcHealthBuff = 400.0f * (m_Tier - 1);
            UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Inf_Somatophylaz_C", calcHealthBuff, 0.0f);
            UtilsCT_ModifyUnitSpeed(m_EnemyPlayerID, "Gr_Inf_Somatophylaz_C", 2.0f);
        }
        else if (powerUnitType == 2)
        {
            m_PowerUnit = "Gr_Cav_Hetairoi_C";

            if (m_Tier > 2)
            {
                m_PowerUnitCount = 2;
            }
            if (m_Tier > 3)
            {
                // Above tier 3 the Hetairoi bonus is 400 per tier above 2: tier 4 gives 800 and
                // tier 5 gives 1200.
                float calcHealthBuff = 400.0f * (m_Tier - 2);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Gr_Cav_Hetairoi_C", calcHealthBuff, 0.0f);
            }
        }
        else if (powerUnitType == 3 && m_Tier > 2)
        {
            m_PowerUnit = "Eg_Cav_EliteElephant_C";
            if (m_Tier > 3)
            {
                float calcHealthBuff = 400.0f * (m_Tier - 2);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Eg_Cav_EliteElephant_C", calcHealthBuff, 0.0f);
            }
        }
        else
        {
            // This branch covers a roll of 4 and a blocked roll of 3. Tier 1 takes 500 health off
            // the War Elephant, tiers 2–3 leave it unchanged, and tiers 4 and 5 add 400 and 800.
            if (m_Tier == 1)
            {
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Eg_Cav_WarElephant", -500.0f, 0.0f);
            }
            else if (m_Tier > 3)
            {
                float calcHealthBuff = 400.0f * (m_Tier - 3);
                UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, "Eg_Cav_WarElephant", calcHealthBuff, 0.0f);
            }
        }

        // The chosen power unit and the enemy Ballista get health bonuses tied to how many of its
        // civ's palintonon unit each of the human and coop players has. The three calls per player
        // use thresholds of 10, 20 and 30 and amounts of 300, 600 and 600, so all three together
        // add 1500.
        List<string> unitsBuffedVsPalintonons = new List<string>();
        unitsBuffedVsPalintonons.Add(m_PowerUnit);
        unitsBuffedVsPalintonons.Add("Gr_Sie_Ballista");

        string humanPalintonon = UtilsCH_GetCivPalintonon(m_HumanPlayerID);
        // This list is built after the branches above, so it names the final m_PowerUnit.
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 300.0f, 0.0f, m_HumanPlayerID, humanPalintonon, ">=", 10);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 600.0f, 0.0f, m_HumanPlayerID, humanPalintonon, ">=", 20);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 600.0f, 0.0f, m_HumanPlayerID, humanPalintonon, ">=", 30);

        string coopPalintonon = UtilsCH_GetCivPalintonon(m_CoopPlayerID);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 300.0f, 0.0f, m_CoopPlayerID, coopPalintonon, ">=", 10);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 600.0f, 0.0f, m_CoopPlayerID, coopPalintonon, ">=", 20);
        UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, unitsBuffedVsPalintonons, 600.0f, 0.0f, m_CoopPlayerID, coopPalintonon, ">=", 30);
        
    }

    /// <summary>
    /// Picks the special unit. Demo mode keeps the Hoplite default (type 1). An infantry core rolls
    /// from 2, and any other core rolls 1–8; a roll of 1 has no branch and keeps the Hoplite.
    /// </summary>
    void SetEnemySpecialUnit()
    {
        m_SpecialUnit = "Gr_Inf_Hoplite";
        int specialUnitType = 1;
        if (m_IsDEMO == false)
        {
            if (m_IsINF)
            {
                specialUnitType = RandomMap.RandInt(2, 5);
            }
            else
            {
                specialUnitType = RandomMap.RandInt(1, 8);
            }
        }

        if (specialUnitType == 2)
        {
            m_SpecialUnit = "Gr_Cav_Hippikon";
        }
        else if (specialUnitType == 3)
        {
            m_SpecialUnit = "Gr_Arc_Gastrophes";
        }
        else if (specialUnitType == 4)
        {
            m_SpecialUnit = "Gr_Inf_Phalanx_C";
        }
        else if (specialUnitType == 5)
        {
            m_SpecialUnit = "Eg_Cav_NomadCav_C";
        }
        else if (specialUnitType == 6)
        {
            m_SpecialUnit = "Eg_Inf_NomadInf_C";
        }
        else if (specialUnitType == 7)
        {
            m_SpecialUnit = "Eg_Arc_NomadArc_C";
        }
        else if (specialUnitType == 8)
        {
            m_SpecialUnit = "Eg_Inf_Khopesh_C";
        }


        // Above tier 2 the five named special units get 100 health per tier: tier 3 gives 300 and
        // tier 5 gives 500. All five get the bonus whichever special unit was picked, and the
        // Hoplite, Hippikon and Gastrophes choices get none.
        if (m_Tier > 2)
        {
            List<string> specialUnitsToBuff = new List<string>();
            specialUnitsToBuff.Add("Gr_Inf_Phalanx_C");
            specialUnitsToBuff.Add("Eg_Cav_NomadCav_C");
            specialUnitsToBuff.Add("Eg_Inf_NomadInf_C");
            specialUnitsToBuff.Add("Eg_Arc_NomadArc_C");
            specialUnitsToBuff.Add("Eg_Inf_Khopesh_C");

            float calcHealthBuff = 100.0f * m_Tier;
            UtilsCT_ModifyUnitHealth(m_EnemyPlayerID, specialUnitsToBuff, calcHealthBuff, 0.0f);
        }
    }

    /// <summary>
    /// Appends WaveTechSet entries, each holding two integers and a tech name, to m_EnemyTechList.
    /// Six entries are added for every core type, and the rest depend on the flag set by
    /// SetEnemyCoreUnits. The list is only appended to, so calling this method twice duplicates
    /// every entry.
    /// </summary>
    void SetEnemyTech()
    {
        m_EnemyTechList.Add(new WaveTechSet(2, 1, "TechConversionResist1"));
        m_EnemyTechList.Add(new WaveTechSet(3, 1, "GrStar_SiegHp1"));
        m_EnemyTechList.Add(new WaveTechSet(4, 1, "GreekTechRam3"));
        m_EnemyTechList.Add(new WaveTechSet(5, 1, "GreekTechRamS"));
        m_EnemyTechList.Add(new WaveTechSet(5, 3, "GrStar_SiegSpeed1"));
        m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechBallistaS"));

        // The flags are tested in the order INF, ARC, CAV, and only the first flag that is set
        // adds its entries. If SetEnemyCoreUnits has not run, only the six shared entries are
        // added.
        if (m_IsINF)
        {
            m_EnemyTechList.Add(new WaveTechSet(2, 2, "TechInfAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "TechInfAttack2"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "TechInfAttack3"));

            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_InfAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_InfHp1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_InfSpeed1"));

            m_EnemyTechList.Add(new WaveTechSet(3, 1, "GreekTechSpearman1"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "GreekTechSpearman2"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "GreekTechSpearman3"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "GreekTechHypaspist2"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "GreekTechHypaspist3"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GreekTechHoplite3"));

            m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechSpearmanS"));
            m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechHypaspistS"));
            m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechHopliteS"));

        }
        else if (m_IsARC)
        {
            m_EnemyTechList.Add(new WaveTechSet(2, 2, "TechArchAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "TechArchAttack2"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "TechArchAttack3"));

            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_ArcAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_ArcHp1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_ArcSpeed1"));

            m_EnemyTechList.Add(new WaveTechSet(3, 1, "GreekTechToxotai2"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "GreekTechToxotai3"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "GreekTechPeltast3"));
            
            m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechToxotaiS"));
            m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechPeltastS"));
            m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechGastrophesS"));
            m_EnemyTechList.Add(new WaveTechSet(5, 3, "EgyptTechChariotArcherS"));
        }
        else if (m_IsCAV)
        {
            m_EnemyTechList.Add(new WaveTechSet(2, 2, "TechCavAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(3, 2, "TechCavAttack2"));
            m_EnemyTechList.Add(new WaveTechSet(4, 2, "TechCavAttack3"));

            m_EnemyTechList.Add(new WaveTechSet(4, 2, "GrStar_CavAttack1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_CavHp1"));
            m_EnemyTechList.Add(new WaveTechSet(4, 3, "GrStar_CavSpeed1"));

            // Only the cavalry set changes with tier. Tier 5 adds six entries, all with a first
            // value of 5; tier 4 adds three with a first value of 4; and tiers 1 to 3 add just one
            // Sarissophoroi entry.
            if (m_Tier > 4)
            {
                m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechPodromos3"));
                m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechSarissophoroi2"));
                m_EnemyTechList.Add(new WaveTechSet(5, 2, "GreekTechSarissophoroi3"));

                m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechSarissophoroiS"));
                m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechPodromosS"));
                m_EnemyTechList.Add(new WaveTechSet(5, 3, "GreekTechHippikonS"));
            }
            else if (m_Tier > 3)
            {
                m_EnemyTechList.Add(new WaveTechSet(4, 2, "GreekTechPodromos3"));
                m_EnemyTechList.Add(new WaveTechSet(4, 2, "GreekTechSarissophoroi2"));
                m_EnemyTechList.Add(new WaveTechSet(4, 3, "GreekTechSarissophoroi3"));
            }
            else
            {
                m_EnemyTechList.Add(new WaveTechSet(3, 3, "GreekTechSarissophoroi2"));
            }

        }
    }

    /// <summary>
    /// The list covers every unit name the other methods here can store in the cycle, advanced,
    /// counter, power and special fields, plus siege, priest and chieftain units. A new unit choice
    /// added elsewhere is left out of the pop-cost call unless its name is also added here.
    /// </summary>
    void SetEnemyRoster()
    {
        List<string> oppositionUnitsToThrottle = new List<string>();
        oppositionUnitsToThrottle.Add("Gr_Inf_Spearman");
        oppositionUnitsToThrottle.Add("Gr_Inf_Hypaspist");
        oppositionUnitsToThrottle.Add("Gr_Inf_Hoplite");
        oppositionUnitsToThrottle.Add("Gr_Arc_Toxotai");
        oppositionUnitsToThrottle.Add("Gr_Arc_Peltast");
        oppositionUnitsToThrottle.Add("Gr_Arc_Gastrophes");
        oppositionUnitsToThrottle.Add("Gr_Cav_Sarissophoroi");
        oppositionUnitsToThrottle.Add("Gr_Cav_Podromos");
        oppositionUnitsToThrottle.Add("Gr_Cav_Hippikon");
        oppositionUnitsToThrottle.Add("Eg_Arc_ChariotArcher");
        oppositionUnitsToThrottle.Add("Gr_Inf_Pezhetairoi_C");
        oppositionUnitsToThrottle.Add("Eg_Cav_WarElephant");
        oppositionUnitsToThrottle.Add("Gr_Inf_Somatophylaz_C");
        oppositionUnitsToThrottle.Add("Gr_Cav_Hetairoi_C");
        oppositionUnitsToThrottle.Add("Eg_Arc_ElephantArcher");
        oppositionUnitsToThrottle.Add("Eg_Cav_EliteElephant_C");
        oppositionUnitsToThrottle.Add("Gr_Inf_Phalanx_C");
        oppositionUnitsToThrottle.Add("Eg_Cav_NomadCav_C");
        oppositionUnitsToThrottle.Add("Eg_Inf_NomadInf_C");
        oppositionUnitsToThrottle.Add("Eg_Arc_NomadArc_C");
        oppositionUnitsToThrottle.Add("Eg_Inf_Khopesh_C");
        oppositionUnitsToThrottle.Add("Eg_Sie_Catapult");
        oppositionUnitsToThrottle.Add("Gr_Sie_Ballista");
        oppositionUnitsToThrottle.Add("Gr_Sie_BatteringRam");
        oppositionUnitsToThrottle.Add("Gr_Sie_Helepolis_C");
        oppositionUnitsToThrottle.Add("Gr_Sie_Palintonon");
        oppositionUnitsToThrottle.Add("Gr_Spc_Priest");
        oppositionUnitsToThrottle.Add("Eg_Spc_PriestRa");
        oppositionUnitsToThrottle.Add("Eg_Spc_PriestSet");
        oppositionUnitsToThrottle.Add("Eg_Spc_PriestPtah");
        oppositionUnitsToThrottle.Add("Npc_SP_Chieftan");

        UtilsCT_ForcePlayerPopCosts(m_EnemyPlayerID, oppositionUnitsToThrottle);
    }
}
