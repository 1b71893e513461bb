/*
 * Provides two transports for a text command protocol whose frames start with '!' and end with
 * '#': a serial port and a UDP socket. Each is a single static instance handed out by
 * connection.generate, so every caller shares the same port or socket. Both derive from SLPBase,
 * which matches each reply against the command sent and returns only the reply's parameters. One
 * static lock serializes I/O across both transports, and static counters let several clients share
 * one link, which closes only when the last one calls closeConnection; sends on a closed link
 * return null, "" or nothing.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace ASCOM.Caterpillar
{
    public static class SharedResources
    {
        public static void Dispose()
        {
        }

        // this private variable may  be used to ensure serial port portion
        // of the shared resources can only be one at any given time
        private static readonly object lockObject = new object();

        // to count the number of connections for serial ports
        private static int serialConnectionCount = 0;

        // to count the number of connections for UDP
        private static int UDPConnectionCount = 0;

        /// <summary>
        /// Both transports are static fields, so a second caller asking for the same type gets the
        /// instance, and the open link, that the first caller set up.
        /// </summary>
        public static class connection
        {
            private static Serial serial = new Serial();
            private static UDP udp = new UDP();

            public static iSLPConnection generate(int tipo)
            {
                // tipo 1 selects the serial transport and 2 the UDP one; any other value throws a
                // plain Exception instead of returning null.
                switch (tipo)
                {
                    case 1: return serial;  //Serie
                    case 2: return udp;     //UDP
                    default: throw new Exception("Unknown connectTo type");
                }
            }
        }

        /// <summary>
        /// From interface in SharedResources
        /// </summary>
        public class SLPBase
        {
            /// <summary>
            /// SLPBase supplies the reply parsing shared by Serial and UDP; its transport methods
            /// return empty values until a subclass overrides them.
            /// </summary>
            public SLPBase()
            {
            }

            /// <summary>
            /// Succeeds only when sendAndRx returns exactly "22": checkRx strips the echoed
            /// command, so a reply of "!seletek echo 22", one more character, then "22#" yields
            /// "22". Any other reply, a closed link (null) or an "!error " reply ("") gives false.
            /// </summary>
            public bool ping()
            {
                if (sendAndRx("!seletek echo 22#") == "22") return true;
                return false;
            }


            /// <summary>
            /// From interface in SharedResources
            /// </summary>
            /// <param name="msg"></param>
            /// <returns></returns>
            public bool isSupported(string msg)
            {
                // Goes through sendBytes and a single tryOnceToRx rather than sendAndRx, so there
                // are no retries, and on Serial no CRC is added or checked; the message is sent
                // exactly as given.
                sendBytes(Encoding.ASCII.GetBytes(msg));
                string r = tryOnceToRx();
                // Only the command part is compared, so a supported command whose reply carries no
                // parameters still returns true; an empty reply from a timeout gives false.
                return commandIsSupported(msg, r);
            }

            /// <summary>
            /// Este metodo sera sobreescrito por lo metodos heredados que tengan implementaciones interesentes en esta clase\n
            /// El motivo de las implementaciones heredadas es en funcion de cierta logica a realizar en cada peticion de comando,\n
            /// por ejemplo se que en este comando siempre recibire toooodoo esto, o que algunos parametros son opcionales y otros no\n
            /// </summary>
            public virtual string sendAndRx(string msg)
            {
                // Serial and UDP override this; the base returns "", which ping reads as a failed
                // echo.
                return "";
            }

            /// <summary>
            /// Este metodo sera sobreescrito por lo metodos heredados que tengan implementaciones interesentes en esta clase\n
            /// El motivo de las implementaciones heredadas es en funcion de cierta logica a realizar en cada peticion de comando,\n
            /// por ejemplo se que en este comando siempre recibire toooodoo esto, o que algunos parametros son opcionales y otros no\n
            /// </summary>
            public virtual void sendBytes(byte[] data)
            {
            }

            /// <summary>
            /// Este metodo sera sobreescrito por lo metodos heredados que tengan implementaciones interesentes en esta clase\n
            /// El motivo de las implementaciones heredadas es en funcion de cierta logica a realizar en cada peticion de comando,\n
            /// por ejemplo se que en este comando siempre recibire toooodoo esto, o que algunos parametros son opcionales y otros no\n
            /// </summary>
            public virtual string tryOnceToRx(bool tolerateErrors = false)
            {
                // Overridden by Serial and UDP; both overrides return "" rather than null when
                // nothing arrives.
                return "";
            }

            /// <summary>
            /// To log information
            /// </summary>
            /// <param name="message"></param>
            /// <param name="args"></param>
            public void LogMessage(string message, params object[] args)
            {
            }

            /// <summary>
            /// To log information
            /// </summary>
            /// <param name="message"></param>
            public void LogMessage(string message)
            {
            }

            /// <summary>
            /// Procesa la respuesta recibida comparandola con el comando enviado. \n
            /// Devuelve los parametros de la respuesta, una cadena vacia si la respuesta es de tipo !error, \n
            /// o null si hay un error de protocolo \n
            /// </summary>
            /// <param name="sent"></param>
            /// <param name="rxed"></param>
            /// <returns></returns>
            public virtual string checkRx(string sent, string rxed)
            {
                // Compares sent minus its final '#' with the start of the reply, so the reply must
                // echo the command. Example: sent "!abc#" and reply "!abc 5#" match on "!abc";
                // parameters start at index 5 (sent.Length, skipping one separator character) and
                // stop before the final '#', giving "5".
                if (string.Compare(sent, 0, rxed, 0, sent.Length - 1) != 0)
                {
                    // A non-echo reply starting with "!error " yields "", which sendAndRx returns
                    // at once instead of retrying; anything else yields null so sendAndRx keeps
                    // reading.
                    if (string.Compare("!error ", 0, rxed, 0, 7) == 0)
                    {
                        LogMessage("Unsupported error, sent (" + sent + ") rxed (" + rxed + ")");
                        return "";
                    }
                    else
                    {
                        LogMessage("Protocol error, sent(" + sent + ") rxed (" + rxed + ")");
                        return null;
                    }
                }
                else
                {
                    LogMessage("SLP comms, sent(" + sent + ") rxed (" + rxed + ")");
                    return rxed.Substring(sent.Length, rxed.Length - sent.Length - 1);
                }
            }

            /// <summary>
            /// Similar que la anterior pero no comprueba parametros (asi nos sirve para antes de recibir o enviar parametros!)
            /// </summary>
            /// <param name="sent"></param>
            /// <param name="rxed"></param>
            /// <returns></returns>
            public virtual bool commandIsSupported(string sent, string rxed)
            {
                // Same echo test as checkRx but never extracts parameters, so it works on a bare
                // command; both failure kinds return false and differ only in the logged text.
                if (string.Compare(sent, 0, rxed, 0, sent.Length - 1) != 0)
                {
                    if (string.Compare("!error ", 0, rxed, 0, 7) == 0)
                    {
                        LogMessage("Unsupported, sent (" + sent + ") rxed (" + rxed + ")");
                        return false;
                    }
                    else
                    {
                        LogMessage("Protocol error, sent(" + sent + ") rxed (" + rxed + ")");
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

            /// <summary>
            /// The base answer is false; Serial reports the port state and UDP whether a socket
            /// exists.
            /// </summary>
            public virtual bool connIsOpen()
            {
                return false;
            }
        }

        /// <summary>
        /// Serial transport: one SerialPort shared by all clients, with a CRC layer that switches
        /// on once the device sends a frame carrying a valid CRC.
        /// </summary>
        class Serial : SLPBase, iSLPConnection
        {
            public class Crc16
            {
                /// <summary>
                /// CRC-16 in the byte-wise CCITT form (polynomial 0x1021) starting from 0xFFFF,
                /// over the first len bytes; len must not exceed bytes.Length, and len 0 returns
                /// 0xFFFF.
                /// </summary>
                public static ushort ComputeChecksum(byte[] bytes, int len)
                {
                    ushort crc = 0xffff;
                    for (int i = 0; i < len; ++i)
                    {
                        ushort x = (ushort)((crc >> 8) ^ bytes[i]);
                        x ^= (ushort)(x >> 4);
                        crc = (ushort)((crc << 8) ^ (ushort)(x << 12) ^ (ushort)(x << 5) ^ x);
                    }
                    return crc;
                }
            }

            private readonly SerialPort _serialPort = new SerialPort();
            /// <summary>
            /// Set by CheckCRC after the first valid CRC frame and never cleared in this class, so
            /// from then on every sendAndRx frame gets a CRC from InsertCRC.
            /// </summary>
            bool crcing = false;

            public bool connectTo()
            {
                // Serial needs a port name, so this overload always throws.
                throw new Exception("Nowhere to connect to!");
            }

            public bool connectTo(string portcom)
            {
                // The lock keeps a connect from reconfiguring the port while another thread is in
                // the middle of an exchange.
                lock (lockObject)
                try
                {
                    // Already open: the new client joins the existing connection and the count
                    // goes up, whatever port name it passed.
                    if (_serialPort.IsOpen)
                    {
                        serialConnectionCount++;
                        return true;
                    }
                    if (_serialPort.PortName != null)
                    {
                        try
                        {
                            // Close errors are ignored so an earlier port cannot stop the
                            // reconfiguration.
                            _serialPort.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    _serialPort.PortName = portcom;
                    // Fixed 115200 baud, 8 data bits, no parity, one stop bit; the device must use
                    // the same settings.
                    _serialPort.BaudRate = 115200;
                    _serialPort.Parity = Parity.None;
                    _serialPort.DataBits = 8;
                    _serialPort.StopBits = StopBits.One;

                    // These 500 ms timeouts bound how long each read or write inside sendAndRx can
                    // block while holding the lock.
                    _serialPort.ReadTimeout = 500;
                    _serialPort.WriteTimeout = 500;
                    _serialPort.Open();
                    // The count rises only after Open succeeds, so a failed attempt does not
                    // register a client.
                    serialConnectionCount++;
                    LogMessage("[ASCOM.CyderiaRoof.Connection] connection(" + portcom + "). Opened");
                    return true;
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.CyderiaRoof.Connection] connection(" + portcom + "). Error: " + ex.Message);
                    try { if (_serialPort.IsOpen) { _serialPort.Close(); } } catch (Exception) { }
                    // A failed open leaves the port closed and the count at zero.
                    serialConnectionCount = 0;
                    return false;
                }
            }

            public bool connectTo(string ip, string puerto)
            {
                // The address-and-port overload is not used by the serial transport and always
                // returns false.
                return false;
            }

            void DebugComms(string msg)
            {
            }

            /// <summary>
            /// To check the CRC inserted during reception of messages
            /// </summary>
            /// <returns></returns>
            private string CheckCRC(string s)
            {
                DebugComms("CheckCRC IN: " + s);
                string svcrc;
                // A digit right after the leading '!' marks a CRC frame: the decimal digits are
                // the CRC and the rest up to the final '#' is the payload. Example: "!123xyz#"
                // gives crcDigits "123", i 4, pure "xyz" (length 8-3-2), and returns "!xyz#" only
                // if the CRC of "xyz" is 123, else null so sendAndRx reads again.
                if (Char.IsDigit(s[1]))
                {
                    int i = 1;
                    string crcDigits = "";
                    do crcDigits += s[i++]; while (Char.IsDigit(s[i]));
                    string pure = s.Substring(i, s.Length - crcDigits.Length - 2);
                    byte[] bytes = Encoding.ASCII.GetBytes(pure);

                    // Exceptions here, such as s[1] on a bare "#" or a CRC value above 65535 in
                    // Parse, propagate to the read loop in sendAndRx.
                    if (UInt16.Parse(crcDigits) == Crc16.ComputeChecksum(bytes, bytes.Length))
                    {
                        svcrc = "!" + pure + "#";
                        DebugComms("CheckCRC OUT: " + svcrc);
                        crcing = true;
                        return svcrc;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Frames without a CRC pass through untouched and do not change crcing.
                    return s;
                }
            }

            private string InsertCRC(string s)
            {
                // Until the device has sent a CRC frame, outgoing text is sent as is.
                if (!crcing) return s;
                DebugComms("InsertCRC IN: " + s);
                string svcrc;
                string pure = s.Substring(1, s.Length - 2);
                byte[] bytes = Encoding.ASCII.GetBytes(pure);
                ushort crc = Crc16.ComputeChecksum(bytes, bytes.Length);
                // The CRC is written in decimal with no padding, matching CheckCRC's variable
                // digit count: "!abc#" becomes "!", the CRC of "abc", then "abc#".
                svcrc = s[0] + crc.ToString() + pure + s[s.Length - 1];
                DebugComms("InsertCRC OUT: " + svcrc);
                return svcrc;
            }

            public override string sendAndRx(string tosend)
            {
                string rx = "";
                // A closed port returns null here, unlike the base, which returns "".
                if (!_serialPort.IsOpen) return null;
                lock (lockObject) try
                    {
                        // Discarding both buffers first drops stale replies so the next '#' read
                        // belongs to this command.
                        _serialPort.DiscardInBuffer();
                        _serialPort.DiscardOutBuffer();
                        string aRx;
                        // Up to three writes, each followed by up to three reads; a read that
                        // fails the CRC or echo check reads again, and a read exception moves on
                        // to the next write.
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                // InsertCRC runs on every attempt so the frame follows crcing,
                                // which a reply in the previous attempt may have just turned on.
                                string insertado = InsertCRC(tosend);
                                DebugComms("SerTx: " + insertado);
                                // WriteLine appends the port's NewLine after the frame.
                                _serialPort.WriteLine(insertado);
                                for (int j = 0; j < 3; j++)
                                {
                                    try
                                    {
                                        DebugComms("Trying to read...");
                                        // ReadTo drops the '#', so it is added back for CheckCRC
                                        // and checkRx, which expect the full frame; it throws
                                        // TimeoutException after ReadTimeout.
                                        aRx = _serialPort.ReadTo("#") + "#"; //blocks by default
                                        if (aRx.Length != 0)
                                        {
                                            rx = CheckCRC(aRx);
                                            if (rx != null)
                                            {
                                                rx = checkRx(tosend, rx);
                                                // Any non-null result, including "" from an "!error
                                                // " reply, ends the exchange at once.
                                                if (rx != null) return rx;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        DebugComms("SerRx exception: " + tosend + " ex: " + ex.Message);
                                        LogMessage("[ASCOM.CyderiaRoof.Connection] receive(" + tosend + "). Error: " + ex.Message);
                                        break; // Loop if error or 3 iterations if not expected responses
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                DebugComms("SerTx TX exception: " + tosend + " ex: " + e.Message);
                                LogMessage("[ASCOM.CyderiaRoof.Connection] send(" + tosend + "). Error: " + e.Message);
                                ForceClosePort();
                                // A write failure closes the port and resets the count for every
                                // client, then returns null, as a closed port does.
                                return null;
                            }
                            DebugComms("Retrying as rxed did not match txed, " + i.ToString());
                        }
                        // rx should contain the rxed except if errors, timeout (literally exceptions)
                        // or if protocol exceptions that are checked inside the checkRx function
                        if (string.IsNullOrEmpty(rx))
                        {
                            // At this point rx can only be "" or null, because every non-null
                            // checkRx result has already been returned, so exhausting the retries
                            // always closes the port for every client and returns null.
                            DebugComms("Giving up trying, marking as disconnected");
                            ForceClosePort();
                            rx = null;
                        }
                    }
                    catch (Exception e)
                    {
                        // Unexpected errors, for example from discarding the buffers, also
                        // force-close the port and return null.
                        LogMessage("[ASCOM.CyderiaRoof.Connection] sendAndRx general error: " + e.Message);
                        ForceClosePort();
                        return null;
                    }
                return rx;
            }

            /// <summary>
            /// Force close the serial port and reset connection count
            /// </summary>
            private void ForceClosePort()
            {
                // Zeroes the client count no matter how many clients had connected, so each must
                // call connectTo again; close errors are only logged.
                try
                {
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.Close();
                        LogMessage("Serial port force closed due to errors");
                    }
                    serialConnectionCount = 0;
                }
                catch (Exception ex)
                {
                    LogMessage("Error force closing serial port: " + ex.Message);
                }
            }

            public override void sendBytes(byte[] data)
            {
                // Sends raw bytes with no CRC and waits for no reply; a closed port silently does
                // nothing.
                if (!_serialPort.IsOpen) return;
                lock (lockObject)
                    try
                    {
                        DebugComms("SerTxBytes, l=" + data.Length.ToString());
                        _serialPort.Write(data, 0, data.Length);
                    }
                    catch (Exception ex)
                    {
                        LogMessage("[ASCOM.CyderiaRoof.Connection] sendBytes error: " + ex.Message);
                        // A write failure closes the port for every client, as in sendAndRx.
                        ForceClosePort();
                    }
            }

            public override string tryOnceToRx(bool tolerateErrors = false)
            {
                string rx = "";
                // Reads one '#'-terminated frame with no CRC or echo check; returns "" if the port
                // is closed, on timeout or on error.
                if (!_serialPort.IsOpen) return rx;
                lock (lockObject)
                    try
                    {
                        rx = _serialPort.ReadTo("#") + "#";
                        DebugComms("SerRx: " + rx);
                    }
                    catch (Exception ex)
                    {
                        LogMessage("[ASCOM.CyderiaRoof.Connection] tryToRx. Error: " + ex.Message);
                        // tolerateErrors lets a caller poll for an optional reply without a
                        // timeout closing the port.
                        if (!tolerateErrors)
                        {
                            ForceClosePort();
                        }
                        rx = "";
                    }
                return rx;
            }

            public override bool connIsOpen()
            {
                try
                {
                    // Reports only the local port state, not whether the device answers.
                    return _serialPort.IsOpen;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            public void closeConnection()
            {
                try
                {
                    // Decrement first: with two clients the first close takes the count from 2 to
                    // 1 and returns, and the second from 1 to 0 and closes the port.
                    if (--serialConnectionCount > 0) return;
                    if (_serialPort.IsOpen)
                    {
                        LogMessage("Serial port closed");
                        _serialPort.Close();
                    }
                    // Resetting to zero undoes a negative count left by closing more often than
                    // connecting.
                    serialConnectionCount = 0;
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.CyderiaRoof.Connection] closeConnection(). Error: " + ex.Message);
                    serialConnectionCount = 0;
                }
            }
        }

        /// <summary>
        /// UDP transport: one socket shared by all clients, with a fixed 8 KiB receive buffer
        /// reused for every datagram under the shared lock.
        /// </summary>
        class UDP : SLPBase, iSLPConnection
        {
            private System.Net.Sockets.Socket _socket;
            private int remPort = 10000;
            const int bufSize = 8 * 1024;
            public class State
            {
                public byte[] buffer = new byte[bufSize];
            }
            private State state = new State();
            /// <summary>
            /// Filled by ReceiveFrom with the sender's address; it is not compared with the
            /// connected peer.
            /// </summary>
            private System.Net.EndPoint epFrom = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);

            System.Net.IPAddress remIpa;

            public bool connectTo()
            {
                // UDP needs an address and port, so this overload always returns false.
                return false;
            }

            public bool connectTo(string portcom)
            {
                try
                {
                    // The port-name overload always returns false for UDP.
                    return false;
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.CyderiaRoof.Connection] conection(" + portcom + "). Error: " + ex.Message);
                    return false;
                }
            }

            public bool connectTo(string ip, string puerto)
            {
                LogMessage("[ASCOM.CyderiaRoof.Connection] conection(" + ip + ", " + puerto + ")");
                // An existing socket is reused and counted as a new client, even if ip or puerto
                // differ from the first call.
                if (_socket != null) { UDPConnectionCount++; return true; }
                try
                {
                    _socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                    // IPAddress.Parse accepts only a literal address; a host name throws and falls
                    // through to the DNS lookup below.
                    remIpa = System.Net.IPAddress.Parse(ip);
                    remPort = Convert.ToInt32(puerto);
                    // Connect on a datagram socket sends no packet; it only fixes the default peer
                    // for Send, so an unreachable device shows up later as receive timeouts.
                    _socket.Connect(remIpa, remPort);
                    _socket.SendTimeout = 500; // We expect precise and not huge delays in udp comms
                    _socket.ReceiveTimeout = 500;
                    UDPConnectionCount++;
                    return true;
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.CyderiaRoof.Connection] conection(" + ip + ", " + puerto + "). Error: " + ex.Message);
                    if (_socket != null) _socket.Close();
                    // Try DNS resolution as fallback
                    try
                    {
                        // Any failure of the first attempt, not only a host name, leads here; the
                        // first IPv4 address in the DNS answer is used and IPv6 ones are skipped.
                        var hostEntry = System.Net.Dns.GetHostEntry(ip);
                        remIpa = null;
                        foreach (var address in hostEntry.AddressList)
                        {
                            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                remIpa = address;
                                break;
                            }
                        }
                        if (remIpa == null) throw new Exception("No IPv4 address found for host");
                        remPort = Convert.ToInt32(puerto);
                        _socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                        _socket.Connect(remIpa, remPort);
                        _socket.SendTimeout = 500;
                        _socket.ReceiveTimeout = 500;
                        UDPConnectionCount++;
                        return true;
                    }
                    catch (System.Net.Sockets.SocketException sockEx)
                    {
                        LogMessage("[ASCOM.CyderiaRoof.Connection] conection(" + ip + ", " + puerto + "). Error: " + sockEx.Message);
                        // Failure resets the client count and leaves _socket null so connIsOpen
                        // reports closed and the next connectTo starts over.
                        UDPConnectionCount = 0;
                        if (_socket != null) _socket.Close();
                        _socket = null;
                        return false;
                    }
                    catch (Exception ex2)
                    {
                        LogMessage("[ASCOM.CyderiaRoof.Connection] conection(" + ip + ", " + puerto + "). Error: " + ex2.Message);
                        UDPConnectionCount = 0;
                        if (_socket != null) _socket.Close();
                        _socket = null;
                        return false;
                    }
                }
            }

            public override string sendAndRx(string tosend)
            {
                lock (lockObject)
                    try
                    {
                        // The whole command goes out as one datagram and each reply is expected in
                        // one datagram; no CRC framing is used on UDP.
                        byte[] bytestx = Encoding.ASCII.GetBytes(tosend);
                        for (int i = 0; i < 3; i++)
                        {
                            int byteInBuffer = _socket.Send(bytestx);
                            // Two receives per send; each waits up to the 500 ms ReceiveTimeout.
                            for (int j = 0; j < 2; j++)
                            {
                                if ((byteInBuffer = _socket.ReceiveFrom(state.buffer, 0, bufSize, System.Net.Sockets.SocketFlags.None, ref epFrom)) > 0)
                                {
                                    string rx = Encoding.ASCII.GetString(state.buffer, 0, byteInBuffer);
                                    string rxresult = checkRx(tosend, rx);
                                    // Replies failing the echo check are skipped; "" from "!error
                                    // " or extracted parameters end the call.
                                    if (rxresult != null) return rxresult;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A timeout or a missing socket throws and returns null at once without
                        // further retries, and unlike Serial the socket stays open.
                        LogMessage("[ASCOM.CyderiaRoof.Connection] send(" + tosend + "). Error: " + ex.Message);
                        return null;
                    }
                // Reached only when all six receives gave empty datagrams or replies that failed
                // the echo check.
                return ""; // Attempts without protocol errors (i.e. "!error xx#")
            }

            public override void sendBytes(byte[] data)
            {
                // With no socket nothing is sent; exceptions from Send are not caught here and
                // reach the caller.
                if (_socket == null) return;
                lock (lockObject)
                    _socket.Send(data);
            }

            public override string tryOnceToRx(bool tolerateErrors = false)
            {
                string rx = null;
                lock (lockObject)
                {
                    try
                    {
                        int byteInBuffer = 0;
                        // One receive of up to bufSize bytes; a timeout or a null socket is caught
                        // and gives "".
                        if ((byteInBuffer = _socket.ReceiveFrom(state.buffer, 0, bufSize, System.Net.Sockets.SocketFlags.None, ref epFrom)) > 0)
                        {
                            rx = Encoding.ASCII.GetString(state.buffer, 0, byteInBuffer);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessage("[ASCOM.CyderiaRoof.Connection] tryToRx Error: " + ex.Message);
                        rx = "";
                    }

                }
                // Never returns null: no data, an empty datagram or an error all give "".
                if (rx != null) return rx;
                return "";
            }

            public override bool connIsOpen()
            {
                // Shows only that connectTo succeeded and closeConnection has not released the
                // socket; UDP has no link state to query.
                return (_socket != null);
            }

            public void closeConnection()
            {
                try
                {
                    // The count never goes below zero; the socket closes when it reaches zero, and
                    // setting it to null lets the next connectTo create a fresh one.
                    if (UDPConnectionCount > 0) UDPConnectionCount--;
                    if (UDPConnectionCount > 0) return;
                    if (_socket != null)
                    {
                        _socket.Close();
                        _socket = null;
                        LogMessage("UDP socket closed");
                    }
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.CyderiaRoof.Connection] closeconection(). Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// This is the contract returned by connection.generate. Serial uses the port-name
        /// connectTo and UDP the address-and-port one, while the other overloads return false or
        /// throw.
        /// </summary>
        public interface iSLPConnection
        {
            bool connectTo();
            bool connectTo(string portcom);
            bool connectTo(string ip, string puerto);
            string sendAndRx(string msg);
            bool isSupported(string msg);
            void sendBytes(byte[] data);
            string tryOnceToRx(bool tolerateErrors = false);
            bool ping();
            bool connIsOpen();
            void closeConnection();
        }
    }
}
