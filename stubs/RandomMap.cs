// Stand-in for the game's map engine, which can't be had here: the base class that a map script
// derives from. It keeps what the script asks for in RandomMap.Map and does no game logic; the
// host starts each map with NewMap, giving the lobby's variables and the seed of RandInt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public abstract class RandomMap
{
    const float TileMeters = 2.0f;

    public static MapState Map { get; private set; } = new MapState(null, 0);

    /// <summary>The host's call: a new, clean map with these lobby variables and this seed.</summary>
    public static void NewMap(IDictionary<string, string> variables, int seed) { Map = new MapState(variables, seed); }

    public abstract void Main();

    #region Lobby, status, log and rolls
    public static string VariableGet(string name, string defaultValue) =>
        Map.Variables.TryGetValue(name, out string value) ? value : defaultValue;
    public static int VariableGet(string name, int defaultValue) =>
        Map.Variables.TryGetValue(name, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
    public static bool VariableGet(string name, bool defaultValue) =>
        Map.Variables.TryGetValue(name, out string value) ? bool.Parse(value) : defaultValue;

    /// <summary>The lobby's civ of a player, by name; Greek, the lobby's first choice, when the host set none.</summary>
    public static string GetPlayerCiv(int player) => VariableGet("PlayerCiv" + player, "Greek");

    public static void SetStatusText(string text, float progress) { Map.StatusText = text; Map.StatusProgress = progress; }
    public static void Info(string line) => Map.Log.Add(line);
    /// <summary>Both ends included.</summary>
    public static int RandInt(int min, int max) => Map.Random.Next(min, max + 1);
    public static void SetSkipBeautify(bool skip) => Map.SkipBeautify = skip;
    public static void GetTerrain(string name) => Map.Terrain = name;
    #endregion

    #region Scenario
    /// <summary>
    /// Reads the stand-in's own scenario format, one record a line ('#' starts a comment):
    ///   map WIDTH HEIGHT                        size in meters
    ///   player ID X Z human|ai|spectator        start location as map fractions
    ///   area NAME X Z SIZE                      a built area, location and size as map fractions
    ///   object TYPE NAME DATA AREA TEAM COUNT FORCETOCENTER QUESTINDICATOR ROTATION ROTATEUNITS
    /// An object's DATA or AREA of "-" is empty.
    /// </summary>
    public static void InitializeFromScenario(string file)
    {
        Map.ScenarioFile = file;
        foreach (string raw in File.ReadAllLines(file))
        {
            string[] f = raw.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0)
                continue;
            switch (f[0])
            {
                case "map":
                    Map.Width = Number(f[1]);
                    Map.Height = Number(f[2]);
                    break;
                case "player":
                    int id = int.Parse(f[1], CultureInfo.InvariantCulture);
                    Map.Players[id] = new PlayerInfo { Id = id, X = Number(f[2]), Z = Number(f[3]), Human = f[4] == "human", Spectator = f[4] == "spectator" };
                    break;
                case "area":
                    Area area = new Area(f[1]);
                    area.SetLocation(Number(f[2]), Number(f[3]));
                    area.SetSize(Number(f[4]), Number(f[4]));
                    area.Build();
                    break;
                case "object":
                    Map.ExternalObjects.Add(new ExternalObject
                    {
                        Type = f[1], Name = f[2], Data = f[3] == "-" ? "" : f[3], Area = f[4] == "-" ? "" : f[4],
                        Team = int.Parse(f[5], CultureInfo.InvariantCulture), Count = int.Parse(f[6], CultureInfo.InvariantCulture),
                        ForceToCenter = bool.Parse(f[7]), UseQuestTargetIndicator = bool.Parse(f[8]),
                        RotationType = Enum.Parse<GroupingRotationType>(f[9]), RotateUnitOrientations = bool.Parse(f[10])
                    });
                    break;
                default:
                    throw new FormatException(file + ": unknown record '" + f[0] + "'");
            }
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    public static int cNumberPlayers => Map.Players.Count == 0 ? 0 : Map.Players.Keys.Max() + 1;
    public static bool IsPlayerHuman(int player) => Map.Players.TryGetValue(player, out PlayerInfo p) && p.Human;
    public static bool IsPlayerSpectator(int player) => Map.Players.TryGetValue(player, out PlayerInfo p) && p.Spectator;

    public static int cNumberExternalObjects => Map.ExternalObjects.Count;
    public static string ExternObjGetArea(int i) => Map.ExternalObjects[i].Area;
    public static int ExternObjGetTeam(int i) => Map.ExternalObjects[i].Team;
    public static string ExternObjGetData(int i) => Map.ExternalObjects[i].Data;
    public static bool ExternObjGetForceToCenter(int i) => Map.ExternalObjects[i].ForceToCenter;
    public static string ExternObjGetType(int i) => Map.ExternalObjects[i].Type;
    public static string ExternObjGetName(int i) => Map.ExternalObjects[i].Name;
    public static int ExternObjGetCount(int i) => Map.ExternalObjects[i].Count;
    public static bool ExternObjGetUseQuestTargetIndicator(int i) => Map.ExternalObjects[i].UseQuestTargetIndicator;
    public static GroupingRotationType ExternObjGetGroupingRotationType(int i) => Map.ExternalObjects[i].RotationType;
    public static bool ExternObjGetGroupingRotateUnitOrientations(int i) => Map.ExternalObjects[i].RotateUnitOrientations;

    public static Dictionary<string, List<Constraint>> mQuestTargetConstraints => Map.QuestTargetConstraints;
    public static Dictionary<string, bool> mQuestTargetPlaceAtCenter => Map.QuestTargetPlaceAtCenter;
    public void SetQuestTargetPlaceAtCenter(string area, bool placeAtCenter) => Map.QuestTargetPlaceAtCenter[area] = placeAtCenter;
    #endregion

    #region Map geometry
    public static float XFractionToMeters(float fraction) => fraction * Map.Width;
    public static float ZFractionToMeters(float fraction) => fraction * Map.Height;
    public static float AreaTilesToFraction(int tiles) => tiles * TileMeters * TileMeters / (Map.Width * Map.Height);
    public static Area FindArea(string name) => Map.Areas.Find(a => a.Name == name);
    public static void GetUnitPosition(int unit, out float x, out float z)
    {
        x = Map.Placed[unit].X;
        z = Map.Placed[unit].Z;
    }
    public static string GetTriggerLocationString(float x, float z) =>
        string.Format(CultureInfo.InvariantCulture, "{0:0.##},0,{1:0.##}", x, z);
    #endregion

    #region Armies
    public static int CreateArmy(int player, string name)
    {
        Map.Armies.Add(new Army { Id = Map.Armies.Count, Player = player, Name = name });
        return Map.Armies.Count - 1;
    }
    public static void AddUnitsToArmy(int player, int army, int objectDefId) => Map.Armies[army].ObjectDefs.Add(objectDefId);
    #endregion

    #region Triggers
    /// <summary>Creates a trigger and makes it current; trigger names are unique.</summary>
    public static int CreateTrigger(string name, bool active = true, bool runImmediately = false, bool loop = false, int priority = 0)
    {
        if (Map.FindTrigger(name) != null)
            throw new ArgumentException("A trigger named " + name + " already exists.");
        Map.CurrentTrigger = new Trigger { Id = Map.Triggers.Count, Name = name, Active = active, RunImmediately = runImmediately, Loop = loop, Priority = priority };
        Map.Triggers.Add(Map.CurrentTrigger);
        return Map.CurrentTrigger.Id;
    }
    public static void SwitchToTrigger(int id) => Map.CurrentTrigger = Map.Triggers[id];
    public static void SetTriggerActive(bool active) => Map.CurrentTrigger.Active = active;
    public static void SetTriggerPriority(int priority) => Map.CurrentTrigger.Priority = priority;

    static void Condition(string name, params object[] args) => Map.CurrentTrigger.Conditions.Add(new TriggerItem(name, args));
    static void Effect(string name, params object[] args) => Map.CurrentTrigger.Effects.Add(new TriggerItem(name, args));

    public static void AddTriggerEffect(string name) => Effect(name);

    public static void TriggerCondition_Timer(float seconds) => Condition("Timer", seconds);
    public static void TriggerCondition_PlayerUnitCount(int player, string unit, string op, int count) => Condition("PlayerUnitCount", player, unit, op, count);
    public static void TriggerCondition_QuestVarCheck(string name, string op, int value) => Condition("QuestVarCheck", name, op, value);
    public static void TriggerCondition_PlayerPopulation(int player, string op, int count) => Condition("PlayerPopulation", player, op, count);
    public static void TriggerCondition_ArmyDistanceToPoint(int player, int army, string loc, string op, float distance) => Condition("ArmyDistanceToPoint", player, army, loc, op, distance);

    public static void TriggerEffect_FireEvent(int trigger) => Effect("FireEvent", trigger);
    public static void TriggerEffect_UnitCreate(int player, string unit, string loc) => Effect("UnitCreate", player, unit, loc);
    public static void TriggerEffect_QuestVarSet(string name, int value) => Effect("QuestVarSet", name, value);
    public static void TriggerEffect_PopupText(string type, string text, float x, float y) => Effect("PopupText", type, text, x, y);
    public static void TriggerEffect_PlaySoundSet(string sound) => Effect("PlaySoundSet", sound);
    public static void TriggerEffect_InvasionAwardPoints(int points) => Effect("InvasionAwardPoints", points);
    public static void TriggerEffect_FlareMinimap(int player, float seconds, string loc, string flag) => Effect("FlareMinimap", player, seconds, loc, flag);
    public static void TriggerEffect_ArmyMove(int player, int army, string loc, string flag) => Effect("ArmyMove", player, army, loc, flag);
    /// <summary>The trigger, unless -1, is fired once the army has arrived.</summary>
    public static void TriggerEffect_ArmyMove(int player, int army, string loc, string flag, int onArrival) => Effect("ArmyMove", player, army, loc, flag, onArrival);
    public static void TriggerEffect_InvasionSetPointsPerKill(int points) => Effect("InvasionSetPointsPerKill", points);
    public static void TriggerEffect_ArmyDeploy(int player, int army, string unit, string loc, int count, string immediate) => Effect("ArmyDeploy", player, army, unit, loc, count, immediate);
    public static void TriggerEffect_ShowProtip(string tip) => Effect("ShowProtip", tip);
    public static void TriggerEffect_InvasionSetWaveNumber(int wave) => Effect("InvasionSetWaveNumber", wave);
    public static void TriggerEffect_InvasionCalculateXpTimeBonus(string trigger, int points, int factor) => Effect("InvasionCalculateXpTimeBonus", trigger, points, factor);
    public static void TriggerEffect_CounterAddTimer(string name, int seconds, int value, string text, int onExpiry) => Effect("CounterAddTimer", name, seconds, value, text, onExpiry);
    public static void TriggerEffect_ModifyUnitStat(int player, string unit, string stat, params float[] amounts)
    {
        var args = new List<object> { player, unit, stat };
        foreach (float amount in amounts)
            args.Add(amount);
        Effect("ModifyUnitStat", args.ToArray());
    }
    public static void TriggerEffect_GrantResources(int player, float resource1, float resource2, float resource3, float resource4) => Effect("GrantResources", player, resource1, resource2, resource3, resource4);
    public static void TriggerEffect_SetTechStatus(int player, string tech, int status) => Effect("SetTechStatus", player, tech, status);
    public static void TriggerEffect_ForbidUnit(int player, string unit) => Effect("ForbidUnit", player, unit);
    public static void TriggerEffect_ReplaceUnit(int player, string fromUnit, string toUnit) => Effect("ReplaceUnit", player, fromUnit, toUnit);
    public static void TriggerEffect_ForcePopCost(int player, string unit) => Effect("ForcePopCost", player, unit);
    public static void TriggerEffect_StartDayNightCycle(int cycles) => Effect("StartDayNightCycle", cycles);
    #endregion
}
