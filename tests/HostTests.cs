/*
 * Runs the built UnityHost program under mono as a child process on a script in a fresh temporary
 * folder, and checks its joined output and exit code for the bundled example and for a malformed
 * script.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The host program, run as the README starts it, in a fresh folder (so with no saved PlayerPrefs).
[Collection("Engine")]
public class HostTests
{
    /// <summary>
    /// CallerFilePath fills in this source file's compile-time path; two GetDirectoryName calls
    /// climb from it to the folder above tests, where stubs lives.
    /// </summary>
    static string Repo([CallerFilePath] string here = "") { return Path.GetDirectoryName(Path.GetDirectoryName(here)); }

    static string Host(string script, out int code)
    {
        string dir = Path.Combine(Path.GetTempPath(), "host-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "script.txt"), script);
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Repo(), "stubs/UnityHost/bin/Debug/UnityHost.exe") + "\" script.txt")
        { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process p = Process.Start(start))
        {
            // Standard output is read to its end, then standard error, so the returned text holds
            // all stdout before any stderr.
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            code = p.ExitCode;
            // The folder is deleted before returning, taking the script with it.
            Directory.Delete(dir, true);
            return output;
        }
    }

    [Fact]
    public void ExampleBootsSplashIntoTitleWithDefaultPrefs()
    {
        int code;
        string output = Host(File.ReadAllText(Path.Combine(Repo(), "stubs/UnityHost/example.txt")), out code);
        Assert.Equal(0, code);
        Assert.Contains("scene: splash\nscene: title\nscene = title\nprefs MusicVolume = 1\nprefs SFXVolume = 1\nprefs Shadows = 1\nprefs NagTime = 3\n", output);
        Assert.Contains("music(Clone)  tag=Audio", output);
    }

    [Fact]
    public void MalformedLineStopsWithItsNumberAndNonZeroExit()
    {
        int code;
        string output = Host("new car\npos car 1,x,3\nprint car.Transform.position\n", out code);
        Assert.Equal(1, code);
        Assert.Equal("error: line 2: pos car 1,x,3: not a number: x\n", output);
    }
}
