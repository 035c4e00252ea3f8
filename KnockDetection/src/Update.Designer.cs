using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class Update
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblFile = new Label();
            btnBrowse = new Button();
            progressBar1 = new ProgressBar();
            btnUpdate = new Button();
            lblStatus = new Label();
            SuspendLayout();
            // 
            // lblFile
            // 
            lblFile.AutoEllipsis = true;
            lblFile.Location = new Point(12, 17);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(261, 13);
            lblFile.TabIndex = 0;
            lblFile.Text = "No file chosen";
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(279, 12);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(12, 41);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(342, 23);
            progressBar1.TabIndex = 2;
            // 
            // btnUpdate
            // 
            btnUpdate.Location = new Point(279, 70);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(75, 23);
            btnUpdate.TabIndex = 3;
            btnUpdate.Text = "Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 75);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(0, 13);
            lblStatus.TabIndex = 4;
            // 
            // Update
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(366, 105);
            Controls.Add(lblStatus);
            Controls.Add(btnUpdate);
            Controls.Add(progressBar1);
            Controls.Add(btnBrowse);
            Controls.Add(lblFile);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Update";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Update Device";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblFile;
        private Button btnBrowse;
        internal ProgressBar progressBar1;
        private Button btnUpdate;
        internal Label lblStatus;
    }
}
