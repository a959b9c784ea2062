namespace FreeVideoCutter
{
    partial class FileDropBox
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
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlFilename = new System.Windows.Forms.Label();
            this.ctlDuration = new System.Windows.Forms.Label();
            this.ctlPreviewImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPreviewImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSelectFile.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnSelectFile.Location = new System.Drawing.Point(134, 29);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(97, 23);
            this.btnSelectFile.TabIndex = 0;
            this.btnSelectFile.Text = "Select File";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Drag file here or";
            // 
            // ctlFilename
            // 
            this.ctlFilename.BackColor = System.Drawing.Color.Transparent;
            this.ctlFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlFilename.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ctlFilename.Location = new System.Drawing.Point(8, 75);
            this.ctlFilename.Name = "ctlFilename";
            this.ctlFilename.Size = new System.Drawing.Size(440, 44);
            this.ctlFilename.TabIndex = 2;
            this.ctlFilename.Text = "filename";
            // 
            // ctlDuration
            // 
            this.ctlDuration.AutoSize = true;
            this.ctlDuration.BackColor = System.Drawing.Color.Transparent;
            this.ctlDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlDuration.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ctlDuration.Location = new System.Drawing.Point(6, 128);
            this.ctlDuration.Name = "ctlDuration";
            this.ctlDuration.Size = new System.Drawing.Size(195, 29);
            this.ctlDuration.TabIndex = 3;
            this.ctlDuration.Text = "duration: 1 hour";
            // 
            // ctlPreviewImage
            // 
            this.ctlPreviewImage.BackColor = System.Drawing.Color.Transparent;
            this.ctlPreviewImage.Location = new System.Drawing.Point(467, 3);
            this.ctlPreviewImage.MaximumSize = new System.Drawing.Size(246, 186);
            this.ctlPreviewImage.Name = "ctlPreviewImage";
            this.ctlPreviewImage.Size = new System.Drawing.Size(246, 186);
            this.ctlPreviewImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ctlPreviewImage.TabIndex = 4;
            this.ctlPreviewImage.TabStop = false;
            this.ctlPreviewImage.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
            this.ctlPreviewImage.DragEnter += new System.Windows.Forms.DragEventHandler(this.HandleDragEnter);
            this.ctlPreviewImage.DragLeave += new System.EventHandler(this.HandleDragLeave);
            // 
            // FileDropBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ctlPreviewImage);
            this.Controls.Add(this.ctlDuration);
            this.Controls.Add(this.ctlFilename);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectFile);
            this.Name = "FileDropBox";
            this.Size = new System.Drawing.Size(713, 192);
            this.Load += new System.EventHandler(this.FileDropBox_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.HandleDragEnter);
            this.DragLeave += new System.EventHandler(this.HandleDragLeave);
            ((System.ComponentModel.ISupportInitialize)(this.ctlPreviewImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ctlFilename;
        private System.Windows.Forms.Label ctlDuration;
        private System.Windows.Forms.PictureBox ctlPreviewImage;
    }
}
