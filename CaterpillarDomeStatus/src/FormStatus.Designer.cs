namespace ASCOM.Caterpillar
{
    partial class FormStatus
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
            this.lblAzimuth = new System.Windows.Forms.Label();
            this.lblShutter = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblAzimuth
            // 
            this.lblAzimuth.Location = new System.Drawing.Point(12, 10);
            this.lblAzimuth.Name = "lblAzimuth";
            this.lblAzimuth.Size = new System.Drawing.Size(200, 20);
            this.lblAzimuth.Text = "Azimuth:";
            // 
            // lblShutter
            // 
            this.lblShutter.Location = new System.Drawing.Point(12, 35);
            this.lblShutter.Name = "lblShutter";
            this.lblShutter.Size = new System.Drawing.Size(200, 20);
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(12, 60);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(200, 20);
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // FormStatus
            // 
            this.ClientSize = new System.Drawing.Size(224, 90);
            this.Controls.Add(this.lblAzimuth);
            this.Controls.Add(this.lblShutter);
            this.Controls.Add(this.lblState);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormStatus";
            this.Text = "Caterpillar dome";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblAzimuth;
        private System.Windows.Forms.Label lblShutter;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Timer timerStatus;
    }
}
