/*
 * Part of the configuration form that manages the dome shutter link: it validates a shutter IP
 * address and port and sends them to the driver, shows the shutter's state, and starts an
 * over-the-air update. Every driver call is guarded by IsConnected, and the button handlers end by
 * calling SetUIState to refresh the controls.
 */
using System;
using System.Windows.Forms;
using ASCOM.DeviceInterface;

namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        // Shutter
        private void cmdApplyShutterConfig_Click(object sender, EventArgs e)
        {
            // An invalid address is rejected before the connection is checked, so a bad entry is
            // reported even when offline.
            if (ValidaIP(txShutterBIP.Text))
            {
                if (IsConnected)
                {
                    ushort port;
                    if (!ushort.TryParse(txShutterBPort.Text, out port))
                    {
                        MessageBox.Show(this, "Port not valid, please check.", "Format error");
                        // Setting DialogResult back to None keeps the form open if this click
                        // would otherwise close it.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    // The IP and port are sent first and "seletek savefs" last, so one save covers
                    // both settings.
                    driver.CommandString("dome setshutterip " + txShutterBIP.Text, false);
                    driver.CommandString("dome setshutterport " + port.ToString(), false);
                    driver.CommandString("seletek savefs", false);
                }
            }
            else
            {
                MessageBox.Show(this, "Ip address not valid, please check (###.###.###.###).", "Format error");
                this.DialogResult = DialogResult.None;
                return;
            }

            SetUIState();
        }

        private static bool ValidaIP(string sIP)
        {
            try
            {
                // Any string that IPAddress.Parse accepts counts as valid, including null-free
                // IPv6 text. Any exception, including one for null, yields false.
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(sIP);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void tabPageConfigureROT_Enter(object sender, EventArgs e)
        {
            // Entering the tab reloads the shutter configuration by reusing the Get button's
            // handler.
            cmdGetShutterConfig_Click(sender, e);
        }

        private string getShutterStatus()
        {
            if (CanControlShutter)
            {
                switch (driver.ShutterStatus)
                {
                    case ShutterState.shutterOpen:
                        return "Shutter Open";
                    case ShutterState.shutterError:
                        return "Shutter Error";
                    case ShutterState.shutterClosed:
                        return "Shutter Closed";
                    case ShutterState.shutterOpening:
                        return "Shutter Opening";
                    case ShutterState.shutterClosing:
                        return "Shutter Closing";
                    // Any state not listed above is also reported as an error.
                    default:
                        return "Shutter Error";
                }
            }

            // Also returned when the form is disconnected.
            return "Shutter connected directly";
        }

        private bool CanControlShutter
        {
            get
            {
                // Because || short-circuits, isRelays is only queried when isRotator returns
                // false.
                return IsConnected && (driver.CommandBool("isRotator", false) || driver.CommandBool("isRelays", false));
            }
        }


        private bool HasDome
        {
            get
            {
                return IsConnected && (driver.CommandBool("isRotator", false) || driver.CommandBool("isRelays", false));
            }
        }

        private void cmdUpgradeAlt_Click(object sender, EventArgs e)
        {
            if (IsConnected)
            {
                // A reply of "0" means the update started, and the timer then drives the progress
                // bar.
                if (driver.CommandString("seletek httpotaupdate", false) == "0")
                    timerProgressBar.Enabled = true;
                else
                    MessageBox.Show(this, "Error starting the update", "Please note!");
            }
            SetUIState();
        }
    }
}
