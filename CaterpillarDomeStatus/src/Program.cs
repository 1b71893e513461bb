/*
 * Runs the Caterpillar status window as a single instance: a named mutex stops later launches, and
 * a first argument of exactly "top" passes true to FormStatus while any other argument or none
 * passes false.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using ASCOM;


namespace Caterpillar.test
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced while the form runs.
        /// </summary>
        static Mutex mutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool createdNew;
            // createdNew comes back false when another process already created this name.
            mutex = new Mutex(true, "CaterpillarStatus", out createdNew);
            // One status window at a time.
            if (!createdNew)
                return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0 )
            {
                // Case-sensitive match, so "Top" passes false.
                if (args[0] == "top")
                {
                    Application.Run(new ASCOM.Caterpillar.FormStatus(true));
                }
                else
                {
                    Application.Run(new ASCOM.Caterpillar.FormStatus(false));
                }
            }
            else
            {
                Application.Run(new ASCOM.Caterpillar.FormStatus(false));
            }
        }
    }
}
