/*
 * Event handlers for the test configuration form send text commands through driver and show the
 * replies in the form's controls. The shutter motor group reads acceleration, speeds and safe
 * voltage into text boxes and writes them back, and a timer polls firmware update progress into a
 * progress bar. KeyPress filters keep numeric and address boxes to digits, dots and control keys.
 * The dome buttons start calibration or an abort, and most handlers end with SetUIState so the
 * controls match the new state.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        /// <summary>
        /// Each of the four replies goes straight into its text box unparsed; when not connected
        /// the boxes keep their old text and only SetUIState runs.
        /// </summary>
        private void cmdReloadMotorShutter_Click(object sender, EventArgs e)
        {

            if (IsConnected) {
                txtAccelerationShut.Text = driver.CommandString("shutter getacceleration", false);
                txtMaxSpeedShut.Text = driver.CommandString("shutter getmaxspeed", false);
                txtMinSpeedShut.Text = driver.CommandString("shutter getminspeed", false);
                txtVoltageLimit.Text = driver.CommandString("shutter getsafevoltage", false);
            }

            SetUIState();
        }

        private void cmdApplyMotorShutter_Click(object sender, EventArgs e)
        {
            // Text is appended to each set command as it stands, with no IsConnected check, in the
            // order acceleration, max speed, min speed, safe voltage.
            driver.CommandString("shutter setacceleration " + txtAccelerationShut.Text, false);
            driver.CommandString("shutter setmaxspeed " + txtMaxSpeedShut.Text, false);
            driver.CommandString("shutter setminspeed " + txtMinSpeedShut.Text, false);
            driver.CommandString("shutter setsafevoltage " + txtVoltageLimit.Text, false);
        }

        /// <summary>
        /// Each tick asks for the bytes written so far and either advances the bar or treats the
        /// update as finished and stops polling.
        /// </summary>
        private void timerProgressBar_Tick(object sender, EventArgs e)
        {

            if (IsConnected) {

                var inProgress = driver.CommandString("seletek fwupdateinprogress", false);
                int partialSize;

                // A reply that does not parse leaves partialSize at 0, so it takes the finished
                // branch below.
                int.TryParse(inProgress, out partialSize);

                // With NewFirmwareSize 1000, a reply of 400 shows the bar at 400 of 1000; a reply
                // of 0 or 1000 stops the timer instead.
                if (partialSize > 0 && partialSize < NewFirmwareSize) {
                    pBarUpdate.Visible = true;
                    pBarUpdate.Maximum = NewFirmwareSize;
                    pBarUpdate.Value = partialSize;
                } else {
                    // Disabling the timer first keeps the DoEvents loop below from delivering
                    // another tick of this timer into this handler.
                    timerProgressBar.Enabled = false;
                    // The bar is filled and then hidden only if it was shown, so a tick that finds
                    // no update in progress skips the wait.
                    if (pBarUpdate.Visible) {
                        pBarUpdate.Value = NewFirmwareSize;
                        // The bar is held for five seconds while the window keeps answering.
                        for (int i = 0; i < 50; i++) { Thread.Sleep(100); Application.DoEvents(); }
                        pBarUpdate.Visible = false;
                    }
                    // The firmware tab's Enter handler runs whether or not the bar was shown.
                    tabPageFirmware_Enter(sender, e);
                }
            }

            SetUIState();
        }

        /// <summary>
        /// Address boxes use esIP and port and motor boxes use esNumero.
        /// </summary>
        private void txShutterBIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            esIP(sender, e);
        }

        private void txShutterBPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }
        private void txBIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            esIP(sender, e);
        }

        private void txBNetmask_KeyPress(object sender, KeyPressEventArgs e)
        {
            esIP(sender, e);
        }

        private void txBGateway_KeyPress(object sender, KeyPressEventArgs e)
        {
            esIP(sender, e);
        }

        private void txBPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtStepsPerDegree_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtMinSpeedRot_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtMaxSpeedRot_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtAccelerationRot_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtHomeSensorSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtHomeSensorPos_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtMinSpeedShut_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtMaxSpeedShut_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtAccelerationShut_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        private void txtVoltageLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            esNumero(sender, e);
        }

        /// <summary>
        /// Setting Handled to true drops the key; since minus signs and decimal points are dropped,
        /// only non-negative whole numbers can be typed, while Backspace passes as a control key.
        /// </summary>
        private static void esNumero(object sender, KeyPressEventArgs e)
        {
            // This event allows only decimal digits and control keys
            if (char.IsDigit(e.KeyChar)) {
                e.Handled = false;
            } else if (char.IsControl(e.KeyChar)) {
                e.Handled = false;
            } else {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only single characters are checked, so a typed value such as 999..1 is accepted.
        /// </summary>
        private static void esIP(object sender, KeyPressEventArgs e)
        {
            // This event allows only decimal digits, dots and control keys
            if (char.IsDigit(e.KeyChar)) {
                e.Handled = false;
            } else if (char.IsControl(e.KeyChar)) {
                e.Handled = false;
            } else if (e.KeyChar.Equals('.')) {
                e.Handled = false;
            } else {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Measure and find differ only in the argument 1 or 0 to autocalrot, and both set the
        /// status label to Calibrating.
        /// </summary>
        private void btnMeasureHome_Click(object sender, EventArgs e)
        {
            if (IsConnected) {
                driver.CommandString("dome autocalrot 1", false);
                lblShutterStatus.Text = "Calibrating";
            }
            SetUIState();
        }

        private void btnFindHome_Click(object sender, EventArgs e)
        {
            if (IsConnected) {
                driver.CommandString("dome autocalrot 0", false);
                lblShutterStatus.Text = "Calibrating";
            }
            SetUIState();
        }

        private void btnStopAll_Click(object sender, EventArgs e)
        {
            if (IsConnected) {
                driver.CommandString("dome abort", false);
                // After the abort the label is read back from getShutterStatus.
                lblShutterStatus.Text = getShutterStatus();
            }
            SetUIState();
        }

        /// <summary>
        /// Shown fires once the form is visible; choosing Cancel closes it at once.
        /// </summary>
        private void CaterpillarTestConf_Shown(object sender, EventArgs e)
        {
            var r = MessageBox.Show("This program is for advanced users and should not be needed for normal operation." +
                "\nIn case of doubt, please cancel now and use the standard ASCOM setup dialog", "Warning",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (r == DialogResult.Cancel) {
                Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on the explicit disposing path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
