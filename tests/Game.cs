using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Starts the game as the README's start command does, in a process of its own, and types
/// commands into it; each Game has its own PlayerPrefs file, which lasts from one run to the next.
/// </summary>
public class Game
{
    readonly string prefs = Path.GetTempFileName();
    public string Output;

    public Game(string savedPrefs = "")
    {
        File.WriteAllText(prefs, savedPrefs);
    }

    public Game Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory
        };
        start.Environment["PLAYERPREFS"] = prefs;
        using (var process = Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            process.StandardInput.Close();
            Output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
        }
        Assert.DoesNotContain("Exception:", Output);
        return this;
    }

    /// <summary>The lines that the n-th `look` printed (the last by default).</summary>
    public string[] Look(int n = -1)
    {
        string[] looks = ("\n" + Output).Split("\nscene ").Skip(1).ToArray();
        return ("scene " + looks[n < 0 ? looks.Length + n : n]).Split('\n');
    }

    /// <summary>The object's line in the n-th look, or null where it is not shown.</summary>
    public string Shown(string path, int n = -1)
    {
        return Look(n).FirstOrDefault(l => l == path || l.StartsWith(path + ":"));
    }

    /// <summary>The paths of the objects shown in the n-th look that start with the prefix.</summary>
    public string[] Paths(string prefix, int n = -1)
    {
        return Look(n).Where(l => l.StartsWith(prefix)).Select(l => l.Split(':')[0]).ToArray();
    }

    public string Line(string start, int n = -1)
    {
        return Look(n).First(l => l.StartsWith(start));
    }
}
