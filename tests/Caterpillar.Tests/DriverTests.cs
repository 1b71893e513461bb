using System;
using System.Globalization;
using System.Threading;
using ASCOM;
using ASCOM.Caterpillar;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using Xunit;

namespace Caterpillar.Tests
{
    /// <summary>The driver's jobs, through Dome as a client uses it, against the controller stand-in.</summary>
    public class DriverTests
    {
        /// <summary>
        /// Checks the condition first, then after each 100 ms sleep, seconds * 10 times in all: the
        /// default 15 gives 150 checks, about 15 seconds. A true result returns at once; a count of
        /// zero or less returns false without calling the condition.
        /// </summary>
        internal static bool Until(Func<bool> condition, int seconds = 15)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>Writes the connection to a new controller stand-in in the Profile, as the setup dialog does.</summary>
        internal static void SaveConnection(StandIn standIn)
        {
            using (var profile = new Profile { DeviceType = "Dome" })
            {
                profile.WriteValue("ASCOM.Caterpillar.Dome", "Conn type", standIn.SerialPath == null ? "2" : "1");
                profile.WriteValue("ASCOM.Caterpillar.Dome", "IP address", "127.0.0.1");
                profile.WriteValue("ASCOM.Caterpillar.Dome", "UDP port", standIn.Port);
                profile.WriteValue("ASCOM.Caterpillar.Dome", "COM Port", standIn.SerialPath ?? "");
                profile.WriteValue("ASCOM.Caterpillar.Dome", "Use status window", "false");
            }
        }

        /// <summary>
        /// Runs a job on a Dome that reads its connection to a new controller stand-in from the
        /// Profile and connects, then disposes both.
        /// </summary>
        internal static void Connected(Action<Dome, StandIn> job, string board = "7:1.2.3", bool serial = false)
        {
            using (var standIn = new StandIn(board, serial))
            {
                SaveConnection(standIn);
                var dome = new Dome();
                try
                {
                    dome.Connected = true;
                    job(dome, standIn);
                }
                finally
                {
                    dome.Dispose();
                    Helper.Disconnect();
                }
            }
        }

        [Fact]
        public void ConnectsAndDisconnectsOverUdp()
        {
            Connected((dome, standIn) =>
            {
                // The board 7:1.2.3 must report as a rotator, with version 123, which is 1.2.3
                // with the dots dropped.
                Assert.True(dome.CommandBool("isConnected", false));
                Assert.True(dome.CommandBool("isRotator", false));
                Assert.Equal("123", dome.CommandString("fwVersion", false));
                // After disconnecting, the same Dome's next query must see itself as disconnected.
                dome.Connected = false;
                Assert.False(dome.CommandBool("isConnected", false));
                // A Dome that reads the Profile itself finds the saved connection too.
                var reading = new Dome(true);
                reading.Connected = true;
                Assert.True(reading.CommandBool("isConnected", false));
                reading.Dispose();
            });
        }

