/*
 * Builds a direct flight plan between two airports looked up in MainForm's airport arrays, writes
 * it as a .PLN file and hands its path to the simulator through FSUIPC. The dialog is prefilled
 * from the main form, and a successful plan is stored back on it in MainForm.flightplan and
 * alterFlightplan. Lla and Dms turn the looked-up coordinates into the plan file's
 * degree-minute-second text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FSUIPC;

namespace FsQC
{
    // Flight planner: makes a direct plan between two airports of runways.xml, writes it as a
    // .PLN next to the simulator's flights and loads it into the simulator.
    public partial class Form10 : Form
    {
        /// <summary>
        /// Taken once when the dialog is created; Load and btnMake_Click read and write the main
        /// form's state through it.
        /// </summary>
        MainForm mf = Application.OpenForms.OfType<MainForm>().FirstOrDefault();

        public Form10()
        {
            InitializeComponent();
        }

        private void Form10_Load(object sender, EventArgs e)
        {
            txtDep.Text = mf.icaoDep;
            txtDes.Text = mf.icaoDes;
            txtAlt.Text = mf.crsAlt.ToString();
            // Index 0 selects IFR, so the plan type written to the file is never empty.
            cbType.SelectedIndex = 0;
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            string dep = txtDep.Text.Trim().ToUpper();
            string des = txtDes.Text.Trim().ToUpper();
            // BinarySearch needs countIcao sorted in the default string order; a found index also
            // indexes the parallel countLat, countLon, countElev and countName arrays, and a
            // negative result means the code is not listed.
            int a = Array.BinarySearch(MainForm.countIcao, dep);
            int b = Array.BinarySearch(MainForm.countIcao, des);
            int alt;
            if (a < 0 || b < 0)
            {
                MessageBox.Show("Airport not found in runways.xml.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!int.TryParse(txtAlt.Text, out alt))
            {
                MessageBox.Show("Only numbers allowed!", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string depLLA = Lla(MainForm.countLat[a], MainForm.countLon[a], MainForm.countElev[a]);
            string desLLA = Lla(MainForm.countLat[b], MainForm.countLon[b], MainForm.countElev[b]);
            // Falls back to the working directory when the flight files folder is not set or does
            // not exist; for example, LGAV and EGLL give "LGAV-EGLL - FsQC.PLN".
            string folder = Directory.Exists(mf.pathfsfl) ? mf.pathfsfl : Directory.GetCurrentDirectory();
            string file = Path.Combine(folder, dep + "-" + des + " - FsQC.PLN");
            string[] lines =
            {
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                "<SimBase.Document Type=\"AceXML\" version=\"1,0\">",
                "    <Descr>AceXML Document</Descr>",
                "    <FlightPlan.FlightPlan>",
                "        <Title>" + dep + " to " + des + "</Title>",
                "        <FPType>" + cbType.Text + "</FPType>",
                "        <CruisingAlt>" + alt + "</CruisingAlt>",
                "        <DepartureID>" + dep + "</DepartureID>",
                "        <DepartureLLA>" + depLLA + "</DepartureLLA>",
                "        <DestinationID>" + des + "</DestinationID>",
                "        <DestinationLLA>" + desLLA + "</DestinationLLA>",
                "        <Descr>" + dep + ", " + des + "</Descr>",
                "        <DepartureName>" + MainForm.countName[a] + "</DepartureName>",
                "        <DestinationName>" + MainForm.countName[b] + "</DestinationName>",
                "        <ATCWaypoint id=\"" + dep + "\">",
                "            <ATCWaypointType>Airport</ATCWaypointType>",
                "            <WorldPosition>" + depLLA + "</WorldPosition>",
                "            <ICAO>",
                "                <ICAOIdent>" + dep + "</ICAOIdent>",
                "            </ICAO>",
                "        </ATCWaypoint>",
                "        <ATCWaypoint id=\"" + des + "\">",
                "            <ATCWaypointType>Airport</ATCWaypointType>",
                "            <WorldPosition>" + desLLA + "</WorldPosition>",
                "            <ICAO>",
                "                <ICAOIdent>" + des + "</ICAOIdent>",
                "            </ICAO>",
                "        </ATCWaypoint>",
                "    </FlightPlan.FlightPlan>",
                "</SimBase.Document>"
            };
            try
            {
                // File.WriteAllLines writes UTF-8, matching the declared encoding and the degree
                // signs from Dms. The second Process call sends the new file path to the
                // simulator; any failure here, including no FSUIPC connection, ends the method
                // before the main form's plan state changes.
                File.WriteAllLines(file, lines);
                FSUIPCConnection.Process();
                MainForm.flightpla.Value = file;
                FSUIPCConnection.Process();
            }
            catch (Exception ex)
            {
                MessageBox.Show("The flight plan could not be made:\n" + ex.Message, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MainForm.flightplan = file;
            mf.alterFlightplan = true;
            // The log line is written only after the plan was both saved and sent.
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " FlightPlanner made plan : " + file + Environment.NewLine);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Position in the plan file's form, e.g. N37° 56' 11.60",E23° 56' 40.00",+000308.00
        static string Lla(double lat, double lon, int elev)
        {
            // The elevation is padded to six digits with a sign in front, so -12 gives -000012.00;
            // invariant culture keeps the decimal point a dot.
            return Dms(lat, "N", "S") + "," + Dms(lon, "E", "W") + "," + elev.ToString("+000000.00;-000000.00", CultureInfo.InvariantCulture);
        }

        static string Dms(double v, string pos, string neg)
        {
            // Rounding to whole hundredths of an arc-second before splitting keeps the seconds
            // from ever showing 60.00. For 37.9365556, c = 13657160, degrees = 13657160 / 360000 =
            // 37, minutes = 2276 % 60 = 56 and seconds = 1160 / 100 = 11.60, giving N37° 56'
            // 11.60".
            long c = (long)Math.Round(Math.Abs(v) * 360000);
            double s = c % 6000 / 100.0;
            return (v < 0 ? neg : pos) + (c / 360000) + "° " + (c / 6000 % 60) + "' " + s.ToString("00.00", CultureInfo.InvariantCulture) + "\"";
        }
    }
}
