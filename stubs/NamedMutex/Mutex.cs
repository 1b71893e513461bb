// Stand-in for the system-wide named mutex of Windows, which Mono keeps inside one process: the
// status window program's "CaterpillarStatus" mutex is a lock on a file in the temp folder,
// held while the process runs, so a second process learns that it is not the first.
using System.IO;

namespace Caterpillar.test
{
    public sealed class Mutex
    {
        private readonly FileStream held;

        public Mutex(bool initiallyOwned, string name, out bool createdNew)
        {
            var file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".mutex"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                file.Lock(0, 1);
                held = file;
                createdNew = true;
            }
            catch (IOException)
            {
                file.Dispose();
                createdNew = false;
            }
        }
    }
}
