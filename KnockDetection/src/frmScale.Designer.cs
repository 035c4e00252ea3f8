using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmScale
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
            lblWidth = new Label();
            nmWidth = new NumericUpDown();
            lblHeight = new Label();
            nmHeight = new NumericUpDown();
            btnApply = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)nmWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmHeight).BeginInit();
            SuspendLayout();
            // 
            // lblWidth
            // 
            lblWidth.AutoSize = true;
            lblWidth.Location = new Point(12, 15);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new Size(30, 13);
            lblWidth.TabIndex = 0;
            lblWidth.Text = "Width";
            // 
            // nmWidth
            // 
            nmWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            nmWidth.Location = new Point(110, 13);
            nmWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nmWidth.Name = "nmWidth";
            nmWidth.Size = new Size(80, 20);
            nmWidth.TabIndex = 1;
            // 
            // lblHeight
            // 
            lblHeight.AutoSize = true;
            lblHeight.Location = new Point(12, 44);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new Size(36, 13);
            lblHeight.TabIndex = 2;
            lblHeight.Text = "Height";
            // 
            // nmHeight
            // 
            nmHeight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            nmHeight.Location = new Point(110, 42);
            nmHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nmHeight.Name = "nmHeight";
            nmHeight.Size = new Size(80, 20);
            nmHeight.TabIndex = 3;
            // 
            // btnApply
            // 
            btnApply.Location = new Point(34, 78);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 4;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(115, 78);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 5;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // frmScale
            // 
            AcceptButton = btnApply;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(204, 113);
            Controls.Add(btnClose);
            Controls.Add(btnApply);
            Controls.Add(nmHeight);
            Controls.Add(lblHeight);
            Controls.Add(nmWidth);
            Controls.Add(lblWidth);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmScale";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Screen Scale & Size";
            ((System.ComponentModel.ISupportInitialize)nmWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmHeight).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblWidth;
        internal NumericUpDown nmWidth;
        internal Label lblHeight;
        internal NumericUpDown nmHeight;
        internal Button btnApply;
        internal Button btnClose;
    }
}
