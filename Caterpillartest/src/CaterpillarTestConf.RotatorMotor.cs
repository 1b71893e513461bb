/*
 * Copies six rotation-motor settings between this form's text boxes and the device, reading each
 * with a "domerot get…" command and writing it back with the matching "domerot set…" command
 * through driver.CommandString.
 */
using System;
using System.Windows.Forms;

namespace Caterpillar.test
{
    public partial class CaterpillarTestConf : Form
    {
        private void cmdReloadMotorRot_Click(object sender, EventArgs e)
        {
            // When not connected, no commands are sent and the boxes keep their previous text, but
            // SetUIState below still runs.
            if (IsConnected)
            {
                txtStepsPerDegree.Text = driver.CommandString("domerot getstepsperdegree", false);
                txtAccelerationRot.Text = driver.CommandString("domerot getacceleration", false);
                txtMaxSpeedRot.Text = driver.CommandString("domerot getmaxspeed", false);
                txtMinSpeedRot.Text = driver.CommandString("domerot getminspeed", false);
                txtHomeSensorPos.Text = driver.CommandString("domerot gethome", false);
                txtHomeSensorSize.Text = driver.CommandString("domerot gethomesenssizedeg", false);
            }

            SetUIState();
        }

        private void cmdApplyMotorRot_Click(object sender, EventArgs e)
        {
            // Each box's text is appended unchanged after a space, so a max-speed box holding 200
            // sends "domerot setmaxspeed 200"; the six writes follow the same order as the reads.
            driver.CommandString("domerot setstepsperdegree " + txtStepsPerDegree.Text, false);
            driver.CommandString("domerot setacceleration " + txtAccelerationRot.Text, false);
            driver.CommandString("domerot setmaxspeed " + txtMaxSpeedRot.Text, false);
            driver.CommandString("domerot setminspeed " + txtMinSpeedRot.Text, false);
            driver.CommandString("domerot sethome " + txtHomeSensorPos.Text, false);
            driver.CommandString("domerot sethomesenssizedeg " + txtHomeSensorSize.Text, false);
        }
    }
}
