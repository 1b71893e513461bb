using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ASCOM.Caterpillar;
using ASCOM.Utilities;
using Xunit;

namespace Caterpillar.Tests
{
    /// <summary>The setup dialog's jobs, driven through its named controls as a user clicks them.</summary>
    public class SetupDialogTests
    {
        internal static Form WaitForm(Func<Form, bool> match)
        {
            Form found = null;
            // The lambda stores the match in found as a side effect, so the form can be returned
            // after Until succeeds; only visible forms count, and no match within Until's 15
            // seconds fails the assertion.
            Assert.True(DriverTests.Until(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f))) != null));
            return found;
        }

        internal static T Get<T>(Form form, string name) where T : Control
        {
            // The search covers nested containers too; a missing name throws on the index and a
            // control of another type throws on the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        internal static void OnUi(Form form, Action action)
        {
            // Invoke waits until the action has run on the form's thread. A click whose handler
            // shows a modal box would keep it waiting until the box closes, which is why such
            // clicks are posted with BeginInvoke instead.
            form.Invoke(action);
        }

        internal static TResult OnUi<TResult>(Form form, Func<TResult> func)
        {
            // Same marshalling for reads: the object that Invoke returns is cast back to TResult.
            return (TResult)form.Invoke(func);
        }

        /// <summary>Clicks a button, first showing the tab page it is on, as a user does.</summary>
        internal static void Click(Form form, string button)
        {
            OnUi(form, () =>
            {
                var target = Get<Button>(form, button);
                // Only a button whose direct parent is a TabPage switches the tab; one nested in a
                // panel inside a page is pressed without it.
                var page = target.Parent as TabPage;
                if (page != null)
                    ((TabControl)page.Parent).SelectedTab = page;
                target.PerformClick();
            });
        }

        /// <summary>Answers the message box that the form opens with the button whose text is given.</summary>
        internal static void Answer(string button)
        {
            Form box = WaitForm(f => f.GetType().Name == "MessageBoxForm");
            // The box is found by its form's type name, and button texts are compared with
            // ampersands removed, so a mnemonic such as &Yes still matches Yes.
            OnUi(box, () => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
        }

        /// <summary>
        /// Opens the setup dialog as a client's SetupDialog() does, on an STA thread of its own, runs
        /// the job on it and waits until the dialog has closed; then, before any cleanup, runs
        /// afterClose on the client's Dome that opened it.
        /// </summary>
        internal static void WithSetupDialog(Action<Form> job, Action<Dome> afterClose = null)
        {
            var dome = new Dome();
            // The thread is set to STA before Start, as Windows Forms dialogs need; the test
            // thread stays free to drive the dialog.
            var thread = new Thread(dome.SetupDialog);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            try
            {
                job(WaitForm(f => f.Name == "SetupDialogForm"));
                // The dialog must close within ten seconds of the job, or the test fails before
                // afterClose runs.
                Assert.True(thread.Join(10000));
                afterClose?.Invoke(dome);
            }
            finally
            {
                // A copy of OpenForms is iterated because closing forms changes the collection;
                // each form is closed on its own thread.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    open.Invoke((Action)open.Close);
                thread.Join(5000);
                dome.Dispose();
                // Pending finalizers are run before Helper.Disconnect drops the shared connection.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Helper.Disconnect();
            }
        }

        private static string Saved(string name)
        {
            using (var profile = new Profile { DeviceType = "Dome" })
                return profile.GetValue("ASCOM.Caterpillar.Dome", name);
        }

        private static void Save(string name, string value)
        {
            using (var profile = new Profile { DeviceType = "Dome" })
                profile.WriteValue("ASCOM.Caterpillar.Dome", name, value);
        }

        [Fact]
        public void OkSavesTheConnectionAndTheTraceThatTheNextConnectUses()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                // A wrong port is saved first, so a passing check proves the port came from the
                // dialog's OK.
                Save("UDP port", "1");
                WithSetupDialog(form =>
                {
                    OnUi(form, () => Get<TextBox>(form, "txBPort").Text = standIn.Port);
                    OnUi(form, () => Get<CheckBox>(form, "chkTrace").Checked = true);
                    Click(form, "cmdOK");
                });
                Assert.Equal(standIn.Port, Saved("UDP port"));
                // The trace log is named after today's date in the Helper's log folder; deleting
                // it first means the fwVersion line found later was written by this connect.
                string log = System.IO.Path.Combine(Helper.LogGetFolder(), DateTime.Now.ToString("yyyyMMdd") + "_ASCOM.Caterpillar.log");
                System.IO.File.Delete(log);
                var dome = new Dome();
                dome.Connected = true;
                Assert.Equal("123", dome.CommandString("fwVersion", false));
                dome.Dispose();
                // Trace Level is written back to false before the check, so the trace switched on
                // by the dialog does not carry into other tests.
                Save("Trace Level", "false");
                Assert.Contains("fwVersion: 123", System.IO.File.ReadAllText(log));
            }
        }

        [Fact]
        public void CancelKeepsTheSavedConnection()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    OnUi(form, () => Get<TextBox>(form, "txBPort").Text = "12345");
                    Click(form, "cmdCancel");
                });
                Assert.Equal(standIn.Port, Saved("UDP port"));
            }
        }

        [Fact]
        public void UsbWithoutAPortKeepsTheDialogOpen()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    // Choosing USB with no COM port selected makes OK show a message box; the
                    // click is posted so Answer can dismiss the box from this thread.
                    OnUi(form, () => { Get<RadioButton>(form, "rButCOM").Checked = true; Get<ComboBox>(form, "comboBoxComPort").SelectedIndex = -1; });
                    OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "cmdOK").PerformClick));
                    Answer("OK");
                    Thread.Sleep(500);
                    // After the box the dialog must still be open, and Cancel then leaves Conn
                    // type at 2, the UDP value that SaveConnection wrote.
                    Assert.True(OnUi(form, () => form.Visible));
                    Click(form, "cmdCancel");
                });
                Assert.Equal("2", Saved("Conn type"));
            }
        }

        [Fact]
        public void ConfiguresARotatorAppliesReloadsAndHides()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                standIn.Ask("domerot sethome 400");
                WithSetupDialog(form =>
                {
                    System.Drawing.Size small = OnUi(form, () => form.Size);
                    // Opening the configuration disables btnConfig, keeps the dome panel hidden
                    // for this rotator board and fills the fields from the controller.
                    Click(form, "btnConfig");
                    Assert.False(OnUi(form, () => Get<Button>(form, "btnConfig").Enabled));
                    Assert.False(OnUi(form, () => Get<Panel>(form, "panelDome").Visible));
                    Assert.Equal(359.5m, OnUi(form, () => Get<NumericUpDown>(form, "numHomeAz").Value));
                    Assert.Equal(90m, OnUi(form, () => Get<NumericUpDown>(form, "numParkAz").Value));
                    Assert.Equal(72m, OnUi(form, () => Get<NumericUpDown>(form, "numFullRotation").Value));
                    Assert.Equal(11.5m, OnUi(form, () => Get<NumericUpDown>(form, "numVoltage").Value));

                    OnUi(form, () => Get<NumericUpDown>(form, "numParkAz").Value = 100);
                    // Reload last puts back the controller's park of 90 over the edited 100 and
                    // leaves nothing to apply, so Apply is disabled.
                    Click(form, "btnReloadLast");
                    Assert.Equal(90m, OnUi(form, () => Get<NumericUpDown>(form, "numParkAz").Value));
                    Assert.False(OnUi(form, () => Get<Button>(form, "btnApplyValues").Enabled));

                    OnUi(form, () => Get<NumericUpDown>(form, "numHomeAz").Value = 10.5m);
                    OnUi(form, () => Get<NumericUpDown>(form, "numVoltage").Value = 11);
                    Click(form, "btnApplyValues");
                    Assert.Equal("10.50000", standIn.Ask("domerot gethome"));
                    Assert.Equal("11.00000", standIn.Ask("dome getshuttersafevoltage"));
                    Assert.True(OnUi(form, () => Get<Button>(form, "btnConfig").Enabled));
                    Assert.Equal(small, OnUi(form, () => form.Size));

                    // Closing the configuration without applying must restore the same state as
                    // Apply did.
                    Click(form, "btnConfig");
                    Click(form, "btnCloseConfig");
                    Assert.True(OnUi(form, () => Get<Button>(form, "btnConfig").Enabled));
                    Assert.Equal(small, OnUi(form, () => form.Size));
                    // Nothing is left unapplied after Apply, so Cancel closes.
                    Click(form, "cmdCancel");
                });
            }
        }

        [Fact]
        public void AfterConfigurationTheClientConnectsAndDisconnectsInFull()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    Click(form, "btnConfig");
                    Assert.True(OnUi(form, () => Get<CheckBox>(form, "chkShutterEnable").Checked));
                    Click(form, "cmdCancel");
                }, dome =>
                {
                    // The connect reads the shutter enable again only when it goes its full path.
                    standIn.Ask("dome setshutterenable 0");
                    // The Dome that showed the dialog connects after the dialog has closed;
                    // ShutterEnabled must reflect the 0 just set, and the disconnect must go
                    // through.
                    dome.Connected = true;
                    Assert.False(dome.CommandBool("ShutterEnabled", false));
                    dome.Connected = false;
                    Assert.False(dome.Connected);
                });
            }
        }

        [Fact]
        public void ConfiguresARelaysBoard()
        {
            // DetectsTheBoard expects this board string to read as a relays board.
            using (var standIn = new StandIn("0:1.2.3 CaterpillarR LOCo3mp 1.0 REB 1.2"))
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    Click(form, "btnConfig");
                    // On a relays board the dome panel shows, with open and close times, and the
                    // shutter enable can't be changed.
                    Assert.True(OnUi(form, () => Get<Panel>(form, "panelDome").Visible));
                    Assert.Equal(30m, OnUi(form, () => Get<NumericUpDown>(form, "numOpenTime").Value));
                    Assert.False(OnUi(form, () => Get<CheckBox>(form, "chkShutterEnable").Enabled));
                    Assert.True(OnUi(form, () => Get<Button>(form, "btnTuneRotMotor").Enabled));
                    // Reload last keeps the relays board's shutter control on.
                    Click(form, "btnReloadLast");
                    Assert.True(OnUi(form, () => Get<CheckBox>(form, "chkShutterEnable").Checked));
                    OnUi(form, () => Get<NumericUpDown>(form, "numCloseTime").Value = 45);
                    Click(form, "btnApplyValues");
                    // Apply must send the close time to the controller and keep the shutter
                    // enabled there.
                    Assert.Equal("45", standIn.Ask("shutter gettimetoclosesecs"));
                    Assert.Equal("1", standIn.Ask("dome getshutterenable"));
                    Click(form, "cmdCancel");
                });
            }
        }

        [Fact]
        public void RunsACalibrationUntilItFinishes()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    // The click is posted because it asks for confirmation; after Yes the
                    // calibration form opens and the controller must report calibration status 1.
                    OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "btnFindHome").PerformClick));
                    Answer("Yes");
                    Form calibration = WaitForm(f => f.Name == "FormCalibrationRunning");
                    Assert.Equal("1", standIn.Ask("domerot getcalibrationstatus"));
                    // The status label is polled until the run reports it has finished, and
                    // btnAbort is pressed before the dialog is cancelled.
                    Assert.True(DriverTests.Until(() => OnUi(calibration, () => Get<Label>(calibration, "lblStatus").Text) == "Calibration finished"));
                    Click(calibration, "btnAbort");
                    Click(form, "cmdCancel");
                });
            }
        }

        [Fact]
        public void CalibratesTheShutterAndAborts()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    Click(form, "btnConfig");
                    // Shutter calibration is reached from the configuration view; aborting must
                    // set the controller's shutter calibration status back to 0 at once.
                    OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "btnAutoCalShutter").PerformClick));
                    Answer("Yes");
                    Form calibration = WaitForm(f => f.Name == "FormCalibrationRunning");
                    Assert.Equal("1", standIn.Ask("shutter getcalibrationstatus"));
                    Click(calibration, "btnAbort");
                    Assert.Equal("0", standIn.Ask("shutter getcalibrationstatus"));
                    Click(form, "cmdCancel");
                });
            }
        }

        [Fact]
        public void UpdatesTheFirmwareAndEnablesTheButtonAgain()
        {
            using (var standIn = new StandIn(firmware: true))
            {
                DriverTests.SaveConnection(standIn);
                WithSetupDialog(form =>
                {
                    // The firmware button stays disabled while the update form is open and comes
                    // back once that form closes.
                    Click(form, "btnFirmware");
                    Assert.False(OnUi(form, () => Get<Button>(form, "btnFirmware").Enabled));
                    Form update = WaitForm(f => f.Name == "FormFirmwareUpdate");
                    Assert.Equal("FW v. 123", OnUi(update, () => Get<Label>(update, "lblFWVersion").Text));
                    Click(update, "btnUpdate");
                    // The status must first report bytes received during the transfer, then Update
                    // finished.
                    Assert.True(DriverTests.Until(() => OnUi(update, () => Get<Label>(update, "lblStatus").Text).EndsWith("bytes received")));
                    Assert.True(DriverTests.Until(() => OnUi(update, () => Get<Label>(update, "lblStatus").Text) == "Update finished"));
                    OnUi(update, update.Close);
                    Assert.True(DriverTests.Until(() => OnUi(form, () => Get<Button>(form, "btnFirmware").Enabled)));
                    Click(form, "cmdCancel");
                });
            }
        }

        [Fact]
        public void FactoryResetRestoresTheControllerValues()
        {
            using (var standIn = new StandIn())
            {
                DriverTests.SaveConnection(standIn);
                // A home of 33 is set first, so the reset is seen to restore 0 on the controller.
                standIn.Ask("domerot sethome 33");
                WithSetupDialog(form =>
                {
                    // Factory reset asks for confirmation, so the click is posted and answered
                    // Yes.
                    OnUi(form, () => form.BeginInvoke((Action)Get<Button>(form, "btnFactoryReset").PerformClick));
                    Answer("Yes");
                    Assert.True(DriverTests.Until(() => standIn.Ask("domerot gethome") == "0"));
                    Click(form, "cmdCancel");
                });
            }
        }
    }
}
