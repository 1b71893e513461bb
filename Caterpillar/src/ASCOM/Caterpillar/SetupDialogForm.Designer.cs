namespace ASCOM.Caterpillar
{
	partial class SetupDialogForm
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialogForm));
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.picASCOM = new System.Windows.Forms.PictureBox();
			this.chkTrace = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblFWVersion = new System.Windows.Forms.Label();
			this.txBPort = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txBIP = new System.Windows.Forms.TextBox();
			this.comboBoxComPort = new System.Windows.Forms.ComboBox();
			this.rButIP = new System.Windows.Forms.RadioButton();
			this.rButCOM = new System.Windows.Forms.RadioButton();
			this.btnLogFolder = new System.Windows.Forms.Button();
			this.panelRot = new System.Windows.Forms.Panel();
			this.numParkAz = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numHomeAz = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.btnConfig = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.btnApplyValues = new System.Windows.Forms.Button();
			this.btnReloadLast = new System.Windows.Forms.Button();
			this.btnCloseConfig = new System.Windows.Forms.Button();
			this.panelOpts = new System.Windows.Forms.Panel();
			this.chkShutterEnable = new System.Windows.Forms.CheckBox();
			this.chkStatusAlwaysVisible = new System.Windows.Forms.CheckBox();
			this.chkStatusWin = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkIgnoreWeatherSafety = new System.Windows.Forms.CheckBox();
			this.numVoltage = new System.Windows.Forms.NumericUpDown();
			this.lblShutBatMinVolt = new System.Windows.Forms.Label();
			this.numFullRotation = new System.Windows.Forms.NumericUpDown();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblSettingsEffect = new System.Windows.Forms.Label();
			this.picLogoSmall = new System.Windows.Forms.PictureBox();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.btnFirmware = new System.Windows.Forms.Button();
			this.btnFindHome = new System.Windows.Forms.Button();
			this.btnAutoCalShutter = new System.Windows.Forms.Button();
			this.btnMeasureHome = new System.Windows.Forms.Button();
			this.btnMeasureAll = new System.Windows.Forms.Button();
			this.btnFactoryReset = new System.Windows.Forms.Button();
			this.lblSWVersion = new System.Windows.Forms.Label();
			this.btnTuneRotMotor = new System.Windows.Forms.Button();
			this.panelDome = new System.Windows.Forms.Panel();
			this.numCloseTime = new System.Windows.Forms.NumericUpDown();
			this.numOpenTime = new System.Windows.Forms.NumericUpDown();
			this.label27 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.labelPanelDome = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picASCOM)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelRot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numParkAz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHomeAz)).BeginInit();
			this.panelOpts.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFullRotation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogoSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.panelDome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCloseTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOpenTime)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(458, 177);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(458, 215);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// picASCOM
			// 
			this.picASCOM.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picASCOM.Image = ((System.Drawing.Image)(resources.GetObject("picASCOM.Image")));
			this.picASCOM.Location = new System.Drawing.Point(335, 179);
			this.picASCOM.Name = "picASCOM";
			this.picASCOM.Size = new System.Drawing.Size(48, 56);
			this.picASCOM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picASCOM.TabIndex = 3;
			this.picASCOM.TabStop = false;
			this.picASCOM.Click += new System.EventHandler(this.BrowseToAscom);
			this.picASCOM.DoubleClick += new System.EventHandler(this.BrowseToAscom);
			// 
			// chkTrace
			// 
			this.chkTrace.AutoSize = true;
			this.chkTrace.Location = new System.Drawing.Point(133, 260);
			this.chkTrace.Name = "chkTrace";
			this.chkTrace.Size = new System.Drawing.Size(69, 17);
			this.chkTrace.TabIndex = 2;
			this.chkTrace.Text = "Trace on";
			this.chkTrace.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblFWVersion);
			this.groupBox1.Controls.Add(this.txBPort);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txBIP);
			this.groupBox1.Controls.Add(this.comboBoxComPort);
			this.groupBox1.Controls.Add(this.rButIP);
			this.groupBox1.Controls.Add(this.rButCOM);
			this.groupBox1.Location = new System.Drawing.Point(18, 172);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(306, 78);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Connect";
			// 
			// lblFWVersion
			// 
			this.lblFWVersion.Location = new System.Drawing.Point(223, 14);
			this.lblFWVersion.Name = "lblFWVersion";
			this.lblFWVersion.Size = new System.Drawing.Size(77, 23);
			this.lblFWVersion.TabIndex = 11;
			this.lblFWVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txBPort
			// 
			this.txBPort.Location = new System.Drawing.Point(250, 43);
			this.txBPort.MaxLength = 5;
			this.txBPort.Name = "txBPort";
			this.txBPort.Size = new System.Drawing.Size(50, 20);
			this.txBPort.TabIndex = 2;
			this.txBPort.TextChanged += new System.EventHandler(this.txBPort_Changed);
			this.txBPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBPort_KeyPress);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(220, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Port";
			// 
			// txBIP
			// 
			this.txBIP.Location = new System.Drawing.Point(86, 43);
			this.txBIP.Name = "txBIP";
			this.txBIP.Size = new System.Drawing.Size(131, 20);
			this.txBIP.TabIndex = 1;
			this.txBIP.TextChanged += new System.EventHandler(this.txBIP_Changed);
			this.txBIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBIP_KeyPress);
			// 
			// comboBoxComPort
			// 
			this.comboBoxComPort.FormattingEnabled = true;
			this.comboBoxComPort.Location = new System.Drawing.Point(120, 16);
			this.comboBoxComPort.Name = "comboBoxComPort";
			this.comboBoxComPort.Size = new System.Drawing.Size(90, 21);
			this.comboBoxComPort.TabIndex = 0;
			this.comboBoxComPort.SelectionChangeCommitted += new System.EventHandler(this.comboBoxComPort_Changed);
			// 
			// rButIP
			// 
			this.rButIP.AutoSize = true;
			this.rButIP.Location = new System.Drawing.Point(7, 46);
			this.rButIP.Name = "rButIP";
			this.rButIP.Size = new System.Drawing.Size(78, 17);
			this.rButIP.TabIndex = 2;
			this.rButIP.Text = "Name or IP";
			this.rButIP.UseVisualStyleBackColor = true;
			this.rButIP.CheckedChanged += new System.EventHandler(this.rButIP_CheckedChanged);
			// 
			// rButCOM
			// 
			this.rButCOM.AutoSize = true;
			this.rButCOM.Location = new System.Drawing.Point(7, 20);
			this.rButCOM.Name = "rButCOM";
			this.rButCOM.Size = new System.Drawing.Size(107, 17);
			this.rButCOM.TabIndex = 1;
			this.rButCOM.Text = "USB - Comm Port";
			this.rButCOM.UseVisualStyleBackColor = true;
			this.rButCOM.CheckedChanged += new System.EventHandler(this.rButCOM_CheckedChanged);
			// 
			// btnLogFolder
			// 
			this.btnLogFolder.Location = new System.Drawing.Point(18, 257);
			this.btnLogFolder.Name = "btnLogFolder";
			this.btnLogFolder.Size = new System.Drawing.Size(100, 23);
			this.btnLogFolder.TabIndex = 1;
			this.btnLogFolder.Text = "Open log folder";
			this.btnLogFolder.UseVisualStyleBackColor = true;
			this.btnLogFolder.Click += new System.EventHandler(this.btnLogFolder_Click);
			// 
			// panelRot
			// 
			this.panelRot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRot.Controls.Add(this.numParkAz);
			this.panelRot.Controls.Add(this.label8);
			this.panelRot.Controls.Add(this.numHomeAz);
			this.panelRot.Controls.Add(this.label7);
			this.panelRot.Location = new System.Drawing.Point(18, 451);
			this.panelRot.Name = "panelRot";
			this.panelRot.Size = new System.Drawing.Size(520, 62);
			this.panelRot.TabIndex = 9;
			// 
			// numParkAz
			// 
			this.numParkAz.DecimalPlaces = 1;
			this.numParkAz.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.numParkAz.Location = new System.Drawing.Point(281, 23);
			this.numParkAz.Maximum = new decimal(new int[] { 3595, 0, 0, 65536 });
			this.numParkAz.Name = "numParkAz";
			this.numParkAz.Size = new System.Drawing.Size(63, 20);
			this.numParkAz.TabIndex = 1;
			this.numParkAz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numParkAz.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(190, 25);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 13);
			this.label8.TabIndex = 25;
			this.label8.Text = "Park azimuth";
			// 
			// numHomeAz
			// 
			this.numHomeAz.DecimalPlaces = 1;
			this.numHomeAz.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
			this.numHomeAz.Location = new System.Drawing.Point(105, 23);
			this.numHomeAz.Maximum = new decimal(new int[] { 3595, 0, 0, 65536 });
			this.numHomeAz.Name = "numHomeAz";
			this.numHomeAz.Size = new System.Drawing.Size(63, 20);
			this.numHomeAz.TabIndex = 0;
			this.numHomeAz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numHomeAz.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(10, 25);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(74, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "Home azimuth";
			// 
			// btnConfig
			// 
			this.btnConfig.Location = new System.Drawing.Point(228, 257);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(100, 23);
			this.btnConfig.TabIndex = 3;
			this.btnConfig.Text = "Configuration";
			this.btnConfig.UseVisualStyleBackColor = true;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(29, 445);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(97, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "Rotator parameters";
			// 
			// btnApplyValues
			// 
			this.btnApplyValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnApplyValues.Location = new System.Drawing.Point(425, 407);
			this.btnApplyValues.Name = "btnApplyValues";
			this.btnApplyValues.Size = new System.Drawing.Size(113, 23);
			this.btnApplyValues.TabIndex = 12;
			this.btnApplyValues.Text = "Apply values";
			this.btnApplyValues.UseVisualStyleBackColor = true;
			this.btnApplyValues.Click += new System.EventHandler(this.btnApplyValues_Click);
			// 
			// btnReloadLast
			// 
			this.btnReloadLast.Location = new System.Drawing.Point(425, 364);
			this.btnReloadLast.Name = "btnReloadLast";
			this.btnReloadLast.Size = new System.Drawing.Size(113, 23);
			this.btnReloadLast.TabIndex = 13;
			this.btnReloadLast.Text = "Reload last config";
			this.btnReloadLast.UseVisualStyleBackColor = true;
			this.btnReloadLast.Click += new System.EventHandler(this.btnReloadLast_Click);
			// 
			// btnCloseConfig
			// 
			this.btnCloseConfig.Location = new System.Drawing.Point(425, 335);
			this.btnCloseConfig.Name = "btnCloseConfig";
			this.btnCloseConfig.Size = new System.Drawing.Size(113, 23);
			this.btnCloseConfig.TabIndex = 14;
			this.btnCloseConfig.Text = "Hide configuration";
			this.btnCloseConfig.UseVisualStyleBackColor = true;
			this.btnCloseConfig.Click += new System.EventHandler(this.btnCloseConfig_Click);
			// 
			// panelOpts
			// 
			this.panelOpts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelOpts.Controls.Add(this.chkShutterEnable);
			this.panelOpts.Controls.Add(this.chkStatusAlwaysVisible);
			this.panelOpts.Controls.Add(this.chkStatusWin);
			this.panelOpts.Location = new System.Drawing.Point(18, 335);
			this.panelOpts.Name = "panelOpts";
			this.panelOpts.Size = new System.Drawing.Size(170, 95);
			this.panelOpts.TabIndex = 7;
			// 
			// chkShutterEnable
			// 
			this.chkShutterEnable.AutoSize = true;
			this.chkShutterEnable.Location = new System.Drawing.Point(7, 62);
			this.chkShutterEnable.Name = "chkShutterEnable";
			this.chkShutterEnable.Size = new System.Drawing.Size(129, 17);
			this.chkShutterEnable.TabIndex = 2;
			this.chkShutterEnable.Text = "Enable shutter control";
			this.chkShutterEnable.UseVisualStyleBackColor = true;
			this.chkShutterEnable.CheckedChanged += new System.EventHandler(this.chkShutterEnable_CheckedChanged);
			// 
			// chkStatusAlwaysVisible
			// 
			this.chkStatusAlwaysVisible.AutoSize = true;
			this.chkStatusAlwaysVisible.Location = new System.Drawing.Point(7, 38);
			this.chkStatusAlwaysVisible.Name = "chkStatusAlwaysVisible";
			this.chkStatusAlwaysVisible.Size = new System.Drawing.Size(162, 17);
			this.chkStatusAlwaysVisible.TabIndex = 1;
			this.chkStatusAlwaysVisible.Text = "Status window always visible";
			this.chkStatusAlwaysVisible.UseVisualStyleBackColor = true;
			this.chkStatusAlwaysVisible.CheckedChanged += new System.EventHandler(this.chkStatusAlwaysVisible_CheckedChanged);
			// 
			// chkStatusWin
			// 
			this.chkStatusWin.AutoSize = true;
			this.chkStatusWin.Location = new System.Drawing.Point(7, 14);
			this.chkStatusWin.Name = "chkStatusWin";
			this.chkStatusWin.Size = new System.Drawing.Size(115, 17);
			this.chkStatusWin.TabIndex = 0;
			this.chkStatusWin.Text = "Use status window";
			this.chkStatusWin.UseVisualStyleBackColor = true;
			this.chkStatusWin.CheckedChanged += new System.EventHandler(this.chkStatusWin_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.chkIgnoreWeatherSafety);
			this.panel1.Controls.Add(this.numVoltage);
			this.panel1.Controls.Add(this.lblShutBatMinVolt);
			this.panel1.Controls.Add(this.numFullRotation);
			this.panel1.Controls.Add(this.label26);
			this.panel1.Location = new System.Drawing.Point(194, 335);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(225, 95);
			this.panel1.TabIndex = 8;
			// 
			// chkIgnoreWeatherSafety
			// 
			this.chkIgnoreWeatherSafety.AutoSize = true;
			this.chkIgnoreWeatherSafety.Location = new System.Drawing.Point(6, 62);
			this.chkIgnoreWeatherSafety.Name = "chkIgnoreWeatherSafety";
			this.chkIgnoreWeatherSafety.Size = new System.Drawing.Size(168, 17);
			this.chkIgnoreWeatherSafety.TabIndex = 40;
			this.chkIgnoreWeatherSafety.Text = "Ignore weather safety devices";
			this.chkIgnoreWeatherSafety.UseVisualStyleBackColor = true;
			this.chkIgnoreWeatherSafety.CheckedChanged += new System.EventHandler(this.restOfChanges);
			// 
			// numVoltage
			// 
			this.numVoltage.DecimalPlaces = 1;
			this.numVoltage.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numVoltage.Location = new System.Drawing.Point(154, 40);
			this.numVoltage.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
			this.numVoltage.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numVoltage.Name = "numVoltage";
			this.numVoltage.Size = new System.Drawing.Size(53, 20);
			this.numVoltage.TabIndex = 2;
			this.numVoltage.Value = new decimal(new int[] { 11, 0, 0, 0 });
			this.numVoltage.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// lblShutBatMinVolt
			// 
			this.lblShutBatMinVolt.AutoSize = true;
			this.lblShutBatMinVolt.Location = new System.Drawing.Point(3, 42);
			this.lblShutBatMinVolt.Name = "lblShutBatMinVolt";
			this.lblShutBatMinVolt.Size = new System.Drawing.Size(116, 13);
			this.lblShutBatMinVolt.TabIndex = 39;
			this.lblShutBatMinVolt.Text = "Shutter bat min voltage";
			// 
			// numFullRotation
			// 
			this.numFullRotation.Location = new System.Drawing.Point(154, 17);
			this.numFullRotation.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
			this.numFullRotation.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
			this.numFullRotation.Name = "numFullRotation";
			this.numFullRotation.Size = new System.Drawing.Size(53, 20);
			this.numFullRotation.TabIndex = 0;
			this.numFullRotation.Value = new decimal(new int[] { 150, 0, 0, 0 });
			this.numFullRotation.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(3, 19);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(136, 13);
			this.label26.TabIndex = 37;
			this.label26.Text = "Full rotation max time (secs)";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(209, 329);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(76, 13);
			this.label25.TabIndex = 40;
			this.label25.Text = "Safety settings";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(29, 329);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 30;
			this.label6.Text = "Options";
			// 
			// lblSettingsEffect
			// 
			this.lblSettingsEffect.AutoSize = true;
			this.lblSettingsEffect.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSettingsEffect.ForeColor = System.Drawing.Color.Coral;
			this.lblSettingsEffect.Location = new System.Drawing.Point(30, 597);
			this.lblSettingsEffect.Name = "lblSettingsEffect";
			this.lblSettingsEffect.Size = new System.Drawing.Size(492, 25);
			this.lblSettingsEffect.TabIndex = 37;
			this.lblSettingsEffect.Text = "Settings take effect as soon as \"Apply values\" is clicked";
			// 
			// picLogoSmall
			// 
			this.picLogoSmall.Image = global::ASCOM.Caterpillar.Properties.Resources.Cyderia;
			this.picLogoSmall.Location = new System.Drawing.Point(392, 177);
			this.picLogoSmall.Name = "picLogoSmall";
			this.picLogoSmall.Size = new System.Drawing.Size(60, 60);
			this.picLogoSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picLogoSmall.TabIndex = 38;
			this.picLogoSmall.TabStop = false;
			// 
			// picLogo
			// 
			this.picLogo.Image = global::ASCOM.Caterpillar.Properties.Resources.caterpillar;
			this.picLogo.Location = new System.Drawing.Point(23, 2);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(510, 164);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picLogo.TabIndex = 39;
			this.picLogo.TabStop = false;
			// 
			// btnFirmware
			// 
			this.btnFirmware.Location = new System.Drawing.Point(438, 257);
			this.btnFirmware.Name = "btnFirmware";
			this.btnFirmware.Size = new System.Drawing.Size(100, 23);
			this.btnFirmware.TabIndex = 4;
			this.btnFirmware.Text = "Firmware update";
			this.btnFirmware.UseVisualStyleBackColor = true;
			this.btnFirmware.Click += new System.EventHandler(this.btnFirmware_Click);
			// 
			// btnFindHome
			// 
			this.btnFindHome.Location = new System.Drawing.Point(18, 290);
			this.btnFindHome.Name = "btnFindHome";
			this.btnFindHome.Size = new System.Drawing.Size(100, 23);
			this.btnFindHome.TabIndex = 15;
			this.btnFindHome.Text = "Find home";
			this.btnFindHome.UseVisualStyleBackColor = true;
			this.btnFindHome.Click += new System.EventHandler(this.btnFindHome_Click);
			// 
			// btnAutoCalShutter
			// 
			this.btnAutoCalShutter.Location = new System.Drawing.Point(438, 290);
			this.btnAutoCalShutter.Name = "btnAutoCalShutter";
			this.btnAutoCalShutter.Size = new System.Drawing.Size(100, 23);
			this.btnAutoCalShutter.TabIndex = 16;
			this.btnAutoCalShutter.Text = "Calibrate shutter";
			this.btnAutoCalShutter.UseVisualStyleBackColor = true;
			this.btnAutoCalShutter.Click += new System.EventHandler(this.btnAutoCalShutter_Click);
			// 
			// btnMeasureHome
			// 
			this.btnMeasureHome.Location = new System.Drawing.Point(123, 290);
			this.btnMeasureHome.Name = "btnMeasureHome";
			this.btnMeasureHome.Size = new System.Drawing.Size(100, 23);
			this.btnMeasureHome.TabIndex = 41;
			this.btnMeasureHome.Text = "Measure home";
			this.btnMeasureHome.UseVisualStyleBackColor = true;
			this.btnMeasureHome.Click += new System.EventHandler(this.btnMeasureHome_Click);
			// 
			// btnMeasureAll
			// 
			this.btnMeasureAll.Location = new System.Drawing.Point(228, 290);
			this.btnMeasureAll.Name = "btnMeasureAll";
			this.btnMeasureAll.Size = new System.Drawing.Size(100, 23);
			this.btnMeasureAll.TabIndex = 42;
			this.btnMeasureAll.Text = "Measure all";
			this.btnMeasureAll.UseVisualStyleBackColor = true;
			this.btnMeasureAll.Click += new System.EventHandler(this.btnMeasureAll_Click);
			// 
			// btnFactoryReset
			// 
			this.btnFactoryReset.Location = new System.Drawing.Point(333, 257);
			this.btnFactoryReset.Name = "btnFactoryReset";
			this.btnFactoryReset.Size = new System.Drawing.Size(100, 23);
			this.btnFactoryReset.TabIndex = 43;
			this.btnFactoryReset.Text = "Factory reset";
			this.btnFactoryReset.UseVisualStyleBackColor = true;
			this.btnFactoryReset.Click += new System.EventHandler(this.btnFactoryReset_Click);
			// 
			// lblSWVersion
			// 
			this.lblSWVersion.Location = new System.Drawing.Point(412, 2);
			this.lblSWVersion.Name = "lblSWVersion";
			this.lblSWVersion.Size = new System.Drawing.Size(120, 23);
			this.lblSWVersion.TabIndex = 12;
			this.lblSWVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnTuneRotMotor
			// 
			this.btnTuneRotMotor.Location = new System.Drawing.Point(333, 290);
			this.btnTuneRotMotor.Name = "btnTuneRotMotor";
			this.btnTuneRotMotor.Size = new System.Drawing.Size(100, 23);
			this.btnTuneRotMotor.TabIndex = 44;
			this.btnTuneRotMotor.Text = "Tune Rot Motor";
			this.btnTuneRotMotor.UseVisualStyleBackColor = true;
			this.btnTuneRotMotor.Click += new System.EventHandler(this.btnTuneMotor_Click);
			// 
			// panelDome
			// 
			this.panelDome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDome.Controls.Add(this.numCloseTime);
			this.panelDome.Controls.Add(this.numOpenTime);
			this.panelDome.Controls.Add(this.label27);
			this.panelDome.Controls.Add(this.label24);
			this.panelDome.Location = new System.Drawing.Point(18, 528);
			this.panelDome.Name = "panelDome";
			this.panelDome.Size = new System.Drawing.Size(520, 59);
			this.panelDome.TabIndex = 45;
			// 
			// numCloseTime
			// 
			this.numCloseTime.Location = new System.Drawing.Point(281, 23);
			this.numCloseTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numCloseTime.Name = "numCloseTime";
			this.numCloseTime.Size = new System.Drawing.Size(63, 20);
			this.numCloseTime.TabIndex = 3;
			this.numCloseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numCloseTime.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// numOpenTime
			// 
			this.numOpenTime.Location = new System.Drawing.Point(105, 21);
			this.numOpenTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOpenTime.Name = "numOpenTime";
			this.numOpenTime.Size = new System.Drawing.Size(63, 20);
			this.numOpenTime.TabIndex = 2;
			this.numOpenTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numOpenTime.ValueChanged += new System.EventHandler(this.restOfChanges);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(191, 23);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(86, 13);
			this.label27.TabIndex = 1;
			this.label27.Text = "Close time (secs)";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(14, 23);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(86, 13);
			this.label24.TabIndex = 0;
			this.label24.Text = "Open time (secs)";
			// 
			// labelPanelDome
			// 
			this.labelPanelDome.AutoSize = true;
			this.labelPanelDome.Location = new System.Drawing.Point(29, 517);
			this.labelPanelDome.Name = "labelPanelDome";
			this.labelPanelDome.Size = new System.Drawing.Size(90, 13);
			this.labelPanelDome.TabIndex = 0;
			this.labelPanelDome.Text = "Dome parameters";
			// 
			// SetupDialogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(556, 286);
			this.Controls.Add(this.btnFactoryReset);
			this.Controls.Add(this.btnFirmware);
			this.Controls.Add(this.btnConfig);
			this.Controls.Add(this.btnLogFolder);
			this.Controls.Add(this.chkTrace);
			this.Controls.Add(this.labelPanelDome);
			this.Controls.Add(this.panelDome);
			this.Controls.Add(this.lblSWVersion);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.picLogo);
			this.Controls.Add(this.picLogoSmall);
			this.Controls.Add(this.lblSettingsEffect);
			this.Controls.Add(this.btnCloseConfig);
			this.Controls.Add(this.btnReloadLast);
			this.Controls.Add(this.btnApplyValues);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.panelRot);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.picASCOM);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.panelOpts);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnTuneRotMotor);
			this.Controls.Add(this.btnMeasureAll);
			this.Controls.Add(this.btnMeasureHome);
			this.Controls.Add(this.btnAutoCalShutter);
			this.Controls.Add(this.btnFindHome);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupDialogForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Caterpillar Setup";
			this.Shown += new System.EventHandler(this.SetupDialogForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.picASCOM)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelRot.ResumeLayout(false);
			this.panelRot.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numParkAz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHomeAz)).EndInit();
			this.panelOpts.ResumeLayout(false);
			this.panelOpts.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFullRotation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogoSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.panelDome.ResumeLayout(false);
			this.panelDome.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCloseTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOpenTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.PictureBox picASCOM;
		private System.Windows.Forms.CheckBox chkTrace;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rButIP;
		private System.Windows.Forms.RadioButton rButCOM;
		private System.Windows.Forms.TextBox txBPort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxComPort;
		private System.Windows.Forms.Button btnLogFolder;
		private System.Windows.Forms.Panel panelRot;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numParkAz;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numHomeAz;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnApplyValues;
		private System.Windows.Forms.Button btnReloadLast;
		private System.Windows.Forms.Button btnCloseConfig;
		private System.Windows.Forms.Panel panelOpts;
		private System.Windows.Forms.CheckBox chkShutterEnable;
		private System.Windows.Forms.CheckBox chkStatusAlwaysVisible;
		private System.Windows.Forms.CheckBox chkStatusWin;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblSettingsEffect;
		private System.Windows.Forms.TextBox txBIP;
		private System.Windows.Forms.NumericUpDown numFullRotation;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.PictureBox picLogoSmall;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Button btnFirmware;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label lblShutBatMinVolt;
		private System.Windows.Forms.NumericUpDown numVoltage;
		private System.Windows.Forms.Button btnFindHome;
		private System.Windows.Forms.Button btnAutoCalShutter;
		private System.Windows.Forms.Button btnMeasureHome;
		private System.Windows.Forms.Button btnMeasureAll;
		private System.Windows.Forms.Button btnFactoryReset;
		private System.Windows.Forms.CheckBox chkIgnoreWeatherSafety;
		private System.Windows.Forms.Label lblFWVersion;
		private System.Windows.Forms.Label lblSWVersion;
		private System.Windows.Forms.Button btnTuneRotMotor;
		private System.Windows.Forms.Panel panelDome;
		private System.Windows.Forms.Label labelPanelDome;
		private System.Windows.Forms.NumericUpDown numCloseTime;
		private System.Windows.Forms.NumericUpDown numOpenTime;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label24;
	}
}
