/*
 * Counts departures and arrivals per airport from the flight reports that Form6.Reports returns,
 * and lists them in ICAO order. The name, city and country come from MainForm's airport tables.
 * Double-clicking a row opens the airport page, Form7, for that ICAO.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Visits : Form
    {
        public static bool formOpen = false;
        // True when the airport page was opened from here (it then keeps the airport chosen here).
        public static bool FormVisits = false;

        public Visits()
        {
            InitializeComponent();
        }

        private void Visits_Load(object sender, EventArgs e)
        {
            formOpen = true;
            ShowVisits();
        }

        private void Visits_FormClosed(object sender, FormClosedEventArgs e)
        {
            formOpen = false;
        }

        // Departures and arrivals per airport, counted from the reports "Flight Reports\<date>__<time>__<DEP>-to-<DES>.pdf".
        private void ShowVisits()
        {
            // A SortedDictionary yields the rows in ICAO order; slot 0 of each value counts
            // departures and slot 1 counts arrivals.
            SortedDictionary<string, int[]> count = new SortedDictionary<string, int[]>();
            List<string[]> reports = Form6.Reports();
            foreach (string[] part in reports)
            {
                // Each report adds one departure for part[2] and one arrival for part[3]; a flight
                // that starts and ends at the same airport counts in both columns.
                for (int i = 0; i < 2; i++)
                {
                    if (!count.ContainsKey(part[2 + i]))
                    {
                        count[part[2 + i]] = new int[2];
                    }
                    count[part[2 + i]][i]++;
                }
            }
            listView1.Items.Clear();
            foreach (KeyValuePair<string, int[]> a in count)
            {
                string name = "", city = "", country = "";
                // An ICAO that is missing from the tables still gets a row, with blank name, city
                // and country.
                int n = Array.BinarySearch(MainForm.countIcao, a.Key);
                if (n >= 0)
                {
                    name = MainForm.countName[n];
                    city = MainForm.countCity[n];
                    country = MainForm.countCtry[n];
                }
                listView1.Items.Add(new ListViewItem(new string[] { a.Key, name, city, country, a.Value[0].ToString(), a.Value[1].ToString() }));
            }
            lblTotal.Text = reports.Count + " flights, " + count.Count + " airports";
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            // If the airport page is already open, it is only raised, and its ICAO stays
            // unchanged.
            if (!Form7.formOpen)
            {
                // This tells Form7_Load to keep the ICAO set on the next line.
                FormVisits = true;
                Form7 form = new Form7();
                form.txtIcao.Text = listView1.SelectedItems[0].Text;
                form.Show();
            }
            Form7.formTop7 = true;
        }
    }
}
