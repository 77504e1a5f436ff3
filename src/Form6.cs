using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Form6 : Form
    {
        public static bool formOpen = false;
        public static bool formTop = false;

        // The saved flight the FlightChartLog window shows (filled here and by FlightChart).
        public static string flightchartfile = "", landings = "", nameChart = "", datacsvfile = "", aircraftfile = "", aircraft = "";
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

        // One row per report "Flight Reports\<yyyy-MM-dd>__<HH-mm>__<DEP>-to-<DES>.pdf", newest first.
        private void ShowFlights()
        {
            listView1.Items.Clear();
            string[] files;
            try
            {
                files = Directory.GetFiles(".", "Flight Reports\\*.pdf");
            }
            catch
            {
                return;
            }
            Array.Sort(files);
            Array.Reverse(files);
            foreach (string f in files)
            {
                string report = f.Substring(f.LastIndexOf("Flight Reports"));
                string[] part = Path.GetFileNameWithoutExtension(report.Substring(15)).Split(new string[] { "__", "-to-" }, StringSplitOptions.None);
                if (part.Length != 4)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(new string[] { part[0], part[1].Replace('-', ':'), part[2], part[3] });
                item.Tag = report;
                listView1.Items.Add(item);
            }
        }

        // Opens the chart of the chosen flight the way FlightChart's button9 does for the last one.
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            if (FlightChartLog.open)
            {
                MessageBox.Show("FlightChart is already open.\nOnly one FlightChart can be open", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string report = (string)listView1.SelectedItems[0].Tag;
            string name = report.Substring(15, report.Length - 19);
            string pa = report.Remove(report.Length - 3);
            imgChartPB = ReadBitmap("Flight Reports\\Pictures\\" + name + ".jpg");
            landingPath = ReadBitmap("Flight Reports\\Pictures\\" + name + "_LP.png");
            landings = pa + "flq";
            datacsvfile = pa + "csv";
            aircraftfile = report;
            flightchartfile = pa + "png";
            if (File.Exists(flightchartfile))
            {
                FlightChartLog form = new FlightChartLog();
                nameChart = form.Text = "Flight Chart " + name + ".png";
                form.Show();
            }
            else
            {
                MessageBox.Show("Can't find the file: " + flightchartfile, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private static Bitmap ReadBitmap(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }
            using (Image img = Image.FromFile(file))
            {
                return new Bitmap(img);
            }
        }
    }
}
