/*
 * Buttons on this form query or command the connected device through the driver: one reads Wi-Fi
 * station and network settings into the form, others set park, start shutter calibration and turn
 * the dome 5 degrees clockwise. A timer refreshes the dome and shutter labels. Each button handler
 * acts only while IsConnected and always ends with SetUIState.
 */
using ASCOM.DeviceInterface;
using System;
using System.Windows.Forms;

namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        private void cmdGetSTAConfig_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                // The box is checked only for an exact "1" reply; any other text leaves it
                // unchecked.
                chkSTAAct.Checked = driver.CommandString("wifi getstaact", false) == "1";
                txBSSID.Text = driver.CommandString("wifi getstassid", false);
                txBPass.Text = driver.CommandString("wifi getstapass", false);
                txBIP.Text = driver.CommandString("seletek gettip", false);
                txBGateway.Text = driver.CommandString("seletek gettgw", false);
                txBNetmask.Text = driver.CommandString("seletek gettnm", false);
                txBPort.Text = driver.CommandString("seletek getudplis", false);

                // A "1" reply selects the DHCP option, and any other reply selects the static IP
                // option, so exactly one of the two is checked.
                bool dhcp = driver.CommandString("seletek getdhcp", false)=="1";
                rdDHCP.Checked = dhcp;
                rdStaticIP.Checked = !dhcp;
            }
            SetUIState();
        }


        private void bntSetPark_Click(object sender, EventArgs e)
        {
            if (IsConnected)
                driver.SetPark();
            SetUIState();
        }

        private void btnCalibrateShutter_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                driver.CommandString("dome autocalshutter", false);
                // This text stays only until the next timer tick while connected replaces it with
                // getShutterStatus.
                lblShutterStatus.Text = "Calibrating";
            }
            SetUIState();
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            bool connected = IsConnected;

            if (connected)
            {
                // Without a dome, this label keeps whatever text it already had.
                if (HasDome)
                {
                    lblDomeStatus.Text = "Dome online";
                }
                lblShutterStatus.Text = getShutterStatus();

            }
            else
            {
                lblShutterStatus.Text = "Shutter status";
                lblDomeStatus.Text = "Dome offline";
            }
        }

       

        private void bntMoveCW_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                double azimuth = driver.Azimuth;
                azimuth = azimuth + 5d;
                // Keeps the target in 0–360; for example 357 + 5 = 362 becomes 2.
                if (azimuth >= 360) azimuth -= 360;
                driver.SlewToAzimuth(azimuth);
            }
            SetUIState();
        }
        
    }
}
