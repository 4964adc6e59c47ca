using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the example program, the game's host, on typed commands and reads what it prints.</summary>
public static class Host
{
	/// <summary>Commands are given on one line, parted by ';'.</summary>
	public static string Run(string commands, string proxy = null)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["http_proxy"] = proxy;
		using var process = Process.Start(start);
		process.StandardInput.Write(commands.Replace("; ", "\n"));
		process.StandardInput.Close();
		var output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	/// <summary>What each look printed, in order: the active objects' names first, then the labels and the state.</summary>
	public static string[] Looks(string commands, string proxy = null) { return Run(commands, proxy).Split("active: ").Skip(1).ToArray(); }

	public static bool Shows(string look, string name) { return look.Split('\n')[0].Split(' ').Contains(name); }
}
