/*
 * Lets a user connect to the ASCOM dome driver "ASCOM.Caterpillar.Dome" and send it configuration
 * as text commands through CommandString. The driver field is shared state: the first Connect
 * click creates it, and IsConnected reads it. SetUIState sets the Connect button's caption after
 * construction, after each connect or disconnect, and after the station settings are applied.
 * Selecting a tab page runs that page's Enter handler.
 */
namespace Caterpillar.test
{
    using System;
    using System.Windows.Forms;

    public partial class CaterpillarTestConf : Form
    {
        /// <summary>
        /// Null until the first Connect click, and kept after a disconnect, so a reconnect reuses
        /// the same instance.
        /// </summary>
        private ASCOM.DriverAccess.Dome driver;

        /// <summary>
        /// Size in bytes of the new firmware, read from the OTA .dat file; -1 while unknown.
        /// </summary>
        private int NewFirmwareSize = -1;

        public CaterpillarTestConf()
        {
            InitializeComponent();
            SetUIState();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The button toggles: when connected it disconnects, otherwise it connects, creating
            // the driver first if needed.
            if (IsConnected)
            {
                driver.Connected = false;
            }
            else
            {
                if (driver == null)
                    driver = new ASCOM.DriverAccess.Dome("ASCOM.Caterpillar.Dome");
                driver.Connected = true;
            }
            SetUIState();
        }

        /// <summary>
        /// Runs the Enter handler of the tab page just selected. They are not wired to
        /// TabPage.Enter itself: Mono raises that each time the focus moves inside the page, which
        /// would reload the fields from the controller before their Apply button is clicked.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabPageConfigure) tabPageConfigure_Enter(sender, e);
            else if (e.TabPage == tabPageConfigureAP) tabPageConfigureAP_Enter(sender, e);
            else if (e.TabPage == tabPageConfigureROT) tabPageConfigureROT_Enter(sender, e);
            else if (e.TabPage == tabPageMotorDetailsRot) tabPageMotorDetailsRot_Enter(sender, e);
            else if (e.TabPage == tabPageMotorDetailsShutter) tabPageMotorDetailsShutter_Enter(sender, e);
            else if (e.TabPage == tabPageFirmware) tabPageFirmware_Enter(sender, e);
        }

        private void SetUIState()
        {
            btnConnect.Text = IsConnected ? "Disconnect" : "Connect";
        }

        /// <summary>
        /// Any exception thrown while reading Connected is reported as false, so callers such as
        /// SetUIState never see it.
        /// </summary>
        private bool IsConnected
        {
            get
            {
                try
                {
                    return driver != null && driver.Connected == true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Nothing is sent while disconnected; the SSID check still runs first and can show its
        /// message either way.
        /// </summary>
        private void ApplySTAConfig_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only SSID blocks switching the station on; switching it off
            // needs none.
            if (chkSTAAct.Checked && txBSSID.Text.Trim() == "")
            {
                MessageBox.Show(this, "SSID is necessary to connect to Wifi.");
                return;
            }
            if (IsConnected)
            {
                if (chkSTAAct.Checked)
                {
                    // These three commands go out before the static addresses are checked, so a
                    // rejected address returns after they were sent but before applynetc.
                    driver.CommandString("wifi setstaact 1", false);
                    driver.CommandString("wifi setstassid " + txBSSID.Text, false);
                    driver.CommandString("wifi setstapass " + txBPass.Text, false);
                    if (rdStaticIP.Checked)
                    {
                        // All three addresses must pass before any static-IP command is sent; the
                        // first failure shows its message and stops there.
                        if (!ValidaIP(txBIP.Text))
                        {
                            MessageBox.Show(this, "IP address not valid, please check (###.###.###.###)", "Format error");
                            return;
                        }
                        if (!ValidaIP(txBNetmask.Text))
                        {
                            MessageBox.Show(this, "Netmask not valid, please check  (###.###.###.###)", "Format error");
                            return;
                        }
                        if (!ValidaIP(txBGateway.Text))
                        {
                            MessageBox.Show(this, "Gateway not valid, please check (###.###.###.###)", "Format error");
                            return;
                        }
                        driver.CommandString("seletek setdhcp 0", false);
                        driver.CommandString("seletek settip " + txBIP.Text, false);
                        driver.CommandString("seletek settnm " + txBNetmask.Text, false);
                        driver.CommandString("seletek settgw " + txBGateway.Text, false);
                    }
                    else driver.CommandString("seletek setdhcp 1", false);
                    // The port text is sent unchecked, as typed, whether DHCP or a static address
                    // was chosen.
                    driver.CommandString("seletek setudplis " + txBPort.Text, false);
                }
                else
                {
                    driver.CommandString("wifi setstaact 0", false);
                }
                // Sent last in both branches, once every setting for the station has been sent.
                driver.CommandString("seletek applynetc", false);
            }
            SetUIState();
        }
    }
}
