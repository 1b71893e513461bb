/*
 * Sends dome movement commands and access point settings from this form's buttons to the connected
 * driver. Each handler talks to the driver only while IsConnected is true, then calls SetUIState
 * so the controls reflect the current state, even when nothing was sent.
 */
using System;
using System.Windows.Forms;

namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        private void ApplyAPConfig_Click(object sender, EventArgs e)
        {
            // Choosing Cancel skips the commands and also the SetUIState call.
            if (MessageBox.Show(this, "Changing the access point configuration will reboot the controller.\nPlease reconnect after 5 seconds.", "Please note", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (IsConnected)
                {
                    if (chkAPActive.Checked)
                    {
                        // The settings are sent before savefs and reboot, so they are in place
                        // when the controller is told to save and restart.
                        driver.CommandString("wifi setapact 1", false);
                        driver.CommandString("wifi setapssid " + txtAPSSID.Text, false);
                        driver.CommandString("wifi setapautoshutdown 0", false);
                        driver.CommandString("seletek savefs", false);
                        driver.CommandString("seletek reboot", false);
                    }
                    else
                    {
                        // Turning the access point off sends applynetc instead of savefs before
                        // the reboot.
                        driver.CommandString("wifi setapact 0", false);
                        driver.CommandString("seletek applynetc", false);
                        driver.CommandString("seletek reboot", false);
                    }
                }

                SetUIState();
            }
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            if (IsConnected) driver.FindHome();

            SetUIState();


        }

        private void bntPark_Click(object sender, EventArgs e)
        {
            if (IsConnected) driver.Park();

            SetUIState();
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            Random Az = new Random();
            // Next(360) returns 0 to 359 inclusive, so each click targets a random whole-degree
            // azimuth.
            if (IsConnected) driver.SlewToAzimuth(Az.Next(360));

            SetUIState();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (IsConnected) driver.OpenShutter();

            SetUIState();

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (IsConnected) driver.CloseShutter();

            SetUIState();
        }

        private void cmdGetAPConfig_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                // The box is ticked only when the reply is exactly "1". Any other reply, including
                // "1" with extra whitespace, leaves it unticked.
                chkAPActive.Checked = driver.CommandString("wifi getapact", false) == "1";
                txtAPSSID.Text = driver.CommandString("wifi getapssid", false);
            }

            SetUIState();
        }
    }
}
