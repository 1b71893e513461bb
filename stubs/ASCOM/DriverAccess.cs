// Stand-in for COM activation of an ASCOM driver (ASCOM.DriverAccess.Dome). On Windows COM starts
// one local server process and every client talks to the same driver object. Here the first
// process that asks for a ProgId creates the driver class bearing that [ProgId] (looked up in the
// assemblies beside the program) and serves it to other processes over .NET Remoting on a fixed
// loopback TCP port; a later process gets a proxy to that same object. Every member forwards;
// Dispose also ends the serving, so that a later request creates the driver anew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using ASCOM.DeviceInterface;

namespace ASCOM.DriverAccess
{
    public class Dome : MarshalByRefObject, IDomeV2
    {
        public const int ServerPort = 11300;
        private static readonly Dictionary<string, Dome> served = new Dictionary<string, Dome>();
        private static bool serving, client;
        private readonly IDomeV2 driver;

        public Dome(string progId)
        {
            lock (served)
            {
                Dome server;
                if (served.TryGetValue(progId, out server))
                    driver = server.driver;
                else
                    driver = Serve(progId) ?? (IDomeV2)Activator.GetObject(typeof(Dome), "tcp://127.0.0.1:" + ServerPort + "/" + progId);
            }
        }

        private Dome(IDomeV2 driver)
        {
            this.driver = driver;
        }

        /// <summary>Creates and serves the driver when no other process serves one; null when another does.</summary>
        private static IDomeV2 Serve(string progId)
        {
            if (!serving && !client)
            {
                var provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                var props = new Hashtable { { "port", ServerPort }, { "bindTo", "127.0.0.1" }, { "name", "ASCOM" } };
                try
                {
                    ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), provider), false);
                    serving = true;
                }
                catch (SocketException)
                {
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                    client = true;
                }
            }
            if (client) return null;
            if (served.Count == 0)
                AppDomain.CurrentDomain.ProcessExit += ReleaseServed;
            var server = new Dome((IDomeV2)Activator.CreateInstance(FindDriver(progId)));
            served[progId] = server;
            RemotingServices.Marshal(server, progId);
            return server.driver;
        }

        /// <summary>
        /// Mono finalizes every object at exit after it has closed the console, where the driver's
        /// finalizer writes; as the end of a local server does, release the objects first.
        /// </summary>
        private static void ReleaseServed(object sender, EventArgs e)
        {
            lock (served)
                foreach (Dome server in served.Values) GC.SuppressFinalize(server.driver);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private static Type FindDriver(string progId)
        {
            var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try { assemblies.Add(Assembly.LoadFrom(file)); } catch (Exception) { }
            }
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; } catch (Exception) { continue; }
                foreach (Type type in types)
                {
                    var attr = type == null ? null : (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                    if (attr != null && attr.Value == progId) return type;
                }
            }
            throw new DriverException("No driver found for " + progId);
        }

        public override object InitializeLifetimeService() { return null; }

        public bool Connected { get { return driver.Connected; } set { driver.Connected = value; } }
        public string Name { get { return driver.Name; } }
        public string Description { get { return driver.Description; } }
        public string DriverInfo { get { return driver.DriverInfo; } }
        public string DriverVersion { get { return driver.DriverVersion; } }
        public short InterfaceVersion { get { return driver.InterfaceVersion; } }
        public ArrayList SupportedActions { get { return driver.SupportedActions; } }
        public void SetupDialog() { driver.SetupDialog(); }
        public string Action(string actionName, string actionParameters) { return driver.Action(actionName, actionParameters); }
        public void CommandBlind(string command, bool raw) { driver.CommandBlind(command, raw); }
        public bool CommandBool(string command, bool raw) { return driver.CommandBool(command, raw); }
        public string CommandString(string command, bool raw) { return driver.CommandString(command, raw); }
        public void Dispose()
        {
            driver.Dispose();
            lock (served)
                foreach (var pair in served)
                    if (pair.Value.driver == driver)
                    {
                        RemotingServices.Disconnect(pair.Value);
                        served.Remove(pair.Key);
                        break;
                    }
        }
        public double Azimuth { get { return driver.Azimuth; } }
        public bool Slewing { get { return driver.Slewing; } }
        public bool AtHome { get { return driver.AtHome; } }
        public bool AtPark { get { return driver.AtPark; } }
        public ShutterState ShutterStatus { get { return driver.ShutterStatus; } }
        public void SlewToAzimuth(double Azimuth) { driver.SlewToAzimuth(Azimuth); }
        public void SyncToAzimuth(double Azimuth) { driver.SyncToAzimuth(Azimuth); }
        public void AbortSlew() { driver.AbortSlew(); }
        public void OpenShutter() { driver.OpenShutter(); }
        public void CloseShutter() { driver.CloseShutter(); }
        public void Park() { driver.Park(); }
        public void SetPark() { driver.SetPark(); }
        public void FindHome() { driver.FindHome(); }
    }
}
