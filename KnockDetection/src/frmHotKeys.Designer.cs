using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class frmHotKeys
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
            ListViewItem listViewItem1 = new ListViewItem(new string[] { "Space", "Listen / Stop" });
            ListViewItem listViewItem2 = new ListViewItem(new string[] { "1 - 9", "While replaying: jump to 0% - 80% of the recording" });
            ListViewItem listViewItem3 = new ListViewItem(new string[] { "Ctrl+O", "Open Recording" });
            ListViewItem listViewItem4 = new ListViewItem(new string[] { "Ctrl+S", "Save Recording" });
            ListViewItem listViewItem5 = new ListViewItem(new string[] { "Ctrl+Shift+O", "Open Config" });
            ListViewItem listViewItem6 = new ListViewItem(new string[] { "Ctrl+Shift+S", "Save Config" });
            ListViewItem listViewItem7 = new ListViewItem(new string[] { "Ctrl+D", "Virtual Dyno" });
            ListViewItem listViewItem8 = new ListViewItem(new string[] { "F3", "Recent Recordings" });
            ListViewItem listViewItem9 = new ListViewItem(new string[] { "F4", "View Log" });
            ListViewItem listViewItem10 = new ListViewItem(new string[] { "Shift (held)", "Dragging a threshold point moves the whole curve" });
            listViewKeys = new ListView();
            columnKey = new ColumnHeader();
            columnAction = new ColumnHeader();
            btnClose = new Button();
            SuspendLayout();
            // 
            // listViewKeys
            // 
            listViewKeys.Columns.AddRange(new ColumnHeader[] { columnKey, columnAction });
            listViewKeys.FullRowSelect = true;
            listViewKeys.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewKeys.Items.AddRange(new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3, listViewItem4, listViewItem5, listViewItem6, listViewItem7, listViewItem8, listViewItem9, listViewItem10 });
            listViewKeys.Location = new Point(12, 12);
            listViewKeys.MultiSelect = false;
            listViewKeys.Name = "listViewKeys";
            listViewKeys.Size = new Size(420, 200);
            listViewKeys.TabIndex = 0;
            listViewKeys.UseCompatibleStateImageBehavior = false;
            listViewKeys.View = View.Details;
            // 
            // columnKey
            // 
            columnKey.Text = "Key";
            columnKey.Width = 100;
            // 
            // columnAction
            // 
            columnAction.Text = "Action";
            columnAction.Width = 300;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(357, 220);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // frmHotKeys
            // 
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(444, 255);
            Controls.Add(btnClose);
            Controls.Add(listViewKeys);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmHotKeys";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Hot Keys";
            ResumeLayout(false);
        }

        #endregion

        internal ListView listViewKeys;
        internal ColumnHeader columnKey;
        internal ColumnHeader columnAction;
        internal Button btnClose;
    }
}
