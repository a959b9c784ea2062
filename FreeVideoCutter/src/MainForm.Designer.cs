namespace FreeVideoCutter
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctlFileDropBox = new FreeVideoCutter.FileDropBox();
            this.ctlTrackBar = new FreeVideoCutter.DoubleTrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.btnCut = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.ctlProgress = new System.Windows.Forms.ProgressBar();
            this.lbStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ctlFileDropBox
            // 
            this.ctlFileDropBox.Location = new System.Drawing.Point(12, 12);
            this.ctlFileDropBox.Name = "ctlFileDropBox";
            this.ctlFileDropBox.Size = new System.Drawing.Size(713, 192);
            this.ctlFileDropBox.TabIndex = 0;
            this.ctlFileDropBox.OnDurationChange += new FreeVideoCutter.DelegateDurationChange(this.ctlFileDropBox_OnDurationChange);
            this.ctlFileDropBox.OnFileSelected += new FreeVideoCutter.DelegateString(this.ctlFileDropBox_OnFileSelected);
            // 
            // ctlTrackBar
            // 
            this.ctlTrackBar.Location = new System.Drawing.Point(12, 214);
            this.ctlTrackBar.Name = "ctlTrackBar";
            this.ctlTrackBar.Padding = new System.Windows.Forms.Padding(10, 26, 10, 26);
            this.ctlTrackBar.Size = new System.Drawing.Size(713, 52);
            this.ctlTrackBar.TabIndex = 1;
            this.ctlTrackBar.OnValue1Change += new FreeVideoCutter.DelegateValueChange(this.ctlTrackBar_OnValue1Change);
            this.ctlTrackBar.OnValue2Change += new FreeVideoCutter.DelegateValueChange(this.ctlTrackBar_OnValue2Change);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 283);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start:";
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(50, 280);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(100, 20);
            this.txtStart.TabIndex = 3;
            this.txtStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTime_KeyDown);
            this.txtStart.Leave += new System.EventHandler(this.txtTime_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(170, 283);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "End:";
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new System.Drawing.Point(205, 280);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(100, 20);
            this.txtEnd.TabIndex = 5;
            this.txtEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTime_KeyDown);
            this.txtEnd.Leave += new System.EventHandler(this.txtTime_Leave);
            // 
            // btnCut
            // 
            this.btnCut.Enabled = false;
            this.btnCut.Location = new System.Drawing.Point(554, 278);
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(80, 23);
            this.btnCut.TabIndex = 6;
            this.btnCut.Text = "Cut";
            this.btnCut.UseVisualStyleBackColor = true;
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(645, 278);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 23);
            this.btnStop.TabIndex = 7;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // ctlProgress
            // 
            this.ctlProgress.Location = new System.Drawing.Point(12, 314);
            this.ctlProgress.Name = "ctlProgress";
            this.ctlProgress.Size = new System.Drawing.Size(713, 23);
            this.ctlProgress.TabIndex = 8;
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(12, 346);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(713, 20);
            this.lbStatus.TabIndex = 9;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 375);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.ctlProgress);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnCut);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlTrackBar);
            this.Controls.Add(this.ctlFileDropBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Free Video Cutter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private FreeVideoCutter.FileDropBox ctlFileDropBox;
        private FreeVideoCutter.DoubleTrackBar ctlTrackBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Button btnCut;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ProgressBar ctlProgress;
        private System.Windows.Forms.Label lbStatus;
    }
}
