using Knock_Detection.Controls;
using NAudio.Gui;
using System.Drawing;
using System.Windows.Forms;

namespace Knock_Detection
{
    partial class Form1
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            timerChartLogger = new Timer(components);
            checkBox1 = new CheckBox();
            toolTipFreq = new ToolTip(components);
            lblRightKnockCount = new Label();
            lblLeftKnockCount = new Label();
            CtrlThresholdL = new Panel();
            pnlthreshLowerL = new Panel();
            pnlthreshLowerR = new Panel();
            CtrlThresholdR = new Panel();
            trkVUPeriod = new TrackBar();
            waveformPainterLeft = new WaveFormPainterAdapter();
            waveformPainterRight = new WaveFormPainterAdapter();
            contextMenuWaveForm = new ContextMenuStrip(components);
            ContextmenuItemLEftSideonly = new ToolStripMenuItem();
            ContextmenuItemRightSideonly = new ToolStripMenuItem();
            viewBothSidesToolStripMenuItem = new ToolStripMenuItem();
            pictureBox1 = new PictureBox();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            openRecordingToolStripMenuItem = new ToolStripMenuItem();
            saveRecFileToolStripMenuItem = new ToolStripMenuItem();
            OpenToolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem1 = new ToolStripMenuItem();
            openPresetToolStripMenuItem = new ToolStripMenuItem();
            samplesFilesToolStripMenuItem = new ToolStripMenuItem();
            sampleConfigsToolStripMenuItem = new ToolStripMenuItem();
            deleteCurrentToolStripMenuItem = new ToolStripMenuItem();
            deleteThisToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            recentFilesToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            licenseToolStripMenuItem = new ToolStripMenuItem();
            activateSerialNumberToolStripMenuItem = new ToolStripMenuItem();
            purchaseSoftwareToolStripMenuItem = new ToolStripMenuItem();
            updateDeviceToolStripMenuItem = new ToolStripMenuItem();
            optionsToolStripMenuItem1 = new ToolStripMenuItem();
            loggerSettingsToolStripMenuItem = new ToolStripMenuItem();
            hotKeysToolStripMenuItem = new ToolStripMenuItem();
            saveRecordingsToolStripMenuItem = new ToolStripMenuItem();
            ignoreOnDecelToolStripMenuItem = new ToolStripMenuItem();
            scaleToolStripMenuItem = new ToolStripMenuItem();
            appearanceToolStripMenuItem = new ToolStripMenuItem();
            hideKnobValuesToolStripMenuItem = new ToolStripMenuItem();
            audioBufferToolStripMenuItem = new ToolStripMenuItem();
            bufferSizeToolStripMenuItem = new ToolStripMenuItem();
            lowLatencyToolStripMenuItem = new ToolStripMenuItem();
            micLevelToolStripMenuItem = new ToolStripMenuItem();
            playbackDeviceSettingsToolStripMenuItem = new ToolStripMenuItem();
            bypassFilterToolStripMenuItem = new ToolStripMenuItem();
            defaultSettingsToolStripMenuItem = new ToolStripMenuItem();
            loadDefaultsToolStripMenuItem = new ToolStripMenuItem();
            highPerformanceModeToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            virtualDynoToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItemXfer = new ToolStripMenuItem();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            menuAutoGainReduction = new ToolStripMenuItem();
            rePlayWithLoggedInfoToolStripMenuItem = new ToolStripMenuItem();
            livePreviewToolStripMenuItem = new ToolStripMenuItem();
            sendKnockOutputSignalToolStripMenuItem = new ToolStripMenuItem();
            alertsToolStripMenuItem = new ToolStripMenuItem();
            flashWindowToolStripMenuItem = new ToolStripMenuItem();
            sayKnockToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            recentRecordingsToolStripMenuItem = new ToolStripMenuItem();
            logOutputToolStripMenuItem = new ToolStripMenuItem();
            knockLightToolStripMenuItem = new ToolStripMenuItem();
            programErrorsToolStripMenuItem = new ToolStripMenuItem();
            statusBarToolStripMenuItem = new ToolStripMenuItem();
            compactViewToolStripMenuItem = new ToolStripMenuItem();
            helpToolStipMenuItem = new ToolStripMenuItem();
            howToUseToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            facebookToolStripMenuItem = new ToolStripMenuItem();
            downloadsToolStripMenuItem = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            rpmStatusLabel = new ToolStripStatusLabel();
            decelStatusLabel = new ToolStripStatusLabel();
            lblRawSound = new ToolStripStatusLabel();
            timerPlayback = new Timer(components);
            timerPnlBoreCalc = new Timer(components);
            timerKnockVoice = new Timer(components);
            timerLevelGainWatch = new Timer(components);
            timerLicenseCheck = new Timer(components);
            panel5 = new Panel();
            label2 = new Label();
            dbMeterPeakLeft = new GradientProgBar();
            panel4 = new Panel();
            label7 = new Label();
            dbMeterPeakRight = new GradientProgBar();
            panel6 = new Panel();
            btnReplay = new Button();
            btnListen = new SplitButton();
            contextMenuRecordButton = new ContextMenuStrip(components);
            recordButtonAutoRecordMenuItem = new ToolStripMenuItem();
            btnStop = new Button();
            groupBoxFilterKnobbs = new GroupBox();
            lblGainTooHigh = new Label();
            pnlFreqCalc = new Panel();
            lblEstFreq = new Label();
            label6 = new Label();
            pnlKnobContainer = new Panel();
            label3 = new Label();
            label4 = new Label();
            lblFreq1 = new Label();
            lblFreq2 = new Label();
            lblPreGain = new Label();
            lblQz = new Label();
            label1 = new Label();
            label5 = new Label();
            potPreAmp = new Pot();
            knobQz = new Pot();
            contextMenuAutoGain = new ContextMenuStrip(components);
            menuAutoGainContext = new ToolStripMenuItem();
            lblBypassed = new Label();
            knobFreq2 = new Pot();
            knobFreq1 = new Pot();
            trkPlaybackPosition = new TrackBar();
            lblPlaybackTime = new Label();
            lblwaveLeftLabel = new Label();
            lblwaveRightLabel = new Label();
            pnlBasicControls = new Panel();
            panelConsoleAndWaves = new Panel();
            pnlWaveForms = new Panel();
            splitContainer2 = new SplitContainer();
            splitContainer1 = new SplitContainer();
            panel1 = new Panel();
            pnlLeftWaveControls = new Panel();
            pnlRightDBmeterControls = new Panel();
            pnlProControls = new Panel();
            pnlProCon1 = new Panel();
            chartAdapter1 = new Controls.chartAdapter();
            pnlLiveInfo = new Panel();
            pnlBoost = new Panel();
            lblBoost = new Label();
            lblPressureType = new Label();
            pnlAFR = new Panel();
            lblRpm = new Label();
            pnlContainer = new Panel();
            splitterMain = new SplitContainer();
            toolStrip1 = new ToolStrip();
            toolStripOpen = new ToolStripButton();
            toolStripSave = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripFilter = new ToolStripButton();
            toolStripLoggerSettings = new ToolStripButton();
            toolStripOriginalLevels = new ToolStripButton();
            comboBoxMicSources = new ToolStripComboBox();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripSavePhoto = new ToolStripDropDownButton();
            btnSnapshot = new ToolStripButton();
            saveGraphToolStripMenuItem = new ToolStripMenuItem();
            screenshotToolStripMenuItem = new ToolStripMenuItem();
            toolStripViewLog = new ToolStripButton();
            toolstripDynoButton = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            btnMenuConnected = new ToolStripButton();
            btnCompactMode = new ToolStripButton();
            timerRPM = new Timer(components);
            timerMonitor = new Timer(components);
            timerCOMPORT = new Timer(components);
            timer1 = new Timer(components);
            toolTipGeneral = new ToolTip(components);
            toolTip3 = new ToolTip(components);
            timerDamConnectedCheck = new Timer(components);
            timerDevices = new Timer(components);
            pageSetupDialog1 = new PageSetupDialog();
            timerStartupSplitterSet = new Timer(components);
            timerAskVolumeReset = new Timer(components);
            timerPreviewKNock = new Timer(components);
            timer2 = new Timer(components);
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            ((System.ComponentModel.ISupportInitialize)trkVUPeriod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            contextMenuWaveForm.SuspendLayout();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            panel6.SuspendLayout();
            contextMenuRecordButton.SuspendLayout();
            groupBoxFilterKnobbs.SuspendLayout();
            pnlFreqCalc.SuspendLayout();
            pnlKnobContainer.SuspendLayout();
            contextMenuAutoGain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trkPlaybackPosition).BeginInit();
            pnlBasicControls.SuspendLayout();
            panelConsoleAndWaves.SuspendLayout();
            pnlWaveForms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            pnlLeftWaveControls.SuspendLayout();
            pnlRightDBmeterControls.SuspendLayout();
            pnlProControls.SuspendLayout();
            pnlProCon1.SuspendLayout();
            pnlLiveInfo.SuspendLayout();
            pnlBoost.SuspendLayout();
            pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitterMain).BeginInit();
            splitterMain.Panel1.SuspendLayout();
            splitterMain.Panel2.SuspendLayout();
            splitterMain.SuspendLayout();
            toolStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // timerChartLogger
            // 
            timerChartLogger.Enabled = true;
            timerChartLogger.Interval = 2;
            timerChartLogger.Tick += timerChartLogger_Tick;
            // 
            // checkBox1
            // 
            checkBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            checkBox1.AutoSize = true;
            checkBox1.BackColor = Color.Transparent;
            checkBox1.FlatStyle = FlatStyle.Flat;
            checkBox1.ForeColor = Color.FromArgb(64, 64, 64);
            checkBox1.Location = new Point(1426, 5);
            checkBox1.Margin = new Padding(3, 2, 3, 2);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(222, 36);
            checkBox1.TabIndex = 5;
            checkBox1.Text = "Always on top";
            toolTipFreq.SetToolTip(checkBox1, "Always on top");
            checkBox1.UseVisualStyleBackColor = false;
            checkBox1.Visible = false;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // toolTipFreq
            // 
            toolTipFreq.AutoPopDelay = 10000;
            toolTipFreq.InitialDelay = 200;
            toolTipFreq.IsBalloon = true;
            toolTipFreq.ReshowDelay = 1000;
            toolTipFreq.ToolTipIcon = ToolTipIcon.Info;
            toolTipFreq.ToolTipTitle = "Frequency Filter";
            // 
            // lblRightKnockCount
            // 
            lblRightKnockCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblRightKnockCount.BackColor = Color.Yellow;
            lblRightKnockCount.BorderStyle = BorderStyle.FixedSingle;
            lblRightKnockCount.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            lblRightKnockCount.ForeColor = Color.FromArgb(64, 64, 64);
            lblRightKnockCount.Location = new Point(0, 699);
            lblRightKnockCount.Name = "lblRightKnockCount";
            lblRightKnockCount.Size = new Size(47, 44);
            lblRightKnockCount.TabIndex = 40007;
            lblRightKnockCount.Text = "0";
            lblRightKnockCount.TextAlign = ContentAlignment.MiddleCenter;
            toolTipFreq.SetToolTip(lblRightKnockCount, "Knock count right sensor");
            lblRightKnockCount.Click += lblRightKnockCount_Click;
            // 
            // lblLeftKnockCount
            // 
            lblLeftKnockCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblLeftKnockCount.BackColor = Color.Yellow;
            lblLeftKnockCount.BorderStyle = BorderStyle.FixedSingle;
            lblLeftKnockCount.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold);
            lblLeftKnockCount.ForeColor = Color.FromArgb(64, 64, 64);
            lblLeftKnockCount.Location = new Point(0, 699);
            lblLeftKnockCount.Name = "lblLeftKnockCount";
            lblLeftKnockCount.Size = new Size(46, 44);
            lblLeftKnockCount.TabIndex = 40006;
            lblLeftKnockCount.Text = "0";
            lblLeftKnockCount.TextAlign = ContentAlignment.MiddleCenter;
            toolTipFreq.SetToolTip(lblLeftKnockCount, "knock count left sensor");
            lblLeftKnockCount.Click += lblRightKnockCount_Click;
            // 
            // CtrlThresholdL
            // 
            CtrlThresholdL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CtrlThresholdL.BackColor = Color.OrangeRed;
            CtrlThresholdL.ForeColor = Color.OrangeRed;
            CtrlThresholdL.Location = new Point(-5, 448);
            CtrlThresholdL.Margin = new Padding(3, 2, 3, 2);
            CtrlThresholdL.Name = "CtrlThresholdL";
            CtrlThresholdL.Size = new Size(65, 18);
            CtrlThresholdL.TabIndex = 0;
            toolTipFreq.SetToolTip(CtrlThresholdL, "Knock threshold. Any sound louder than this marker will be considered as knock");
            CtrlThresholdL.MouseDown += CtrlThresholdL_MouseDown;
            CtrlThresholdL.MouseMove += CtrlThresholdL_MouseMove;
            CtrlThresholdL.MouseUp += CtrlThresholdL_MouseUp;
            // 
            // pnlthreshLowerL
            // 
            pnlthreshLowerL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pnlthreshLowerL.BackColor = Color.DarkSeaGreen;
            pnlthreshLowerL.Location = new Point(-8, 559);
            pnlthreshLowerL.Margin = new Padding(3, 2, 3, 2);
            pnlthreshLowerL.Name = "pnlthreshLowerL";
            pnlthreshLowerL.Size = new Size(61, 17);
            pnlthreshLowerL.TabIndex = 40004;
            toolTipFreq.SetToolTip(pnlthreshLowerL, "Expected maximum level. Adjust the gain until the baseline sound volume is just below this level.");
            pnlthreshLowerL.MouseDown += pnlthreshLowerL_MouseDown;
            pnlthreshLowerL.MouseLeave += pnlthreshLowerL_MouseLeave;
            pnlthreshLowerL.MouseHover += pnlthreshLowerL_MouseHover;
            pnlthreshLowerL.MouseMove += pnlthreshLowerL_MouseMove;
            pnlthreshLowerL.MouseUp += pnlthreshLowerL_MouseUp;
            // 
            // pnlthreshLowerR
            // 
            pnlthreshLowerR.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pnlthreshLowerR.BackColor = Color.DarkSeaGreen;
            pnlthreshLowerR.Location = new Point(-3, 559);
            pnlthreshLowerR.Margin = new Padding(3, 2, 3, 2);
            pnlthreshLowerR.Name = "pnlthreshLowerR";
            pnlthreshLowerR.Size = new Size(61, 17);
            pnlthreshLowerR.TabIndex = 40005;
            toolTipFreq.SetToolTip(pnlthreshLowerR, "Expected maximum level. Adjust the gain until the baseline sound volume is just below this level.");
            // 
            // CtrlThresholdR
            // 
            CtrlThresholdR.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CtrlThresholdR.BackColor = Color.OrangeRed;
            CtrlThresholdR.ForeColor = Color.OrangeRed;
            CtrlThresholdR.Location = new Point(-3, 446);
            CtrlThresholdR.Margin = new Padding(3, 2, 3, 2);
            CtrlThresholdR.Name = "CtrlThresholdR";
            CtrlThresholdR.Size = new Size(61, 18);
            CtrlThresholdR.TabIndex = 0;
            toolTipFreq.SetToolTip(CtrlThresholdR, "Knock threshold. Any sound louder than this marker will be considered as knock");
            // 
            // trkVUPeriod
            // 
            trkVUPeriod.AutoSize = false;
            trkVUPeriod.LargeChange = 1;
            trkVUPeriod.Location = new Point(6, 398);
            trkVUPeriod.Margin = new Padding(3, 2, 3, 2);
            trkVUPeriod.Maximum = 20;
            trkVUPeriod.Minimum = 1;
            trkVUPeriod.Name = "trkVUPeriod";
            trkVUPeriod.RightToLeft = RightToLeft.Yes;
            trkVUPeriod.Size = new Size(189, 37);
            trkVUPeriod.TabIndex = 7;
            toolTipFreq.SetToolTip(trkVUPeriod, "How many consecutive knocks before a knock count is registered");
            trkVUPeriod.Value = 15;
            trkVUPeriod.Visible = false;
            trkVUPeriod.ValueChanged += trkVUPeriod_ValueChanged;
            // 
            // waveformPainterLeft
            // 
            waveformPainterLeft.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            waveformPainterLeft.BackColor = Color.Gray;
            waveformPainterLeft.ContextMenuStrip = contextMenuWaveForm;
            waveformPainterLeft.ForeColor = Color.MediumSeaGreen;
            waveformPainterLeft.Location = new Point(0, 0);
            waveformPainterLeft.Margin = new Padding(3, 4, 3, 4);
            waveformPainterLeft.Name = "waveformPainterLeft";
            waveformPainterLeft.Size = new Size(658, 313);
            waveformPainterLeft.TabIndex = 40002;
            waveformPainterLeft.ThresholdColor = Color.DarkSlateGray;
            toolTipFreq.SetToolTip(waveformPainterLeft, "Left Channel Waveform View");
            waveformPainterLeft.Click += waveformPainterLeft_Click;
            waveformPainterLeft.DoubleClick += waveformPainterLeft_DoubleClick;
            waveformPainterLeft.MouseMove += waveformPainterLeft_MouseMove;
            // 
            // waveformPainterRight
            // 
            waveformPainterRight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            waveformPainterRight.BackColor = Color.Black;
            waveformPainterRight.ContextMenuStrip = contextMenuWaveForm;
            waveformPainterRight.ForeColor = Color.MediumSeaGreen;
            waveformPainterRight.Location = new Point(0, 314);
            waveformPainterRight.Margin = new Padding(3, 4, 3, 4);
            waveformPainterRight.Name = "waveformPainterRight";
            waveformPainterRight.Size = new Size(658, 339);
            waveformPainterRight.TabIndex = 40020;
            waveformPainterRight.Tag = "";
            waveformPainterRight.ThresholdColor = Color.DarkSlateGray;
            toolTipFreq.SetToolTip(waveformPainterRight, "Right Channel Waveform View");
            waveformPainterRight.Click += waveformPainterRight_Click;
            waveformPainterRight.DoubleClick += waveformPainterRight_DoubleClick;
            waveformPainterRight.MouseMove += waveformPainterRight_MouseMove;
            // 
            // contextMenuWaveForm
            // 
            contextMenuWaveForm.ImageScalingSize = new Size(20, 20);
            contextMenuWaveForm.Items.AddRange(new ToolStripItem[] { ContextmenuItemLEftSideonly, ContextmenuItemRightSideonly, viewBothSidesToolStripMenuItem });
            contextMenuWaveForm.Name = "contextMenuWaveForm";
            contextMenuWaveForm.Size = new Size(262, 148);
            // 
            // ContextmenuItemLEftSideonly
            // 
            ContextmenuItemLEftSideonly.Name = "ContextmenuItemLEftSideonly";
            ContextmenuItemLEftSideonly.Size = new Size(261, 48);
            ContextmenuItemLEftSideonly.Text = "Left Side Only";
            ContextmenuItemLEftSideonly.Click += ContextmenuItemLEftSideonly_Click;
            // 
            // ContextmenuItemRightSideonly
            // 
            ContextmenuItemRightSideonly.Name = "ContextmenuItemRightSideonly";
            ContextmenuItemRightSideonly.Size = new Size(261, 48);
            ContextmenuItemRightSideonly.Text = "Right Side Only";
            ContextmenuItemRightSideonly.Click += ContextmenuItemRightSideonly_Click;
            // 
            // viewBothSidesToolStripMenuItem
            // 
            viewBothSidesToolStripMenuItem.Name = "viewBothSidesToolStripMenuItem";
            viewBothSidesToolStripMenuItem.Size = new Size(261, 48);
            viewBothSidesToolStripMenuItem.Text = "View Both Sides";
            viewBothSidesToolStripMenuItem.Click += viewBothSidesToolStripMenuItem_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox1.Location = new Point(380, 13);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(24, 24);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 40018;
            pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            menuStrip1.GripMargin = new Padding(2, 2, 0, 2);
            menuStrip1.ImageScalingSize = new Size(32, 32);
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, optionsToolStripMenuItem1, toolsToolStripMenuItem, optionsToolStripMenuItem, viewToolStripMenuItem, helpToolStipMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new Padding(4, 1, 0, 1);
            menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            menuStrip1.Size = new Size(1353, 47);
            menuStrip1.TabIndex = 11;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openRecordingToolStripMenuItem, saveRecFileToolStripMenuItem, OpenToolStripMenuItem, saveAsToolStripMenuItem1, openPresetToolStripMenuItem, samplesFilesToolStripMenuItem, sampleConfigsToolStripMenuItem, deleteCurrentToolStripMenuItem, toolStripSeparator1, recentFilesToolStripMenuItem, toolStripSeparator2, exitToolStripMenuItem, licenseToolStripMenuItem, activateSerialNumberToolStripMenuItem, purchaseSoftwareToolStripMenuItem, updateDeviceToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(87, 45);
            fileToolStripMenuItem.Text = "&File";
            // 
            // openRecordingToolStripMenuItem
            // 
            openRecordingToolStripMenuItem.Name = "openRecordingToolStripMenuItem";
            openRecordingToolStripMenuItem.Size = new Size(620, 54);
            openRecordingToolStripMenuItem.Text = "&Open Recording       Ctrl+O";
            openRecordingToolStripMenuItem.Click += openRecordingToolStripMenuItem_Click;
            // 
            // saveRecFileToolStripMenuItem
            // 
            saveRecFileToolStripMenuItem.Enabled = false;
            saveRecFileToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            saveRecFileToolStripMenuItem.Name = "saveRecFileToolStripMenuItem";
            saveRecFileToolStripMenuItem.Size = new Size(620, 54);
            saveRecFileToolStripMenuItem.Text = "Save &Recording        Ctrl+S";
            saveRecFileToolStripMenuItem.Click += saveRecordingToolStripMenuItem_Click;
            // 
            // OpenToolStripMenuItem
            // 
            OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            OpenToolStripMenuItem.Size = new Size(620, 54);
            OpenToolStripMenuItem.Text = "Open &Config            Ctrl+Shift+O";
            OpenToolStripMenuItem.Click += OpenToolStripMenuItem_Click;
            // 
            // saveAsToolStripMenuItem1
            // 
            saveAsToolStripMenuItem1.Name = "saveAsToolStripMenuItem1";
            saveAsToolStripMenuItem1.Size = new Size(620, 54);
            saveAsToolStripMenuItem1.Text = "&Save Config             Ctrl+Shift+S";
            saveAsToolStripMenuItem1.Click += saveAsToolStripMenuItem_Click;
            // 
            // openPresetToolStripMenuItem
            // 
            openPresetToolStripMenuItem.Name = "openPresetToolStripMenuItem";
            openPresetToolStripMenuItem.Size = new Size(620, 54);
            openPresetToolStripMenuItem.Text = "Open Preset";
            openPresetToolStripMenuItem.Visible = false;
            // 
            // samplesFilesToolStripMenuItem
            // 
            samplesFilesToolStripMenuItem.Name = "samplesFilesToolStripMenuItem";
            samplesFilesToolStripMenuItem.Size = new Size(620, 54);
            samplesFilesToolStripMenuItem.Text = "Samples Files";
            samplesFilesToolStripMenuItem.Click += samplesFilesToolStripMenuItem_Click;
            // 
            // sampleConfigsToolStripMenuItem
            // 
            sampleConfigsToolStripMenuItem.Name = "sampleConfigsToolStripMenuItem";
            sampleConfigsToolStripMenuItem.Size = new Size(620, 54);
            sampleConfigsToolStripMenuItem.Text = "Sample Configs";
            sampleConfigsToolStripMenuItem.Click += sampleConfigsToolStripMenuItem_Click;
            // 
            // deleteCurrentToolStripMenuItem
            // 
            deleteCurrentToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { deleteThisToolStripMenuItem });
            deleteCurrentToolStripMenuItem.Name = "deleteCurrentToolStripMenuItem";
            deleteCurrentToolStripMenuItem.Size = new Size(620, 54);
            deleteCurrentToolStripMenuItem.Text = "Delete Current";
            // 
            // deleteThisToolStripMenuItem
            // 
            deleteThisToolStripMenuItem.Name = "deleteThisToolStripMenuItem";
            deleteThisToolStripMenuItem.Size = new Size(331, 54);
            deleteThisToolStripMenuItem.Text = "Delete This";
            deleteThisToolStripMenuItem.Click += deleteThisToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(617, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            recentFilesToolStripMenuItem.Size = new Size(620, 54);
            recentFilesToolStripMenuItem.Text = "Recent Files";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(617, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(620, 54);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            // 
            // licenseToolStripMenuItem
            // 
            licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            licenseToolStripMenuItem.Size = new Size(620, 54);
            licenseToolStripMenuItem.Text = "License";
            licenseToolStripMenuItem.Visible = false;
            licenseToolStripMenuItem.Click += licenseToolStripMenuItem_Click;
            // 
            // activateSerialNumberToolStripMenuItem
            // 
            activateSerialNumberToolStripMenuItem.Name = "activateSerialNumberToolStripMenuItem";
            activateSerialNumberToolStripMenuItem.Size = new Size(620, 54);
            activateSerialNumberToolStripMenuItem.Text = "Activate Serial Number";
            activateSerialNumberToolStripMenuItem.Click += activateSerialNumberToolStripMenuItem_Click;
            // 
            // purchaseSoftwareToolStripMenuItem
            // 
            purchaseSoftwareToolStripMenuItem.Name = "purchaseSoftwareToolStripMenuItem";
            purchaseSoftwareToolStripMenuItem.Size = new Size(620, 54);
            purchaseSoftwareToolStripMenuItem.Text = "Purchase Software";
            purchaseSoftwareToolStripMenuItem.Click += purchaseSoftwareToolStripMenuItem_Click;
            // 
            // updateDeviceToolStripMenuItem
            // 
            updateDeviceToolStripMenuItem.Name = "updateDeviceToolStripMenuItem";
            updateDeviceToolStripMenuItem.Size = new Size(620, 54);
            updateDeviceToolStripMenuItem.Text = "Update Device";
            updateDeviceToolStripMenuItem.Click += updateDeviceToolStripMenuItem_Click;
            // 
            // optionsToolStripMenuItem1
            // 
            optionsToolStripMenuItem1.Checked = true;
            optionsToolStripMenuItem1.CheckState = CheckState.Checked;
            optionsToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { loggerSettingsToolStripMenuItem, hotKeysToolStripMenuItem, saveRecordingsToolStripMenuItem, ignoreOnDecelToolStripMenuItem, scaleToolStripMenuItem, appearanceToolStripMenuItem, audioBufferToolStripMenuItem, defaultSettingsToolStripMenuItem, highPerformanceModeToolStripMenuItem });
            optionsToolStripMenuItem1.ImageScaling = ToolStripItemImageScaling.None;
            optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            optionsToolStripMenuItem1.Size = new Size(149, 45);
            optionsToolStripMenuItem1.Text = "&Settings";
            // 
            // loggerSettingsToolStripMenuItem
            // 
            loggerSettingsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            loggerSettingsToolStripMenuItem.Name = "loggerSettingsToolStripMenuItem";
            loggerSettingsToolStripMenuItem.Size = new Size(509, 54);
            loggerSettingsToolStripMenuItem.Text = "&Logger ";
            loggerSettingsToolStripMenuItem.Click += loggerSettingsToolStripMenuItem_Click;
            // 
            // hotKeysToolStripMenuItem
            // 
            hotKeysToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            hotKeysToolStripMenuItem.Name = "hotKeysToolStripMenuItem";
            hotKeysToolStripMenuItem.Size = new Size(509, 54);
            hotKeysToolStripMenuItem.Text = "&Global Hot Keys";
            hotKeysToolStripMenuItem.Click += hotKeysToolStripMenuItem_Click;
            // 
            // saveRecordingsToolStripMenuItem
            // 
            saveRecordingsToolStripMenuItem.CheckOnClick = true;
            saveRecordingsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            saveRecordingsToolStripMenuItem.Name = "saveRecordingsToolStripMenuItem";
            saveRecordingsToolStripMenuItem.Size = new Size(509, 54);
            saveRecordingsToolStripMenuItem.Text = "Save Recordings";
            saveRecordingsToolStripMenuItem.Click += saveRecordingsToolStripMenuItem_Click;
            // 
            // ignoreOnDecelToolStripMenuItem
            // 
            ignoreOnDecelToolStripMenuItem.CheckOnClick = true;
            ignoreOnDecelToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            ignoreOnDecelToolStripMenuItem.Name = "ignoreOnDecelToolStripMenuItem";
            ignoreOnDecelToolStripMenuItem.Size = new Size(509, 54);
            ignoreOnDecelToolStripMenuItem.Text = "Ignore on Decel";
            ignoreOnDecelToolStripMenuItem.Click += ignoreOnDecelToolStripMenuItem_Click;
            // 
            // scaleToolStripMenuItem
            // 
            scaleToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            scaleToolStripMenuItem.Name = "scaleToolStripMenuItem";
            scaleToolStripMenuItem.Size = new Size(509, 54);
            scaleToolStripMenuItem.Text = "Screen Scale && Size";
            scaleToolStripMenuItem.Click += scaleToolStripMenuItem_Click;
            // 
            // appearanceToolStripMenuItem
            // 
            appearanceToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { hideKnobValuesToolStripMenuItem });
            appearanceToolStripMenuItem.Name = "appearanceToolStripMenuItem";
            appearanceToolStripMenuItem.Size = new Size(509, 54);
            appearanceToolStripMenuItem.Text = "Appearance";
            appearanceToolStripMenuItem.Visible = false;
            // 
            // hideKnobValuesToolStripMenuItem
            // 
            hideKnobValuesToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            hideKnobValuesToolStripMenuItem.Name = "hideKnobValuesToolStripMenuItem";
            hideKnobValuesToolStripMenuItem.Size = new Size(417, 54);
            hideKnobValuesToolStripMenuItem.Text = "Hide Knob Values";
            hideKnobValuesToolStripMenuItem.Click += hideKnobValuesToolStripMenuItem_Click;
            // 
            // audioBufferToolStripMenuItem
            // 
            audioBufferToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { bufferSizeToolStripMenuItem, lowLatencyToolStripMenuItem, micLevelToolStripMenuItem, playbackDeviceSettingsToolStripMenuItem, bypassFilterToolStripMenuItem });
            audioBufferToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            audioBufferToolStripMenuItem.Name = "audioBufferToolStripMenuItem";
            audioBufferToolStripMenuItem.Size = new Size(509, 54);
            audioBufferToolStripMenuItem.Text = "Audio ";
            // 
            // bufferSizeToolStripMenuItem
            // 
            bufferSizeToolStripMenuItem.Enabled = false;
            bufferSizeToolStripMenuItem.Name = "bufferSizeToolStripMenuItem";
            bufferSizeToolStripMenuItem.Size = new Size(511, 54);
            bufferSizeToolStripMenuItem.Text = "Buffer Size";
            bufferSizeToolStripMenuItem.Click += bufferSizeToolStripMenuItem_Click;
            // 
            // lowLatencyToolStripMenuItem
            // 
            lowLatencyToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            lowLatencyToolStripMenuItem.Name = "lowLatencyToolStripMenuItem";
            lowLatencyToolStripMenuItem.Size = new Size(511, 54);
            lowLatencyToolStripMenuItem.Text = "Low Latency";
            lowLatencyToolStripMenuItem.Visible = false;
            lowLatencyToolStripMenuItem.Click += lowLatencyToolStripMenuItem_Click;
            // 
            // micLevelToolStripMenuItem
            // 
            micLevelToolStripMenuItem.Name = "micLevelToolStripMenuItem";
            micLevelToolStripMenuItem.Size = new Size(511, 54);
            micLevelToolStripMenuItem.Text = "Input Device Settings";
            micLevelToolStripMenuItem.Click += micLevelToolStripMenuItem_Click;
            // 
            // playbackDeviceSettingsToolStripMenuItem
            // 
            playbackDeviceSettingsToolStripMenuItem.Name = "playbackDeviceSettingsToolStripMenuItem";
            playbackDeviceSettingsToolStripMenuItem.Size = new Size(511, 54);
            playbackDeviceSettingsToolStripMenuItem.Text = "Playback Device Settings";
            playbackDeviceSettingsToolStripMenuItem.Click += playbackDeviceSettingsToolStripMenuItem_Click;
            // 
            // bypassFilterToolStripMenuItem
            // 
            bypassFilterToolStripMenuItem.CheckOnClick = true;
            bypassFilterToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            bypassFilterToolStripMenuItem.Name = "bypassFilterToolStripMenuItem";
            bypassFilterToolStripMenuItem.Size = new Size(511, 54);
            bypassFilterToolStripMenuItem.Text = "Bypass Filter";
            bypassFilterToolStripMenuItem.Click += bypassFilterToolStripMenuItem_Click;
            // 
            // defaultSettingsToolStripMenuItem
            // 
            defaultSettingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { loadDefaultsToolStripMenuItem });
            defaultSettingsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            defaultSettingsToolStripMenuItem.Name = "defaultSettingsToolStripMenuItem";
            defaultSettingsToolStripMenuItem.Size = new Size(509, 54);
            defaultSettingsToolStripMenuItem.Text = "Defaults";
            // 
            // loadDefaultsToolStripMenuItem
            // 
            loadDefaultsToolStripMenuItem.Name = "loadDefaultsToolStripMenuItem";
            loadDefaultsToolStripMenuItem.Size = new Size(365, 54);
            loadDefaultsToolStripMenuItem.Text = "Load Defaults";
            loadDefaultsToolStripMenuItem.Click += loadDefaultsToolStripMenuItem_Click;
            // 
            // highPerformanceModeToolStripMenuItem
            // 
            highPerformanceModeToolStripMenuItem.Checked = true;
            highPerformanceModeToolStripMenuItem.CheckOnClick = true;
            highPerformanceModeToolStripMenuItem.CheckState = CheckState.Checked;
            highPerformanceModeToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            highPerformanceModeToolStripMenuItem.Name = "highPerformanceModeToolStripMenuItem";
            highPerformanceModeToolStripMenuItem.Size = new Size(509, 54);
            highPerformanceModeToolStripMenuItem.Text = "High Performance Mode";
            highPerformanceModeToolStripMenuItem.Click += highPerformanceModeToolStripMenuItem_Click;
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { virtualDynoToolStripMenuItem, toolStripMenuItemXfer });
            toolsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(111, 45);
            toolsToolStripMenuItem.Text = "Tools";
            toolsToolStripMenuItem.Visible = false;
            // 
            // virtualDynoToolStripMenuItem
            // 
            virtualDynoToolStripMenuItem.Name = "virtualDynoToolStripMenuItem";
            virtualDynoToolStripMenuItem.Size = new Size(348, 54);
            virtualDynoToolStripMenuItem.Text = "Virtual Dyno";
            virtualDynoToolStripMenuItem.Click += virtualDynoToolStripMenuItem_Click;
            // 
            // toolStripMenuItemXfer
            // 
            toolStripMenuItemXfer.Name = "toolStripMenuItemXfer";
            toolStripMenuItemXfer.Size = new Size(348, 54);
            toolStripMenuItemXfer.Text = "Transfer Logs";
            toolStripMenuItemXfer.Click += toolStripMenuItemXfer_Click;
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.CheckOnClick = true;
            optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuAutoGainReduction, rePlayWithLoggedInfoToolStripMenuItem, livePreviewToolStripMenuItem, sendKnockOutputSignalToolStripMenuItem, alertsToolStripMenuItem });
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Size = new Size(148, 45);
            optionsToolStripMenuItem.Text = "Options";
            // 
            // menuAutoGainReduction
            // 
            menuAutoGainReduction.CheckOnClick = true;
            menuAutoGainReduction.ImageScaling = ToolStripItemImageScaling.None;
            menuAutoGainReduction.Name = "menuAutoGainReduction";
            menuAutoGainReduction.Size = new Size(546, 54);
            menuAutoGainReduction.Text = "Auto Gain Reduction";
            menuAutoGainReduction.Click += menuAutoGainReduction_Click;
            // 
            // rePlayWithLoggedInfoToolStripMenuItem
            // 
            rePlayWithLoggedInfoToolStripMenuItem.Checked = true;
            rePlayWithLoggedInfoToolStripMenuItem.CheckOnClick = true;
            rePlayWithLoggedInfoToolStripMenuItem.CheckState = CheckState.Checked;
            rePlayWithLoggedInfoToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            rePlayWithLoggedInfoToolStripMenuItem.Name = "rePlayWithLoggedInfoToolStripMenuItem";
            rePlayWithLoggedInfoToolStripMenuItem.Size = new Size(546, 54);
            rePlayWithLoggedInfoToolStripMenuItem.Text = "Re-Play With Orginal Levels";
            rePlayWithLoggedInfoToolStripMenuItem.ToolTipText = "Enable this to display what was logged live.\r\nDisable to reprocess while playing. \r\nThe latter will have latency issues but\r\nwill allow you to tweak settings.";
            rePlayWithLoggedInfoToolStripMenuItem.Click += rePlayWithLoggedInfoToolStripMenuItem_Click;
            // 
            // livePreviewToolStripMenuItem
            // 
            livePreviewToolStripMenuItem.CheckOnClick = true;
            livePreviewToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            livePreviewToolStripMenuItem.Name = "livePreviewToolStripMenuItem";
            livePreviewToolStripMenuItem.Size = new Size(546, 54);
            livePreviewToolStripMenuItem.Text = "Live Preview";
            livePreviewToolStripMenuItem.Visible = false;
            livePreviewToolStripMenuItem.Click += livePreviewToolStripMenuItem_Click;
            // 
            // sendKnockOutputSignalToolStripMenuItem
            // 
            sendKnockOutputSignalToolStripMenuItem.CheckOnClick = true;
            sendKnockOutputSignalToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            sendKnockOutputSignalToolStripMenuItem.Name = "sendKnockOutputSignalToolStripMenuItem";
            sendKnockOutputSignalToolStripMenuItem.Size = new Size(546, 54);
            sendKnockOutputSignalToolStripMenuItem.Text = "Send Knock Output Signal";
            sendKnockOutputSignalToolStripMenuItem.Click += sendKnockOutputSignalToolStripMenuItem_Click;
            // 
            // alertsToolStripMenuItem
            // 
            alertsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { flashWindowToolStripMenuItem, sayKnockToolStripMenuItem });
            alertsToolStripMenuItem.Name = "alertsToolStripMenuItem";
            alertsToolStripMenuItem.Size = new Size(546, 54);
            alertsToolStripMenuItem.Text = "Alerts";
            // 
            // flashWindowToolStripMenuItem
            // 
            flashWindowToolStripMenuItem.Checked = true;
            flashWindowToolStripMenuItem.CheckOnClick = true;
            flashWindowToolStripMenuItem.CheckState = CheckState.Checked;
            flashWindowToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            flashWindowToolStripMenuItem.Name = "flashWindowToolStripMenuItem";
            flashWindowToolStripMenuItem.Size = new Size(426, 54);
            flashWindowToolStripMenuItem.Text = "Flash Window";
            flashWindowToolStripMenuItem.Click += flashWindowToolStripMenuItem_Click;
            // 
            // sayKnockToolStripMenuItem
            // 
            sayKnockToolStripMenuItem.CheckOnClick = true;
            sayKnockToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            sayKnockToolStripMenuItem.Name = "sayKnockToolStripMenuItem";
            sayKnockToolStripMenuItem.Size = new Size(426, 54);
            sayKnockToolStripMenuItem.Text = "Beep When Knock";
            sayKnockToolStripMenuItem.ToolTipText = "Say \"knock\" whenever a knock event occurs ";
            sayKnockToolStripMenuItem.Click += sayKnockToolStripMenuItem_Click;
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { recentRecordingsToolStripMenuItem, logOutputToolStripMenuItem, knockLightToolStripMenuItem, programErrorsToolStripMenuItem, statusBarToolStripMenuItem, compactViewToolStripMenuItem });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(106, 45);
            viewToolStripMenuItem.Text = "&View";
            // 
            // recentRecordingsToolStripMenuItem
            // 
            recentRecordingsToolStripMenuItem.Name = "recentRecordingsToolStripMenuItem";
            recentRecordingsToolStripMenuItem.Size = new Size(430, 54);
            recentRecordingsToolStripMenuItem.Text = "&Recent Recordings";
            recentRecordingsToolStripMenuItem.Click += recentRecordingsToolStripMenuItem_Click;
            // 
            // logOutputToolStripMenuItem
            // 
            logOutputToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            logOutputToolStripMenuItem.Name = "logOutputToolStripMenuItem";
            logOutputToolStripMenuItem.Size = new Size(430, 54);
            logOutputToolStripMenuItem.Text = "View Log        F4";
            logOutputToolStripMenuItem.Click += logOutputToolStripMenuItem_Click;
            // 
            // knockLightToolStripMenuItem
            // 
            knockLightToolStripMenuItem.Checked = true;
            knockLightToolStripMenuItem.CheckOnClick = true;
            knockLightToolStripMenuItem.CheckState = CheckState.Checked;
            knockLightToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            knockLightToolStripMenuItem.Name = "knockLightToolStripMenuItem";
            knockLightToolStripMenuItem.Size = new Size(430, 54);
            knockLightToolStripMenuItem.Text = "Knock Light";
            knockLightToolStripMenuItem.Click += knockLightToolStripMenuItem_Click;
            // 
            // programErrorsToolStripMenuItem
            // 
            programErrorsToolStripMenuItem.Name = "programErrorsToolStripMenuItem";
            programErrorsToolStripMenuItem.Size = new Size(430, 54);
            programErrorsToolStripMenuItem.Text = "Program Errors";
            programErrorsToolStripMenuItem.Click += programErrorsToolStripMenuItem_Click;
            // 
            // statusBarToolStripMenuItem
            // 
            statusBarToolStripMenuItem.Checked = true;
            statusBarToolStripMenuItem.CheckOnClick = true;
            statusBarToolStripMenuItem.CheckState = CheckState.Checked;
            statusBarToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            statusBarToolStripMenuItem.Size = new Size(430, 54);
            statusBarToolStripMenuItem.Text = "Status Bar";
            statusBarToolStripMenuItem.Click += statusBarToolStripMenuItem_Click;
            // 
            // compactViewToolStripMenuItem
            // 
            compactViewToolStripMenuItem.Name = "compactViewToolStripMenuItem";
            compactViewToolStripMenuItem.Size = new Size(430, 54);
            compactViewToolStripMenuItem.Text = "&Compact View";
            compactViewToolStripMenuItem.Visible = false;
            compactViewToolStripMenuItem.Click += compactViewToolStripMenuItem_Click;
            // 
            // helpToolStipMenuItem
            // 
            helpToolStipMenuItem.DropDownItems.AddRange(new ToolStripItem[] { howToUseToolStripMenuItem, aboutToolStripMenuItem, facebookToolStripMenuItem, downloadsToolStripMenuItem });
            helpToolStipMenuItem.Name = "helpToolStipMenuItem";
            helpToolStipMenuItem.Size = new Size(104, 45);
            helpToolStipMenuItem.Text = "Help";
            // 
            // howToUseToolStripMenuItem
            // 
            howToUseToolStripMenuItem.Name = "howToUseToolStripMenuItem";
            howToUseToolStripMenuItem.Size = new Size(350, 54);
            howToUseToolStripMenuItem.Text = "User Manual";
            howToUseToolStripMenuItem.Click += howToUseToolStripMenuItem_Click;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(350, 54);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // facebookToolStripMenuItem
            // 
            facebookToolStripMenuItem.Name = "facebookToolStripMenuItem";
            facebookToolStripMenuItem.Size = new Size(350, 54);
            facebookToolStripMenuItem.Text = "Facebook";
            facebookToolStripMenuItem.Click += facebookToolStripMenuItem_Click;
            // 
            // downloadsToolStripMenuItem
            // 
            downloadsToolStripMenuItem.Name = "downloadsToolStripMenuItem";
            downloadsToolStripMenuItem.Size = new Size(350, 54);
            downloadsToolStripMenuItem.Text = "Downloads";
            downloadsToolStripMenuItem.Click += downloadsToolStripMenuItem_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.GripStyle = ToolStripGripStyle.Visible;
            statusStrip1.ImageScalingSize = new Size(32, 32);
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, rpmStatusLabel, decelStatusLabel, lblRawSound });
            statusStrip1.Location = new Point(0, 844);
            statusStrip1.Margin = new Padding(0, 9, 0, 0);
            statusStrip1.MinimumSize = new Size(0, 25);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(0, 0, 9, 0);
            statusStrip1.Size = new Size(1353, 25);
            statusStrip1.Stretch = false;
            statusStrip1.TabIndex = 12;
            statusStrip1.Text = "statusStrip1";
            statusStrip1.DoubleClick += statusStrip1_DoubleClick;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(354, 12);
            toolStripStatusLabel1.Text = "         xxxxxxxx                   ";
            // 
            // rpmStatusLabel
            // 
            rpmStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            rpmStatusLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rpmStatusLabel.Name = "rpmStatusLabel";
            rpmStatusLabel.Size = new Size(0, 12);
            rpmStatusLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // decelStatusLabel
            // 
            decelStatusLabel.ActiveLinkColor = Color.FromArgb(255, 192, 192);
            decelStatusLabel.ForeColor = Color.FromArgb(255, 192, 192);
            decelStatusLabel.Name = "decelStatusLabel";
            decelStatusLabel.Size = new Size(92, 12);
            decelStatusLabel.Text = "Decel";
            // 
            // lblRawSound
            // 
            lblRawSound.BackColor = Color.Gold;
            lblRawSound.Name = "lblRawSound";
            lblRawSound.Size = new Size(149, 12);
            lblRawSound.Text = "Unfiltered";
            lblRawSound.Visible = false;
            lblRawSound.Click += lblRawSound_Click;
            // 
            // timerPlayback
            // 
            timerPlayback.Interval = 5;
            timerPlayback.Tick += timerPlayback_Tick;
            // 
            // timerPnlBoreCalc
            // 
            timerPnlBoreCalc.Enabled = true;
            timerPnlBoreCalc.Interval = 1000;
            timerPnlBoreCalc.Tick += timerPnlBoreCalc_Tick;
            // 
            // timerKnockVoice
            // 
            timerKnockVoice.Enabled = true;
            timerKnockVoice.Interval = 1000;
            timerKnockVoice.Tick += timerKnockVoice_Tick;
            // 
            // timerLevelGainWatch
            // 
            timerLevelGainWatch.Enabled = true;
            timerLevelGainWatch.Interval = 1;
            timerLevelGainWatch.Tick += timerLevelGainWatch_Tick;
            // 
            // timerLicenseCheck
            // 
            timerLicenseCheck.Enabled = true;
            timerLicenseCheck.Interval = 60000;
            timerLicenseCheck.Tick += timerLicenseCheck_Tick;
            // 
            // panel5
            // 
            panel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panel5.BackColor = Color.FromArgb(234, 234, 234);
            panel5.Controls.Add(label2);
            panel5.Controls.Add(dbMeterPeakLeft);
            panel5.Controls.Add(pnlthreshLowerL);
            panel5.Controls.Add(CtrlThresholdL);
            panel5.Location = new Point(0, 0);
            panel5.Margin = new Padding(5, 2, 3, 2);
            panel5.Name = "panel5";
            panel5.Size = new Size(46, 698);
            panel5.TabIndex = 40012;
            panel5.Paint += panel5_Paint;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Location = new Point(13, 339);
            label2.Name = "label2";
            label2.Size = new Size(30, 32);
            label2.TabIndex = 40024;
            label2.Text = "L";
            // 
            // dbMeterPeakLeft
            // 
            dbMeterPeakLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dbMeterPeakLeft.BackColor = SystemColors.Control;
            dbMeterPeakLeft.BorderStyle = BorderStyle.FixedSingle;
            dbMeterPeakLeft.Location = new Point(4, 0);
            dbMeterPeakLeft.Margin = new Padding(5);
            dbMeterPeakLeft.Name = "dbMeterPeakLeft";
            dbMeterPeakLeft.Size = new Size(40, 695);
            dbMeterPeakLeft.TabIndex = 40023;
            dbMeterPeakLeft.Value = 0;
            // 
            // panel4
            // 
            panel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panel4.BackColor = Color.FromArgb(234, 234, 234);
            panel4.Controls.Add(label7);
            panel4.Controls.Add(dbMeterPeakRight);
            panel4.Controls.Add(CtrlThresholdR);
            panel4.Controls.Add(pnlthreshLowerR);
            panel4.Location = new Point(0, 0);
            panel4.Margin = new Padding(3, 2, 3, 2);
            panel4.Name = "panel4";
            panel4.Size = new Size(47, 698);
            panel4.TabIndex = 40011;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.Location = new Point(14, 339);
            label7.Name = "label7";
            label7.Size = new Size(34, 32);
            label7.TabIndex = 40025;
            label7.Text = "R";
            // 
            // dbMeterPeakRight
            // 
            dbMeterPeakRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dbMeterPeakRight.BackColor = SystemColors.Control;
            dbMeterPeakRight.BorderStyle = BorderStyle.FixedSingle;
            dbMeterPeakRight.Location = new Point(2, 0);
            dbMeterPeakRight.Margin = new Padding(5);
            dbMeterPeakRight.Name = "dbMeterPeakRight";
            dbMeterPeakRight.Size = new Size(40, 695);
            dbMeterPeakRight.TabIndex = 40021;
            dbMeterPeakRight.Value = 0;
            // 
            // panel6
            // 
            panel6.BackColor = Color.Transparent;
            panel6.Controls.Add(btnReplay);
            panel6.Controls.Add(btnListen);
            panel6.Controls.Add(btnStop);
            panel6.Dock = DockStyle.Bottom;
            panel6.Location = new Point(1, 682);
            panel6.Name = "panel6";
            panel6.Size = new Size(663, 63);
            panel6.TabIndex = 40022;
            // 
            // btnReplay
            // 
            btnReplay.Anchor = AnchorStyles.Bottom;
            btnReplay.Enabled = false;
            btnReplay.Location = new Point(438, 8);
            btnReplay.Margin = new Padding(3, 2, 3, 2);
            btnReplay.Name = "btnReplay";
            btnReplay.Size = new Size(194, 51);
            btnReplay.TabIndex = 53;
            btnReplay.Text = "Play";
            toolTipGeneral.SetToolTip(btnReplay, "Replay the recording");
            btnReplay.UseVisualStyleBackColor = false;
            btnReplay.Click += btnReplay_Click;
            // 
            // btnListen
            // 
            btnListen.Anchor = AnchorStyles.Bottom;
            btnListen.BackColor = SystemColors.ControlLight;
            btnListen.ContextMenuStrip = contextMenuRecordButton;
            btnListen.Enabled = false;
            btnListen.Location = new Point(35, 8);
            btnListen.Margin = new Padding(3, 2, 3, 2);
            btnListen.Menu = contextMenuRecordButton;
            btnListen.Name = "btnListen";
            btnListen.Size = new Size(194, 51);
            btnListen.TabIndex = 50;
            btnListen.Text = "&Listen";
            toolTipGeneral.SetToolTip(btnListen, "Start listening for knock");
            btnListen.UseVisualStyleBackColor = false;
            btnListen.Click += btnStart_Click;
            btnListen.MouseEnter += btnListen_MouseEnter;
            // 
            // contextMenuRecordButton
            // 
            contextMenuRecordButton.ImageScalingSize = new Size(20, 20);
            contextMenuRecordButton.Items.AddRange(new ToolStripItem[] { recordButtonAutoRecordMenuItem });
            contextMenuRecordButton.Name = "contextMenuRecordButton";
            contextMenuRecordButton.Size = new Size(262, 52);
            // 
            // recordButtonAutoRecordMenuItem
            // 
            recordButtonAutoRecordMenuItem.CheckOnClick = true;
            recordButtonAutoRecordMenuItem.Name = "recordButtonAutoRecordMenuItem";
            recordButtonAutoRecordMenuItem.Size = new Size(261, 48);
            recordButtonAutoRecordMenuItem.Text = "Auto Record";
            recordButtonAutoRecordMenuItem.Click += recordButtonAutoRecordMenuItem_Click;
            // 
            // btnStop
            // 
            btnStop.Anchor = AnchorStyles.Bottom;
            btnStop.BackColor = Color.Red;
            btnStop.ForeColor = Color.White;
            btnStop.Location = new Point(236, 8);
            btnStop.Margin = new Padding(3, 2, 3, 2);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(194, 51);
            btnStop.TabIndex = 51;
            btnStop.Text = "&Stop";
            toolTipGeneral.SetToolTip(btnStop, "Stop");
            btnStop.UseVisualStyleBackColor = false;
            btnStop.Click += btnStop_Click;
            // 
            // groupBoxFilterKnobbs
            // 
            groupBoxFilterKnobbs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxFilterKnobbs.Controls.Add(lblGainTooHigh);
            groupBoxFilterKnobbs.Controls.Add(pnlFreqCalc);
            groupBoxFilterKnobbs.Controls.Add(pnlKnobContainer);
            groupBoxFilterKnobbs.Controls.Add(pictureBox1);
            groupBoxFilterKnobbs.Location = new Point(646, 254);
            groupBoxFilterKnobbs.Margin = new Padding(3, 2, 3, 2);
            groupBoxFilterKnobbs.Name = "groupBoxFilterKnobbs";
            groupBoxFilterKnobbs.Padding = new Padding(3, 2, 3, 2);
            groupBoxFilterKnobbs.Size = new Size(414, 185);
            groupBoxFilterKnobbs.TabIndex = 8;
            groupBoxFilterKnobbs.TabStop = false;
            groupBoxFilterKnobbs.Text = "Knock Frequency Filter";
            groupBoxFilterKnobbs.Visible = false;
            groupBoxFilterKnobbs.Enter += groupBoxFilterKnobbs_Enter;
            // 
            // lblGainTooHigh
            // 
            lblGainTooHigh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblGainTooHigh.AutoSize = true;
            lblGainTooHigh.BackColor = Color.Transparent;
            lblGainTooHigh.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lblGainTooHigh.ForeColor = Color.Red;
            lblGainTooHigh.Location = new Point(261, 20);
            lblGainTooHigh.Name = "lblGainTooHigh";
            lblGainTooHigh.Size = new Size(435, 46);
            lblGainTooHigh.TabIndex = 40019;
            lblGainTooHigh.Text = "VOLUME TOO HIGH !";
            lblGainTooHigh.Visible = false;
            // 
            // pnlFreqCalc
            // 
            pnlFreqCalc.Controls.Add(lblEstFreq);
            pnlFreqCalc.Controls.Add(label6);
            pnlFreqCalc.Location = new Point(27, 21);
            pnlFreqCalc.Margin = new Padding(3, 2, 3, 2);
            pnlFreqCalc.Name = "pnlFreqCalc";
            pnlFreqCalc.Size = new Size(227, 18);
            pnlFreqCalc.TabIndex = 40017;
            pnlFreqCalc.Visible = false;
            // 
            // lblEstFreq
            // 
            lblEstFreq.AutoSize = true;
            lblEstFreq.Font = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblEstFreq.Location = new Point(144, 1);
            lblEstFreq.Name = "lblEstFreq";
            lblEstFreq.Size = new Size(118, 31);
            lblEstFreq.TabIndex = 3;
            lblEstFreq.Text = "6.8 KHz";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(13, 1);
            label6.Name = "label6";
            label6.Size = new Size(240, 31);
            label6.TabIndex = 2;
            label6.Text = "Center Frequency:";
            // 
            // pnlKnobContainer
            // 
            pnlKnobContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            pnlKnobContainer.BackColor = Color.Transparent;
            pnlKnobContainer.Controls.Add(label3);
            pnlKnobContainer.Controls.Add(label4);
            pnlKnobContainer.Controls.Add(lblFreq1);
            pnlKnobContainer.Controls.Add(lblFreq2);
            pnlKnobContainer.Controls.Add(lblPreGain);
            pnlKnobContainer.Controls.Add(lblQz);
            pnlKnobContainer.Controls.Add(label1);
            pnlKnobContainer.Controls.Add(label5);
            pnlKnobContainer.Controls.Add(potPreAmp);
            pnlKnobContainer.Controls.Add(knobQz);
            pnlKnobContainer.Controls.Add(lblBypassed);
            pnlKnobContainer.Controls.Add(knobFreq2);
            pnlKnobContainer.Controls.Add(knobFreq1);
            pnlKnobContainer.Enabled = false;
            pnlKnobContainer.Location = new Point(-17, 41);
            pnlKnobContainer.Name = "pnlKnobContainer";
            pnlKnobContainer.Size = new Size(448, 135);
            pnlKnobContainer.TabIndex = 40021;
            pnlKnobContainer.Paint += pnlKnobContainer_Paint;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.DimGray;
            label3.Location = new Point(14, 113);
            label3.Name = "label3";
            label3.Size = new Size(164, 32);
            label3.TabIndex = 24;
            label3.Text = "Lower Freq.";
            label3.Click += label3_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = Color.DimGray;
            label4.Location = new Point(128, 113);
            label4.Name = "label4";
            label4.Size = new Size(171, 32);
            label4.TabIndex = 25;
            label4.Text = "Upper Freq. ";
            label4.Click += label4_Click;
            // 
            // lblFreq1
            // 
            lblFreq1.AutoSize = true;
            lblFreq1.BackColor = Color.Transparent;
            lblFreq1.Font = new Font("Microsoft Sans Serif", 8F);
            lblFreq1.ForeColor = Color.Purple;
            lblFreq1.Location = new Point(25, 95);
            lblFreq1.Name = "lblFreq1";
            lblFreq1.Size = new Size(126, 31);
            lblFreq1.TabIndex = 21;
            lblFreq1.Text = "6.54 KHz";
            lblFreq1.Click += lblFreq1_Click;
            // 
            // lblFreq2
            // 
            lblFreq2.AutoSize = true;
            lblFreq2.BackColor = Color.Transparent;
            lblFreq2.Font = new Font("Microsoft Sans Serif", 8F);
            lblFreq2.ForeColor = Color.Purple;
            lblFreq2.Location = new Point(138, 95);
            lblFreq2.Name = "lblFreq2";
            lblFreq2.Size = new Size(126, 31);
            lblFreq2.TabIndex = 19;
            lblFreq2.Text = "7.62 KHz";
            lblFreq2.Click += lblFreq2_Click;
            // 
            // lblPreGain
            // 
            lblPreGain.AutoSize = true;
            lblPreGain.BackColor = Color.Transparent;
            lblPreGain.Font = new Font("Microsoft Sans Serif", 8F);
            lblPreGain.ForeColor = Color.Red;
            lblPreGain.Location = new Point(268, 95);
            lblPreGain.Name = "lblPreGain";
            lblPreGain.Size = new Size(59, 31);
            lblPreGain.TabIndex = 29;
            lblPreGain.Text = "100";
            lblPreGain.Click += lblPreGain_Click;
            // 
            // lblQz
            // 
            lblQz.AutoSize = true;
            lblQz.BackColor = Color.Transparent;
            lblQz.Font = new Font("Microsoft Sans Serif", 8F);
            lblQz.ForeColor = Color.Red;
            lblQz.Location = new Point(386, 95);
            lblQz.Name = "lblQz";
            lblQz.Size = new Size(44, 31);
            lblQz.TabIndex = 23;
            lblQz.Text = "50";
            lblQz.Click += lblQz_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.DimGray;
            label1.Location = new Point(258, 113);
            label1.Name = "label1";
            label1.Size = new Size(108, 32);
            label1.TabIndex = 32;
            label1.Text = "Amplify";
            label1.Click += label1_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = Color.DimGray;
            label5.Location = new Point(360, 113);
            label5.Name = "label5";
            label5.Size = new Size(158, 32);
            label5.TabIndex = 26;
            label5.Text = "Filter Boost";
            label5.Click += label5_Click;
            // 
            // potPreAmp
            // 
            potPreAmp.BackColor = Color.Transparent;
            potPreAmp.Font = new Font("Microsoft Sans Serif", 13.875F, FontStyle.Bold);
            potPreAmp.ForeColor = Color.Red;
            potPreAmp.Location = new Point(232, 13);
            potPreAmp.Margin = new Padding(8, 6, 8, 6);
            potPreAmp.Maximum = 250D;
            potPreAmp.Minimum = 30D;
            potPreAmp.Name = "potPreAmp";
            potPreAmp.Size = new Size(95, 95);
            potPreAmp.TabIndex = 31;
            toolTipGeneral.SetToolTip(potPreAmp, "Pre-amplifier");
            potPreAmp.Value = 20D;
            potPreAmp.ValueChanged += potPreAmp_ValueChanged;
            potPreAmp.Click += potPreAmp_Click;
            potPreAmp.MouseDown += potPreAmp_MouseDown;
            potPreAmp.MouseUp += potPreAmp_MouseUp;
            potPreAmp.MouseWheel += potPreAmp_MouseWheel;
            // 
            // knobQz
            // 
            knobQz.BackColor = Color.Transparent;
            knobQz.ContextMenuStrip = contextMenuAutoGain;
            knobQz.Font = new Font("Microsoft Sans Serif", 13.875F, FontStyle.Bold);
            knobQz.ForeColor = Color.OrangeRed;
            knobQz.Location = new Point(348, 13);
            knobQz.Margin = new Padding(8, 6, 8, 6);
            knobQz.Maximum = 100D;
            knobQz.Minimum = 40D;
            knobQz.Name = "knobQz";
            knobQz.Size = new Size(95, 95);
            knobQz.TabIndex = 28;
            toolTipGeneral.SetToolTip(knobQz, "Filter strength");
            knobQz.Value = 50D;
            knobQz.ValueChanged += knobQz_ValueChanged;
            knobQz.Load += knobQz_Load;
            knobQz.MouseDown += knobGain_MouseDown;
            knobQz.MouseEnter += knobQz_MouseEnter;
            knobQz.MouseLeave += knobQz_MouseLeave;
            knobQz.MouseUp += knobGain_MouseUp;
            knobQz.MouseWheel += KnobQz_MouseWheel;
            // 
            // contextMenuAutoGain
            // 
            contextMenuAutoGain.ImageScalingSize = new Size(20, 20);
            contextMenuAutoGain.Items.AddRange(new ToolStripItem[] { menuAutoGainContext });
            contextMenuAutoGain.Name = "contextMenuAutoGain";
            contextMenuAutoGain.Size = new Size(371, 52);
            // 
            // menuAutoGainContext
            // 
            menuAutoGainContext.Name = "menuAutoGainContext";
            menuAutoGainContext.Size = new Size(370, 48);
            menuAutoGainContext.Text = "Auto Gain Reduction";
            menuAutoGainContext.ToolTipText = "Automatically reduces volume if sound is too loud. \r\nNOTE: Will have to redo threshold if auto reduction was applied!";
            // 
            // lblBypassed
            // 
            lblBypassed.AutoSize = true;
            lblBypassed.Font = new Font("Microsoft Sans Serif", 13.8F);
            lblBypassed.ForeColor = Color.White;
            lblBypassed.Location = new Point(99, 91);
            lblBypassed.Name = "lblBypassed";
            lblBypassed.Size = new Size(540, 53);
            lblBypassed.TabIndex = 40022;
            lblBypassed.Text = "Filter Currently Bypassed";
            lblBypassed.Visible = false;
            lblBypassed.Click += lblBypassed_Click;
            // 
            // knobFreq2
            // 
            knobFreq2.BackColor = Color.Transparent;
            knobFreq2.ForeColor = Color.Purple;
            knobFreq2.Location = new Point(116, 14);
            knobFreq2.Margin = new Padding(5);
            knobFreq2.Maximum = 20D;
            knobFreq2.Minimum = 1D;
            knobFreq2.Name = "knobFreq2";
            knobFreq2.Size = new Size(95, 95);
            knobFreq2.TabIndex = 8;
            toolTipGeneral.SetToolTip(knobFreq2, "Click and drag to set upper frequency");
            knobFreq2.Value = 7D;
            knobFreq2.ValueChanged += knobFreq2_ValueChanged;
            knobFreq2.Load += knobFreq2_Load;
            knobFreq2.DoubleClick += knobFreq2_DoubleClick;
            knobFreq2.MouseDown += knobFreq2_MouseDown;
            knobFreq2.MouseUp += knobFreq2_MouseUp;
            knobFreq2.MouseWheel += KnobFreq2_MouseWheel;
            // 
            // knobFreq1
            // 
            knobFreq1.BackColor = Color.Transparent;
            knobFreq1.ForeColor = Color.Purple;
            knobFreq1.Location = new Point(2, 14);
            knobFreq1.Margin = new Padding(5);
            knobFreq1.Maximum = 20D;
            knobFreq1.Minimum = 0.1D;
            knobFreq1.Name = "knobFreq1";
            knobFreq1.Size = new Size(95, 95);
            knobFreq1.TabIndex = 27;
            toolTipGeneral.SetToolTip(knobFreq1, "Click and drag to set lower frequency");
            knobFreq1.Value = 6.8D;
            knobFreq1.ValueChanged += knobFreq1_ValueChanged;
            knobFreq1.Load += knobFreq1_Load;
            knobFreq1.DoubleClick += knobFreq1_DoubleClick;
            knobFreq1.MouseDown += knobFreq1_MouseDown;
            knobFreq1.MouseUp += knobFreq1_MouseUp;
            knobFreq1.MouseWheel += KnobFreq1_MouseWheel;
            // 
            // trkPlaybackPosition
            // 
            trkPlaybackPosition.AutoSize = false;
            trkPlaybackPosition.BackColor = Color.Black;
            trkPlaybackPosition.Dock = DockStyle.Bottom;
            trkPlaybackPosition.LargeChange = 10000;
            trkPlaybackPosition.Location = new Point(5, 653);
            trkPlaybackPosition.Margin = new Padding(3, 2, 3, 2);
            trkPlaybackPosition.Name = "trkPlaybackPosition";
            trkPlaybackPosition.Size = new Size(658, 29);
            trkPlaybackPosition.SmallChange = 10;
            trkPlaybackPosition.TabIndex = 40015;
            trkPlaybackPosition.TickFrequency = 10;
            trkPlaybackPosition.TickStyle = TickStyle.None;
            trkPlaybackPosition.Visible = false;
            trkPlaybackPosition.Scroll += trkPlaybackPosition_Scroll;
            // 
            // lblPlaybackTime
            // 
            lblPlaybackTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPlaybackTime.BackColor = Color.Black;
            lblPlaybackTime.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPlaybackTime.ForeColor = Color.FromArgb(0, 192, 0);
            lblPlaybackTime.Location = new Point(563, 0);
            lblPlaybackTime.Name = "lblPlaybackTime";
            lblPlaybackTime.Size = new Size(95, 20);
            lblPlaybackTime.TabIndex = 40016;
            lblPlaybackTime.Text = "00:00:00";
            lblPlaybackTime.Visible = false;
            // 
            // lblwaveLeftLabel
            // 
            lblwaveLeftLabel.AutoSize = true;
            lblwaveLeftLabel.BackColor = Color.Black;
            lblwaveLeftLabel.Font = new Font("Microsoft Sans Serif", 8F);
            lblwaveLeftLabel.ForeColor = Color.OliveDrab;
            lblwaveLeftLabel.Location = new Point(3, 0);
            lblwaveLeftLabel.Name = "lblwaveLeftLabel";
            lblwaveLeftLabel.Size = new Size(29, 31);
            lblwaveLeftLabel.TabIndex = 40021;
            lblwaveLeftLabel.Text = "L";
            // 
            // lblwaveRightLabel
            // 
            lblwaveRightLabel.AutoSize = true;
            lblwaveRightLabel.BackColor = Color.Black;
            lblwaveRightLabel.Font = new Font("Microsoft Sans Serif", 8F);
            lblwaveRightLabel.ForeColor = Color.OliveDrab;
            lblwaveRightLabel.Location = new Point(0, 317);
            lblwaveRightLabel.Name = "lblwaveRightLabel";
            lblwaveRightLabel.Size = new Size(34, 31);
            lblwaveRightLabel.TabIndex = 40022;
            lblwaveRightLabel.Text = "R";
            // 
            // pnlBasicControls
            // 
            pnlBasicControls.Controls.Add(panelConsoleAndWaves);
            pnlBasicControls.Controls.Add(pnlLeftWaveControls);
            pnlBasicControls.Controls.Add(pnlRightDBmeterControls);
            pnlBasicControls.Dock = DockStyle.Fill;
            pnlBasicControls.Location = new Point(0, 0);
            pnlBasicControls.Margin = new Padding(3, 3, 3, 21);
            pnlBasicControls.Name = "pnlBasicControls";
            pnlBasicControls.Size = new Size(760, 745);
            pnlBasicControls.TabIndex = 10;
            pnlBasicControls.Paint += pnlBasicControls_Paint;
            // 
            // panelConsoleAndWaves
            // 
            panelConsoleAndWaves.Controls.Add(pnlWaveForms);
            panelConsoleAndWaves.Controls.Add(splitContainer1);
            panelConsoleAndWaves.Controls.Add(panel6);
            panelConsoleAndWaves.Dock = DockStyle.Fill;
            panelConsoleAndWaves.Location = new Point(0, 0);
            panelConsoleAndWaves.Name = "panelConsoleAndWaves";
            panelConsoleAndWaves.Padding = new Padding(1, 0, 0, 0);
            panelConsoleAndWaves.Size = new Size(664, 745);
            panelConsoleAndWaves.TabIndex = 40022;
            // 
            // pnlWaveForms
            // 
            pnlWaveForms.BackColor = Color.Black;
            pnlWaveForms.Controls.Add(splitContainer2);
            pnlWaveForms.Controls.Add(trkPlaybackPosition);
            pnlWaveForms.Dock = DockStyle.Fill;
            pnlWaveForms.Location = new Point(1, 0);
            pnlWaveForms.Name = "pnlWaveForms";
            pnlWaveForms.Padding = new Padding(5, 0, 0, 0);
            pnlWaveForms.Size = new Size(663, 682);
            pnlWaveForms.TabIndex = 40023;
            pnlWaveForms.MouseMove += pnlWaveForms_MouseMove;
            // 
            // splitContainer2
            // 
            splitContainer2.BackColor = Color.DimGray;
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.Location = new Point(5, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(lblPlaybackTime);
            splitContainer2.Panel1.Controls.Add(lblwaveLeftLabel);
            splitContainer2.Panel1.Controls.Add(waveformPainterLeft);
            splitContainer2.Panel1.Controls.Add(lblwaveRightLabel);
            splitContainer2.Panel1.Controls.Add(waveformPainterRight);
            splitContainer2.Panel2Collapsed = true;
            splitContainer2.Size = new Size(658, 653);
            splitContainer2.SplitterDistance = 313;
            splitContainer2.SplitterWidth = 1;
            splitContainer2.TabIndex = 40021;
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = Color.DarkGray;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.ForeColor = Color.Black;
            splitContainer1.Location = new Point(1, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = Color.Gray;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = SystemColors.Control;
            splitContainer1.Panel2.Controls.Add(groupBoxFilterKnobbs);
            splitContainer1.Panel2.Controls.Add(panel1);
            splitContainer1.Size = new Size(663, 682);
            splitContainer1.SplitterDistance = 613;
            splitContainer1.SplitterWidth = 10;
            splitContainer1.TabIndex = 40021;
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 17);
            panel1.Name = "panel1";
            panel1.Size = new Size(663, 42);
            panel1.TabIndex = 40021;
            // 
            // pnlLeftWaveControls
            // 
            pnlLeftWaveControls.Controls.Add(panel5);
            pnlLeftWaveControls.Controls.Add(lblLeftKnockCount);
            pnlLeftWaveControls.Dock = DockStyle.Right;
            pnlLeftWaveControls.Location = new Point(664, 0);
            pnlLeftWaveControls.Name = "pnlLeftWaveControls";
            pnlLeftWaveControls.Size = new Size(49, 745);
            pnlLeftWaveControls.TabIndex = 40023;
            // 
            // pnlRightDBmeterControls
            // 
            pnlRightDBmeterControls.Controls.Add(panel4);
            pnlRightDBmeterControls.Controls.Add(lblRightKnockCount);
            pnlRightDBmeterControls.Dock = DockStyle.Right;
            pnlRightDBmeterControls.Location = new Point(713, 0);
            pnlRightDBmeterControls.Name = "pnlRightDBmeterControls";
            pnlRightDBmeterControls.Size = new Size(47, 745);
            pnlRightDBmeterControls.TabIndex = 40021;
            // 
            // pnlProControls
            // 
            pnlProControls.Controls.Add(pnlProCon1);
            pnlProControls.Dock = DockStyle.Fill;
            pnlProControls.Location = new Point(0, 0);
            pnlProControls.Name = "pnlProControls";
            pnlProControls.Size = new Size(581, 745);
            pnlProControls.TabIndex = 40019;
            pnlProControls.VisibleChanged += pnlProControls_VisibleChanged;
            // 
            // pnlProCon1
            // 
            pnlProCon1.Controls.Add(trkVUPeriod);
            pnlProCon1.Controls.Add(chartAdapter1);
            pnlProCon1.Controls.Add(pnlLiveInfo);
            pnlProCon1.Dock = DockStyle.Fill;
            pnlProCon1.Location = new Point(0, 0);
            pnlProCon1.Name = "pnlProCon1";
            pnlProCon1.Size = new Size(581, 745);
            pnlProCon1.TabIndex = 40020;
            // 
            // chartAdapter1
            // 
            chartAdapter1.BackColor = Color.FromArgb(44, 44, 44);
            chartAdapter1.CausesValidation = false;
            chartAdapter1.Dock = DockStyle.Fill;
            chartAdapter1.Location = new Point(0, 0);
            chartAdapter1.Margin = new Padding(4);
            chartAdapter1.MaxKnockCounts = new int[8];
            chartAdapter1.Name = "chartAdapter1";
            chartAdapter1.Padding = new Padding(0, 0, 10, 0);
            chartAdapter1.Size = new Size(581, 680);
            chartAdapter1.TabIndex = 40018;
            // 
            // pnlLiveInfo
            // 
            pnlLiveInfo.BackColor = Color.FromArgb(44, 44, 44);
            pnlLiveInfo.BorderStyle = BorderStyle.FixedSingle;
            pnlLiveInfo.Controls.Add(pnlBoost);
            pnlLiveInfo.Controls.Add(pnlAFR);
            pnlLiveInfo.Controls.Add(lblRpm);
            pnlLiveInfo.Dock = DockStyle.Bottom;
            pnlLiveInfo.Location = new Point(0, 680);
            pnlLiveInfo.Name = "pnlLiveInfo";
            pnlLiveInfo.Size = new Size(581, 65);
            pnlLiveInfo.TabIndex = 40020;
            // 
            // pnlBoost
            // 
            pnlBoost.BackColor = Color.Transparent;
            pnlBoost.Controls.Add(lblBoost);
            pnlBoost.Controls.Add(lblPressureType);
            pnlBoost.Dock = DockStyle.Right;
            pnlBoost.Location = new Point(-112, 0);
            pnlBoost.Margin = new Padding(3, 3, 5, 3);
            pnlBoost.Name = "pnlBoost";
            pnlBoost.Padding = new Padding(0, 0, 5, 0);
            pnlBoost.Size = new Size(200, 63);
            pnlBoost.TabIndex = 40021;
            // 
            // lblBoost
            // 
            lblBoost.AutoSize = true;
            lblBoost.Dock = DockStyle.Right;
            lblBoost.Font = new Font("Consolas", 25.8F);
            lblBoost.ForeColor = Color.FromArgb(255, 128, 0);
            lblBoost.Location = new Point(-159, 0);
            lblBoost.Margin = new Padding(3, 0, 5, 0);
            lblBoost.Name = "lblBoost";
            lblBoost.Size = new Size(278, 101);
            lblBoost.TabIndex = 1;
            lblBoost.Text = "00.00";
            lblBoost.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPressureType
            // 
            lblPressureType.AutoSize = true;
            lblPressureType.Dock = DockStyle.Right;
            lblPressureType.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold);
            lblPressureType.ForeColor = Color.Silver;
            lblPressureType.Location = new Point(119, 0);
            lblPressureType.Name = "lblPressureType";
            lblPressureType.Size = new Size(76, 39);
            lblPressureType.TabIndex = 2;
            lblPressureType.Text = "PSI";
            lblPressureType.TextAlign = ContentAlignment.TopRight;
            // 
            // pnlAFR
            // 
            pnlAFR.BackColor = Color.Transparent;
            pnlAFR.Dock = DockStyle.Right;
            pnlAFR.Location = new Point(88, 0);
            pnlAFR.Name = "pnlAFR";
            pnlAFR.Size = new Size(185, 63);
            pnlAFR.TabIndex = 40021;
            // 
            // lblRpm
            // 
            lblRpm.Dock = DockStyle.Right;
            lblRpm.Font = new Font("Consolas", 30F);
            lblRpm.ForeColor = Color.Silver;
            lblRpm.Location = new Point(273, 0);
            lblRpm.Name = "lblRpm";
            lblRpm.Size = new Size(306, 63);
            lblRpm.TabIndex = 2;
            lblRpm.Text = "0000 rpm";
            lblRpm.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlContainer
            // 
            pnlContainer.Controls.Add(splitterMain);
            pnlContainer.Controls.Add(toolStrip1);
            pnlContainer.Dock = DockStyle.Fill;
            pnlContainer.Location = new Point(0, 47);
            pnlContainer.Margin = new Padding(3, 3, 0, 3);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Size = new Size(1353, 797);
            pnlContainer.TabIndex = 40020;
            // 
            // splitterMain
            // 
            splitterMain.BackColor = Color.DarkGray;
            splitterMain.Dock = DockStyle.Fill;
            splitterMain.Location = new Point(0, 52);
            splitterMain.Name = "splitterMain";
            // 
            // splitterMain.Panel1
            // 
            splitterMain.Panel1.BackColor = SystemColors.Control;
            splitterMain.Panel1.Controls.Add(pnlBasicControls);
            splitterMain.Panel1MinSize = 301;
            // 
            // splitterMain.Panel2
            // 
            splitterMain.Panel2.BackColor = SystemColors.Control;
            splitterMain.Panel2.Controls.Add(pnlProControls);
            splitterMain.Panel2MinSize = 300;
            splitterMain.Size = new Size(1353, 745);
            splitterMain.SplitterDistance = 760;
            splitterMain.SplitterWidth = 12;
            splitterMain.TabIndex = 40021;
            splitterMain.SplitterMoved += splitterMain_SplitterMoved;
            // 
            // toolStrip1
            // 
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripOpen, toolStripSave, toolStripSeparator3, toolStripFilter, toolStripLoggerSettings, toolStripOriginalLevels, comboBoxMicSources, toolStripSeparator4, toolStripSavePhoto, btnSnapshot, toolStripViewLog, toolstripDynoButton, toolStripSeparator5, btnMenuConnected, btnCompactMode });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            toolStrip1.Size = new Size(1353, 52);
            toolStrip1.TabIndex = 40021;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripOpen
            // 
            toolStripOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripOpen.Image = (Image)resources.GetObject("toolStripOpen.Image");
            toolStripOpen.ImageTransparentColor = Color.Magenta;
            toolStripOpen.Margin = new Padding(3, 1, 3, 2);
            toolStripOpen.Name = "toolStripOpen";
            toolStripOpen.Size = new Size(58, 49);
            toolStripOpen.Text = "Open";
            toolStripOpen.Click += toolStripOpen_Click;
            // 
            // toolStripSave
            // 
            toolStripSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripSave.Image = (Image)resources.GetObject("toolStripSave.Image");
            toolStripSave.ImageTransparentColor = Color.Magenta;
            toolStripSave.Margin = new Padding(3, 1, 3, 2);
            toolStripSave.Name = "toolStripSave";
            toolStripSave.Size = new Size(58, 49);
            toolStripSave.Text = "Save";
            toolStripSave.Click += toolStripSave_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 52);
            // 
            // toolStripFilter
            // 
            toolStripFilter.CheckOnClick = true;
            toolStripFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripFilter.Image = (Image)resources.GetObject("toolStripFilter.Image");
            toolStripFilter.ImageTransparentColor = Color.Magenta;
            toolStripFilter.Margin = new Padding(3, 1, 3, 2);
            toolStripFilter.Name = "toolStripFilter";
            toolStripFilter.Size = new Size(58, 49);
            toolStripFilter.Text = "Filter";
            toolStripFilter.Click += toolStripFilter_Click;
            // 
            // toolStripLoggerSettings
            // 
            toolStripLoggerSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripLoggerSettings.Image = (Image)resources.GetObject("toolStripLoggerSettings.Image");
            toolStripLoggerSettings.ImageTransparentColor = Color.Magenta;
            toolStripLoggerSettings.Margin = new Padding(3, 1, 3, 2);
            toolStripLoggerSettings.Name = "toolStripLoggerSettings";
            toolStripLoggerSettings.Size = new Size(58, 49);
            toolStripLoggerSettings.Text = "Logger Settings";
            toolStripLoggerSettings.Click += toolStripLoggerSettings_Click;
            // 
            // toolStripOriginalLevels
            // 
            toolStripOriginalLevels.Checked = true;
            toolStripOriginalLevels.CheckState = CheckState.Checked;
            toolStripOriginalLevels.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripOriginalLevels.Image = (Image)resources.GetObject("toolStripOriginalLevels.Image");
            toolStripOriginalLevels.ImageTransparentColor = Color.Magenta;
            toolStripOriginalLevels.Name = "toolStripOriginalLevels";
            toolStripOriginalLevels.Size = new Size(58, 45);
            toolStripOriginalLevels.Text = "Replay Original Knock Levels";
            toolStripOriginalLevels.Click += toolStripOriginalLevels_Click;
            // 
            // comboBoxMicSources
            // 
            comboBoxMicSources.Name = "comboBoxMicSources";
            comboBoxMicSources.Size = new Size(321, 52);
            comboBoxMicSources.SelectedIndexChanged += comboBoxMicSources_SelectedIndexChanged;
            comboBoxMicSources.Click += comboBoxMicSources_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 52);
            // 
            // toolStripSavePhoto
            // 
            toolStripSavePhoto.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripSavePhoto.DropDownItems.AddRange(new ToolStripItem[] { saveGraphToolStripMenuItem, screenshotToolStripMenuItem });
            toolStripSavePhoto.Image = (Image)resources.GetObject("toolStripSavePhoto.Image");
            toolStripSavePhoto.ImageTransparentColor = Color.Magenta;
            toolStripSavePhoto.Name = "toolStripSavePhoto";
            toolStripSavePhoto.Size = new Size(46, 45);
            toolStripSavePhoto.Text = "Save Photo";
            // 
            // saveGraphToolStripMenuItem
            // 
            saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            saveGraphToolStripMenuItem.Size = new Size(394, 54);
            saveGraphToolStripMenuItem.Text = "Save Graph";
            saveGraphToolStripMenuItem.Click += saveGraphToolStripMenuItem_Click;
            // 
            // screenshotToolStripMenuItem
            // 
            screenshotToolStripMenuItem.Name = "screenshotToolStripMenuItem";
            screenshotToolStripMenuItem.Size = new Size(394, 54);
            screenshotToolStripMenuItem.Text = "Screenshot App";
            screenshotToolStripMenuItem.Click += screenshotToolStripMenuItem_Click;
            // 
            // btnSnapshot
            // 
            btnSnapshot.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSnapshot.Name = "btnSnapshot";
            btnSnapshot.Size = new Size(58, 45);
            btnSnapshot.Text = "Snapshot";
            btnSnapshot.Click += btnSnapshot_Click;
            // 
            // toolStripViewLog
            // 
            toolStripViewLog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripViewLog.Image = (Image)resources.GetObject("toolStripViewLog.Image");
            toolStripViewLog.ImageTransparentColor = Color.Magenta;
            toolStripViewLog.Name = "toolStripViewLog";
            toolStripViewLog.Size = new Size(58, 45);
            toolStripViewLog.Text = "Log";
            toolStripViewLog.Click += toolStripViewLog_Click;
            // 
            // toolstripDynoButton
            // 
            toolstripDynoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolstripDynoButton.Image = (Image)resources.GetObject("toolstripDynoButton.Image");
            toolstripDynoButton.ImageTransparentColor = Color.Magenta;
            toolstripDynoButton.Name = "toolstripDynoButton";
            toolstripDynoButton.Size = new Size(58, 45);
            toolstripDynoButton.Text = "Dyno";
            toolstripDynoButton.Click += toolstripDynoButton_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 52);
            // 
            // btnMenuConnected
            // 
            btnMenuConnected.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnMenuConnected.ForeColor = Color.Red;
            btnMenuConnected.ImageTransparentColor = Color.Magenta;
            btnMenuConnected.Name = "btnMenuConnected";
            btnMenuConnected.Size = new Size(58, 45);
            btnMenuConnected.Text = "█";
            btnMenuConnected.TextImageRelation = TextImageRelation.TextAboveImage;
            btnMenuConnected.Click += toolStripLoggerSettings_Click;
            // 
            // btnCompactMode
            // 
            btnCompactMode.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnCompactMode.ForeColor = Color.Red;
            btnCompactMode.Image = Properties.Resources.arrow_shrink_icon_icons_com_50462;
            btnCompactMode.ImageTransparentColor = Color.Magenta;
            btnCompactMode.Name = "btnCompactMode";
            btnCompactMode.Size = new Size(58, 45);
            btnCompactMode.TextImageRelation = TextImageRelation.TextAboveImage;
            btnCompactMode.ToolTipText = "Compact Mode";
            btnCompactMode.Visible = false;
            btnCompactMode.Click += btnCompactMode_Click;
            // 
            // timerRPM
            // 
            timerRPM.Interval = 1;
            // 
            // timerMonitor
            // 
            timerMonitor.Enabled = true;
            timerMonitor.Interval = 20;
            timerMonitor.Tick += timerMonitor_Tick;
            // 
            // timerCOMPORT
            // 
            timerCOMPORT.Enabled = true;
            timerCOMPORT.Interval = 1000;
            timerCOMPORT.Tick += timerCOMPORT_Tick;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 45;
            timer1.Tick += timer1_Tick_1;
            // 
            // toolTipGeneral
            // 
            toolTipGeneral.AutoPopDelay = 10000;
            toolTipGeneral.InitialDelay = 500;
            toolTipGeneral.ReshowDelay = 100;
            // 
            // toolTip3
            // 
            toolTip3.AutoPopDelay = 10000;
            toolTip3.InitialDelay = 200;
            toolTip3.IsBalloon = true;
            toolTip3.ReshowDelay = 100;
            toolTip3.ToolTipIcon = ToolTipIcon.Info;
            // 
            // timerDamConnectedCheck
            // 
            timerDamConnectedCheck.Enabled = true;
            timerDamConnectedCheck.Interval = 800;
            timerDamConnectedCheck.Tick += timerDamConnectedCheck_Tick;
            // 
            // timerDevices
            // 
            timerDevices.Enabled = true;
            timerDevices.Interval = 2000;
            timerDevices.Tick += timerDevices_Tick;
            // 
            // timerStartupSplitterSet
            // 
            timerStartupSplitterSet.Enabled = true;
            timerStartupSplitterSet.Interval = 9000;
            timerStartupSplitterSet.Tick += timerStartupSplitterSet_Tick;
            // 
            // timerAskVolumeReset
            // 
            timerAskVolumeReset.Tick += timerAskVolumeReset_Tick;
            // 
            // timerPreviewKNock
            // 
            timerPreviewKNock.Enabled = true;
            timerPreviewKNock.Interval = 1;
            timerPreviewKNock.Tick += timerPreviewKNock_Tick;
            // 
            // timer2
            // 
            timer2.Enabled = true;
            timer2.Interval = 1000;
            timer2.Tick += timer2_Tick;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new Point(548, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(8, 8);
            tabControl1.TabIndex = 40021;
            // 
            // tabPage1
            // 
            tabPage1.Location = new Point(10, 48);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(0, 0);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Location = new Point(10, 48);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(0, 0);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            AllowDrop = true;
            KeyPreview = true;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1353, 869);
            Controls.Add(tabControl1);
            Controls.Add(pnlContainer);
            Controls.Add(checkBox1);
            Controls.Add(menuStrip1);
            Controls.Add(statusStrip1);
            Margin = new Padding(3, 2, 3, 2);
            MinimumSize = new Size(870, 617);
            Name = "Form1";
            Text = "Fabrikam Garage - Knock Monitor Pro 4";
            MaximizedBoundsChanged += Form1_MaximizedBoundsChanged;
            Activated += Form1_Activated;
            Deactivate += Form1_Deactivate;
            FormClosing += Form1_FormClosing;
            Load += Form1_Load;
            ResizeBegin += Form1_ResizeBegin_1;
            ResizeEnd += Form1_ResizeEnd;
            SizeChanged += Form1_SizeChanged;
            DragDrop += Form1_DragDrop;
            DragEnter += Form1_DragEnter;
            KeyDown += Form1_KeyDown;
            KeyUp += Form1_KeyUp;
            Move += Form1_Move;
            Resize += Form1_Resize;
            ((System.ComponentModel.ISupportInitialize)trkVUPeriod).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            contextMenuWaveForm.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel6.ResumeLayout(false);
            contextMenuRecordButton.ResumeLayout(false);
            groupBoxFilterKnobbs.ResumeLayout(false);
            groupBoxFilterKnobbs.PerformLayout();
            pnlFreqCalc.ResumeLayout(false);
            pnlFreqCalc.PerformLayout();
            pnlKnobContainer.ResumeLayout(false);
            pnlKnobContainer.PerformLayout();
            contextMenuAutoGain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)trkPlaybackPosition).EndInit();
            pnlBasicControls.ResumeLayout(false);
            panelConsoleAndWaves.ResumeLayout(false);
            pnlWaveForms.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            pnlLeftWaveControls.ResumeLayout(false);
            pnlRightDBmeterControls.ResumeLayout(false);
            pnlProControls.ResumeLayout(false);
            pnlProCon1.ResumeLayout(false);
            pnlLiveInfo.ResumeLayout(false);
            pnlBoost.ResumeLayout(false);
            pnlBoost.PerformLayout();
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            splitterMain.Panel1.ResumeLayout(false);
            splitterMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitterMain).EndInit();
            splitterMain.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal Timer timerChartLogger;
        internal CheckBox checkBox1;
        internal ToolTip toolTipFreq;
        internal Label lblRightKnockCount;
        internal Label lblLeftKnockCount;
        internal Panel CtrlThresholdL;
        internal Panel pnlthreshLowerL;
        internal Panel pnlthreshLowerR;
        internal Panel CtrlThresholdR;
        internal TrackBar trkVUPeriod;
        internal WaveFormPainterAdapter waveformPainterLeft;
        internal WaveFormPainterAdapter waveformPainterRight;
        internal ContextMenuStrip contextMenuWaveForm;
        internal ToolStripMenuItem ContextmenuItemLEftSideonly;
        internal ToolStripMenuItem ContextmenuItemRightSideonly;
        internal ToolStripMenuItem viewBothSidesToolStripMenuItem;
        internal PictureBox pictureBox1;
        internal MenuStrip menuStrip1;
        internal ToolStripMenuItem fileToolStripMenuItem;
        internal ToolStripMenuItem openRecordingToolStripMenuItem;
        internal ToolStripMenuItem saveRecFileToolStripMenuItem;
        internal ToolStripMenuItem OpenToolStripMenuItem;
        internal ToolStripMenuItem saveAsToolStripMenuItem1;
        internal ToolStripMenuItem openPresetToolStripMenuItem;
        internal ToolStripMenuItem samplesFilesToolStripMenuItem;
        internal ToolStripMenuItem sampleConfigsToolStripMenuItem;
        internal ToolStripMenuItem deleteCurrentToolStripMenuItem;
        internal ToolStripMenuItem deleteThisToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripMenuItem recentFilesToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator2;
        internal ToolStripMenuItem exitToolStripMenuItem;
        internal ToolStripMenuItem licenseToolStripMenuItem;
        internal ToolStripMenuItem activateSerialNumberToolStripMenuItem;
        internal ToolStripMenuItem purchaseSoftwareToolStripMenuItem;
        internal ToolStripMenuItem updateDeviceToolStripMenuItem;
        internal ToolStripMenuItem optionsToolStripMenuItem1;
        internal ToolStripMenuItem loggerSettingsToolStripMenuItem;
        internal ToolStripMenuItem hotKeysToolStripMenuItem;
        internal ToolStripMenuItem saveRecordingsToolStripMenuItem;
        internal ToolStripMenuItem ignoreOnDecelToolStripMenuItem;
        internal ToolStripMenuItem scaleToolStripMenuItem;
        internal ToolStripMenuItem appearanceToolStripMenuItem;
        internal ToolStripMenuItem hideKnobValuesToolStripMenuItem;
        internal ToolStripMenuItem audioBufferToolStripMenuItem;
        internal ToolStripMenuItem bufferSizeToolStripMenuItem;
        internal ToolStripMenuItem lowLatencyToolStripMenuItem;
        internal ToolStripMenuItem micLevelToolStripMenuItem;
        internal ToolStripMenuItem playbackDeviceSettingsToolStripMenuItem;
        internal ToolStripMenuItem bypassFilterToolStripMenuItem;
        internal ToolStripMenuItem defaultSettingsToolStripMenuItem;
        internal ToolStripMenuItem loadDefaultsToolStripMenuItem;
        internal ToolStripMenuItem highPerformanceModeToolStripMenuItem;
        internal ToolStripMenuItem toolsToolStripMenuItem;
        internal ToolStripMenuItem virtualDynoToolStripMenuItem;
        internal ToolStripMenuItem toolStripMenuItemXfer;
        internal ToolStripMenuItem optionsToolStripMenuItem;
        internal ToolStripMenuItem menuAutoGainReduction;
        internal ToolStripMenuItem rePlayWithLoggedInfoToolStripMenuItem;
        internal ToolStripMenuItem livePreviewToolStripMenuItem;
        internal ToolStripMenuItem sendKnockOutputSignalToolStripMenuItem;
        internal ToolStripMenuItem alertsToolStripMenuItem;
        internal ToolStripMenuItem flashWindowToolStripMenuItem;
        internal ToolStripMenuItem sayKnockToolStripMenuItem;
        internal ToolStripMenuItem viewToolStripMenuItem;
        internal ToolStripMenuItem recentRecordingsToolStripMenuItem;
        internal ToolStripMenuItem logOutputToolStripMenuItem;
        internal ToolStripMenuItem knockLightToolStripMenuItem;
        internal ToolStripMenuItem programErrorsToolStripMenuItem;
        internal ToolStripMenuItem statusBarToolStripMenuItem;
        internal ToolStripMenuItem compactViewToolStripMenuItem;
        internal ToolStripMenuItem helpToolStipMenuItem;
        internal ToolStripMenuItem howToUseToolStripMenuItem;
        internal ToolStripMenuItem aboutToolStripMenuItem;
        internal ToolStripMenuItem facebookToolStripMenuItem;
        internal ToolStripMenuItem downloadsToolStripMenuItem;
        internal StatusStrip statusStrip1;
        internal ToolStripStatusLabel toolStripStatusLabel1;
        internal ToolStripStatusLabel rpmStatusLabel;
        internal ToolStripStatusLabel decelStatusLabel;
        internal ToolStripStatusLabel lblRawSound;
        internal Timer timerPlayback;
        internal Timer timerPnlBoreCalc;
        internal Timer timerKnockVoice;
        internal Timer timerLevelGainWatch;
        internal Timer timerLicenseCheck;
        internal Panel panel5;
        internal Label label2;
        internal GradientProgBar dbMeterPeakLeft;
        internal Panel panel4;
        internal Label label7;
        internal GradientProgBar dbMeterPeakRight;
        internal Panel panel6;
        internal Button btnReplay;
        internal SplitButton btnListen;
        internal ContextMenuStrip contextMenuRecordButton;
        internal ToolStripMenuItem recordButtonAutoRecordMenuItem;
        internal Button btnStop;
        internal GroupBox groupBoxFilterKnobbs;
        internal Label lblGainTooHigh;
        internal Panel pnlFreqCalc;
        internal Label lblEstFreq;
        internal Label label6;
        internal Panel pnlKnobContainer;
        internal Label label3;
        internal Label label4;
        internal Label lblFreq1;
        internal Label lblFreq2;
        internal Label lblPreGain;
        internal Label lblQz;
        internal Label label1;
        internal Label label5;
        internal Pot potPreAmp;
        internal Pot knobQz;
        internal ContextMenuStrip contextMenuAutoGain;
        internal ToolStripMenuItem menuAutoGainContext;
        internal Label lblBypassed;
        internal Pot knobFreq2;
        internal Pot knobFreq1;
        internal TrackBar trkPlaybackPosition;
        internal Label lblPlaybackTime;
        internal Label lblwaveLeftLabel;
        internal Label lblwaveRightLabel;
        internal Panel pnlBasicControls;
        internal Panel panelConsoleAndWaves;
        internal Panel pnlWaveForms;
        internal SplitContainer splitContainer2;
        internal SplitContainer splitContainer1;
        internal Panel panel1;
        internal Panel pnlLeftWaveControls;
        internal Panel pnlRightDBmeterControls;
        internal Panel pnlProControls;
        internal Panel pnlProCon1;
        internal Controls.chartAdapter chartAdapter1;
        internal Panel pnlLiveInfo;
        internal Panel pnlBoost;
        internal Label lblBoost;
        internal Label lblPressureType;
        internal Panel pnlAFR;
        internal Label lblRpm;
        internal Panel pnlContainer;
        internal SplitContainer splitterMain;
        internal ToolStrip toolStrip1;
        internal ToolStripButton toolStripOpen;
        internal ToolStripButton toolStripSave;
        internal ToolStripSeparator toolStripSeparator3;
        internal ToolStripButton toolStripFilter;
        internal ToolStripButton toolStripLoggerSettings;
        internal ToolStripButton toolStripOriginalLevels;
        internal ToolStripComboBox comboBoxMicSources;
        internal ToolStripSeparator toolStripSeparator4;
        internal ToolStripDropDownButton toolStripSavePhoto;
        internal ToolStripButton btnSnapshot;
        internal ToolStripMenuItem saveGraphToolStripMenuItem;
        internal ToolStripMenuItem screenshotToolStripMenuItem;
        internal ToolStripButton toolStripViewLog;
        internal ToolStripButton toolstripDynoButton;
        internal ToolStripSeparator toolStripSeparator5;
        internal ToolStripButton btnMenuConnected;
        internal ToolStripButton btnCompactMode;
        internal Timer timerRPM;
        internal Timer timerMonitor;
        internal Timer timerCOMPORT;
        internal Timer timer1;
        internal ToolTip toolTipGeneral;
        internal ToolTip toolTip3;
        internal Timer timerDamConnectedCheck;
        internal Timer timerDevices;
        internal PageSetupDialog pageSetupDialog1;
        internal Timer timerStartupSplitterSet;
        internal Timer timerAskVolumeReset;
        internal Timer timerPreviewKNock;
        internal Timer timer2;
        internal TabControl tabControl1;
        internal TabPage tabPage1;
        internal TabPage tabPage2;
    }
}
