using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmXfer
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
            components = new System.ComponentModel.Container();
            label1 = new Label();
            btnTransfer = new Button();
            lblStatus = new Label();
            timerXfer = new Timer(components);
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 17);
            label1.Name = "label1";
            label1.Size = new Size(225, 13);
            label1.TabIndex = 0;
            label1.Text = "Transfer the log stored on the device to a file.";
            // 
            // btnTransfer
            // 
            btnTransfer.Location = new Point(279, 12);
            btnTransfer.Name = "btnTransfer";
            btnTransfer.Size = new Size(75, 23);
            btnTransfer.TabIndex = 1;
            btnTransfer.Text = "Transfer";
            btnTransfer.UseVisualStyleBackColor = true;
            btnTransfer.Click += btnTransfer_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 46);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(0, 13);
            lblStatus.TabIndex = 2;
            // 
            // timerXfer
            // 
            timerXfer.Interval = 200;
            timerXfer.Tick += timerXfer_Tick;
            // 
            // frmXfer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(366, 71);
            Controls.Add(lblStatus);
            Controls.Add(btnTransfer);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmXfer";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Transfer Log";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        internal Button btnTransfer;
        internal Label lblStatus;
        private Timer timerXfer;
    }
}
