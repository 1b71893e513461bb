using System;
using System.Windows.Forms;

namespace ASCOM.Caterpillar
{
	/// <summary>
	/// Starts a calibration on the controller and shows it running until its status command
	/// answers "0". The constructor shows the form as a modal dialog.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class FormCalibrationRunning : Form
	{
		private readonly string statusCommand;
		private readonly string abortCommand;
		private Dome dome;

		public FormCalibrationRunning(string startCommand, string statusCommand, string abortCommand)
		{
			InitializeComponent();
			this.statusCommand = statusCommand;
			this.abortCommand = abortCommand;
			dome = new Dome(false);
			dome.internalConnected = true;
			dome.CommandString(startCommand, false);
			timerStatus.Start();
			ShowDialog();
		}

		private void timerStatus_Tick(object sender, EventArgs e)
		{
			if (dome.CommandString(statusCommand, false) == "0")
			{
				timerStatus.Stop();
				lblStatus.Text = "Calibration finished";
			}
			else
			{
				lblStatus.Text = "Calibration running...";
			}
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			dome.CommandString(abortCommand, false);
			Close();
		}

		private void FormCalibrationRunning_FormClosed(object sender, FormClosedEventArgs e)
		{
			timerStatus.Stop();
			dome.internalConnected = false;
			dome.Dispose();
		}
	}
}
