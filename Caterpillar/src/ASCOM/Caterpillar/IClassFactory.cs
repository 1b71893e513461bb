/*
 * Declares the COM class-factory interface as an imported, IUnknown-based interface so managed
 * code can create instances and lock the server.
 */
using System;
using System.Runtime.InteropServices;

namespace ASCOM.Caterpillar
{
    [ComImport, ComVisible(false), Guid("00000001-0000-0000-C000-000000000046"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        // Methods
        void CreateInstance(IntPtr pUnkOuter, ref System.Guid riid, out IntPtr ppvObject);

        void LockServer(bool fLock);
    }
}
