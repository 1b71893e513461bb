namespace ASCOM.Caterpillar
{
	partial class FormCalibrationRunning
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
			this.components = new System.ComponentModel.Container();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnAbort = new System.Windows.Forms.Button();
			this.timerStatus = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 15);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(260, 20);
			this.lblStatus.Text = "Calibration running...";
			// 
			// btnAbort
			// 
			this.btnAbort.Location = new System.Drawing.Point(197, 45);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(75, 23);
			this.btnAbort.Text = "Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// timerStatus
			// 
			this.timerStatus.Interval = 1000;
			this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
			// 
			// FormCalibrationRunning
			// 
			this.ClientSize = new System.Drawing.Size(284, 80);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnAbort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCalibrationRunning";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calibration";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCalibrationRunning_FormClosed);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnAbort;
		private System.Windows.Forms.Timer timerStatus;
	}
}
