/*
 * Writes the aircraft's position and view heading to a KML placemark and opens it with the shell,
 * either on a button click or every two seconds from timerGE. Two info buttons share one rich text
 * box and label, and each button's caption doubles as its open or closed state. Checkbox handlers
 * store options as strings that are empty when off. bgwSound_DoWork reads form fields such as rw,
 * rwname and the raas flags, speaks runway and taxiway callouts by playing one wav clip per word,
 * then clears the name stems. bgwTaxi_DoWork reads the nearest airport's taxiway lines from t5.csv
 * into per-line grids, then flattens every point into arrays that start at index 1 and carry
 * segment ends and bearings.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;

using System.Threading;
using System.Globalization;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Rebuilds the KML on each call from the fields lat, lon, heading and mheading, then hands
        /// it to the shell. The relative paths resolve against the working directory, so the temp
        /// folder must exist; if it does not, the first write throws before the try below is
        /// reached.
        /// </summary>
        private void btnGoogleEarth_Click(object sender, EventArgs e)
        {
            string googleEarth = "temp\\FsQC-Aircraft.kml";
            // WriteAllText replaces any earlier file, so each call starts a fresh document, and
            // the appends that follow build it one line at a time.
            File.WriteAllText(googleEarth, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<kml xmlns=\"http://www.opengis.net/kml/2.2\"  xmlns:gx=\"http://www.google.com/kml/ext/2.2\" xmlns:kml=\"http://www.opengis.net/kml/2.2\"" + Environment.NewLine);
            File.AppendAllText(googleEarth, "xmlns:atom=\"http://www.w3.org/2005/Atom\">" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<Document>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<Placemark> " + Environment.NewLine);
            File.AppendAllText(googleEarth, "<name> </name>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<LookAt>" + Environment.NewLine);
            // InvariantCulture keeps a dot as the decimal separator whatever the machine locale,
            // so 4.5 is written "4.5" and not "4,5".
            File.AppendAllText(googleEarth, "<longitude>" + lon.ToString(CultureInfo.InvariantCulture) + "</longitude> " + Environment.NewLine);
            File.AppendAllText(googleEarth, "<latitude>" + lat.ToString(CultureInfo.InvariantCulture) + "</latitude>" + Environment.NewLine);
            // In KML the LookAt range is a distance in meters from the point, and tilt is measured
            // in degrees from looking straight down.
            File.AppendAllText(googleEarth, "<range>6000</range>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<tilt>65</tilt>" + Environment.NewLine);
            // Convert.ToInt16 rounds the summed heading to a whole number: 270.4 + 3.2 = 273.6
            // becomes 274. A sum outside the Int16 range throws OverflowException.
            File.AppendAllText(googleEarth, "<heading>" + Convert.ToInt16(heading + mheading).ToString() + "</heading>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</LookAt>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<Style id=\"mystyle\">" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<IconStyle>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<scale>1.0</scale>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<Icon>" + Environment.NewLine);
            // The icon is a local file path under MainForm.FsQcPath, so the viewer loads plane.png
            // from disk.
            File.AppendAllText(googleEarth, "<href>" + MainForm.FsQcPath + "\\plane.png</href>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</Icon>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</IconStyle>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</Style> " + Environment.NewLine);
            File.AppendAllText(googleEarth, "<Point>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "<coordinates>" + Environment.NewLine);
            // KML coordinates put longitude first, then latitude. No altitude is given.
            File.AppendAllText(googleEarth, lon.ToString(CultureInfo.InvariantCulture) + "," + lat.ToString(CultureInfo.InvariantCulture) + Environment.NewLine);
            File.AppendAllText(googleEarth, "</coordinates>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</Point>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</Placemark>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</Document>" + Environment.NewLine);
            File.AppendAllText(googleEarth, "</kml>" + Environment.NewLine);
            // Opens the file with the program associated with .kml, and each call opens it again.
            // Without a program for .kml the shell refuses it.
            try { Process.Start(googleEarth); }
            catch (Exception ex) { File.AppendAllText("temp\\Log.txt", DateTime.Now.ToString("HH:mm:ss") + " Google Earth not opened: " + ex.Message + Environment.NewLine); }
        }

        /// <summary>
        /// While the box is checked, timerGE calls the click handler every 2000 ms and the manual
        /// button is disabled. Unchecking stops the timer and re-enables the button.
        /// </summary>
        private void ckbAutoRefreshGE_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbAutoRefreshGE.Checked)
            {
                timerGE.Interval = 2000;
                timerGE.Start();
                btnGoogleEarth.Enabled = false;
            }
            else
            {
                timerGE.Stop();
                btnGoogleEarth.Enabled = true;
            }
        }

        private void timerGE_Tick(object sender, EventArgs e)
        {
            // Calling the handler directly rewrites the KML and starts the shell again on every
            // tick.
            btnGoogleEarth_Click(this, new EventArgs());
        }

    /// <summary>
    /// Both info buttons share rbInfoDebrief and lblInfoDebrief. Each click first resets the other
    /// button's caption to its closed text, then toggles on its own caption. That string comparison
    /// is the only open/closed state, so changing a caption literal without changing the matching
    /// comparison breaks the toggle.
    /// </summary>
    private void btnDebrief_Click(object sender, EventArgs e)
        {
            btnTakeoffLanding.Text = "Info TakeOff and Landing";
            // The rules text is reassigned on every click, including the click that closes the
            // panel.
            rbInfoDebrief.Text = "\n\nRules for Flight Debrief:\n\nLIGHTS:" + "\n" + "Beacon lights must be on before starting the engines and pushback.\nTaxi and Navigation lights on before start taxi or after pushback.\nLanding and Strobe lights must be off during taxi.\nEntering runway Landing and Strobe lights on.\nAbove 10,000 feet, Landing and Taxi lights off.\nOr you may turn off at Cruise when Cruise Altitude is lower than 10,000 feet, and turn on when start descent.\nTurn Landing lights on or off between 9,000 and 11,000 feet.\nClearing runway, Strobe and Landing lights off and Taxi lights on.\n\nDEVIATION:\nDeviation Limit from center line is 15 feet at TakeOff.\nDeviation Limit from center line is 20 feet at Landing.\n\nBANK ANGLE:\nMore than 40° warning.\nMore than 45° -5%\n\nVERTICAL SPEED:\nDepends on type Aircraft.\nLight up to +-2000 Ft/m. Heavy up to +-7000 Ft/m.\nExcessive -5%\n\nG-FORCE:\nAbove 1.30 G warning.\nBelow 0.70 G warning.\nAbove 1.35 G -1%\nAbove 1.45 G -3%\nAbove 1.60 G -11%\nBelow 0.65 G -1%\nBelow 0.55 G -3%\nBelow 0.45 G -11%\n\nSPEED RESTRICTION:\nAbove 255 knots warning.\nAbove 260 knots -2%\nAbove 275 knots -5%\n\nMaximum Taxi speed 35 Knots";

            if (btnDebrief.Text == "Info DeBrief")
            {
                btnDebrief.Text = "Close Info";
                rbInfoDebrief.Visible = true;
                // The box and label are resized each time they open, replacing any size set for
                // them before.
                rbInfoDebrief.Size = new Size(450, 130);
                lblInfoDebrief.Visible = true;
                lblInfoDebrief.Size = new Size(427, 20);
                lblInfoDebrief.Text = "You will find the Flight Debrief in the PDF Flight Analysis Report.";
            }
            else
            {
                btnDebrief.Text = "Info DeBrief";
                rbInfoDebrief.Visible = false;
                lblInfoDebrief.Visible = false;
            }

        }

        /// <summary>
        /// Mirrors btnDebrief_Click with the takeoff and landing text. If the debrief panel is
        /// open, this click replaces its text and sets btnDebrief back to "Info DeBrief". A second
        /// click takes the else branch and hides the shared controls.
        /// </summary>
        private void btnTakeoffLanding_Click(object sender, EventArgs e)
        {
            btnDebrief.Text = "Info DeBrief";
            rbInfoDebrief.Text = "\n\nTAKEOFF:\nAfter aligning yourself on the runway set the thrust levers to idle. (For measure the TakeOf roll)" + "\n" +
           "And then set the TakeOff Thrust, thrust must be greater than 25%" + "\n" + "The deviation from centerline limit is 15 feet.\n\nLANDING:\nAlways use ILS when possible.\nIf you have an MCDU, FMC or FMS set VOR1 to the ILS frequency.\nWhen ILS is not active, align with the runway\nabove 1300 feet AGL runway.\nAfter landing, reduce speed to 25 knots. Then the deviation measurements from the center line are stopped.\n" +
           "The deviation from centerline limit is 20 feet." +
           "\n\nTo Automatically Generate the Flight Report:\nSet Your Parking Brakes at the Gate or ShutDown all Engines and turn Beacon Lights Off.\nSee the Options and Failures in the Main Form Menubar Settings.";

            if (btnTakeoffLanding.Text == "Info TakeOff and Landing")
            {
                btnTakeoffLanding.Text = "Close Info";
                rbInfoDebrief.Visible = true;
                rbInfoDebrief.Size = new Size(450, 130);
                lblInfoDebrief.Visible = true;
                lblInfoDebrief.Size = new Size(427, 20);
                lblInfoDebrief.Text = "Rules for TakeOff and Landing.";
            }
            else
            {
                btnTakeoffLanding.Text = "Info TakeOff and Landing";
                rbInfoDebrief.Visible = false;
                lblInfoDebrief.Visible = false;
            }
        }

        private void rbInfoDebrief_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Options are kept as strings: the option's word when checked and an empty string when
        /// not, so an empty value means the option is off.
        /// </summary>
        private void cbRaas_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRaas.Checked)
            {
                raaas = "raas";
            }
            else
            {
                raaas = "";
            }
        }

        /// <summary>
        /// Same pattern: taxi is "taxi" when checked, otherwise empty.
        /// </summary>
        private void cbTaxi_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTaxi.Checked)
            {
                taxi = "taxi";
            }
            else
            {
                taxi = "";
            }
        }

        /// <summary>
        /// gateRaas is "gate" when checked, otherwise empty.
        /// </summary>
        private void cbGate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGate.Checked)
            {
                gateRaas = "gate";
            }
            else
            {
                gateRaas = "";
            }
        }

        /// <summary>
        /// taxiApp is "taxia" when checked, otherwise empty.
        /// </summary>
        private void cbTaxiApp_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTaxiApp.Checked)
            {
                taxiApp = "taxia";
            }
            else
            {
                taxiApp = "";
            }
        }

        /// <summary>
        /// Same body as cbTaxiApp_CheckedChanged, so whichever of the two handlers is attached to
        /// the checkbox sets taxiApp the same way.
        /// </summary>
        private void cbTaxiApp_CheckedChanged_1(object sender, EventArgs e)
        {
            if (cbTaxiApp.Checked)
            {
                taxiApp = "taxia";
            }
            else
            {
                taxiApp = "";
            }
        }

        /// <summary>
        /// The fuel unit as analysis.ini keeps it: "kilo", "gal", or "lbs".
        /// </summary>
        private void rbFuel_CheckedChanged(object sender, EventArgs e)
        {
            // The checks run in order, so rbKilo wins over rbGal. "lbs" is chosen whenever neither
            // of the first two is checked, including when no button is checked at all.
            fuel = rbKilo.Checked ? "kilo" : rbGal.Checked ? "gal" : "lbs";
        }

        /// <summary>
        /// The timer stops itself on its first tick, so each Start gives one interval that ends
        /// with the timer off.
        /// </summary>
        private void timerSound_Tick(object sender, EventArgs e)
        {
            timerSound.Stop();
        }

        /// <summary>
        /// Runs on the worker thread and plays callouts word by word. PlaySync blocks until a clip
        /// ends, so clips play strictly in sequence and the worker stays busy for their total
        /// length. Every clip sits in a try with an empty catch, so a missing or unreadable wav
        /// silently skips that word. playsound is true for the whole run and false at the end. The
        /// local raaaas starts true and turns false once a distance or speed callout plays, which
        /// holds back the on-runway and taxiway callouts later in the same run.
        /// </summary>
        private void bgwSound_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Clip files are looked up in the sound folder relative to the working directory. The
            // path given to the constructor is replaced by each SoundLocation below.
            string path = "sound//";
            var snd = new SoundPlayer(path);

            bool raaaas = true;
            playsound = true;
            // The & operators evaluate both sides. The long-landing clip plays twice only while
            // airborne (Ground 0) with longlanding2 set.
            if (longlanding2 & MainForm.Ground.Value == 0)
            {
                try
                {
                    snd.SoundLocation = path + "longlanding.wav";
                    snd.PlaySync();
                    snd.SoundLocation = path + "longlanding.wav";
                    snd.PlaySync();
                    sound = "";
                }
                catch
                {
                }
            }
            // Everything else in this method runs only on the ground (Ground 1).
            if (MainForm.Ground.Value == 1)
            {
                double miles = 0;
                // Distance from the aircraft to endLat/endLon. Below, it is multiplied by 1852 and
                // compared against fixed bands.
                miles = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, endLat, endLon);
                // Distance callouts need onRw equal to 1 and iasg above 35. Each band plays once,
                // because its raas flag is set before playing and then blocks it. Example: miles
                // 0.27 gives 0.27 × 1852 = 500.04, which falls inside 450–550, so "5", "100",
                // "remaining" play if raas500 is false.
                if (onRw == 1 & MainForm.Ground.Value == 1 & iasg > 35)
                {
                    // The 200–300 band is a separate if and does not need departed. The bands from
                    // 450–550 upward form an else-if chain, so at most one of them plays per run,
                    // and the bands from 950 upward also need departed.
                    if (miles * 1852 < 300 & miles * 1852 > 200 & !raas200)
                    {
                        raas200 = true;  //200Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "2.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "100.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    if (miles * 1852 < 550 & miles * 1852 > 450 & !raas500)
                    {
                        raas500 = true;  //500Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "5.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "100.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    else if (miles * 1852 < 1050 & miles * 1852 > 950 & !raas1000 & departed)
                    {
                        // Spoken numbers are built by joining digit and magnitude clips: "1" +
                        // "1000" here, and "1" + "1000" + "5" + "100" for the 1450–1550 band.
                        raas1000 = true; //1000Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "1.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "1000.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    else if (miles * 1852 < 1550 & miles * 1852 > 1450 & !raas1500 & departed)
                    {
                        raas1500 = true; //1500Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "1.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "1000.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "5.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "100.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    else if (miles * 1852 < 2050 & miles * 1852 > 1950 & !raas2000 & departed)
                    {
                        raas2000 = true; //2000Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "2.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "1000.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    else if (miles * 1852 < 2550 & miles * 1852 > 2450 & !raas2500 & departed)
                    {
                        raas2500 = true; //2500Ft
                        raaaas = false;
                        try
                        {
                            snd.SoundLocation = path + "2.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "1000.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "5.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "100.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "remaining.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    // sound is cleared after the distance block, whatever played.
                    sound = "";
                }
                // The warnings and runway announcements below are skipped once raasLanded is set.
                // The taxiway block further down still runs in that case.
                if (!raasLanded)
                {
                    // & binds tighter than |, so this reads (toofast and too_fast) or (toofast50
                    // and too_fast50), and it applies only off a runway (rwname empty). The
                    // one-shot too_fast and too_fast50 are cleared before playing, so the warning
                    // sounds once per arming and says "toofast taxiway" twice.
                    if ((toofast & too_fast | toofast50 & too_fast50) & rwname == "")
                    {
                        if (too_fast)
                        {
                            too_fast = false;
                        }
                        if (too_fast50)
                        {
                            too_fast50 = false;
                        }
                        try
                        {
                            snd.SoundLocation = path + "toofast.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "taxiway.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "toofast.wav";
                            snd.PlaySync();
                            snd.SoundLocation = path + "taxiway.wav";
                            snd.PlaySync();
                            sound = "";
                        }
                        catch
                        {
                        }
                    }
                    // & binds tighter than &&, so the last three tests group together, but every
                    // term is still required. speed_25 is cleared first as a one-shot and raaaas
                    // turns false. The clip plays only off a runway and with neither too-fast
                    // condition set.
                    if (speed25 && speed_25 && rwname == "" & !toofast & !toofast50)
                    {
                        try
                        {
                            speed_25= false;
                            raaaas = false;
                            snd.SoundLocation = path + "speed25.wav";
                            snd.PlaySync();
                            sound = "";
                        }
                        catch
                        {
                        }
                    }
                    // Same one-shot rule for speed30 with speed_30. It groups as (speed30 and off
                    // a runway) and (speed_30 and no too-fast condition).
                    if (speed30 & rwname == "" && speed_30 & !toofast & !toofast50)
                    {
                        try
                        {
                            speed_30= false;
                            raaaas = false;
                            snd.SoundLocation = path + "speed30.wav";
                            snd.PlaySync();
                            sound = "";
                        }
                        catch
                        {
                        }
                    }
                    // On a runway, with nothing else spoken this run, announces "on" and "runway",
                    // then the stems rw, rw2 and rwd. Each stem is its own clip, so a missing file
                    // drops only that word. sound holds each stem before it plays.
                    if (rwname != "" & !raasLanded & raaaas)
                    {
                        try
                        {
                            sound = path + "on";
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + "runway";
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + rw;
                        // An rw of "0" plays no clip, while rw2 and rwd still play.
                        if (rw != "0")
                        {
                            try
                            {
                                snd.SoundLocation = sound + ".wav";
                                snd.PlaySync();
                            }
                            catch
                            {
                            }
                        }
                        sound = path + rw2;
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + rwd;
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = "";
                    }
                    // The approaching-runway callout needs raasApproach, no current runway and a
                    // non-empty rwAname. It does not check raaaas, so it can follow a speed or
                    // distance callout in the same run. It speaks "approaching" and "runway", then
                    // the same three stems.
                    if (raasApproach & rwname == "" & rwAname != "")
                    {
                        try
                        {
                            snd.SoundLocation = path + "approaching.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + "runway";
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + rw;
                        if (rw != "0")
                        {
                            try
                            {
                                snd.SoundLocation = sound + ".wav";
                                snd.PlaySync();
                            }
                            catch
                            {
                            }
                        }
                        sound = path + rw2;
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = path + rwd;
                        try
                        {
                            snd.SoundLocation = sound + ".wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                        sound = "";
                    }
                }
                // The taxiway callout runs when no runway or approach name is set and nothing was
                // spoken this run, or whenever raasLanded is set. It adds "approaching" when
                // approachTw is set and "on taxiway" otherwise. After landing with no approach, it
                // speaks only the name.
                if ((rwname == "" & rwAname == "" & raaaas )| raasLanded)
                {
                    if (approachTw)
                    {
                        try
                        {
                            snd.SoundLocation = path + "approaching.wav";
                            snd.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        if (!raasLanded)
                        {
                            try
                            {
                                snd.SoundLocation = path + "on.wav";
                                snd.PlaySync();
                            }
                            catch { }
                            try
                            {
                                snd.SoundLocation = path + "taxiway.wav";
                                snd.PlaySync();
                            }
                            catch { }
                        }
                    }
                    // Spells the name one character per clip, up to four: characters 0 to 3 of
                    // twAname when approaching, otherwise of twname. Substring past the end throws
                    // and is caught, so "A12" plays "A", "1", "2" and the fourth step is skipped;
                    // a fifth character or later is never spoken. rw is reused as scratch for each
                    // character.
                    try
                    {
                        if (approachTw)
                        {
                            rw = twAname.Substring(0, 1);
                        }
                        else
                        {
                            rw = twname.Substring(0, 1);
                        }
                        sound = path + rw;
                        snd.SoundLocation = sound + ".wav";
                        snd.PlaySync();
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (approachTw)
                        {
                            rw = twAname.Substring(1, 1);
                        }
                        else
                        {
                            rw = twname.Substring(1, 1);
                        }
                        sound = path + rw;
                        snd.SoundLocation = sound + ".wav";
                        snd.PlaySync();
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (approachTw)
                        {
                            rw = twAname.Substring(2, 1);
                        }
                        else
                        {
                            rw = twname.Substring(2, 1);
                        }
                        sound = path + rw;
                        snd.SoundLocation = sound + ".wav";
                        snd.PlaySync();
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (approachTw)
                        {
                            rw = twAname.Substring(3, 1);
                        }
                        else
                        {
                            rw = twname.Substring(3, 1);
                        }
                        sound = path + rw;
                        snd.SoundLocation = sound + ".wav";
                        snd.PlaySync();
                    }
                    catch
                    {
                    }
                    // Clearing onTw and approachTw consumes the taxiway event, so it does not
                    // repeat on the next run unless it is set again.
                    onTw = false;
                    sound = "";
                    approachTw = false;
                }
            }
            // Resets rwAname and the name stems on every run, airborne or on the ground, so the
            // next run starts from empty stems. Setting playsound to false marks playback
            // finished.
            rwAname = "";
            sound = "";
            rw = "";
            rw2 = "";
            rwd = "";
            playsound = false;
        }

        /// <summary>
        /// Loads taxiway geometry for MainForm.icaoNearest in three passes over the csv: count the
        /// matching lines, find the widest matching line, then fill per-line grids. The grids are
        /// then flattened. Grid rows and columns start at 1, and the flat arrays start at index 1.
        /// A line that fails is logged and skipped; other failures are logged by the outer catch
        /// and end the load where it stands.
        /// </summary>
        private void bgwTaxi_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Sets en-GB for the worker thread's formatting and parsing. The conversions below
            // also pass en-GB explicitly, so coordinates must use a dot as the decimal separator.
            CultureInfo ci = new CultureInfo("en-GB");
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            string path = "";
            path = "t5.csv";
            string line = "";
            int k = 0;
            int j = 0;
            string s = "";
            int t1 = 1;
            int inicial = 0;
            bool finded = false;
            bool find = false;
            // Lines are chosen with Contains, so the code is matched anywhere in a line, not only
            // in one column.
            string icao = MainForm.icaoNearest;
            string timeService;
            timeService = DateTime.Now.ToString("HH:mm:ss");
            // Lookup order: t5.csv beside MainForm.pathfsexe, else Pathexe.Value + "t5.csv" with
            // no separator added. A t5.csv in the working directory overrides both when it exists.
            path = MainForm.pathfsexe + "\\t5.csv";
            if (!File.Exists(path))
            {
                path = MainForm.Pathexe.Value + "t5.csv";
            }

            if (File.Exists("t5.csv"))
            {
                path = "t5.csv";
            }
            try
            {
                // With no file, runWayWidth is set to 201, rwW to "NA", and no taxiway arrays are
                // built.
                if (File.Exists(path))
                {
                    #region Line Count to define MaxI
                    // The first pass counts matching lines that do not contain the code followed
                    // by ",,". t1 starts at 1, so it ends one above that count. find stays false
                    // throughout, so every pass reads to the end of the file.
                    using (var reader = new StreamReader(path))
                    {
                        while (!reader.EndOfStream & !find)
                        {
                            line = reader.ReadLine();
                            if (line.Contains(icao))
                            {
                                if (!line.Contains(icao + ",,"))
                                {
                                    t1++;
                                }
                            }
                        }
                        timeService = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", timeService + " " + icao + " Contains: " + t1.ToString() + " Taxiways" + Environment.NewLine);
                    }
                    // After the pass, line holds the file's last line. If it ends with a comma,
                    // inicial becomes 1 and the last field of every split line is dropped:
                    // "X,A,,1.5,2.5," splits into 6 fields and keeps 5. This choice rests on the
                    // last line only.
                    if (line.EndsWith(","))
                    {
                        inicial = 1;
                    }

                    // The second pass keeps in maxI the largest field count among matching lines
                    // with a non-empty second field; after the copy loop, k equals values.Length -
                    // inicial. maxI is not reset here, so a larger value already in the field
                    // stays. A line with a single field throws on values2[1], and the outer catch
                    // ends the load.
                    using (var reader = new StreamReader(path))
                    {
                        while (!reader.EndOfStream & !find)
                        {
                            line = reader.ReadLine();
                            if (line.Contains(icao))
                            {
                                string[] values = line.Split(',');
                                string[] values2 = new string[values.Length - inicial];
                                for (k = 0; k < (values.Length - inicial); k++) values2[k] = values[k];
                                if (values2[1] != "")
                                {
                                    if (k > maxI)
                                    {
                                        maxI = k;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    j = 1;
                    // Integer division turns the field count into a column count: points start at
                    // field 3 and repeat every 4 fields, and column 0 is left unused. Example: 23
                    // fields gives (23 + 4) / 4 + 1 = 7 columns, enough for the 5 points at fields
                    // 3, 7, 11, 15 and 19. t1 gains one more row, so data rows run from 1 to the
                    // count and row 0 is unused.
                    maxI = (maxI + 4) / 4 + 1;
                    t1++;
                    TwName = new string[t1, maxI];
                    TwWidth = new double[t1];
                    TwLat = new double[t1, maxI];
                    TwLon = new double[t1, maxI];
                    TwLatEnd = new double[t1, maxI];
                    TwLonEnd = new double[t1, maxI];
                    TwBear = new double[t1, maxI];
                    j = 0;
                    int i = 3;
                    t1 = 1;
                    using (var reader2 = new StreamReader(path))
                    {
                        // The inner loop reads lines for as long as they contain the code. The
                        // first line that does not ends it, and the outer loop restarts it on the
                        // next line. Because & binds tighter than &&, Contains is only reached
                        // when ReadLine returned a line.
                        while (!reader2.EndOfStream & !find)
                        {
                            finded = true;
                            k = 0;
                            int aj = 1;
                            string line2 = "";
                            while ((line2 = reader2.ReadLine()) != null & !find && line2.Contains(icao))
                            {
                                try
                                {
                                    string[] values = line2.Split(',');
                                    string[] values2 = new string[values.Length - inicial];
                                    for (k = 0; k < (values.Length - inicial); k++) values2[k] = values[k];
                                    // A line whose second field (the name) is empty is skipped
                                    // without using a row.
                                    if (values2[1] != "")
                                    {
                                        // Reads latitude at field i and longitude at i + 1 for
                                        // each point while i ≤ k − 4. j is incremented first, so a
                                        // line's points fill columns 1, 2, 3 and onward of row t1,
                                        // all under the same name.
                                        while (!(i > (k - 4)))
                                        {
                                            j++;
                                            TwName[t1, j] = values2[1];
                                            TwLat[t1, j] = Convert.ToDouble(values2[i], CultureInfo.CreateSpecificCulture("en-GB"));
                                            TwLon[t1, j] = Convert.ToDouble(values2[i + 1], CultureInfo.CreateSpecificCulture("en-GB"));
                                            i += 4;
                                        }
                                        // i becomes the number of points just read. Each point
                                        // but the last gets the bearing to the next slot and that
                                        // slot as its segment end. The last point ends on itself
                                        // and keeps the previous bearing.
                                        i = j;
                                        j = 1;
                                        while (j < i)
                                        {
                                            TwBear[t1, j] = DegreeBearing(TwLat[t1, j], TwLon[t1, j], TwLat[t1, j + 1], TwLon[t1, j + 1]);
                                            TwLatEnd[t1, j] = TwLat[t1, j + 1];
                                            TwLonEnd[t1, j] = TwLon[t1, j + 1];
                                            j++;
                                        }
                                        TwLatEnd[t1, j] = TwLat[t1, j];
                                        TwLonEnd[t1, j] = TwLon[t1, j];
                                        TwBear[t1, j] = TwBear[t1, j - 1];
                                        // indextw follows the last filled row here. It is replaced
                                        // by the point count after flattening.
                                        indextw = t1;
                                        t1++;
                                    }
                                    // Resetting j and i makes the next line start at column 1 and
                                    // field 3.
                                    j = 0;
                                    i = 3;
                                    aj++;
                                }
                                catch (Exception ex)
                                {
                                    File.AppendAllText("temp\\Log.txt", "IIII " + k.ToString() + "  XXXX " + j.ToString() + "  YYYY " + i.ToString() + Environment.NewLine);
                                    j = 0;
                                    i = 3;
                                    aj++;
                                    t1++;
                                    File.AppendAllText("temp\\Log.txt", "Taxiways: " + ex + Environment.NewLine);
                                }
                            }
                        }
                    }
                    j = 0;
                    i = 0;
                    // count is a field, reused here as the running total.
                    count = 0;

                    #region New Arrays Definitions
                    // Counts filled slots over rows 0 through t1. A zero latitude is treated as an
                    // empty slot, so a point whose latitude is exactly 0 is left out here and from
                    // the flat arrays.
                    while (!(j > t1))
                    {
                        try
                        {
                            while (i < maxI)
                            {
                                if (TwLat[j, i] != 0) count++;
                                i++;
                            }
                            j++;
                            i = 0;
                        }
                        catch { }
                    }
                    // t1 and indextw now both hold the number of points.
                    indextw = t1 = count;

                    // The flat arrays have count + 1 entries so that points sit at indexes 1 to
                    // count. TwDistance is allocated to the same size but is not filled here.
                    twName = new string[t1 + 1];
                    twLat = new double[t1 + 1];
                    twLon = new double[t1 + 1];
                    twLatEnd = new double[t1 + 1];
                    twLonEnd = new double[t1 + 1];
                    twBear = new double[t1 + 1];
                    TwDistance = new double[t1 + 1];
                    j = 0;
                    i = 0;
                    count = 0;
                    // Copies filled slots row by row from row 1, columns left to right, until
                    // count reaches t1. Example: row 1 with 3 points and row 2 with 2 points fill
                    // indexes 1–3 and 4–5. Each entry keeps its own end point and bearing, so the
                    // last point of row 1 is not joined to the first point of row 2.
                    while (count < t1)
                    {
                        try
                        {
                            j++;
                            while (i < maxI)
                            {
                                if (TwLat[j, i] != 0 & count < t1)
                                {
                                    count++;
                                    twName[count] = TwName[j, i];
                                    twLat[count] = TwLat[j, i];
                                    twLon[count] = TwLon[j, i];
                                    twLatEnd[count] = TwLatEnd[j, i];
                                    twLonEnd[count] = TwLonEnd[j, i];
                                    twBear[count] = TwBear[j, i];
                                }

                                i++;
                            }
                            i = 0;
                        }
                        catch { }
                    }
                    #endregion
                    timeService = DateTime.Now.ToString("HH:mm:ss");
                    // Logs the total number of points copied into the flat arrays.
                    File.AppendAllText("temp\\Log.txt", timeService + " Taxiways contains total " + count.ToString() + " points" + Environment.NewLine);
                    timeService = DateTime.Now.ToString("HH:mm:ss");
                }
                else
                {
                    File.AppendAllText("temp\\Log.txt", timeService + " File: " + path + " Not exist" + Environment.NewLine);
                    runWayWidth = 201;
                    rwW = "NA";
                }

            }
            catch (Exception ex)
            {
                // Errors outside the per-line catch land here and are logged with the time and
                // exception. Arrays assigned before the failure stay as they were.
                File.AppendAllText("temp\\Log.txt", timeService + " Finds Taxi Data " + ex + Environment.NewLine);
            }
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
