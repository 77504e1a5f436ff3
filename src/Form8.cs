using System;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Form8 : Form
    {
        public static bool fsqcloaded = false;
        public static int count = 0;
        // Date stamp of this session, used in the log file names.
        public static string date = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

        public Form8()
        {
            InitializeComponent();
        }

        private void Form8_Load(object sender, EventArgs e)
        {
            count = 0;
            lblCount.Text = "0 %";
            timer1.Start();
        }

        // The count climbs to 99 by itself while loading; MainForm sets it to 100 when the
        // airports are loaded and the window closes once fsqcloaded is set.
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (count < 99)
            {
                count++;
            }
            lblCount.Text = count.ToString() + " %";
            if (fsqcloaded)
            {
                timer1.Stop();
                Close();
            }
        }
    }
}
