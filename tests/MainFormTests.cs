/*
 * Drives the main window end to end: it drops the clip, edits both time boxes, runs one cut to
 * completion and then one that must fail. Worker events reach the form through BeginInvoke, so
 * each wait pumps the message loop with Ui.PumpUntil.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FreeVideoCutter;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void CutsTheRangeOfAChosenFile()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            TextBox start = Ui.Find<TextBox>(form, "txtStart");
            TextBox end = Ui.Find<TextBox>(form, "txtEnd");
            DoubleTrackBar bar = Ui.Find<DoubleTrackBar>(form, "ctlTrackBar");
            Button cut = Ui.Find<Button>(form, "btnCut");

            Ui.Drop(Ui.Find<FileDropBox>(form, "ctlFileDropBox"), Clips.Video);
            Assert.True(cut.Enabled);
            Assert.StartsWith("00:00:04.0", end.Text);
            PictureBox preview = Ui.Find<PictureBox>(form, "ctlPreviewImage");
            // The preview comes from a background ffmpeg run and appears later.
            Ui.PumpUntil(() => preview.Image != null);

            start.Text = "00:00:01.000";
            Ui.Raise(start, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            // Enter applies the typed time, and the marker writes its snapped value back into the
            // box.
            Assert.InRange(bar.Value1, 990000, 1000000);
            Assert.Equal(ProjectCommon.FormatTime(bar.Value1), start.Text);
            long value2 = bar.Value2;
            end.Text = "3 seconds";
            Ui.Raise(end, "OnLeave", EventArgs.Empty);
            // On leaving, the malformed text leaves the marker where it was.
            Assert.Equal(value2, bar.Value2);
            Assert.Equal(ProjectCommon.FormatTime(value2), end.Text);

            string dest = Path.Combine(Clips.Dir, "window.mp4");
            form.StartCut(dest);
            Assert.False(cut.Enabled);
            Ui.PumpUntil(() => cut.Enabled);
            Assert.Equal(100, Ui.Find<ProgressBar>(form, "ctlProgress").Value);
            Assert.Equal("Finished", Ui.Find<Label>(form, "lbStatus").Text);
            // The range runs from about 1 s to the 4 s end, so the cut is about 3 s.
            Assert.InRange(Clips.Duration(dest), 2500000, 3600000);

            // ffmpeg cannot write into a folder that is not there.
            form.StartCut(Path.Combine(Clips.Dir, "missing", "window.mp4"));
            Ui.PumpUntil(() => cut.Enabled);
            Assert.Equal("Failed", Ui.Find<Label>(form, "lbStatus").Text);
        }
    }
}
