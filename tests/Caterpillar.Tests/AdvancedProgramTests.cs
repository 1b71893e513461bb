using System;
using System.Threading;
using System.Windows.Forms;
using Caterpillar.test;
using Xunit;
using static Caterpillar.Tests.SetupDialogTests;

namespace Caterpillar.Tests
{
    /// <summary>The advanced configuration program's jobs, driven through its named controls.</summary>
    public class AdvancedProgramTests
    {
        /// <summary>Starts the program, accepts its warning, connects and runs the job, then closes it.</summary>
        private static void Connected(Action<Form, StandIn> job, string board = "7:1.2.3", bool firmware = false)
        {
            using (var standIn = new StandIn(board, firmware: firmware))
            {
                DriverTests.SaveConnection(standIn);
                Form form;
                // RunForm hands back both the UI thread and the form created on it; every later
                // access to the form goes through OnUi because the form belongs to that thread.
                Thread thread = StatusWindowTests.RunForm(() => new CaterpillarTestConf(), out form);
                try
                {
                    // Answer polls for the box with Until and fails the test if it never appears.
                    Answer("OK");
                    Assert.Equal("Connect", Text(form, "btnConnect"));
                    // The assertion right after the click expects the connect to have finished
                    // inside the click, with the button's text flipped to Disconnect.
                    Click(form, "btnConnect");
                    Assert.Equal("Disconnect", Text(form, "btnConnect"));
                    job(form, standIn);
                }
                finally
                {
                    // Close runs on the form's own thread; the join is bounded at ten seconds and
                    // its result is not checked.
                    OnUi(form, form.Close);
                    thread.Join(10000);
                    new ASCOM.DriverAccess.Dome("ASCOM.Caterpillar.Dome").Dispose();
                    ASCOM.Caterpillar.Helper.Disconnect();
                }
            }
        }

        private static string Text(Form form, string control)
        {
            return StatusWindowTests.Text(form, control);
        }

        private static void Type(Form form, string control, string text)
        {
            // Sets the text on the UI thread, which raises the control's TextChanged handlers,
            // though no key events are sent.
            OnUi(form, () => Get<Control>(form, control).Text = text);
        }

        [Fact]
        public void ConnectsShowsTheStatusAndDisconnects()
        {
            Connected((form, standIn) =>
            {
                // The status labels update asynchronously, so they are polled with Until rather
                // than read once.
                Assert.True(DriverTests.Until(() => Text(form, "lblDomeStatus") == "Dome online"));
                Assert.True(DriverTests.Until(() => Text(form, "lblShutterStatus") == "Shutter Closed"));
                // A second click on the same button disconnects, after which the dome label has to
                // fall back to offline.
                Click(form, "btnConnect");
                Assert.Equal("Connect", Text(form, "btnConnect"));
                Assert.True(DriverTests.Until(() => Text(form, "lblDomeStatus") == "Dome offline"));
            });
        }

        [Fact]
        public void ShowsAShutterBoardAsConnectedDirectly()
        {
            // The board string passed here is one DetectsTheBoard expects to read as a shutter
            // board only, which this label must report as connected directly.
            Connected((form, standIn) =>
                Assert.True(DriverTests.Until(() => Text(form, "lblShutterStatus") == "Shutter connected directly")), "8:1.2.3");
        }

