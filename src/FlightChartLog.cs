/*
 * Shows a finished flight's charts in a fixed-size window and can export the flight's track to
 * Google Earth. The big chart comes from the PNG file named by Form6.chartpngfile, and the landing
 * and path pictures come straight from Form6's static images. The static flags open and GEactive
 * let other code see whether this window is showing and whether the track was handed over.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class FlightChartLog : Form
    {
        /// <summary>
        /// Set on load and cleared on close, so other forms can tell whether this window is
        /// showing.
        /// </summary>
        public static bool open = false;
        // True while this window has the flight in Google Earth; the live chart then stops following.
        public static bool GEactive = false;

        public FlightChartLog()
        {
            InitializeComponent();
        }

        private void FlightChartLog_Load(object sender, EventArgs e)
        {
            open = true;
            PBChart.Image = Image.FromFile(Form6.chartpngfile);
            // Sizing the picture box to the image lets the auto-scrolling panel1 scroll over
            // charts larger than its 1250 x 420 area.
            PBChart.Size = PBChart.Image.Size;
            PBLanding.Image = Form6.imgChartPB;
            PBPath.Image = Form6.landingPath;
        }

        private void FlightChartLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            GEactive = false;
            open = false;
            // Only the image loaded from file here is disposed, which also releases that file; the
            // landing and path images belong to Form6 and stay usable there.
            PBChart.Image.Dispose();
        }

        // Writes the track of the flight (LAT and LON columns of its csv) as a KML path
        // and opens it with the program associated with .kml.
        private void btnGoogleEarth_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Form6.datacsvfile))
            {
                MessageBox.Show("Can't find the file: " + Form6.datacsvfile, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string[] lines = File.ReadAllLines(Form6.datacsvfile);
            string[] head = lines[0].Split(',');
            int lat = Array.IndexOf(head, "LAT"), lon = Array.IndexOf(head, "LON");
            string file = "temp\\flightchartlog.kml";
            using (StreamWriter kml = new StreamWriter(file))
            {
                kml.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                kml.WriteLine("<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><name>" + Text + "</name>");
                kml.WriteLine("<Placemark><LineString><tessellate>1</tessellate><coordinates>");
                // Row 0 is the header; rows too short to hold the LON column are skipped, and KML
                // takes longitude before latitude.
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] v = lines[i].Split(',');
                    if (v.Length > lon)
                    {
                        kml.WriteLine(v[lon] + "," + v[lat]);
                    }
                }
                kml.WriteLine("</coordinates></LineString></Placemark></Document></kml>");
            }
            // The using block has already closed the writer, so the file is complete before it is
            // opened; GEactive is set only if the start succeeded.
            try
            {
                Process.Start(file);
                GEactive = true;
            }
            catch
            {
                MessageBox.Show("Google Earth could not be started", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
