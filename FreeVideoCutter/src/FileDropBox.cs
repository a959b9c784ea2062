/*
 * Lets the user pick one media file by dragging it onto the control or its preview box, or through
 * a file dialog, and then probes the file with Nffmpeg to show its duration. Both paths run
 * ProcessFile, which records Filename and FileDuration and raises OnDurationChange for a file with
 * audio or video, and then raise OnFileSelected with the same name. SetPreviewImage can be called
 * from any thread to show a scaled preview.
 */
using AppLib;
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace FreeVideoCutter
{
    public partial class FileDropBox : UserControl
    {
        private delegate void DelegateSetPreviewImage(Image image);

        public string Filename { get; set; }
        /// <summary>
        /// Duration as reported by the media probe, at ProjectCommon.c_timebase units per second;
        /// it is 0 after an unrecognized file.
        /// </summary>
        public long FileDuration { get; set; }
        public event DelegateDurationChange OnDurationChange;
        public event DelegateString OnFileSelected;

        public FileDropBox()
        {
            InitializeComponent();
            // Lets the control itself receive the DragEnter and DragDrop events wired up in the
            // designer.
            this.AllowDrop = true;
        }

        private void FileDropBox_Load(object sender, EventArgs e)
        {
            ctlFilename.Text = "";
            ctlDuration.Text = "";
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            string filename = GetDragInFilename(e.Data);
            if (!string.IsNullOrEmpty(filename))
            {
                // Effect stays unset for data that carries no file path, so such a drop is
                // refused; the tint is applied either way and is cleared on leave or drop.
                e.Effect = DragDropEffects.All;
            }

            this.BackColor = Color.FromArgb(50, 244, 189, 189);
        }

        private void HandleDragLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
        }

        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            string filename = GetDragInFilename(e.Data);
            ProcessFile(filename);
            FireFileSelected(filename);

            this.BackColor = Color.Transparent;
        }

        public void SetPreviewImage(Image image)
        {
            if (this.InvokeRequired)
            {
                // Runs this method again on the UI thread through Invoke, which blocks the caller
                // until the preview is set.
                this.Invoke(new DelegateSetPreviewImage(SetPreviewImage), new object[] { image });
                return;
            }

            int nW, nH;
            // Fits the image into 246 x 186 while keeping its aspect ratio: 640 x 480 gives width
            // 246 and height 246 * 480 / 640 = 184.5, rounded to 184; a 1000 x 1000 image first
            // gets 246 x 246, then the height limit makes it 186 x 186.
            nW = (image.Width > 246) ? 246 : image.Width;
            nH = Convert.ToInt32((double)nW * image.Height / image.Width);
            if (nH > 186)
            {
                nH = 186;
                nW = Convert.ToInt32(186.0 * image.Width / image.Height);
            }

            this.ctlPreviewImage.Width = nW;
            this.ctlPreviewImage.Height = nH;
            this.ctlPreviewImage.Image = image;

            // Centers the resized preview vertically within the control.
            this.ctlPreviewImage.Top = this.Height/2 - nH/2;
        }

        private void ProcessFile(string filename)
        {
            this.Filename = filename;
            // The previous file's preview goes; only a file with video gets a new one.
            this.ctlPreviewImage.Image = null;
            this.ctlFilename.Text = filename;
            
            NMediaInfo mediaInfo = ReadVideoFileInfo(filename);
            // A file that cannot be opened or is not recognized still stays in Filename, but
            // OnDurationChange is not raised.
            if (mediaInfo == null || (!mediaInfo.hasAudio && !mediaInfo.hasVideo))
            {
                this.ctlDuration.Text = "The format of the selected file is not recognized";
                this.FileDuration = 0;
                return;
            }

            // Dividing by c_timebase turns the duration into seconds, with a fractional part.
            this.ctlDuration.Text = string.Format("Duration: {0} seconds", (double)mediaInfo.duration / ProjectCommon.c_timebase);
            this.FileDuration = mediaInfo.duration;

            if (OnDurationChange != null)
            {
                OnDurationChange(this.FileDuration);
            }
        }

        private void FireFileSelected(string filename)
        {
            if (this.OnFileSelected != null)
            {
                OnFileSelected(filename);
            }
        }

        private string GetDragInFilename(System.Windows.Forms.IDataObject idataObject)
        {
            string sFormat = System.Windows.Forms.DataFormats.FileDrop;
            string[] Filenames = null;

            // Initialize filename
            string strFilename = string.Empty;
            // Only the first path of a multi-file drop is used; anything that is not a file drop
            // yields an empty string.
            if (idataObject.GetDataPresent(sFormat))
            {
                // Get info about the file(s)
                Filenames = idataObject.GetData(sFormat) as string[];

                // If we have an array with items, we can display the first item
                if ((Filenames != null) && (Filenames.Length > 0))
                {
                    strFilename = Filenames[0];
                }
            }
            return strFilename;
        }

        /// <summary>
        /// To Get Video information,"Duration","Resolution",so on.
        /// </summary>
        private NMediaInfo ReadVideoFileInfo(string sourceFilename)
        {
            Nffmpeg mpeg = new Nffmpeg();
            // A negative result means the file could not be opened; the instance is disposed
            // before returning null.
            if (mpeg.OpenInputFile(sourceFilename) < 0)
            {
                mpeg.Dispose();
                return null;
            }

            NMediaInfo mediaInfo = mpeg.GetMediaInfo();

            // The input is closed and disposed only after the media info has been read from it.
            mpeg.CloseContext();
            mpeg.Dispose();

            return mediaInfo;
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Video/Audio Files (*.avi, *.webm, *.wmv, *.mp4, *.mkv, *.flv, *.rm, *.rmvb, *.mpg, *.mov, *.aac, *.mp3, *.wav, *.wma)|*.avi;*.webm;*.wmv;*.mp4;*.mkv;*.flv;*.rm;*.rmvb;*.mpg;*.mov;*.aac;*.mp3;*.wav;*.wma|All Files (*.*)|*.*";
            // Cancelling the dialog leaves the current file untouched and raises no events.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProcessFile(dlg.FileName);
                FireFileSelected(dlg.FileName);
            }
            dlg.Dispose();
        }
    }
}