        [Fact]
        public void MovesTheDome()
        {
            Connected((form, standIn) =>
            {
                // Starting at 357 makes the clockwise step cross north: the expected 2.0 is 357
                // plus 5 wrapped past 360, and counter-clockwise brings it back to 357.0.
                standIn.Ask("dome setaz 357");
                Click(form, "bntMoveCW");
                Assert.True(DriverTests.Until(() => standIn.Ask("dome getaz") == "2.0"));
                Click(form, "bntMoveCCW");
                Assert.True(DriverTests.Until(() => standIn.Ask("dome getaz") == "357.0"));
                // Set park stores the current azimuth, so the park read back is the 357.0 reached
                // above.
                Click(form, "bntSetPark");
                Assert.Equal("357.0", standIn.Ask("domerot getpark"));
                // Moving to 5 first means Home has to move the dome before athome can read 1.
                standIn.Ask("dome setaz 5");
                Click(form, "btnHome");
                Assert.True(DriverTests.Until(() => standIn.Ask("dome athome") == "1"));
                Click(form, "bntPark");
                Assert.True(DriverTests.Until(() => standIn.Ask("dome atpark") == "1"));
                // The status reads 1 after Rotate and 0 after Stop all, both checked at once
                // without waiting.
                Click(form, "btnRotate");
                Assert.Equal("1", standIn.Ask("dome status"));
                Click(form, "btnStopAll");
                Assert.Equal("0", standIn.Ask("dome status"));
                Click(form, "btnOpen");
                // Opening is awaited before Open, so the transient state and the final state must
                // both appear, in that order.
                Assert.True(DriverTests.Until(() => Text(form, "lblShutterStatus") == "Shutter Opening"));
                Assert.True(DriverTests.Until(() => Text(form, "lblShutterStatus") == "Shutter Open"));
                Click(form, "btnClose");
                // The close is confirmed from the controller's shutter status rather than from the
                // label.
                Assert.True(DriverTests.Until(() => standIn.Ask("dome shutterstatus") == "1"));
            });
        }

        [Fact]
        public void StartsTheCalibrations()
        {
            Connected((form, standIn) =>
            {
                Click(form, "btnCalibrateShutter");
                Assert.Equal("1", standIn.Ask("shutter getcalibrationstatus"));
                Assert.Equal("Calibrating", Text(form, "lblShutterStatus"));
                foreach (string button in new[] { "bntCalibrateRotation", "btnMeasureHome", "btnFindHome" })
                {
                    // An abort before each button keeps each check separate: without it, a 1 left
                    // by the previous button would pass the assertion unchanged.
                    standIn.Ask("dome abort");
                    Click(form, button);
                    Assert.Equal("1", standIn.Ask("domerot getcalibrationstatus"));
                }
            });
        }

        [Fact]
        public void GetsAndAppliesTheWifiStation()
        {
            Connected((form, standIn) =>
            {
                Click(form, "cmdGetSTAConfig");
                Assert.Equal("127.0.0.1", Text(form, "txBIP"));
                Assert.True(OnUi(form, () => Get<RadioButton>(form, "rdDHCP").Checked));
                Assert.False(OnUi(form, () => Get<TextBox>(form, "txBSSID").Enabled));
                // The station is switched on and static IP chosen before typing; the apply must
                // then store the SSID, the address and a DHCP flag of 0.
                OnUi(form, () => { Get<CheckBox>(form, "chkSTAAct").Checked = true; Get<RadioButton>(form, "rdStaticIP").Checked = true; });
                Type(form, "txBSSID", "observatory");
                Type(form, "txBIP", "127.0.0.2");
                Click(form, "ApplySTAConfig");
                Assert.Equal("observatory", standIn.Ask("wifi getstassid"));
                Assert.Equal("127.0.0.2", standIn.Ask("seletek gettip"));
                Assert.Equal("0", standIn.Ask("seletek getdhcp"));

                // An octet of 256 makes the address invalid; the click is posted with BeginInvoke
                // so this thread is free to answer the box it opens, and the saved address must
                // stay 127.0.0.2.
                Type(form, "txBIP", "127.0.0.256");
                OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "ApplySTAConfig").PerformClick));
                Answer("OK");
                Assert.Equal("127.0.0.2", standIn.Ask("seletek gettip"));

