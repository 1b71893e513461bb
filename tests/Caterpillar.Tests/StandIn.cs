/*
 * Launches the controller program under mono as a child process for tests, optionally alongside a
 * Python HTTP firmware server and a socat pty pair, and collects every child's standard output
 * lines into one shared list. The constructor picks a free loopback port, starts the helper
 * processes before the controller, then polls the captured output for the startup banner. Ask
 * sends one framed command to that port over UDP and strips the framing from the reply. Dispose
 * kills every process that Start launched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Caterpillar.Tests
{
    /// <summary>
    /// Starts the controller stand-in on a free loopback UDP port and, when asked, on one end
    /// of a socat pty pair whose other end the driver opens.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly; the controller executable and the stubs folder are located
        /// relative to it.
        /// </summary>
        public static readonly string Bin = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
        public readonly string Port;
        public readonly string SerialPath;
        /// <summary>
        /// Filled from process output events on other threads, so every access goes through a lock
        /// on the list itself.
        /// </summary>
        public readonly List<string> Output = new List<string>();
        private readonly List<Process> processes = new List<Process>();

        /// <summary>With firmware, the firmware server of stubs/firmware runs too, and the controller downloads from it.</summary>
        public StandIn(string board = "7:1.2.3", bool serial = false, bool firmware = false)
        {
            // The same port string names the controller's UDP port and the temporary pty folder.
            Port = FreePort();
            string args = "--udp " + Port + " --board \"" + board + "\"";
            if (firmware)
            {
                // The port of the firmware server in the advanced program's App.config.
                string folder = Path.GetFullPath(Path.Combine(Bin, "..", "stubs", "firmware"));
                // The firmware server is started before the controller, and the sleep below gives
                // it time to start listening.
                Start("python3", "-m http.server 8079 --bind 127.0.0.1 --directory " + folder);
                args += " --ota-url http://127.0.0.1:8079/caterpillarR/current/caterpillarR.bin";
                Thread.Sleep(1000);
            }
            if (serial)
            {
                string dir = Path.Combine(Path.GetTempPath(), "caterpillar-" + Port);
                Directory.CreateDirectory(dir);
                SerialPath = Path.Combine(dir, "driver");
                Start("socat", "pty,raw,echo=0,link=" + SerialPath + " pty,raw,echo=0,link=" + dir + "/controller");
                // Waits at most 50 × 100 ms = 5 s for socat to create the controller link, and
                // carries on even if the link never appears.
                for (int i = 0; i < 50 && !File.Exists(dir + "/controller"); i++) Thread.Sleep(100);
                args += " --crc --serial " + dir + "/controller";
            }
            Start("mono", Path.Combine(Bin, "CaterpillarController.exe") + " " + args);
            // Polls at most 100 × 100 ms = 10 s for the banner lines, two with serial and one
            // without, and returns even if they never appear.
            for (int i = 0; i < 100 && Lines().FindAll(l => l.StartsWith("Caterpillar controller")).Count < (serial ? 2 : 1); i++) Thread.Sleep(100);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port; disposing the socket then releases it
        /// for the controller.
        /// </summary>
        private static string FreePort()
        {
            using (var probe = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                probe.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)probe.LocalEndPoint).Port.ToString();
            }
        }

        /// <summary>Asks the controller one command over UDP, as the driver does, and gives the reply's value.</summary>
        public string Ask(string command)
        {
            using (var udp = new UdpClient())
            {
                // Receive throws a SocketException if no reply arrives within 2 s.
                udp.Client.ReceiveTimeout = 2000;
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes("!" + command + "#");
                udp.Send(bytes, bytes.Length, "127.0.0.1", int.Parse(Port));
                var from = new IPEndPoint(IPAddress.Any, 0);
                string reply = System.Text.Encoding.ASCII.GetString(udp.Receive(ref from));
                // Drops the first command.Length + 2 characters and the last one; for command "ab"
                // and reply "!ab=42#" (7 chars), that is Substring(4, 2) = "42". A reply that is
                // too short throws.
                return reply.Substring(command.Length + 2, reply.Length - command.Length - 3);
            }
        }

        public List<string> Lines()
        {
            // Returns a copy, so callers can search it while output handlers keep adding lines.
            lock (Output) return new List<string>(Output);
        }

        private void Start(string file, string args)
        {
            var p = new Process { StartInfo = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true } };
            // A null Data marks the end of the stream and is not stored.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            processes.Add(p);
        }

        public void Dispose()
        {
            foreach (var p in processes)
            {
                // Exceptions are ignored, for example when a process has already exited.
                try { p.Kill(); p.WaitForExit(2000); } catch (Exception) { }
            }
        }
    }
}
