// Stand-in for the ASCOM Platform (ASCOM.DeviceInterface), which no package registry serves:
// the dome interface with the members that the programs call, and ASCOM's shutter states.
using System.Collections;

namespace ASCOM.DeviceInterface
{
    public enum ShutterState
    {
        shutterOpen = 0,
        shutterClosed = 1,
        shutterOpening = 2,
        shutterClosing = 3,
        shutterError = 4
    }

    /// <summary>
    /// This holds only part of ASCOM's IDomeV2, which also has Altitude, the capability flags,
    /// Slaved and SlewToAltitude.
    /// </summary>
    public interface IDomeV2
    {
        bool Connected { get; set; }
        string Name { get; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        ArrayList SupportedActions { get; }
        void SetupDialog();
        string Action(string actionName, string actionParameters);
        void CommandBlind(string command, bool raw);
        bool CommandBool(string command, bool raw);
        string CommandString(string command, bool raw);
        void Dispose();

        double Azimuth { get; }
        bool Slewing { get; }
        bool AtHome { get; }
        bool AtPark { get; }
        ShutterState ShutterStatus { get; }
        void SlewToAzimuth(double Azimuth);
        void SyncToAzimuth(double Azimuth);
        void AbortSlew();
        void OpenShutter();
        void CloseShutter();
        void Park();
        void SetPark();
        void FindHome();
    }
}
