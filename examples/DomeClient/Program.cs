// Example ASCOM client: creates the Caterpillar dome driver as a client does and runs the actions
// named on its command line, in order, printing each result or the exception's message.
//   mono bin/DomeClient.exe connect info status slew=90 wait=5 status open close park setpark home
//        cmd="seletek version" sync=10 abort setup disconnect
using System;
using System.Globalization;
using System.Threading;

namespace DomeClient
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Every action in args runs against this one driver object, in the order given.
            var dome = new ASCOM.DriverAccess.Dome("ASCOM.Caterpillar.Dome");
            foreach (string arg in args)
            {
                // The argument splits at its first '=': "slew=90" gives action "slew" and value
                // "90", "cmd=seletek version" keeps its space in the value, and an argument with
                // no '=' gets value "", which makes Number throw.
                int eq = arg.IndexOf('=');
                string action = eq < 0 ? arg : arg.Substring(0, eq);
                string value = eq < 0 ? "" : arg.Substring(eq + 1);
                Console.Write(arg + ": ");
                // Each action's exception is caught here, so its message is printed after "arg: "
                // and the remaining actions still run.
                try
                {
                    Console.WriteLine(Run(dome, action, value));
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        static double Number(string value)
        {
            // Invariant culture makes "90.5" parse the same under every locale, while "90,5"
            // throws FormatException.
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        static string Run(ASCOM.DriverAccess.Dome dome, string action, string value)
        {
            switch (action)
            {
                case "setup": dome.SetupDialog(); return "closed";
                // Connected is read back after the set, so the line shows the state the driver
                // reports, not the one requested.
                case "connect": dome.Connected = true; return dome.Connected ? "connected" : "not connected";
                case "disconnect": dome.Connected = false; return dome.Connected ? "connected" : "not connected";
                case "info":
                    return dome.Name + " | " + dome.Description + " | " + dome.DriverInfo + " | " + dome.DriverVersion + " | " + dome.InterfaceVersion;
                case "status":
                    return "azimuth " + dome.Azimuth.ToString(CultureInfo.InvariantCulture) + ", slewing " + dome.Slewing + ", at home " + dome.AtHome +
                        ", at park " + dome.AtPark + ", shutter " + dome.ShutterStatus;
                // The reply only says the call returned, since the slew goes on after it; follow
                // it with wait and status to see the movement.
                case "slew": dome.SlewToAzimuth(Number(value)); return "slewing";
                case "sync": dome.SyncToAzimuth(Number(value)); return "synced";
                case "abort": dome.AbortSlew(); return "aborted";
                case "open": dome.OpenShutter(); return "opening";
                case "close": dome.CloseShutter(); return "closing";
                case "park": dome.Park(); return "parking";
                case "setpark": dome.SetPark(); return "park set";
                case "home": dome.FindHome(); return "finding home";
                case "cmd": return dome.CommandString(value, false);
                // The value is in seconds and may be fractional: "wait=0.5" sleeps half a second.
                case "wait": Thread.Sleep(TimeSpan.FromSeconds(Number(value))); return "waited";
                // An unknown action is only reported and does not end the run.
                default: return "unknown action";
            }
        }
    }
}
