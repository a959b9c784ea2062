/*
 * Runs real ffmpeg cuts through FFmpegProgram. OnFinish comes from a worker thread, so the tests
 * wait on a ManualResetEvent with a timeout rather than on a message loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FreeVideoCutter;
using FreeVideoCutter.Model;
using Xunit;

public class FFmpegProgramTests
{
    [Fact]
    public void CutsTheRange()
    {
        string dest = Path.Combine(Clips.Dir, "cut.mp4");
        ManualResetEvent finished = new ManualResetEvent(false);
        FFmpegProgram program = new FFmpegProgram();
        program.OnFinish += () => finished.Set();

        program.Start(Setting(1000000, 2000000, Clips.Video, dest));

        Assert.True(finished.WaitOne(TimeSpan.FromSeconds(30)));
        // This is a 2 s cut from the 1 s mark of the 4 s clip, and the range around 2 s is kept
        // wide.
        Assert.InRange(Clips.Duration(dest), 1500000, 2600000);
    }

    [Fact]
    public void StopKillsFfmpegAndRemovesThePartialOutput()
    {
        // With no writer, ffmpeg waits on the FIFO for as long as it is left running.
        string source = Path.Combine(Clips.Dir, "stream.ts");
        // mkfifo makes the source a named pipe, so this test needs a system with mkfifo on its
        // path.
        Process.Start("mkfifo", "\"" + source + "\"").WaitForExit();
        string dest = Path.Combine(Clips.Dir, "partial.ts");
        File.WriteAllText(dest, "partial");
        ManualResetEvent finished = new ManualResetEvent(false);
        FFmpegProgram program = new FFmpegProgram();
        program.OnFinish += () => finished.Set();

        program.Start(Setting(0, 1000000, source, dest));
        // Gives ffmpeg time to start and block before Stop kills it.
        Thread.Sleep(2000);
        program.Stop();

        // dest was written beforehand, so its absence shows that Stop deletes the destination;
        // OnFinish still fires afterwards.
        Assert.False(File.Exists(dest));
        Assert.True(finished.WaitOne(TimeSpan.FromSeconds(10)));
    }

    static FFmpegProgram.Setting Setting(long offset, long length, string source, string dest)
    {
        FFmpegProgram.Setting setting = new FFmpegProgram.Setting();
        setting.offset = offset;
        setting.length = length;
        setting.offsetString = ProjectCommon.FormatTime(offset);
        setting.lengthString = ProjectCommon.FormatTime(length);
        setting.sourceFilename = source;
        setting.destFilename = dest;
        return setting;
    }
}
