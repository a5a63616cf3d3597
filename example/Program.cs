// The host's part: what the game does around the map script. It takes the lobby's variables as
// name=value arguments (and "seed", the seed of the engine stand-in's rolls), starts a new map in
// the stand-in, runs RMScript.Main and prints what the script built.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

static class Program
{
    static int Main(string[] args)
    {
        var variables = new Dictionary<string, string>();
        foreach (string arg in args)
        {
            // Each argument is split at its first '=', so a value may itself contain '='. A
            // missing '=' or an empty name (eq of -1 or 0) ends the run with exit code 2 before
            // any map is made.
            int eq = arg.IndexOf('=');
            if (eq <= 0)
            {
                Console.Error.WriteLine("usage: Example [name=value ...], e.g. scenarioFile=example/survival.scn LevelDropDown=2 seed=7");
                return 2;
            }
            // A repeated name keeps its last value. The seed entry stays in the dictionary, so it
            // also reaches the script as a lobby variable.
            variables[arg.Substring(0, eq)] = arg.Substring(eq + 1);
        }
        // With no seed the rolls use 0. A seed that is not an integer makes int.Parse throw.
        int seed = variables.TryGetValue("seed", out string text) ? int.Parse(text, CultureInfo.InvariantCulture) : 0;

        // NewMap must run first: the script and all the printing below read RandomMap.Map, and
        // NewMap replaces it with an empty map.
        RandomMap.NewMap(variables, seed);
        new RMScript().Main();
        MapState map = RandomMap.Map;

        foreach (string line in map.Log)
            Console.WriteLine("Log: " + line);
        if (map.Terrain != null)
            Console.WriteLine("Terrain: " + map.Terrain);
        foreach (Area area in map.Areas)
            Console.WriteLine(Invariant($"Area {area.Name}: at ({area.X}, {area.Z}), size {area.MinSize}-{area.MaxSize}")
                + (area.Terrain != null ? ", terrain " + area.Terrain : "")
                + (area.TerrainReplacements.Count > 0 ? ", " + area.TerrainReplacements.Count + " terrain replacements" : ""));
        // Placements that carry no items are left out of the printout. Coordinates print with at
        // most two decimals, so 0.333 shows as 0.33.
        foreach (Placement placed in map.Placed.Where(p => p.Items.Count > 0))
            Console.WriteLine(Invariant($"Placed {placed.Kind} {placed.Name} [{string.Join(", ", placed.Items)}] x{placed.Count} for player {placed.Player}, {placed.How} {placed.Area} at ({placed.X:0.##}, {placed.Z:0.##})"));
        foreach (Trigger trigger in map.Triggers)
        {
            Console.WriteLine($"Trigger {trigger.Id} {trigger.Name}" + (trigger.Active ? "" : " (inactive)")
                + (trigger.RunImmediately ? " (immediate)" : "") + (trigger.Loop ? " (loop)" : "")
                + (trigger.Priority != 0 ? " (priority " + trigger.Priority + ")" : ""));
            foreach (TriggerItem condition in trigger.Conditions)
                Console.WriteLine("    if " + condition);
            foreach (TriggerItem effect in trigger.Effects)
                Console.WriteLine("    do " + effect);
        }
        Console.WriteLine("Status: " + map.StatusText);
        return 0;
    }

    /// <summary>
    /// Formats the interpolated numbers with the invariant culture, so decimals print with a dot
    /// whatever the machine's culture.
    /// </summary>
    static string Invariant(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);
}
