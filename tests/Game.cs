using System.Diagnostics;
using System.Text.RegularExpressions;

// Launches the example as a player would, with typed lines, in a folder of its own (where its
// PlayerPrefs file lives, so a second launch in the same folder sees the first one's).
public sealed class Game
{
	public readonly string Folder = Directory.CreateTempSubdirectory("race").FullName;

	// Saves preferences as an earlier launch would have.
	public Game Prefs(params (string key, object value)[] prefs)
	{
		File.AppendAllLines(Path.Combine(Folder, "PlayerPrefs.txt"), prefs.Select(p => (p.value is int ? "int" : "string") + "\t" + p.key + "\t" + p.value));
		return this;
	}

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

	// What was printed before the first `show`, then from each `show` on.
	public static string[] Shows(string output) { return Regex.Split(output, "\nlevel (?!loaded)"); }

	// The line of the object in the last `show` (or the given one) that reads so far.
	public static string Line(string output, string name, int show = -1)
	{
		string[] shows = Shows(output);
		string part = shows[show < 0 ? shows.Length + show : show];
		return part.Split('\n').LastOrDefault(l => l.StartsWith("  " + name + " ")) ?? "";
	}

	static float Coordinate(string line, int axis) { return float.Parse(Regex.Match(line, @"\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)").Groups[axis].Value); }
	public static float X(string line) { return Coordinate(line, 1); }
	public static float Y(string line) { return Coordinate(line, 2); }
	public static float Z(string line) { return Coordinate(line, 3); }
}
