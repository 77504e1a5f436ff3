/*
 * Shows one airport's details from MainForm's airport tables, which are sorted by ICAO, and can
 * move the user's aircraft onto that airport through FSUIPC. ShowAirport and the teleport both
 * resolve the ICAO box with the same binary search, so a code that is not in the tables gives
 * "Unknown airport" in both. Other forms read the static flags to see whether the window is open,
 * and can ask it to come to the front; the timer checks that request on each tick. The teleport
 * checkbox state lives in Form4.teleportVisible, so it carries over to the next opening.
 */
using System;
using System.Windows.Forms;
using FSUIPC;

namespace FsQC
{
    public partial class Form7 : Form
    {
        /// <summary>
        /// Set true on load and false on close; Visits checks it and does not open a second window.
        /// </summary>
        public static bool formOpen = false;
        /// <summary>
        /// A request from another form; the next timer tick clears it and restores and raises this
        /// window.
        /// </summary>
        public static bool formTop7 = false;
        // Set after the aircraft was moved; MainForm reloads the aircraft and Form4 looks for the runway again.
        public static bool teleportAircraft = false;

        public Form7()
        {
            InitializeComponent();
        }

        // Opened from Visits the airport is already filled in; otherwise the nearest airport.
        private void Form7_Load(object sender, EventArgs e)
        {
            formOpen = true;
            // When Visits opened the form it filled txtIcao before Show, so only a direct opening
            // takes the nearest airport.
            if (!Visits.FormVisits)
            {
                txtIcao.Text = MainForm.icaoNearest;
            }
            chkTeleport.Checked = Form4.teleportVisible;
            btnTeleport.Visible = chkTeleport.Checked;
            ShowAirport();
            timerFormOpen.Start();
        }

        private void Form7_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerFormOpen.Stop();
            formOpen = false;
        }

        private void timerFormOpen_Tick(object sender, EventArgs e)
        {
            if (formTop7)
            {
                formTop7 = false;
                WindowState = FormWindowState.Normal;
                BringToFront();
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowAirport();
        }

        private void chkTeleport_CheckedChanged(object sender, EventArgs e)
        {
            Form4.teleportVisible = chkTeleport.Checked;
            btnTeleport.Visible = chkTeleport.Checked;
        }

        // The airport's row of MainForm's airport lists (sorted by ICAO); -1 when unknown.
        private int FindAirport()
        {
            // BinarySearch needs countIcao in ascending order; trimming and upper-casing make "
            // egll " match "EGLL". A miss gives a negative complement, which is folded to -1.
            int n = Array.BinarySearch(MainForm.countIcao, txtIcao.Text.Trim().ToUpper());
            return n < 0 ? -1 : n;
        }

        private void ShowAirport()
        {
            int n = FindAirport();
            if (n < 0)
            {
                lblInfo.Text = "Unknown airport";
                return;
            }
            // Coordinates are rounded to four decimals, so 51.470022 shows as 51.47.
            lblInfo.Text = MainForm.countIcao[n] + "  " + MainForm.countName[n] + Environment.NewLine
                + MainForm.countCity[n] + ", " + MainForm.countCtry[n] + Environment.NewLine
                + "Lat " + Math.Round(MainForm.countLat[n], 4) + "  Lon " + Math.Round(MainForm.countLon[n], 4) + Environment.NewLine
                + "Elevation " + MainForm.countElev[n] + " Ft." + Environment.NewLine
                + "Runways " + MainForm.countRw[n];
        }

        // Puts the aircraft at the airport's reference point on the ground, as Traffic does for an AI aircraft.
        private void btnTeleport_Click(object sender, EventArgs e)
        {
            int n = FindAirport();
            if (n < 0)
            {
                MessageBox.Show("Unknown airport", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                // Latitude scales linearly: 90 degrees becomes 10001750 × 2^32, and 45 degrees
                // becomes half of that.
                MainForm.latTeleport.Value = (long)(MainForm.countLat[n] * (10001750d * 65536d * 65536d / 90d));
                // Longitude maps 360 degrees onto 2^64, so 90 degrees becomes 2^62.
                MainForm.lonTeleport.Value = (long)(MainForm.countLon[n] * (65536d * 65536d * 65536d * 65536d / 360d));
                MainForm.altTeleportLow.Value = 0;
                // Feet are converted to metres and truncated: 1000 ft becomes 304.
                MainForm.altTeleport.Value = (int)(MainForm.countElev[n] * 0.3048);
                FSUIPCConnection.Process();
                // Set only after Process has returned, so a failed write never triggers the
                // reload.
                teleportAircraft = true;
            }
            catch
            {
                // Any exception in the block, not only a lost connection, ends up here.
                MessageBox.Show("Not connected to the simulator", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
