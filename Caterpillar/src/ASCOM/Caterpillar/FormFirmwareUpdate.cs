/*
 * Runs a firmware update in a modal dialog. A button starts it, a one-second timer polls the
 * controller for the received byte count, and closing the form stops polling and releases its own
 * Dome instance.
 */
using System;
using System.Windows.Forms;

namespace ASCOM.Caterpillar
{
	/// <summary>
	/// Runs the controller's firmware update. The constructor runs the form on the calling
	/// thread and, once it closes, re-enables the setup dialog's firmware button.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class FormFirmwareUpdate : Form
	{
		private Dome dome;

		public FormFirmwareUpdate(SetupDialogForm setupDialog)
		{
			InitializeComponent();
			dome = new Dome(false);
			dome.internalConnected = true;
			lblFWVersion.Text = "FW v. " + dome.CommandString("fwVersion", false);
			ShowDialog();
			// Invoke runs ReenableFWUpdate on the thread that owns the setup dialog.
			setupDialog.Invoke((MethodInvoker)setupDialog.ReenableFWUpdate);
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			// The flag is raised before the start command, and the else branch lowers it when the
			// reply is anything but "0".
			dome.CommandBool("setFwInProgress", true);
			if (dome.CommandString("seletek httpotaupdate", false) == "0")
			{
				btnUpdate.Enabled = false;
				lblStatus.Text = "Update started";
				timerProgress.Start();
			}
			else
			{
				dome.CommandBool("setFwInProgress", false);
				lblStatus.Text = "Error starting the update";
			}
		}

		private void timerProgress_Tick(object sender, EventArgs e)
		{
			int received;
			// A reply of "5120" shows 5120 bytes received. A reply of "0" or a non-integer ends
			// the update and clears the flag.
			if (int.TryParse(dome.CommandString("seletek fwupdateinprogress", false), out received) && received > 0)
			{
				lblStatus.Text = received.ToString() + " bytes received";
				return;
			}
			timerProgress.Stop();
			lblStatus.Text = "Update finished";
			dome.CommandBool("setFwInProgress", false);
		}

		private void FormFirmwareUpdate_FormClosed(object sender, FormClosedEventArgs e)
		{
			timerProgress.Stop();
			dome.internalConnected = false;
			dome.Dispose();
		}
	}
}
