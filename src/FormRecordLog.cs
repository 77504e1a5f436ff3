using System.Windows.Forms;

namespace FsQC
{
    // The landing recording window; Form4's analysis tick waits while it is open. Nothing in the
    // program opens it.
    public class FormRecordLog : Form
    {
        public static bool open = false;
    }
}
