/*
 * Builds the trigger logic for unit camps and for a timed invasion mode. The two camp builders
 * place a factory unit (optional in the second), tie it to its own army and emit a repeating spawn
 * trigger. That trigger is gated by timer, proximity, unit count, population and the
 * ATTACK_COMPLETE quest variable, and each successful build bumps the shared m_CurrentCampIndex so
 * names stay distinct. UtilsIM_InvasionSetup stores the invasion settings in fields and emits end
 * triggers, tech unlocks, resource grants, and one wave trigger plus one bonus trigger per wave.
 * UtilsIM_InvasionLand then reads those fields to schedule enemy spawns at the same times and to
 * set the per-wave READY variables the bonus triggers wait for.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap {
    #region CAMP_UTILS
    /// <summary>
    /// Places one factory unit inside spawnArea and builds the triggers that deploy strDeployUnit
    /// next to it. It returns the spawn trigger's ID, or -1 with nothing created when the area is
    /// null or the factory name is empty. Conditions and effects attach to whichever trigger was
    /// created or switched to last, so the order of the calls below decides where each one lands.
    /// </summary>
    int Core_MakeCampInArea(
        int playerID, string strFactoryUnit, string strDeployUnit,
        float nStartDelay, float nSpawnInterval, string strTargetLoc,
        bool bForceArmy, Class cSpawnerClass, Area spawnArea,
        float nEdgeDist, float nClassDist, string strCampGrouping,
        float offsetX, float offsetZ, bool bRotate,
        string strReqQuestVar, int MaintainCount, int nPredefinedArmyID) {

        if (spawnArea == null || String.IsNullOrEmpty(strFactoryUnit))
            return -1;

        float XPosMeters = 0.0f;
        float ZPosMeters = 0.0f;

        string strUniqueParam = "UtilsCA_CAMPA_";
        string strImmediate = "true";

        string strTriggerLoc = null;

        int moveTriggerID = -1;
        int loopTriggerID = -1;
        int spawnTriggerID = -1;

        // A caller-supplied army ID other than -1 lets several camps feed the same army; otherwise
        // each camp gets its own army named after the camp index.
        int spawnArmyID = nPredefinedArmyID;

        if (spawnArmyID == -1) {
            spawnArmyID = CreateArmy(playerID, strUniqueParam + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        // Every name here is the prefix plus m_CurrentCampIndex, which is only incremented at the
        // end, so all objects of one camp share a suffix and a later camp cannot reuse it.
        ObjectDef factoryDef = new ObjectDef(strUniqueParam + m_CurrentCampIndex + "_FACTORY");
        factoryDef.AddItem(strFactoryUnit, 1, 0);
        factoryDef.AddToClass(cSpawnerClass);

        // Distances of zero or less add no constraint at all.
        if (nEdgeDist > 0.0f) {
            Constraint e = new EdgeDistanceConstraint(strUniqueParam + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            factoryDef.AddConstraint(e);
        }
        if (nClassDist > 0.0f) {
            // Because the factory joins cSpawnerClass, a later camp using the same class with a
            // positive nClassDist keeps at least that distance from this factory.
            Constraint d = new ClassDistanceConstraint(strUniqueParam + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            factoryDef.AddConstraint(d);
        }

        factoryDef.PlaceInArea(playerID, spawnArea, 1);
        // The factory's actual placed position, not the area, becomes the deploy point and the
        // anchor for the grouping.
        GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out XPosMeters, out ZPosMeters);

        strTriggerLoc = GetTriggerLocationString(XPosMeters, ZPosMeters);

        // The factory goes into its own army so the spawn trigger can test that army's distance to
        // the factory's placed location.
        int deployArmyID = CreateArmy(playerID, strUniqueParam + m_CurrentCampIndex + "_ARMY_SPAWN");
        AddUnitsToArmy(playerID, deployArmyID, factoryDef.mID);

        if (!String.IsNullOrEmpty(strCampGrouping)) {
            // The grouping is placed at the factory position shifted by the given offsets.
            UtilsAH_AddGrouping(playerID, strCampGrouping, XPosMeters + offsetX, ZPosMeters + offsetZ, strUniqueParam, m_CurrentCampIndex, bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc)) {
            // With bForceArmy, a repeating loop trigger reissues the move order every 19 seconds.
            // It is created before the move trigger because the move trigger's effect takes
            // loopTriggerID, which stays -1 when bForceArmy is false.
            if (bForceArmy) {
                loopTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(19.0f);
                TriggerEffect_ArmyMove(playerID, spawnArmyID, strTargetLoc, "true");
            }

            // The move trigger has no condition of its own and runs when the spawn trigger fires
            // it after each deploy.
            moveTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, spawnArmyID, strTargetLoc, "true", loopTriggerID);
        }

        // All conditions below attach to this spawn trigger, so a deploy happens only once the
        // interval has passed and every check holds. For example, with MaintainCount 5 and five of
        // strDeployUnit alive, nothing spawns until one is gone.
        spawnTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        TriggerCondition_Timer(nSpawnInterval);

        // Ties spawning to the factory army being within 10 of the factory's placed position.
        if (deployArmyID > -1)
            TriggerCondition_ArmyDistanceToPoint(playerID, deployArmyID, strTriggerLoc, "<", 10.0f);

        if (MaintainCount > 0)
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);

        // A non-empty strReqQuestVar blocks spawning while that variable is anything but 0.
        if (!String.IsNullOrEmpty(strReqQuestVar))
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        // Every camp stops spawning once ATTACK_COMPLETE is nonzero.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Deploys one unit at the factory position, then fires the move trigger so the new unit
        // heads to strTargetLoc.
        TriggerEffect_ArmyDeploy(playerID, spawnArmyID, strDeployUnit, strTriggerLoc, 1, strImmediate);
        if (moveTriggerID > -1)
            TriggerEffect_FireEvent(moveTriggerID);

        // SetTriggerActive(false) must run while the spawn trigger is still current, before the
        // start trigger is created. The start trigger then fires the spawn trigger after
        // nStartDelay; with no delay, the spawn trigger is active from the start.
        if (nStartDelay > 0.0f) {
            SetTriggerActive(false);
            CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTriggerID);
        }

        // Only reached on success, so the early -1 return consumes no index.
        m_CurrentCampIndex++;
        return spawnTriggerID;
    }

    /// <summary>
    /// Same camp build as Core_MakeCampInArea, but placed around a point given in map fractions,
    /// with an optional factory, caller constraints, a min and max placement distance and a
    /// configurable loop delay. It shares m_CurrentCampIndex with the area version; the different
    /// name prefix keeps the two families apart.
    /// </summary>
    int Core_MakeCampAtLoc(
        int playerID, string strFactoryUnit, string strDeployUnit,
        float nStartDelay, float nSpawnInterval, string strTargetLoc,
        bool bForceArmy, Class cSpawnerClass,
        float locX, float locZ, string strCampGrouping,
        float offsetX, float offsetZ, bool bRotate,
        string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints,
        float minFactoryDistance, float maxFactoryDistance,
        float nLoopDelay, int nPredefinedArmyID) {

        float XPosMeters = 0.0f;
        float ZPosMeters = 0.0f;

        string strUniqueParam = "UtilsCA_CAMPL_";
        string strImmediate = "true";

        string strTriggerLoc = null;

        int moveTriggerID = -1;
        int loopTriggerID = -1;
        int spawnTriggerID = -1;
        int deployArmyID = -1;

        int spawnArmyID = nPredefinedArmyID;

        if (spawnArmyID == -1) {
            spawnArmyID = CreateArmy(playerID, strUniqueParam + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        // With a factory, the deploy point is wherever the factory lands. Without one, it is the
        // given location converted from fractions to meters, and no factory army exists.
        if (!String.IsNullOrEmpty(strFactoryUnit)) {
            ObjectDef factoryDef = new ObjectDef(strUniqueParam + m_CurrentCampIndex + "_FACTORY");
            factoryDef.AddItem(strFactoryUnit, 1, 0);
            factoryDef.SetMinDistance(minFactoryDistance);
            factoryDef.SetMaxDistance(maxFactoryDistance);
            factoryDef.AddToClass(cSpawnerClass);

            // Constraints are added as given; a null list adds none.
            if (factoryConstraints != null)
                foreach (Constraint c in factoryConstraints)
                    factoryDef.AddConstraint(c);

            factoryDef.PlaceAtLoc(playerID, locX, locZ, 1);
            GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out XPosMeters, out ZPosMeters);

            strTriggerLoc = GetTriggerLocationString(XPosMeters, ZPosMeters);

            deployArmyID = CreateArmy(playerID, strUniqueParam + m_CurrentCampIndex + "_ARMY_SPAWN");
            AddUnitsToArmy(playerID, deployArmyID, factoryDef.mID);
        } else {
            XPosMeters = XFractionToMeters(locX);
            ZPosMeters = ZFractionToMeters(locZ);
            strTriggerLoc = GetTriggerLocationString(XPosMeters, ZPosMeters);
        }

        if (!String.IsNullOrEmpty(strCampGrouping)) {
            UtilsAH_AddGrouping(playerID, strCampGrouping, XPosMeters + offsetX, ZPosMeters + offsetZ, strUniqueParam, m_CurrentCampIndex, bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc)) {
            if (bForceArmy) {
                loopTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                // The loop period comes from nLoopDelay here instead of the fixed 19 seconds of
                // the area version.
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, spawnArmyID, strTargetLoc, "true");
            }

            moveTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, spawnArmyID, strTargetLoc, "true", loopTriggerID);
        }

        spawnTriggerID = CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Spawn intervals of 5 seconds or less get priority 4. This must be set right after
        // creation, while the spawn trigger is still current.
        if (nSpawnInterval <= 5.0f)
            SetTriggerPriority(4);

        TriggerCondition_Timer(nSpawnInterval);

        // deployArmyID is still -1 when there is no factory, so such camps skip the proximity
        // check and spawn on the timer and remaining conditions alone.
        if (deployArmyID > -1)
            TriggerCondition_ArmyDistanceToPoint(playerID, deployArmyID, strTriggerLoc, "<", 10.0f);

        if (MaintainCount > 0)
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);

        if (!String.IsNullOrEmpty(strReqQuestVar))
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        TriggerEffect_ArmyDeploy(playerID, spawnArmyID, strDeployUnit, strTriggerLoc, 1, strImmediate);
        if (moveTriggerID > -1)
            TriggerEffect_FireEvent(moveTriggerID);

        if (nStartDelay > 0.0f) {
            SetTriggerActive(false);
            CreateTrigger(strUniqueParam + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTriggerID);
        }

        m_CurrentCampIndex++;
        return spawnTriggerID;
    }
    #endregion

    #region UtilsIM_InvasionSetup

    /// <summary>
    /// Builds every trigger of the invasion mode in one pass: end conditions, enemy tech unlocks,
    /// per-cycle resource grants and score bonuses, then one wave trigger and one bonus trigger per
    /// wave. A cycle is ten waves; waves are nWaveInterval apart and cycles are separated by
    /// nCycleBreak. Only the first call does anything, guarded by m_InvasionModeSet.
    /// </summary>
    public void UtilsIM_InvasionSetup(int nHumanPlayerID, int nComputerEnemyID, int nCoopPlayerID,                          
                            int nTier, int nScoreAdjust, int nMaxCycles, float nStartDelay, float nWaveInterval, float nCycleBreak,
                            bool bUseScore, List<WaveTechSet> InvasionTechList) {

        if (m_InvasionModeSet == false) {
            m_InvasionModeSet = true;


            m_InvasionModeHumanID = nHumanPlayerID;
            m_InvasionModeEnemyID = nComputerEnemyID;
            m_InvasionModeCoopID = nCoopPlayerID;
            m_InvasionModeTier = nTier;
            m_InvasionModeMaxCycles = nMaxCycles;
            m_InvasionModeStartDelay = nStartDelay;
            m_InvasionModeWaveInterval = nWaveInterval;
            m_InvasionModeCycleBreak = nCycleBreak;
            m_InvasionModeUseScore = bUseScore;

            // Score multiplier: 2 + tier + adjust, floored at 1. Tier 2 with adjust 0 gives 4;
            // tier 1 with adjust -5 gives -2, which is raised to 1.
            m_ScoreAdjustedTier = 2 + nTier + nScoreAdjust;
            if (m_ScoreAdjustedTier < 1) { m_ScoreAdjustedTier = 1; }

            string wonderLocString = UtilsAH_ConvertAreaToTriggerString("Quest_Area_E");
            string humanLocString = UtilsAH_ConvertAreaToTriggerString("Player1");
            string coopLocString = UtilsAH_ConvertAreaToTriggerString("Player2");

            m_InvasionLocPrimary = UtilsAH_ConvertAreaToTriggerString("Quest_Area_E");

            // This trigger is current for the level effect, the optional zero points-per-kill, the
            // tier variable and all four minimap flares.
            CreateTrigger("UtilsIM_INVASION_KICKER", true, true);
            AddTriggerEffect("Invasion: Set Level");

            if (m_InvasionModeUseScore) {
                TriggerEffect_InvasionSetPointsPerKill(0);
            }

            TriggerEffect_QuestVarSet("INVASION_TIER", m_InvasionModeTier);

            TriggerEffect_FlareMinimap(m_InvasionModeHumanID, 10.0f, wonderLocString, "true");
            TriggerEffect_FlareMinimap(m_InvasionModeCoopID, 10.0f, wonderLocString, "true");
            TriggerEffect_FlareMinimap(m_InvasionModeHumanID, 10.0f, humanLocString, "true");
            TriggerEffect_FlareMinimap(m_InvasionModeCoopID, 10.0f, coopLocString, "true");

            // With 2 cycles, start 60, interval 30 and break 90: required time is 2 * 10 * 30 =
            // 600 and one break adds 90, so nFinalWaveAt = 750, one interval after wave 20 at 720.
            // The second end trigger then comes 120 seconds later, at 870.
            float nRequiredTime = m_InvasionModeMaxCycles * 10 * m_InvasionModeWaveInterval;
            float nBreakTime = (m_InvasionModeMaxCycles - 1) * m_InvasionModeCycleBreak;
            float nFinalWaveAt = m_InvasionModeStartDelay + nRequiredTime + nBreakTime;
            float nVictoryAt = 120.0f;

            // Four end triggers follow, each made current with SwitchToTrigger before its
            // additions. The first is at nFinalWaveAt once the enemy has no population. The second
            // is at nFinalWaveAt plus 120 with no extra condition added here. The third is when
            // neither ally holds a LogicalTypeNeededForVictory unit, and the fourth when the human
            // holds none of the three wonder types.
            SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE(nFinalWaveAt));
            TriggerCondition_PlayerPopulation(m_InvasionModeEnemyID, "<", 1);
            TriggerEffect_UnitCreate(m_InvasionModeHumanID, "Qst_SpawnPoint1", m_InvasionLocPrimary);
            TriggerEffect_UnitCreate(m_InvasionModeCoopID, "Qst_SpawnPoint1", m_InvasionLocPrimary);

            SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE(nFinalWaveAt + nVictoryAt));
            TriggerEffect_UnitCreate(m_InvasionModeHumanID, "Qst_SpawnPoint1", m_InvasionLocPrimary);
            TriggerEffect_UnitCreate(m_InvasionModeCoopID, "Qst_SpawnPoint1", m_InvasionLocPrimary);

            SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE());
            TriggerCondition_PlayerUnitCount(m_InvasionModeHumanID, "LogicalTypeNeededForVictory", "==", 0);
            TriggerCondition_PlayerUnitCount(m_InvasionModeCoopID, "LogicalTypeNeededForVictory", "==", 0);

            SwitchToTrigger(UtilsAH_AddTrigger_ATTACK_COMPLETE());
            TriggerCondition_PlayerUnitCount(m_InvasionModeHumanID, "Mn_Bldg_Wonder", "==", 0);
            TriggerCondition_PlayerUnitCount(m_InvasionModeHumanID, "Mn_Bldg_Wonder2", "==", 0);
            TriggerCondition_PlayerUnitCount(m_InvasionModeHumanID, "Mn_Bldg_Wonder3", "==", 0);


            // Techs are bucketed by the cycle they unlock in, keeping only those whose TierPreReq
            // is at or below the tier. CyclePreReq values outside 1 to 4 are dropped, so at tier 2
            // a set needing tier 3 is skipped.
            List<String> Tech01 = new List<String>();
            List<String> Tech02 = new List<String>();
            List<String> Tech03 = new List<String>();
            List<String> Tech04 = new List<String>();

            foreach (WaveTechSet techset in InvasionTechList) {
                if (m_InvasionModeTier >= techset.TierPreReq) {
                    switch (techset.CyclePreReq) {
                        case 1: Tech01.Add(techset.TechString); break;
                        case 2: Tech02.Add(techset.TechString); break;
                        case 3: Tech03.Add(techset.TechString); break;
                        case 4: Tech04.Add(techset.TechString); break;
                    }
                }
            }

            // Cycle 1 techs are passed with no time, unlike the later cycles.
            UtilsCT_SetTechActive(Tech01, m_InvasionModeEnemyID, "UtilsIM_INVASION_TECH01");

            // Greed is 1000 up to tier 2, 800 at tier 3 and 500 above. Supplies drop by 200 per
            // tier above 1, so tier 3 gives 600.
            float greedPercent = 1000;
            float suppliesAmount = 1000 - (m_InvasionModeTier - 1) * 200;

            if (m_InvasionModeTier > 3) {
                greedPercent = 500;
            } else if (m_InvasionModeTier > 2) {
                greedPercent = 800;
            }

            // Each later cycle's techs switch on 5 seconds after its first wave. With start 60,
            // interval 30 and break 90, tech02TimeVal = 60 + 90 + 300 + 5 = 455, while wave 11 is
            // at 450. The grant runs at 455 - 90 + 5 = 370, 40 seconds after wave 10 at 330,
            // inside the break.
            if (m_InvasionModeMaxCycles > 1) {
                float tech02TimeVal = (m_InvasionModeStartDelay + m_InvasionModeCycleBreak) + (10 * m_InvasionModeWaveInterval) + 5;
                UtilsCT_SetTechActive(Tech02, m_InvasionModeEnemyID, "UtilsIM_INVASION_TECH02", tech02TimeVal);

                if (m_InvasionModeUseScore) {
                    // The human grant's returned trigger is made current to carry the popup, the
                    // sound and the cycle bonus. That bonus grows 1, 2 and 4 times
                    // m_ScoreAdjustedTier * m_ScoreBaseCycleBonus over cycles 2, 3 and 4.
                    int greedCheckEndTimerTriggerID = UtilsCT_GrantResources(m_InvasionModeHumanID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech02TimeVal - m_InvasionModeCycleBreak + 5);
                    UtilsCT_GrantResources(m_InvasionModeCoopID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech02TimeVal - m_InvasionModeCycleBreak + 5);

                    SwitchToTrigger(greedCheckEndTimerTriggerID);
                    TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeCycleBonus, 0.5f, 0.2f);
                    TriggerEffect_InvasionAwardPoints(m_ScoreAdjustedTier * m_ScoreBaseCycleBonus);

                    if (!String.IsNullOrEmpty(m_InvasionModeSound)) {
                        TriggerEffect_PlaySoundSet(m_InvasionModeSound);
                    }
                }

                if (m_InvasionModeMaxCycles > 2) {
                    // Same pattern for cycle 3: 60 + 180 + 600 + 5 = 845 in the example, 5 seconds
                    // after wave 21 at 840.
                    float tech03TimeVal = (m_InvasionModeStartDelay + (2 * m_InvasionModeCycleBreak)) + (20 * m_InvasionModeWaveInterval) + 5;
                    UtilsCT_SetTechActive(Tech03, m_InvasionModeEnemyID, "UtilsIM_INVASION_TECH03", tech03TimeVal);

                    if (m_InvasionModeUseScore) {
                        int greedCheckEndTimerTriggerID = UtilsCT_GrantResources(m_InvasionModeHumanID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech03TimeVal - m_InvasionModeCycleBreak + 5);
                        UtilsCT_GrantResources(m_InvasionModeCoopID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech03TimeVal - m_InvasionModeCycleBreak + 5);

                        SwitchToTrigger(greedCheckEndTimerTriggerID);
                        TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeCycleBonus, 0.5f, 0.2f);
                        TriggerEffect_InvasionAwardPoints(m_ScoreAdjustedTier * m_ScoreBaseCycleBonus * 2);

                        if (!String.IsNullOrEmpty(m_InvasionModeSound)) {
                            TriggerEffect_PlaySoundSet(m_InvasionModeSound);
                        }
                    }

                    if (m_InvasionModeMaxCycles > 3) {
                        // Cycle 4 in the example: 60 + 270 + 900 + 5 = 1235, 5 seconds after wave
                        // 31 at 1230.
                        float tech04TimeVal = (m_InvasionModeStartDelay + (3 * m_InvasionModeCycleBreak)) + (30 * m_InvasionModeWaveInterval) + 5;
                        UtilsCT_SetTechActive(Tech04, m_InvasionModeEnemyID, "UtilsIM_INVASION_TECH04", tech04TimeVal);

                        if (m_InvasionModeUseScore) {
                            int greedCheckEndTimerTriggerID = UtilsCT_GrantResources(m_InvasionModeHumanID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech04TimeVal - m_InvasionModeCycleBreak + 5);
                            UtilsCT_GrantResources(m_InvasionModeCoopID, greedPercent, greedPercent, greedPercent, suppliesAmount, tech04TimeVal - m_InvasionModeCycleBreak + 5);

                            SwitchToTrigger(greedCheckEndTimerTriggerID);
                            TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeCycleBonus, 0.5f, 0.2f);
                            TriggerEffect_InvasionAwardPoints(m_ScoreAdjustedTier * m_ScoreBaseCycleBonus * 4);

                            if (!String.IsNullOrEmpty(m_InvasionModeSound)) {
                                TriggerEffect_PlaySoundSet(m_InvasionModeSound);
                            }
                        }
                    }
                }
            }

            // Ten waves per cycle. The delay below adds at most three breaks, so any waves past 40
            // keep the fourth cycle's offset.
            int nTotalWaveCount = m_InvasionModeMaxCycles * 10;
            // lastMilestoneTriggerID carries a milestone trigger from one iteration to the next;
            // nCounter counts waves within a ten-wave block.
            int lastMilestoneTriggerID = 0;
            int nCounter = 0;

            for (int i = 1; i <= nTotalWaveCount; i++) {
                string strWaveTriggerName = "UtilsIM_INVASION_WAVE_" + i;
                // The wave trigger's name is also what the bonus trigger's counter and time-bonus
                // effects refer to.
                int nWaveTriggerID = CreateTrigger(strWaveTriggerName);
                float nInternalWaveDelay = m_InvasionModeStartDelay + ((i - 1) * m_InvasionModeWaveInterval);

                // Each finished cycle shifts later waves by one cycle break: waves 11-20 by one,
                // waves 21-30 by two and waves 31 and up by three. With start 60, interval 30 and
                // break 90, wave 10 is at 330, wave 11 at 450 and wave 21 at 840.
                if (i > 30) {
                    nInternalWaveDelay += m_InvasionModeCycleBreak;
                }
                if (i > 20) {
                    nInternalWaveDelay += m_InvasionModeCycleBreak;
                }
                if (i > 10) {
                    nInternalWaveDelay += m_InvasionModeCycleBreak;
                }

                // These conditions and effects attach to the wave trigger created just above.
                TriggerCondition_Timer(nInternalWaveDelay);
                TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

                // INVASION_WAVECOUNT lets only the current wave's bonus trigger pass. Points per
                // kill grow with the wave: wave 3 at adjusted tier 4 gives 12 times
                // m_ScoreBaseKillValue.
                TriggerEffect_QuestVarSet("INVASION_WAVECOUNT", i);
                TriggerEffect_InvasionSetWaveNumber(i);

                if (m_InvasionModeUseScore) {                                        
                    TriggerEffect_InvasionSetPointsPerKill(i * m_ScoreAdjustedTier * m_ScoreBaseKillValue);   
                }

                TriggerEffect_UnitCreate(m_InvasionModeHumanID, "AIStart", m_InvasionLocPrimary);
                TriggerEffect_UnitCreate(m_InvasionModeCoopID, "Qst_SpawnPoint2", m_InvasionLocPrimary);

                // The bonus trigger passes once this is the latest wave and UtilsIM_InvasionLand's
                // spawn has set INVASION_WAVE_i_READY to 1. The attack must also not be over, and
                // the enemy must have no population left.
                CreateTrigger("UtilsIM_INVASION_BONUS_" + i);
                TriggerCondition_QuestVarCheck("INVASION_WAVECOUNT", "==", i);
                TriggerCondition_QuestVarCheck("INVASION_WAVE_" + i + "_READY", "==", 1);
                TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
                TriggerCondition_PlayerPopulation(m_InvasionModeEnemyID, "<", 1);

                if (m_InvasionModeUseScore) {                                                     
                    // The counter gets the wave interval truncated to whole seconds, so 30.5
                    // becomes 30. The time bonus scales as i * m_ScoreAdjustedTier *
                    // m_ScoreBaseTimeBonus.
                    TriggerEffect_CounterAddTimer(strWaveTriggerName, (int)m_InvasionModeWaveInterval, 0, "", -1);
                    TriggerEffect_InvasionCalculateXpTimeBonus(strWaveTriggerName, i * m_ScoreAdjustedTier * m_ScoreBaseTimeBonus, 1); 

                    TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeWaveCompleteV1, 0.5f, 0.25f);
                    if (!String.IsNullOrEmpty(m_InvasionModeBonusSound)) {
                        TriggerEffect_PlaySoundSet(m_InvasionModeBonusSound);
                    }
                } else {
                    TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeWaveCompleteV2, 0.5f, 0.25f);
                    if (!String.IsNullOrEmpty(m_InvasionModeSound)) {
                        TriggerEffect_PlaySoundSet(m_InvasionModeSound);
                    }
                }


                // Milestones exist only in score mode. nCounter runs 1 to 10 and resets, so the
                // bonuses land on waves 4, 10, 14, 20, 24, 30 and so on: the fourth wave of a
                // block gets the Wave04 bonus, the tenth the Wave10 bonus.
                if (m_InvasionModeUseScore) {
                    nCounter++;
                    int nBonusPerKillAmount = 0;
                    if (nCounter == 4) {
                        nBonusPerKillAmount = m_ScoreBaseWave04Bonus;
                    } else if (nCounter == 10) {
                        nBonusPerKillAmount = m_ScoreBaseWave10Bonus;
                        nCounter = 0;
                    }

                    if (nBonusPerKillAmount > 0) {
                        // Nothing fires this milestone trigger until the next wave's trigger does;
                        // its 5 second timer then delays the award. Wave 4 awards 4 *
                        // m_InvasionModeTier * m_ScoreBaseWave04Bonus, using the raw tier, not the
                        // adjusted one.
                        int milestoneTriggerID = CreateTrigger("UtilsIM_INVASION_MILESTONE_" + i, false, false);
                        TriggerCondition_Timer(5.0f);
                        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

                        TriggerEffect_InvasionAwardPoints(i * m_InvasionModeTier * nBonusPerKillAmount);
                        TriggerEffect_PopupText(m_InvasionModeTextType, m_InvasionModeMilestone, 0.5f, 0.25f);

                        if (!String.IsNullOrEmpty(m_InvasionModeSurvivalSound)) {
                            TriggerEffect_PlaySoundSet(m_InvasionModeSurvivalSound);
                        }

                        // The last wave's milestone is not remembered, since no later wave trigger
                        // exists to fire it.
                        if (i != nTotalWaveCount) {
                            lastMilestoneTriggerID = milestoneTriggerID;
                        }
                    } else if (lastMilestoneTriggerID > 0) {
                        // The wave after a milestone fires it: 5 fires 4, 11 fires 10, and so on.
                        // Point effects back at this wave's trigger. The bonus trigger created
                        // above is still current, and without the switch the fire-event would be
                        // added to that trigger instead.
                        SwitchToTrigger(nWaveTriggerID);
                        TriggerEffect_FireEvent(lastMilestoneTriggerID);
                        lastMilestoneTriggerID = 0;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Schedules the enemy spawn for one wave slot in every active cycle, using that cycle's unit
    /// data and the same timing as UtilsIM_InvasionSetup's wave triggers. Slot 3 covers waves 3,
    /// 13, 23 and 33. It reads the fields stored by the setup call, so that call has to come first.
    /// </summary>
    public void UtilsIM_InvasionLand(int nWaveIndex, WaveDataSet Data) {

        int intGroupCount = Data.GroupingData.GroupCount;
        float floatGroupInterval = Data.GroupingData.GroupInterval;


        // Each block adds one more cycle break than the one before it, matching the setup's
        // offsets. Slot 3 in cycle 2, with start 60, interval 30 and break 90, gives 60 + 12 * 30
        // + 90 = 510, the same time as wave 13's trigger.
        if (m_InvasionModeMaxCycles > 0) {
            int intActualIndex = nWaveIndex;
            float floatInternalDelay = m_InvasionModeStartDelay + ((intActualIndex - 1) * m_InvasionModeWaveInterval);
            SwitchToTrigger(UtilsWA_SpawnWave(floatInternalDelay, m_InvasionModeEnemyID, Data.Cycle01_UnitData, intGroupCount, floatGroupInterval, Data.SpawnLocList, Data.TargetLocList));
            // This effect lands on the spawn trigger just made current, so this wave's bonus
            // trigger cannot pass until that spawn has run.
            TriggerEffect_QuestVarSet("INVASION_WAVE_" + intActualIndex + "_READY", 1);
        }

        if (m_InvasionModeMaxCycles > 1) {
            int intActualIndex = 10 + nWaveIndex;
            float floatInternalDelay = m_InvasionModeStartDelay + ((intActualIndex - 1) * m_InvasionModeWaveInterval) + m_InvasionModeCycleBreak;
            SwitchToTrigger(UtilsWA_SpawnWave(floatInternalDelay, m_InvasionModeEnemyID, Data.Cycle02_UnitData, intGroupCount, floatGroupInterval, Data.SpawnLocList, Data.TargetLocList));
            TriggerEffect_QuestVarSet("INVASION_WAVE_" + intActualIndex + "_READY", 1);
        }
        if (m_InvasionModeMaxCycles > 2) {
            int intActualIndex = 20 + nWaveIndex;
            float floatInternalDelay = m_InvasionModeStartDelay + ((intActualIndex - 1) * m_InvasionModeWaveInterval) + m_InvasionModeCycleBreak + m_InvasionModeCycleBreak;
            SwitchToTrigger(UtilsWA_SpawnWave(floatInternalDelay, m_InvasionModeEnemyID, Data.Cycle03_UnitData, intGroupCount, floatGroupInterval, Data.SpawnLocList, Data.TargetLocList));
            TriggerEffect_QuestVarSet("INVASION_WAVE_" + intActualIndex + "_READY", 1);
        }
        if (m_InvasionModeMaxCycles > 3) {
            int intActualIndex = 30 + nWaveIndex;
            float floatInternalDelay = m_InvasionModeStartDelay + ((intActualIndex - 1) * m_InvasionModeWaveInterval) + m_InvasionModeCycleBreak + m_InvasionModeCycleBreak + m_InvasionModeCycleBreak;
            SwitchToTrigger(UtilsWA_SpawnWave(floatInternalDelay, m_InvasionModeEnemyID, Data.Cycle04_UnitData, intGroupCount, floatGroupInterval, Data.SpawnLocList, Data.TargetLocList));
            TriggerEffect_QuestVarSet("INVASION_WAVE_" + intActualIndex + "_READY", 1);
        }

    }

    /// <summary>
    /// Repaints a child of the named area with no-build variants of the listed Minoan and Greek
    /// terrains; Greek shores map onto the Minoan no-build shores. Does nothing if the area is not
    /// found.
    /// </summary>
    public void UtilsIM_ForceAreaUnbuilable(String strAreaName) {

        Area parentArea = FindArea(strAreaName);
        if (parentArea != null) {
            // m_CurrentAreaIndex keeps child names unique when an area is processed more than
            // once, and advances only after a child is built.
            Area childArea = parentArea.CreateChildArea(strAreaName + "_CHILD_" + m_CurrentAreaIndex);

            childArea.SetSize(0.0f, 0.2f);

            childArea.AddTerrainReplacement("Minoan\\Dirt51_df", "Minoan\\SCRIPTONLY_Dirt51_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Grass50_df", "Minoan\\SCRIPTONLY_Grass50_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Grass51_df", "Minoan\\SCRIPTONLY_Grass51_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Grass52_df", "Minoan\\SCRIPTONLY_Grass52_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Grass53_df", "Minoan\\SCRIPTONLY_Grass53_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Shore51_df", "Minoan\\SCRIPTONLY_Shore51_NOBUILD_df");
            childArea.AddTerrainReplacement("Minoan\\Shore52_df", "Minoan\\SCRIPTONLY_Shore52_NOBUILD_df");

            childArea.AddTerrainReplacement("Greek\\Shore01_df", "Minoan\\SCRIPTONLY_Shore51_NOBUILD_df");
            childArea.AddTerrainReplacement("Greek\\Shore02_df", "Minoan\\SCRIPTONLY_Shore52_NOBUILD_df");

            childArea.AddTerrainReplacement("Minoan\\ForestFloor51_df", "Minoan\\SCRIPTONLY_ForestFloor51_NOBUILD_df");

            // Every replacement is registered before Build runs.
            childArea.Build();
            m_CurrentAreaIndex++;
        }

    }

    /// <summary>
    /// Calls UtilsAH_ConvertAreaToTriggerString 100 times with the edge constraint and
    /// Env_GreekBush, discarding each result. It then covers a child of the area with
    /// Greek\\GrassDefault_df, and does nothing more if the area is missing.
    /// </summary>
    public void UtilsIM_TestArea(String strAreaName, float nMinEdgeConstraint) {

        for (int i = 0; i < 100; i++) {
            UtilsAH_ConvertAreaToTriggerString(strAreaName, nMinEdgeConstraint, "Env_GreekBush");
        }

        Area parentArea = FindArea(strAreaName);
        if (parentArea != null) {
            Area childArea = parentArea.CreateChildArea(strAreaName + "_CHILD_" + m_CurrentAreaIndex);
            childArea.SetSize(0.0f, 1.0f);
            childArea.SetTerrainType("Greek\\GrassDefault_df");
            childArea.Build();
            m_CurrentAreaIndex++;
        }

    }
    #endregion

}
