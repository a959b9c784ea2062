/*
 * Exercises Nffmpeg and the native string copies directly, including Dispose paths called twice.
 */
using System.IO;
using AppLib;
using msclr.interop;
using Xunit;

public class NffmpegTests
{
    [Fact]
    public void ProbesDurationSizeFrameRateAndAudio()
    {
        using (Nffmpeg mpeg = new Nffmpeg())
        {
            Assert.True(mpeg.OpenInputFile(Clips.Video) >= 0);
            NMediaInfo info = mpeg.GetMediaInfo();
            mpeg.CloseContext();

            // Duration is in microseconds, so the 4 s clip gives about 4,000,000.
            Assert.InRange(info.duration, 3900000, 4100000);
            Assert.True(info.bitrate > 0);
            Assert.True(info.hasVideo);
            Assert.Equal(320, info.width);
            Assert.Equal(240, info.height);
            Assert.Equal(25f, info.fps);
            Assert.True(info.videoBitrate > 0);
            Assert.True(info.hasAudio);
            Assert.True(info.audioBitrate > 0);
            Assert.Equal(44100, info.audioSampleRate);
            Assert.Equal(1, info.audioChannelCount);
            Assert.Equal(8, info.audioSampleFormat); // AV_SAMPLE_FMT_FLTP, AAC's decoded format
        }
    }

    [Fact]
    public void RefusesTextAndMissingFiles()
    {
        Nffmpeg mpeg = new Nffmpeg();
        // Failure comes back as a negative result, not an exception, and the same object can try
        // another file.
        Assert.True(mpeg.OpenInputFile(Clips.Text) < 0);
        Assert.True(mpeg.OpenInputFile(Path.Combine(Clips.Dir, "missing.mp4")) < 0);
        mpeg.CloseContext();
        mpeg.Dispose();
        // The second Dispose finds the pointer null and does nothing.
        mpeg.Dispose();
    }

    [Fact]
    public unsafe void DisposingNativeCopiesTwiceFreesThemOnce()
    {
        string filename = Clips.Video;
        marshal_context context = new marshal_context();
        context.MarshalToNative(&filename);
        // Each holder frees its copies once; the second Dispose must not free them again.
        context.Dispose();
        context.Dispose();

        char* copy;
        UnicodeStringHolder holder = new UnicodeStringHolder(&copy, filename);
        holder.Dispose();
        holder.Dispose();
    }
}
