using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    // Activation dialog. There is no activation server here: a request always fails and no
    // access is granted.
    public partial class Form5 : Form
    {
        public Form5()
        {
            InitializeComponent();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Activation failed: no activation server " + Environment.NewLine);
            MessageBox.Show(this, "Could not activate: the activation server can't be reached.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
