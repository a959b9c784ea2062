namespace FreeVideoCutter
{
    partial class DoubleTrackBar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ctlDrag1 = new System.Windows.Forms.PictureBox();
            this.ctlDrag2 = new System.Windows.Forms.PictureBox();
            this.lbPositionDisplay1 = new System.Windows.Forms.Label();
            this.lbPositionDisplay2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDrag1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDrag2)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlDrag1
            // 
            this.ctlDrag1.BackColor = System.Drawing.Color.Transparent;
            this.ctlDrag1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ctlDrag1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctlDrag1.Location = new System.Drawing.Point(69, 30);
            this.ctlDrag1.Name = "ctlDrag1";
            this.ctlDrag1.Size = new System.Drawing.Size(49, 50);
            this.ctlDrag1.TabIndex = 0;
            this.ctlDrag1.TabStop = false;
            this.ctlDrag1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlDrag1_MouseDown);
            this.ctlDrag1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlDrag1_MouseMove);
            this.ctlDrag1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlDrag1_MouseUp);
            // 
            // ctlDrag2
            // 
            this.ctlDrag2.BackColor = System.Drawing.Color.Transparent;
            this.ctlDrag2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctlDrag2.Location = new System.Drawing.Point(198, 30);
            this.ctlDrag2.Name = "ctlDrag2";
            this.ctlDrag2.Size = new System.Drawing.Size(47, 50);
            this.ctlDrag2.TabIndex = 1;
            this.ctlDrag2.TabStop = false;
            this.ctlDrag2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlDrag2_MouseDown);
            this.ctlDrag2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlDrag2_MouseMove);
            this.ctlDrag2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlDrag2_MouseUp);
            // 
            // lbPositionDisplay1
            // 
            this.lbPositionDisplay1.AutoSize = true;
            this.lbPositionDisplay1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPositionDisplay1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbPositionDisplay1.Location = new System.Drawing.Point(300, 52);
            this.lbPositionDisplay1.Name = "lbPositionDisplay1";
            this.lbPositionDisplay1.Size = new System.Drawing.Size(32, 13);
            this.lbPositionDisplay1.TabIndex = 2;
            this.lbPositionDisplay1.Text = "[lb1]";
            // 
            // lbPositionDisplay2
            // 
            this.lbPositionDisplay2.AutoSize = true;
            this.lbPositionDisplay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPositionDisplay2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbPositionDisplay2.Location = new System.Drawing.Point(347, 52);
            this.lbPositionDisplay2.Name = "lbPositionDisplay2";
            this.lbPositionDisplay2.Size = new System.Drawing.Size(32, 13);
            this.lbPositionDisplay2.TabIndex = 3;
            this.lbPositionDisplay2.Text = "[lb2]";
            // 
            // DoubleTrackBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lbPositionDisplay2);
            this.Controls.Add(this.lbPositionDisplay1);
            this.Controls.Add(this.ctlDrag2);
            this.Controls.Add(this.ctlDrag1);
            this.Name = "DoubleTrackBar";
            this.Size = new System.Drawing.Size(504, 138);
            this.Load += new System.EventHandler(this.DoubleTrackBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ctlDrag1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDrag2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox ctlDrag1;
        private System.Windows.Forms.PictureBox ctlDrag2;
        private System.Windows.Forms.Label lbPositionDisplay1;
        private System.Windows.Forms.Label lbPositionDisplay2;
    }
}
