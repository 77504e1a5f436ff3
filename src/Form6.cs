/*
 * Lists the saved flight reports as a logbook and reopens a chosen flight's chart. Each row is
 * parsed from a PDF file name, and a double-click rebuilds that name to pass the report and
 * picture paths to FlightChart.ChartLog. The static flags let other code see whether the window is
 * open and ask it to come to the front, which the timer does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Form6 : Form
    {
        /// <summary>
        /// True only between Load and FormClosed.
        /// </summary>
        public static bool formOpen = false;
        /// <summary>
        /// Set by other code; the 500 ms timer clears it after acting, so each request restores the
        /// window once.
        /// </summary>
        public static bool formTop = false;

        // The saved flight the FlightChartLog window shows (filled by FlightChart.ChartLog).
        public static string flightchartfile = "", landings = "", nameChart = "", datacsvfile = "", aircraftfile = "", aircraft = "", chartpngfile = "";
        public static Bitmap imgChartPB, landingPath;

        public Form6()
        {
            InitializeComponent();
        }

        private void Form6_Load(object sender, EventArgs e)
        {
            formOpen = true;
            ShowFlights();
            timerFormOpen.Start();
        }

        private void Form6_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerFormOpen.Stop();
            formOpen = false;
        }

        private void timerFormOpen_Tick(object sender, EventArgs e)
        {
            if (formTop)
            {
                formTop = false;
                WindowState = FormWindowState.Normal;
                BringToFront();
            }
        }

        // The reports "Flight Reports\<yyyy-MM-dd>__<HH-mm>__<DEP>-to-<DES>.pdf" as date, time,
        // departure and destination, newest first.
        public static List<string[]> Reports()
        {
            List<string[]> reports = new List<string[]>();
            string[] files = Directory.GetFiles(".", "Flight Reports\\*.pdf");
            // Names begin with date then time, so a descending name sort puts the newest flight
            // first.
            Array.Sort(files);
            Array.Reverse(files);
            foreach (string f in files)
            {
                // The +15 skips "Flight Reports" and its backslash; e.g. D__10-05__EGLL-to-LFPG
                // splits into D, 10-05, EGLL, LFPG.
                string[] part = Path.GetFileNameWithoutExtension(f.Substring(f.LastIndexOf("Flight Reports") + 15)).Split(new string[] { "__", "-to-" }, StringSplitOptions.None);
                // Names without exactly four parts are skipped.
                if (part.Length == 4)
                {
                    reports.Add(part);
                }
            }
            return reports;
        }

        private void ShowFlights()
        {
            listView1.Items.Clear();
            foreach (string[] part in Reports())
            {
                // The time's hyphen is shown as a colon; the double-click handler turns it back to
                // rebuild the file name.
                listView1.Items.Add(new ListViewItem(new string[] { part[0], part[1].Replace('-', ':'), part[2], part[3] }));
            }
        }

        // Opens the chart of the chosen flight as FlightChart's Chart Log does for the last one,
        // with the pictures the analysis keeps for its report.
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so this runs at most once.
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                string name = item.Text + "__" + item.SubItems[1].Text.Replace(':', '-') + "__" + item.SubItems[2].Text + "-to-" + item.SubItems[3].Text;
                FlightChart.ChartLog("Flight Reports\\" + name + ".pdf", "Flight Reports\\Pictures\\" + name + ".jpg", "Flight Reports\\Pictures\\" + name + "_LP.png");
            }
        }
    }
}
