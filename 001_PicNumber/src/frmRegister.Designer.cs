namespace PicNumber
{
    partial class frmRegister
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
            this.lnkContactInfo = new System.Windows.Forms.LinkLabel();
            this.lnkContact = new System.Windows.Forms.LinkLabel();
            this.txtLicenseInfo = new System.Windows.Forms.TextBox();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.lblLicenseInfo = new System.Windows.Forms.Label();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.txtRegFile = new System.Windows.Forms.TextBox();
            this.lblRegFile = new System.Windows.Forms.Label();
            this.btnImportFile = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatusCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabLicense = new System.Windows.Forms.TabPage();
            this.btnRegister = new System.Windows.Forms.Button();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.numAddAngle = new System.Windows.Forms.NumericUpDown();
            this.grpEnable = new System.Windows.Forms.GroupBox();
            this.rdoEnable = new System.Windows.Forms.RadioButton();
            this.rdoEnableHead = new System.Windows.Forms.RadioButton();
            this.grpHeadTopMode = new System.Windows.Forms.GroupBox();
            this.rdoImageCenter = new System.Windows.Forms.RadioButton();
            this.rdoImageTopLeft = new System.Windows.Forms.RadioButton();
            this.rdoFrameTopLeft = new System.Windows.Forms.RadioButton();
            this.lblAddAngle = new System.Windows.Forms.Label();
            this.lblAddAngleHint = new System.Windows.Forms.Label();
            this.lblHeadTopModeHint = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabLicense.SuspendLayout();
            this.tabSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddAngle)).BeginInit();
            this.grpEnable.SuspendLayout();
            this.grpHeadTopMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkContactInfo
            // 
            this.lnkContactInfo.AutoSize = true;
            this.lnkContactInfo.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lnkContactInfo.Location = new System.Drawing.Point(16, 14);
            this.lnkContactInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkContactInfo.Name = "lnkContactInfo";
            this.lnkContactInfo.Size = new System.Drawing.Size(333, 15);
            this.lnkContactInfo.TabIndex = 0;
            this.lnkContactInfo.TabStop = true;
            this.lnkContactInfo.Text = "软件试用期内，如遇软件试用期到期或导入注册码失败，请联系：";
            this.lnkContactInfo.Click += new System.EventHandler(this.lnkContactInfo_Click);
            // 
            // lnkContact
            // 
            this.lnkContact.AutoSize = true;
            this.lnkContact.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lnkContact.Location = new System.Drawing.Point(17, 39);
            this.lnkContact.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkContact.Name = "lnkContact";
            this.lnkContact.Size = new System.Drawing.Size(291, 15);
            this.lnkContact.TabIndex = 0;
            this.lnkContact.TabStop = true;
            this.lnkContact.Text = "示例公司-技术支持 555-0100-0000";
            this.lnkContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContact_LinkClicked);
            // 
            // txtLicenseInfo
            // 
            this.txtLicenseInfo.BackColor = System.Drawing.SystemColors.Control;
            this.txtLicenseInfo.Location = new System.Drawing.Point(89, 245);
            this.txtLicenseInfo.Margin = new System.Windows.Forms.Padding(4);
            this.txtLicenseInfo.Multiline = true;
            this.txtLicenseInfo.Name = "txtLicenseInfo";
            this.txtLicenseInfo.ReadOnly = true;
            this.txtLicenseInfo.Size = new System.Drawing.Size(720, 83);
            this.txtLicenseInfo.TabIndex = 1;
            // 
            // txtRegCode
            // 
            this.txtRegCode.Location = new System.Drawing.Point(89, 45);
            this.txtRegCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtRegCode.Multiline = true;
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRegCode.Size = new System.Drawing.Size(720, 185);
            this.txtRegCode.TabIndex = 1;
            // 
            // lblLicenseInfo
            // 
            this.lblLicenseInfo.AutoSize = true;
            this.lblLicenseInfo.Location = new System.Drawing.Point(-4, 245);
            this.lblLicenseInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLicenseInfo.Name = "lblLicenseInfo";
            this.lblLicenseInfo.Size = new System.Drawing.Size(87, 16);
            this.lblLicenseInfo.TabIndex = 0;
            this.lblLicenseInfo.Text = "试用版授权信息：";
            // 
            // lblRegCode
            // 
            this.lblRegCode.AutoSize = true;
            this.lblRegCode.Location = new System.Drawing.Point(11, 49);
            this.lblRegCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.Size = new System.Drawing.Size(71, 16);
            this.lblRegCode.TabIndex = 0;
            this.lblRegCode.Text = "注册码数据:";
            // 
            // txtRegFile
            // 
            this.txtRegFile.Location = new System.Drawing.Point(89, 7);
            this.txtRegFile.Margin = new System.Windows.Forms.Padding(4);
            this.txtRegFile.Name = "txtRegFile";
            this.txtRegFile.Size = new System.Drawing.Size(585, 26);
            this.txtRegFile.TabIndex = 1;
            // 
            // lblRegFile
            // 
            this.lblRegFile.AutoSize = true;
            this.lblRegFile.Location = new System.Drawing.Point(11, 11);
            this.lblRegFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRegFile.Name = "lblRegFile";
            this.lblRegFile.Size = new System.Drawing.Size(71, 16);
            this.lblRegFile.TabIndex = 0;
            this.lblRegFile.Text = "注册码文件：";
            // 
            // btnImportFile
            // 
            this.btnImportFile.BackColor = System.Drawing.Color.YellowGreen;
            this.btnImportFile.Location = new System.Drawing.Point(686, 5);
            this.btnImportFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Size = new System.Drawing.Size(127, 31);
            this.btnImportFile.TabIndex = 2;
            this.btnImportFile.Text = "从文件导入";
            this.btnImportFile.UseVisualStyleBackColor = false;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusCaption,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 469);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(839, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatusCaption
            // 
            this.lblStatusCaption.Name = "lblStatusCaption";
            this.lblStatusCaption.Size = new System.Drawing.Size(68, 17);
            this.lblStatusCaption.Text = "有效状态:";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(16, 17);
            this.lblStatus.Text = "...";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(639, 11);
            this.txtNote.Margin = new System.Windows.Forms.Padding(4);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.Size = new System.Drawing.Size(190, 63);
            this.txtNote.TabIndex = 1;
            this.txtNote.Text = "";
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Location = new System.Drawing.Point(17, 66);
            this.lblWelcome.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(255, 16);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "欢迎随时向本公司提出改进和优化建议，谢谢合作。";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabLicense);
            this.tabMain.Controls.Add(this.tabSettings);
            this.tabMain.Location = new System.Drawing.Point(2, 99);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(835, 370);
            this.tabMain.TabIndex = 3;
            // 
            // tabLicense
            // 
            this.tabLicense.BackColor = System.Drawing.Color.Silver;
            this.tabLicense.Controls.Add(this.txtRegFile);
            this.tabLicense.Controls.Add(this.btnRegister);
            this.tabLicense.Controls.Add(this.btnImportFile);
            this.tabLicense.Controls.Add(this.lblRegFile);
            this.tabLicense.Controls.Add(this.txtLicenseInfo);
            this.tabLicense.Controls.Add(this.lblRegCode);
            this.tabLicense.Controls.Add(this.txtRegCode);
            this.tabLicense.Controls.Add(this.lblLicenseInfo);
            this.tabLicense.Location = new System.Drawing.Point(4, 26);
            this.tabLicense.Name = "tabLicense";
            this.tabLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tabLicense.Size = new System.Drawing.Size(827, 340);
            this.tabLicense.TabIndex = 0;
            this.tabLicense.Text = "试用版授权导入";
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.YellowGreen;
            this.btnRegister.Location = new System.Drawing.Point(14, 193);
            this.btnRegister.Margin = new System.Windows.Forms.Padding(4);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(67, 31);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "测试";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.BackColor = System.Drawing.Color.Silver;
            this.tabSettings.Controls.Add(this.btnSaveSettings);
            this.tabSettings.Controls.Add(this.numAddAngle);
            this.tabSettings.Controls.Add(this.grpEnable);
            this.tabSettings.Controls.Add(this.grpHeadTopMode);
            this.tabSettings.Controls.Add(this.lblAddAngle);
            this.tabSettings.Controls.Add(this.lblAddAngleHint);
            this.tabSettings.Controls.Add(this.lblHeadTopModeHint);
            this.tabSettings.Location = new System.Drawing.Point(4, 26);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(827, 340);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = "参数设置";
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.BackColor = System.Drawing.Color.YellowGreen;
            this.btnSaveSettings.Location = new System.Drawing.Point(650, 171);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(137, 38);
            this.btnSaveSettings.TabIndex = 2;
            this.btnSaveSettings.Text = "保存到文件";
            this.btnSaveSettings.UseVisualStyleBackColor = false;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // numAddAngle
            // 
            this.numAddAngle.DecimalPlaces = 3;
            this.numAddAngle.Font = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numAddAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numAddAngle.Location = new System.Drawing.Point(429, 33);
            this.numAddAngle.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAddAngle.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numAddAngle.Name = "numAddAngle";
            this.numAddAngle.Size = new System.Drawing.Size(99, 34);
            this.numAddAngle.TabIndex = 1;
            // 
            // grpEnable
            // 
            this.grpEnable.Controls.Add(this.rdoEnable);
            this.grpEnable.Controls.Add(this.rdoEnableHead);
            this.grpEnable.Font = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpEnable.Location = new System.Drawing.Point(32, 23);
            this.grpEnable.Name = "grpEnable";
            this.grpEnable.Size = new System.Drawing.Size(199, 122);
            this.grpEnable.TabIndex = 0;
            this.grpEnable.TabStop = false;
            this.grpEnable.Text = "是否启用";
            // 
            // rdoEnable
            // 
            this.rdoEnable.AutoSize = true;
            this.rdoEnable.Location = new System.Drawing.Point(13, 80);
            this.rdoEnable.Name = "rdoEnable";
            this.rdoEnable.Size = new System.Drawing.Size(110, 31);
            this.rdoEnable.TabIndex = 0;
            this.rdoEnable.Text = "启用";
            this.rdoEnable.UseVisualStyleBackColor = true;
            // 
            // rdoEnableHead
            // 
            this.rdoEnableHead.AutoSize = true;
            this.rdoEnableHead.Checked = true;
            this.rdoEnableHead.Location = new System.Drawing.Point(13, 40);
            this.rdoEnableHead.Name = "rdoEnableHead";
            this.rdoEnableHead.Size = new System.Drawing.Size(130, 31);
            this.rdoEnableHead.TabIndex = 0;
            this.rdoEnableHead.TabStop = true;
            this.rdoEnableHead.Text = "启用框头";
            this.rdoEnableHead.UseVisualStyleBackColor = true;
            // 
            // grpHeadTopMode
            // 
            this.grpHeadTopMode.Controls.Add(this.rdoImageCenter);
            this.grpHeadTopMode.Controls.Add(this.rdoImageTopLeft);
            this.grpHeadTopMode.Controls.Add(this.rdoFrameTopLeft);
            this.grpHeadTopMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grpHeadTopMode.Location = new System.Drawing.Point(32, 155);
            this.grpHeadTopMode.Name = "grpHeadTopMode";
            this.grpHeadTopMode.Size = new System.Drawing.Size(199, 150);
            this.grpHeadTopMode.TabIndex = 3;
            this.grpHeadTopMode.TabStop = false;
            this.grpHeadTopMode.Text = "框头对齐方式";
            // 
            // rdoImageCenter
            // 
            this.rdoImageCenter.AutoSize = true;
            this.rdoImageCenter.Location = new System.Drawing.Point(13, 116);
            this.rdoImageCenter.Name = "rdoImageCenter";
            this.rdoImageCenter.Size = new System.Drawing.Size(110, 31);
            this.rdoImageCenter.TabIndex = 2;
            this.rdoImageCenter.Text = "以图中心";
            this.rdoImageCenter.UseVisualStyleBackColor = true;
            // 
            // rdoImageTopLeft
            // 
            this.rdoImageTopLeft.AutoSize = true;
            this.rdoImageTopLeft.Location = new System.Drawing.Point(13, 76);
            this.rdoImageTopLeft.Name = "rdoImageTopLeft";
            this.rdoImageTopLeft.Size = new System.Drawing.Size(110, 31);
            this.rdoImageTopLeft.TabIndex = 1;
            this.rdoImageTopLeft.Text = "以图左上";
            this.rdoImageTopLeft.UseVisualStyleBackColor = true;
            // 
            // rdoFrameTopLeft
            // 
            this.rdoFrameTopLeft.AutoSize = true;
            this.rdoFrameTopLeft.Checked = true;
            this.rdoFrameTopLeft.Location = new System.Drawing.Point(13, 36);
            this.rdoFrameTopLeft.Name = "rdoFrameTopLeft";
            this.rdoFrameTopLeft.Size = new System.Drawing.Size(164, 31);
            this.rdoFrameTopLeft.TabIndex = 0;
            this.rdoFrameTopLeft.TabStop = true;
            this.rdoFrameTopLeft.Text = "以框体左上";
            this.rdoFrameTopLeft.UseVisualStyleBackColor = true;
            // 
            // lblAddAngle
            // 
            this.lblAddAngle.AutoSize = true;
            this.lblAddAngle.Font = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddAngle.Location = new System.Drawing.Point(330, 37);
            this.lblAddAngle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAddAngle.Name = "lblAddAngle";
            this.lblAddAngle.Size = new System.Drawing.Size(112, 27);
            this.lblAddAngle.TabIndex = 0;
            this.lblAddAngle.Text = "条码切割角度";
            // 
            // lblAddAngleHint
            // 
            this.lblAddAngleHint.AutoSize = true;
            this.lblAddAngleHint.Location = new System.Drawing.Point(332, 78);
            this.lblAddAngleHint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAddAngleHint.Name = "lblAddAngleHint";
            this.lblAddAngleHint.Size = new System.Drawing.Size(455, 48);
            this.lblAddAngleHint.TabIndex = 0;
            this.lblAddAngleHint.Text = "如果预览图有剩余边，且角度在-5到5度之间，请使用此属性调整到垂直。";
            // 
            // lblHeadTopModeHint
            // 
            this.lblHeadTopModeHint.AutoSize = true;
            this.lblHeadTopModeHint.Location = new System.Drawing.Point(250, 173);
            this.lblHeadTopModeHint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHeadTopModeHint.Name = "lblHeadTopModeHint";
            this.lblHeadTopModeHint.Size = new System.Drawing.Size(359, 64);
            this.lblHeadTopModeHint.TabIndex = 4;
            this.lblHeadTopModeHint.Text = "以框体左上:该设置下，参数修改不会立刻生效，需要再打开编号程序的图像缩放功能（小功能），再点图像缩放（小功能）后生效；当靶子为直线形时推荐选择该设置;\r\n以图左上\r\n" +
    "以图中心";
            // 
            // frmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 491);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lnkContact);
            this.Controls.Add(this.lnkContactInfo);
            this.Controls.Add(this.lblWelcome);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRegister";
            this.Text = "软件授权及工艺设置";
            this.Load += new System.EventHandler(this.frmRegister_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabLicense.ResumeLayout(false);
            this.tabLicense.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddAngle)).EndInit();
            this.grpEnable.ResumeLayout(false);
            this.grpEnable.PerformLayout();
            this.grpHeadTopMode.ResumeLayout(false);
            this.grpHeadTopMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer statusTimer;
        private Models.outParStru parameters;
        private System.Windows.Forms.LinkLabel lnkContactInfo;
        private System.Windows.Forms.LinkLabel lnkContact;
        private System.Windows.Forms.Button btnImportFile;
        private System.Windows.Forms.TextBox txtRegFile;
        private System.Windows.Forms.Label lblRegFile;
        private System.Windows.Forms.TextBox txtLicenseInfo;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.Label lblLicenseInfo;
        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusCaption;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabLicense;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.GroupBox grpEnable;
        private System.Windows.Forms.RadioButton rdoEnable;
        private System.Windows.Forms.RadioButton rdoEnableHead;
        private System.Windows.Forms.NumericUpDown numAddAngle;
        private System.Windows.Forms.Label lblAddAngle;
        private System.Windows.Forms.Label lblAddAngleHint;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.GroupBox grpHeadTopMode;
        private System.Windows.Forms.RadioButton rdoFrameTopLeft;
        private System.Windows.Forms.RadioButton rdoImageTopLeft;
        private System.Windows.Forms.RadioButton rdoImageCenter;
        private System.Windows.Forms.Label lblHeadTopModeHint;
    }
}
