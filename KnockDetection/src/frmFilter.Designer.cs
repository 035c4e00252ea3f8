using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmFilter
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
            lblMin = new Label();
            nmMin = new NumericUpDown();
            lblMax = new Label();
            nmMax = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nmMin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmMax).BeginInit();
            SuspendLayout();
            // 
            // lblMin
            // 
            lblMin.AutoSize = true;
            lblMin.Location = new Point(12, 15);
            lblMin.Name = "lblMin";
            lblMin.Size = new Size(60, 13);
            lblMin.TabIndex = 0;
            lblMin.Text = "Lowest RPM";
            // 
            // nmMin
            // 
            nmMin.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nmMin.Location = new Point(110, 13);
            nmMin.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nmMin.Name = "nmMin";
            nmMin.Size = new Size(80, 20);
            nmMin.TabIndex = 1;
            // 
            // lblMax
            // 
            lblMax.AutoSize = true;
            lblMax.Location = new Point(12, 44);
            lblMax.Name = "lblMax";
            lblMax.Size = new Size(66, 13);
            lblMax.TabIndex = 2;
            lblMax.Text = "Highest RPM";
            // 
            // nmMax
            // 
            nmMax.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            nmMax.Location = new Point(110, 42);
            nmMax.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            nmMax.Name = "nmMax";
            nmMax.Size = new Size(80, 20);
            nmMax.TabIndex = 3;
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
            btnCancel.Location = new Point(115, 78);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // frmFilter
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(204, 113);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(nmMax);
            Controls.Add(lblMax);
            Controls.Add(nmMin);
            Controls.Add(lblMin);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFilter";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Knock Filter";
            ((System.ComponentModel.ISupportInitialize)nmMin).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmMax).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblMin;
        internal NumericUpDown nmMin;
        internal Label lblMax;
        internal NumericUpDown nmMax;
        internal Button btnOK;
        internal Button btnCancel;
    }
}
