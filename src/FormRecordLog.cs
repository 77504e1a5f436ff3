using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    // The landing recording (.flq) of the flight chosen in the logbook; Form4's analysis tick
    // pauses while it is open.
    public partial class FormRecordLog : Form
    {
        public static bool open = false;

        public FormRecordLog()
        {
            InitializeComponent();
        }

        private void FormRecordLog_Load(object sender, EventArgs e)
        {
            open = true;
            Text = "Landing recording " + Form6.landings;
            if (File.Exists(Form6.landings))
            {
                textBox1.Text = File.ReadAllText(Form6.landings);
            }
            else
            {
                textBox1.Text = "Can't find the file: " + Form6.landings;
            }
        }

        private void FormRecordLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            open = false;
        }
    }
}
