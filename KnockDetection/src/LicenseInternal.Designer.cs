using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class LicenseInternal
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
            label1 = new Label();
            txtSerial = new TextBox();
            btnActivate = new Button();
            lblMessage = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(76, 13);
            label1.TabIndex = 0;
            label1.Text = "Serial number:";
            // 
            // txtSerial
            // 
            txtSerial.Location = new Point(94, 12);
            txtSerial.Name = "txtSerial";
            txtSerial.Size = new Size(260, 20);
            txtSerial.TabIndex = 1;
            // 
            // btnActivate
            // 
            btnActivate.Location = new Point(279, 38);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new Size(75, 23);
            btnActivate.TabIndex = 2;
            btnActivate.Text = "Activate";
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Click += btnActivate_Click;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(12, 43);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(0, 13);
            lblMessage.TabIndex = 3;
            // 
            // LicenseInternal
            // 
            AcceptButton = btnActivate;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(366, 73);
            Controls.Add(lblMessage);
            Controls.Add(btnActivate);
            Controls.Add(txtSerial);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseInternal";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Activate Serial Number";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        internal TextBox txtSerial;
        internal Button btnActivate;
        internal Label lblMessage;
    }
}
