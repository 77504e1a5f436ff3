using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    // Runs on its own thread (Form4.timerReady_Tick; under Mono on Form4's); its statics are shared with Form4 and FlightChart.
    public partial class FormRecord : Form
    {
        public static bool open = false;
        // Set by Form4 while a landing (from the start of the landing chart to the end of the roll) is followed.
        public static bool landing = false;
        public static bool overShoot = false;
        public static bool finishedRec = false;
        // Distance (Nm) to the landing reference point; past it negative.
        public static double distnav = 0;
        // X pixel of the aircraft on the landing charts.
        public static int distNM = 0;

        private bool landingMem = false;
        private int tick = 0;

        public FormRecord()
        {
            InitializeComponent();
        }

        private void FormRecord_Load(object sender, EventArgs e)
        {
            open = true;
            // Form4 sets en-GB only on its own thread; the recording uses dots as well.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            File.WriteAllText("temp\\recording.flq", "TIME,DISTANCE nm,LAT,LON,ALT ft" + Environment.NewLine);
            timerRecord.Start();
        }

        private void FormRecord_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerRecord.Stop();
            open = false;
        }

        // Along the approach the distance is the one Form4 measures outside a landing: from the
        // point where the landing chart started (Form4.distnavlat/lon, distnavpoint Nm before the
        // reference) to the aircraft; the charts draw 100 px per Nm times rotglide from that point.
        private void timerRecord_Tick(object sender, EventArgs e)
        {
            tick++;
            if (landing && !landingMem)
            {
                finishedRec = false;
            }
            landingMem = landing;
            if (landing)
            {
                double lat = MainForm.lattitudeAircraft.Value, lon = MainForm.longitudeAircraft.Value;
                double flown = FlightChart.Distance(Form4.distnavlat, Form4.distnavlon, lat, lon);
                distnav = Form4.distnavpoint - flown;
                Form4.distnav2 = distnav;
                distNM = Convert.ToInt32(Math.Round(flown * 100 * Form4.rotglide));
                if (!finishedRec)
                {
                    File.AppendAllText("temp\\recording.flq", DateTime.Now.ToString("HH:mm:ss.f") + "," + Math.Round(distnav, 3) + "," + lat + "," + lon + "," + Math.Round(MainForm.AltChart.Value * 3.2808399) + Environment.NewLine);
                }
            }
            lblRec.Visible = landing && !finishedRec && tick % 10 < 5;
        }
    }
}
