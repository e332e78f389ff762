using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the host as `dotnet run --project host` does, with the commands as standard input, and
// returns what it printed. Each play starts as a fresh process would: every static field of the
// scripts and the stand-ins back to its first value, the static constructor run again by its
// address, as reflection will not run it twice.
static class Game
{
	public static unsafe string Play(string commands, bool android = false)
	{
		foreach (Type type in new[] { typeof(KiteScript), typeof(GameObject), typeof(AdsManager) }.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				field.SetValue(null, null);
			if (type.TypeInitializer != null)
				((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(commands.Replace("; ", "\n")));
		Program.Main(android ? new[] { "--android" } : new string[0]);
		return output.ToString();
	}

	// The status lines: the first at the start, then one after each command.
	public static string[] Screens(string output) => output.Split('\n').Where(l => l.Contains(" | timeScale ")).ToArray();

	// The kite's height on a status line.
	public static float KiteY(string screen) => float.Parse(screen.Split("kite (")[1].Split(", ")[1].Split(')')[0], CultureInfo.InvariantCulture);

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
