// Stand-in for the ASCOM Platform's utilities (ASCOM.Utilities), which no package registry serves:
// the Profile store, kept in files so that every process reads what another wrote, and the
// TraceLogger, which writes its lines to a log file while it is enabled.
using System;
using System.Collections.Generic;
using System.IO;

namespace ASCOM.Utilities
{
    public class Profile : IDisposable
    {
        public string DeviceType { get; set; } = "Telescope";

        private string FileFor(string driverId)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Profile", DeviceType, driverId + ".txt");
        }

        private Dictionary<string, string> Read(string driverId)
        {
            var values = new Dictionary<string, string>();
            string file = FileFor(driverId);
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return values;
        }

        public string GetValue(string driverId, string name)
        {
            return GetValue(driverId, name, "", "");
        }

        public string GetValue(string driverId, string name, string subKey)
        {
            return GetValue(driverId, name, subKey, "");
        }

        public string GetValue(string driverId, string name, string subKey, string defaultValue)
        {
            string key = string.IsNullOrEmpty(subKey) ? name : subKey + "\\" + name;
            string value;
            return Read(driverId).TryGetValue(key, out value) ? value : defaultValue;
        }

        public void WriteValue(string driverId, string name, string value)
        {
            var values = Read(driverId);
            values[name] = value;
            string file = FileFor(driverId);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines);
        }

        public void Dispose() { }
    }

    public class TraceLogger : IDisposable
    {
        private readonly string logFileType;
        private string logFile;

        public TraceLogger(string logFileName, string logFileType)
        {
            this.logFileType = logFileType;
            if (!string.IsNullOrEmpty(logFileName)) logFile = logFileName;
        }

        public bool Enabled { get; set; }

        public void LogMessage(string identifier, string message)
        {
            if (!Enabled) return;
            if (logFile == null)
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ASCOM", "Logs " + DateTime.Now.ToString("yyyy-MM-dd"));
                Directory.CreateDirectory(folder);
                logFile = Path.Combine(folder, "ASCOM." + logFileType + "." + DateTime.Now.ToString("HHmm.ssfff") + ".txt");
            }
            File.AppendAllText(logFile, DateTime.Now.ToString("HH:mm:ss.fff") + " " + identifier + " " + message + Environment.NewLine);
        }

        /// <summary>
        /// Empty, unlike ASCOM's TraceLogger, whose Dispose closes its log; here each line opens
        /// and closes the file.
        /// </summary>
        public void Dispose() { }
    }
}