                // Switching the station off needs no SSID.
                OnUi(form, () => Get<CheckBox>(form, "chkSTAAct").Checked = false);
                Type(form, "txBSSID", "");
                Click(form, "ApplySTAConfig");
                Assert.Equal("0", standIn.Ask("wifi getstaact"));
            });
        }

        [Fact]
        public void GetsAndAppliesTheAccessPoint()
        {
            Connected((form, standIn) =>
            {
                Click(form, "cmdGetAPConfig");
                Assert.Equal("Caterpillar", Text(form, "txtAPSSID"));
                Assert.True(OnUi(form, () => Get<CheckBox>(form, "chkAPActive").Checked));
                Type(form, "txtAPSSID", "Dome2");
                // This apply opens a message box even with valid values, and the new SSID is
                // polled for only after the box is answered.
                OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "ApplyAPConfig").PerformClick));
                Answer("OK");
                Assert.True(DriverTests.Until(() => standIn.Ask("wifi getapssid") == "Dome2"));
            });
        }

        [Fact]
        public void GetsAndAppliesTheShutterLink()
        {
            Connected((form, standIn) =>
            {
                Click(form, "cmdGetShutterConfig");
                Assert.Equal("127.0.0.1", Text(form, "txShutterBIP"));
                Assert.Equal("10000", Text(form, "txShutterBPort"));
                Type(form, "txShutterBPort", "10001");
                Click(form, "cmdApplyShutterConfig");
                Assert.Equal("10001", standIn.Ask("dome getshutterport"));
                // 70000 lies above 65535, the largest port number, so the apply is refused with a
                // box and the port stays 10001.
                Type(form, "txShutterBPort", "70000");
                OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "cmdApplyShutterConfig").PerformClick));
                Answer("OK");
                Assert.Equal("10001", standIn.Ask("dome getshutterport"));
            });
        }

        [Fact]
        public void ReloadsAndAppliesTheMotorSettings()
        {
            Connected((form, standIn) =>
            {
                Click(form, "cmdReloadMotorRot");
                Assert.Equal("100", Text(form, "txtStepsPerDegree"));
                Type(form, "txtStepsPerDegree", "150");
                Click(form, "cmdApplyMotorRot");
                Assert.Equal("150", standIn.Ask("domerot getstepsperdegree"));
                Click(form, "cmdReloadMotorShutter");
                Assert.Equal("800", Text(form, "txtMaxSpeedShut"));
                Type(form, "txtMaxSpeedShut", "900");
                Click(form, "cmdApplyMotorShutter");
                Assert.Equal("900", standIn.Ask("shutter getmaxspeed"));
            });
        }

        [Fact]
        public void SendsARawCommand()
        {
            Connected((form, standIn) =>
            {
                Type(form, "textCommand", "seletek echo hello");
                Click(form, "cmdSendCommand");
                // The log line is the command, a colon, the controller's reply and a CRLF.
                Assert.Equal("seletek echo hello: hello\r\n", Text(form, "textLog"));
                // A command of only a space is refused with a message box and leaves the log as it
                // was.
                Type(form, "textCommand", " ");
                OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "cmdSendCommand").PerformClick));
                Answer("OK");
                Assert.Equal("seletek echo hello: hello\r\n", Text(form, "textLog"));
            });
        }

        [Fact]
        public void ShowsTheFirmwareVersionsAndUpdates()
        {
            Connected((form, standIn) =>
            {
                // Index 5 selects the firmware tab; the label for the available version fills in
                // asynchronously, so it is polled.
                OnUi(form, () => Get<TabControl>(form, "tabControl").SelectedIndex = 5);
                Assert.True(DriverTests.Until(() => Text(form, "lblVersionNewFirmware") == "1.3.0"));
                Assert.Equal("1.2.3", Text(form, "lblVersionFirmware"));
                Click(form, "cmdUpgrade");
                // The progress bar must appear while the update runs, hold a value from 1 to
                // 65535, and hide again when the update ends.
                Assert.True(DriverTests.Until(() => OnUi(form, () => Get<ProgressBar>(form, "pBarUpdate").Visible)));
                Assert.InRange(OnUi(form, () => Get<ProgressBar>(form, "pBarUpdate").Value), 1, 65535);
                Assert.True(DriverTests.Until(() => !OnUi(form, () => Get<ProgressBar>(form, "pBarUpdate").Visible)));
                // The alternative upgrade is checked on the controller: its update-in-progress
                // value must be above 0 right after the click.
                Click(form, "cmdUpgradeAlt");
                Assert.True(int.Parse(standIn.Ask("seletek fwupdateinprogress")) > 0);
                Assert.True(DriverTests.Until(() => OnUi(form, () => Get<ProgressBar>(form, "pBarUpdate").Visible)));
            }, firmware: true);
        }
    }
}
