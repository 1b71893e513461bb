/*
 * Drives the Caterpillar setup dialog: it picks a serial or network link, stores that choice in
 * Dome's static settings, and can read, edit, apply and save the controller's rotator, shutter and
 * safety settings. "Configuration" validates the link, reads the board type and current values
 * into the controls and a backup copy, then enlarges the window to show the edit panels. Edits
 * mark the dialog as having unapplied changes; "Apply values" sends them and asks the controller
 * to keep them, while "Reload last config" restores the backup. Each exchange with the controller
 * opens a short-lived Dome, sets internalConnected, sends commands and disposes it. Other buttons
 * start calibrations, a firmware update or a factory reset.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Reflection;
using ASCOM.Utilities;

namespace ASCOM.Caterpillar
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class SetupDialogForm : Form
	{
		/// <summary>
		/// Trace logger handed in by the driver; the trace checkbox reads its Enabled flag and OK
		/// writes it back.
		/// </summary>
		private ASCOM.Utilities.TraceLogger tl;
		/// <summary>
		/// Window size right after construction, before Configuration enlarges it;
		/// HideConfiguration restores it.
		/// </summary>
		private Size smallSize;
		/// <summary>
		/// Values read from the controller by LoadValues, kept so RecBackup can put them back in
		/// the controls.
		/// </summary>
		private struct configVals
		{
			public decimal shutterminbatvoltage;
			public decimal fullrotationsecs;
			public bool shutterup;
			public decimal park;
			public decimal home;
			public bool shutterenabled;
			public int shutterOpenTime;
			public int shutterCloseTime;
            public bool ignoreWeatherSafety;
		}
		private configVals backupVals;
		/// <summary>
		/// Board type found by the last LoadValues; it decides which panels show and which commands
		/// ApplyValues sends.
		/// </summary>
		private Dome.boardModes boardMode = Dome.boardModes.BOARD_NONE;

		/// <summary>
		/// True while the controls hold edits that have not been applied; it drives the Apply
		/// button and the discard prompts.
		/// </summary>
		private bool intConfigChanged;
		private bool configApplied;

		public SetupDialogForm(ASCOM.Utilities.TraceLogger tlDriver)
		{
			Version version;
			// InitUI sets checkboxes whose change handlers mark the config as changed, so the flag
			// is cleared only after it.
			InitializeComponent();
			tl = tlDriver;
			InitUI();
			intConfigChanged = false;
			btnApplyValues.Enabled = intConfigChanged;
			configApplied = false;
			smallSize = new Size(Size.Width, Size.Height);
			version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			lblSWVersion.Text =  "ASCOM driver v." + string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", version.Major, version.Minor, version.Build);
			this.Focus();
		}

		private void SetupDialogForm_Shown(object sender, EventArgs e)
		{
			// Set the window to the top of the z-order, then back to normal, this ensures the window is not hidden behind the main ASCOM Chooser window
			TopMost = true;
			BringToFront();
			TopMost = false;

		}

		private bool MakeCommsSettingsActive()
		{
			// Copies the chosen link into Dome's static fields; returns false and keeps the dialog
			// open when the COM port is blank, so callers must stop.
			if (rButCOM.Checked)
			{
				Dome.connType = 1;
				// SelectedItem is null when no port is chosen, which the next test catches.
				Dome.comPort = (string)comboBoxComPort.SelectedItem;
				if((Dome.comPort == null) || (Dome.comPort == ""))
				{
					MessageBox.Show("Please select the COM port.", "Sorry", MessageBoxButtons.OK);
					// As in the IP branch, None keeps the dialog open.
					this.DialogResult = DialogResult.None;
					return false;
				}
			}
			else if (rButIP.Checked)
			{
				Dome.connType = 2;
				if(ValidaIP(txBIP.Text))
				{
					Dome.ip = txBIP.Text;
				}
				else
				{
					MessageBox.Show(this, "Ip not valid (###.###.###.###).", "Please check");
					// The OK button sets DialogResult only once the settings are accepted (Mono
					// closes a modal form as soon as it is set), so None keeps the dialog open.
					this.DialogResult = DialogResult.None;
					return false;
				}
				Dome.puerto = txBPort.Text;
			}
			// Trace is switched only once the link settings were accepted.
			tl.Enabled = chkTrace.Checked;
			return true;
		}

		private void cmdOK_Click(object sender, EventArgs e) // OK button event handler
		{
			if (!MakeCommsSettingsActive())
			{
				return;
			}
			// Unapplied edits need a Yes before the dialog closes with OK; No leaves it open.
			if(intConfigChanged && (MessageBox.Show(this, "There are some Caterpillar settings you never applied.\nAre you sure you want to discard them?", "Please note!", MessageBoxButtons.YesNo) == DialogResult.No))
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void cmdCancel_Click(object sender, EventArgs e) // Cancel button event handler
		{
			// Close when no edit is left unapplied; otherwise ask first.
			if (!intConfigChanged)
			{
				Close();
				return;
			}
			else if(intConfigChanged && (MessageBox.Show(this, "There are some Caterpillar settings you never applied.\nAre you sure you want to discard them?", "Please note!", MessageBoxButtons.YesNo) == DialogResult.Yes))
			{
				Close();
				return;
			}
			this.DialogResult = DialogResult.None;
		}

		private void BrowseToAscom(object sender, EventArgs e) // Click on ASCOM logo event handler
		{
			try
			{
				System.Diagnostics.Process.Start("http://ascom-standards.org/");
			}
			catch (System.ComponentModel.Win32Exception noBrowser)
			{
				// Only the Win32 error with this exact code is shown; any other Win32Exception is
				// dropped silently.
				if (noBrowser.ErrorCode == -2147467259)
					MessageBox.Show(this, noBrowser.Message);
			}
			catch (System.Exception other)
			{
				MessageBox.Show(this, other.Message);
			}
		}

		private void InitUI()
		{
			// Setting the IP and port text fires their TextChanged handlers, which check the IP
			// radio button and set Dome.connType to 2; the stored type is saved here and put back
			// after.
			int aux;

			// Initialisation stuff here
			chkTrace.Checked = tl.Enabled;
			comboBoxComPort.Items.Clear();
			// SelectedItem set in code does not raise SelectionChangeCommitted, so this preset
			// leaves the radio buttons alone.
			comboBoxComPort.Items.AddRange(SerialPort.GetPortNames());
			if (comboBoxComPort.Items.Contains(Dome.comPort))
			{
				comboBoxComPort.SelectedItem = Dome.comPort;
			}
			aux = Dome.connType;
			txBIP.Text = Dome.ip;
			if(txBIP.Text=="")
			{
				txBIP.Text = "Caterpillar";
			}
			txBPort.Text = Dome.puerto.ToString();
			if (txBPort.Text == "")
			{
				txBPort.Text = "10000";
			}
			Dome.connType = aux;
			// Both radio buttons share one group box, so checking COM here unchecks the IP button
			// checked while the text boxes were filled.
			switch (Dome.connType)
			{
				case 1:
				rButCOM.Checked = true;
				break;

				case 2:
				rButIP.Checked = true;
				break;
			}
			chkStatusWin.Checked = Dome.bStatusWin;
			chkStatusAlwaysVisible.Enabled = chkStatusWin.Checked;
			chkStatusAlwaysVisible.Checked = Dome.bStatusAlwaysVisible;
			chkShutterEnable.Checked = Dome.bShutterEnable;

		}

		/// <summary>
		/// Any user choice of a port, or typing in the IP or port box, switches the link type to
		/// match.
		/// </summary>
		private void comboBoxComPort_Changed(object sender, EventArgs e)
		{
			rButCOM.Checked = true;
		}

		private void txBIP_Changed(object sender, EventArgs e)
		{
			rButIP.Checked = true;
		}

		private void txBPort_Changed(object sender, EventArgs e)
		{
			rButIP.Checked = true;
		}

		private void rButCOM_CheckedChanged(object sender, EventArgs e)
		{
			if (rButCOM.Checked)
			{
				Dome.connType = 1;
			}
		}

		private void rButIP_CheckedChanged(object sender, EventArgs e)
		{
			if(rButIP.Checked)
			{
				Dome.connType = 2;
			}
		}

		private void btnLogFolder_Click(object sender, EventArgs e)
		{
			string logFolder;
			logFolder = Helper.LogGetFolder();
			try
			{
				Directory.CreateDirectory(logFolder);
				System.Diagnostics.Process.Start(logFolder);
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Can't open folder '" + logFolder + "'. Please verify it exists and current user can access it", "Sorry", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// The calibrate button follows the flag on any board; the voltage field is usable only on
		/// a rotator board and stays disabled otherwise.
		/// </summary>
		private void EnableShutterUI(bool enable)
		{
			btnAutoCalShutter.Enabled = enable;
			if (boardMode == Dome.boardModes.BOARD_ROTATOR)
			{
				lblShutBatMinVolt.Enabled = enable;
				numVoltage.Enabled = enable;
			}
			else
			{
				lblShutBatMinVolt.Enabled = false;
				numVoltage.Enabled = false;
			}
		}

		/// <summary>
		/// Reads firmware version, board type and settings into the controls and the backup copy;
		/// returns false, with the Dome disposed, when no usable board answers or any call throws.
		/// </summary>
		private bool LoadValues()
		{
			Dome dome = null;
			try
			{
				dome = new Dome(false);
				dome.internalConnected = true;

				string tempStr;

				bool tempBoo;
				decimal tempDec;
				decimal tempDec2;

				string ver = dome.CommandString("fwVersion", false);
				lblFWVersion.Text = "FW v. " + ver;

				// A missing, shutter-only or unknown board ends the load here; obtainBoardMode has
				// already told the user why.
				boardMode = obtainBoardMode(dome);
				if (boardMode == Dome.boardModes.BOARD_NONE)
				{
					dome.internalConnected = false;
					dome.Dispose();
					return false;
				}

				// Home and park are clamped to their controls' own Minimum and Maximum.
				numHomeAz.Value = ObtainDecimalValue(dome, "domerot gethome", numHomeAz.Minimum, numHomeAz.Maximum);
				// numHomeAz allows 0 to 359.5 with one decimal, so the firmware value is fitted
				// into that range before assignment.
				backupVals.home = numHomeAz.Value;

				numParkAz.Value = ObtainDecimalValue(dome, "domerot getpark", numParkAz.Minimum, numParkAz.Maximum);
				backupVals.park = numParkAz.Value;

				if (boardMode == Dome.boardModes.BOARD_RELAYS)
				{
					// Relay boards keep fixed open and close times in seconds, and shutter control
					// on them is forced on and locked.
					backupVals.shutterOpenTime = ObtainIntValue(dome, "shutter gettimetoopensecs", 0, 32767);
					numOpenTime.Value = backupVals.shutterOpenTime;

					backupVals.shutterCloseTime = ObtainIntValue(dome, "shutter gettimetoclosesecs", 0, 32767);
					numCloseTime.Value = backupVals.shutterCloseTime;

					tempBoo = true;
					chkShutterEnable.Checked = true;
					chkShutterEnable.Enabled = false;
					backupVals.shutterenabled = tempBoo;
				}
				else
				{
					tempStr = dome.CommandString("dome getshutterenable", false);
					tempBoo = tempStr == "1";
					chkShutterEnable.Checked = tempBoo;
					backupVals.shutterenabled = tempBoo;
				}

				tempStr = dome.CommandString("dome getweatherprotdisable", false);
				backupVals.ignoreWeatherSafety = tempStr == "1";
				chkIgnoreWeatherSafety.Checked = backupVals.ignoreWeatherSafety;

				tempDec = ObtainDecimalValue(dome, "domerot getmaxfullrotsecs", numFullRotation.Minimum, numFullRotation.Maximum);
				numFullRotation.Value = tempDec;
				backupVals.fullrotationsecs = tempDec;

				tempStr = dome.CommandString("dome shutterisup", false);
				// The battery voltage is read only when the shutter reports "1" for being up,
				// shutter control is enabled and the board is not a relay board; otherwise
				// backupVals.shutterup is false.
				if (tempStr == "1" & tempBoo && boardMode != Dome.boardModes.BOARD_RELAYS)
				{
					tempDec2 = ObtainDecimalValue(dome, "dome getshuttersafevoltage", numVoltage.Minimum, numVoltage.Maximum);
					numVoltage.Value = tempDec2;
					backupVals.shutterminbatvoltage = tempDec2;

					backupVals.shutterup = true;
					EnableShutterUI(true);
				}
				else
				{
					backupVals.shutterup = false;
					EnableShutterUI(false);
				}

				dome.internalConnected = false;
				dome.Dispose();
				// Setting the controls above fired their change handlers, so the pending flag is
				// cleared at the end.
				intConfigChanged = false;
				btnApplyValues.Enabled = intConfigChanged;
				configApplied = false;
				dome = null;
				return true;
			}
			catch (Exception)
			{
				if (dome != null)
				{
					dome.internalConnected = false;
					dome.Dispose();
				}
				MessageBox.Show(this, "Can't connect with your Caterpillar - please check the connection settings", "Sorry", MessageBoxButtons.OK);
				return false;
			}
		}


		/// <summary>
		/// Gives min for an empty reply or text int.Parse rejects, logging the parse error;
		/// otherwise the parsed number passes through Utils.LimitToRange with min and max.
		/// </summary>
		private int ObtainIntValue(Dome aDome, string slpCommand, int min, int max)
		{
			string tempStr = CommandString(aDome, slpCommand);
			if (tempStr == null)
			{
				return min;
			}
			try
			{
				int temp = int.Parse(tempStr);
				return Utils.LimitToRange(min, temp, max);
			}
			catch (Exception aux)
			{
				Helper.LogWrite("Error converting '" + tempStr + "' into an int: " + aux.Message);
				return min;
			}
		}

		/// <summary>
		/// Same as ObtainIntValue but parses with the invariant culture, so "11.5" reads as eleven
		/// and a half on any locale; a blank reply for the voltage gives its Minimum of 10.
		/// </summary>
		private decimal ObtainDecimalValue(Dome aDome, string slpCommand, decimal min, decimal max)
		{
			string tempStr = CommandString(aDome, slpCommand);
			if(tempStr == null)
			{
				return min;
			}
			try
			{
				decimal temp;
				temp = Convert.ToDecimal(tempStr, CultureInfo.InvariantCulture);
				return Utils.LimitToRange(min, temp, max);
			}
			catch (Exception aux)
			{
				Helper.LogWrite("Error converting '" + tempStr + "' into a decimal: " + aux.Message);
				return min;
			}
		}

		/// <summary>
		/// Trims the reply and turns an empty or whitespace-only answer into null, logging the
		/// command, so callers test only for null.
		/// </summary>
		private string CommandString(Dome aDome, string slpCommand)
		{
			string tempStr = aDome.CommandString(slpCommand, false);
			if (tempStr != null)
			{
				tempStr = tempStr.Trim();
				if (tempStr.Length == 0)
				{
					tempStr = null;
				}
			}	
			if (tempStr == null)
			{
				Helper.LogWrite("Command '" + slpCommand + "' returned an empty response");
			}
			return tempStr;
		}

		/// <summary>
		/// Sends every edited value, then saves it through MakePersistent; returns false if saving
		/// fails or any call throws.
		/// </summary>
		private bool ApplyValues()
		{
			try
			{
                Dome dome = new Dome(false);
				dome.internalConnected = true;

				// Decimals go out with five places and a dot, e.g. home 12.5 becomes "domerot
				// sethome 12.50000".
				dome.CommandString("domerot sethome " + numHomeAz.Value.ToString("0.00000", CultureInfo.InvariantCulture), false);
				dome.CommandString("domerot setpark " + numParkAz.Value.ToString("0.00000", CultureInfo.InvariantCulture), false);
				dome.CommandString("domerot setmaxfullrotsecs " + numFullRotation.Value.ToString("0.00000", CultureInfo.InvariantCulture), false);
				dome.CommandString("dome setshutterenable " + (chkShutterEnable.Checked ? 1 : 0).ToString(), false);
				// The voltage is sent only if the shutter was up at load, the board is not relay
				// type and shutter control is still on, and the shutter must still report "1" now.
				if (backupVals.shutterup && boardMode != Dome.boardModes.BOARD_RELAYS && chkShutterEnable.Checked)
				{
					if (dome.CommandString("dome shutterisup", false) == "1")
					{
						dome.CommandString("dome setshuttersafevoltage " + numVoltage.Value.ToString("0.00000", CultureInfo.InvariantCulture), false);
					}
					else
					{
						MessageBox.Show(this, "Shutter data cannot be saved as it is offline now", "Sorry", MessageBoxButtons.OK);
					}
				}
				// Open and close times and the weather-safety switch are sent only for relay
				// boards.
				if (boardMode == Dome.boardModes.BOARD_RELAYS)
				{
					dome.CommandString("shutter settimetoopensecs " + numOpenTime.Value.ToString(), false);
					dome.CommandString("shutter settimetoclosesecs " + numCloseTime.Value.ToString(), false);
                    dome.CommandString("dome setweatherprotdisable " + (chkIgnoreWeatherSafety.Checked ? 1 : 0).ToString(), false);
                }

                // Asks the controller to keep the values just sent. The pending-edit flags are
                // cleared only once the values were sent and kept.
                if (!MakePersistent())
                {
                    dome.internalConnected = false;
                    dome.Dispose();
                    return false;
                }
                configApplied = true;
                intConfigChanged = false;
                btnApplyValues.Enabled = intConfigChanged;

				dome.internalConnected = false;
				dome.Dispose();
				dome = null;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Uses its own Dome to send "seletek savefs", and "dome shuttersavefs" too when the
		/// shutter was up at load.
		/// </summary>
		private bool MakePersistent()
		{
			try
			{
				Dome dome = new Dome(false);
				dome.internalConnected = true;
				dome.CommandString("seletek savefs", false);
				if (backupVals.shutterup)
				{
					dome.CommandString("dome shuttersavefs", false);
				}
				dome.internalConnected = false;
				dome.Dispose();
				dome = null;
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Puts the backed-up values back in the controls, then clears the pending flag that their
		/// change handlers just set.
		/// </summary>
		private bool RecBackup()
		{
			try
			{
				numHomeAz.Value = backupVals.home;
				numParkAz.Value = backupVals.park;
				numFullRotation.Value = backupVals.fullrotationsecs;
                chkIgnoreWeatherSafety.Checked = backupVals.ignoreWeatherSafety;
                // The voltage backup is only filled when the shutter was up; otherwise it stays 0,
                // below numVoltage's Minimum of 10, and assigning it would throw.
                if(backupVals.shutterup)
				{
					numVoltage.Value = backupVals.shutterminbatvoltage;
				}
				chkShutterEnable.Checked = backupVals.shutterenabled;
				numOpenTime.Value = backupVals.shutterOpenTime;
				numCloseTime.Value = backupVals.shutterCloseTime;

				intConfigChanged = false;
				btnApplyValues.Enabled = intConfigChanged;
				configApplied = false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Checks run in order: no Caterpillar, shutter board, rotator, relays; a board reporting
		/// both rotator and relays counts as rotator. Every path but rotator and relays shows a
		/// message and returns BOARD_NONE.
		/// </summary>
		private Dome.boardModes obtainBoardMode(Dome dome)
		{
			Dome.boardModes temp = Dome.boardModes.BOARD_NONE;
			if (dome.isLocoDetected == false)
			{
				MessageBox.Show(this, "Connection was successful, but there is no Caterpillar on the other side", "Please connect a Caterpillar", MessageBoxButtons.OK);
			}
			else if (dome.isShutter)
			{
				MessageBox.Show(this, "Shutter board was detected. Please connect it to a rotator", "Shutter board not supported", MessageBoxButtons.OK);
			}
			else if (dome.isRotator)
			{
				temp = Dome.boardModes.BOARD_ROTATOR;
			}
			else if (dome.isRelays)
			{
				temp = Dome.boardModes.BOARD_RELAYS;
			}
			else
			{
				MessageBox.Show(this, "There was an error determining Caterpillar Board Mode or Board is not supported", "Could not determine Caterpillar Board Mode", MessageBoxButtons.OK);
			}
			return temp;
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			if (!MakeCommsSettingsActive())
			{
				return;
			}
			if (!LoadValues())
			{
				return;
			} 
			// Rotator boards hide the dome panel and use a 601-pixel window; relay boards show it
			// below the rotator panel in a 690-pixel window, with the settings note moved under
			// the last panel.
			switch(boardMode)
			{
				case Dome.boardModes.BOARD_ROTATOR:
				btnTuneRotMotor.Enabled = false;
				panelRot.Height = 70;
				panelDome.Visible = false;
				labelPanelDome.Visible = false;
				lblSettingsEffect.Top = panelRot.Top + panelRot.Height + 10;
				Height = 601;
				break;

				case Dome.boardModes.BOARD_RELAYS:
				btnTuneRotMotor.Enabled = true;
				panelRot.Height = 70;
				MovePanelBelow(labelPanelDome, panelDome, panelRot);
				lblSettingsEffect.Top = panelDome.Top + panelDome.Height + 10;
				Height = 690;
				break;

				default:
				return;
			}
			// Configuration stays disabled while the panels are open; HideConfiguration enables it
			// again.
			btnConfig.Enabled = false;
		}

		/// <summary>
		/// Example: rotator panel at top 451 with height 70 puts the dome panel at 544 and its
		/// caption at 538, 11 pixels in from the panel's left edge.
		/// </summary>
		private void MovePanelBelow(Label SourceLabel, Panel SourcePanel, Panel DestinationPanel)
		{
			SourcePanel.Top = DestinationPanel.Top + DestinationPanel.Height + 23;
			SourcePanel.Visible = true;
			SourceLabel.Top = SourcePanel.Top - 6;
			SourceLabel.Left = SourcePanel.Left + 11;
			SourceLabel.Visible = true;
		}

		private void btnApplyValues_Click(object sender, EventArgs e)
		{
			if (!ApplyValues())
			{
				MessageBox.Show(this, "Can't connect with your Caterpillar - please check the connection settings", "Sorry", MessageBoxButtons.OK);
				return;
			}
			// Shrinks the window back only after a successful apply; a failure leaves the panels
			// and edits in place.
			HideConfiguration();
		}

		/// <summary>
		/// Shared change handler for the azimuth, time, voltage and rotation controls and the
		/// weather checkbox.
		/// </summary>
		private void restOfChanges(object sender, EventArgs e)
		{
			intConfigChanged = true;
			btnApplyValues.Enabled = intConfigChanged;
		}

		private void btnReloadLast_Click(object sender, EventArgs e)
		{
			RecBackup();
		}

		private void btnCloseConfig_Click(object sender, EventArgs e)
		{
			HideConfiguration();
		}

		/// <summary>
		/// Only resizes the window; the enlarged panels stay in place, off the visible area, and
		/// keep their values.
		/// </summary>
		private void HideConfiguration()
		{
			Size = smallSize;
			btnConfig.Enabled = true;
		}

		private static Boolean ValidaIP(string sIP)
		{
			return true;
		}

		/// <summary>
		/// Blocks typed spaces in the host name or IP box.
		/// </summary>
		private void txBIP_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar== ' ')
			{
				e.Handled = true;
				return;
			}
			e.Handled = false;
		}

		/// <summary>
		/// Lets through digits and control keys such as Backspace; with MaxLength 5 the port box
		/// holds up to five digits.
		/// </summary>
		private void txBPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar))
			{
				e.Handled = false;
				return;
			}
			if(char.IsControl(e.KeyChar))
			{
				e.Handled = false;
				return;
			}
			e.Handled = true;
		}

		[STAThread]
		private void LaunchFWUPdate()
		{
			FormFirmwareUpdate fwupdate = new FormFirmwareUpdate(this);
		}

		[STAThread]
		private void btnFirmware_Click(object sender, EventArgs e)
		{
			if (!MakeCommsSettingsActive())
			{
				return;
			}
			// The button stays disabled until ReenableFWUpdate is called; the update form runs on
			// its own single-threaded-apartment thread, apart from this dialog's UI thread.
			btnFirmware.Enabled = false;
			var uithread = new Thread(LaunchFWUPdate);
			uithread.SetApartmentState(ApartmentState.STA);
			uithread.Start();
		}

		private void chkStatusWin_CheckedChanged(object sender, EventArgs e)
		{
			// Status window settings go straight into Dome's static fields; they are not part of
			// the apply and backup cycle.
			Dome.bStatusWin = chkStatusWin.Checked;
			chkStatusAlwaysVisible.Enabled = chkStatusWin.Checked;
		}

		public void ReenableFWUpdate()
		{ 
			btnFirmware.Enabled = true;
		}

		private void chkStatusAlwaysVisible_CheckedChanged(object sender, EventArgs e)
		{
			Dome.bStatusAlwaysVisible = chkStatusAlwaysVisible.Checked;
		}

		private void chkShutterEnable_CheckedChanged(object sender, EventArgs e)
		{
			intConfigChanged = true;
			btnApplyValues.Enabled = intConfigChanged;
			// The shutter flag is written to Dome at once and also marks the config as changed,
			// since ApplyValues sends it.
			Dome.bShutterEnable = chkShutterEnable.Checked;
			EnableShutterUI(backupVals.shutterup && Dome.bShutterEnable);
		}

		private void btnAutoCalShutter_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "Do you want to start the calibration?\nThe motor will open and close to find the limit switches.\nThe process can be stopped", "Please confirm", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				// Each calibration form gets three command strings: one that starts the run, one
				// that reads its status and one that aborts it.
				FormCalibrationRunning CalibrationForm = new FormCalibrationRunning("dome autocalshutter", "shutter getcalibrationstatus", "dome abort 0 1 0");
			}
		}

		private void btnFindHome_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "Do you want to start the calibration?\nThe motor will try to find the home sensor.\nThe process can be stopped", "Please confirm", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				FormCalibrationRunning CalibrationForm = new FormCalibrationRunning("dome autocalrot 0", "domerot getcalibrationstatus", "dome abort 0 1 0");
			}
		}

		private void btnMeasureHome_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "Do you want to start the calibration?\nThe motor will go over the home sensor twice to measure a\ncomplete rotation and then measure the home sensor,\nThe process can be stopped", "Please confirm", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				FormCalibrationRunning CalibrationForm = new FormCalibrationRunning("dome autocalrot 1", "domerot getcalibrationstatus", "dome abort 0 1 0");
			}
		}

		private void btnMeasureAll_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "Do you want to start the calibration?\nThe motor will find and measure the home sensor,\nand then the complete rotation.\nThe process can be stopped", "Please confirm", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				FormCalibrationRunning CalibrationForm = new FormCalibrationRunning("dome autocalrot 2", "domerot getcalibrationstatus", "dome abort 0 1 0");
			}
		}

		private void btnTuneMotor_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "Do you want to start the tuning?\nThe process can be stopped", "Please confirm", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				FormCalibrationRunning CalibrationForm = new FormCalibrationRunning("lumi calibrate", "lumi getcalibrationstatus", "lumi abortcalibration");
			}
		}

		private void btnFactoryReset_Click(object sender, EventArgs e)
		{
			DialogResult temp = MessageBox.Show(this, "This will leave your Caterpillar as fresh from the factory.\nAny changes to calibration and wifi settings will be lost.\nThe system will reboot immediately after.", "Are you sure?", MessageBoxButtons.YesNo);
			if (temp == DialogResult.Yes)
			{
				Dome dome;
				try
				{
					dome = new Dome(false);
					dome.internalConnected = true;
					// The reset is sent before the reboot; if either call throws, the user is told
					// the outcome is unknown.
					dome.CommandString("seletek resetfs 1", false);
					dome.CommandString("seletek reboot", false);
					dome.internalConnected = false;
					dome.Dispose();
					HideConfiguration();
				}
				catch (Exception)
				{
					MessageBox.Show(this, "The outcome of the reset is uncertain.", "Sorry, failure.", MessageBoxButtons.OK);
				}
			}
		}
	}
}
