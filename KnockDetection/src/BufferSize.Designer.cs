using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class BufferSize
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
            lblBufferSize = new Label();
            nmBufferSize = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nmBufferSize).BeginInit();
            SuspendLayout();
            // 
            // lblBufferSize
            // 
            lblBufferSize.AutoSize = true;
            lblBufferSize.Location = new Point(12, 15);
            lblBufferSize.Name = "lblBufferSize";
            lblBufferSize.Size = new Size(103, 13);
            lblBufferSize.TabIndex = 0;
            lblBufferSize.Text = "Capture buffer (ms)";
            // 
            // nmBufferSize
            // 
            nmBufferSize.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            nmBufferSize.Location = new Point(130, 13);
            nmBufferSize.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nmBufferSize.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            nmBufferSize.Name = "nmBufferSize";
            nmBufferSize.Size = new Size(80, 20);
            nmBufferSize.TabIndex = 1;
            nmBufferSize.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // btnOK
            // 
            btnOK.Location = new Point(54, 48);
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
            btnCancel.Location = new Point(135, 48);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // BufferSize
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(224, 83);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(nmBufferSize);
            Controls.Add(lblBufferSize);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BufferSize";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Buffer Size";
            ((System.ComponentModel.ISupportInitialize)nmBufferSize).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        internal Label lblBufferSize;
        internal NumericUpDown nmBufferSize;
        internal Button btnOK;
        internal Button btnCancel;
    }
}
