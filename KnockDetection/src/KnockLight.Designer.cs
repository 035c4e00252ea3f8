using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class KnockLight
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
            timerOff = new Timer(components);
            SuspendLayout();
            // 
            // timerOff
            // 
            timerOff.Interval = 300;
            timerOff.Tick += timerOff_Tick;
            // 
            // KnockLight
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DarkGray;
            ClientSize = new Size(200, 200);
            Name = "KnockLight";
            Text = "Knock Light";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion

        internal Timer timerOff;
    }
}
