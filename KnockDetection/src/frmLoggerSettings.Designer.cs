using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmLoggerSettings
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
            lblPort = new Label();
            cmbPort = new ComboBox();
            lblSmoothing = new Label();
            nmSmoothing = new NumericUpDown();
            lblMultiplier = new Label();
            nmMultiplier = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nmSmoothing).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmMultiplier).BeginInit();
            SuspendLayout();
            // 
            // lblPort
            // 
            lblPort.AutoSize = true;
            lblPort.Location = new Point(12, 15);
            lblPort.Name = "lblPort";
            lblPort.Size = new Size(58, 13);
            lblPort.TabIndex = 0;
            lblPort.Text = "Serial port";
            // 
            // cmbPort
            // 
            cmbPort.FormattingEnabled = true;
            cmbPort.Location = new Point(110, 12);
            cmbPort.Name = "cmbPort";
            cmbPort.Size = new Size(150, 21);
            cmbPort.TabIndex = 1;
            // 
            // lblSmoothing
            // 
            lblSmoothing.AutoSize = true;
            lblSmoothing.Location = new Point(12, 44);
            lblSmoothing.Name = "lblSmoothing";
            lblSmoothing.Size = new Size(82, 13);
            lblSmoothing.TabIndex = 2;
            lblSmoothing.Text = "RPM smoothing";
            // 
            // nmSmoothing
            // 
            nmSmoothing.Location = new Point(110, 42);
            nmSmoothing.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nmSmoothing.Name = "nmSmoothing";
            nmSmoothing.Size = new Size(80, 20);
            nmSmoothing.TabIndex = 3;
            nmSmoothing.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblMultiplier
            // 
            lblMultiplier.AutoSize = true;
            lblMultiplier.Location = new Point(12, 73);
            lblMultiplier.Name = "lblMultiplier";
            lblMultiplier.Size = new Size(77, 13);
            lblMultiplier.TabIndex = 4;
            lblMultiplier.Text = "RPM multiplier";
            // 
            // nmMultiplier
            // 
            nmMultiplier.DecimalPlaces = 2;
            nmMultiplier.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nmMultiplier.Location = new Point(110, 71);
            nmMultiplier.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            nmMultiplier.Name = "nmMultiplier";
            nmMultiplier.Size = new Size(80, 20);
            nmMultiplier.TabIndex = 5;
            nmMultiplier.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOK
            // 
            btnOK.Location = new Point(104, 106);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(185, 106);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmLoggerSettings
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(274, 141);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(nmMultiplier);
            Controls.Add(lblMultiplier);
            Controls.Add(nmSmoothing);
            Controls.Add(lblSmoothing);
            Controls.Add(cmbPort);
            Controls.Add(lblPort);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLoggerSettings";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Logger Settings";
            ((System.ComponentModel.ISupportInitialize)nmSmoothing).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmMultiplier).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblPort;
        internal ComboBox cmbPort;
        internal Label lblSmoothing;
        internal NumericUpDown nmSmoothing;
        internal Label lblMultiplier;
        internal NumericUpDown nmMultiplier;
        internal Button btnOK;
        internal Button btnCancel;
    }
}
