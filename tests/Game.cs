using System;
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

	// The status line printed last.
	public static string Screen(string output) => output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Last(l => l.Contains(" | timeScale "));
}
