using Common;
using FreeVideoCutter.Model;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FreeVideoCutter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The running cut, or null. Events of a cut that is no longer this one are ignored.
        /// </summary>
        private FFmpegProgram m_program;

        public MainForm()
        {
            InitializeComponent();
        }

        private void ctlFileDropBox_OnDurationChange(long duration)
        {
            // Both markers go back to the ends.
            ctlTrackBar.MaxValue = duration;
        }

        private void ctlFileDropBox_OnFileSelected(string filename)
        {
            // An unrecognized file has FileDuration 0 and cannot be cut.
            btnCut.Enabled = ctlFileDropBox.FileDuration > 0;
            if (ctlFileDropBox.FileDuration > 0)
            {
                Thread t = new Thread(() => ThreadPreview(filename));
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>
        /// ffmpeg writes the first frame to a temporary image. A file without video writes none,
        /// and then no preview is shown.
        /// </summary>
        private void ThreadPreview(string filename)
        {
            string imageFilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");

            Process process = new Process();
            process.StartInfo.FileName = "ffmpeg.exe";
            process.StartInfo.Arguments = string.Format(@"-v quiet -y -i ""{0}"" -frames:v 1 ""{1}""", filename, imageFilename);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            process.WaitForExit();

            if (File.Exists(imageFilename))
            {
                Image image;
                using (Image fileImage = Image.FromFile(imageFilename))
                {
                    // A copy, so that the file is not held open.
                    image = new Bitmap(fileImage);
                }
                SilentFile.Delete(imageFilename);
                ctlFileDropBox.SetPreviewImage(image);
            }
        }

        private void ctlTrackBar_OnValue1Change(long value)
        {
            txtStart.Text = ProjectCommon.FormatTime(value);
        }

        private void ctlTrackBar_OnValue2Change(long value)
        {
            txtEnd.Text = ProjectCommon.FormatTime(value);
        }

        private void txtTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyTime((TextBox)sender);
            }
        }

        private void txtTime_Leave(object sender, EventArgs e)
        {
            ApplyTime((TextBox)sender);
        }

        /// <summary>
        /// Moves the box's marker to the typed time; the marker's change event writes the snapped
        /// time back. A malformed time leaves the marker, and the box shows its time again.
        /// </summary>
        private void ApplyTime(TextBox box)
        {
            if (ProjectCommon.VerifyTimeFormat(box.Text))
            {
                long value = ProjectCommon.TimeToLong(box.Text);
                if (box == txtStart)
                {
                    ctlTrackBar.Value1 = value;
                }
                else
                {
                    ctlTrackBar.Value2 = value;
                }
            }
            else
            {
                box.Text = ProjectCommon.FormatTime(box == txtStart ? ctlTrackBar.Value1 : ctlTrackBar.Value2);
            }
        }

        private void btnCut_Click(object sender, EventArgs e)
        {
            string extension = Path.GetExtension(ctlFileDropBox.Filename);
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = extension.TrimStart('.');
            dlg.Filter = string.Format("{0} Files (*{0})|*{0}|All Files (*.*)|*.*", extension);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                StartCut(dlg.FileName);
            }
            dlg.Dispose();
        }

        internal void StartCut(string destFilename)
        {
            FFmpegProgram.Setting setting = new FFmpegProgram.Setting();
            setting.offset = ctlTrackBar.Value1;
            setting.length = ctlTrackBar.Value2 - ctlTrackBar.Value1;
            setting.offsetString = ProjectCommon.FormatTime(setting.offset);
            setting.lengthString = ProjectCommon.FormatTime(setting.length);
            setting.sourceFilename = ctlFileDropBox.Filename;
            setting.destFilename = destFilename;

            // The events come from worker threads. BeginInvoke, since Stop blocks the UI thread
            // until the worker has seen ffmpeg exit.
            FFmpegProgram program = new FFmpegProgram();
            program.OnProgress += percentage => BeginInvoke(new Action(() => ShowProgress(program, percentage)));
            program.OnFinish += () => BeginInvoke(new Action(() => FinishCut(program)));
            m_program = program;

            btnCut.Enabled = false;
            btnStop.Enabled = true;
            ctlProgress.Value = 0;
            lbStatus.Text = "Cutting " + destFilename;
            program.Start(setting);
        }

        /// <summary>
        /// The percentage is of the cut range, as FFmpegProgram reports it.
        /// </summary>
        private void ShowProgress(FFmpegProgram program, long percentage)
        {
            if (program == m_program)
            {
                ctlProgress.Value = (int)Math.Min(percentage, 100);
            }
        }

        private void FinishCut(FFmpegProgram program)
        {
            if (program == m_program)
            {
                if (program.Succeeded)
                {
                    EndCut(100, "Finished");
                }
                else
                {
                    EndCut(0, "Failed");
                }
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Kills ffmpeg and removes the partial file. Its finish event reaches this thread only
            // after EndCut, and is then ignored.
            m_program.Stop();
            EndCut(0, "Stopped");
        }

        /// <summary>
        /// Forgets the cut and makes the window ready to cut again.
        /// </summary>
        private void EndCut(int progress, string status)
        {
            m_program = null;
            ctlProgress.Value = progress;
            lbStatus.Text = status;
            btnCut.Enabled = true;
            btnStop.Enabled = false;
        }
    }
}
