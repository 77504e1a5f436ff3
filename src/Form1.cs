/*
 * Loads settings.ini into the form's controls when the window opens, and rewrites the whole file
 * from them on save. Load reads key=value lines and skips lines without '=' and unknown keys. Save
 * writes all eight keys in a fixed order, so any other lines in the file are dropped. The two
 * string fields carry email and code from load to save, since no control shows them.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    // Settings window: edits settings.ini in the form MainForm.saveSettingsfile writes and
    // MainForm.FindSet reads. email= and code= are kept as they are.
    public partial class Form1 : Form
    {
        /// <summary>
        /// These stay empty when settings.ini is absent, so a save then writes blank email= and
        /// code= values.
        /// </summary>
        string email = "";
        string code = "";

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (!File.Exists("settings.ini"))
            {
                return;
            }
            foreach (string line in File.ReadAllLines("settings.ini"))
            {
                // The split is at the first '=', so "fsfl=a=b" gives key "fsfl" and value "a=b".
                int pos = line.IndexOf('=');
                if (pos < 0)
                {
                    continue;
                }
                string value = line.Substring(pos + 1).Trim();
                switch (line.Substring(0, pos).Trim())
                {
                    // Only "1" selects kg; any other value, including an empty one, selects lbs.
                    case "weight": rbKg.Checked = value == "1"; rbLbs.Checked = value != "1"; break;
                    case "thousend": chkThousend.Checked = value == "1"; break;
                    case "systemdate": chkSystemDate.Checked = value == "1"; break;
                    case "fsfl": txtFsfl.Text = value; break;
                    case "fsxcfg": txtFsxcfg.Text = value; break;
                    case "fsexe": txtFsexe.Text = value; break;
                    case "email": email = value; break;
                    case "code": code = value; break;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (StreamWriter writer = new StreamWriter("settings.ini"))
            {
                writer.WriteLine("weight=" + (rbKg.Checked ? "1" : "0"));
                writer.WriteLine("thousend=" + (chkThousend.Checked ? "1" : "0"));
                writer.WriteLine("systemdate=" + (chkSystemDate.Checked ? "1" : "0"));
                writer.WriteLine("fsfl=" + txtFsfl.Text);
                writer.WriteLine("fsxcfg=" + txtFsxcfg.Text);
                writer.WriteLine("fsexe=" + txtFsexe.Text);
                writer.WriteLine("email=" + email);
                writer.WriteLine("code=" + code);
            }
            string time = DateTime.Now.ToString("HH:mm:ss");
            // A temp folder must exist under the working directory, or this throws after
            // settings.ini is already written and the window stays open.
            File.AppendAllText("temp\\Log.txt", time + " Settings saved " + Environment.NewLine);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnFsfl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Cancelling leaves the current path unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtFsfl.Text = dialog.SelectedPath;
            }
        }
    }
}
