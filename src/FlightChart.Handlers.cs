/*
 * Handlers for the live flight chart window and its light markers. button6_Click, which button8
 * and the panel's horizontal scroll also run, resizes PBFlightChart to the recorded width held in
 * var. It then moves the thin PBline marker to that column and scrolls panel1 to its right end.
 * drawlights paints a blue box of lamp labels and a fuel segment onto imagechart at column counter
 * + startpoint, and logs each lamp state to temp\Log.txt. ChartLog fills static Form6 fields with
 * file names derived from a flight report path before it shows a FlightChartLog. The Google Earth
 * button writes a KML file of network links and starts timerGE.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using FSUIPC;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Media;
using System.Data.SQLite;
using System.Diagnostics.Eventing.Reader;
using static System.Collections.Specialized.BitVector32;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using System.Net.Sockets;
using Microsoft.FlightSimulator.SimConnect;

namespace FsQC
{
    public partial class FlightChart : Form
    {
        /// <summary>
        /// Chart and light-marker state for the running flight. The chart bitmap is drawn on and
        /// then shown in PBFlightChart inside panel1, and PBline is a thin marker laid over it at
        /// the current column.
        /// </summary>
        /// <summary>
        /// Static, so it can be read without this instance. Set true exactly when timerGE is
        /// started by the Google Earth button, and false when it is stopped.
        /// </summary>
        public static bool GEactive;
        /// <summary>
        /// Static route text and cruise altitude; button6_Click joins them into txtIcaoDepDes as
        /// flightPlan, a space, crsAlt and " ft.", so crsAlt 35000 ends in "35000 ft.".
        /// </summary>
        public static string flightPlan;
        public static int crsAlt;

        /// <summary>
        /// startpoint is the x offset added to every chart column (counter + startpoint, var +
        /// startpoint), and terrain is the height in pixels of the marker line in PBline.
        /// </summary>
        public static int startpoint, terrain;

        public static bool formOpen = false;
        /// <summary>
        /// Docks a temporary empty control to the panel's right edge so ScrollControlIntoView
        /// scrolls the panel fully right; the control is detached again and disposed by the using
        /// block.
        /// </summary>
        public void ScrollToRight(Panel p)
        {
            using (Control c = new Control() { Parent = p, Dock = DockStyle.Right })
            {
                p.ScrollControlIntoView(c);
                c.Parent = null;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// Rebuilds the visible chart from imagechart for the current width var, redraws the marker
        /// at var's column and scrolls to the right end; any click, scroll or call re-runs the
        /// whole refresh.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            txtIcaoDepDes.Text = flightPlan + " " + crsAlt.ToString() + " ft.";

            // Three cases by var: above 32600 a cropped window of imagechart is shown, from 1263
            // to 32600 the whole image in a box var + startpoint + 50 wide, and otherwise a fixed
            // 4000-wide box.
            if (var > 32600)
            {
                // The crop starts 32600 columns before var, so with var 40000 it starts at column
                // 7400 and the last recorded column stays at its right edge.
                int x1 = var - 32600;
                int y1 = 0;
                int width = 32600 + startpoint + 50;
                int height = 825;
                Bitmap crop;
                // The crop is cut from a temporary Bitmap built from imagechart, and the using
                // block disposes that temporary Bitmap afterwards.
                using (Bitmap bmp = new Bitmap(imagechart))
                {
                    crop = bmp.Clone(new Rectangle(x1, y1, width, height), bmp.PixelFormat);
                }

                Size size1 = new Size(32600 + startpoint + 50, 825);
                PBFlightChart.Size = size1;
                // The previous image is disposed only when it is not imagechart itself, because
                // imagechart is still drawn on and shown again by the other two cases.
                Image oldImage = PBFlightChart.Image;
                PBFlightChart.Image = crop;
                if (oldImage != null && oldImage != imagechart)
                    oldImage.Dispose();

                // The marker is a vertical line at x 1 from 0 to terrain on imgLine, in a 10 by
                // terrain PictureBox; gray here and light gray in the uncropped cases.
                using (Graphics g = Graphics.FromImage(imgLine))
                {
                    tdPen.Color = Color.Gray;
    
                    TD1 = new Point(1, 0);
                    TD2 = new Point(1, terrain);
                    PBline.Image = imgLine;
                    Size size4 = new Size(10, terrain);
                    PBline.Size = size4;
                    g.DrawLine(tdPen, TD1, TD2);
                    // Since the crop begins at var - 32600, the column of var lands at 32600 +
                    // startpoint in the cropped picture.
                    PBline.Location = new Point(32600 + startpoint, 0);
                }
            }
            else
                if (var > 1262)
            {
                // Width is the recorded columns plus the startpoint offset plus 50 pixels to the
                // right of the marker.
                Size size1 = new Size(var + startpoint + 50, 825);
                PBFlightChart.Size = size1;
                PBFlightChart.Image = imagechart;
                using (Graphics g = Graphics.FromImage(imgLine))
                {
                    tdPen.Color = Color.LightGray;
                    TD1 = new Point(1, 0);
                    TD2 = new Point(1, terrain);
                    PBline.Image = imgLine;
                    Size size4 = new Size(10, terrain);
                    PBline.Size = size4;
                    g.DrawLine(tdPen, TD1, TD2);
                    PBline.Location = new Point(var + startpoint, 0);
                }
            }
            else
            {
                    // Short recordings keep a fixed 4000-pixel box, so the picture does not shrink
                    // below that width.
                    Size size1 = new Size(4000, 825);
                    PBFlightChart.Size = size1;
                    PBFlightChart.Image = imagechart;
                using (Graphics g = Graphics.FromImage(imgLine))
                {
                    tdPen.Color = Color.LightGray;
                    TD1 = new Point(1, 0);
                    TD2 = new Point(1, terrain);
                    PBline.Image = imgLine;
                    Size size4 = new Size(10, terrain);
                    PBline.Size = size4;
                    g.DrawLine(tdPen, TD1, TD2);
                    PBline.Location = new Point(var + startpoint, 0);
                }
            }


            // Past 1262 columns the panel is jumped to its right end to follow the newest data; an
            // exception from setting the scroll value is swallowed so the refresh still completes.
            if (var > 1262)
            {               
                    try
                    {
                        panel1.HorizontalScroll.Value = panel1.HorizontalScroll.Maximum;
                    }
                    catch { }                
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Reuses the minimize handler; the sender and event arguments are ignored there.
            button5_Click(new object(), new EventArgs());
        }
        private void button8_Click(object sender, EventArgs e)
        {
            // A second button that runs the same full chart refresh.
            button6_Click(new object(), new EventArgs());
        }
        private void panel1_HorizontalScroll(object sender, EventArgs e)
        {
            // Scrolling also re-runs the refresh, which scrolls back to the right end whenever var
            // is above 1262.
            button6_Click(new object(), new EventArgs());
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Opens the chart of the last finished flight, whose report path is Form4.filenameFC,
            // with the chart and path pictures kept under temp.
            ChartLog(Form4.filenameFC, "temp\\imgfsqc1.png", "temp\\imgfsqcPath.png");
        }

        /// <summary>
        /// Opens the saved chart of the flight whose report is pa (the last one, or one chosen in
        /// the logbook) in a FlightChartLog, with its vertical and path pictures. Only one may be
        /// open, tracked by its static open flag.
        /// </summary>
        public static void ChartLog(string pa, string chart, string path)
        {
            // FlightChartLog.open is a static flag, so a second window is refused no matter which
            // form asks.
            if (!FlightChartLog.open)
            {
                int py = 0;
                string filename = "";
                string filenameLanding = "";
                string filenameDataCsv = "";
                string filenameActualLanding = "";              
                string filenameAircraft = "";
                string nameChart = "";

                // An empty pa (Form4.filenameFC) means no finished flight is available, and the else
                // branch reports this.
                if (pa != "")
                {
                    filename = pa;
                    Form6.flightchartfile = pa;         
                    filenameLanding = "Flight Reports\\";
                    py = pa.Length;
                    py = pa.Length;
                    // Drops the last three characters and keeps the dot, so "name.abc" becomes
                    // "name." and the suffixes added below make "name.flq", "name.csv", "name.flg"
                    // and "name.png".
                    pa = pa.Remove(pa.Length - 3);
                    string file = chart;
                    if (File.Exists(file))
                    {
                        // The chart picture is scaled to 1250 by 165 into Form6.imgChartPB; a
                        // missing file only shows a message and the method goes on.
                        PictureBox pictureBox = new PictureBox();
                        Bitmap bmp2 = new Bitmap(file);
                        Bitmap bmp3 = new System.Drawing.Bitmap((Image)bmp2, new System.Drawing.Size(1250, 165));
                        Form6.imgChartPB = (Bitmap)bmp3;
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, "Can't find the file: " + file, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    file = path;
                    if (File.Exists(file))
                    {
                        PictureBox pictureBox2 = new PictureBox();
                        Bitmap bmp2 = new Bitmap(file);
                        // The path picture is scaled to 1250 by 129 into Form6.landingPath, again
                        // only warning when the file is missing.
                        Bitmap bmp3 = new System.Drawing.Bitmap((Image)bmp2, new System.Drawing.Size(1250, 129));
                        Form6.landingPath = (Bitmap)bmp3;                   
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, "Can't find the file: " + file, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    Form6.landings= pa + "flq";
                    filenameDataCsv = pa + "csv";
                    Form6.flightchartfile = pa + "flg";

                    pa = pa + "png";
                    // The aircraft file is the report path as passed in, before the extension was
                    // stripped.
                    filenameAircraft = filename;
                    nameChart = Form6.nameChart;
                    // The png path has its own name: Form6.flightchartfile names the frames Load
                    // Data reads.
                    Form6.chartpngfile = pa;
                    Form6.datacsvfile = filenameDataCsv;
                    Form6.aircraftfile = filenameAircraft;
                    Form6.aircraft = MainForm.nameAircraft;

                    // All Form6 fields are already set at this point; only showing the window
                    // depends on the png existing.
                    if (File.Exists(pa))
                    {
                        filenameActualLanding = pa;
                        FlightChartLog form = new FlightChartLog();
                        // The chained assignment sets the window title and Form6.nameChart to the
                        // same "Flight Chart" plus file name.
                        Form6.nameChart = form.Text = "Flight Chart " + Path.GetFileName(pa);
                        form.Show();
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, "Can't find the file: " + pa, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
                else
                {
                    MessageBox.Show(new Form() { TopMost = true }, "Only avalable when flight is finished", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(new Form() { TopMost = true }, "FlightChart is already open.\nOnly one FlightChart can be open", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void button10_Click(object sender, EventArgs e)
        {

            // The button text doubles as the state: "Hide Info" means the labels and both
            // checkboxes are visible, and a click hides them and switches the text to "Info".
            if (button10.Text == "Hide Info")
            {
                button10.Text = "Info";
                label3.Visible = false;
                label5.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                chkBox15.Visible = false;
                chkBox8.Visible = false;

            }
            else
            {
                button10.Text = "Hide Info";
                label3.Visible = true;
                label5.Visible = true;
                label6.Visible = true;
                label7.Visible = true;
                chkBox15.Visible = true;
                chkBox8.Visible = true;
            }
        }

        private void chkBox8_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into the increase8 flag each time it changes.
            increase8 = chkBox8.Checked;
        }

        private void chkBox15_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into the increase15 flag each time it changes.
            increase15 = chkBox15.Checked;
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Lists the recording rates by altitude and the two longer recording options that the
            // checkboxes select.
            MessageBox.Show(new Form() { TopMost = true },
                "To open previous Flight Charts open Logbook and double click on the distance cell.\n\n\nThe Flight Chart is recording :\n4 frames a second below 10,000 feet.\n\nAbove 10.000 feet recording :\n4 frames in 3 seconds.\n\nIncreasing with 4 hours when above 10,000 feet recording :\n1 frame a second\n\nIncreasing 1.5 hours when below 10,000 feet recording :\n 3 frames a second.\n", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        private void btnAnalysis_Click(object sender, EventArgs e)
        {
            // Only raises the static MainForm.restore4 flag; this handler opens no window itself.
            MainForm.restore4 = true;
        }
        private void btnMain_Click(object sender, EventArgs e)
        {
            MainForm.onTop = true;
        }

        private void btnAirportInfo_Click(object sender, EventArgs e)
        {

            // Hides the teleport option before the airport window is shown.
            Form4.teleportVisible = false;

            // A new Form7 is made only when none is open; formTop7 is set in both cases so an
            // existing window is also asked to come to the front.
            if (!Form7.formOpen)
            {               
                Visits.FormVisits = false;               
                Form7 form = new Form7();                             
                form.Show();
            }
            Form7.formTop7 = true;
        }

        private void button12_Click(object sender, EventArgs e)
        {

            FormScreenShot form = new FormScreenShot();
            // Shown modally, so this window waits until the screenshot form is closed.
            form.ShowDialog();

        }

        /// <summary>
        /// Draws onto imagechart at column counter + startpoint and writes each lamp state to
        /// temp\Log.txt; the result becomes visible when button6_Click next shows imagechart.
        /// </summary>
        private void drawlights()
        {
            Graphics g = Graphics.FromImage(imagechart);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // When Form4.FUEL[1] is above 1, the fuel line is continued: the last end point
            // becomes the start and the new end is (counter + startpoint, fuelB).
            if (Form4.FUEL[1] > 1)
            {

                fuelB1 = fuelB2;
                fuelB2 = new Point(counter + startpoint, fuelB);              
                fuelPen.DashCap = DashCap.Round; 
                fuelPen.Width = 1.0f;
                g.DrawLine(fuelPen, fuelB1, fuelB2);
             
            }

            // The log uses the timestamp last stored in today.
            File.AppendAllText("temp\\Log.txt", today + " Draw Lights at:" + counter.ToString() + Environment.NewLine);
            // The box sits 40 columns left of counter, so with counter 1000 and startpoint 50 it
            // spans x 1010 to 1050 and y 9 to 47.
            int x=40;           
            tdPen.Width = 2.0f;
            tdPen.Color = Color.Blue;

            TD1 = new Point (counter- x +startpoint,9);
            TD2 = new Point(counter- x +startpoint, 47);
            g.DrawLine(tdPen, TD1, TD2);

            TD1 = new Point(counter - x + startpoint, 9);
            TD2 = new Point(counter - x + 40 + startpoint, 9);
            g.DrawLine(tdPen, TD1, TD2);

            TD1 = new Point(counter - x + startpoint, 47);
            TD2 = new Point(counter - x + 40 + startpoint, 47);
            g.DrawLine(tdPen, TD1, TD2);

            TD1 = new Point(counter - x + 40 + startpoint, 9);
            TD2 = new Point(counter - x + 40 + startpoint, 47);
            g.DrawLine(tdPen, TD1, TD2);


            // i runs from 2 to 37, giving 36 one-pixel lines that fill the box rows, each from
            // left + 2 to left + 38 and rising by one pixel.
            int i = 1;
            while (i<37)
            {
                i++;
                tdPen.Width = 1.0f;
                tdPen.Color = Color.DodgerBlue;
                TD1 = new Point(counter - x + startpoint+2 ,9+i);
                TD2 = new Point(counter - x + 38 + startpoint, 8+i);
                g.DrawLine(tdPen, TD1, TD2);
            }
          

            FontFamily fontFamily = new FontFamily("Calibri");
            Font font = new Font(fontFamily, 12, FontStyle.Bold, GraphicsUnit.Pixel);
            
            // Form4.lights is cleared before the labels are drawn.
            Form4.lights = false;
            File.AppendAllText("temp\\Log.txt", today);
            // With x 40 this is -38, so labels start 2 pixels inside the box's left edge; the
            // second column is 20 pixels further right, in rows at y 10, 22 and 34.
            int strobeOffset = 2 - x;

            // Each lamp is tested with GetBit on MainForm.lights.Value at its own index (5 ST, 2
            // BE, 3 LA, 4 TA, 1 NA, 8 WI): cyan when set, gray when not, and the same state goes
            // to the log.
            if (!GetBit(MainForm.lights.Value, 5))
            {
                g.DrawString("ST", font, Brushes.Gray, counter + startpoint + strobeOffset, 10);
                File.AppendAllText("temp\\Log.txt", " Draw at Frame: " + counter.ToString() + "  Strobe off,");
            }
            else
            {
                g.DrawString("ST", font, Brushes.Cyan, counter + startpoint + strobeOffset, 10);
                File.AppendAllText("temp\\Log.txt", " Draw at Frame: " + counter.ToString() + "  Strobe on,");
            }
            if (!GetBit(MainForm.lights.Value, 2))
            { 
                g.DrawString("BE", font, Brushes.Gray, counter + startpoint + 20 + strobeOffset, 10);
                File.AppendAllText("temp\\Log.txt", " Beacon off,");
            }
            else
            {
                g.DrawString("BE", font, Brushes.Cyan, counter + startpoint + 20 + strobeOffset, 10);
                File.AppendAllText("temp\\Log.txt", " Beacon on,");
            }
            if (!GetBit(MainForm.lights.Value, 3))
            {
                g.DrawString("LA", font, Brushes.Gray, counter + startpoint + strobeOffset, 22);
                File.AppendAllText("temp\\Log.txt", " Landing off,");
            }
            else
            {
                g.DrawString("LA", font, Brushes.Cyan, counter + startpoint + strobeOffset, 22);
                File.AppendAllText("temp\\Log.txt", " Landing on,");
            }
            if (!GetBit(MainForm.lights.Value, 4))
            {
                g.DrawString("TA", font, Brushes.Gray, counter + startpoint + 20 + strobeOffset, 22);
                File.AppendAllText("temp\\Log.txt", " Taxi off,");
            }
            else
            {
                g.DrawString("TA", font, Brushes.Cyan, counter + startpoint + 20 + strobeOffset, 22);
                File.AppendAllText("temp\\Log.txt", " Taxi on,");
            }
            if (!GetBit(MainForm.lights.Value, 1))
            {
                g.DrawString("NA", font, Brushes.Gray, counter + startpoint + strobeOffset, 34);
                File.AppendAllText("temp\\Log.txt", " Nav off,");
            }
            else
            {
                g.DrawString("NA", font, Brushes.Cyan, counter + startpoint + strobeOffset, 34);
                File.AppendAllText("temp\\Log.txt", " Nav on,");
            }
            if (!GetBit(MainForm.lights.Value, 8))
            {
                g.DrawString("WI", font, Brushes.Gray, counter + startpoint + 20 + strobeOffset, 34);
                // Only the last lamp ends the log line, so the six states share one line.
                File.AppendAllText("temp\\Log.txt", " Wing off " + Environment.NewLine);
            }
            else
            {
                g.DrawString("WI", font, Brushes.Cyan, counter + startpoint + 20 + strobeOffset, 34);
                File.AppendAllText("temp\\Log.txt", " Wing on " + Environment.NewLine);
            }


            
        }

        private void btnGoogleEarth_Click(object sender, EventArgs e)
        {
            // Stores the timestamp in today, which drawlights also uses for its log lines.
            today = DateTime.Now.ToString("HH:mm:ss");
            if (ckbAutoStart.Checked)
            {
                File.AppendAllText("temp\\Log.txt", today + " Auto Start GE is on" + System.Environment.NewLine);

            }
            File.AppendAllText("temp\\Log.txt", today + " Button clicked Follow in GE " + System.Environment.NewLine);
            // The button text is the state: the start text begins following, and any other text
            // stops it.
            if (btnGoogleEarth.Text == "Follow Plane in Google Earth")
            {
                Directory.CreateDirectory("GE");
                string csvFileName = "GE\\FsQC-Aircraft.kml";
                // This text is added only once to the file.
                System.IO.File.WriteAllText(csvFileName, "<?xml version='1.0' encoding='UTF-8'?>" + System.Environment.NewLine);
                File.AppendAllText(csvFileName, "<kml xmlns='http://earth.google.com/kml/2.1'>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Document>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<open>1</open>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<name>FsQC</name>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<NetworkLink>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<name>FlightPlan</name>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Url>" + Environment.NewLine);
                // The paths are absolute, built from MainForm.FsQcPath, so the viewer can find the
                // linked KML files wherever it runs from.
                File.AppendAllText(csvFileName, "<href>" + MainForm.FsQcPath + "\\GE\\FlightPlan.kml</href>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Url>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</NetworkLink>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Folder><name>Follow Aircraft</name><open>1</open>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<open>1</open>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Style>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<ListStyle>" + Environment.NewLine);
                // A radioFolder list lets only one of its two links, Heading Up or North Up, be on
                // at a time.
                File.AppendAllText(csvFileName, "<listItemType>radioFolder</listItemType>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</ListStyle>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Style>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<NetworkLink> " + Environment.NewLine);
                File.AppendAllText(csvFileName, "<name>Heading Up</name>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<visibility>1</visibility>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<flyToView>1</flyToView>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Link>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<href>" + MainForm.FsQcPath + "\\GE\\AircraftH.kml</href>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<refreshMode>onInterval</refreshMode>" + Environment.NewLine);
                // The viewer reloads AircraftH.kml or AircraftN.kml every 0.5 seconds.
                File.AppendAllText(csvFileName, "<refreshInterval>0.5</refreshInterval>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Link>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</NetworkLink>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<NetworkLink> " + Environment.NewLine);
                File.AppendAllText(csvFileName, "<name>North Up</name>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<visibility>1</visibility>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<flyToView>1</flyToView>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<Link>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<href>" + MainForm.FsQcPath + "\\GE\\AircraftN.kml</href>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<refreshMode>onInterval</refreshMode>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "<refreshInterval>0.5</refreshInterval>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Link>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</NetworkLink>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Folder>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</Document>" + Environment.NewLine);
                File.AppendAllText(csvFileName, "</kml>" + Environment.NewLine);
                // The KML is opened through the shell with whatever program is associated with
                // .kml.
                // Without a program for .kml the shell refuses it; the follow goes on (the KML files).
                try { Process.Start(csvFileName); }
                catch (Exception ex) { File.AppendAllText("temp\\Log.txt", today + " Google Earth not opened: " + ex.Message + System.Environment.NewLine); }
                btnGoogleEarth.Text = "Stop Follow Plane";
                GEactive = true;
                // timerGE ticks every 200 milliseconds while following; GEactive mirrors whether
                // it was started here.
                timerGE.Interval = 200;
                timerGE.Start();
            }
            else
            {
                // Stopping only resets the text, the flag and the timer; the KML file stays on
                // disk.
                btnGoogleEarth.Text = "Follow Plane in Google Earth";
                GEactive = false;
                timerGE.Stop();
            }
        }
        private void ckbAutoRefreshGE_CheckedChanged(object sender, EventArgs e)
        {
            // The state the chart window's close would keep in flightchart.ini (that close is
            // never permitted), read again when the window loads.
            File.WriteAllText("flightchart.ini", (ckbAutoStart.Checked ? "autostart" : "noauto") + Environment.NewLine);
        }
    }
}
