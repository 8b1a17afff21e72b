using System.Diagnostics;
using System.Text.RegularExpressions;

// Launches the example as a player would, with typed lines, in a folder of its own (where its
// PlayerPrefs file lives, so a second launch in the same folder sees the first one's).
public sealed class Game
{
	public readonly string Folder = Directory.CreateTempSubdirectory("race").FullName;

	public string Play(string lines, params string[] args)
	{
		var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string arg in args) start.ArgumentList.Add(arg);
		using Process process = Process.Start(start);
		process.StandardInput.Write(lines.Replace("; ", "\n") + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	// The line of the object in the last `show` (or the given one) that reads so far.
	public static string Line(string output, string name, int show = -1)
	{
		string[] shows = output.Split("\nlevel ");
		string part = shows[show < 0 ? shows.Length + show : show];
		return part.Split('\n').LastOrDefault(l => l.StartsWith("  " + name + " ")) ?? "";
	}

	public static float Z(string line) { return float.Parse(Regex.Match(line, @"\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)").Groups[3].Value); }
}
