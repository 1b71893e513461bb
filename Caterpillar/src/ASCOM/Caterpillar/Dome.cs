/*
 * Implements the ASCOM IDomeV2 driver for a dome controller by turning each interface call into a
 * text command sent through the static Helper, which owns the one link that every Dome instance
 * shares. The connection settings (link type, COM port, IP address and UDP port) live in static
 * fields. ReadProfile loads them from the ASCOM Profile, or the three-argument constructor sets
 * them, and Helper reads them when it opens the link. Setting Connected to true opens the link,
 * then probes the board type and firmware version with UpdateBoardMode and derives the shutter
 * flag with UpdateShutterEnable; both results are cached for later queries. A static instance
 * count, raised by every constructor and lowered by Dispose or the finalizer, decides whether a
 * disconnect request actually closes the shared link.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Globalization;

using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using ASCOM.Attributes;

namespace ASCOM.Caterpillar
{
    //
    // Your driver's DeviceID is ASCOM.Caterpillar.Dome
    //
    // The Guid attribute sets the CLSID for ASCOM.Caterpillar.Dome
    // The ClassInterface/None attribute prevents an empty interface called
    // _Caterpillar.Dome from being created and used as the [default] interface
    //

    [Guid("3F59B316-C695-4925-BD3F-31305E10AE32")]
    [ProgId("ASCOM.Caterpillar.Dome")]
    [ClassInterface(ClassInterfaceType.None)]
    [ServedClassName("Caterpillar ASCOM driver")]

    public class Dome :ReferenceCountedObjectBase ,IDomeV2
    {
        /// <summary>
        /// ASCOM Driver for Caterpillar dome.
        /// </summary>

        protected string driverID;
        // Constants used for Profile persistence
        internal static readonly string traceStateProfileName = "Trace Level";
        /// <summary>
        /// Stored as text and read back with Convert.ToBoolean, so tracing stays off when nothing
        /// has been saved.
        /// </summary>
        internal static readonly string traceStateDefault = "false";

        /// <summary>
        /// The link type chooses the transport in Helper: 1 opens the COM port, 2 opens the IP
        /// address with the UDP port, and ReadProfile falls back to 1 when nothing is stored.
        /// </summary>
        internal static readonly string connTypeProfileName = "Conn type";
        internal static int connType;

        /// <summary>
        /// Static, so setting it through createMockInstance or IsMockConnection affects every
        /// instance.
        /// </summary>
        internal static bool mockConnection = false;
    
        internal static readonly string comPortProfileName = "COM Port";
        /// <summary>
        /// Only used when the link type is 1.
        /// </summary>
        internal static readonly string comPortDefault = "COM1";
        internal static string comPort; // Variables to hold the current device configuration

        /// <summary>
        /// These two are only used when the link type is 2, and Helper passes them together to the
        /// connection.
        /// </summary>
        internal static readonly string ipProfileName = "IP address";
        internal static readonly string puertoProfileName = "UDP port";
        internal static string ip; // Variables to hold the current device configuration
        internal static string puerto; // Variables to hold the current device configuration

        /// <summary>
        /// Shared count of live Dome instances. Every constructor raises it, and Dispose or the
        /// finalizer lowers it; the Connected setter and Dispose compare it with 1 to decide
        /// whether the shared link may be closed.
        /// </summary>
        private static int clientsConnected = 0;

        internal static string bStatusWinProfileName = "Use status window";
        /// <summary>
        /// When false, launchStatusForm starts nothing; the value is loaded from and saved to the
        /// Profile.
        /// </summary>
        internal static bool bStatusWin = true;
        internal static string bStatusAlwaysVisibleProfileName = "Status window always visible";
        /// <summary>
        /// Decides whether the status process is started with the top argument.
        /// </summary>
        internal static bool bStatusAlwaysVisible = false;

        internal static string bShutterEnableProfileName = "Enable shutter control";
        /// <summary>
        /// Not stored in the Profile; UpdateShutterEnable recomputes it from the board on every
        /// connect.
        /// </summary>
        internal static bool bShutterEnable = true;

        /// <summary>
        /// Variables to hold the currrent device state
        /// </summary>

        /// <summary>
        /// Private variable to hold an ASCOM Utilities object
        /// </summary>
        internal TraceLogger tl;

        /// <summary>
        /// Firmware version. Set to -1 on startup or upon com port change
        /// </summary>
        internal static int fwVersion = -1;

        /// <summary>
        /// Splits a version reply of the form type:major.minor.patch followed by optional text.
        /// Group 1 is the board type, groups 2 to 4 are the version digits and group 5 is the
        /// trailing identification text, which may be empty.
        /// </summary>
        private static readonly Regex TVersionRegEx = new Regex(@"^(\d+):(\d+)\.(\d+)\.(\d+)\s*(.*)$", RegexOptions.Compiled);
        /// <summary>
        /// Applied only to the identification text when the board type is 0; a match marks a relay
        /// board.
        /// </summary>
        private static readonly Regex RelayRegEx = new Regex(@"^CaterpillarR\s+LOCo3mp\s+1\.0\s+REB\s+1\.\d$", RegexOptions.Compiled);
        /// <summary>
        /// Also checked only for board type 0, and only after the relay pattern has failed; either
        /// leading name followed by the rotation-mode suffix marks a rotator board.
        /// </summary>
        private static readonly Regex RotationRegEx = new Regex(@"^(Caterpillar|Beaver3mp)\s+LOCo3mp\s+1\.0\s+None Mode=Rot$", RegexOptions.Compiled);

        /// <summary>
        /// Board mode types
        /// </summary>
        public enum boardModes
        {
            /// <summary>
            /// Board has no relays
            /// </summary>
            BOARD_SHUTTER = 0,

            /// <summary>
            /// Board has no relays
            /// </summary>
            BOARD_ROTATOR = 1,

            /// <summary>
            /// Board has relays
            /// </summary>
            BOARD_RELAYS = 2,

            /// <summary>
            /// No firmware seems to control the board
            /// </summary>
            BOARD_NONE = 3,

            /// <summary>
            /// Board supports unrecognized set of commands
            /// </summary>
            BOARD_ERROR = 4
        };

        /// <summary>
        /// Detected boardmode
        /// </summary>
        private boardModes boardMode = boardModes.BOARD_NONE;

        /// <summary>
        /// Last azimuth parsed from the controller, shared by all instances. The Azimuth getter
        /// returns it unchanged when a read fails, so it reads 0 until the first good read.
        /// </summary>
        internal static double azimuth = 0;

        /// <summary>
        /// While true, launchStatusForm starts nothing; clients read and set it through CommandBool
        /// with getFwInProgress and setFwInProgress.
        /// </summary>
        internal static bool fwInProgress = false;


        private static readonly string driverDescription = "Caterpillar";

        /// <summary>
        /// Sets the static mock flag and then builds an instance through the default constructor.
        /// The flag stays set for every instance created afterwards until IsMockConnection is set
        /// back to false.
        /// </summary>
        public static Dome createMockInstance()
        {
            mockConnection = true;
            return new Dome();
        }


        /// <summary>
        /// Counts this instance towards the shared client total, then creates the trace logger and
        /// loads the settings from the Profile. A failure there is only logged, and because
        /// LogMessage ignores a null or disabled logger, it may leave no trace at all.
        /// </summary>
        public Dome()
        {
            // The count is raised before anything can fail, so Dispose or the finalizer always has
            // a matching decrement.
            Interlocked.Increment(ref clientsConnected);
            Console.WriteLine("Dome creation pelao: " + clientsConnected.ToString());

            // The ProgID computed here is the key for every Profile read and write in ReadProfile
            // and WriteProfile.
            driverID = Marshal.GenerateProgIdForType(this.GetType());

            try
            {
                tl = new TraceLogger("", "Caterpillar");
                ReadProfile(); // Read device configuration from the ASCOM Profile store

                LogMessage("Dome", "Initialisation");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] Dome(). Error: ", ex.Message);
            }
        }

        /// <summary>
        /// Works like the default constructor, except that reading the Profile can be skipped; the
        /// static connection settings then keep whatever values they already hold.
        /// </summary>
        public Dome(bool readProfile)
        {
            Interlocked.Increment(ref clientsConnected);
            Console.WriteLine("Dome creation " + readProfile.ToString() + ": " + clientsConnected.ToString());

            driverID = Marshal.GenerateProgIdForType(this.GetType());

            try
            {
                tl = new TraceLogger("", "Caterpillar");
                if (readProfile)
                {
                    ReadProfile(); // Read device configuration from the ASCOM Profile store
                }
                
                LogMessage("Dome", "Initialisation");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] Dome(). Error: ", ex.Message);
            }

        }

        /// <summary>
        /// Builds an instance without touching the Profile. With com true it selects link type 1
        /// and uses port_or_ip as the COM port; with com false it selects type 2, using port_or_ip
        /// as the IP address and udpport as the port. The values go into static fields, so they
        /// also replace the settings seen by every other instance.
        /// </summary>
        public Dome(bool com, string port_or_ip, string udpport)
        {
            Interlocked.Increment(ref clientsConnected);
            Console.WriteLine("Dome creation " + port_or_ip + " :" + clientsConnected.ToString());

            driverID = Marshal.GenerateProgIdForType(this.GetType());

            try
            {
                tl = new TraceLogger("", "Caterpillar");
                if (com)
                {
                    connType = 1;
                    comPort = port_or_ip;
                }
                else
                {
                    connType = 2;
                    ip = port_or_ip;
                    puerto = udpport;
                }
                LogMessage("Dome", "Initialisation");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] Dome(). Error: ", ex.Message);
            }
        }


        /// <summary>
        /// Guards Dispose, so a second call neither lowers the client count again nor disposes the
        /// logger twice.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;

            try
            {
                closeStatusForm();

                // The logger is disabled, disposed and cleared, so any later LogMessage call on
                // this instance does nothing.
                tl.Enabled = false;
                tl.Dispose();
                tl = null;
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] Dispose(). Error: ", ex.Message);
            }



            // Only the last instance to go away closes the shared link. With two live instances,
            // disposing one leaves the count at 1 and the link open.
            int cc = Interlocked.Decrement(ref clientsConnected);
            Console.WriteLine("Dome dispose :" + cc.ToString());

            if (cc <= 0)
            {
                try
                {
                    Helper.Disconnect();
                }
                catch (Exception)
                {
                    //we don't want to complete the processing in this case
                }
            }

            // Stops the finalizer from lowering the count a second time for this instance.
            GC.SuppressFinalize(this);
        }

      
        /// <summary>
        /// Runs only for instances that were never disposed. It lowers the shared count but does
        /// not close the link.
        /// </summary>
        ~Dome()
        {
            if (disposed)
                return;
            
            int cc = Interlocked.Decrement(ref clientsConnected);
            Console.WriteLine("Dome destructor :" + cc.ToString());
        }


        //
        // PUBLIC COM INTERFACE IDomeV2 IMPLEMENTATION
        //
        #region Common properties and methods.
        /// <summary>
        /// Displays the Setup Dialog form.
        /// If the user clicks the OK button to dismiss the form, then
        /// the new settings are saved, otherwise the old values are reloaded.
        /// THIS IS THE ONLY PLACE WHERE SHOWING USER INTERFACE IS ALLOWED!
        /// </summary>
        [STAThread]
        public void SetupDialog()
        {
            try
            {
                // The dialog receives this instance's trace logger. On OK, the current static
                // settings and the trace state are written to the Profile; otherwise nothing is
                // saved.
                using (var setupDialog = new SetupDialogForm(tl))
                {
                    if (setupDialog.ShowDialog() == DialogResult.OK)
                    {
                        WriteProfile(); // Persist device configuration values to the ASCOM Profile store
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] SetupDialog(). Error: ", ex.Message);
            }
        }

        public void launchStatusForm()
        {

            // The status window is a separate process started from the entry assembly's folder. It
            // is skipped when disabled in the Profile, or while a firmware process is flagged as
            // running.
            if (!bStatusWin)
                return;

            // don't w8 infinitely for FW process
            if (fwInProgress)
                return;

            string strPath2 = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "CaterpillarDomeStatus.exe");

            try
            {
                // The argument top is passed when the window should stay always visible. The
                // process handle is released at once without waiting, and any failure to start the
                // process is ignored.
                if (bStatusAlwaysVisible)
                    System.Diagnostics.Process.Start(strPath2, "top")?.Dispose();
                else
                    System.Diagnostics.Process.Start(strPath2)?.Dispose();
            }
            catch (Exception)
            {
            }

        }


        public void closeStatusForm()
        {
        }

        /// <summary>
        /// Returns the list of custom action names supported by this driver.
        /// </summary>
        /// <value>An ArrayList of strings (SafeArray collection) containing the names of supported actions.</value>
        public ArrayList SupportedActions
        {
            get
            {
                LogMessage("SupportedActions Get", "Returning empty arraylist");
                // A new empty list is built on each call, because this driver exposes no custom
                // actions.
                return new ArrayList();
            }
        }

        /// <summary>
        /// Invokes the specified device-specific action.
        /// </summary>
        /// <param name="ActionName">A well known name that is co-ordinated between this driver and the client.</param>
        /// <param name="ActionParameters">The parameters to be passed to the action.</param>
        /// <returns>A string response.</returns>
        /// <exception cref="ActionNotImplementedException">Raised when the driver does not support the named action.</exception>
        /// <exception cref="NotConnectedException">Raised when the driver is not connected if it needs to be to complete the action.</exception>
        /// <exception cref="InvalidOperationException">Raised when the driver cannot process the command in its current state.</exception>
        public string Action(string actionName, string actionParameters)
        {
            // Every call ends in ActionNotImplementedException. The exception thrown inside the
            // try is caught and replaced by one whose message carries the original text after
            // "error:".
            try
            {
                LogMessage("", "Action {0}, parameters {1} not implemented", actionName, actionParameters);
                throw new ActionNotImplementedException("Action " + actionName + " is not implemented by this driver");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] Action(" + actionName + ", " + actionParameters + "). Error: ", ex.Message);
                throw new ActionNotImplementedException("Action " + actionName + " error:" + ex.Message);
            }
        }

        public void CommandBlind(string command, bool raw)
        {
            throw new MethodNotImplementedException("CommandBlind");
        }

        /// <summary>
        /// Answers driver-specific queries by name, and any other name throws
        /// MethodNotImplementedException. For setFwInProgress, the raw argument carries the new
        /// flag value and is also returned, so CommandBool("setFwInProgress", true) blocks the
        /// status window and returns true.
        /// </summary>
        public bool CommandBool(string command, bool raw)
        {
            if (command == "ShutterEnabled")
                return ShutterEnabled;
            // The board-type queries may contact the controller, since they go through
            // UpdateBoardMode whenever no valid mode is cached.
            if (command == "isRotator")
                return isRotator;
            if (command == "isShutter")
                return isShutter;
            if (command == "isRelays")
                return isRelays;
            if (command == "isConnected")
                return Connected;
            if (command == "getFwInProgress")
                return fwInProgress;
            if (command == "setFwInProgress")
                return (fwInProgress = raw);

            throw new MethodNotImplementedException("CommandBool");
        }

        public string CommandString(string command, bool raw)
        {
            // Answered from the cached static value without contacting the controller, so it reads
            // -1 until a connect has identified the board.
            if (command == "fwVersion")
                return fwVersion.ToString();

            // completeStatus is rewritten as a framed generic command, so the controller receives
            // !dome status#.
            if (command == "completeStatus")
            {
                command = "dome status";
                raw = false;
            }

            // A missing connection and a failed send both end up as an empty string after being
            // logged; callers can't tell either from an empty reply.
            try
            {
                CheckConnected("CommandString");
                return Helper.SendGenericCommand(command, raw);
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] CommandString(" + command + ", " + raw.ToString() + "). Error: ", ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Updates shutter enable flag
        /// </summary>
        private void UpdateShutterEnable()
        {
            // Only a rotator board is asked whether its shutter is enabled. A reply of exactly 1
            // enables it, while any other reply, an empty one or an exception disables it. Relay
            // boards always count as enabled; shutter, unknown and error modes count as disabled.
            if (boardMode == boardModes.BOARD_ROTATOR)
            {
                string response;

                try
                {
                    response = Helper.SendDomeCommand(DomeConfiguration.getshutterenable);
                }
                catch (Exception)
                {
                    response = "";
                }

                bShutterEnable = response == "1";
            }
            else if (boardMode == boardModes.BOARD_RELAYS)
            {
                bShutterEnable = true;
            }
            else
            {
                bShutterEnable = false;
            }
        }

        /// <summary>
        /// Syntactic sugar to check if a mode is valid (more or less)
        /// </summary>
        /// <param name="boardMode"></param>
        /// <returns></returns>
        private bool IsValidMode(boardModes boardMode)
        {
            // NONE means no usable reply and ERROR means an unrecognised board; every other mode
            // counts as identified.
            return boardMode != boardModes.BOARD_NONE && boardMode != boardModes.BOARD_ERROR;
        }

        /// <summary>
        /// Updates board mode if requested or if it has never been fetched
        /// </summary>
        /// <param name="force">true to update regardless of whether it has been fetched or not</param>
        /// <returns>Board mode if successfully updated or BOARD_NONE otherwise</returns>
        public boardModes UpdateBoardMode(bool force)
        {
            // A cached valid mode is reused unless force is set. NONE and ERROR are always queried
            // again, so property reads keep probing the controller until a board is identified.
            if (IsValidMode(boardMode) && !force)
                return boardMode;

            // Both values are reset first, so a failed or unmatched query leaves NONE and -1
            // rather than stale values.
            boardMode = boardModes.BOARD_NONE;
            fwVersion = -1;

            // A failed send yields an empty string, which the version pattern can't match, so the
            // mode stays NONE.
            string s = SafeSendCommand("seletek tversion", "");

            Match m = TVersionRegEx.Match(s);

            if (m.Success)
            {
                string boardtype = m.Groups[1].Value;

                switch (boardtype)
                {
                    // Type 0 boards report their role in the identification text. The relay
                    // pattern is tried before the rotation pattern, and text matching neither
                    // gives ERROR.
                    case "0":
                        var sFullID = m.Groups[5].Value;
                        boardMode = RelayRegEx.IsMatch(sFullID) ? boardModes.BOARD_RELAYS :
                                    RotationRegEx.IsMatch(sFullID) ? boardModes.BOARD_ROTATOR :
                                    boardModes.BOARD_ERROR;
                        break;

                    case "7":
                        boardMode = boardModes.BOARD_ROTATOR;
                        break;

                    case "8":
                        boardMode = boardModes.BOARD_SHUTTER;
                        break;

                    default:
                        boardMode = boardModes.BOARD_ERROR;
                        break;
                }

                if (boardMode != boardModes.BOARD_ERROR)
                {
                    // The three version parts are joined as text before conversion, so a reply of
                    // 7:1.2.3 gives a rotator with fwVersion 123, and 8:2.0.11 gives a shutter
                    // board with 2011.
                    fwVersion = Convert.ToInt16(m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value);
                }


            }

            LogMessage("Connected Set", string.Format("fwVersion: {0}", fwVersion));

            return boardMode;
        }

        public bool ShutterEnabled
        {
            get { return bShutterEnable; }
        }
        public bool isRotator
        {
            get { return UpdateBoardMode(false) == boardModes.BOARD_ROTATOR; }
        }

        public bool isShutter
        {
            get { return UpdateBoardMode(false) == boardModes.BOARD_SHUTTER; }
        }
        public bool isRelays
        {
            get { return UpdateBoardMode(false) == boardModes.BOARD_RELAYS; }
        }

        /// <summary>
        /// Counts ERROR as detected; only NONE, meaning no matching version reply, gives false.
        /// </summary>
        public bool isLocoDetected
        {
            get { return UpdateBoardMode(false) != boardModes.BOARD_NONE; }
        }

        /// <summary>
        /// Returns true if there is a valid connection to the driver hardware
        /// </summary>
        public bool Connected
        {
            get
            {
                // True only while Helper both wants and has the physical link, so a send failure
                // that dropped the link shows up here as false.
                if (!Helper.ConnStatus)
                {
                    closeStatusForm();
                }

                return Helper.ConnStatus;
            }
            set
            {
                LogMessage("Connected", "Set {0}", value);
                // Setting the current state again does nothing, so a second true neither
                // reconnects nor probes the board again.
                if (value == Helper.ConnStatus)
                    return;

                if (value)
                {
                    LogMessage("Connected Set", "Connecting");
                    // If the link still can't be opened, ConnStatus stays false and the probes
                    // below receive empty replies, which leaves the mode at NONE and the shutter
                    // disabled.
                    Helper.Connect();

                    // Probing must follow the connect, and the shutter flag depends on the mode
                    // just found, so these two calls must keep this order.
                    UpdateBoardMode(true);
                    UpdateShutterEnable();

                    launchStatusForm();
                }
                else
                {
                    // The shared link is closed only when at most one instance exists. Otherwise
                    // the request is only logged, the link stays open for the others, and this
                    // instance still reads Connected as true.
                    if (clientsConnected <= 1)
                    {
                        LogMessage("Connected Set", "Disconnecting");
                        closeStatusForm();
                        Helper.Disconnect();
                    }
                    else
                    {
                        LogMessage("Connected Set", "More clientsConnected remaining: " + clientsConnected.ToString());
                    }
                }
            }
        }

#region Internal properties

        // Set when this instance opened the link itself, so that it closes it again when done.
        private bool internalOpened = false;

        /// <summary>
        /// Follows the same connect path as Connected but never launches the status window, and it
        /// records that this instance opened the link itself.
        /// </summary>
        public bool internalConnected
        {
            get
            {
                if (!Helper.ConnStatus)
                {
                    closeStatusForm();
                }

                return Helper.ConnStatus;
            }
            set
            {
                LogMessage("Connected", "Set {0}", value);
                if (value == Helper.ConnStatus)
                    return;

                if (value)
                {
                    LogMessage("Connected Set", "Connecting");

                    Helper.Connect();
                    internalOpened = true;

                    UpdateBoardMode(true);
                    UpdateShutterEnable();

                }
                else
                {
                    // An instance that opened the link through this property closes it even when
                    // other instances exist, which also ends their connection.
                    if (clientsConnected <= 1 || internalOpened)
                    {
                        LogMessage("Connected Set", "Disconnecting");
                        internalOpened = false;
                        Helper.Disconnect();
                    }
                    else
                    {
                        LogMessage("internalConnected Set", "More clientsConnected remaining: " + clientsConnected.ToString());
                    }
                }
            }
        }
#endregion Internal properties


        /// <summary>
        /// Returns a description of the driver, such as manufacturer and model
        /// number. Any ASCII characters may be used.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                LogMessage("Description Get", driverDescription);
                return driverDescription;
            }
        }

        /// <summary>
        /// Returns driver and its version number.
        /// </summary>
        /// <value>The description.</value>
        public string DriverInfo
        {
            get
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                string driverInfo = "Cyderia's Caterpillar ASCOM Dome driver. Version: " + String.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
                LogMessage("DriverInfo Get", driverInfo);
                return driverInfo;
            }
        }

        /// <summary>
        /// Returns driver version number.
        /// </summary>
        /// <value>The description.</value>
        public string DriverVersion
        {
            get
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                string driverVersion = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
                LogMessage("DriverVersion Get", driverVersion);
                return driverVersion;
            }
        }

        /// <summary>
        /// Returns the interface version number that this device supports.
        /// The value returned for Interface Version 1 must be 1
        /// </summary>
        public short InterfaceVersion
        {
            get
            {
                LogMessage("InterfaceVersion Get", "2");
                return 2;
            }
        }

        /// <summary>
        /// Returns the short name of the driver
        /// </summary>
        public string Name
        {
            get
            {
                // The short name comes from DomeConfiguration rather than from driverDescription,
                // so Name and Description return different text.
                string name = DomeConfiguration.driverName;
                LogMessage("Name Get", name);
                return name;
            }
        }
        
        /// <summary>
        /// Reads and writes the static flag, so a change applies to all instances.
        /// </summary>
        public bool IsMockConnection
        {
            get { return mockConnection; }
            set { mockConnection = value; }
        }

        #endregion

        #region IDomeV2 Implementation



        public void AbortSlew()
        {
            //send tuple of zeroes in the abort call

            try
            {
                // The abort command carries three zero values, giving !dome abort 0 0 0#. The
                // connection check comes after the send, so a failed send, which drops the link,
                // is reported as NotConnectedException.
                Helper.SendDomeCommand(DomeConfiguration.abort, "0 0 0");
                CheckConnected("AbortSlew");
                LogMessage("AbortSlew", "Completed");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] AbortSlew(). Error: ", ex.Message);
                throw;
            }

        }

        public double Altitude
        {
            get
            {
                LogMessage("Altitude Get", "Not implemented");
                throw new ASCOM.PropertyNotImplementedException("Altitude", false);
            }
        }

        public bool AtHome
        {
            get
            {
                try{
                    // The reply is read as a 16-bit integer, so 0 means false and any other number
                    // means true. An empty reply, such as after a failed send, can't be parsed and
                    // becomes DriverException.
                    string sres = Helper.SendDomeCommand(DomeConfiguration.athome);
                    LogMessage("AtHome Get", sres);

                    return Convert.ToBoolean(Convert.ToInt16(sres));
                }
                catch (Exception)
                {
                    throw new ASCOM.DriverException("AtHome could not be read from the controller");
                }

            }
        }

        public bool AtPark
        {
            get
            {
                try
                {
                    // Parsed the same way as AtHome, with any failure reported as DriverException.
                    string sres = Helper.SendDomeCommand(DomeConfiguration.atpark);
                    LogMessage("AtPark Get", sres);

                    return Convert.ToBoolean(Convert.ToInt16(sres));
                }
                catch (Exception)
                {
                    throw new ASCOM.DriverException("AtPark could not be read from the controller");
                }
            }
        }

        public double Azimuth
        {
            get
            {
                try
                {
                    string s = Helper.SendDomeCommand(DomeConfiguration.getaz);
                    LogMessage("Azimuth Get", s);
                    // Parsed with the invariant culture, so a reply of 123.5 reads as 123.5
                    // degrees whatever the system locale. The value is stored before returning so
                    // that later failed reads can fall back to it.
                    azimuth=Convert.ToDouble(s, CultureInfo.InvariantCulture);
                    return azimuth;
                }
                catch (Exception)
                {
                    // No exception reaches the client; a failed or unparseable read returns the
                    // last good value.
                    return azimuth;
                }
            }
        }

        /// <summary>
        /// The capability flags are fixed answers and never ask the controller.
        /// </summary>
        public bool CanFindHome
        {
            get
            {
                LogMessage("CanFindHome Get", true.ToString());
                return true;
            }
        }

        public bool CanPark
        {
            get
            {
                LogMessage("CanPark Get", true.ToString());
                return true;
            }
        }

        public bool CanSetAltitude
        {
            get
            {
                LogMessage("CanSetAltitude Get", false.ToString());
                return false;
            }
        }

        public bool CanSetAzimuth
        {
            get
            {
                LogMessage("CanSetAzimuth Get", true.ToString());
                return true;
            }
        }

        public bool CanSetPark
        {
            get
            {
                LogMessage("CanSetPark Get", true.ToString());
                return true;
            }
        }

        public bool CanSetShutter
        {
            get
            {
                LogMessage("CanSetShutter Get", true.ToString());
                return true;
            }
        }

        public bool CanSlave
        {
            get
            {
                LogMessage("CanSlave Get", false.ToString());
                return false;
            }
        }

        public bool CanSyncAzimuth
        {
            get
            {
                LogMessage("CanSyncAzimuth Get", true.ToString());
                return true;
            }
        }

        public void CloseShutter()
        {
            try
            {
                // Sent before the connection check, as in AbortSlew; errors are logged and
                // rethrown unchanged.
                Helper.SendDomeCommand(DomeConfiguration.closeshutter);
                CheckConnected("CloseShutter");
                LogMessage("CloseShutter", "Shutter is closing");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] CloseShutter(). Error: ", ex.Message);
                throw;
            }
        }

        public void FindHome()
        {
            LogMessage("FindHome", "");

            try
            {
                // Homing uses the generic rotation command !domerot calibrate# rather than a dome
                // command. Any failure, including NotConnectedException from the check, reaches
                // the client as MethodNotImplementedException.
                Helper.SendGenericCommand("domerot calibrate", false);
                CheckConnected("FindHome");
            }
            catch(Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] FindHome(). Error: ", ex.Message);
                throw new ASCOM.MethodNotImplementedException("FindHome");
            }

        }

        public void OpenShutter()
        {
            try
            {
                Helper.SendDomeCommand(DomeConfiguration.openshutter);
                CheckConnected("OpenShutter");
                LogMessage("OpenShutter", "Shutter is opening");
            }
            catch (Exception ex)
            {
                LogMessage("[ASCOM.Caterpillar.Dome] OpenShutter(). Error: ", ex.Message);
                throw;
            }
        }

        public void Park()
        {
            LogMessage("Park", "");
            
                    try
                    {
                        // Any failure, including a lost connection, reaches the client as
                        // InvalidValueException.
                        Helper.SendDomeCommand(DomeConfiguration.gopark);
                        CheckConnected("Park");
                    }
                    catch (Exception ex)
                    {
                        LogMessage("[ASCOM.Caterpillar.Dome] Park(). Error: ", ex.Message);
                        throw new ASCOM.InvalidValueException("Park");
                    }
                
        }


        public void SetPark()
        {
            LogMessage("SetPark", "");
            
                    try
                    {
                        // Handled like Park: any failure, including a lost connection, reaches the
                        // client as InvalidValueException.
                        Helper.SendDomeCommand(DomeConfiguration.setpark);
                        CheckConnected("SetPark");
                    }
                    catch (Exception ex)
                    {
                        LogMessage("[ASCOM.Caterpillar.Dome] SetPark(). Error: ", ex.Message);
                        throw new ASCOM.InvalidValueException("SetPark");
                    }
                
        }



        public ShutterState ShutterStatus
        {
            get
            {
                // No connection check is made here. With no link the reply is empty, fails to
                // parse and is reported as shutterError. Numeric replies are compared with the
                // ASCOM ShutterState values, and any number outside those four also gives
                // shutterError.
                string s = Helper.SendDomeCommand(DomeConfiguration.shutterstatus);

                int state;
                if (!int.TryParse(s, out state))
                    state = (int)ShutterState.shutterError;

                switch (state)
                {
                    case (int)ShutterState.shutterOpen:
                        LogMessage("ShutterStatus", ShutterState.shutterOpen.ToString());
                        return ShutterState.shutterOpen;
                    case (int)ShutterState.shutterClosed:
                        LogMessage("ShutterStatus", ShutterState.shutterClosed.ToString());
                        return ShutterState.shutterClosed;
                    case (int)ShutterState.shutterOpening:
                        LogMessage("ShutterStatus", ShutterState.shutterOpening.ToString());
                        return ShutterState.shutterOpening;
                    case (int)ShutterState.shutterClosing:
                        LogMessage("ShutterStatus", ShutterState.shutterClosing.ToString());
                        return ShutterState.shutterClosing;
                    default:
                        LogMessage("ShutterStatus", ShutterState.shutterError.ToString());
                        return ShutterState.shutterError;
                }
            }
        }

        public bool Slaved
        {
            get
            {
                LogMessage("Slaved Get", false.ToString());
                return false;
            }
            // Slaving can't be turned on; reading always gives false, in line with CanSlave.
            set
            {
                LogMessage("Slaved Set", "not implemented");
                throw new ASCOM.PropertyNotImplementedException("Slaved", true);
            }
        }

        public void SlewToAltitude(double Altitude)
        {
            LogMessage("SlewToAltitude", "Not implemented");
            throw new ASCOM.MethodNotImplementedException("SlewToAltitude");
        }

        public void SlewToAzimuth(double Azimuth)
        {
            LogMessage("SlewToAzimuth", Azimuth.ToString());
            // The range 0 to 360 is inclusive, so 360 is accepted and sent as is. Values outside
            // it are rejected before anything is sent.
            if ((Azimuth < 0) || (Azimuth > 360))
            {
                throw new ASCOM.InvalidValueException("SlewToAzimuth");
            }

                try
                {
                    Helper.SendDomeCommand(DomeConfiguration.gotoaz, Azimuth.ToString(CultureInfo.InvariantCulture));
                    // A send that fails drops the connection, so the check tells the client.
                    CheckConnected("SlewToAzimuth");
                }
                catch(Exception ex)
                {
                    LogMessage("[ASCOM.Caterpillar.Dome] SlewToAzimuth(" + Azimuth.ToString() + "). Error: ", ex.Message);
                    throw;
                }
        }

        public bool Slewing
        {
            get
            {
                try
                {
                    // The two lowest bits of the status number mark motion. A reply of 5 gives 5 &
                    // 3 = 1, meaning slewing, while 4 gives 0, meaning idle. An empty or
                    // non-numeric reply becomes NotConnectedException.
                    return (Convert.ToInt32(Helper.SendDomeCommand(DomeConfiguration.status)) & 3) != 0;
                }
                catch (Exception)
                {
                    throw new ASCOM.NotConnectedException();
                }

            }
        }

        public void SyncToAzimuth(double Azimuth)
        {
            LogMessage("SyncToAzimuth", Azimuth.ToString());
            // The same inclusive 0 to 360 range as SlewToAzimuth, but the message here names the
            // rejected value.
            if ((Azimuth < 0) || (Azimuth > 360))
            {
                throw new ASCOM.InvalidValueException(String.Format("Azimuth value out of [0-360] range: {0}", Azimuth));
            }

                try
                {
                    // Sent as !dome setaz followed by the invariant-culture value, for example
                    // !dome setaz 180.25#. Any failure reaches the client as
                    // InvalidValueException.
                    Helper.SendDomeCommand(DomeConfiguration.setaz, Azimuth.ToString(CultureInfo.InvariantCulture));
                    CheckConnected("SyncToAzimuth");
                }
                catch (Exception ex)
                {
                    LogMessage("[ASCOM.Caterpillar.Dome] Park(). Error: ", ex.Message);
                    throw new ASCOM.InvalidValueException("SyncToAzimuth");
                }
        }


        #endregion

        #region Private properties and methods

        private bool IsConnected
        {
            get { return Helper.ConnStatus; }
        }

        /// <summary>
        /// Turns an exception from the framed generic command into the given fallback. An empty
        /// reply from a failed send is returned as is.
        /// </summary>
        private string SafeSendCommand(string command, string responseOnError)
        {
            try
            {
                return Helper.SendGenericCommand(command, false);
            }
            catch (Exception)
            {
                return responseOnError;
            }
        }

        /// <summary>
        /// Throws NotConnectedException with the caller's name whenever Helper no longer reports
        /// the link as both wanted and present.
        /// </summary>
        private void CheckConnected(string message)
        {
            if (!IsConnected)
            {
                throw new NotConnectedException(message);
            }
        }

        /// <summary>
        /// Read the device configuration from the ASCOM Profile store
        /// </summary>
        internal void ReadProfile()
        {
            using (Profile driverProfile = new Profile())
            {
                driverProfile.DeviceType = "Dome";
                // Profile values are strings, so the flags and the link type are converted here.
                // An unparseable stored value throws from the Convert call, and in the
                // constructors that is only logged.
                tl.Enabled = Convert.ToBoolean(driverProfile.GetValue(driverID, traceStateProfileName, string.Empty, traceStateDefault));
                comPort = driverProfile.GetValue(driverID, comPortProfileName, string.Empty, comPortDefault);
                connType = Convert.ToInt32(driverProfile.GetValue(driverID, connTypeProfileName, string.Empty, "1"));
                ip = driverProfile.GetValue(driverID, ipProfileName, string.Empty);
                puerto = driverProfile.GetValue(driverID, puertoProfileName);
                bStatusWin = Convert.ToBoolean(driverProfile.GetValue(driverID, bStatusWinProfileName, string.Empty, "true"));
                bStatusAlwaysVisible = Convert.ToBoolean(driverProfile.GetValue(driverID, bStatusAlwaysVisibleProfileName, string.Empty, "false"));
            }
        }

        /// <summary>
        /// Write the device configuration to the  ASCOM  Profile store
        /// </summary>
        internal void WriteProfile()
        {
            using (Profile driverProfile = new Profile())
            {
                driverProfile.DeviceType = "Dome";
                // NeverNull stores null strings as empty ones. The shutter flag and firmware
                // version are not stored, because they come from the board on each connect.
                driverProfile.WriteValue(driverID, traceStateProfileName, tl.Enabled.ToString());
                driverProfile.WriteValue(driverID, comPortProfileName, Utils.NeverNull(comPort));
                driverProfile.WriteValue(driverID, connTypeProfileName, connType.ToString());
                driverProfile.WriteValue(driverID, ipProfileName, Utils.NeverNull(ip));
                driverProfile.WriteValue(driverID, puertoProfileName, Utils.NeverNull(puerto));
                driverProfile.WriteValue(driverID, bStatusWinProfileName, bStatusWin.ToString());
                driverProfile.WriteValue(driverID, bStatusAlwaysVisibleProfileName, bStatusAlwaysVisible.ToString());
            }
        }

        /// <summary>
        /// Log helper function that takes identifier and message strings
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="message"></param>
        internal void LogMessage(string identifier, string message, params object[] args)
        {
            // Formats the message only when tracing is on, and copies each line to the daily file
            // through Helper.LogWrite, so turning tracing off also stops the file log.
            if (tl != null && tl.Enabled)
            {
                var msg = string.Format(message, args);
                tl.LogMessage(identifier, msg);
                Helper.LogWrite(identifier + " " + msg);
            }
        }

        /// <summary>
        /// Calls with two strings resolve to this overload, which writes the message unformatted,
        /// so exception texts containing braces are not read as format placeholders.
        /// </summary>
        internal void LogMessage(string identifier, string message)
        {
            if (tl != null  && tl.Enabled)
            {
                tl.LogMessage(identifier, message);
                Helper.LogWrite(identifier + " " + message);
            }
        }
        #endregion
    }
}
