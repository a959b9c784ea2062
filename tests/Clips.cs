using System.Diagnostics;
using System.IO;
using AppLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Media that the tests make with ffmpeg, in a folder of this test run's own.
/// </summary>
static class Clips
{
    public static readonly string Dir = Directory.CreateDirectory(
        Path.Combine(Path.GetTempPath(), "FreeVideoCutter.Tests." + Process.GetCurrentProcess().Id)).FullName;

    /// <summary>4 s of 320x240 video at 25 fps, with 44.1 kHz mono AAC audio.</summary>
    public static string Video
    {
        get { return Make("clip.mp4", "-f lavfi -i testsrc=size=320x240:rate=25:duration=4 -f lavfi -i sine=duration=4 -c:v mpeg4 -c:a aac"); }
    }

    public static string Text
    {
        get
        {
            string path = Path.Combine(Dir, "notes.txt");
            File.WriteAllText(path, "These are notes, not a video.\n");
            return path;
        }
    }

    /// <summary>The duration that Nffmpeg reads, in microseconds.</summary>
    public static long Duration(string path)
    {
        using (Nffmpeg mpeg = new Nffmpeg())
        {
            Assert.True(mpeg.OpenInputFile(path) >= 0);
            long duration = mpeg.GetMediaInfo().duration;
            mpeg.CloseContext();
            return duration;
        }
    }

    static string Make(string name, string arguments)
    {
        string path = Path.Combine(Dir, name);
        if (!File.Exists(path))
        {
            var info = new ProcessStartInfo("ffmpeg", "-nostdin -loglevel error -y " + arguments + " \"" + path + "\"");
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
        return path;
    }
}
