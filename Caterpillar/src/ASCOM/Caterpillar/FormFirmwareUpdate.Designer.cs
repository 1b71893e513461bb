namespace ASCOM.Caterpillar
{
	partial class FormFirmwareUpdate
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
			this.lblFWVersion = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.timerProgress = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblFWVersion
			// 
			this.lblFWVersion.Location = new System.Drawing.Point(12, 15);
			this.lblFWVersion.Name = "lblFWVersion";
			this.lblFWVersion.Size = new System.Drawing.Size(260, 20);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 40);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(260, 20);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(197, 70);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.Text = "Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// timerProgress
			// 
			this.timerProgress.Interval = 1000;
			this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
			// 
			// FormFirmwareUpdate
			// 
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.lblFWVersion);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnUpdate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFirmwareUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Firmware update";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFirmwareUpdate_FormClosed);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblFWVersion;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Timer timerProgress;
	}
}
