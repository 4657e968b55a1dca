using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

// Plays the start program, as the README starts it, with a script of commands and a folder of its own for the saved
// preferences.
static class Play
{
	public static string NewPrefs(string saved = "")
	{
		string folder = Directory.CreateTempSubdirectory("prefs").FullName;
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), saved);
		return folder;
	}

	public static string Run(string commands, string prefs = null)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		start.Environment["GAME_PREFS_DIR"] = prefs ?? NewPrefs();
		using Process p = Process.Start(start);
		p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}

	// What each show printed, in order.
	public static string[] Shows(string output)
	{
		string[] parts = Regex.Split(output, @"(?m)^(?=scene \d+$)");
		return parts[1..];
	}
}
