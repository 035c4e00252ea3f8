using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmAutoRecord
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
            lblStart = new Label();
            nmStart = new NumericUpDown();
            lblStop = new Label();
            nmStop = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nmStart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmStop).BeginInit();
            SuspendLayout();
            // 
            // lblStart
            // 
            lblStart.AutoSize = true;
            lblStart.Location = new Point(12, 15);
            lblStart.Name = "lblStart";
            lblStart.Size = new Size(90, 13);
            lblStart.TabIndex = 0;
            lblStart.Text = "Start above RPM";
            // 
            // nmStart
            // 
            nmStart.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nmStart.Location = new Point(110, 13);
            nmStart.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nmStart.Name = "nmStart";
            nmStart.Size = new Size(80, 20);
            nmStart.TabIndex = 1;
            // 
            // lblStop
            // 
            lblStop.AutoSize = true;
            lblStop.Location = new Point(12, 44);
            lblStop.Name = "lblStop";
            lblStop.Size = new Size(84, 13);
            lblStop.TabIndex = 2;
            lblStop.Text = "Stop below RPM";
            // 
            // nmStop
            // 
            nmStop.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nmStop.Location = new Point(110, 42);
            nmStop.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nmStop.Name = "nmStop";
            nmStop.Size = new Size(80, 20);
            nmStop.TabIndex = 3;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(34, 78);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(115, 78);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmAutoRecord
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(204, 113);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(nmStop);
            Controls.Add(lblStop);
            Controls.Add(nmStart);
            Controls.Add(lblStart);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAutoRecord";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Auto Record";
            ((System.ComponentModel.ISupportInitialize)nmStart).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmStop).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblStart;
        internal NumericUpDown nmStart;
        internal Label lblStop;
        internal NumericUpDown nmStop;
        internal Button btnOK;
        internal Button btnCancel;
    }
}
