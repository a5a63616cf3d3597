using System.Globalization;
using System.Reflection;

// The engine stand-in keeps one map at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the script as the host does, and reads what the engine stand-in kept.</summary>
static class MapRun
{
    public const string Scenario = "survival.scn";

    /// <summary>A new map with these "name=value" lobby variables, the shipped scenario unless one is given.</summary>
    public static MapState Run(params string[] variables) => RunScript(new RMScript(), variables);

    public static MapState RunScript(RMScript script, params string[] variables)
    {
        var lobby = variables.Select(v => v.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        lobby.TryAdd("scenarioFile", Scenario);
        RandomMap.NewMap(lobby, lobby.TryGetValue("seed", out string seed) ? int.Parse(seed) : 0);
        script.Main();
        return RandomMap.Map;
    }

    /// <summary>A scenario file: the shipped one's map, players and areas, the given players' kinds changed, and these object rows.</summary>
    public static string WriteScenario(string[] objects, params (int id, string kind)[] players)
    {
        var lines = File.ReadAllLines(Scenario).Where(l => !l.StartsWith("object")).ToList();
        foreach (var (id, kind) in players)
            lines = lines.Select(l => l.StartsWith("player " + id + " ") ? string.Join(' ', l.Split(' ')[..4]) + " " + kind : l).ToList();
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, lines.Concat(objects));
        return file;
    }

    public static object CallPrivate(this RMScript script, string method, params object[] args) =>
        typeof(RMScript).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(script, args);

    public static Trigger T(this MapState map, string name) => map.FindTrigger(name) ?? throw new Xunit.Sdk.XunitException("no trigger " + name);

    public static IEnumerable<Trigger> Named(this MapState map, string prefix) => map.Triggers.Where(t => t.Name.StartsWith(prefix));

    /// <summary>The effects of that name, each as its arguments joined by ", ".</summary>
    public static List<string> Do(this Trigger trigger, string name) =>
        trigger.Effects.Where(e => e.Name == name).Select(Args).ToList();

    public static List<string> If(this Trigger trigger, string name) =>
        trigger.Conditions.Where(e => e.Name == name).Select(Args).ToList();

    public static List<string> Do(this MapState map, string name) => map.Triggers.SelectMany(t => t.Do(name)).ToList();

    static string Args(TriggerItem item) => string.Join(", ", item.Args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)));

    public static float Timer(this Trigger trigger) => (float)trigger.Conditions.Single(c => c.Name == "Timer").Args[0];

    /// <summary>The trigger location string of a scenario area's location.</summary>
    public static string Loc(this MapState map, string area)
    {
        Area a = RandomMap.FindArea(area);
        return RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(a.X), RandomMap.ZFractionToMeters(a.Z));
    }

    /// <summary>The wave helper's spawn triggers, one a group.</summary>
    public static IEnumerable<Trigger> Spawns(this MapState map) => map.Named("UtilsWA_WAVE_").Where(t => t.Name.EndsWith("_SPAWN"));

    public static string DeployLoc(this Trigger spawn) => (string)spawn.Effects.First(e => e.Name == "ArmyDeploy").Args[3];

    public static List<string> Units(this Trigger spawn) =>
        spawn.Effects.Where(e => e.Name == "ArmyDeploy").Select(e => e.Args[2] + " x" + e.Args[4]).ToList();

    /// <summary>The targets the spawned army is sent to, in order, following each move's arrival trigger.</summary>
    public static List<string> Route(this MapState map, Trigger spawn)
    {
        var route = new List<string>();
        int next = (int)spawn.Effects.First(e => e.Name == "FireEvent").Args[0];
        while (next != -1 && route.Count < 10)
        {
            TriggerItem move = map.Triggers[next].Effects.Single(e => e.Name == "ArmyMove");
            route.Add((string)move.Args[2]);
            next = (int)move.Args[4];
        }
        return route;
    }

    /// <summary>All groups of the wave whose first group carries the READY flag of that wave number.</summary>
    public static List<Trigger> WaveGroups(this MapState map, int wave)
    {
        Trigger first = map.Spawns().Single(t => t.Do("QuestVarSet").Contains("INVASION_WAVE_" + wave + "_READY, 1"));
        int index = int.Parse(first.Name.Split('_')[2]);
        var groups = new List<Trigger>();
        for (Trigger t = first; t != null && t.Timer() - first.Timer() < 100 && t.Units().SequenceEqual(first.Units()); t = map.FindTrigger("UtilsWA_WAVE_" + ++index + "_SPAWN"))
            groups.Add(t);
        return groups;
    }
}
