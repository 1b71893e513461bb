using System;
using System.Windows.Forms;

namespace Caterpillar.test
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the advanced configuration program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CaterpillarTestConf());
        }
    }
}
