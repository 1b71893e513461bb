/*
 * Polls a dome driver every second and shows its azimuth, shutter and motion state in three
 * labels. While a firmware update runs, only the state label changes. Any exception during a tick
 * stops the timer and closes the form.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ASCOM.Caterpillar
{
    /// <summary>
    /// Shows the state of the dome that a client connected, through the same driver object, and
    /// closes once the driver is no longer connected.
    /// </summary>
    public partial class FormStatus : Form
    {
        private readonly ASCOM.DriverAccess.Dome driver;

        public FormStatus(bool top)
        {
            InitializeComponent();
            TopMost = top;
            driver = new ASCOM.DriverAccess.Dome("ASCOM.Caterpillar.Dome");
            timerStatus.Start();
        }

        private bool IsConnected
        {
            get
            {
                // A call that fails counts as not connected.
                try
                {
                    return driver.CommandBool("isConnected", false);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!IsConnected)
                {
                    timerStatus.Stop();
                    Close();
                    return;
                }
                if (driver.CommandBool("getFwInProgress", false))
                {
                    lblState.Text = "Firmware update in progress";
                    return;
                }
                // The invariant culture with one decimal shows 87.26 as "87.3" in any locale.
                lblAzimuth.Text = "Azimuth: " + driver.Azimuth.ToString("0.0", CultureInfo.InvariantCulture);
                // Substring(7) drops the seven-letter "shutter" prefix of the state name, so
                // shutterOpen shows as Open. When ShutterEnabled is false the label is blank.
                lblShutter.Text = driver.CommandBool("ShutterEnabled", false) ? "Shutter: " + driver.ShutterStatus.ToString().Substring(7) : "";
                // Slewing is checked before AtPark and AtPark before AtHome, so a dome parked at
                // home reads Parked.
                lblState.Text = driver.Slewing ? "Moving" : driver.AtPark ? "Parked" : driver.AtHome ? "At home" : "Stopped";
            }
            catch (Exception)
            {
                timerStatus.Stop();
                Close();
            }
        }
    }
}
