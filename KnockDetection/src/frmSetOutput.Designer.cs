using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmSetOutput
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
            lblDevice = new Label();
            cmbDevices = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblDevice
            // 
            lblDevice.AutoSize = true;
            lblDevice.Location = new Point(12, 15);
            lblDevice.Name = "lblDevice";
            lblDevice.Size = new Size(88, 13);
            lblDevice.TabIndex = 0;
            lblDevice.Text = "Playback device";
            // 
            // cmbDevices
            // 
            cmbDevices.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDevices.FormattingEnabled = true;
            cmbDevices.Location = new Point(110, 12);
            cmbDevices.Name = "cmbDevices";
            cmbDevices.Size = new Size(250, 21);
            cmbDevices.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(204, 48);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(285, 48);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSetOutput
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(374, 83);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(cmbDevices);
            Controls.Add(lblDevice);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSetOutput";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Playback Device";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblDevice;
        internal ComboBox cmbDevices;
        internal Button btnOK;
        internal Button btnCancel;
    }
}
