using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ASCOM.Caterpillar;
using Xunit;

namespace Caterpillar.Tests
{
    /// <summary>
    /// The status window program, with this process as the client that connected the driver and
    /// serves it, as the program that loaded the driver does.
    /// </summary>
    public class StatusWindowTests
    {
        internal static void ServedAndConnected(Action<ASCOM.DriverAccess.Dome, StandIn> job, string board = "7:1.2.3")
        {
            using (var standIn = new StandIn(board))
            {
                DriverTests.SaveConnection(standIn);
                var dome = new ASCOM.DriverAccess.Dome("ASCOM.Caterpillar.Dome");
                try
                {
                    dome.Connected = true;
                    job(dome, standIn);
                }
                finally
                {
                    // Runs in finally, so cleanup also happens when the job's assertions throw.
                    dome.Dispose();
                    Helper.Disconnect();
                }
            }
        }

        /// <summary>Runs a form on an STA thread of its own, as its program does.</summary>
        internal static Thread RunForm(Func<Form> create, out Form form)
        {
            Form created = null;
            var ready = new ManualResetEvent(false);
            // Load fires inside Application.Run, so ready is set only once the form's message loop
            // is running.
            var thread = new Thread(() => { created = create(); created.Load += (s, e) => ready.Set(); Application.Run(created); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Fails the test if the form has not loaded within 10 s.
            Assert.True(ready.WaitOne(10000));
            form = created;
            return thread;
        }

        internal static string Text(Form form, string control)
        {
            // Find searches nested controls too, and Invoke reads Text on the form's own thread;
            // [0] throws if no control has that name.
            return (string)form.Invoke((Func<string>)(() => form.Controls.Find(control, true)[0].Text));
        }

        [Fact]
        public void ShowsTheConnectedDomeAndClosesOnDisconnect()
        {
            ServedAndConnected((dome, standIn) =>
            {
                Form form;
                // The test expects the true argument to make the window topmost.
                Thread thread = RunForm(() => new FormStatus(true), out form);
                Assert.True(form.TopMost);
                Assert.True(DriverTests.Until(() => Text(form, "lblState") == "At home"));
                Assert.Equal("Azimuth: 0.0", Text(form, "lblAzimuth"));
                Assert.Equal("Shutter: Closed", Text(form, "lblShutter"));
                dome.SlewToAzimuth(30);
                Assert.True(DriverTests.Until(() => Text(form, "lblState") == "Moving"));
                dome.CommandBool("setFwInProgress", true);
                Assert.True(DriverTests.Until(() => Text(form, "lblState") == "Firmware update in progress"));
                // Clears the flag again before disconnecting.
                dome.CommandBool("setFwInProgress", false);
                dome.Connected = false;
                // Join succeeds only if the form closed itself after the disconnect, ending its
                // message loop.
                Assert.True(thread.Join(5000));
            });
        }

        [Fact]
        public void RunsOneStatusWindowAtATimeThatClosesOnDisconnect()
        {
            ServedAndConnected((dome, standIn) =>
            {
                string exe = Path.Combine(StandIn.Bin, "CaterpillarDomeStatus.exe");
                var first = Process.Start(new ProcessStartInfo("mono", exe + " top") { UseShellExecute = false });
                // Gives the first instance time to start before the second is launched.
                Thread.Sleep(3000);
                var second = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false });
                // The second instance must exit on its own within 5 s while the first keeps
                // running, and the first must then exit after the disconnect.
                Assert.True(second.WaitForExit(5000));
                Assert.False(first.HasExited);
                dome.Connected = false;
                Assert.True(first.WaitForExit(5000));
            });
        }
    }
}
