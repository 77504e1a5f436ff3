/*
 * Lists the simulator's AI aircraft and refreshes the list every two seconds while the window is
 * open. Each refresh calls Process, then parses the airborne and ground byte blocks from
 * MainForm's offsets record by record with BitConverter, adding route codes from the matching
 * extra block. The static flags work as in the other live windows: one reports whether the window
 * is open, the other asks it to come to the front on the next tick.
 */
using System;
using System.Text;
using System.Windows.Forms;
using FSUIPC;

namespace FsQC
{
    public partial class Traffic : Form
    {
        public static bool formOpen = false;
        public static bool formTop = false;

        public Traffic()
        {
            InitializeComponent();
        }

        private void Traffic_Load(object sender, EventArgs e)
        {
            formOpen = true;
            ShowTraffic();
            timer1.Start();
        }

        private void Traffic_FormClosed(object sender, FormClosedEventArgs e)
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
            ShowTraffic();
        }

        // Lists the AI aircraft of the simulator's TCAS tables (airborne, then on the ground).
        // Record of 40 bytes: id, lat, lon, alt (ft) as floats, heading, ground speed, vertical
        // speed as 16-bit, ATC id (15 chars). The extra table has 20 bytes per slot, beginning
        // with the departure and destination ICAO.
        private void ShowTraffic()
        {
            try
            {
                FSUIPCConnection.Process();
            }
            catch
            {
                lblStatus.Text = "Not connected to the simulator";
                return;
            }
            // The selection index is kept across the rebuild; if the list has shrunk past it, the
            // old selection is dropped.
            int selected = listBox1.SelectedIndex;
            listBox1.BeginUpdate();
            listBox1.Items.Clear();
            // Airborne rows always come before ground rows, so an index can point to a different
            // aircraft after a refresh.
            AddRows(MainForm.slot1.Value, MainForm.slotC1.Value, "Air");
            AddRows(MainForm.Gslot1.Value, MainForm.GslotC1.Value, "Ground");
            if (selected < listBox1.Items.Count)
            {
                listBox1.SelectedIndex = selected;
            }
            listBox1.EndUpdate();
            lblStatus.Text = listBox1.Items.Count.ToString() + " AI aircraft";
        }

        private void AddRows(byte[] block, byte[] extra, string state)
        {
            // 96 slots read 3840 bytes of block and 1920 bytes of extra, so both arrays must be at
            // least that long.
            for (int i = 0; i < 96; i++)
            {
                int o = i * 40;
                // A zero id marks an empty slot.
                if (BitConverter.ToInt32(block, o) == 0)
                {
                    continue;
                }
                // The ATC id is cut at the first NUL, so shorter ids lose their padding.
                string atc = Encoding.ASCII.GetString(block, o + 22, 15).Split('\0')[0];
                string from = Encoding.ASCII.GetString(extra, i * 20, 4).Split('\0')[0];
                string to = Encoding.ASCII.GetString(extra, i * 20 + 4, 4).Split('\0')[0];
                // The heading is a 16-bit fraction of a turn: 16384 gives 90°, and 65535 rounds to
                // 360°.
                listBox1.Items.Add(string.Format("{0,-15}{1,-6}{2,-6}{3,-8}{4,8:0} ft{5,5} kt{6,7} fpm{7,5}°",
                    atc, from, to, state, BitConverter.ToSingle(block, o + 12), BitConverter.ToUInt16(block, o + 18),
                    BitConverter.ToInt16(block, o + 20), Math.Round(BitConverter.ToUInt16(block, o + 16) * 360.0 / 65536.0)));
            }
        }
    }
}