        /// <summary>Runs the action where the culture writes a decimal comma.</summary>
        private static void WithDecimalComma(Action action)
        {
            // The caller's culture is kept and restored in finally, so a failing action can't
            // leave es-ES, which writes a decimal comma, on the test thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void ConnectsOverSerialWithChecksumsBothWays()
        {
            Connected((dome, standIn) =>
            {
                Assert.True(dome.Connected);
                Assert.Equal("123", dome.CommandString("fwVersion", false));
                Assert.Equal("42", dome.CommandString("seletek echo 42", false));
                Assert.Contains(standIn.Lines(), l => l.StartsWith("serial rx !" + Crc("seletek echo 42") + "seletek echo 42#"));
                // A command that gets no answer on the line is reported, not taken as answered.
                standIn.Dispose();
                Assert.Throws<NotConnectedException>(() => dome.SlewToAzimuth(30));
            }, serial: true);
        }

        /// <summary>
        /// CRC-16 over each character's low byte, most significant bit first, with polynomial
        /// 0x1021, starting at 0xFFFF and with no final xor, returned in decimal. For a first
        /// character 's' (0x73), the register goes 0xFFFF xor 0x7300 = 0x8CFF, and its first shift,
        /// with the top bit set, gives 0x19FE xor 0x1021 = 0x09DF.
        /// </summary>
        private static string Crc(string text)
        {
            ushort crc = 0xFFFF;
            foreach (char c in text)
            {
                crc ^= (ushort)(c << 8);
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc.ToString();
        }

        [Fact]
        public void SlewsReportsSlewingAndAborts()
        {
            Connected((dome, standIn) =>
            {
                Assert.Equal(0.0, dome.Azimuth);
                Assert.Throws<InvalidValueException>(() => dome.SlewToAzimuth(400));
                dome.SlewToAzimuth(5);
                Assert.True(dome.Slewing);
                Assert.True(Until(() => !dome.Slewing));
                Assert.Equal(5.0, dome.Azimuth);
                dome.SlewToAzimuth(90);
                // One second into the slew to 90, the abort must stop the dome somewhere from 6 to
                // 20, and half a second later it must not have moved.
                Thread.Sleep(1000);
                dome.AbortSlew();
                Assert.False(dome.Slewing);
                double stopped = dome.Azimuth;
                Assert.InRange(stopped, 6, 20);
                Thread.Sleep(500);
                Assert.Equal(stopped, dome.Azimuth);
                // Under a decimal comma the target must still reach the controller as stopped plus
                // 0.5, which is checked to one decimal place.
                WithDecimalComma(() => dome.SlewToAzimuth(stopped + 0.5));
                Assert.True(Until(() => !dome.Slewing));
                Assert.Equal(stopped + 0.5, dome.Azimuth, 1);
                // Once the controller is gone, a slew or an abort can't be sent and the client is told.
                standIn.Dispose();
                Assert.Throws<NotConnectedException>(() => dome.SlewToAzimuth(30));
                Assert.Throws<NotConnectedException>(() => dome.AbortSlew());
            });
        }

        [Fact]
        public void SyncsTheAzimuth()
        {
            Connected((dome, standIn) =>
            {
                // A sync must change the reported azimuth at once, with no wait; -1 is out of
                // range.
                dome.SyncToAzimuth(123.5);
                Assert.Equal(123.5, dome.Azimuth);
                Assert.Throws<InvalidValueException>(() => dome.SyncToAzimuth(-1));
                WithDecimalComma(() => dome.SyncToAzimuth(45.5));
                Assert.Equal(45.5, dome.Azimuth);
                standIn.Dispose();
                Assert.Throws<InvalidValueException>(() => dome.SyncToAzimuth(10));
            });
        }

        [Fact]
        public void OpensAndClosesTheShutter()
        {
            Connected((dome, standIn) =>
            {
                // The shutter must step through opening and closing before settling, each
                // transient state seen right after its call.
                Assert.True(dome.CommandBool("ShutterEnabled", false));
                Assert.Equal(ShutterState.shutterClosed, dome.ShutterStatus);
                dome.OpenShutter();
                Assert.Equal(ShutterState.shutterOpening, dome.ShutterStatus);
                Assert.True(Until(() => dome.ShutterStatus == ShutterState.shutterOpen));
                dome.CloseShutter();
                Assert.Equal(ShutterState.shutterClosing, dome.ShutterStatus);
                Assert.True(Until(() => dome.ShutterStatus == ShutterState.shutterClosed));
                // Turning the shutter enable off on the controller must make the status read as an
                // error without reconnecting.
                dome.CommandString("dome setshutterenable 0", false);
                Assert.Equal(ShutterState.shutterError, dome.ShutterStatus);
                standIn.Dispose();
                Assert.Throws<NotConnectedException>(() => dome.OpenShutter());
                Assert.Throws<NotConnectedException>(() => dome.CloseShutter());
            });
        }

        [Fact]
        public void ParksSetsParkAndFindsHome()
        {
            Connected((dome, standIn) =>
            {
                // Azimuth 0 counts as home at the start; after a sync to 10, SetPark makes 10 the
                // park, so Park from 5 must end at 10.
                Assert.True(dome.AtHome);
                dome.SyncToAzimuth(10);
                Assert.False(dome.AtHome);
                Assert.False(dome.AtPark);
                dome.SetPark();
                Assert.True(dome.AtPark);
                dome.SyncToAzimuth(5);
                dome.Park();
                Assert.True(Until(() => dome.AtPark));
                Assert.Equal(10.0, dome.Azimuth);
                dome.FindHome();
                Assert.True(Until(() => dome.AtHome));
                Assert.Equal(0.0, dome.Azimuth);
                standIn.Dispose();
                // With the controller gone, Park and SetPark are expected to raise
                // InvalidValueException and FindHome MethodNotImplementedException.
                Assert.Throws<InvalidValueException>(() => dome.Park());
                Assert.Throws<InvalidValueException>(() => dome.SetPark());
                Assert.Throws<MethodNotImplementedException>(() => dome.FindHome());
            });
        }

        [Fact]
        public void AnswersCommandStringAndCommandBool()
        {
            Connected((dome, standIn) =>
            {
                // With raw true the framed text is sent as given; with false the driver frames it
                // itself; both must return the bare reply.
                Assert.Equal("7", dome.CommandString("!seletek echo 7#", true));
                Assert.Equal("7", dome.CommandString("seletek echo 7", false));
                // completeStatus is read while the slew to 20 is still under way, and must read 1.
                dome.SlewToAzimuth(20);
                Assert.Equal("1", dome.CommandString("completeStatus", false));
                Assert.True(dome.CommandBool("isRotator", false));
                Assert.False(dome.CommandBool("isRelays", false));
                Assert.False(dome.CommandBool("isShutter", false));
                // An unknown controller command must give an empty string, while an unknown name
                // in CommandBool throws and CommandBlind throws for any command.
                Assert.Equal("", dome.CommandString("dome nosuchcommand", false));
                Assert.Throws<MethodNotImplementedException>(() => dome.CommandBool("nosuchcommand", false));
                Assert.Throws<MethodNotImplementedException>(() => dome.CommandBlind("seletek reboot", false));
                dome.Connected = false;
                // Once disconnected, CommandString answers empty instead of throwing.
                Assert.Equal("", dome.CommandString("seletek echo 7", false));
            });
        }

        [Fact]
        public void GivesItsInformationAndRefusesWhatItDoesNotImplement()
        {
            // This constructor takes an address and port directly and the Dome is never connected,
            // so the information properties and refusals are checked offline.
            var dome = new Dome(false, "127.0.0.1", "1");
            {
                Assert.Equal("Caterpillar ASCOM Driver", dome.Name);
                Assert.Equal("Caterpillar", dome.Description);
                Assert.StartsWith("Cyderia's Caterpillar ASCOM Dome driver. Version: 1.0", dome.DriverInfo);
                Assert.Equal("1.0", dome.DriverVersion);
                Assert.Equal(2, dome.InterfaceVersion);
                Assert.True(dome.CanPark && dome.CanSetAzimuth && dome.CanSyncAzimuth && dome.CanFindHome && dome.CanSetShutter && dome.CanSetPark);
                Assert.False(dome.CanSetAltitude || dome.CanSlave || dome.Slaved);
                Assert.Empty(dome.SupportedActions);
                Assert.Throws<ActionNotImplementedException>(() => dome.Action("x", ""));
                Assert.Throws<PropertyNotImplementedException>(() => dome.Altitude);
                Assert.Throws<PropertyNotImplementedException>(() => dome.Slaved = true);
                Assert.Throws<MethodNotImplementedException>(() => dome.SlewToAltitude(10));
                dome.Dispose();
            }
        }

        [Theory]
        [InlineData("0:1.2.3 CaterpillarR LOCo3mp 1.0 REB 1.2", false, true, false, "123")]
        [InlineData("0:1.2.3 Caterpillar LOCo3mp 1.0 None Mode=Rot", true, false, false, "123")]
        [InlineData("0:1.2.3 Something else", false, false, false, "-1")]
        [InlineData("7:2.0.1", true, false, false, "201")]
        [InlineData("8:1.2.3", false, false, true, "123")]
        [InlineData("5:1.2.3", false, false, false, "-1")]
        public void DetectsTheBoard(string board, bool rotator, bool relays, bool shutter, string version)
        {
            Connected((dome, standIn) =>
            {
                Assert.Equal(rotator, dome.CommandBool("isRotator", false));
                Assert.Equal(relays, dome.CommandBool("isRelays", false));
                Assert.Equal(shutter, dome.CommandBool("isShutter", false));
                Assert.Equal(version, dome.CommandString("fwVersion", false));
                // ShutterEnabled is expected true exactly when the board is a rotator or a relays
                // board.
                Assert.Equal(relays || rotator, dome.ShutterEnabled);
            }, board);
        }
    }
}
