/*
 * Loads the simulator's settings file into a monospaced text box for editing, and writes it back
 * when Save is pressed. Form2_Load picks the path, shows it in lblFile and fills the box. If the
 * file is missing, the label says so and Save is disabled, so btnSave_Click only ever writes to a
 * file that existed at load.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FsQC
{
    // The simulator's own settings file (FSX: fsx.cfg), edited as text. Its path is the fsxcfg
    // entry of settings.ini, else the simulator's default place.
    public partial class Form2 : Form
    {
        /// <summary>
        /// Filled only by Form2_Load. The save handler writes to whatever path this holds, so Load
        /// must have run first.
        /// </summary>
        string cfgFile = "";

        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            if (File.Exists("settings.ini"))
            {
                foreach (string line in File.ReadAllLines("settings.ini"))
                {
                    if (line.StartsWith("fsxcfg="))
                    {
                        // Substring(7) drops the seven characters of "fsxcfg=". Every matching
                        // line overwrites the path, so the last one in the file wins, and the
                        // value is not trimmed.
                        cfgFile = line.Substring(7);
                    }
                }
            }
            if (cfgFile == "")
            {
                cfgFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\FSX\\fsx.cfg";
            }
            if (File.Exists(cfgFile))
            {
                lblFile.Text = cfgFile;
                // The save handler also uses Encoding.Default, so the text is written back in the
                // same code page it was read with.
                txtCfg.Text = File.ReadAllText(cfgFile, Encoding.Default);
            }
            else
            {
                lblFile.Text = cfgFile + " not found. Set its place in the Settings.";
                btnSave.Enabled = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            File.WriteAllText(cfgFile, txtCfg.Text, Encoding.Default);
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " FS settings saved " + cfgFile + Environment.NewLine);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
