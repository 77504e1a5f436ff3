/*
 * Shows the six nearest airports held in MainForm's FSUIPC offsets, refreshed every second while
 * the window is open. Each refresh calls Process to read fresh values, then looks each ICAO up in
 * MainForm's sorted airport tables to add the name, city and country. The static flags tell other
 * forms whether the window is open and let them ask it to come to the front on the next tick.
 */
using System;
using System.Windows.Forms;
using FSUIPC;

namespace FsQC
{
    public partial class FormNear : Form
    {
        public static bool formOpen = false;
        public static bool formTop = false;

        public FormNear()
        {
            InitializeComponent();
        }

        private void FormNear_Load(object sender, EventArgs e)
        {
            formOpen = true;
            ShowNearest();
            timer1.Start();
        }

        private void FormNear_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            formOpen = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (formTop)
            {
                formTop = false;
                WindowState = FormWindowState.Normal;
                BringToFront();
            }
            ShowNearest();
        }

        // The six nearest airports the simulator reports, with the names from runways.xml.
        private void ShowNearest()
        {
            try
            {
                // If the read fails, the method returns before the list is cleared, so the last
                // good rows stay on screen under the status text.
                FSUIPCConnection.Process();
            }
            catch
            {
                lblStatus.Text = "Not connected to the simulator";
                return;
            }
            lblStatus.Text = "";
            // The two arrays are paired by index; icao[i] and dist[i] must name the same slot.
            Offset<string>[] icao = { MainForm.icaoNear, MainForm.icaoNear1, MainForm.icaoNear2, MainForm.icaoNear3, MainForm.icaoNear4, MainForm.icaoNear5 };
            Offset<float>[] dist = { MainForm.icaoNeardist, MainForm.icaoNear1dist, MainForm.icaoNear2dist, MainForm.icaoNear3dist, MainForm.icaoNear4dist, MainForm.icaoNear5dist };
            listBox1.BeginUpdate();
            listBox1.Items.Clear();
            for (int i = 0; i < icao.Length; i++)
            {
                string id = icao[i].Value.Trim();
                // Empty slots are skipped, so the list can hold fewer than six rows.
                if (id == "")
                {
                    continue;
                }
                // The ID is not upper-cased, so the lookup is exact; a miss leaves the place
                // blank.
                int n = Array.BinarySearch(MainForm.countIcao, id);
                string place = n >= 0 ? MainForm.countName[n] + ", " + MainForm.countCity[n] + ", " + MainForm.countCtry[n] : "";
                // The ID is padded to 6 columns and the distance right-aligned in 8 with one
                // decimal; 12.34 prints as "    12.3".
                listBox1.Items.Add(string.Format("{0,-6}{1,8:0.0} Nm   {2}", id, dist[i].Value, place));
            }
            listBox1.EndUpdate();
        }
    }
}
