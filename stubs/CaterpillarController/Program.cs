// Stand-in for the Caterpillar controller board, a device: it answers the controller protocol
// over UDP on 127.0.0.1 and, with --serial PATH, over a serial line (one end of a pty pair).
// Its state lives in memory and moves with time: slews, shutter travel, calibrations and
// firmware downloads take seconds.
//   mono CaterpillarController.exe [--udp PORT] [--serial PATH] [--board TVERSION] [--crc] [--ota-url URL]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CaterpillarController
{
    public class Controller
    {
        const double DegreesPerSecond = 5, ShutterSeconds = 3, CalibrationSeconds = 3, DownloadSeconds = 4;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static readonly Dictionary<string, string> StartValues = new Dictionary<string, string>
        {
            { "domerot home", "0" }, { "domerot park", "90" }, { "domerot maxfullrotsecs", "72" },
            { "domerot stepsperdegree", "100" }, { "domerot acceleration", "500" }, { "domerot maxspeed", "1000" },
            { "domerot minspeed", "100" }, { "domerot homesenssizedeg", "5" },
            { "shutter acceleration", "300" }, { "shutter maxspeed", "800" }, { "shutter minspeed", "80" },
            { "shutter safevoltage", "11" }, { "shutter timetoopensecs", "30" }, { "shutter timetoclosesecs", "30" },
            { "dome shutterenable", "1" }, { "dome weatherprotdisable", "0" }, { "dome shuttersafevoltage", "11.5" },
            { "dome shutterip", "127.0.0.1" }, { "dome shutterport", "10000" },
            { "wifi staact", "0" }, { "wifi stassid", "" }, { "wifi stapass", "" }, { "wifi apact", "1" },
            { "wifi apssid", "Caterpillar" }, { "wifi apautoshutdown", "0" },
            { "seletek dhcp", "1" }, { "seletek tip", "127.0.0.1" }, { "seletek tnm", "255.255.255.0" },
            { "seletek tgw", "127.0.0.1" }, { "seletek udplis", "10000" },
        };

        readonly Dictionary<string, string> settings = new Dictionary<string, string>(StartValues);
        readonly string board, otaUrl;
        readonly Stopwatch clock = Stopwatch.StartNew();
        double lastUpdate;
        double azimuth;
        double? target;
        int shutter = 1;
        double shutterDone = -1, rotCalDone = -1, shutterCalDone = -1, lumiCalDone = -1;
        double downloadStart = -1;
        int downloadSize;

        public Controller(string board, string otaUrl)
        {
            this.board = board;
            this.otaUrl = otaUrl;
        }

        double Now { get { return clock.Elapsed.TotalSeconds; } }

        double Setting(string name)
        {
            return double.Parse(settings[name], Inv);
        }

        void Update()
        {
            double now = Now, step = (now - lastUpdate) * DegreesPerSecond;
            lastUpdate = now;
            if (target.HasValue)
            {
                double diff = ((target.Value - azimuth) % 360 + 540) % 360 - 180;
                if (Math.Abs(diff) <= step) { azimuth = target.Value; target = null; }
                else azimuth = (azimuth + Math.Sign(diff) * step + 360) % 360;
            }
            if (shutterDone >= 0 && now >= shutterDone)
            {
                shutter = shutter == 2 ? 0 : 1;
                shutterDone = -1;
            }
        }

        bool Near(double az)
        {
            return !target.HasValue && Math.Abs(((az - azimuth) % 360 + 540) % 360 - 180) <= 0.5;
        }

        string Running(double until)
        {
            return Now < until ? "1" : "0";
        }

        /// <summary>Answers one command (without '!' and '#'): the value, or null for "!error".</summary>
        public string Answer(string command)
        {
            lock (this)
            {
                Update();
                string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string head = w.Length >= 2 ? w[0] + " " + w[1] : command;
                string arg = w.Length >= 3 ? string.Join(" ", w, 2, w.Length - 2) : "";
                bool shutterEnabled = settings["dome shutterenable"] == "1";
                switch (head)
                {
                    case "seletek tversion": return board;
                    case "seletek version":
                        string[] v = board.Split(':', ' ')[1].Split('.');
                        return "10" + v[0] + v[1] + v[2];
                    case "seletek echo": return arg;
                    case "dome getaz": return azimuth.ToString("0.0", Inv);
                    case "dome gotoaz": target = (double.Parse(arg, Inv) % 360 + 360) % 360; return "0";
                    case "dome status": return target.HasValue ? "1" : "0";
                    case "dome setaz": azimuth = double.Parse(arg, Inv); target = null; return "0";
                    case "dome abort": target = null; rotCalDone = shutterCalDone = -1; return "0";
                    case "dome gopark": target = Setting("domerot park"); return "0";
                    case "dome setpark": settings["domerot park"] = azimuth.ToString("0.0", Inv); return "0";
                    case "domerot calibrate": target = Setting("domerot home"); return "0";
                    case "dome athome": return Near(Setting("domerot home")) ? "1" : "0";
                    case "dome atpark": return Near(Setting("domerot park")) ? "1" : "0";
                    case "dome shutterisup": return shutterEnabled ? "1" : "0";
                    case "dome openshutter":
                    case "dome closeshutter":
                        if (!shutterEnabled) return null;
                        bool open = head == "dome openshutter";
                        if (shutter != (open ? 0 : 1))
                        {
                            shutter = open ? 2 : 3;
                            shutterDone = Now + ShutterSeconds;
                        }
                        return "0";
                    case "dome shutterstatus": return shutterEnabled ? shutter.ToString() : null;
                    case "dome autocalrot": rotCalDone = Now + CalibrationSeconds; return "0";
                    case "dome autocalshutter": shutterCalDone = Now + CalibrationSeconds; return "0";
                    case "lumi calibrate": lumiCalDone = Now + CalibrationSeconds; return "0";
                    case "lumi abortcalibration": lumiCalDone = -1; return "0";
                    case "domerot getcalibrationstatus": return Running(rotCalDone);
                    case "shutter getcalibrationstatus": return Running(shutterCalDone);
                    case "lumi getcalibrationstatus": return Running(lumiCalDone);
                    case "seletek httpotaupdate": return StartDownload(arg == "" ? otaUrl : arg);
                    case "seletek fwupdateinprogress":
                        if (downloadStart < 0) return "0";
                        int received = (int)(downloadSize * (Now - downloadStart + 0.5) / (DownloadSeconds + 1));
                        if (received >= downloadSize) { downloadStart = -1; return "0"; }
                        return received.ToString();
                    case "seletek savefs":
                    case "dome shuttersavefs":
                    case "seletek applynetc":
                    case "seletek reboot":
                        return "0";
                    case "seletek resetfs":
                        settings.Clear();
                        foreach (var pair in StartValues) settings.Add(pair.Key, pair.Value);
                        return "0";
                }
                if (w.Length >= 2 && (w[1].StartsWith("get") || w[1].StartsWith("set")))
                {
                    string name = w[0] + " " + w[1].Substring(3);
                    if (settings.ContainsKey(name))
                    {
                        if (w[1].StartsWith("get")) return settings[name];
                        settings[name] = arg;
                        return "0";
                    }
                }
                return null;
            }
        }

        string StartDownload(string url)
        {
            try
            {
                using (var web = new WebClient())
                    downloadSize = web.DownloadData(url).Length;
                downloadStart = Now;
                return "0";
            }
            catch (Exception)
            {
                return "1";
            }
        }

        /// <summary>Answers one frame "!command#" with "!command:value#" or "!error ...#".</summary>
        public string Reply(string frame)
        {
            // The echo is the command exactly as sent, trailing spaces included.
            string command = frame.TrimStart('!').TrimEnd('#');
            string value = Answer(command);
            return value == null ? "!error unsupported command#" : "!" + command + ":" + value + "#";
        }
    }

    public static class Crc16
    {
        /// <summary>CRC-16/CCITT-FALSE: polynomial 0x1021, start 0xFFFF, no reflection.</summary>
        public static ushort Of(string text)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in Encoding.ASCII.GetBytes(text))
            {
                crc ^= (ushort)(b << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            int udpPort = 10000;
            string serial = null, board = "7:1.2.3", otaUrl = null;
            bool crc = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--udp": udpPort = int.Parse(args[++i]); break;
                    case "--serial": serial = args[++i]; break;
                    case "--board": board = args[++i]; break;
                    case "--crc": crc = true; break;
                    case "--ota-url": otaUrl = args[++i]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            var controller = new Controller(board, otaUrl);
            if (serial != null)
                new Thread(() => ServeSerial(controller, serial, crc)) { IsBackground = true }.Start();
            ServeUdp(controller, udpPort);
            return 0;
        }

        static void ServeUdp(Controller controller, int port)
        {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine("Caterpillar controller on UDP 127.0.0.1:" + port);
            var buffer = new byte[8192];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n = socket.ReceiveFrom(buffer, ref from);
                string reply = controller.Reply(Encoding.ASCII.GetString(buffer, 0, n));
                socket.SendTo(Encoding.ASCII.GetBytes(reply), from);
            }
        }

        static void ServeSerial(Controller controller, string path, bool crc)
        {
            using (var input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Console.WriteLine("Caterpillar controller on serial " + path + (crc ? " with CRC" : ""));
                var frame = new StringBuilder();
                int b;
                while ((b = input.ReadByte()) >= 0)
                {
                    char c = (char)b;
                    if (c == '!') frame.Clear();
                    frame.Append(c);
                    if (c != '#') continue;
                    string body = frame.ToString(1, frame.Length - 2);
                    Console.WriteLine("serial rx " + frame);
                    frame.Clear();
                    int digits = 0;
                    while (digits < body.Length && char.IsDigit(body[digits])) digits++;
                    if (digits > 0)
                    {
                        ushort sum;
                        if (!ushort.TryParse(body.Substring(0, digits), out sum) || sum != Crc16.Of(body.Substring(digits)))
                            continue;
                        body = body.Substring(digits);
                    }
                    string reply = controller.Reply(body);
                    if (crc)
                    {
                        string inner = reply.Substring(1, reply.Length - 2);
                        reply = "!" + Crc16.Of(inner) + inner + "#";
                    }
                    byte[] bytes = Encoding.ASCII.GetBytes(reply);
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }
            }
        }
    }
}
