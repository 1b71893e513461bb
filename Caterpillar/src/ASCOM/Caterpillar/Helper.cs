/*
 * Owns the single controller link that every Dome instance shares, and frames text commands for
 * it. Two flags drive the link: userWantsConnected records the client's intent and is set by
 * Connect and cleared by Disconnect, while physicallyConnected follows whether the link is
 * actually open. ConnStatus needs both. SendString reopens a dropped link on demand and tries each
 * message up to three times; after three failures it closes the link but keeps the intent, so the
 * next send tries to reconnect. Log lines go to a daily file under the common application data
 * folder, pruned by age.
 */
using System;
using static ASCOM.Caterpillar.SharedResources;
using System.IO;
using System.Windows.Forms;


namespace ASCOM.Caterpillar
{
    public static class Helper
    {
        /// <summary>
        /// Replaced on each open, and set to null when an open fails or the link is closed.
        /// </summary>
        private static iSLPConnection _connection;
        private static bool userWantsConnected;
        private static bool physicallyConnected;
        private const int maxSendRetries = 3;

        public static bool Connect()
        {
            // The intent is recorded before opening, so even after a failed open, later sends keep
            // trying to reconnect.
            userWantsConnected = true;
            return TryEnsureConnected();
        }

        public static void Disconnect()
        {
            userWantsConnected = false;
            physicallyConnected = false;

            if (_connection != null)
            {
                _connection.closeConnection();
                _connection = null;
            }
        }

        private static bool TryEnsureConnected()
        {
            // Returns at once while the link is up. Otherwise it builds a connection for the
            // current link type and opens it with the static settings from Dome: type 1 uses the
            // COM port, type 2 the IP address and UDP port, and any other type leaves the link
            // closed.
            if (physicallyConnected)
                return true;

            _connection = connection.generate(Dome.connType);

            bool ok = false;
            if (Dome.connType == 1)
                ok = _connection.connectTo(Dome.comPort);
            else if (Dome.connType == 2)
                ok = _connection.connectTo(Dome.ip, Dome.puerto);

            physicallyConnected = ok;
            if (!ok)
                _connection = null;

            return physicallyConnected;
        }

        public static bool ConnStatus
        {
            get { return userWantsConnected && physicallyConnected; }
        }

        public static string SendString(string message)
        {
            // Nothing is sent unless a client asked to connect, and every failure path returns an
            // empty string rather than throwing.
            if (!userWantsConnected)
                return "";

            if (!physicallyConnected)
                TryEnsureConnected();

            if (!physicallyConnected)
                return "";

            int attempts = maxSendRetries;

            // With maxSendRetries at 3, the post-decrement loop runs exactly three times. A null
            // reply or an exception counts as a failed attempt, while any non-null reply, even an
            // empty one, is returned at once.
            while (attempts-- > 0)
            {
                try
                {
                    string res = _connection.sendAndRx(message);
                    if (res != null)
                        return res;
                }
                catch
                {
                    // silencio total
                }
            }

            // error → caída física
            physicallyConnected = false;

            if (_connection != null)
            {
                _connection.closeConnection();
                _connection = null;
            }

            return "";
        }


        /// <summary>
        /// This call and the two below check only the physical link, not the client's intent, and
        /// none of them retries.
        /// </summary>
        public static void SendBytes(byte[] buffer)
        {
            if (!physicallyConnected)
                return;

            _connection.sendBytes(buffer);
        }

        public static string TryOnceToRx(bool tolerateErrors = false)
        {
            if (!physicallyConnected)
                return "";

            return _connection.tryOnceToRx(tolerateErrors);
        }


        public static bool IsCommandSupported(string message)
        {
            if (!physicallyConnected)
                return false;

            return _connection.isSupported(message);
        }

        public static string SendDomeCommand(string command)
        {
            return SendString(CreateDomeCommand(command));
        }
        public static string SendDomeCommand(string command, string value)
        {
            return SendString(CreateDomeCommand(command, value));
        }

        /// <summary>
        /// With raw true the command is sent exactly as given; otherwise it is wrapped as
        /// !command#.
        /// </summary>
        public static string SendGenericCommand(string command, bool raw)
        {
            //raw==true: comando answering queries
            if (raw)
            {
                return SendString(command);
            }
            else
            {
                return SendString("!" + command + "#");
            }

        }

        private static string CreateDomeCommand(string command)
        {
            return "!dome " + command + "#";
        }
        private static string CreateDomeCommand(string command, string value)
        {
            // A null or empty value adds no trailing space. For example, gotoaz with 90 gives
            // !dome gotoaz 90#, and status alone gives !dome status#.
            return (value == "" || value == null) ? "!dome " + command + "#" :
                                                "!dome " + command + " " + value + "#";
        }
        /*
         * Utils
         */

        public static string LogGetFolder() { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "CaterpillarDome"; }
        public static void LogWrite(string logMessage)
        {
            string folder = LogGetFolder();
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                int days = DomeConfiguration.limitDays;
                foreach (string file in Directory.GetFiles(folder, "*.log"))
                {
                    // Every write scans all .log files in the folder and deletes those created
                    // more than limitDays ago. With the 5-day limit, a file created six days
                    // earlier is removed.
                    if (new FileInfo(file).CreationTime.Add(TimeSpan.FromDays(days)) < DateTime.Now)
                    {
                        File.Delete(file);
                    }
                }
                // One file per day, named by the date in yyyyMMdd form followed by logFileName,
                // and opened for appending on each write.
                string logFile = DateTime.Now.ToString("yyyyMMdd") + DomeConfiguration.logFileName;
                using (StreamWriter w = File.AppendText(folder + Path.DirectorySeparatorChar + logFile))
                {
                    Log(logMessage, w);
                }
            }
            catch (Exception ex)
            {
                // Logging failures are written to the console and never reach the caller.
                Console.WriteLine("{0:dd/MM/yyyy HH:mm:ss} Error LogWrite: {1}", DateTime.Now, ex.Message);
            }
        }

        public static void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                txtWriter.WriteLine("{0:dd/MM/yyyy HH:mm:ss}: {1}", DateTime.Now, logMessage);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0:dd/MM/yyyy HH:mm:ss} Error Log: {1}", DateTime.Now, ex.Message);
            }
        }
    }

    /// <summary>
    /// Holds the command names sent after the dome prefix, the log file settings and the driver's
    /// short name that Dome returns as Name.
    /// </summary>
    class DomeConfiguration
    {
        public const string chini = "!";
        public const string domeGroup = "dome";
        public const string chend = "#";

        public static readonly string logFileName = "_ASCOM.Caterpillar.log";
        public static readonly int limitDays = 5;

        public static readonly string driverName = "Caterpillar ASCOM Driver";

        public static readonly string init = "init";
        public static readonly string gotoaz = "gotoaz";
        public static readonly string getaz = "getaz";
        public static readonly string setaz = "setaz";
        public static readonly string openshutter = "openshutter";
        public static readonly string closeshutter = "closeshutter";
        public static readonly string shutterstatus = "shutterstatus";
        public static readonly string gohome = "gohome";
        public static readonly string gopark = "gopark";
        public static readonly string athome = "athome";
        public static readonly string atpark = "atpark";
        public static readonly string setpark = "setpark";
        public static readonly string status = "status";
        public static readonly string abort = "abort";
        public static readonly string autocalrot = "autocalrot";
        public static readonly string autocalshutter = "autocalshutter";
        public static readonly string setshutterip = "setshutterip";
        public static readonly string getshutterenable = "getshutterenable";

    }

}
