// Stand-in for the game's map engine, which can't be had here: the area, class, constraint,
// object and grouping types a map script hands it. Building or placing only records the request in
// RandomMap.Map; placing in an area puts things at the area's location, and constraints are kept,
// not solved.
using System.Collections.Generic;

public enum GroupingRotationType { None, Random }

/// <summary>The engine's terrain picker types, only named by the script's fields.</summary>
public class TerrainData { }
public enum TerrainPickerRegionType { }
public class AnimalCollective { }

public class Class
{
    public string Name { get; }
    public Class(string name) { Name = name; }
}

public abstract class Constraint
{
    public string Name { get; }
    protected Constraint(string name) { Name = name; }
}

public class EdgeDistanceConstraint : Constraint
{
    public Area Area { get; }
    public float Distance { get; }
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name) { Area = area; Distance = distance; }
}

public class ClassDistanceConstraint : Constraint
{
    public Class Class { get; }
    public float Distance { get; }
    public ClassDistanceConstraint(string name, Class cls, float distance) : base(name) { Class = cls; Distance = distance; }
}

public class Area
{
    public string Name { get; }
    public Area Parent { get; private set; }
    public float X { get; private set; } = 0.5f; // map fractions
    public float Z { get; private set; } = 0.5f;
    public float MinSize { get; private set; }
    public float MaxSize { get; private set; }
    public string Terrain { get; private set; }
    public Dictionary<string, string> TerrainReplacements { get; } = new Dictionary<string, string>();
    public List<Class> Classes { get; } = new List<Class>();
    public int Player { get; private set; } = -1;
    public float Coherence { get; private set; }
    public int MinBlobs { get; private set; }
    public int MaxBlobs { get; private set; }
    public bool WarnFailure { get; private set; } = true;
    public bool Quest { get; private set; }

    public Area(string name) { Name = name; }

    public Area CreateChildArea(string name) => new Area(name) { Parent = this, X = X, Z = Z };
    public void SetSize(float min, float max) { MinSize = min; MaxSize = max; }
    public void SetLocation(float x, float z) { X = x; Z = z; }
    public void SetTerrainType(string terrain) => Terrain = terrain;
    public void AddTerrainReplacement(string from, string to) => TerrainReplacements[from] = to;
    public void AddToClass(Class cls) => Classes.Add(cls);
    public void SetAsPlayersArea(int player) => Player = player;
    public void SetCoherence(float coherence) => Coherence = coherence;
    public void SetMinBlobs(int blobs) => MinBlobs = blobs;
    public void SetMaxBlobs(int blobs) => MaxBlobs = blobs;
    public void SetToPlayerLoc(int player) => SetLocation(RandomMap.Map.Players[player].X, RandomMap.Map.Players[player].Z);
    public void SetWarnFailure(bool warn) => WarnFailure = warn;
    public void SetQuest(bool quest) => Quest = quest;
    /// <summary>A built area is found by FindArea.</summary>
    public void Build() => RandomMap.Map.Areas.Add(this);
}

public class ObjectDef
{
    public int mID;
    public string Name { get; }
    public List<string> Items { get; } = new List<string>();
    public List<Class> Classes { get; } = new List<Class>();
    public List<Constraint> Constraints { get; } = new List<Constraint>();
    public string QuestTargetIndicator { get; private set; }
    public float MinDistance { get; private set; }
    public float MaxDistance { get; private set; }
    readonly Dictionary<int, int> m_LastPlacedOfPlayer = new Dictionary<int, int>();

    public ObjectDef(string name)
    {
        Name = name;
        mID = RandomMap.Map.NextObjectDefId++;
    }

    /// <summary>Adds count of the proto to each placed instance; false for no proto.</summary>
    public bool AddItem(string proto, int count, float clusterDistance)
    {
        if (string.IsNullOrEmpty(proto))
            return false;
        for (int i = 0; i < count; i++)
            Items.Add(proto);
        return true;
    }
    public void AddToClass(Class cls) => Classes.Add(cls);
    public void AddConstraint(Constraint constraint) => Constraints.Add(constraint);
    public void SetQuestTargetIndicator(string effect) => QuestTargetIndicator = effect;
    public void SetMinDistance(float distance) => MinDistance = distance;
    public void SetMaxDistance(float distance) => MaxDistance = distance;
    public void PlaceInArea(int player, Area area, int count) => Place(player, area, area.X, area.Z, count, "PlaceInArea");
    public void PlaceAtAreaLoc(int player, Area area, int count) => Place(player, area, area.X, area.Z, count, "PlaceAtAreaLoc");
    public void PlaceAtLoc(int player, float xFraction, float zFraction, int count) => Place(player, null, xFraction, zFraction, count, "PlaceAtLoc");
    /// <summary>The unit this definition last placed for the player, -1 when none: GetUnitPosition reads it.</summary>
    public int GetUnitPlacedOfPlayer(int player) => m_LastPlacedOfPlayer.TryGetValue(player, out int unit) ? unit : -1;

    void Place(int player, Area area, float x, float z, int count, string how) =>
        m_LastPlacedOfPlayer[player] = RandomMap.Map.Place("object", Name, Items, player, area, x, z, count, how);
}

public class Grouping
{
    public string Name { get; }
    public string Data { get; }
    public bool PlaceOffMapOK { get; private set; }
    public List<Class> Classes { get; } = new List<Class>();
    public List<Constraint> Constraints { get; } = new List<Constraint>();
    public GroupingRotationType RotationType { get; private set; }
    public bool RotateUnitOrientations { get; private set; }

    public Grouping(string name, string data) { Name = name; Data = data; }

    public void SetGroupingPlaceOffMapOK(bool ok) => PlaceOffMapOK = ok;
    public void AddToClass(Class cls) => Classes.Add(cls);
    public void SetRotationType(GroupingRotationType type) => RotationType = type;
    public void SetRotateUnitOrientations(bool rotate) => RotateUnitOrientations = rotate;
    public void AddConstraint(Constraint constraint) => Constraints.Add(constraint);
    public void PlaceInArea(int player, Area area, int count) => Place(player, area, area.X, area.Z, count, "PlaceInArea");
    public void PlaceAtAreaLoc(int player, Area area, int count) => Place(player, area, area.X, area.Z, count, "PlaceAtAreaLoc");
    public void PlaceAtLoc(int player, float xFraction, float zFraction, int count) => Place(player, null, xFraction, zFraction, count, "PlaceAtLoc");

    void Place(int player, Area area, float x, float z, int count, string how) =>
        RandomMap.Map.Place("grouping", Name, new List<string> { Data }, player, area, x, z, count, how);
}
