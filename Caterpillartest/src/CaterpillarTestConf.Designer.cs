namespace Caterpillar.test
{
    partial class CaterpillarTestConf
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblDomeStatus = new System.Windows.Forms.Label();
            this.lblShutterStatus = new System.Windows.Forms.Label();
            this.btnHome = new System.Windows.Forms.Button();
            this.bntPark = new System.Windows.Forms.Button();
            this.bntSetPark = new System.Windows.Forms.Button();
            this.btnRotate = new System.Windows.Forms.Button();
            this.bntMoveCW = new System.Windows.Forms.Button();
            this.bntMoveCCW = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCalibrateShutter = new System.Windows.Forms.Button();
            this.bntCalibrateRotation = new System.Windows.Forms.Button();
            this.btnMeasureHome = new System.Windows.Forms.Button();
            this.btnFindHome = new System.Windows.Forms.Button();
            this.btnStopAll = new System.Windows.Forms.Button();
            this.textCommand = new System.Windows.Forms.TextBox();
            this.cmdSendCommand = new System.Windows.Forms.Button();
            this.textLog = new System.Windows.Forms.TextBox();
            this.chkSTAAct = new System.Windows.Forms.CheckBox();
            this.lblTxBSSID = new System.Windows.Forms.Label();
            this.txBSSID = new System.Windows.Forms.TextBox();
            this.lblTxBPass = new System.Windows.Forms.Label();
            this.txBPass = new System.Windows.Forms.TextBox();
            this.rdDHCP = new System.Windows.Forms.RadioButton();
            this.rdStaticIP = new System.Windows.Forms.RadioButton();
            this.lblTxBIP = new System.Windows.Forms.Label();
            this.txBIP = new System.Windows.Forms.TextBox();
            this.lblTxBNetmask = new System.Windows.Forms.Label();
            this.txBNetmask = new System.Windows.Forms.TextBox();
            this.lblTxBGateway = new System.Windows.Forms.Label();
            this.txBGateway = new System.Windows.Forms.TextBox();
            this.lblTxBPort = new System.Windows.Forms.Label();
            this.txBPort = new System.Windows.Forms.TextBox();
            this.cmdGetSTAConfig = new System.Windows.Forms.Button();
            this.ApplySTAConfig = new System.Windows.Forms.Button();
            this.chkAPActive = new System.Windows.Forms.CheckBox();
            this.lblTxtAPSSID = new System.Windows.Forms.Label();
            this.txtAPSSID = new System.Windows.Forms.TextBox();
            this.cmdGetAPConfig = new System.Windows.Forms.Button();
            this.ApplyAPConfig = new System.Windows.Forms.Button();
            this.lblTxShutterBIP = new System.Windows.Forms.Label();
            this.txShutterBIP = new System.Windows.Forms.TextBox();
            this.lblTxShutterBPort = new System.Windows.Forms.Label();
            this.txShutterBPort = new System.Windows.Forms.TextBox();
            this.cmdGetShutterConfig = new System.Windows.Forms.Button();
            this.cmdApplyShutterConfig = new System.Windows.Forms.Button();
            this.lblTxtStepsPerDegree = new System.Windows.Forms.Label();
            this.txtStepsPerDegree = new System.Windows.Forms.TextBox();
            this.lblTxtAccelerationRot = new System.Windows.Forms.Label();
            this.txtAccelerationRot = new System.Windows.Forms.TextBox();
            this.lblTxtMaxSpeedRot = new System.Windows.Forms.Label();
            this.txtMaxSpeedRot = new System.Windows.Forms.TextBox();
            this.lblTxtMinSpeedRot = new System.Windows.Forms.Label();
            this.txtMinSpeedRot = new System.Windows.Forms.TextBox();
            this.lblTxtHomeSensorPos = new System.Windows.Forms.Label();
            this.txtHomeSensorPos = new System.Windows.Forms.TextBox();
            this.lblTxtHomeSensorSize = new System.Windows.Forms.Label();
            this.txtHomeSensorSize = new System.Windows.Forms.TextBox();
            this.cmdReloadMotorRot = new System.Windows.Forms.Button();
            this.cmdApplyMotorRot = new System.Windows.Forms.Button();
            this.lblTxtAccelerationShut = new System.Windows.Forms.Label();
            this.txtAccelerationShut = new System.Windows.Forms.TextBox();
            this.lblTxtMaxSpeedShut = new System.Windows.Forms.Label();
            this.txtMaxSpeedShut = new System.Windows.Forms.TextBox();
            this.lblTxtMinSpeedShut = new System.Windows.Forms.Label();
            this.txtMinSpeedShut = new System.Windows.Forms.TextBox();
            this.lblTxtVoltageLimit = new System.Windows.Forms.Label();
            this.txtVoltageLimit = new System.Windows.Forms.TextBox();
            this.cmdReloadMotorShutter = new System.Windows.Forms.Button();
            this.cmdApplyMotorShutter = new System.Windows.Forms.Button();
            this.lblVersionFirmwareTitle = new System.Windows.Forms.Label();
            this.lblVersionFirmware = new System.Windows.Forms.Label();
            this.lblVersionNewFirmwareTitle = new System.Windows.Forms.Label();
            this.lblVersionNewFirmware = new System.Windows.Forms.Label();
            this.lblVersionSoftwareTitle = new System.Windows.Forms.Label();
            this.lblVersionSoftware = new System.Windows.Forms.Label();
            this.cmdUpgrade = new System.Windows.Forms.Button();
            this.cmdUpgradeAlt = new System.Windows.Forms.Button();
            this.pBarUpdate = new System.Windows.Forms.ProgressBar();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageConfigure = new System.Windows.Forms.TabPage();
            this.tabPageConfigureAP = new System.Windows.Forms.TabPage();
            this.tabPageConfigureROT = new System.Windows.Forms.TabPage();
            this.tabPageMotorDetailsRot = new System.Windows.Forms.TabPage();
            this.tabPageMotorDetailsShutter = new System.Windows.Forms.TabPage();
            this.tabPageFirmware = new System.Windows.Forms.TabPage();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.timerProgressBar = new System.Windows.Forms.Timer(this.components);
            this.tabControl.SuspendLayout();
            this.tabPageConfigure.SuspendLayout();
            this.tabPageConfigureAP.SuspendLayout();
            this.tabPageConfigureROT.SuspendLayout();
            this.tabPageMotorDetailsRot.SuspendLayout();
            this.tabPageMotorDetailsShutter.SuspendLayout();
            this.tabPageFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(12, 12);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 23);
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblDomeStatus
            // 
            this.lblDomeStatus.Location = new System.Drawing.Point(12, 45);
            this.lblDomeStatus.Name = "lblDomeStatus";
            this.lblDomeStatus.Size = new System.Drawing.Size(150, 20);
            this.lblDomeStatus.Text = "Dome offline";
            // 
            // lblShutterStatus
            // 
            this.lblShutterStatus.Location = new System.Drawing.Point(12, 68);
            this.lblShutterStatus.Name = "lblShutterStatus";
            this.lblShutterStatus.Size = new System.Drawing.Size(150, 20);
            this.lblShutterStatus.Text = "Shutter status";
            // 
            // btnHome
            // 
            this.btnHome.Location = new System.Drawing.Point(12, 95);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(105, 23);
            this.btnHome.Text = "Home";
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // bntPark
            // 
            this.bntPark.Location = new System.Drawing.Point(122, 95);
            this.bntPark.Name = "bntPark";
            this.bntPark.Size = new System.Drawing.Size(105, 23);
            this.bntPark.Text = "Park";
            this.bntPark.Click += new System.EventHandler(this.bntPark_Click);
            // 
            // bntSetPark
            // 
            this.bntSetPark.Location = new System.Drawing.Point(12, 124);
            this.bntSetPark.Name = "bntSetPark";
            this.bntSetPark.Size = new System.Drawing.Size(105, 23);
            this.bntSetPark.Text = "Set park";
            this.bntSetPark.Click += new System.EventHandler(this.bntSetPark_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.Location = new System.Drawing.Point(122, 124);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(105, 23);
            this.btnRotate.Text = "Random rotate";
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // bntMoveCW
            // 
            this.bntMoveCW.Location = new System.Drawing.Point(12, 153);
            this.bntMoveCW.Name = "bntMoveCW";
            this.bntMoveCW.Size = new System.Drawing.Size(105, 23);
            this.bntMoveCW.Text = "5º CW";
            this.bntMoveCW.Click += new System.EventHandler(this.bntMoveCW_Click);
            // 
            // bntMoveCCW
            // 
            this.bntMoveCCW.Location = new System.Drawing.Point(122, 153);
            this.bntMoveCCW.Name = "bntMoveCCW";
            this.bntMoveCCW.Size = new System.Drawing.Size(105, 23);
            this.bntMoveCCW.Text = "5º CCW";
            this.bntMoveCCW.Click += new System.EventHandler(this.bntMoveCCW_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(12, 182);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(105, 23);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(122, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCalibrateShutter
            // 
            this.btnCalibrateShutter.Location = new System.Drawing.Point(12, 211);
            this.btnCalibrateShutter.Name = "btnCalibrateShutter";
            this.btnCalibrateShutter.Size = new System.Drawing.Size(105, 23);
            this.btnCalibrateShutter.Text = "Calibrate shutter";
            this.btnCalibrateShutter.Click += new System.EventHandler(this.btnCalibrateShutter_Click);
            // 
            // bntCalibrateRotation
            // 
            this.bntCalibrateRotation.Location = new System.Drawing.Point(122, 211);
            this.bntCalibrateRotation.Name = "bntCalibrateRotation";
            this.bntCalibrateRotation.Size = new System.Drawing.Size(105, 23);
            this.bntCalibrateRotation.Text = "Calibrate rotation";
            this.bntCalibrateRotation.Click += new System.EventHandler(this.bntCalibrateRotation_Click);
            // 
            // btnMeasureHome
            // 
            this.btnMeasureHome.Location = new System.Drawing.Point(12, 240);
            this.btnMeasureHome.Name = "btnMeasureHome";
            this.btnMeasureHome.Size = new System.Drawing.Size(105, 23);
            this.btnMeasureHome.Text = "Measure home";
            this.btnMeasureHome.Click += new System.EventHandler(this.btnMeasureHome_Click);
            // 
            // btnFindHome
            // 
            this.btnFindHome.Location = new System.Drawing.Point(122, 240);
            this.btnFindHome.Name = "btnFindHome";
            this.btnFindHome.Size = new System.Drawing.Size(105, 23);
            this.btnFindHome.Text = "Find home";
            this.btnFindHome.Click += new System.EventHandler(this.btnFindHome_Click);
            // 
            // btnStopAll
            // 
            this.btnStopAll.Location = new System.Drawing.Point(12, 269);
            this.btnStopAll.Name = "btnStopAll";
            this.btnStopAll.Size = new System.Drawing.Size(105, 23);
            this.btnStopAll.Text = "Stop all";
            this.btnStopAll.Click += new System.EventHandler(this.btnStopAll_Click);
            // 
            // textCommand
            // 
            this.textCommand.Location = new System.Drawing.Point(12, 300);
            this.textCommand.Name = "textCommand";
            this.textCommand.Size = new System.Drawing.Size(140, 20);
            this.textCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textCommand_KeyDown);
            // 
            // cmdSendCommand
            // 
            this.cmdSendCommand.Location = new System.Drawing.Point(157, 299);
            this.cmdSendCommand.Name = "cmdSendCommand";
            this.cmdSendCommand.Size = new System.Drawing.Size(70, 23);
            this.cmdSendCommand.Text = "Send";
            this.cmdSendCommand.Click += new System.EventHandler(this.cmdSendCommand_Click);
            // 
            // textLog
            // 
            this.textLog.Location = new System.Drawing.Point(12, 328);
            this.textLog.Name = "textLog";
            this.textLog.Size = new System.Drawing.Size(215, 60);
            this.textLog.Multiline = true;
            // 
            // chkSTAAct
            // 
            this.chkSTAAct.Location = new System.Drawing.Point(10, 10);
            this.chkSTAAct.Name = "chkSTAAct";
            this.chkSTAAct.Size = new System.Drawing.Size(150, 20);
            this.chkSTAAct.Text = "Station active";
            this.chkSTAAct.CheckedChanged += new System.EventHandler(this.chkSTAAct_CheckedChanged);
            // 
            // lblTxBSSID
            // 
            this.lblTxBSSID.Location = new System.Drawing.Point(10, 39);
            this.lblTxBSSID.Name = "lblTxBSSID";
            this.lblTxBSSID.Size = new System.Drawing.Size(95, 20);
            this.lblTxBSSID.Text = "SSID";
            // 
            // txBSSID
            // 
            this.txBSSID.Location = new System.Drawing.Point(110, 37);
            this.txBSSID.Name = "txBSSID";
            this.txBSSID.Size = new System.Drawing.Size(100, 20);
            // 
            // lblTxBPass
            // 
            this.lblTxBPass.Location = new System.Drawing.Point(10, 66);
            this.lblTxBPass.Name = "lblTxBPass";
            this.lblTxBPass.Size = new System.Drawing.Size(95, 20);
            this.lblTxBPass.Text = "Password";
            // 
            // txBPass
            // 
            this.txBPass.Location = new System.Drawing.Point(110, 64);
            this.txBPass.Name = "txBPass";
            this.txBPass.Size = new System.Drawing.Size(100, 20);
            this.txBPass.UseSystemPasswordChar = true;
            // 
            // rdDHCP
            // 
            this.rdDHCP.Location = new System.Drawing.Point(10, 91);
            this.rdDHCP.Name = "rdDHCP";
            this.rdDHCP.Size = new System.Drawing.Size(90, 20);
            this.rdDHCP.Text = "DHCP";
            this.rdDHCP.CheckedChanged += new System.EventHandler(this.rdDHCP_CheckedChanged);
            // 
            // rdStaticIP
            // 
            this.rdStaticIP.Location = new System.Drawing.Point(110, 91);
            this.rdStaticIP.Name = "rdStaticIP";
            this.rdStaticIP.Size = new System.Drawing.Size(90, 20);
            this.rdStaticIP.Text = "Static IP";
            this.rdStaticIP.CheckedChanged += new System.EventHandler(this.rdStaticIP_CheckedChanged);
            // 
            // lblTxBIP
            // 
            this.lblTxBIP.Location = new System.Drawing.Point(10, 120);
            this.lblTxBIP.Name = "lblTxBIP";
            this.lblTxBIP.Size = new System.Drawing.Size(95, 20);
            this.lblTxBIP.Text = "IP address";
            // 
            // txBIP
            // 
            this.txBIP.Location = new System.Drawing.Point(110, 118);
            this.txBIP.Name = "txBIP";
            this.txBIP.Size = new System.Drawing.Size(100, 20);
            this.txBIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBIP_KeyPress);
            // 
            // lblTxBNetmask
            // 
            this.lblTxBNetmask.Location = new System.Drawing.Point(10, 147);
            this.lblTxBNetmask.Name = "lblTxBNetmask";
            this.lblTxBNetmask.Size = new System.Drawing.Size(95, 20);
            this.lblTxBNetmask.Text = "Netmask";
            // 
            // txBNetmask
            // 
            this.txBNetmask.Location = new System.Drawing.Point(110, 145);
            this.txBNetmask.Name = "txBNetmask";
            this.txBNetmask.Size = new System.Drawing.Size(100, 20);
            this.txBNetmask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBNetmask_KeyPress);
            // 
            // lblTxBGateway
            // 
            this.lblTxBGateway.Location = new System.Drawing.Point(10, 174);
            this.lblTxBGateway.Name = "lblTxBGateway";
            this.lblTxBGateway.Size = new System.Drawing.Size(95, 20);
            this.lblTxBGateway.Text = "Gateway";
            // 
            // txBGateway
            // 
            this.txBGateway.Location = new System.Drawing.Point(110, 172);
            this.txBGateway.Name = "txBGateway";
            this.txBGateway.Size = new System.Drawing.Size(100, 20);
            this.txBGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBGateway_KeyPress);
            // 
            // lblTxBPort
            // 
            this.lblTxBPort.Location = new System.Drawing.Point(10, 201);
            this.lblTxBPort.Name = "lblTxBPort";
            this.lblTxBPort.Size = new System.Drawing.Size(95, 20);
            this.lblTxBPort.Text = "UDP port";
            // 
            // txBPort
            // 
            this.txBPort.Location = new System.Drawing.Point(110, 199);
            this.txBPort.Name = "txBPort";
            this.txBPort.Size = new System.Drawing.Size(100, 20);
            this.txBPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txBPort_KeyPress);
            // 
            // cmdGetSTAConfig
            // 
            this.cmdGetSTAConfig.Location = new System.Drawing.Point(10, 226);
            this.cmdGetSTAConfig.Name = "cmdGetSTAConfig";
            this.cmdGetSTAConfig.Size = new System.Drawing.Size(100, 23);
            this.cmdGetSTAConfig.Text = "Get";
            this.cmdGetSTAConfig.Click += new System.EventHandler(this.cmdGetSTAConfig_Click);
            // 
            // ApplySTAConfig
            // 
            this.ApplySTAConfig.Location = new System.Drawing.Point(120, 226);
            this.ApplySTAConfig.Name = "ApplySTAConfig";
            this.ApplySTAConfig.Size = new System.Drawing.Size(100, 23);
            this.ApplySTAConfig.Text = "Apply";
            this.ApplySTAConfig.Click += new System.EventHandler(this.ApplySTAConfig_Click);
            // 
            // chkAPActive
            // 
            this.chkAPActive.Location = new System.Drawing.Point(10, 10);
            this.chkAPActive.Name = "chkAPActive";
            this.chkAPActive.Size = new System.Drawing.Size(150, 20);
            this.chkAPActive.Text = "Access point active";
            this.chkAPActive.CheckedChanged += new System.EventHandler(this.chkAPActive_CheckedChanged);
            // 
            // lblTxtAPSSID
            // 
            this.lblTxtAPSSID.Location = new System.Drawing.Point(10, 39);
            this.lblTxtAPSSID.Name = "lblTxtAPSSID";
            this.lblTxtAPSSID.Size = new System.Drawing.Size(95, 20);
            this.lblTxtAPSSID.Text = "SSID";
            // 
            // txtAPSSID
            // 
            this.txtAPSSID.Location = new System.Drawing.Point(110, 37);
            this.txtAPSSID.Name = "txtAPSSID";
            this.txtAPSSID.Size = new System.Drawing.Size(100, 20);
            // 
            // cmdGetAPConfig
            // 
            this.cmdGetAPConfig.Location = new System.Drawing.Point(10, 70);
            this.cmdGetAPConfig.Name = "cmdGetAPConfig";
            this.cmdGetAPConfig.Size = new System.Drawing.Size(100, 23);
            this.cmdGetAPConfig.Text = "Get";
            this.cmdGetAPConfig.Click += new System.EventHandler(this.cmdGetAPConfig_Click);
            // 
            // ApplyAPConfig
            // 
            this.ApplyAPConfig.Location = new System.Drawing.Point(120, 70);
            this.ApplyAPConfig.Name = "ApplyAPConfig";
            this.ApplyAPConfig.Size = new System.Drawing.Size(100, 23);
            this.ApplyAPConfig.Text = "Apply";
            this.ApplyAPConfig.Click += new System.EventHandler(this.ApplyAPConfig_Click);
            // 
            // lblTxShutterBIP
            // 
            this.lblTxShutterBIP.Location = new System.Drawing.Point(10, 12);
            this.lblTxShutterBIP.Name = "lblTxShutterBIP";
            this.lblTxShutterBIP.Size = new System.Drawing.Size(95, 20);
            this.lblTxShutterBIP.Text = "Shutter IP";
            // 
            // txShutterBIP
            // 
            this.txShutterBIP.Location = new System.Drawing.Point(110, 10);
            this.txShutterBIP.Name = "txShutterBIP";
            this.txShutterBIP.Size = new System.Drawing.Size(100, 20);
            this.txShutterBIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txShutterBIP_KeyPress);
            // 
            // lblTxShutterBPort
            // 
            this.lblTxShutterBPort.Location = new System.Drawing.Point(10, 39);
            this.lblTxShutterBPort.Name = "lblTxShutterBPort";
            this.lblTxShutterBPort.Size = new System.Drawing.Size(95, 20);
            this.lblTxShutterBPort.Text = "Shutter port";
            // 
            // txShutterBPort
            // 
            this.txShutterBPort.Location = new System.Drawing.Point(110, 37);
            this.txShutterBPort.Name = "txShutterBPort";
            this.txShutterBPort.Size = new System.Drawing.Size(100, 20);
            this.txShutterBPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txShutterBPort_KeyPress);
            // 
            // cmdGetShutterConfig
            // 
            this.cmdGetShutterConfig.Location = new System.Drawing.Point(10, 70);
            this.cmdGetShutterConfig.Name = "cmdGetShutterConfig";
            this.cmdGetShutterConfig.Size = new System.Drawing.Size(100, 23);
            this.cmdGetShutterConfig.Text = "Get";
            this.cmdGetShutterConfig.Click += new System.EventHandler(this.cmdGetShutterConfig_Click);
            // 
            // cmdApplyShutterConfig
            // 
            this.cmdApplyShutterConfig.Location = new System.Drawing.Point(120, 70);
            this.cmdApplyShutterConfig.Name = "cmdApplyShutterConfig";
            this.cmdApplyShutterConfig.Size = new System.Drawing.Size(100, 23);
            this.cmdApplyShutterConfig.Text = "Apply";
            this.cmdApplyShutterConfig.Click += new System.EventHandler(this.cmdApplyShutterConfig_Click);
            // 
            // lblTxtStepsPerDegree
            // 
            this.lblTxtStepsPerDegree.Location = new System.Drawing.Point(10, 12);
            this.lblTxtStepsPerDegree.Name = "lblTxtStepsPerDegree";
            this.lblTxtStepsPerDegree.Size = new System.Drawing.Size(95, 20);
            this.lblTxtStepsPerDegree.Text = "Steps/degree";
            // 
            // txtStepsPerDegree
            // 
            this.txtStepsPerDegree.Location = new System.Drawing.Point(110, 10);
            this.txtStepsPerDegree.Name = "txtStepsPerDegree";
            this.txtStepsPerDegree.Size = new System.Drawing.Size(100, 20);
            this.txtStepsPerDegree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStepsPerDegree_KeyPress);
            // 
            // lblTxtAccelerationRot
            // 
            this.lblTxtAccelerationRot.Location = new System.Drawing.Point(10, 39);
            this.lblTxtAccelerationRot.Name = "lblTxtAccelerationRot";
            this.lblTxtAccelerationRot.Size = new System.Drawing.Size(95, 20);
            this.lblTxtAccelerationRot.Text = "Acceleration";
            // 
            // txtAccelerationRot
            // 
            this.txtAccelerationRot.Location = new System.Drawing.Point(110, 37);
            this.txtAccelerationRot.Name = "txtAccelerationRot";
            this.txtAccelerationRot.Size = new System.Drawing.Size(100, 20);
            this.txtAccelerationRot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccelerationRot_KeyPress);
            // 
            // lblTxtMaxSpeedRot
            // 
            this.lblTxtMaxSpeedRot.Location = new System.Drawing.Point(10, 66);
            this.lblTxtMaxSpeedRot.Name = "lblTxtMaxSpeedRot";
            this.lblTxtMaxSpeedRot.Size = new System.Drawing.Size(95, 20);
            this.lblTxtMaxSpeedRot.Text = "Max speed";
            // 
            // txtMaxSpeedRot
            // 
            this.txtMaxSpeedRot.Location = new System.Drawing.Point(110, 64);
            this.txtMaxSpeedRot.Name = "txtMaxSpeedRot";
            this.txtMaxSpeedRot.Size = new System.Drawing.Size(100, 20);
            this.txtMaxSpeedRot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxSpeedRot_KeyPress);
            // 
            // lblTxtMinSpeedRot
            // 
            this.lblTxtMinSpeedRot.Location = new System.Drawing.Point(10, 93);
            this.lblTxtMinSpeedRot.Name = "lblTxtMinSpeedRot";
            this.lblTxtMinSpeedRot.Size = new System.Drawing.Size(95, 20);
            this.lblTxtMinSpeedRot.Text = "Min speed";
            // 
            // txtMinSpeedRot
            // 
            this.txtMinSpeedRot.Location = new System.Drawing.Point(110, 91);
            this.txtMinSpeedRot.Name = "txtMinSpeedRot";
            this.txtMinSpeedRot.Size = new System.Drawing.Size(100, 20);
            this.txtMinSpeedRot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinSpeedRot_KeyPress);
            // 
            // lblTxtHomeSensorPos
            // 
            this.lblTxtHomeSensorPos.Location = new System.Drawing.Point(10, 120);
            this.lblTxtHomeSensorPos.Name = "lblTxtHomeSensorPos";
            this.lblTxtHomeSensorPos.Size = new System.Drawing.Size(95, 20);
            this.lblTxtHomeSensorPos.Text = "Home position";
            // 
            // txtHomeSensorPos
            // 
            this.txtHomeSensorPos.Location = new System.Drawing.Point(110, 118);
            this.txtHomeSensorPos.Name = "txtHomeSensorPos";
            this.txtHomeSensorPos.Size = new System.Drawing.Size(100, 20);
            this.txtHomeSensorPos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSensorPos_KeyPress);
            // 
            // lblTxtHomeSensorSize
            // 
            this.lblTxtHomeSensorSize.Location = new System.Drawing.Point(10, 147);
            this.lblTxtHomeSensorSize.Name = "lblTxtHomeSensorSize";
            this.lblTxtHomeSensorSize.Size = new System.Drawing.Size(95, 20);
            this.lblTxtHomeSensorSize.Text = "Home size (deg)";
            // 
            // txtHomeSensorSize
            // 
            this.txtHomeSensorSize.Location = new System.Drawing.Point(110, 145);
            this.txtHomeSensorSize.Name = "txtHomeSensorSize";
            this.txtHomeSensorSize.Size = new System.Drawing.Size(100, 20);
            this.txtHomeSensorSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSensorSize_KeyPress);
            // 
            // cmdReloadMotorRot
            // 
            this.cmdReloadMotorRot.Location = new System.Drawing.Point(10, 172);
            this.cmdReloadMotorRot.Name = "cmdReloadMotorRot";
            this.cmdReloadMotorRot.Size = new System.Drawing.Size(100, 23);
            this.cmdReloadMotorRot.Text = "Reload";
            this.cmdReloadMotorRot.Click += new System.EventHandler(this.cmdReloadMotorRot_Click);
            // 
            // cmdApplyMotorRot
            // 
            this.cmdApplyMotorRot.Location = new System.Drawing.Point(120, 172);
            this.cmdApplyMotorRot.Name = "cmdApplyMotorRot";
            this.cmdApplyMotorRot.Size = new System.Drawing.Size(100, 23);
            this.cmdApplyMotorRot.Text = "Apply";
            this.cmdApplyMotorRot.Click += new System.EventHandler(this.cmdApplyMotorRot_Click);
            // 
            // lblTxtAccelerationShut
            // 
            this.lblTxtAccelerationShut.Location = new System.Drawing.Point(10, 12);
            this.lblTxtAccelerationShut.Name = "lblTxtAccelerationShut";
            this.lblTxtAccelerationShut.Size = new System.Drawing.Size(95, 20);
            this.lblTxtAccelerationShut.Text = "Acceleration";
            // 
            // txtAccelerationShut
            // 
            this.txtAccelerationShut.Location = new System.Drawing.Point(110, 10);
            this.txtAccelerationShut.Name = "txtAccelerationShut";
            this.txtAccelerationShut.Size = new System.Drawing.Size(100, 20);
            this.txtAccelerationShut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccelerationShut_KeyPress);
            // 
            // lblTxtMaxSpeedShut
            // 
            this.lblTxtMaxSpeedShut.Location = new System.Drawing.Point(10, 39);
            this.lblTxtMaxSpeedShut.Name = "lblTxtMaxSpeedShut";
            this.lblTxtMaxSpeedShut.Size = new System.Drawing.Size(95, 20);
            this.lblTxtMaxSpeedShut.Text = "Max speed";
            // 
            // txtMaxSpeedShut
            // 
            this.txtMaxSpeedShut.Location = new System.Drawing.Point(110, 37);
            this.txtMaxSpeedShut.Name = "txtMaxSpeedShut";
            this.txtMaxSpeedShut.Size = new System.Drawing.Size(100, 20);
            this.txtMaxSpeedShut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxSpeedShut_KeyPress);
            // 
            // lblTxtMinSpeedShut
            // 
            this.lblTxtMinSpeedShut.Location = new System.Drawing.Point(10, 66);
            this.lblTxtMinSpeedShut.Name = "lblTxtMinSpeedShut";
            this.lblTxtMinSpeedShut.Size = new System.Drawing.Size(95, 20);
            this.lblTxtMinSpeedShut.Text = "Min speed";
            // 
            // txtMinSpeedShut
            // 
            this.txtMinSpeedShut.Location = new System.Drawing.Point(110, 64);
            this.txtMinSpeedShut.Name = "txtMinSpeedShut";
            this.txtMinSpeedShut.Size = new System.Drawing.Size(100, 20);
            this.txtMinSpeedShut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinSpeedShut_KeyPress);
            // 
            // lblTxtVoltageLimit
            // 
            this.lblTxtVoltageLimit.Location = new System.Drawing.Point(10, 93);
            this.lblTxtVoltageLimit.Name = "lblTxtVoltageLimit";
            this.lblTxtVoltageLimit.Size = new System.Drawing.Size(95, 20);
            this.lblTxtVoltageLimit.Text = "Voltage limit";
            // 
            // txtVoltageLimit
            // 
            this.txtVoltageLimit.Location = new System.Drawing.Point(110, 91);
            this.txtVoltageLimit.Name = "txtVoltageLimit";
            this.txtVoltageLimit.Size = new System.Drawing.Size(100, 20);
            this.txtVoltageLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVoltageLimit_KeyPress);
            // 
            // cmdReloadMotorShutter
            // 
            this.cmdReloadMotorShutter.Location = new System.Drawing.Point(10, 118);
            this.cmdReloadMotorShutter.Name = "cmdReloadMotorShutter";
            this.cmdReloadMotorShutter.Size = new System.Drawing.Size(100, 23);
            this.cmdReloadMotorShutter.Text = "Reload";
            this.cmdReloadMotorShutter.Click += new System.EventHandler(this.cmdReloadMotorShutter_Click);
            // 
            // cmdApplyMotorShutter
            // 
            this.cmdApplyMotorShutter.Location = new System.Drawing.Point(120, 118);
            this.cmdApplyMotorShutter.Name = "cmdApplyMotorShutter";
            this.cmdApplyMotorShutter.Size = new System.Drawing.Size(100, 23);
            this.cmdApplyMotorShutter.Text = "Apply";
            this.cmdApplyMotorShutter.Click += new System.EventHandler(this.cmdApplyMotorShutter_Click);
            // 
            // lblVersionFirmwareTitle
            // 
            this.lblVersionFirmwareTitle.Location = new System.Drawing.Point(10, 12);
            this.lblVersionFirmwareTitle.Name = "lblVersionFirmwareTitle";
            this.lblVersionFirmwareTitle.Size = new System.Drawing.Size(95, 20);
            this.lblVersionFirmwareTitle.Text = "Firmware";
            // 
            // lblVersionFirmware
            // 
            this.lblVersionFirmware.Location = new System.Drawing.Point(110, 12);
            this.lblVersionFirmware.Name = "lblVersionFirmware";
            this.lblVersionFirmware.Size = new System.Drawing.Size(150, 20);
            this.lblVersionFirmware.Text = "";
            // 
            // lblVersionNewFirmwareTitle
            // 
            this.lblVersionNewFirmwareTitle.Location = new System.Drawing.Point(10, 39);
            this.lblVersionNewFirmwareTitle.Name = "lblVersionNewFirmwareTitle";
            this.lblVersionNewFirmwareTitle.Size = new System.Drawing.Size(95, 20);
            this.lblVersionNewFirmwareTitle.Text = "New firmware";
            // 
            // lblVersionNewFirmware
            // 
            this.lblVersionNewFirmware.Location = new System.Drawing.Point(110, 39);
            this.lblVersionNewFirmware.Name = "lblVersionNewFirmware";
            this.lblVersionNewFirmware.Size = new System.Drawing.Size(150, 20);
            this.lblVersionNewFirmware.Text = "";
            // 
            // lblVersionSoftwareTitle
            // 
            this.lblVersionSoftwareTitle.Location = new System.Drawing.Point(10, 66);
            this.lblVersionSoftwareTitle.Name = "lblVersionSoftwareTitle";
            this.lblVersionSoftwareTitle.Size = new System.Drawing.Size(95, 20);
            this.lblVersionSoftwareTitle.Text = "Program";
            // 
            // lblVersionSoftware
            // 
            this.lblVersionSoftware.Location = new System.Drawing.Point(110, 66);
            this.lblVersionSoftware.Name = "lblVersionSoftware";
            this.lblVersionSoftware.Size = new System.Drawing.Size(150, 20);
            this.lblVersionSoftware.Text = "";
            // 
            // cmdUpgrade
            // 
            this.cmdUpgrade.Location = new System.Drawing.Point(10, 95);
            this.cmdUpgrade.Name = "cmdUpgrade";
            this.cmdUpgrade.Size = new System.Drawing.Size(100, 23);
            this.cmdUpgrade.Text = "Update";
            this.cmdUpgrade.Click += new System.EventHandler(this.cmdUpgrade_Click);
            // 
            // cmdUpgradeAlt
            // 
            this.cmdUpgradeAlt.Location = new System.Drawing.Point(120, 95);
            this.cmdUpgradeAlt.Name = "cmdUpgradeAlt";
            this.cmdUpgradeAlt.Size = new System.Drawing.Size(100, 23);
            this.cmdUpgradeAlt.Text = "Alt. update";
            this.cmdUpgradeAlt.Click += new System.EventHandler(this.cmdUpgradeAlt_Click);
            // 
            // pBarUpdate
            // 
            this.pBarUpdate.Location = new System.Drawing.Point(10, 130);
            this.pBarUpdate.Name = "pBarUpdate";
            this.pBarUpdate.Size = new System.Drawing.Size(300, 20);
            this.pBarUpdate.Visible = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageConfigure);
            this.tabControl.Controls.Add(this.tabPageConfigureAP);
            this.tabControl.Controls.Add(this.tabPageConfigureROT);
            this.tabControl.Controls.Add(this.tabPageMotorDetailsRot);
            this.tabControl.Controls.Add(this.tabPageMotorDetailsShutter);
            this.tabControl.Controls.Add(this.tabPageFirmware);
            this.tabControl.Location = new System.Drawing.Point(240, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(520, 290);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabPageConfigure
            // 
            this.tabPageConfigure.Controls.Add(this.chkSTAAct);
            this.tabPageConfigure.Controls.Add(this.lblTxBSSID);
            this.tabPageConfigure.Controls.Add(this.txBSSID);
            this.tabPageConfigure.Controls.Add(this.lblTxBPass);
            this.tabPageConfigure.Controls.Add(this.txBPass);
            this.tabPageConfigure.Controls.Add(this.rdDHCP);
            this.tabPageConfigure.Controls.Add(this.rdStaticIP);
            this.tabPageConfigure.Controls.Add(this.lblTxBIP);
            this.tabPageConfigure.Controls.Add(this.txBIP);
            this.tabPageConfigure.Controls.Add(this.lblTxBNetmask);
            this.tabPageConfigure.Controls.Add(this.txBNetmask);
            this.tabPageConfigure.Controls.Add(this.lblTxBGateway);
            this.tabPageConfigure.Controls.Add(this.txBGateway);
            this.tabPageConfigure.Controls.Add(this.lblTxBPort);
            this.tabPageConfigure.Controls.Add(this.txBPort);
            this.tabPageConfigure.Controls.Add(this.cmdGetSTAConfig);
            this.tabPageConfigure.Controls.Add(this.ApplySTAConfig);
            this.tabPageConfigure.Name = "tabPageConfigure";
            this.tabPageConfigure.Text = "Wi-Fi station";
            // 
            // tabPageConfigureAP
            // 
            this.tabPageConfigureAP.Controls.Add(this.chkAPActive);
            this.tabPageConfigureAP.Controls.Add(this.lblTxtAPSSID);
            this.tabPageConfigureAP.Controls.Add(this.txtAPSSID);
            this.tabPageConfigureAP.Controls.Add(this.cmdGetAPConfig);
            this.tabPageConfigureAP.Controls.Add(this.ApplyAPConfig);
            this.tabPageConfigureAP.Name = "tabPageConfigureAP";
            this.tabPageConfigureAP.Text = "Access point";
            // 
            // tabPageConfigureROT
            // 
            this.tabPageConfigureROT.Controls.Add(this.lblTxShutterBIP);
            this.tabPageConfigureROT.Controls.Add(this.txShutterBIP);
            this.tabPageConfigureROT.Controls.Add(this.lblTxShutterBPort);
            this.tabPageConfigureROT.Controls.Add(this.txShutterBPort);
            this.tabPageConfigureROT.Controls.Add(this.cmdGetShutterConfig);
            this.tabPageConfigureROT.Controls.Add(this.cmdApplyShutterConfig);
            this.tabPageConfigureROT.Name = "tabPageConfigureROT";
            this.tabPageConfigureROT.Text = "Shutter link";
            // 
            // tabPageMotorDetailsRot
            // 
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtStepsPerDegree);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtStepsPerDegree);
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtAccelerationRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtAccelerationRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtMaxSpeedRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtMaxSpeedRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtMinSpeedRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtMinSpeedRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtHomeSensorPos);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtHomeSensorPos);
            this.tabPageMotorDetailsRot.Controls.Add(this.lblTxtHomeSensorSize);
            this.tabPageMotorDetailsRot.Controls.Add(this.txtHomeSensorSize);
            this.tabPageMotorDetailsRot.Controls.Add(this.cmdReloadMotorRot);
            this.tabPageMotorDetailsRot.Controls.Add(this.cmdApplyMotorRot);
            this.tabPageMotorDetailsRot.Name = "tabPageMotorDetailsRot";
            this.tabPageMotorDetailsRot.Text = "Rotator motor";
            // 
            // tabPageMotorDetailsShutter
            // 
            this.tabPageMotorDetailsShutter.Controls.Add(this.lblTxtAccelerationShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.txtAccelerationShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.lblTxtMaxSpeedShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.txtMaxSpeedShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.lblTxtMinSpeedShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.txtMinSpeedShut);
            this.tabPageMotorDetailsShutter.Controls.Add(this.lblTxtVoltageLimit);
            this.tabPageMotorDetailsShutter.Controls.Add(this.txtVoltageLimit);
            this.tabPageMotorDetailsShutter.Controls.Add(this.cmdReloadMotorShutter);
            this.tabPageMotorDetailsShutter.Controls.Add(this.cmdApplyMotorShutter);
            this.tabPageMotorDetailsShutter.Name = "tabPageMotorDetailsShutter";
            this.tabPageMotorDetailsShutter.Text = "Shutter motor";
            // 
            // tabPageFirmware
            // 
            this.tabPageFirmware.Controls.Add(this.lblVersionFirmwareTitle);
            this.tabPageFirmware.Controls.Add(this.lblVersionFirmware);
            this.tabPageFirmware.Controls.Add(this.lblVersionNewFirmwareTitle);
            this.tabPageFirmware.Controls.Add(this.lblVersionNewFirmware);
            this.tabPageFirmware.Controls.Add(this.lblVersionSoftwareTitle);
            this.tabPageFirmware.Controls.Add(this.lblVersionSoftware);
            this.tabPageFirmware.Controls.Add(this.cmdUpgrade);
            this.tabPageFirmware.Controls.Add(this.cmdUpgradeAlt);
            this.tabPageFirmware.Controls.Add(this.pBarUpdate);
            this.tabPageFirmware.Name = "tabPageFirmware";
            this.tabPageFirmware.Text = "Firmware";
            // 
            // timerStatus
            // 
            this.timerStatus.Enabled = true;
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // timerProgressBar
            // 
            this.timerProgressBar.Interval = 1000;
            this.timerProgressBar.Tick += new System.EventHandler(this.timerProgressBar_Tick);
            // 
            // CaterpillarTestConf
            // 
            this.ClientSize = new System.Drawing.Size(772, 400);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.lblDomeStatus);
            this.Controls.Add(this.lblShutterStatus);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.bntPark);
            this.Controls.Add(this.bntSetPark);
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.bntMoveCW);
            this.Controls.Add(this.bntMoveCCW);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCalibrateShutter);
            this.Controls.Add(this.bntCalibrateRotation);
            this.Controls.Add(this.btnMeasureHome);
            this.Controls.Add(this.btnFindHome);
            this.Controls.Add(this.btnStopAll);
            this.Controls.Add(this.textCommand);
            this.Controls.Add(this.cmdSendCommand);
            this.Controls.Add(this.textLog);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CaterpillarTestConf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Caterpillar advanced configuration";
            this.Shown += new System.EventHandler(this.CaterpillarTestConf_Shown);
            this.tabPageConfigure.ResumeLayout(false);
            this.tabPageConfigure.PerformLayout();
            this.tabPageConfigureAP.ResumeLayout(false);
            this.tabPageConfigureAP.PerformLayout();
            this.tabPageConfigureROT.ResumeLayout(false);
            this.tabPageConfigureROT.PerformLayout();
            this.tabPageMotorDetailsRot.ResumeLayout(false);
            this.tabPageMotorDetailsRot.PerformLayout();
            this.tabPageMotorDetailsShutter.ResumeLayout(false);
            this.tabPageMotorDetailsShutter.PerformLayout();
            this.tabPageFirmware.ResumeLayout(false);
            this.tabPageFirmware.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblDomeStatus;
        private System.Windows.Forms.Label lblShutterStatus;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button bntPark;
        private System.Windows.Forms.Button bntSetPark;
        private System.Windows.Forms.Button btnRotate;
        private System.Windows.Forms.Button bntMoveCW;
        private System.Windows.Forms.Button bntMoveCCW;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCalibrateShutter;
        private System.Windows.Forms.Button bntCalibrateRotation;
        private System.Windows.Forms.Button btnMeasureHome;
        private System.Windows.Forms.Button btnFindHome;
        private System.Windows.Forms.Button btnStopAll;
        private System.Windows.Forms.TextBox textCommand;
        private System.Windows.Forms.Button cmdSendCommand;
        private System.Windows.Forms.TextBox textLog;
        private System.Windows.Forms.CheckBox chkSTAAct;
        private System.Windows.Forms.Label lblTxBSSID;
        private System.Windows.Forms.TextBox txBSSID;
        private System.Windows.Forms.Label lblTxBPass;
        private System.Windows.Forms.TextBox txBPass;
        private System.Windows.Forms.RadioButton rdDHCP;
        private System.Windows.Forms.RadioButton rdStaticIP;
        private System.Windows.Forms.Label lblTxBIP;
        private System.Windows.Forms.TextBox txBIP;
        private System.Windows.Forms.Label lblTxBNetmask;
        private System.Windows.Forms.TextBox txBNetmask;
        private System.Windows.Forms.Label lblTxBGateway;
        private System.Windows.Forms.TextBox txBGateway;
        private System.Windows.Forms.Label lblTxBPort;
        private System.Windows.Forms.TextBox txBPort;
        private System.Windows.Forms.Button cmdGetSTAConfig;
        private System.Windows.Forms.Button ApplySTAConfig;
        private System.Windows.Forms.CheckBox chkAPActive;
        private System.Windows.Forms.Label lblTxtAPSSID;
        private System.Windows.Forms.TextBox txtAPSSID;
        private System.Windows.Forms.Button cmdGetAPConfig;
        private System.Windows.Forms.Button ApplyAPConfig;
        private System.Windows.Forms.Label lblTxShutterBIP;
        private System.Windows.Forms.TextBox txShutterBIP;
        private System.Windows.Forms.Label lblTxShutterBPort;
        private System.Windows.Forms.TextBox txShutterBPort;
        private System.Windows.Forms.Button cmdGetShutterConfig;
        private System.Windows.Forms.Button cmdApplyShutterConfig;
        private System.Windows.Forms.Label lblTxtStepsPerDegree;
        private System.Windows.Forms.TextBox txtStepsPerDegree;
        private System.Windows.Forms.Label lblTxtAccelerationRot;
        private System.Windows.Forms.TextBox txtAccelerationRot;
        private System.Windows.Forms.Label lblTxtMaxSpeedRot;
        private System.Windows.Forms.TextBox txtMaxSpeedRot;
        private System.Windows.Forms.Label lblTxtMinSpeedRot;
        private System.Windows.Forms.TextBox txtMinSpeedRot;
        private System.Windows.Forms.Label lblTxtHomeSensorPos;
        private System.Windows.Forms.TextBox txtHomeSensorPos;
        private System.Windows.Forms.Label lblTxtHomeSensorSize;
        private System.Windows.Forms.TextBox txtHomeSensorSize;
        private System.Windows.Forms.Button cmdReloadMotorRot;
        private System.Windows.Forms.Button cmdApplyMotorRot;
        private System.Windows.Forms.Label lblTxtAccelerationShut;
        private System.Windows.Forms.TextBox txtAccelerationShut;
        private System.Windows.Forms.Label lblTxtMaxSpeedShut;
        private System.Windows.Forms.TextBox txtMaxSpeedShut;
        private System.Windows.Forms.Label lblTxtMinSpeedShut;
        private System.Windows.Forms.TextBox txtMinSpeedShut;
        private System.Windows.Forms.Label lblTxtVoltageLimit;
        private System.Windows.Forms.TextBox txtVoltageLimit;
        private System.Windows.Forms.Button cmdReloadMotorShutter;
        private System.Windows.Forms.Button cmdApplyMotorShutter;
        private System.Windows.Forms.Label lblVersionFirmwareTitle;
        private System.Windows.Forms.Label lblVersionFirmware;
        private System.Windows.Forms.Label lblVersionNewFirmwareTitle;
        private System.Windows.Forms.Label lblVersionNewFirmware;
        private System.Windows.Forms.Label lblVersionSoftwareTitle;
        private System.Windows.Forms.Label lblVersionSoftware;
        private System.Windows.Forms.Button cmdUpgrade;
        private System.Windows.Forms.Button cmdUpgradeAlt;
        private System.Windows.Forms.ProgressBar pBarUpdate;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageConfigure;
        private System.Windows.Forms.TabPage tabPageConfigureAP;
        private System.Windows.Forms.TabPage tabPageConfigureROT;
        private System.Windows.Forms.TabPage tabPageMotorDetailsRot;
        private System.Windows.Forms.TabPage tabPageMotorDetailsShutter;
        private System.Windows.Forms.TabPage tabPageFirmware;
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.Timer timerProgressBar;
    }
}
