/*
 * Event handlers for the test form that drive a connected device through the driver: nudging the
 * azimuth, starting rotation calibration, sending raw command strings, showing firmware versions
 * and starting an over-the-air update. When the firmware tab is entered, the installed version is
 * read from the device. A text file is then downloaded from the otaDatUrl setting, and its "size:"
 * and "version:" entries fill NewFirmwareSize and a label. Device actions run only while
 * IsConnected, and most handlers end with SetUIState. Tab Enter handlers reload their settings by
 * calling the matching click handlers with null arguments.
 */
using ASCOM.DeviceInterface;
using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;


namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        private void bntMoveCCW_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                double dAzimuth = driver.Azimuth;
                // Subtracts 5 degrees and wraps negatives back into 0–360 before slewing, e.g. 2
                // becomes -3, then 357.
                dAzimuth -= 5;
                if (dAzimuth < 0)
                    dAzimuth += 360;
                driver.SlewToAzimuth(dAzimuth);
            }
            SetUIState();
        }

        private void bntCalibrateRotation_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                driver.CommandString("dome autocalrot 2", false);

                lblShutterStatus.Text = "Calibrating";
            }
            SetUIState();
        }

        private void cmdSendCommand_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is rejected before anything is sent, and this early
            // return also skips SetUIState.
            if (textCommand.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please insert command", "Error");
                return;
            }
            if (IsConnected)
            {
                // The log is overwritten, not appended, so it holds only the latest command and
                // its reply.
                textLog.Text = textCommand.Text + ": " + driver.CommandString(textCommand.Text, false) + "\r\n";
            }
            SetUIState();
            
        }
        private void rdDHCP_CheckedChanged(object sender, EventArgs e)
        {
            enableDisableSTAControls();
        }

        private void rdStaticIP_CheckedChanged(object sender, EventArgs e)
        {
            enableDisableSTAControls();
        }

        /// <summary>
        /// All three checkbox and radio handlers share this rule: station fields follow chkSTAAct,
        /// and the address fields also need rdStaticIP.
        /// </summary>
        private void enableDisableSTAControls()
        {
            txBSSID.Enabled = chkSTAAct.Checked;
            txBPass.Enabled = chkSTAAct.Checked;
            rdStaticIP.Enabled = chkSTAAct.Checked;
            rdDHCP.Enabled = chkSTAAct.Checked;
            txBIP.Enabled = chkSTAAct.Checked && rdStaticIP.Checked;
            txBGateway.Enabled = chkSTAAct.Checked && rdStaticIP.Checked;
            txBNetmask.Enabled = chkSTAAct.Checked && rdStaticIP.Checked;
        }
        private void chkSTAAct_CheckedChanged(object sender, EventArgs e)
        {
            enableDisableSTAControls();
        }

        private void chkAPActive_CheckedChanged(object sender, EventArgs e)
        {
            txtAPSSID.Enabled = chkAPActive.Checked;
        }

        private void textCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The box is cleared even when nothing was sent, for example while disconnected.
                cmdSendCommand_Click(sender, e);
                textCommand.Text = "";
            }
        }

        private void tabPageFirmware_Enter(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                string ver = driver.CommandString("seletek version", false);
                if (ver == null) ver = "";
                // A null reply is treated as empty, so it and any reply shorter than three
                // characters show "Error!".
                if (ver.Length < 3)
                    lblVersionFirmware.Text = "Error!";
                else
                {
                    // The last three characters become single-digit version parts, e.g. a reply
                    // ending in "123" shows "1.2.3".
                    int pos = ver.Length - 3;
                    lblVersionFirmware.Text = ver.Substring(pos, 1) + "." + ver.Substring(pos + 1, 1) + "." + ver.Substring(pos + 2, 1);
                }

                lblVersionSoftware.Text = Application.ProductVersion;
                getNewFirmware();
            }
            SetUIState();
        }

        private string getOtaDatFile()
        {
            string response = "";
            // Sets TLS 1.2 process-wide before the download request is created.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)(WebRequest.Create(ConfigurationManager.AppSettings["otaDatUrl"]));
            try
            {
                // Get response  
                using (WebResponse webResponse = request.GetResponse())
                {
                    using (System.IO.Stream str = webResponse.GetResponseStream())
                    {
                        if (str == null)
                            return "Error...";
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(str))
                        {
                            response = sr.ReadToEnd();
                        }
                    }
                }
                return response;

            }
            catch (Exception excp)
            {
                // Any failure inside the try shows a message box and returns null, which
                // getNewFirmware reports as "Error".
                MessageBox.Show("Unexpected error retrieving OTA file: " + excp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }


        }
        private void getNewFirmware()
        {
            // Reset first, so a failed download or parse leaves -1 instead of a previous size.
            NewFirmwareSize = -1;
            string response = getOtaDatFile();
            if (response == null)
            {
                lblVersionNewFirmware.Text = "Error";
                return;
            }
            try
            {
                // A missing "size:" entry yields "", which Convert.ToInt32 rejects; the catch then
                // shows "Error" and the size stays -1.
                NewFirmwareSize = Convert.ToInt32(getResponseLine(response, "size:", "\n"));
                // The trailing \r is trimmed for files with CRLF line endings.
                lblVersionNewFirmware.Text = getResponseLine(response, "version:", "\n").TrimEnd('\r');

            }
            catch (Exception)
            {
                lblVersionNewFirmware.Text = "Error";
            }

        }

        /// <summary>
        /// Returns the text after the first occurrence of prefix, up to eol or the end of the
        /// string, and "" if prefix is absent. For example, "size:1024\nversion:1.2.3" with "size:"
        /// gives "1024".
        /// </summary>
        private string getResponseLine(string response, string prefix, string eol)
        {
            var firstIndex = response.IndexOf(prefix);
            if (firstIndex < 0)
                return "";

            firstIndex += prefix.Length;
            int lastIndex = response.IndexOf(eol, firstIndex);

            if (lastIndex >= 0)
                return response.Substring(firstIndex, lastIndex - firstIndex);
            else
                return response.Substring(firstIndex);
        }

        private void cmdUpgrade_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                // The update counts as started only when the reply is exactly "0"; then the
                // progress timer is switched on.
                if (driver.CommandString("seletek httpotaupdate " + ConfigurationManager.AppSettings["otaBinUrl"], false) == "0")
                {
                    timerProgressBar.Enabled = true;
                }
                else
                {
                    MessageBox.Show(this, "Error starting the update", "Please note!");
                }
            }
            SetUIState();
        }

        private void tabPageConfigure_Enter(object sender, EventArgs e)
        {
            cmdGetSTAConfig_Click(null, null);
        }

        private void tabPageConfigureAP_Enter(object sender, EventArgs e)
        {
            cmdGetAPConfig_Click(null, null);
        }

        private void tabPageMotorDetailsRot_Enter(object sender, EventArgs e)
        {
            cmdReloadMotorRot_Click(null, null);
        }

        private void tabPageMotorDetailsShutter_Enter(object sender, EventArgs e)
        {
            cmdReloadMotorShutter_Click(null, null);
        }

        private void cmdGetShutterConfig_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                // The IP and port come from two separate commands, each shown exactly as the
                // device returns it.
                txShutterBIP.Text = driver.CommandString("dome getshutterip", false);
                txShutterBPort.Text = driver.CommandString("dome getshutterport", false);
            }
            SetUIState();
        }
    }
}
