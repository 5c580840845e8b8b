using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example (the start) on typed commands, as a player would, in this process: each run is
/// a fresh launch of the game on the prefs file of the test, so a second run is a restart.
/// </summary>
public class Play : IDisposable
{
	public string prefs = Path.GetTempFileName();
	public string output;

	public string Run(string commands, params string[] args)
	{
		Engine.Reset();
		Engine.FrameStep = 0.02f;
		Assembly game = typeof(GameController).Assembly;
		foreach (Type type in game.GetTypes().Where(t => !t.ContainsGenericParameters))
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && f.FieldType.Assembly == game) f.SetValue(null, null);
		typeof(Jalrinor.Cs.Singleton<FlurryLogger>).GetField("sInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetIn(new StringReader(commands.Replace(";", "\n")));
		Console.SetOut(written);
		try {
			Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new[] { "--prefs", prefs }.Concat(args).ToArray() });
		}
		finally {
			Console.SetOut(console);
		}
		output = written.ToString();
		return output;
	}

	/// <summary>
	/// Writes the prefs a player would have from earlier sessions: key=value, ';'-separated.
	/// </summary>
	public void Saved(string saved)
	{
		File.WriteAllText(prefs, saved.Replace(";", "\n") + "\n");
	}

	/// <summary>
	/// What the last run printed after the last command that starts with the given text.
	/// </summary>
	public string After(string command)
	{
		return output.Substring(output.LastIndexOf("> " + command));
	}

	public void Dispose()
	{
		AndroidActivity.paid = false;
		File.Delete(prefs);
	}
}
