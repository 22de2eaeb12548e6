namespace PicNumber
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrCutTime = new System.Windows.Forms.Timer(this.components);
            this.cmsErrList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.cmdStart = new System.Windows.Forms.Button();
            this.zXVGsQ6yNo = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSpeedTest = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.swAutoManual = new PicNumber.AutoManualSwitch();
            this.chbIsAuto = new System.Windows.Forms.CheckBox();
            this.RalGYfFSjx = new System.Windows.Forms.Label();
            this.lblTemplateName = new System.Windows.Forms.Label();
            this.lblParModified = new System.Windows.Forms.Label();
            this.lblTimeOut = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspb = new System.Windows.Forms.ToolStripProgressBar();
            this.VWpbDinwbn = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuAddAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.lblFileList = new System.Windows.Forms.Label();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.FileCountTxt = new System.Windows.Forms.Label();
            this.lvFileList = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.lblErrList = new System.Windows.Forms.Label();
            this.lvErr = new System.Windows.Forms.ListView();
            this.chErrInfo = new System.Windows.Forms.ColumnHeader();
            this.picSplitArea = new System.Windows.Forms.PictureBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.pbResult = new System.Windows.Forms.PictureBox();
            this.lblPreview = new System.Windows.Forms.Label();
            this.PreviewPic = new System.Windows.Forms.PictureBox();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tpOutput = new System.Windows.Forms.TabPage();
            this.tpSize = new System.Windows.Forms.TabPage();
            this.tpLayout = new System.Windows.Forms.TabPage();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.tpColor = new System.Windows.Forms.TabPage();
            this.tpBackground = new System.Windows.Forms.TabPage();
            this.tpTemplate = new System.Windows.Forms.TabPage();
            this.grpOutMode = new System.Windows.Forms.GroupBox();
            this.rbOutFolder = new System.Windows.Forms.RadioButton();
            this.rbRename = new System.Windows.Forms.RadioButton();
            this.rbOverwrite = new System.Windows.Forms.RadioButton();
            this.pnlNames = new System.Windows.Forms.Panel();
            this.lblNameBefore = new System.Windows.Forms.Label();
            this.txtNameBefore = new System.Windows.Forms.TextBox();
            this.lblNameAfter = new System.Windows.Forms.Label();
            this.txtNameAfter = new System.Windows.Forms.TextBox();
            this.lblOutPath = new System.Windows.Forms.Label();
            this.OutputPathTxt = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.lblOutExt = new System.Windows.Forms.Label();
            this.cboOutExt = new System.Windows.Forms.ComboBox();
            this.lblCompression = new System.Windows.Forms.Label();
            this.cboCompression = new System.Windows.Forms.ComboBox();
            this.lblMaxMemory = new System.Windows.Forms.Label();
            this.numMaxMemory = new System.Windows.Forms.NumericUpDown();
            this.lblWidthPx = new System.Windows.Forms.Label();
            this.WidthVal = new System.Windows.Forms.NumericUpDown();
            this.lblHeightPx = new System.Windows.Forms.Label();
            this.HeightVal = new System.Windows.Forms.NumericUpDown();
            this.lblWidthMm = new System.Windows.Forms.Label();
            this.numWidthMm = new System.Windows.Forms.NumericUpDown();
            this.lblHeightMm = new System.Windows.Forms.Label();
            this.numHeightMm = new System.Windows.Forms.NumericUpDown();
            this.lblDpi = new System.Windows.Forms.Label();
            this.DpiVal = new System.Windows.Forms.NumericUpDown();
            this.lblPreSize = new System.Windows.Forms.Label();
            this.PreSizeCobo = new System.Windows.Forms.ComboBox();
            this.lblHorPer = new System.Windows.Forms.Label();
            this.HorPerVal = new System.Windows.Forms.NumericUpDown();
            this.lblVerPer = new System.Windows.Forms.Label();
            this.VerPerVal = new System.Windows.Forms.TrackBar();
            this.lblLayout = new System.Windows.Forms.Label();
            this.cboLayout = new System.Windows.Forms.ComboBox();
            this.lblGapW = new System.Windows.Forms.Label();
            this.numGapW = new System.Windows.Forms.NumericUpDown();
            this.lblGapH = new System.Windows.Forms.Label();
            this.numGapH = new System.Windows.Forms.NumericUpDown();
            this.lblSheetW = new System.Windows.Forms.Label();
            this.lblSheetWValue = new System.Windows.Forms.Label();
            this.lblSheetH = new System.Windows.Forms.Label();
            this.lblSheetHValue = new System.Windows.Forms.Label();
            this.layoutPreview = new PicNumber.layOutView();
            this.grpShape = new System.Windows.Forms.GroupBox();
            this.IsEllipseBtn = new System.Windows.Forms.CheckBox();
            this.chkSmooth = new System.Windows.Forms.CheckBox();
            this.lblEllipDis = new System.Windows.Forms.Label();
            this.EllipDisVal = new System.Windows.Forms.NumericUpDown();
            this.grpDetect = new System.Windows.Forms.GroupBox();
            this.chkCorrectAngle = new System.Windows.Forms.CheckBox();
            this.chkShowHeadLine = new System.Windows.Forms.CheckBox();
            this.chkComplementColor = new System.Windows.Forms.CheckBox();
            this.AutoCutFltBtn = new System.Windows.Forms.CheckBox();
            this.grpCutStyle = new System.Windows.Forms.GroupBox();
            this.rbtnSingleLine = new System.Windows.Forms.RadioButton();
            this.rbtnDoubleLine = new System.Windows.Forms.RadioButton();
            this.SidebysideNone = new System.Windows.Forms.RadioButton();
            this.chkShowCutLine = new System.Windows.Forms.CheckBox();
            this.labSelPer = new System.Windows.Forms.Label();
            this.tbSelPer = new System.Windows.Forms.TextBox();
            this.labX = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.chkWriteNumber = new System.Windows.Forms.CheckBox();
            this.labBeginCutPer = new System.Windows.Forms.Label();
            this.numBeginCutPer = new System.Windows.Forms.NumericUpDown();
            this.labDoublePer = new System.Windows.Forms.Label();
            this.numDBpercent = new System.Windows.Forms.NumericUpDown();
            this.lblSelPercent = new System.Windows.Forms.Label();
            this.numSelPercent = new System.Windows.Forms.NumericUpDown();
            this.labCutPoint = new System.Windows.Forms.Label();
            this.labEndCutPoint = new System.Windows.Forms.Label();
            this.PbRect = new System.Windows.Forms.PictureBox();
            this.chkColorAdj = new System.Windows.Forms.CheckBox();
            this.pnlColorAdj = new System.Windows.Forms.Panel();
            this.chkAutoAdjust = new System.Windows.Forms.CheckBox();
            this.lblAiLevel = new System.Windows.Forms.Label();
            this.numAutoAdjust = new System.Windows.Forms.NumericUpDown();
            this.pnlTone = new System.Windows.Forms.Panel();
            this.rbShadows = new System.Windows.Forms.RadioButton();
            this.rbMidtones = new System.Windows.Forms.RadioButton();
            this.rbHighlights = new System.Windows.Forms.RadioButton();
            this.chkKeepLight = new System.Windows.Forms.CheckBox();
            this.pnlBalance = new System.Windows.Forms.Panel();
            this.lblBalance1 = new System.Windows.Forms.Label();
            this.barCyanRed = new PicNumber.kaliBarNew();
            this.txtCyanRed = new System.Windows.Forms.TextBox();
            this.lblBalance2 = new System.Windows.Forms.Label();
            this.barMagentaGreen = new PicNumber.kaliBarNew();
            this.txtMagentaGreen = new System.Windows.Forms.TextBox();
            this.lblBalance3 = new System.Windows.Forms.Label();
            this.barYellowBlue = new PicNumber.kaliBarNew();
            this.txtYellowBlue = new System.Windows.Forms.TextBox();
            this.pnlAdjust = new System.Windows.Forms.Panel();
            this.lblAdjust1 = new System.Windows.Forms.Label();
            this.barBrightness = new PicNumber.kaliBarNew();
            this.txtBrightness = new System.Windows.Forms.TextBox();
            this.lblAdjust2 = new System.Windows.Forms.Label();
            this.barContrast = new PicNumber.kaliBarNew();
            this.txtContrast = new System.Windows.Forms.TextBox();
            this.lblAdjust3 = new System.Windows.Forms.Label();
            this.barHue = new PicNumber.kaliBarNew();
            this.txtHue = new System.Windows.Forms.TextBox();
            this.lblAdjust4 = new System.Windows.Forms.Label();
            this.barSaturation = new PicNumber.kaliBarNew();
            this.txtSaturation = new System.Windows.Forms.TextBox();
            this.btnResetColor = new System.Windows.Forms.Button();
            this.grpBeauty = new System.Windows.Forms.GroupBox();
            this.chkBeauty = new System.Windows.Forms.CheckBox();
            this.barBeauty = new PicNumber.kaliBarNew();
            this.txtBeauty = new System.Windows.Forms.TextBox();
            this.chkReplaceBg = new System.Windows.Forms.CheckBox();
            this.pnlReplace = new System.Windows.Forms.Panel();
            this.rbSolidBg = new System.Windows.Forms.RadioButton();
            this.rbImageBg = new System.Windows.Forms.RadioButton();
            this.pnlRgb = new System.Windows.Forms.Panel();
            this.lblRgb1 = new System.Windows.Forms.Label();
            this.txtRed = new System.Windows.Forms.TextBox();
            this.lblRgb2 = new System.Windows.Forms.Label();
            this.txtGreen = new System.Windows.Forms.TextBox();
            this.lblRgb3 = new System.Windows.Forms.Label();
            this.txtBlue = new System.Windows.Forms.TextBox();
            this.pnlSwatch = new System.Windows.Forms.Panel();
            this.lblSwatch = new System.Windows.Forms.Label();
            this.labColor1 = new System.Windows.Forms.Label();
            this.labColor2 = new System.Windows.Forms.Label();
            this.labColor3 = new System.Windows.Forms.Label();
            this.chkTransparent = new System.Windows.Forms.CheckBox();
            this.pnlBgImage = new System.Windows.Forms.Panel();
            this.txtBgPath = new System.Windows.Forms.TextBox();
            this.btnBgImage = new System.Windows.Forms.Button();
            this.pnlKoutu = new System.Windows.Forms.Panel();
            this.lblKoutu = new System.Windows.Forms.Label();
            this.rbKoutu1 = new System.Windows.Forms.RadioButton();
            this.rbKoutu2 = new System.Windows.Forms.RadioButton();
            this.btnDefaultTemplate = new System.Windows.Forms.Button();
            this.labTemplate1 = new System.Windows.Forms.Label();
            this.labParFile1 = new System.Windows.Forms.Label();
            this.btnDefaultPar = new System.Windows.Forms.Button();
            this.btnSavePar = new System.Windows.Forms.Button();
            this.cmsErrList.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.flpTop.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSplitArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPic)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.tpOutput.SuspendLayout();
            this.tpSize.SuspendLayout();
            this.tpLayout.SuspendLayout();
            this.tpOptions.SuspendLayout();
            this.tpColor.SuspendLayout();
            this.tpBackground.SuspendLayout();
            this.tpTemplate.SuspendLayout();
            this.grpOutMode.SuspendLayout();
            this.pnlNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidthMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeightMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DpiVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HorPerVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerPerVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGapW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGapH)).BeginInit();
            this.grpShape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EllipDisVal)).BeginInit();
            this.grpDetect.SuspendLayout();
            this.grpCutStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBeginCutPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBpercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRect)).BeginInit();
            this.pnlColorAdj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoAdjust)).BeginInit();
            this.pnlTone.SuspendLayout();
            this.pnlBalance.SuspendLayout();
            this.pnlAdjust.SuspendLayout();
            this.grpBeauty.SuspendLayout();
            this.pnlReplace.SuspendLayout();
            this.pnlRgb.SuspendLayout();
            this.pnlSwatch.SuspendLayout();
            this.pnlBgImage.SuspendLayout();
            this.pnlKoutu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrCutTime
            // 
            this.tmrCutTime.Interval = 5000;
            this.tmrCutTime.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // cmsErrList
            // 
            this.cmsErrList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddAppend,
            this.mnuAddReplace,
            this.mnuCopyNames,
            this.mnuCopyAll});
            this.cmsErrList.Name = "cmsErrList";
            this.cmsErrList.Size = new System.Drawing.Size(161, 92);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.picSplitArea);
            this.pnlCenter.Controls.Add(this.lblResult);
            this.pnlCenter.Controls.Add(this.pbResult);
            this.pnlCenter.Controls.Add(this.lblPreview);
            this.pnlCenter.Controls.Add(this.PreviewPic);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(280, 40);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(600, 758);
            this.pnlCenter.TabIndex = 0;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.tabSettings);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(880, 40);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(440, 758);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblFileList);
            this.pnlLeft.Controls.Add(this.lblFileCount);
            this.pnlLeft.Controls.Add(this.FileCountTxt);
            this.pnlLeft.Controls.Add(this.lvFileList);
            this.pnlLeft.Controls.Add(this.lblErrList);
            this.pnlLeft.Controls.Add(this.lvErr);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 40);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(280, 758);
            this.pnlLeft.TabIndex = 2;
            // 
            // flpTop
            // 
            this.flpTop.Controls.Add(this.btnAddFiles);
            this.flpTop.Controls.Add(this.btnAddFolder);
            this.flpTop.Controls.Add(this.btnClear);
            this.flpTop.Controls.Add(this.cmdStart);
            this.flpTop.Controls.Add(this.zXVGsQ6yNo);
            this.flpTop.Controls.Add(this.btnStop);
            this.flpTop.Controls.Add(this.btnSpeedTest);
            this.flpTop.Controls.Add(this.btnRegister);
            this.flpTop.Controls.Add(this.swAutoManual);
            this.flpTop.Controls.Add(this.chbIsAuto);
            this.flpTop.Controls.Add(this.RalGYfFSjx);
            this.flpTop.Controls.Add(this.lblTemplateName);
            this.flpTop.Controls.Add(this.lblParModified);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Padding = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.flpTop.Size = new System.Drawing.Size(1320, 40);
            this.flpTop.TabIndex = 3;
            this.flpTop.WrapContents = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTimeOut,
            this.tspb,
            this.VWpbDinwbn});
            this.statusStrip1.Location = new System.Drawing.Point(0, 798);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1320, 22);
            this.statusStrip1.TabIndex = 4;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(80, 27);
            this.btnAddFiles.TabIndex = 0;
            this.btnAddFiles.Tag = "1";
            this.btnAddFiles.Text = "添加图片";
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new System.EventHandler(this.BtnDealIMg_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(90, 27);
            this.btnAddFolder.TabIndex = 1;
            this.btnAddFolder.Tag = "2";
            this.btnAddFolder.Text = "添加文件夹";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.BtnDealIMg_Click);
            // 
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(60, 27);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // cmdStart
            // 
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(80, 27);
            this.cmdStart.TabIndex = 3;
            this.cmdStart.Text = "批量切图";
            this.cmdStart.UseVisualStyleBackColor = true;
            this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // zXVGsQ6yNo
            // 
            this.zXVGsQ6yNo.Enabled = false;
            this.zXVGsQ6yNo.Name = "zXVGsQ6yNo";
            this.zXVGsQ6yNo.Size = new System.Drawing.Size(80, 27);
            this.zXVGsQ6yNo.TabIndex = 4;
            this.zXVGsQ6yNo.Text = "保存当前";
            this.zXVGsQ6yNo.UseVisualStyleBackColor = true;
            this.zXVGsQ6yNo.Click += new System.EventHandler(this.SaveCurrent_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(60, 27);
            this.btnStop.TabIndex = 5;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSpeedTest
            // 
            this.btnSpeedTest.Name = "btnSpeedTest";
            this.btnSpeedTest.Size = new System.Drawing.Size(80, 27);
            this.btnSpeedTest.TabIndex = 6;
            this.btnSpeedTest.Text = "速度测试";
            this.btnSpeedTest.UseVisualStyleBackColor = true;
            this.btnSpeedTest.Click += new System.EventHandler(this.SpeedTestButton_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(90, 27);
            this.btnRegister.TabIndex = 7;
            this.btnRegister.Text = "注册/设置";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.RegisterBtn_Click);
            // 
            // swAutoManual
            // 
            this.swAutoManual.AutoSize = true;
            this.swAutoManual.Checked = true;
            this.swAutoManual.CheckState = System.Windows.Forms.CheckState.Checked;
            this.swAutoManual.Margin = new System.Windows.Forms.Padding(10, 7, 3, 3);
            this.swAutoManual.Name = "swAutoManual";
            this.swAutoManual.TabIndex = 8;
            this.swAutoManual.Text = "自动识别";
            this.swAutoManual.UseVisualStyleBackColor = true;
            this.swAutoManual.CheckedChanged += new System.EventHandler(this.swAutoManual_Changed);
            // 
            // chbIsAuto
            // 
            this.chbIsAuto.AutoSize = true;
            this.chbIsAuto.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.chbIsAuto.Name = "chbIsAuto";
            this.chbIsAuto.TabIndex = 9;
            this.chbIsAuto.Text = "自动";
            this.chbIsAuto.UseVisualStyleBackColor = true;
            // 
            // RalGYfFSjx
            // 
            this.RalGYfFSjx.AutoSize = true;
            this.RalGYfFSjx.Margin = new System.Windows.Forms.Padding(10, 8, 3, 0);
            this.RalGYfFSjx.Name = "RalGYfFSjx";
            this.RalGYfFSjx.TabIndex = 10;
            this.RalGYfFSjx.Text = "";
            // 
            // lblTemplateName
            // 
            this.lblTemplateName.AutoSize = true;
            this.lblTemplateName.Margin = new System.Windows.Forms.Padding(10, 8, 3, 0);
            this.lblTemplateName.Name = "lblTemplateName";
            this.lblTemplateName.TabIndex = 11;
            this.lblTemplateName.Text = "模板";
            this.lblTemplateName.Visible = false;
            // 
            // lblParModified
            // 
            this.lblParModified.AutoSize = true;
            this.lblParModified.ForeColor = System.Drawing.Color.Red;
            this.lblParModified.Margin = new System.Windows.Forms.Padding(10, 8, 3, 0);
            this.lblParModified.Name = "lblParModified";
            this.lblParModified.TabIndex = 12;
            this.lblParModified.Text = "参数已修改";
            this.lblParModified.Visible = false;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(1060, 17);
            this.lblTimeOut.Spring = true;
            this.lblTimeOut.Text = "";
            this.lblTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tspb
            // 
            this.tspb.Name = "tspb";
            this.tspb.Size = new System.Drawing.Size(180, 16);
            // 
            // VWpbDinwbn
            // 
            this.VWpbDinwbn.Name = "VWpbDinwbn";
            this.VWpbDinwbn.Size = new System.Drawing.Size(44, 17);
            this.VWpbDinwbn.Text = "加密狗";
            // 
            // mnuAddAppend
            // 
            this.mnuAddAppend.Name = "mnuAddAppend";
            this.mnuAddAppend.Size = new System.Drawing.Size(180, 22);
            this.mnuAddAppend.Tag = "1";
            this.mnuAddAppend.Text = "添加到图片列表";
            this.mnuAddAppend.Click += new System.EventHandler(this.mnuAddImages_Click);
            // 
            // mnuAddReplace
            // 
            this.mnuAddReplace.Name = "mnuAddReplace";
            this.mnuAddReplace.Size = new System.Drawing.Size(180, 22);
            this.mnuAddReplace.Tag = "2";
            this.mnuAddReplace.Text = "替换图片列表";
            this.mnuAddReplace.Click += new System.EventHandler(this.mnuAddImages_Click);
            // 
            // mnuCopyNames
            // 
            this.mnuCopyNames.Name = "mnuCopyNames";
            this.mnuCopyNames.Size = new System.Drawing.Size(180, 22);
            this.mnuCopyNames.Tag = "1";
            this.mnuCopyNames.Text = "复制文件名";
            this.mnuCopyNames.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCopyAll
            // 
            this.mnuCopyAll.Name = "mnuCopyAll";
            this.mnuCopyAll.Size = new System.Drawing.Size(180, 22);
            this.mnuCopyAll.Tag = "0";
            this.mnuCopyAll.Text = "复制全部信息";
            this.mnuCopyAll.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // lblFileList
            // 
            this.lblFileList.AutoSize = true;
            this.lblFileList.Location = new System.Drawing.Point(6, 8);
            this.lblFileList.Name = "lblFileList";
            this.lblFileList.TabIndex = 0;
            this.lblFileList.Text = "图片列表";
            // 
            // lblFileCount
            // 
            this.lblFileCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblFileCount.AutoSize = true;
            this.lblFileCount.Location = new System.Drawing.Point(150, 8);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.TabIndex = 1;
            this.lblFileCount.Text = "数量:";
            // 
            // FileCountTxt
            // 
            this.FileCountTxt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.FileCountTxt.AutoSize = true;
            this.FileCountTxt.Location = new System.Drawing.Point(190, 8);
            this.FileCountTxt.Name = "FileCountTxt";
            this.FileCountTxt.TabIndex = 2;
            this.FileCountTxt.Text = "0";
            // 
            // lvFileList
            // 
            this.lvFileList.AllowDrop = true;
            this.lvFileList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName});
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.HideSelection = false;
            this.lvFileList.Location = new System.Drawing.Point(6, 28);
            this.lvFileList.MultiSelect = false;
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.Size = new System.Drawing.Size(268, 528);
            this.lvFileList.TabIndex = 3;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.lvFileList.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            this.lvFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListView_DragDrop);
            this.lvFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListView_DragEnter);
            // 
            // chFileName
            // 
            this.chFileName.Text = "文件";
            this.chFileName.Width = 600;
            // 
            // lblErrList
            // 
            this.lblErrList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblErrList.AutoSize = true;
            this.lblErrList.Location = new System.Drawing.Point(6, 562);
            this.lblErrList.Name = "lblErrList";
            this.lblErrList.TabIndex = 4;
            this.lblErrList.Text = "失败列表（右键菜单）";
            // 
            // lvErr
            // 
            this.lvErr.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvErr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chErrInfo});
            this.lvErr.ContextMenuStrip = this.cmsErrList;
            this.lvErr.FullRowSelect = true;
            this.lvErr.HideSelection = false;
            this.lvErr.Location = new System.Drawing.Point(6, 582);
            this.lvErr.Name = "lvErr";
            this.lvErr.Size = new System.Drawing.Size(268, 170);
            this.lvErr.TabIndex = 5;
            this.lvErr.UseCompatibleStateImageBehavior = false;
            this.lvErr.View = System.Windows.Forms.View.Details;
            // 
            // chErrInfo
            // 
            this.chErrInfo.Text = "文件：原因";
            this.chErrInfo.Width = 600;
            // 
            // picSplitArea
            // 
            this.picSplitArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.picSplitArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.picSplitArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSplitArea.Location = new System.Drawing.Point(6, 6);
            this.picSplitArea.Name = "picSplitArea";
            this.picSplitArea.Size = new System.Drawing.Size(388, 746);
            this.picSplitArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSplitArea.TabIndex = 0;
            this.picSplitArea.TabStop = false;
            // 
            // lblResult
            // 
            this.lblResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(402, 6);
            this.lblResult.Name = "lblResult";
            this.lblResult.TabIndex = 1;
            this.lblResult.Text = "切图结果";
            // 
            // pbResult
            // 
            this.pbResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbResult.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbResult.Location = new System.Drawing.Point(402, 26);
            this.pbResult.Name = "pbResult";
            this.pbResult.Size = new System.Drawing.Size(180, 240);
            this.pbResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbResult.TabIndex = 2;
            this.pbResult.TabStop = false;
            // 
            // lblPreview
            // 
            this.lblPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(402, 276);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.TabIndex = 3;
            this.lblPreview.Text = "预览";
            // 
            // PreviewPic
            // 
            this.PreviewPic.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.PreviewPic.BackColor = System.Drawing.Color.WhiteSmoke;
            this.PreviewPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PreviewPic.Location = new System.Drawing.Point(402, 296);
            this.PreviewPic.Name = "PreviewPic";
            this.PreviewPic.Size = new System.Drawing.Size(180, 135);
            this.PreviewPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PreviewPic.TabIndex = 4;
            this.PreviewPic.TabStop = false;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tpOutput);
            this.tabSettings.Controls.Add(this.tpSize);
            this.tabSettings.Controls.Add(this.tpLayout);
            this.tabSettings.Controls.Add(this.tpOptions);
            this.tabSettings.Controls.Add(this.tpColor);
            this.tabSettings.Controls.Add(this.tpBackground);
            this.tabSettings.Controls.Add(this.tpTemplate);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Multiline = true;
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(440, 758);
            this.tabSettings.TabIndex = 0;
            // 
            // tpOutput
            // 
            this.tpOutput.Controls.Add(this.grpOutMode);
            this.tpOutput.Controls.Add(this.pnlNames);
            this.tpOutput.Controls.Add(this.lblOutPath);
            this.tpOutput.Controls.Add(this.OutputPathTxt);
            this.tpOutput.Controls.Add(this.btnSelectFolder);
            this.tpOutput.Controls.Add(this.lblOutExt);
            this.tpOutput.Controls.Add(this.cboOutExt);
            this.tpOutput.Controls.Add(this.lblCompression);
            this.tpOutput.Controls.Add(this.cboCompression);
            this.tpOutput.Controls.Add(this.lblMaxMemory);
            this.tpOutput.Controls.Add(this.numMaxMemory);
            this.tpOutput.Location = new System.Drawing.Point(4, 24);
            this.tpOutput.Name = "tpOutput";
            this.tpOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tpOutput.Size = new System.Drawing.Size(432, 708);
            this.tpOutput.TabIndex = 0;
            this.tpOutput.Text = "输出";
            this.tpOutput.UseVisualStyleBackColor = true;
            // 
            // tpSize
            // 
            this.tpSize.Controls.Add(this.lblWidthPx);
            this.tpSize.Controls.Add(this.WidthVal);
            this.tpSize.Controls.Add(this.lblHeightPx);
            this.tpSize.Controls.Add(this.HeightVal);
            this.tpSize.Controls.Add(this.lblWidthMm);
            this.tpSize.Controls.Add(this.numWidthMm);
            this.tpSize.Controls.Add(this.lblHeightMm);
            this.tpSize.Controls.Add(this.numHeightMm);
            this.tpSize.Controls.Add(this.lblDpi);
            this.tpSize.Controls.Add(this.DpiVal);
            this.tpSize.Controls.Add(this.lblPreSize);
            this.tpSize.Controls.Add(this.PreSizeCobo);
            this.tpSize.Controls.Add(this.lblHorPer);
            this.tpSize.Controls.Add(this.HorPerVal);
            this.tpSize.Controls.Add(this.lblVerPer);
            this.tpSize.Controls.Add(this.VerPerVal);
            this.tpSize.Location = new System.Drawing.Point(4, 24);
            this.tpSize.Name = "tpSize";
            this.tpSize.Padding = new System.Windows.Forms.Padding(3);
            this.tpSize.Size = new System.Drawing.Size(432, 708);
            this.tpSize.TabIndex = 1;
            this.tpSize.Text = "尺寸";
            this.tpSize.UseVisualStyleBackColor = true;
            // 
            // tpLayout
            // 
            this.tpLayout.Controls.Add(this.lblLayout);
            this.tpLayout.Controls.Add(this.cboLayout);
            this.tpLayout.Controls.Add(this.lblGapW);
            this.tpLayout.Controls.Add(this.numGapW);
            this.tpLayout.Controls.Add(this.lblGapH);
            this.tpLayout.Controls.Add(this.numGapH);
            this.tpLayout.Controls.Add(this.lblSheetW);
            this.tpLayout.Controls.Add(this.lblSheetWValue);
            this.tpLayout.Controls.Add(this.lblSheetH);
            this.tpLayout.Controls.Add(this.lblSheetHValue);
            this.tpLayout.Controls.Add(this.layoutPreview);
            this.tpLayout.Location = new System.Drawing.Point(4, 24);
            this.tpLayout.Name = "tpLayout";
            this.tpLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tpLayout.Size = new System.Drawing.Size(432, 708);
            this.tpLayout.TabIndex = 2;
            this.tpLayout.Text = "排版";
            this.tpLayout.UseVisualStyleBackColor = true;
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.grpShape);
            this.tpOptions.Controls.Add(this.grpDetect);
            this.tpOptions.Controls.Add(this.grpCutStyle);
            this.tpOptions.Location = new System.Drawing.Point(4, 24);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tpOptions.Size = new System.Drawing.Size(432, 708);
            this.tpOptions.TabIndex = 3;
            this.tpOptions.Text = "选项";
            this.tpOptions.UseVisualStyleBackColor = true;
            // 
            // tpColor
            // 
            this.tpColor.Controls.Add(this.chkColorAdj);
            this.tpColor.Controls.Add(this.pnlColorAdj);
            this.tpColor.Controls.Add(this.chkAutoAdjust);
            this.tpColor.Controls.Add(this.lblAiLevel);
            this.tpColor.Controls.Add(this.numAutoAdjust);
            this.tpColor.Controls.Add(this.pnlTone);
            this.tpColor.Controls.Add(this.pnlBalance);
            this.tpColor.Controls.Add(this.pnlAdjust);
            this.tpColor.Controls.Add(this.btnResetColor);
            this.tpColor.Controls.Add(this.grpBeauty);
            this.tpColor.Location = new System.Drawing.Point(4, 24);
            this.tpColor.Name = "tpColor";
            this.tpColor.Padding = new System.Windows.Forms.Padding(3);
            this.tpColor.Size = new System.Drawing.Size(432, 708);
            this.tpColor.TabIndex = 4;
            this.tpColor.Text = "色彩";
            this.tpColor.UseVisualStyleBackColor = true;
            // 
            // tpBackground
            // 
            this.tpBackground.Controls.Add(this.chkReplaceBg);
            this.tpBackground.Controls.Add(this.pnlReplace);
            this.tpBackground.Controls.Add(this.pnlKoutu);
            this.tpBackground.Location = new System.Drawing.Point(4, 24);
            this.tpBackground.Name = "tpBackground";
            this.tpBackground.Padding = new System.Windows.Forms.Padding(3);
            this.tpBackground.Size = new System.Drawing.Size(432, 708);
            this.tpBackground.TabIndex = 5;
            this.tpBackground.Text = "背景";
            this.tpBackground.UseVisualStyleBackColor = true;
            // 
            // tpTemplate
            // 
            this.tpTemplate.Controls.Add(this.btnDefaultTemplate);
            this.tpTemplate.Controls.Add(this.labTemplate1);
            this.tpTemplate.Controls.Add(this.labParFile1);
            this.tpTemplate.Controls.Add(this.btnDefaultPar);
            this.tpTemplate.Controls.Add(this.btnSavePar);
            this.tpTemplate.Location = new System.Drawing.Point(4, 24);
            this.tpTemplate.Name = "tpTemplate";
            this.tpTemplate.Padding = new System.Windows.Forms.Padding(3);
            this.tpTemplate.Size = new System.Drawing.Size(432, 708);
            this.tpTemplate.TabIndex = 6;
            this.tpTemplate.Text = "模板";
            this.tpTemplate.UseVisualStyleBackColor = true;
            // 
            // grpOutMode
            // 
            this.grpOutMode.Controls.Add(this.rbOutFolder);
            this.grpOutMode.Controls.Add(this.rbRename);
            this.grpOutMode.Controls.Add(this.rbOverwrite);
            this.grpOutMode.Location = new System.Drawing.Point(6, 6);
            this.grpOutMode.Name = "grpOutMode";
            this.grpOutMode.Size = new System.Drawing.Size(420, 52);
            this.grpOutMode.TabIndex = 0;
            this.grpOutMode.Text = "输出方式";
            // 
            // rbOutFolder
            // 
            this.rbOutFolder.Checked = true;
            this.rbOutFolder.Location = new System.Drawing.Point(10, 19);
            this.rbOutFolder.Name = "rbOutFolder";
            this.rbOutFolder.Size = new System.Drawing.Size(104, 24);
            this.rbOutFolder.TabIndex = 0;
            this.rbOutFolder.TabStop = true;
            this.rbOutFolder.Text = "输出到文件夹";
            this.rbOutFolder.UseVisualStyleBackColor = true;
            this.rbOutFolder.CheckedChanged += new System.EventHandler(this.rbOutMode_CheckedChanged);
            // 
            // rbRename
            // 
            this.rbRename.Location = new System.Drawing.Point(150, 19);
            this.rbRename.Name = "rbRename";
            this.rbRename.Size = new System.Drawing.Size(91, 24);
            this.rbRename.TabIndex = 1;
            this.rbRename.Text = "原位置改名";
            this.rbRename.UseVisualStyleBackColor = true;
            this.rbRename.CheckedChanged += new System.EventHandler(this.rbOutMode_CheckedChanged);
            // 
            // rbOverwrite
            // 
            this.rbOverwrite.Location = new System.Drawing.Point(280, 19);
            this.rbOverwrite.Name = "rbOverwrite";
            this.rbOverwrite.Size = new System.Drawing.Size(78, 24);
            this.rbOverwrite.TabIndex = 2;
            this.rbOverwrite.Text = "覆盖原图";
            this.rbOverwrite.UseVisualStyleBackColor = true;
            this.rbOverwrite.CheckedChanged += new System.EventHandler(this.rbOutMode_CheckedChanged);
            // 
            // pnlNames
            // 
            this.pnlNames.Controls.Add(this.lblNameBefore);
            this.pnlNames.Controls.Add(this.txtNameBefore);
            this.pnlNames.Controls.Add(this.lblNameAfter);
            this.pnlNames.Controls.Add(this.txtNameAfter);
            this.pnlNames.Location = new System.Drawing.Point(6, 64);
            this.pnlNames.Name = "pnlNames";
            this.pnlNames.Size = new System.Drawing.Size(420, 62);
            this.pnlNames.TabIndex = 1;
            // 
            // lblNameBefore
            // 
            this.lblNameBefore.AutoSize = true;
            this.lblNameBefore.Location = new System.Drawing.Point(4, 8);
            this.lblNameBefore.Name = "lblNameBefore";
            this.lblNameBefore.TabIndex = 0;
            this.lblNameBefore.Text = "文件名(前):";
            // 
            // txtNameBefore
            // 
            this.txtNameBefore.Location = new System.Drawing.Point(110, 4);
            this.txtNameBefore.Name = "txtNameBefore";
            this.txtNameBefore.Size = new System.Drawing.Size(300, 23);
            this.txtNameBefore.TabIndex = 1;
            // 
            // lblNameAfter
            // 
            this.lblNameAfter.AutoSize = true;
            this.lblNameAfter.Location = new System.Drawing.Point(4, 38);
            this.lblNameAfter.Name = "lblNameAfter";
            this.lblNameAfter.TabIndex = 2;
            this.lblNameAfter.Text = "追加名(后):";
            // 
            // txtNameAfter
            // 
            this.txtNameAfter.Location = new System.Drawing.Point(110, 34);
            this.txtNameAfter.Name = "txtNameAfter";
            this.txtNameAfter.Size = new System.Drawing.Size(300, 23);
            this.txtNameAfter.TabIndex = 3;
            // 
            // lblOutPath
            // 
            this.lblOutPath.AutoSize = true;
            this.lblOutPath.Location = new System.Drawing.Point(10, 138);
            this.lblOutPath.Name = "lblOutPath";
            this.lblOutPath.TabIndex = 2;
            this.lblOutPath.Text = "输出文件夹:";
            // 
            // OutputPathTxt
            // 
            this.OutputPathTxt.Location = new System.Drawing.Point(116, 134);
            this.OutputPathTxt.Name = "OutputPathTxt";
            this.OutputPathTxt.Size = new System.Drawing.Size(226, 23);
            this.OutputPathTxt.TabIndex = 3;
            this.OutputPathTxt.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OutputPathTxt_MouseDoubleClick);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(348, 132);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(78, 27);
            this.btnSelectFolder.TabIndex = 4;
            this.btnSelectFolder.Text = "选择...";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.BtnSelectFolder_Click);
            // 
            // lblOutExt
            // 
            this.lblOutExt.AutoSize = true;
            this.lblOutExt.Location = new System.Drawing.Point(10, 172);
            this.lblOutExt.Name = "lblOutExt";
            this.lblOutExt.TabIndex = 5;
            this.lblOutExt.Text = "输出格式:";
            // 
            // cboOutExt
            // 
            this.cboOutExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutExt.FormattingEnabled = true;
            this.cboOutExt.Items.AddRange(new object[] {
            "原格式",
            "jpg",
            "png",
            "bmp",
            "gif",
            "tif"});
            this.cboOutExt.Location = new System.Drawing.Point(116, 168);
            this.cboOutExt.Name = "cboOutExt";
            this.cboOutExt.Size = new System.Drawing.Size(120, 23);
            this.cboOutExt.TabIndex = 6;
            this.cboOutExt.SelectionChangeCommitted += new System.EventHandler(this.para_ValueChanged);
            // 
            // lblCompression
            // 
            this.lblCompression.AutoSize = true;
            this.lblCompression.Location = new System.Drawing.Point(10, 206);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.TabIndex = 7;
            this.lblCompression.Text = "压缩质量:";
            // 
            // cboCompression
            // 
            this.cboCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCompression.FormattingEnabled = true;
            this.cboCompression.Items.AddRange(new object[] {
            "质量 100",
            "质量 90",
            "质量 80",
            "质量 70",
            "质量 60",
            "质量 50",
            "质量 40",
            "质量 30",
            "质量 20",
            "按最大文件大小"});
            this.cboCompression.Location = new System.Drawing.Point(116, 202);
            this.cboCompression.Name = "cboCompression";
            this.cboCompression.Size = new System.Drawing.Size(160, 23);
            this.cboCompression.TabIndex = 8;
            this.cboCompression.SelectedIndexChanged += new System.EventHandler(this.cboCompression_SelectedIndexChanged);
            this.cboCompression.SelectionChangeCommitted += new System.EventHandler(this.para_ValueChanged);
            // 
            // lblMaxMemory
            // 
            this.lblMaxMemory.AutoSize = true;
            this.lblMaxMemory.Location = new System.Drawing.Point(10, 240);
            this.lblMaxMemory.Name = "lblMaxMemory";
            this.lblMaxMemory.TabIndex = 9;
            this.lblMaxMemory.Text = "最大文件(KB):";
            // 
            // numMaxMemory
            // 
            this.numMaxMemory.Enabled = false;
            this.numMaxMemory.Location = new System.Drawing.Point(116, 236);
            this.numMaxMemory.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
            this.numMaxMemory.Name = "numMaxMemory";
            this.numMaxMemory.Size = new System.Drawing.Size(100, 23);
            this.numMaxMemory.TabIndex = 10;
            this.numMaxMemory.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblWidthPx
            // 
            this.lblWidthPx.AutoSize = true;
            this.lblWidthPx.Location = new System.Drawing.Point(10, 14);
            this.lblWidthPx.Name = "lblWidthPx";
            this.lblWidthPx.TabIndex = 0;
            this.lblWidthPx.Text = "宽(像素):";
            // 
            // WidthVal
            // 
            this.WidthVal.Location = new System.Drawing.Point(110, 10);
            this.WidthVal.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.WidthVal.Name = "WidthVal";
            this.WidthVal.Size = new System.Drawing.Size(90, 23);
            this.WidthVal.TabIndex = 1;
            this.WidthVal.Tag = "1";
            this.WidthVal.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.WidthVal.ValueChanged += new System.EventHandler(this.SizeVal_ValueChanged);
            // 
            // lblHeightPx
            // 
            this.lblHeightPx.AutoSize = true;
            this.lblHeightPx.Location = new System.Drawing.Point(215, 14);
            this.lblHeightPx.Name = "lblHeightPx";
            this.lblHeightPx.TabIndex = 2;
            this.lblHeightPx.Text = "高(像素):";
            // 
            // HeightVal
            // 
            this.HeightVal.Location = new System.Drawing.Point(315, 10);
            this.HeightVal.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.HeightVal.Name = "HeightVal";
            this.HeightVal.Size = new System.Drawing.Size(90, 23);
            this.HeightVal.TabIndex = 3;
            this.HeightVal.Tag = "2";
            this.HeightVal.Value = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.HeightVal.ValueChanged += new System.EventHandler(this.SizeVal_ValueChanged);
            // 
            // lblWidthMm
            // 
            this.lblWidthMm.AutoSize = true;
            this.lblWidthMm.Location = new System.Drawing.Point(10, 46);
            this.lblWidthMm.Name = "lblWidthMm";
            this.lblWidthMm.TabIndex = 4;
            this.lblWidthMm.Text = "宽(毫米):";
            // 
            // numWidthMm
            // 
            this.numWidthMm.DecimalPlaces = 2;
            this.numWidthMm.Location = new System.Drawing.Point(110, 42);
            this.numWidthMm.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numWidthMm.Name = "numWidthMm";
            this.numWidthMm.Size = new System.Drawing.Size(90, 23);
            this.numWidthMm.TabIndex = 5;
            this.numWidthMm.Tag = "1";
            this.numWidthMm.Value = new decimal(new int[] {
            6773,
            0,
            0,
            131072});
            this.numWidthMm.ValueChanged += new System.EventHandler(this.numSizeMm_ValueChanged);
            // 
            // lblHeightMm
            // 
            this.lblHeightMm.AutoSize = true;
            this.lblHeightMm.Location = new System.Drawing.Point(215, 46);
            this.lblHeightMm.Name = "lblHeightMm";
            this.lblHeightMm.TabIndex = 6;
            this.lblHeightMm.Text = "高(毫米):";
            // 
            // numHeightMm
            // 
            this.numHeightMm.DecimalPlaces = 2;
            this.numHeightMm.Location = new System.Drawing.Point(315, 42);
            this.numHeightMm.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numHeightMm.Name = "numHeightMm";
            this.numHeightMm.Size = new System.Drawing.Size(90, 23);
            this.numHeightMm.TabIndex = 7;
            this.numHeightMm.Tag = "2";
            this.numHeightMm.Value = new decimal(new int[] {
            11853,
            0,
            0,
            131072});
            this.numHeightMm.ValueChanged += new System.EventHandler(this.numSizeMm_ValueChanged);
            // 
            // lblDpi
            // 
            this.lblDpi.AutoSize = true;
            this.lblDpi.Location = new System.Drawing.Point(10, 78);
            this.lblDpi.Name = "lblDpi";
            this.lblDpi.TabIndex = 8;
            this.lblDpi.Text = "分辨率(DPI):";
            // 
            // DpiVal
            // 
            this.DpiVal.Location = new System.Drawing.Point(110, 74);
            this.DpiVal.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.DpiVal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DpiVal.Name = "DpiVal";
            this.DpiVal.Size = new System.Drawing.Size(90, 23);
            this.DpiVal.TabIndex = 9;
            this.DpiVal.Tag = "3";
            this.DpiVal.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.DpiVal.ValueChanged += new System.EventHandler(this.SizeVal_ValueChanged);
            // 
            // lblPreSize
            // 
            this.lblPreSize.AutoSize = true;
            this.lblPreSize.Location = new System.Drawing.Point(10, 110);
            this.lblPreSize.Name = "lblPreSize";
            this.lblPreSize.TabIndex = 10;
            this.lblPreSize.Text = "预设尺寸:";
            // 
            // PreSizeCobo
            // 
            this.PreSizeCobo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PreSizeCobo.FormattingEnabled = true;
            this.PreSizeCobo.Location = new System.Drawing.Point(110, 106);
            this.PreSizeCobo.Name = "PreSizeCobo";
            this.PreSizeCobo.Size = new System.Drawing.Size(295, 23);
            this.PreSizeCobo.TabIndex = 11;
            this.PreSizeCobo.SelectedValueChanged += new System.EventHandler(this.cbPresetPara_SelectedValueChanged);
            this.PreSizeCobo.SelectionChangeCommitted += new System.EventHandler(this.para_ValueChanged);
            // 
            // lblHorPer
            // 
            this.lblHorPer.AutoSize = true;
            this.lblHorPer.Location = new System.Drawing.Point(10, 142);
            this.lblHorPer.Name = "lblHorPer";
            this.lblHorPer.TabIndex = 12;
            this.lblHorPer.Text = "脸宽占比(%):";
            // 
            // HorPerVal
            // 
            this.HorPerVal.Location = new System.Drawing.Point(110, 138);
            this.HorPerVal.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.HorPerVal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.HorPerVal.Name = "HorPerVal";
            this.HorPerVal.Size = new System.Drawing.Size(90, 23);
            this.HorPerVal.TabIndex = 13;
            this.HorPerVal.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.HorPerVal.ValueChanged += new System.EventHandler(this.SizeVal_ValueChanged);
            // 
            // lblVerPer
            // 
            this.lblVerPer.AutoSize = true;
            this.lblVerPer.Location = new System.Drawing.Point(10, 210);
            this.lblVerPer.Name = "lblVerPer";
            this.lblVerPer.TabIndex = 18;
            this.lblVerPer.Text = "纵向位置:";
            // 
            // VerPerVal
            // 
            this.VerPerVal.Location = new System.Drawing.Point(110, 204);
            this.VerPerVal.Maximum = 100;
            this.VerPerVal.Name = "VerPerVal";
            this.VerPerVal.Size = new System.Drawing.Size(295, 45);
            this.VerPerVal.TabIndex = 19;
            this.VerPerVal.TickFrequency = 10;
            this.VerPerVal.Value = 70;
            this.VerPerVal.Scroll += new System.EventHandler(this.trbPos_Scroll);
            this.VerPerVal.Scroll += new System.EventHandler(this.para_ValueChanged);
            // 
            // lblLayout
            // 
            this.lblLayout.AutoSize = true;
            this.lblLayout.Location = new System.Drawing.Point(10, 14);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.TabIndex = 0;
            this.lblLayout.Text = "排版方式:";
            // 
            // cboLayout
            // 
            this.cboLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLayout.FormattingEnabled = true;
            this.cboLayout.Items.AddRange(new object[] {
            "单张",
            "竖排9张1寸",
            "横排8张1寸",
            "横排10张1寸",
            "横排8张小二寸",
            "竖排4张2寸",
            "混合4张1寸+2张2寸",
            "混合10张1寸+6张2寸"});
            this.cboLayout.Location = new System.Drawing.Point(110, 10);
            this.cboLayout.Name = "cboLayout";
            this.cboLayout.Size = new System.Drawing.Size(220, 23);
            this.cboLayout.TabIndex = 1;
            this.cboLayout.SelectionChangeCommitted += new System.EventHandler(this.para_ValueChanged);
            // 
            // lblGapW
            // 
            this.lblGapW.AutoSize = true;
            this.lblGapW.Location = new System.Drawing.Point(10, 46);
            this.lblGapW.Name = "lblGapW";
            this.lblGapW.TabIndex = 2;
            this.lblGapW.Text = "水平间距(mm):";
            // 
            // numGapW
            // 
            this.numGapW.DecimalPlaces = 1;
            this.numGapW.Location = new System.Drawing.Point(110, 42);
            this.numGapW.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numGapW.Name = "numGapW";
            this.numGapW.Size = new System.Drawing.Size(90, 23);
            this.numGapW.TabIndex = 3;
            this.numGapW.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            // 
            // lblGapH
            // 
            this.lblGapH.AutoSize = true;
            this.lblGapH.Location = new System.Drawing.Point(215, 46);
            this.lblGapH.Name = "lblGapH";
            this.lblGapH.TabIndex = 4;
            this.lblGapH.Text = "垂直间距(mm):";
            // 
            // numGapH
            // 
            this.numGapH.DecimalPlaces = 1;
            this.numGapH.Location = new System.Drawing.Point(315, 42);
            this.numGapH.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numGapH.Name = "numGapH";
            this.numGapH.Size = new System.Drawing.Size(90, 23);
            this.numGapH.TabIndex = 5;
            this.numGapH.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            // 
            // lblSheetW
            // 
            this.lblSheetW.AutoSize = true;
            this.lblSheetW.Location = new System.Drawing.Point(10, 78);
            this.lblSheetW.Name = "lblSheetW";
            this.lblSheetW.TabIndex = 6;
            this.lblSheetW.Text = "版面宽(mm):";
            // 
            // lblSheetWValue
            // 
            this.lblSheetWValue.AutoSize = true;
            this.lblSheetWValue.Location = new System.Drawing.Point(110, 78);
            this.lblSheetWValue.Name = "lblSheetWValue";
            this.lblSheetWValue.TabIndex = 7;
            this.lblSheetWValue.Text = "0.0";
            // 
            // lblSheetH
            // 
            this.lblSheetH.AutoSize = true;
            this.lblSheetH.Location = new System.Drawing.Point(215, 78);
            this.lblSheetH.Name = "lblSheetH";
            this.lblSheetH.TabIndex = 8;
            this.lblSheetH.Text = "版面高(mm):";
            // 
            // lblSheetHValue
            // 
            this.lblSheetHValue.AutoSize = true;
            this.lblSheetHValue.Location = new System.Drawing.Point(315, 78);
            this.lblSheetHValue.Name = "lblSheetHValue";
            this.lblSheetHValue.TabIndex = 9;
            this.lblSheetHValue.Text = "0.0";
            // 
            // layoutPreview
            // 
            this.layoutPreview.BackColor = System.Drawing.Color.White;
            this.layoutPreview.Location = new System.Drawing.Point(10, 106);
            this.layoutPreview.Name = "layoutPreview";
            this.layoutPreview.Size = new System.Drawing.Size(410, 300);
            this.layoutPreview.TabIndex = 10;
            // 
            // grpShape
            // 
            this.grpShape.Controls.Add(this.IsEllipseBtn);
            this.grpShape.Controls.Add(this.chkSmooth);
            this.grpShape.Controls.Add(this.lblEllipDis);
            this.grpShape.Controls.Add(this.EllipDisVal);
            this.grpShape.Location = new System.Drawing.Point(6, 6);
            this.grpShape.Name = "grpShape";
            this.grpShape.Size = new System.Drawing.Size(420, 82);
            this.grpShape.TabIndex = 0;
            this.grpShape.Text = "照片形状";
            // 
            // IsEllipseBtn
            // 
            this.IsEllipseBtn.Location = new System.Drawing.Point(10, 19);
            this.IsEllipseBtn.Name = "IsEllipseBtn";
            this.IsEllipseBtn.Size = new System.Drawing.Size(78, 24);
            this.IsEllipseBtn.TabIndex = 0;
            this.IsEllipseBtn.Text = "椭圆照片";
            this.IsEllipseBtn.UseVisualStyleBackColor = true;
            this.IsEllipseBtn.CheckedChanged += new System.EventHandler(this.Shape_CheckedChanged);
            // 
            // chkSmooth
            // 
            this.chkSmooth.Location = new System.Drawing.Point(150, 19);
            this.chkSmooth.Name = "chkSmooth";
            this.chkSmooth.Size = new System.Drawing.Size(78, 24);
            this.chkSmooth.TabIndex = 1;
            this.chkSmooth.Text = "边缘平滑";
            this.chkSmooth.UseVisualStyleBackColor = true;
            this.chkSmooth.CheckedChanged += new System.EventHandler(this.Shape_CheckedChanged);
            // 
            // lblEllipDis
            // 
            this.lblEllipDis.AutoSize = true;
            this.lblEllipDis.Location = new System.Drawing.Point(10, 54);
            this.lblEllipDis.Name = "lblEllipDis";
            this.lblEllipDis.TabIndex = 2;
            this.lblEllipDis.Text = "边缘过渡:";
            // 
            // EllipDisVal
            // 
            this.EllipDisVal.Enabled = false;
            this.EllipDisVal.Location = new System.Drawing.Point(110, 50);
            this.EllipDisVal.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.EllipDisVal.Name = "EllipDisVal";
            this.EllipDisVal.Size = new System.Drawing.Size(80, 23);
            this.EllipDisVal.TabIndex = 3;
            this.EllipDisVal.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.EllipDisVal.ValueChanged += new System.EventHandler(this.EllipDisVal_ValueChanged);
            // 
            // grpDetect
            // 
            this.grpDetect.Controls.Add(this.chkCorrectAngle);
            this.grpDetect.Controls.Add(this.chkShowHeadLine);
            this.grpDetect.Controls.Add(this.chkComplementColor);
            this.grpDetect.Controls.Add(this.AutoCutFltBtn);
            this.grpDetect.Location = new System.Drawing.Point(6, 94);
            this.grpDetect.Name = "grpDetect";
            this.grpDetect.Size = new System.Drawing.Size(420, 82);
            this.grpDetect.TabIndex = 1;
            this.grpDetect.Text = "识别选项";
            // 
            // chkCorrectAngle
            // 
            this.chkCorrectAngle.Location = new System.Drawing.Point(10, 19);
            this.chkCorrectAngle.Name = "chkCorrectAngle";
            this.chkCorrectAngle.Size = new System.Drawing.Size(104, 24);
            this.chkCorrectAngle.TabIndex = 0;
            this.chkCorrectAngle.Text = "自动校正角度";
            this.chkCorrectAngle.UseVisualStyleBackColor = true;
            // 
            // chkShowHeadLine
            // 
            this.chkShowHeadLine.Location = new System.Drawing.Point(150, 19);
            this.chkShowHeadLine.Name = "chkShowHeadLine";
            this.chkShowHeadLine.Size = new System.Drawing.Size(91, 24);
            this.chkShowHeadLine.TabIndex = 1;
            this.chkShowHeadLine.Text = "显示头顶线";
            this.chkShowHeadLine.UseVisualStyleBackColor = true;
            // 
            // chkComplementColor
            // 
            this.chkComplementColor.Location = new System.Drawing.Point(290, 19);
            this.chkComplementColor.Name = "chkComplementColor";
            this.chkComplementColor.Size = new System.Drawing.Size(78, 24);
            this.chkComplementColor.TabIndex = 2;
            this.chkComplementColor.Text = "补全颜色";
            this.chkComplementColor.UseVisualStyleBackColor = true;
            // 
            // AutoCutFltBtn
            // 
            this.AutoCutFltBtn.Location = new System.Drawing.Point(150, 49);
            this.AutoCutFltBtn.Name = "AutoCutFltBtn";
            this.AutoCutFltBtn.Size = new System.Drawing.Size(78, 24);
            this.AutoCutFltBtn.TabIndex = 4;
            this.AutoCutFltBtn.Text = "自动裁切";
            this.AutoCutFltBtn.UseVisualStyleBackColor = true;
            // 
            // grpCutStyle
            // 
            this.grpCutStyle.Controls.Add(this.rbtnSingleLine);
            this.grpCutStyle.Controls.Add(this.rbtnDoubleLine);
            this.grpCutStyle.Controls.Add(this.SidebysideNone);
            this.grpCutStyle.Controls.Add(this.chkShowCutLine);
            this.grpCutStyle.Controls.Add(this.labSelPer);
            this.grpCutStyle.Controls.Add(this.tbSelPer);
            this.grpCutStyle.Controls.Add(this.labX);
            this.grpCutStyle.Controls.Add(this.numX);
            this.grpCutStyle.Controls.Add(this.chkWriteNumber);
            this.grpCutStyle.Controls.Add(this.labBeginCutPer);
            this.grpCutStyle.Controls.Add(this.numBeginCutPer);
            this.grpCutStyle.Controls.Add(this.labDoublePer);
            this.grpCutStyle.Controls.Add(this.numDBpercent);
            this.grpCutStyle.Controls.Add(this.lblSelPercent);
            this.grpCutStyle.Controls.Add(this.numSelPercent);
            this.grpCutStyle.Controls.Add(this.labCutPoint);
            this.grpCutStyle.Controls.Add(this.labEndCutPoint);
            this.grpCutStyle.Controls.Add(this.PbRect);
            this.grpCutStyle.Location = new System.Drawing.Point(6, 182);
            this.grpCutStyle.Name = "grpCutStyle";
            this.grpCutStyle.Size = new System.Drawing.Size(420, 306);
            this.grpCutStyle.TabIndex = 2;
            this.grpCutStyle.Text = "切图样式";
            // 
            // rbtnSingleLine
            // 
            this.rbtnSingleLine.Checked = true;
            this.rbtnSingleLine.Location = new System.Drawing.Point(10, 19);
            this.rbtnSingleLine.Name = "rbtnSingleLine";
            this.rbtnSingleLine.Size = new System.Drawing.Size(52, 24);
            this.rbtnSingleLine.TabIndex = 0;
            this.rbtnSingleLine.TabStop = true;
            this.rbtnSingleLine.Text = "单线";
            this.rbtnSingleLine.UseVisualStyleBackColor = true;
            this.rbtnSingleLine.CheckedChanged += new System.EventHandler(this.ParValueChanged);
            // 
            // rbtnDoubleLine
            // 
            this.rbtnDoubleLine.Location = new System.Drawing.Point(90, 19);
            this.rbtnDoubleLine.Name = "rbtnDoubleLine";
            this.rbtnDoubleLine.Size = new System.Drawing.Size(52, 24);
            this.rbtnDoubleLine.TabIndex = 1;
            this.rbtnDoubleLine.Text = "双线";
            this.rbtnDoubleLine.UseVisualStyleBackColor = true;
            this.rbtnDoubleLine.CheckedChanged += new System.EventHandler(this.ParValueChanged);
            // 
            // SidebysideNone
            // 
            this.SidebysideNone.Location = new System.Drawing.Point(170, 19);
            this.SidebysideNone.Name = "SidebysideNone";
            this.SidebysideNone.Size = new System.Drawing.Size(39, 24);
            this.SidebysideNone.TabIndex = 2;
            this.SidebysideNone.Text = "无";
            this.SidebysideNone.UseVisualStyleBackColor = true;
            this.SidebysideNone.CheckedChanged += new System.EventHandler(this.ParValueChanged);
            // 
            // chkShowCutLine
            // 
            this.chkShowCutLine.Location = new System.Drawing.Point(250, 19);
            this.chkShowCutLine.Name = "chkShowCutLine";
            this.chkShowCutLine.Size = new System.Drawing.Size(78, 24);
            this.chkShowCutLine.TabIndex = 3;
            this.chkShowCutLine.Text = "显示切线";
            this.chkShowCutLine.UseVisualStyleBackColor = true;
            this.chkShowCutLine.CheckedChanged += new System.EventHandler(this.chkShowCutLine_CheckedChanged);
            // 
            // labSelPer
            // 
            this.labSelPer.AutoSize = true;
            this.labSelPer.Location = new System.Drawing.Point(10, 56);
            this.labSelPer.Name = "labSelPer";
            this.labSelPer.TabIndex = 4;
            this.labSelPer.Text = "选择比例:";
            // 
            // tbSelPer
            // 
            this.tbSelPer.Location = new System.Drawing.Point(110, 52);
            this.tbSelPer.Name = "tbSelPer";
            this.tbSelPer.Size = new System.Drawing.Size(70, 23);
            this.tbSelPer.TabIndex = 5;
            // 
            // labX
            // 
            this.labX.AutoSize = true;
            this.labX.Location = new System.Drawing.Point(215, 56);
            this.labX.Name = "labX";
            this.labX.TabIndex = 6;
            this.labX.Text = "编号:";
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(280, 52);
            this.numX.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(80, 23);
            this.numX.TabIndex = 7;
            // 
            // chkWriteNumber
            // 
            this.chkWriteNumber.Enabled = false;
            this.chkWriteNumber.Location = new System.Drawing.Point(10, 83);
            this.chkWriteNumber.Name = "chkWriteNumber";
            this.chkWriteNumber.Size = new System.Drawing.Size(78, 24);
            this.chkWriteNumber.TabIndex = 8;
            this.chkWriteNumber.Text = "写入编号";
            this.chkWriteNumber.UseVisualStyleBackColor = true;
            this.chkWriteNumber.CheckedChanged += new System.EventHandler(this.ParValueChanged);
            // 
            // labBeginCutPer
            // 
            this.labBeginCutPer.AutoSize = true;
            this.labBeginCutPer.Enabled = false;
            this.labBeginCutPer.Location = new System.Drawing.Point(10, 118);
            this.labBeginCutPer.Name = "labBeginCutPer";
            this.labBeginCutPer.TabIndex = 9;
            this.labBeginCutPer.Text = "起切比例:";
            // 
            // numBeginCutPer
            // 
            this.numBeginCutPer.Enabled = false;
            this.numBeginCutPer.Location = new System.Drawing.Point(110, 114);
            this.numBeginCutPer.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numBeginCutPer.Name = "numBeginCutPer";
            this.numBeginCutPer.Size = new System.Drawing.Size(70, 23);
            this.numBeginCutPer.TabIndex = 10;
            this.numBeginCutPer.ValueChanged += new System.EventHandler(this.numCutPer_ValueChanged);
            // 
            // labDoublePer
            // 
            this.labDoublePer.AutoSize = true;
            this.labDoublePer.Enabled = false;
            this.labDoublePer.Location = new System.Drawing.Point(215, 118);
            this.labDoublePer.Name = "labDoublePer";
            this.labDoublePer.TabIndex = 11;
            this.labDoublePer.Text = "双切比例:";
            // 
            // numDBpercent
            // 
            this.numDBpercent.Enabled = false;
            this.numDBpercent.Location = new System.Drawing.Point(280, 114);
            this.numDBpercent.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numDBpercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDBpercent.Name = "numDBpercent";
            this.numDBpercent.Size = new System.Drawing.Size(70, 23);
            this.numDBpercent.TabIndex = 12;
            this.numDBpercent.ValueChanged += new System.EventHandler(this.numCutPer_ValueChanged);
            // 
            // lblSelPercent
            // 
            this.lblSelPercent.AutoSize = true;
            this.lblSelPercent.Location = new System.Drawing.Point(10, 150);
            this.lblSelPercent.Name = "lblSelPercent";
            this.lblSelPercent.TabIndex = 13;
            this.lblSelPercent.Text = "比例基数:";
            // 
            // numSelPercent
            // 
            this.numSelPercent.Location = new System.Drawing.Point(110, 146);
            this.numSelPercent.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSelPercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSelPercent.Name = "numSelPercent";
            this.numSelPercent.Size = new System.Drawing.Size(70, 23);
            this.numSelPercent.TabIndex = 14;
            this.numSelPercent.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labCutPoint
            // 
            this.labCutPoint.BackColor = System.Drawing.Color.Red;
            this.labCutPoint.Location = new System.Drawing.Point(10, 178);
            this.labCutPoint.Name = "labCutPoint";
            this.labCutPoint.Size = new System.Drawing.Size(2, 118);
            this.labCutPoint.TabIndex = 15;
            this.labCutPoint.Visible = false;
            // 
            // labEndCutPoint
            // 
            this.labEndCutPoint.BackColor = System.Drawing.Color.Blue;
            this.labEndCutPoint.Location = new System.Drawing.Point(10, 178);
            this.labEndCutPoint.Name = "labEndCutPoint";
            this.labEndCutPoint.Size = new System.Drawing.Size(2, 118);
            this.labEndCutPoint.TabIndex = 16;
            this.labEndCutPoint.Visible = false;
            // 
            // PbRect
            // 
            this.PbRect.BackColor = System.Drawing.Color.White;
            this.PbRect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PbRect.Location = new System.Drawing.Point(10, 178);
            this.PbRect.Name = "PbRect";
            this.PbRect.Size = new System.Drawing.Size(400, 118);
            this.PbRect.TabIndex = 17;
            this.PbRect.TabStop = false;
            this.PbRect.SizeChanged += new System.EventHandler(this.PbRect_SizeChanged);
            // 
            // chkColorAdj
            // 
            this.chkColorAdj.Location = new System.Drawing.Point(10, 5);
            this.chkColorAdj.Name = "chkColorAdj";
            this.chkColorAdj.Size = new System.Drawing.Size(104, 24);
            this.chkColorAdj.TabIndex = 0;
            this.chkColorAdj.Text = "启用色彩调整";
            this.chkColorAdj.UseVisualStyleBackColor = true;
            this.chkColorAdj.CheckedChanged += new System.EventHandler(this.cbIsAdj_CheckedChanged);
            // 
            // pnlColorAdj
            // 
            this.pnlColorAdj.Enabled = false;
            this.pnlColorAdj.Location = new System.Drawing.Point(6, 32);
            this.pnlColorAdj.Name = "pnlColorAdj";
            this.pnlColorAdj.Size = new System.Drawing.Size(420, 22);
            this.pnlColorAdj.TabIndex = 1;
            // 
            // chkAutoAdjust
            // 
            this.chkAutoAdjust.Enabled = false;
            this.chkAutoAdjust.Location = new System.Drawing.Point(10, 57);
            this.chkAutoAdjust.Name = "chkAutoAdjust";
            this.chkAutoAdjust.Size = new System.Drawing.Size(78, 24);
            this.chkAutoAdjust.TabIndex = 2;
            this.chkAutoAdjust.Text = "自动调整";
            this.chkAutoAdjust.UseVisualStyleBackColor = true;
            this.chkAutoAdjust.CheckedChanged += new System.EventHandler(this.cbAi_CheckedChanged);
            // 
            // lblAiLevel
            // 
            this.lblAiLevel.AutoSize = true;
            this.lblAiLevel.Location = new System.Drawing.Point(120, 62);
            this.lblAiLevel.Name = "lblAiLevel";
            this.lblAiLevel.TabIndex = 3;
            this.lblAiLevel.Text = "强度:";
            // 
            // numAutoAdjust
            // 
            this.numAutoAdjust.Enabled = false;
            this.numAutoAdjust.Location = new System.Drawing.Point(170, 58);
            this.numAutoAdjust.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numAutoAdjust.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAutoAdjust.Name = "numAutoAdjust";
            this.numAutoAdjust.Size = new System.Drawing.Size(70, 23);
            this.numAutoAdjust.TabIndex = 4;
            this.numAutoAdjust.ValueChanged += new System.EventHandler(this.numAi_ValueChanged);
            // 
            // pnlTone
            // 
            this.pnlTone.Controls.Add(this.rbShadows);
            this.pnlTone.Controls.Add(this.rbMidtones);
            this.pnlTone.Controls.Add(this.rbHighlights);
            this.pnlTone.Controls.Add(this.chkKeepLight);
            this.pnlTone.Enabled = false;
            this.pnlTone.Location = new System.Drawing.Point(6, 88);
            this.pnlTone.Name = "pnlTone";
            this.pnlTone.Size = new System.Drawing.Size(420, 28);
            this.pnlTone.TabIndex = 5;
            // 
            // rbShadows
            // 
            this.rbShadows.Location = new System.Drawing.Point(4, 1);
            this.rbShadows.Name = "rbShadows";
            this.rbShadows.Size = new System.Drawing.Size(52, 24);
            this.rbShadows.TabIndex = 0;
            this.rbShadows.Text = "阴影";
            this.rbShadows.UseVisualStyleBackColor = true;
            this.rbShadows.CheckedChanged += new System.EventHandler(this.rbTone_CheckedChanged);
            // 
            // rbMidtones
            // 
            this.rbMidtones.Checked = true;
            this.rbMidtones.Location = new System.Drawing.Point(84, 1);
            this.rbMidtones.Name = "rbMidtones";
            this.rbMidtones.Size = new System.Drawing.Size(65, 24);
            this.rbMidtones.TabIndex = 1;
            this.rbMidtones.TabStop = true;
            this.rbMidtones.Text = "中间调";
            this.rbMidtones.UseVisualStyleBackColor = true;
            this.rbMidtones.CheckedChanged += new System.EventHandler(this.rbTone_CheckedChanged);
            // 
            // rbHighlights
            // 
            this.rbHighlights.Location = new System.Drawing.Point(174, 1);
            this.rbHighlights.Name = "rbHighlights";
            this.rbHighlights.Size = new System.Drawing.Size(52, 24);
            this.rbHighlights.TabIndex = 2;
            this.rbHighlights.Text = "高光";
            this.rbHighlights.UseVisualStyleBackColor = true;
            this.rbHighlights.CheckedChanged += new System.EventHandler(this.rbTone_CheckedChanged);
            // 
            // chkKeepLight
            // 
            this.chkKeepLight.Location = new System.Drawing.Point(264, 1);
            this.chkKeepLight.Name = "chkKeepLight";
            this.chkKeepLight.Size = new System.Drawing.Size(78, 24);
            this.chkKeepLight.TabIndex = 3;
            this.chkKeepLight.Text = "保持明度";
            this.chkKeepLight.UseVisualStyleBackColor = true;
            this.chkKeepLight.CheckedChanged += new System.EventHandler(this.chkKeepLight_CheckedChanged);
            // 
            // pnlBalance
            // 
            this.pnlBalance.Controls.Add(this.lblBalance1);
            this.pnlBalance.Controls.Add(this.barCyanRed);
            this.pnlBalance.Controls.Add(this.txtCyanRed);
            this.pnlBalance.Controls.Add(this.lblBalance2);
            this.pnlBalance.Controls.Add(this.barMagentaGreen);
            this.pnlBalance.Controls.Add(this.txtMagentaGreen);
            this.pnlBalance.Controls.Add(this.lblBalance3);
            this.pnlBalance.Controls.Add(this.barYellowBlue);
            this.pnlBalance.Controls.Add(this.txtYellowBlue);
            this.pnlBalance.Enabled = false;
            this.pnlBalance.Location = new System.Drawing.Point(6, 120);
            this.pnlBalance.Name = "pnlBalance";
            this.pnlBalance.Size = new System.Drawing.Size(420, 94);
            this.pnlBalance.TabIndex = 6;
            // 
            // lblBalance1
            // 
            this.lblBalance1.AutoSize = true;
            this.lblBalance1.Location = new System.Drawing.Point(4, 8);
            this.lblBalance1.Name = "lblBalance1";
            this.lblBalance1.TabIndex = 0;
            this.lblBalance1.Text = "青-红";
            // 
            // barCyanRed
            // 
            this.barCyanRed.Location = new System.Drawing.Point(80, 4);
            this.barCyanRed.Max = 100;
            this.barCyanRed.Min = -100;
            this.barCyanRed.Name = "barCyanRed";
            this.barCyanRed.Size = new System.Drawing.Size(260, 24);
            this.barCyanRed.TabIndex = 1;
            this.barCyanRed.Tag = "1";
            this.barCyanRed.Value = 0;
            this.barCyanRed.ValueChanged += new System.EventHandler(this.ColorBar_ValueChanged);
            // 
            // txtCyanRed
            // 
            this.txtCyanRed.Location = new System.Drawing.Point(350, 4);
            this.txtCyanRed.Name = "txtCyanRed";
            this.txtCyanRed.Size = new System.Drawing.Size(56, 23);
            this.txtCyanRed.TabIndex = 2;
            this.txtCyanRed.Tag = "1";
            this.txtCyanRed.Text = "0";
            this.txtCyanRed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorText_KeyPress);
            // 
            // lblBalance2
            // 
            this.lblBalance2.AutoSize = true;
            this.lblBalance2.Location = new System.Drawing.Point(4, 38);
            this.lblBalance2.Name = "lblBalance2";
            this.lblBalance2.TabIndex = 3;
            this.lblBalance2.Text = "洋红-绿";
            // 
            // barMagentaGreen
            // 
            this.barMagentaGreen.Location = new System.Drawing.Point(80, 34);
            this.barMagentaGreen.Max = 100;
            this.barMagentaGreen.Min = -100;
            this.barMagentaGreen.Name = "barMagentaGreen";
            this.barMagentaGreen.Size = new System.Drawing.Size(260, 24);
            this.barMagentaGreen.TabIndex = 4;
            this.barMagentaGreen.Tag = "2";
            this.barMagentaGreen.Value = 0;
            this.barMagentaGreen.ValueChanged += new System.EventHandler(this.ColorBar_ValueChanged);
            // 
            // txtMagentaGreen
            // 
            this.txtMagentaGreen.Location = new System.Drawing.Point(350, 34);
            this.txtMagentaGreen.Name = "txtMagentaGreen";
            this.txtMagentaGreen.Size = new System.Drawing.Size(56, 23);
            this.txtMagentaGreen.TabIndex = 5;
            this.txtMagentaGreen.Tag = "2";
            this.txtMagentaGreen.Text = "0";
            this.txtMagentaGreen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorText_KeyPress);
            // 
            // lblBalance3
            // 
            this.lblBalance3.AutoSize = true;
            this.lblBalance3.Location = new System.Drawing.Point(4, 68);
            this.lblBalance3.Name = "lblBalance3";
            this.lblBalance3.TabIndex = 6;
            this.lblBalance3.Text = "黄-蓝";
            // 
            // barYellowBlue
            // 
            this.barYellowBlue.Location = new System.Drawing.Point(80, 64);
            this.barYellowBlue.Max = 100;
            this.barYellowBlue.Min = -100;
            this.barYellowBlue.Name = "barYellowBlue";
            this.barYellowBlue.Size = new System.Drawing.Size(260, 24);
            this.barYellowBlue.TabIndex = 7;
            this.barYellowBlue.Tag = "3";
            this.barYellowBlue.Value = 0;
            this.barYellowBlue.ValueChanged += new System.EventHandler(this.ColorBar_ValueChanged);
            // 
            // txtYellowBlue
            // 
            this.txtYellowBlue.Location = new System.Drawing.Point(350, 64);
            this.txtYellowBlue.Name = "txtYellowBlue";
            this.txtYellowBlue.Size = new System.Drawing.Size(56, 23);
            this.txtYellowBlue.TabIndex = 8;
            this.txtYellowBlue.Tag = "3";
            this.txtYellowBlue.Text = "0";
            this.txtYellowBlue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorText_KeyPress);
            // 
            // pnlAdjust
            // 
            this.pnlAdjust.Controls.Add(this.lblAdjust1);
            this.pnlAdjust.Controls.Add(this.barBrightness);
            this.pnlAdjust.Controls.Add(this.txtBrightness);
            this.pnlAdjust.Controls.Add(this.lblAdjust2);
            this.pnlAdjust.Controls.Add(this.barContrast);
            this.pnlAdjust.Controls.Add(this.txtContrast);
            this.pnlAdjust.Controls.Add(this.lblAdjust3);
            this.pnlAdjust.Controls.Add(this.barHue);
            this.pnlAdjust.Controls.Add(this.txtHue);
            this.pnlAdjust.Controls.Add(this.lblAdjust4);
            this.pnlAdjust.Controls.Add(this.barSaturation);
            this.pnlAdjust.Controls.Add(this.txtSaturation);
            this.pnlAdjust.Enabled = false;
            this.pnlAdjust.Location = new System.Drawing.Point(6, 218);
            this.pnlAdjust.Name = "pnlAdjust";
            this.pnlAdjust.Size = new System.Drawing.Size(420, 124);
            this.pnlAdjust.TabIndex = 7;
            // 
            // lblAdjust1
            // 
            this.lblAdjust1.AutoSize = true;
            this.lblAdjust1.Location = new System.Drawing.Point(4, 8);
            this.lblAdjust1.Name = "lblAdjust1";
            this.lblAdjust1.TabIndex = 0;
            this.lblAdjust1.Text = "亮度";
            // 
            // barBrightness
            // 
            this.barBrightness.Location = new System.Drawing.Point(80, 4);
            this.barBrightness.Max = 150;
            this.barBrightness.Min = -150;
            this.barBrightness.Name = "barBrightness";
            this.barBrightness.Size = new System.Drawing.Size(260, 24);
            this.barBrightness.TabIndex = 1;
            this.barBrightness.Tag = "1";
            this.barBrightness.Value = 0;
            this.barBrightness.ValueChanged += new System.EventHandler(this.AdjustBar_ValueChanged);
            // 
            // txtBrightness
            // 
            this.txtBrightness.Location = new System.Drawing.Point(350, 4);
            this.txtBrightness.Name = "txtBrightness";
            this.txtBrightness.Size = new System.Drawing.Size(56, 23);
            this.txtBrightness.TabIndex = 2;
            this.txtBrightness.Tag = "1";
            this.txtBrightness.Text = "0";
            this.txtBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParam_KeyPress);
            // 
            // lblAdjust2
            // 
            this.lblAdjust2.AutoSize = true;
            this.lblAdjust2.Location = new System.Drawing.Point(4, 38);
            this.lblAdjust2.Name = "lblAdjust2";
            this.lblAdjust2.TabIndex = 3;
            this.lblAdjust2.Text = "对比度";
            // 
            // barContrast
            // 
            this.barContrast.Location = new System.Drawing.Point(80, 34);
            this.barContrast.Max = 100;
            this.barContrast.Min = -100;
            this.barContrast.Name = "barContrast";
            this.barContrast.Size = new System.Drawing.Size(260, 24);
            this.barContrast.TabIndex = 4;
            this.barContrast.Tag = "2";
            this.barContrast.Value = 0;
            this.barContrast.ValueChanged += new System.EventHandler(this.AdjustBar_ValueChanged);
            // 
            // txtContrast
            // 
            this.txtContrast.Location = new System.Drawing.Point(350, 34);
            this.txtContrast.Name = "txtContrast";
            this.txtContrast.Size = new System.Drawing.Size(56, 23);
            this.txtContrast.TabIndex = 5;
            this.txtContrast.Tag = "2";
            this.txtContrast.Text = "0";
            this.txtContrast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParam_KeyPress);
            // 
            // lblAdjust3
            // 
            this.lblAdjust3.AutoSize = true;
            this.lblAdjust3.Location = new System.Drawing.Point(4, 68);
            this.lblAdjust3.Name = "lblAdjust3";
            this.lblAdjust3.TabIndex = 6;
            this.lblAdjust3.Text = "色相";
            // 
            // barHue
            // 
            this.barHue.Location = new System.Drawing.Point(80, 64);
            this.barHue.Max = 180;
            this.barHue.Min = -180;
            this.barHue.Name = "barHue";
            this.barHue.Size = new System.Drawing.Size(260, 24);
            this.barHue.TabIndex = 7;
            this.barHue.Tag = "3";
            this.barHue.Value = 0;
            this.barHue.ValueChanged += new System.EventHandler(this.AdjustBar_ValueChanged);
            // 
            // txtHue
            // 
            this.txtHue.Location = new System.Drawing.Point(350, 64);
            this.txtHue.Name = "txtHue";
            this.txtHue.Size = new System.Drawing.Size(56, 23);
            this.txtHue.TabIndex = 8;
            this.txtHue.Tag = "3";
            this.txtHue.Text = "0";
            this.txtHue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParam_KeyPress);
            // 
            // lblAdjust4
            // 
            this.lblAdjust4.AutoSize = true;
            this.lblAdjust4.Location = new System.Drawing.Point(4, 98);
            this.lblAdjust4.Name = "lblAdjust4";
            this.lblAdjust4.TabIndex = 9;
            this.lblAdjust4.Text = "饱和度";
            // 
            // barSaturation
            // 
            this.barSaturation.Location = new System.Drawing.Point(80, 94);
            this.barSaturation.Max = 100;
            this.barSaturation.Min = -100;
            this.barSaturation.Name = "barSaturation";
            this.barSaturation.Size = new System.Drawing.Size(260, 24);
            this.barSaturation.TabIndex = 10;
            this.barSaturation.Tag = "4";
            this.barSaturation.Value = 0;
            this.barSaturation.ValueChanged += new System.EventHandler(this.AdjustBar_ValueChanged);
            // 
            // txtSaturation
            // 
            this.txtSaturation.Location = new System.Drawing.Point(350, 94);
            this.txtSaturation.Name = "txtSaturation";
            this.txtSaturation.Size = new System.Drawing.Size(56, 23);
            this.txtSaturation.TabIndex = 11;
            this.txtSaturation.Tag = "4";
            this.txtSaturation.Text = "0";
            this.txtSaturation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParam_KeyPress);
            // 
            // btnResetColor
            // 
            this.btnResetColor.Location = new System.Drawing.Point(10, 348);
            this.btnResetColor.Name = "btnResetColor";
            this.btnResetColor.Size = new System.Drawing.Size(100, 27);
            this.btnResetColor.TabIndex = 8;
            this.btnResetColor.Text = "重置色彩";
            this.btnResetColor.UseVisualStyleBackColor = true;
            this.btnResetColor.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // grpBeauty
            // 
            this.grpBeauty.Controls.Add(this.chkBeauty);
            this.grpBeauty.Controls.Add(this.barBeauty);
            this.grpBeauty.Controls.Add(this.txtBeauty);
            this.grpBeauty.Location = new System.Drawing.Point(6, 384);
            this.grpBeauty.Name = "grpBeauty";
            this.grpBeauty.Size = new System.Drawing.Size(420, 60);
            this.grpBeauty.TabIndex = 9;
            this.grpBeauty.Text = "美颜";
            // 
            // chkBeauty
            // 
            this.chkBeauty.Location = new System.Drawing.Point(10, 23);
            this.chkBeauty.Name = "chkBeauty";
            this.chkBeauty.Size = new System.Drawing.Size(52, 24);
            this.chkBeauty.TabIndex = 0;
            this.chkBeauty.Text = "美颜";
            this.chkBeauty.UseVisualStyleBackColor = true;
            this.chkBeauty.CheckedChanged += new System.EventHandler(this.chkBeauty_CheckedChanged);
            // 
            // barBeauty
            // 
            this.barBeauty.Enabled = false;
            this.barBeauty.Location = new System.Drawing.Point(80, 24);
            this.barBeauty.Max = 100;
            this.barBeauty.Min = 0;
            this.barBeauty.Name = "barBeauty";
            this.barBeauty.Size = new System.Drawing.Size(260, 24);
            this.barBeauty.TabIndex = 1;
            this.barBeauty.Value = 0;
            this.barBeauty.ValueChanged += new System.EventHandler(this.barBeauty_ValueChanged);
            // 
            // txtBeauty
            // 
            this.txtBeauty.Enabled = false;
            this.txtBeauty.Location = new System.Drawing.Point(350, 24);
            this.txtBeauty.Name = "txtBeauty";
            this.txtBeauty.Size = new System.Drawing.Size(56, 23);
            this.txtBeauty.TabIndex = 2;
            this.txtBeauty.Text = "0";
            this.txtBeauty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBeauty_KeyPress);
            // 
            // chkReplaceBg
            // 
            this.chkReplaceBg.Location = new System.Drawing.Point(10, 5);
            this.chkReplaceBg.Name = "chkReplaceBg";
            this.chkReplaceBg.Size = new System.Drawing.Size(78, 24);
            this.chkReplaceBg.TabIndex = 0;
            this.chkReplaceBg.Text = "替换背景";
            this.chkReplaceBg.UseVisualStyleBackColor = true;
            this.chkReplaceBg.CheckedChanged += new System.EventHandler(this.cbReplace_CheckedChanged);
            // 
            // pnlReplace
            // 
            this.pnlReplace.Controls.Add(this.rbSolidBg);
            this.pnlReplace.Controls.Add(this.rbImageBg);
            this.pnlReplace.Controls.Add(this.pnlRgb);
            this.pnlReplace.Controls.Add(this.pnlSwatch);
            this.pnlReplace.Controls.Add(this.chkTransparent);
            this.pnlReplace.Controls.Add(this.pnlBgImage);
            this.pnlReplace.Enabled = false;
            this.pnlReplace.Location = new System.Drawing.Point(6, 32);
            this.pnlReplace.Name = "pnlReplace";
            this.pnlReplace.Size = new System.Drawing.Size(420, 170);
            this.pnlReplace.TabIndex = 1;
            // 
            // rbSolidBg
            // 
            this.rbSolidBg.Checked = true;
            this.rbSolidBg.Location = new System.Drawing.Point(4, 1);
            this.rbSolidBg.Name = "rbSolidBg";
            this.rbSolidBg.Size = new System.Drawing.Size(78, 24);
            this.rbSolidBg.TabIndex = 0;
            this.rbSolidBg.TabStop = true;
            this.rbSolidBg.Text = "纯色背景";
            this.rbSolidBg.UseVisualStyleBackColor = true;
            this.rbSolidBg.CheckedChanged += new System.EventHandler(this.rbReplace_CheckedChanged);
            // 
            // rbImageBg
            // 
            this.rbImageBg.Location = new System.Drawing.Point(130, 1);
            this.rbImageBg.Name = "rbImageBg";
            this.rbImageBg.Size = new System.Drawing.Size(78, 24);
            this.rbImageBg.TabIndex = 1;
            this.rbImageBg.Text = "图片背景";
            this.rbImageBg.UseVisualStyleBackColor = true;
            this.rbImageBg.CheckedChanged += new System.EventHandler(this.rbReplace_CheckedChanged);
            // 
            // pnlRgb
            // 
            this.pnlRgb.Controls.Add(this.lblRgb1);
            this.pnlRgb.Controls.Add(this.txtRed);
            this.pnlRgb.Controls.Add(this.lblRgb2);
            this.pnlRgb.Controls.Add(this.txtGreen);
            this.pnlRgb.Controls.Add(this.lblRgb3);
            this.pnlRgb.Controls.Add(this.txtBlue);
            this.pnlRgb.Location = new System.Drawing.Point(4, 30);
            this.pnlRgb.Name = "pnlRgb";
            this.pnlRgb.Size = new System.Drawing.Size(410, 30);
            this.pnlRgb.TabIndex = 2;
            // 
            // lblRgb1
            // 
            this.lblRgb1.AutoSize = true;
            this.lblRgb1.Location = new System.Drawing.Point(4, 6);
            this.lblRgb1.Name = "lblRgb1";
            this.lblRgb1.TabIndex = 0;
            this.lblRgb1.Text = "R:";
            // 
            // txtRed
            // 
            this.txtRed.Location = new System.Drawing.Point(28, 2);
            this.txtRed.Name = "txtRed";
            this.txtRed.Size = new System.Drawing.Size(50, 23);
            this.txtRed.TabIndex = 1;
            this.txtRed.Text = "255";
            this.txtRed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRgb_KeyPress);
            // 
            // lblRgb2
            // 
            this.lblRgb2.AutoSize = true;
            this.lblRgb2.Location = new System.Drawing.Point(94, 6);
            this.lblRgb2.Name = "lblRgb2";
            this.lblRgb2.TabIndex = 2;
            this.lblRgb2.Text = "G:";
            // 
            // txtGreen
            // 
            this.txtGreen.Location = new System.Drawing.Point(118, 2);
            this.txtGreen.Name = "txtGreen";
            this.txtGreen.Size = new System.Drawing.Size(50, 23);
            this.txtGreen.TabIndex = 3;
            this.txtGreen.Text = "255";
            this.txtGreen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRgb_KeyPress);
            // 
            // lblRgb3
            // 
            this.lblRgb3.AutoSize = true;
            this.lblRgb3.Location = new System.Drawing.Point(184, 6);
            this.lblRgb3.Name = "lblRgb3";
            this.lblRgb3.TabIndex = 4;
            this.lblRgb3.Text = "B:";
            // 
            // txtBlue
            // 
            this.txtBlue.Location = new System.Drawing.Point(208, 2);
            this.txtBlue.Name = "txtBlue";
            this.txtBlue.Size = new System.Drawing.Size(50, 23);
            this.txtBlue.TabIndex = 5;
            this.txtBlue.Text = "255";
            this.txtBlue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRgb_KeyPress);
            // 
            // pnlSwatch
            // 
            this.pnlSwatch.Controls.Add(this.lblSwatch);
            this.pnlSwatch.Controls.Add(this.labColor1);
            this.pnlSwatch.Controls.Add(this.labColor2);
            this.pnlSwatch.Controls.Add(this.labColor3);
            this.pnlSwatch.Location = new System.Drawing.Point(4, 62);
            this.pnlSwatch.Name = "pnlSwatch";
            this.pnlSwatch.Size = new System.Drawing.Size(410, 30);
            this.pnlSwatch.TabIndex = 3;
            // 
            // lblSwatch
            // 
            this.lblSwatch.AutoSize = true;
            this.lblSwatch.Location = new System.Drawing.Point(4, 7);
            this.lblSwatch.Name = "lblSwatch";
            this.lblSwatch.TabIndex = 0;
            this.lblSwatch.Text = "常用颜色:";
            // 
            // labColor1
            // 
            this.labColor1.BackColor = System.Drawing.Color.White;
            this.labColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labColor1.Location = new System.Drawing.Point(90, 3);
            this.labColor1.Name = "labColor1";
            this.labColor1.Size = new System.Drawing.Size(40, 22);
            this.labColor1.TabIndex = 1;
            this.labColor1.Click += new System.EventHandler(this.setSelectColor);
            // 
            // labColor2
            // 
            this.labColor2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(142)))), ((int)(((byte)(219)))));
            this.labColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labColor2.Location = new System.Drawing.Point(136, 3);
            this.labColor2.Name = "labColor2";
            this.labColor2.Size = new System.Drawing.Size(40, 22);
            this.labColor2.TabIndex = 2;
            this.labColor2.Click += new System.EventHandler(this.setSelectColor);
            // 
            // labColor3
            // 
            this.labColor3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labColor3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labColor3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labColor3.Location = new System.Drawing.Point(182, 3);
            this.labColor3.Name = "labColor3";
            this.labColor3.Size = new System.Drawing.Size(40, 22);
            this.labColor3.TabIndex = 3;
            this.labColor3.Click += new System.EventHandler(this.setSelectColor);
            // 
            // chkTransparent
            // 
            this.chkTransparent.Location = new System.Drawing.Point(8, 95);
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.Size = new System.Drawing.Size(78, 24);
            this.chkTransparent.TabIndex = 4;
            this.chkTransparent.Text = "透明背景";
            this.chkTransparent.UseVisualStyleBackColor = true;
            this.chkTransparent.CheckedChanged += new System.EventHandler(this.chkTransparent_CheckedChanged);
            // 
            // pnlBgImage
            // 
            this.pnlBgImage.Controls.Add(this.txtBgPath);
            this.pnlBgImage.Controls.Add(this.btnBgImage);
            this.pnlBgImage.Enabled = false;
            this.pnlBgImage.Location = new System.Drawing.Point(4, 126);
            this.pnlBgImage.Name = "pnlBgImage";
            this.pnlBgImage.Size = new System.Drawing.Size(410, 34);
            this.pnlBgImage.TabIndex = 5;
            // 
            // txtBgPath
            // 
            this.txtBgPath.Location = new System.Drawing.Point(4, 5);
            this.txtBgPath.Name = "txtBgPath";
            this.txtBgPath.ReadOnly = true;
            this.txtBgPath.Size = new System.Drawing.Size(310, 23);
            this.txtBgPath.TabIndex = 0;
            // 
            // btnBgImage
            // 
            this.btnBgImage.Location = new System.Drawing.Point(320, 3);
            this.btnBgImage.Name = "btnBgImage";
            this.btnBgImage.Size = new System.Drawing.Size(86, 27);
            this.btnBgImage.TabIndex = 1;
            this.btnBgImage.Text = "选择图片...";
            this.btnBgImage.UseVisualStyleBackColor = true;
            this.btnBgImage.Click += new System.EventHandler(this.btAddImg_Click);
            // 
            // pnlKoutu
            // 
            this.pnlKoutu.Controls.Add(this.lblKoutu);
            this.pnlKoutu.Controls.Add(this.rbKoutu1);
            this.pnlKoutu.Controls.Add(this.rbKoutu2);
            this.pnlKoutu.Enabled = false;
            this.pnlKoutu.Location = new System.Drawing.Point(6, 208);
            this.pnlKoutu.Name = "pnlKoutu";
            this.pnlKoutu.Size = new System.Drawing.Size(420, 32);
            this.pnlKoutu.TabIndex = 2;
            // 
            // lblKoutu
            // 
            this.lblKoutu.AutoSize = true;
            this.lblKoutu.Location = new System.Drawing.Point(4, 8);
            this.lblKoutu.Name = "lblKoutu";
            this.lblKoutu.TabIndex = 0;
            this.lblKoutu.Text = "抠图方式:";
            // 
            // rbKoutu1
            // 
            this.rbKoutu1.Checked = true;
            this.rbKoutu1.Location = new System.Drawing.Point(90, 3);
            this.rbKoutu1.Name = "rbKoutu1";
            this.rbKoutu1.Size = new System.Drawing.Size(65, 24);
            this.rbKoutu1.TabIndex = 1;
            this.rbKoutu1.TabStop = true;
            this.rbKoutu1.Text = "方式一";
            this.rbKoutu1.UseVisualStyleBackColor = true;
            this.rbKoutu1.CheckedChanged += new System.EventHandler(this.rbKoutu_CheckedChanged);
            // 
            // rbKoutu2
            // 
            this.rbKoutu2.Location = new System.Drawing.Point(190, 3);
            this.rbKoutu2.Name = "rbKoutu2";
            this.rbKoutu2.Size = new System.Drawing.Size(65, 24);
            this.rbKoutu2.TabIndex = 2;
            this.rbKoutu2.Text = "方式二";
            this.rbKoutu2.UseVisualStyleBackColor = true;
            this.rbKoutu2.CheckedChanged += new System.EventHandler(this.rbKoutu_CheckedChanged);
            // 
            // btnDefaultTemplate
            // 
            this.btnDefaultTemplate.Location = new System.Drawing.Point(10, 10);
            this.btnDefaultTemplate.Name = "btnDefaultTemplate";
            this.btnDefaultTemplate.Size = new System.Drawing.Size(100, 27);
            this.btnDefaultTemplate.TabIndex = 0;
            this.btnDefaultTemplate.Text = "默认模板";
            this.btnDefaultTemplate.UseVisualStyleBackColor = true;
            this.btnDefaultTemplate.Click += new System.EventHandler(this.LoadTemplate_Click);
            // 
            // labTemplate1
            // 
            this.labTemplate1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labTemplate1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labTemplate1.Location = new System.Drawing.Point(10, 48);
            this.labTemplate1.Name = "labTemplate1";
            this.labTemplate1.Size = new System.Drawing.Size(100, 24);
            this.labTemplate1.TabIndex = 1;
            this.labTemplate1.Tag = "pa2";
            this.labTemplate1.Text = "模板1";
            this.labTemplate1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labTemplate1.Click += new System.EventHandler(this.LoadTemplate_Click);
            // 
            // labParFile1
            // 
            this.labParFile1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labParFile1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labParFile1.Location = new System.Drawing.Point(120, 48);
            this.labParFile1.Name = "labParFile1";
            this.labParFile1.Size = new System.Drawing.Size(120, 24);
            this.labParFile1.TabIndex = 2;
            this.labParFile1.Tag = "pa2";
            this.labParFile1.Text = "保存到模板1";
            this.labParFile1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labParFile1.Click += new System.EventHandler(this.SaveTemplate_Click);
            // 
            // btnDefaultPar
            // 
            this.btnDefaultPar.Location = new System.Drawing.Point(10, 86);
            this.btnDefaultPar.Name = "btnDefaultPar";
            this.btnDefaultPar.Size = new System.Drawing.Size(120, 27);
            this.btnDefaultPar.TabIndex = 3;
            this.btnDefaultPar.Text = "恢复默认参数";
            this.btnDefaultPar.UseVisualStyleBackColor = true;
            this.btnDefaultPar.Click += new System.EventHandler(this.btnDefaultPar_Click);
            // 
            // btnSavePar
            // 
            this.btnSavePar.Location = new System.Drawing.Point(140, 86);
            this.btnSavePar.Name = "btnSavePar";
            this.btnSavePar.Size = new System.Drawing.Size(100, 27);
            this.btnSavePar.TabIndex = 4;
            this.btnSavePar.Text = "保存参数";
            this.btnSavePar.UseVisualStyleBackColor = true;
            this.btnSavePar.Click += new System.EventHandler(this.btnSavePar_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1320, 820);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.flpTop);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(1100, 700);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "证件照处理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.cmsErrList.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlCenter.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.flpTop.ResumeLayout(false);
            this.flpTop.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSplitArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPic)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tpOutput.ResumeLayout(false);
            this.tpOutput.PerformLayout();
            this.tpSize.ResumeLayout(false);
            this.tpSize.PerformLayout();
            this.tpLayout.ResumeLayout(false);
            this.tpLayout.PerformLayout();
            this.tpOptions.ResumeLayout(false);
            this.tpOptions.PerformLayout();
            this.tpColor.ResumeLayout(false);
            this.tpColor.PerformLayout();
            this.tpBackground.ResumeLayout(false);
            this.tpBackground.PerformLayout();
            this.tpTemplate.ResumeLayout(false);
            this.tpTemplate.PerformLayout();
            this.grpOutMode.ResumeLayout(false);
            this.grpOutMode.PerformLayout();
            this.pnlNames.ResumeLayout(false);
            this.pnlNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidthMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeightMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DpiVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HorPerVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerPerVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGapW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGapH)).EndInit();
            this.grpShape.ResumeLayout(false);
            this.grpShape.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EllipDisVal)).EndInit();
            this.grpDetect.ResumeLayout(false);
            this.grpDetect.PerformLayout();
            this.grpCutStyle.ResumeLayout(false);
            this.grpCutStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBeginCutPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBpercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSelPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRect)).EndInit();
            this.pnlColorAdj.ResumeLayout(false);
            this.pnlColorAdj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoAdjust)).EndInit();
            this.pnlTone.ResumeLayout(false);
            this.pnlTone.PerformLayout();
            this.pnlBalance.ResumeLayout(false);
            this.pnlBalance.PerformLayout();
            this.pnlAdjust.ResumeLayout(false);
            this.pnlAdjust.PerformLayout();
            this.grpBeauty.ResumeLayout(false);
            this.grpBeauty.PerformLayout();
            this.pnlReplace.ResumeLayout(false);
            this.pnlReplace.PerformLayout();
            this.pnlRgb.ResumeLayout(false);
            this.pnlRgb.PerformLayout();
            this.pnlSwatch.ResumeLayout(false);
            this.pnlSwatch.PerformLayout();
            this.pnlBgImage.ResumeLayout(false);
            this.pnlBgImage.PerformLayout();
            this.pnlKoutu.ResumeLayout(false);
            this.pnlKoutu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer tmrCutTime;
        private System.Windows.Forms.ContextMenuStrip cmsErrList;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button cmdStart;
        private System.Windows.Forms.Button zXVGsQ6yNo;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSpeedTest;
        private System.Windows.Forms.Button btnRegister;
        private PicNumber.AutoManualSwitch swAutoManual;
        private System.Windows.Forms.CheckBox chbIsAuto;
        private System.Windows.Forms.Label RalGYfFSjx;
        private System.Windows.Forms.Label lblTemplateName;
        private System.Windows.Forms.Label lblParModified;
        private System.Windows.Forms.ToolStripStatusLabel lblTimeOut;
        private System.Windows.Forms.ToolStripProgressBar tspb;
        private System.Windows.Forms.ToolStripStatusLabel VWpbDinwbn;
        private System.Windows.Forms.ToolStripMenuItem mnuAddAppend;
        private System.Windows.Forms.ToolStripMenuItem mnuAddReplace;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyNames;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.Label lblFileList;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.Label FileCountTxt;
        private System.Windows.Forms.ListView lvFileList;
        private System.Windows.Forms.ColumnHeader chFileName;
        private System.Windows.Forms.Label lblErrList;
        private System.Windows.Forms.ListView lvErr;
        private System.Windows.Forms.ColumnHeader chErrInfo;
        private System.Windows.Forms.PictureBox picSplitArea;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.PictureBox pbResult;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.PictureBox PreviewPic;
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tpOutput;
        private System.Windows.Forms.TabPage tpSize;
        private System.Windows.Forms.TabPage tpLayout;
        private System.Windows.Forms.TabPage tpOptions;
        private System.Windows.Forms.TabPage tpColor;
        private System.Windows.Forms.TabPage tpBackground;
        private System.Windows.Forms.TabPage tpTemplate;
        private System.Windows.Forms.GroupBox grpOutMode;
        private System.Windows.Forms.RadioButton rbOutFolder;
        private System.Windows.Forms.RadioButton rbRename;
        private System.Windows.Forms.RadioButton rbOverwrite;
        private System.Windows.Forms.Panel pnlNames;
        private System.Windows.Forms.Label lblNameBefore;
        private System.Windows.Forms.TextBox txtNameBefore;
        private System.Windows.Forms.Label lblNameAfter;
        private System.Windows.Forms.TextBox txtNameAfter;
        private System.Windows.Forms.Label lblOutPath;
        private System.Windows.Forms.TextBox OutputPathTxt;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Label lblOutExt;
        private System.Windows.Forms.ComboBox cboOutExt;
        private System.Windows.Forms.Label lblCompression;
        private System.Windows.Forms.ComboBox cboCompression;
        private System.Windows.Forms.Label lblMaxMemory;
        private System.Windows.Forms.NumericUpDown numMaxMemory;
        private System.Windows.Forms.Label lblWidthPx;
        private System.Windows.Forms.NumericUpDown WidthVal;
        private System.Windows.Forms.Label lblHeightPx;
        private System.Windows.Forms.NumericUpDown HeightVal;
        private System.Windows.Forms.Label lblWidthMm;
        private System.Windows.Forms.NumericUpDown numWidthMm;
        private System.Windows.Forms.Label lblHeightMm;
        private System.Windows.Forms.NumericUpDown numHeightMm;
        private System.Windows.Forms.Label lblDpi;
        private System.Windows.Forms.NumericUpDown DpiVal;
        private System.Windows.Forms.Label lblPreSize;
        private System.Windows.Forms.ComboBox PreSizeCobo;
        private System.Windows.Forms.Label lblHorPer;
        private System.Windows.Forms.NumericUpDown HorPerVal;
        private System.Windows.Forms.Label lblVerPer;
        private System.Windows.Forms.TrackBar VerPerVal;
        private System.Windows.Forms.Label lblLayout;
        private System.Windows.Forms.ComboBox cboLayout;
        private System.Windows.Forms.Label lblGapW;
        private System.Windows.Forms.NumericUpDown numGapW;
        private System.Windows.Forms.Label lblGapH;
        private System.Windows.Forms.NumericUpDown numGapH;
        private System.Windows.Forms.Label lblSheetW;
        private System.Windows.Forms.Label lblSheetWValue;
        private System.Windows.Forms.Label lblSheetH;
        private System.Windows.Forms.Label lblSheetHValue;
        private PicNumber.layOutView layoutPreview;
        private System.Windows.Forms.GroupBox grpShape;
        private System.Windows.Forms.CheckBox IsEllipseBtn;
        private System.Windows.Forms.CheckBox chkSmooth;
        private System.Windows.Forms.Label lblEllipDis;
        private System.Windows.Forms.NumericUpDown EllipDisVal;
        private System.Windows.Forms.GroupBox grpDetect;
        private System.Windows.Forms.CheckBox chkCorrectAngle;
        private System.Windows.Forms.CheckBox chkShowHeadLine;
        private System.Windows.Forms.CheckBox chkComplementColor;
        private System.Windows.Forms.CheckBox AutoCutFltBtn;
        private System.Windows.Forms.GroupBox grpCutStyle;
        private System.Windows.Forms.RadioButton rbtnSingleLine;
        private System.Windows.Forms.RadioButton rbtnDoubleLine;
        private System.Windows.Forms.RadioButton SidebysideNone;
        private System.Windows.Forms.CheckBox chkShowCutLine;
        private System.Windows.Forms.Label labSelPer;
        private System.Windows.Forms.TextBox tbSelPer;
        private System.Windows.Forms.Label labX;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.CheckBox chkWriteNumber;
        private System.Windows.Forms.Label labBeginCutPer;
        private System.Windows.Forms.NumericUpDown numBeginCutPer;
        private System.Windows.Forms.Label labDoublePer;
        private System.Windows.Forms.NumericUpDown numDBpercent;
        private System.Windows.Forms.Label lblSelPercent;
        private System.Windows.Forms.NumericUpDown numSelPercent;
        private System.Windows.Forms.Label labCutPoint;
        private System.Windows.Forms.Label labEndCutPoint;
        private System.Windows.Forms.PictureBox PbRect;
        private System.Windows.Forms.CheckBox chkColorAdj;
        private System.Windows.Forms.Panel pnlColorAdj;
        private System.Windows.Forms.CheckBox chkAutoAdjust;
        private System.Windows.Forms.Label lblAiLevel;
        private System.Windows.Forms.NumericUpDown numAutoAdjust;
        private System.Windows.Forms.Panel pnlTone;
        private System.Windows.Forms.RadioButton rbShadows;
        private System.Windows.Forms.RadioButton rbMidtones;
        private System.Windows.Forms.RadioButton rbHighlights;
        private System.Windows.Forms.CheckBox chkKeepLight;
        private System.Windows.Forms.Panel pnlBalance;
        private System.Windows.Forms.Label lblBalance1;
        private PicNumber.kaliBarNew barCyanRed;
        private System.Windows.Forms.TextBox txtCyanRed;
        private System.Windows.Forms.Label lblBalance2;
        private PicNumber.kaliBarNew barMagentaGreen;
        private System.Windows.Forms.TextBox txtMagentaGreen;
        private System.Windows.Forms.Label lblBalance3;
        private PicNumber.kaliBarNew barYellowBlue;
        private System.Windows.Forms.TextBox txtYellowBlue;
        private System.Windows.Forms.Panel pnlAdjust;
        private System.Windows.Forms.Label lblAdjust1;
        private PicNumber.kaliBarNew barBrightness;
        private System.Windows.Forms.TextBox txtBrightness;
        private System.Windows.Forms.Label lblAdjust2;
        private PicNumber.kaliBarNew barContrast;
        private System.Windows.Forms.TextBox txtContrast;
        private System.Windows.Forms.Label lblAdjust3;
        private PicNumber.kaliBarNew barHue;
        private System.Windows.Forms.TextBox txtHue;
        private System.Windows.Forms.Label lblAdjust4;
        private PicNumber.kaliBarNew barSaturation;
        private System.Windows.Forms.TextBox txtSaturation;
        private System.Windows.Forms.Button btnResetColor;
        private System.Windows.Forms.GroupBox grpBeauty;
        private System.Windows.Forms.CheckBox chkBeauty;
        private PicNumber.kaliBarNew barBeauty;
        private System.Windows.Forms.TextBox txtBeauty;
        private System.Windows.Forms.CheckBox chkReplaceBg;
        private System.Windows.Forms.Panel pnlReplace;
        private System.Windows.Forms.RadioButton rbSolidBg;
        private System.Windows.Forms.RadioButton rbImageBg;
        private System.Windows.Forms.Panel pnlRgb;
        private System.Windows.Forms.Label lblRgb1;
        private System.Windows.Forms.TextBox txtRed;
        private System.Windows.Forms.Label lblRgb2;
        private System.Windows.Forms.TextBox txtGreen;
        private System.Windows.Forms.Label lblRgb3;
        private System.Windows.Forms.TextBox txtBlue;
        private System.Windows.Forms.Panel pnlSwatch;
        private System.Windows.Forms.Label lblSwatch;
        private System.Windows.Forms.Label labColor1;
        private System.Windows.Forms.Label labColor2;
        private System.Windows.Forms.Label labColor3;
        private System.Windows.Forms.CheckBox chkTransparent;
        private System.Windows.Forms.Panel pnlBgImage;
        private System.Windows.Forms.TextBox txtBgPath;
        private System.Windows.Forms.Button btnBgImage;
        private System.Windows.Forms.Panel pnlKoutu;
        private System.Windows.Forms.Label lblKoutu;
        private System.Windows.Forms.RadioButton rbKoutu1;
        private System.Windows.Forms.RadioButton rbKoutu2;
        private System.Windows.Forms.Button btnDefaultTemplate;
        private System.Windows.Forms.Label labTemplate1;
        private System.Windows.Forms.Label labParFile1;
        private System.Windows.Forms.Button btnDefaultPar;
        private System.Windows.Forms.Button btnSavePar;
    }
}
