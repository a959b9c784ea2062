/*
 * Tests the time helpers and the two custom controls apart from the main window. Times are whole
 * microseconds throughout. The tests drive the controls through Ui's raisers, and the drop test
 * reads real media from Clips.
 */
using System.Drawing;
using System.Windows.Forms;
using FreeVideoCutter;
using Xunit;

public class ProjectCommonTests
{
    [Fact]
    public void FormatsAndParsesTimes()
    {
        // 01:02:03.500 is 3600 + 120 + 3.5 = 3723.5 s, which is 3,723,500,000 µs.
        Assert.Equal(3723500000, ProjectCommon.TimeToLong("01:02:03.500"));
        Assert.Equal("01:02:03.500", ProjectCommon.FormatTime(3723500000));
        Assert.True(ProjectCommon.VerifyTimeFormat("00:00:04.000"));
        // A time without zero padding or milliseconds is rejected.
        Assert.False(ProjectCommon.VerifyTimeFormat("1:2:3"));
        Assert.Throws<TimeFormatException>(() => ProjectCommon.TimeToLong("3 seconds"));
    }
}

public class DoubleTrackBarTests
{
    [Fact]
    public void ClampsMarkersAndPutsThemBackAtTheEnds()
    {
        using (Form form = new Form())
        {
            DoubleTrackBar bar = new DoubleTrackBar();
            form.Controls.Add(bar);
            form.Show();
            long reported = -1;
            bar.OnValue2Change += value => reported = value;

            // Setting the length puts both markers back at the ends and reports the new Value2.
            bar.MaxValue = 4000000;
            Assert.Equal(0, bar.Value1);
            Assert.Equal(4000000, bar.Value2);
            Assert.Equal(4000000, reported);

            bar.Value2 = 1000000;
            bar.Value1 = 3000000;
            // Markers snap to the track's positions, so 1000000 may land a little below it, and
            // Value1 moved past Value2 stops there.
            Assert.InRange(bar.Value2, 990000, 1000000);
            Assert.Equal(bar.Value2, bar.Value1);

            bar.MaxValue = 8000000;
            Assert.Equal(0, bar.Value1);
            Assert.Equal(8000000, bar.Value2);
        }
    }
}

public class FileDropBoxTests
{
    [Fact]
    public void TakesADroppedClipAndRefusesText()
    {
        using (FileDropBox box = new FileDropBox())
        {
            long duration = -1;
            string selected = null;
            box.OnDurationChange += value => duration = value;
            box.OnFileSelected += filename => selected = filename;

            Ui.Drop(box, Clips.Video);
            Assert.InRange(duration, 3900000, 4100000);
            Assert.Equal(duration, box.FileDuration);
            Assert.Equal(Clips.Video, selected);

            duration = -1;
            Ui.Drop(box, Clips.Text);
            // A text file is still reported as selected, but it gets duration 0 and raises no
            // duration change.
            Assert.Equal(0, box.FileDuration);
            Assert.Equal(-1, duration);
            Assert.Equal(Clips.Text, selected);
        }
    }

    [Fact]
    public void KeepsThePreviewsAspectRatio()
    {
        using (FileDropBox box = new FileDropBox())
        {
            PictureBox preview = Ui.Find<PictureBox>(box, "ctlPreviewImage");
            box.SetPreviewImage(new Bitmap(160, 120));
            Assert.Equal(new Size(160, 120), preview.Size);
            box.SetPreviewImage(new Bitmap(1280, 720));
            // 1280x720 scales by 246/1280, so the height is 720 × 0.192 ≈ 138; the smaller image
            // keeps its own size.
            Assert.Equal(new Size(246, 138), preview.Size);
        }
    }
}
