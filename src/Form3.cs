/*
 * Edits the random failure options that are stored in failures.ini as key=value lines. Form3_Load
 * fills the controls from the file when it exists, matching each key against the check boxes' Tag
 * strings and the failmin, failmax and maxfailures keys. btnSave_Click rewrites the whole file
 * from the controls, appends a line to temp\Log.txt and closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    // Failure settings: saves the random failure options to failures.ini, where
    // MainForm.FindFailureSettings reads them (key=value, 1 = may fail).
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load and Save both walk this array. A new failure check box must be added here, with a
        /// Tag, or it is neither read nor written.
        /// </summary>
        private CheckBox[] Boxes()
        {
            return new CheckBox[] { chkHeading, chkAirspeed, chkAltimeter, chkAttitude, chkVerticalspeed, chkPitot, chkEngine, chkFuel, chkFlap, chkGear };
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            if (!File.Exists("failures.ini"))
            {
                return;
            }
            foreach (string line in File.ReadAllLines("failures.ini"))
            {
                // The limit of 2 keeps any later '=' inside the value. A line without '=' gives an
                // empty value, which unchecks a matching box.
                string[] array = line.Split(new char[] { '=' }, 2);
                string value = array.Length > 1 ? array[1].Trim() : "";
                decimal number;
                decimal.TryParse(value, out number);
                foreach (CheckBox box in Boxes())
                {
                    if ((string)box.Tag == array[0].Trim())
                    {
                        box.Checked = value == "1";
                    }
                }
                switch (array[0].Trim())
                {
                    // A value that fails to parse stays 0 and is raised to the Minimum of 1.
                    // Assigning a Value outside Minimum..Maximum throws, so it is clamped first.
                    // For example, failmax=5000 gives 1000.
                    case "failmin": numFailMin.Value = Math.Max(numFailMin.Minimum, Math.Min(numFailMin.Maximum, number)); break;
                    case "failmax": numFailMax.Value = Math.Max(numFailMax.Minimum, Math.Min(numFailMax.Maximum, number)); break;
                    case "maxfailures": numMaxFailures.Value = Math.Max(numMaxFailures.Minimum, Math.Min(numMaxFailures.Maximum, number)); break;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (StreamWriter writer = new StreamWriter("failures.ini"))
            {
                foreach (CheckBox box in Boxes())
                {
                    writer.WriteLine((string)box.Tag + "=" + (box.Checked ? "1" : "0"));
                }
                writer.WriteLine("failmin=" + numFailMin.Value);
                writer.WriteLine("failmax=" + numFailMax.Value);
                writer.WriteLine("maxfailures=" + numMaxFailures.Value);
            }
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Failure settings saved " + Environment.NewLine);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
