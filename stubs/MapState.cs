// Stand-in for the game's map engine, which can't be had here. It does no game logic: it keeps
// what a map script asks for (areas, placed objects, armies, triggers, the log and the status)
// so that the host can print it and the tests can read it. One map at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>One condition or effect of a trigger: the engine call's name without its prefix, and its arguments in order.</summary>
public sealed class TriggerItem
{
    public string Name { get; }
    public object[] Args { get; }
    public TriggerItem(string name, object[] args) { Name = name; Args = args; }
    public override string ToString() =>
        Name + "(" + string.Join(", ", Args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
}

public sealed class Trigger
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool Active { get; set; }
    public bool RunImmediately { get; set; }
    public bool Loop { get; set; }
    public int Priority { get; set; }
    public List<TriggerItem> Conditions { get; } = new List<TriggerItem>();
    public List<TriggerItem> Effects { get; } = new List<TriggerItem>();
}

/// <summary>One Place call of an object definition or a grouping: where it went, for whom, how many.</summary>
public sealed class Placement
{
    public int Id { get; set; }
    public string Kind { get; set; } // "object" or "grouping"
    public string Name { get; set; }
    public List<string> Items { get; set; } // the protos, or the grouping's data
    public int Player { get; set; }
    public string Area { get; set; } // null when placed at a point
    public string How { get; set; } // PlaceInArea, PlaceAtAreaLoc or PlaceAtLoc
    public float X { get; set; } // meters
    public float Z { get; set; }
    public int Count { get; set; }
}

public sealed class Army
{
    public int Id { get; set; }
    public int Player { get; set; }
    public string Name { get; set; }
    public List<int> ObjectDefs { get; } = new List<int>();
}

public sealed class PlayerInfo
{
    public int Id { get; set; }
    public float X { get; set; } // start location, map fractions
    public float Z { get; set; }
    public bool Human { get; set; }
    public bool Spectator { get; set; }
}

/// <summary>A scenario's object to place, as the map script reads it through ExternObjGet*.</summary>
public sealed class ExternalObject
{
    public string Type, Name, Data, Area;
    public int Team, Count;
    public bool ForceToCenter, UseQuestTargetIndicator, RotateUnitOrientations;
    public GroupingRotationType RotationType;
}

public sealed class MapState
{
    public Dictionary<string, string> Variables { get; }
    public Random Random { get; }
    public List<string> Log { get; } = new List<string>();
    public string StatusText { get; set; } = "";
    public float StatusProgress { get; set; }
    public string ScenarioFile { get; set; }
    public bool SkipBeautify { get; set; }
    public string Terrain { get; set; }
    public float Width { get; set; } // meters
    public float Height { get; set; }
    public SortedDictionary<int, PlayerInfo> Players { get; } = new SortedDictionary<int, PlayerInfo>();
    public List<ExternalObject> ExternalObjects { get; } = new List<ExternalObject>();
    public List<Area> Areas { get; } = new List<Area>();
    public List<Placement> Placed { get; } = new List<Placement>();
    public List<Army> Armies { get; } = new List<Army>();
    public List<Trigger> Triggers { get; } = new List<Trigger>();
    public Trigger CurrentTrigger { get; set; }
    public Dictionary<string, List<Constraint>> QuestTargetConstraints { get; } = new Dictionary<string, List<Constraint>>();
    public Dictionary<string, bool> QuestTargetPlaceAtCenter { get; } = new Dictionary<string, bool>();
    public int NextObjectDefId { get; set; } = 1;

    public MapState(IDictionary<string, string> variables, int seed)
    {
        Variables = new Dictionary<string, string>(variables ?? new Dictionary<string, string>());
        Random = new Random(seed);
    }

    public Trigger FindTrigger(string name) => Triggers.Find(t => t.Name == name);

    internal int Place(string kind, string name, List<string> items, int player, Area area, float xFraction, float zFraction, int count, string how)
    {
        var placement = new Placement
        {
            Id = Placed.Count, Kind = kind, Name = name, Items = new List<string>(items), Player = player,
            Area = area?.Name, How = how, X = xFraction * Width, Z = zFraction * Height, Count = count
        };
        Placed.Add(placement);
        return placement.Id;
    }
}
