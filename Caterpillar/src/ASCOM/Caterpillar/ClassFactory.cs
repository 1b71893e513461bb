using System.Windows.Forms;

namespace ASCOM.Caterpillar
{
    public partial class ClassFactory
    {
    }
}
