/*
 * Times and scores each phase of a simulator flight, from the moment the analysis becomes ready,
 * through runway search, take-off, touchdown, landing roll, bounce and nose-wheel timing, taxi in
 * and the stop at the gate. Each phase runs on its own WinForms timer, and most ticks read values
 * that MainForm holds from FSUIPC. onrunway starts timerTouchDown and timerBouncing, which share
 * the stopwatches swTD and swBouncing. The first Checklanding call starts timerBlinc, and every
 * later tick calls Checklanding again until the flight ends and the PDF report is written. In
 * FS2020, SimConnect answers arrive through DefWndProc into fields the touchdown timer reads on
 * later ticks. Every step appends a line to temp\Log.txt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Media;
using System.Threading;
using Microsoft.FlightSimulator.SimConnect;
using System.Globalization;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Diagnostics.Eventing.Reader;
using System.Data.SQLite;
using System.Data.Common;
using System.Net.NetworkInformation;
using static FsQC.MainForm;
using static FsQC.FlightChart;



namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Captures the whole primary screen into a new 32-bit ARGB bitmap the size of its bounds,
        /// copied from its top-left corner. The caller owns the returned bitmap.
        /// </summary>
        private Bitmap TakingScreenshot()
        {
            // Create a new bitmap.
            var bmpScreenshot = new Bitmap(Screen.PrimaryScreen.Bounds.Width,
                                           Screen.PrimaryScreen.Bounds.Height,
                                           System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Create graphics for the bitmap
            var gfxScreenshot = Graphics.FromImage(bmpScreenshot);
            // Take Screen shoot
            gfxScreenshot.CopyFromScreen(Screen.PrimaryScreen.Bounds.X,
                                        Screen.PrimaryScreen.Bounds.Y,
                                        0,
                                        0,
                                        Screen.PrimaryScreen.Bounds.Size,
                                        CopyPixelOperation.SourceCopy);
            return bmpScreenshot;
        }
        /// <summary>
        /// Runs after each touchdown, until 14 s pass, the aircraft climbs more than 90 ft, the
        /// nose wheel lands after a bounce, or an error occurs. It decides whether the aircraft
        /// bounced, and measures the bounce and the nose-wheel touchdown from positions and ground
        /// speed.
        /// </summary>
        private void timerBouncing_Tick(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the FSUIPC values before any of them is read on this tick.
                FSUIPC.FSUIPCConnection.Process();
                // Resets the interval to 10 ms on every tick, so after the first tick the check
                // samples quickly, whatever interval it started with.
                timerBouncing.Interval = 10;
                string time = System.DateTime.Now.ToString("HH:mm:ss");
                // After a crash, nothing is measured and the timer stops in the else branch.
                if (!aircrash)
                {
                    time = System.DateTime.Now.ToString("HH:mm:ss");
                    // checkbounce is a one-shot flag, so the "Check Bouncing" line is logged once.
                    if (!checkbounce)
                    {
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Check Bouncing " + Environment.NewLine);
                        checkbounce = true;
                    }
                    // swBouncing is restarted by onrunway, so this holds from the first tick after
                    // a touchdown.
                    if (swBouncing.ElapsedMilliseconds > 0)
                    {
                        FSUIPC.FSUIPCConnection.Process();
                        // Ground 0 is airborne. The first tick off the ground after touchdown
                        // marks the bounce and keeps this position as the lift-off point.
                        // bouncingSet stops it from being taken again.
                        if (MainForm.Ground.Value == 0 & !bouncingSet)
                        {
                            latTD = lat;
                            lonTD = lon;
                            bouncingSet = true;
                            bouncing = "Yes";
                            lblBouncing.Text = bouncing;
                            time = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Bouncing: " + bouncing + Environment.NewLine);
                        }
                        // Once "Yes" is set it is never reset here, so a bounce stays recorded
                        // even after the wheels are down again.
                        if(bouncing != "Yes")
                        {
                            bouncing = "No";
                            lblBouncing.Text = bouncing;
                        }
                    }
                    fstime();
                    // The flight duration from take-off to now is shown and kept in failminut.
                    lblFlightduration.Text = failminut = timedurINhour(takeofftime, currenttime);

                    // The bounce window is 14 s after touchdown. After that the check ends for
                    // good, and bouncingSet blocks a late lift-off from counting.
                    if (swBouncing.ElapsedMilliseconds > 14000)
                    {
                        swBouncing.Stop();
                        bouncingSet = true;
                        timerBouncing.Stop();
                        time = System.DateTime.Now.ToString("HH:mm:ss");
                        if (bouncing == "Yes")
                        {
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Maximum Bounced up in Feet: " + bouncingHeight.ToString() + Environment.NewLine);
                        }
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Bouncing check-1 stopped, bounced: " + bouncing + Environment.NewLine);
                    }
                    // AltChart is metres. Times 3.2808399 gives feet, which are compared with
                    // alternateElev. For example, 40 m is 131.2 ft, and with an elevation of 30 ft
                    // that is 101 ft, over 90, so the check breaks off.
                    if (MainForm.AltChart.Value * 3.2808399 - alternateElev > 90)
                    {
                        time = System.DateTime.Now.ToString("HH:mm:ss");
                        if (bouncing == "Yes")
                        {
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Maximum Bounced up in Feet: " + bouncingHeight.ToString() + Environment.NewLine);
                        }
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Break checking bouncing, bounced: " + bouncing + Environment.NewLine);
                        bouncingSet = true;
                        swBouncing.Stop();
                        timerBouncing.Stop();
                    }
                    time = System.DateTime.Now.ToString("HH:mm:ss");
                    // The bounce height keeps the highest galt seen while airborne. Readings of 40
                    // and above are ignored.
                    if (MainForm.Ground.Value == 0 & galt < 40)
                    {
                        if (galt > bouncingHeight)
                        {
                            bouncingHeight = galt;
                        }

                    }
                    // This runs on the first tick back on the ground after a bounce, and bounce2
                    // keeps it to one run.
                    if (bouncing == "Yes" & MainForm.Ground.Value == 1 & !bounce2)
                    {
                        string bd = "";
                        double sbs = 0;
                        double bs = 0;
                        sbs = swBouncing.ElapsedMilliseconds;
                        latTD2 = lat;
                        lonTD2 = lon;
                        // The distance from the lift-off point to this second touchdown is
                        // Distance's result times 1.852 × 1000, which gives metres.
                        distTD2 = Math.Round(Distance(latTD, lonTD, latTD2, lonTD2) * 1.852 * 1000);
                        iasg = Math.Round(MainForm.Iasg.Value);
                        secondTD = distTD2 / iasg;
                        // The bounce length is its time multiplied by ground speed. For example,
                        // 1500 ms at iasg 70 gives round(1.5 × 70) = 105 m, shown as "1.50" s and
                        // 344 ft.
                        bs = Math.Round((sbs / 1000) * iasg);
                        bd = string.Format("{0:0.00}", (sbs / 1000d));
                        lblBounceDist.Text = "Yes - " + bs.ToString() + " M. in " + bd + " s.";
                        bounceAll = bd + " Seconds, " + bs.ToString() + " M.  " + Math.Round(bs * 3.28084d).ToString() + " Ft.  Height: " + bouncingHeight.ToString() + " Ft.  VSP: " + vsp.ToString() + " Ft/m";
                        bounce2 = true;
                        time = System.DateTime.Now.ToString("HH:mm:ss");
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Bounce time in ms:     " + sbs.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Bounce distance in M : " + ((sbs / 1000) * iasg).ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Nose RPM:              " + MainForm.Wheelnose.Value.ToString() + Environment.NewLine);
                        if (noseTd)
                        {
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Bounced after Nose TD " + Environment.NewLine);
                        }
                    }
                    if (bouncing == "No")
                    {
                        lblBounceDist.Text = "Not Bounced";
                        bounceAll = "Not Bounced";
                    }
                    // This fires once, on the first tick the nose wheel turns. It measures from
                    // the second touchdown point to here.
                    if (MainForm.Wheelnose.Value > 0 & !noseTd)
                    {
                        string nls = "";
                        string nlss = "";
                        try
                        {
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Nose TD RPM: " + MainForm.Wheelnose.Value.ToString() + Environment.NewLine);
                            latNoseTD = lat;
                            lonNoseTD = lon;
                            distNoseTD = Math.Round(Distance(latTD2, lonTD2, latNoseTD, lonNoseTD) * 1.852 * 1000);
                            iasg = Math.Round(MainForm.Iasg.Value);
                            // The time is taken as distance over ground speed. For example, 350 m
                            // at iasg 70 gives 5.00 s.
                            secondTD = distNoseTD / iasg;
                            ias = MainForm.Ias.Value / 128;
                            nls = nlss = string.Format("{0:0.00}", secondTD);
                            // Ground speed times 3.6 / 1.852 gives knots. For example, 70 gives
                            // 136, and 350 m is 0.189 Nm after the main gear in noseAll.
                            nose = nlss = Math.Round(MainForm.Iasg.Value * 3.6d / 1.852d).ToString() + " GSP  " + distNoseTD.ToString() + " M.  " + nls + " s.";
                            lblNoseTD.Text = nlss;
                            noseAll = Math.Round(MainForm.Iasg.Value * 3.6d / 1.852d).ToString() + " Knt. GSP & " + nls + " Seconds, " + distNoseTD.ToString() + " M.  " + Math.Round(distNoseTD * 3.28084d).ToString() + " Ft.  " + string.Format("{0:0.000}", Math.Round(distNoseTD / 1852d, 3)) + " Nm. after Main Gear";

                            time = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Nose distance " + distNoseTD.ToString() + " M.  " + nls + " Seconds " + Environment.NewLine);
                            noseTd = true;
                            // The nose-wheel touchdown ends the check only when a bounce was
                            // already measured. Otherwise the window or altitude limit ends it.
                            if (bounce2)
                            {
                                swBouncing.Stop();
                                timerBouncing.Stop();
                                System.IO.File.AppendAllText("temp\\Log.txt", time + " Bouncing check-2 stopped " + Environment.NewLine);
                            }
                        }
                        catch
                        {
                            // Any exception while measuring the nose touchdown shows "NA" and ends
                            // the bounce check.
                            time = System.DateTime.Now.ToString("HH:mm:ss");
                            lblNoseTD.Text = nlss = "NA";
                            noseAll = nlss;
                            System.IO.File.AppendAllText("temp\\Log.txt", time + " Nose touchdown error " + secondTD.ToString() + Environment.NewLine);
                            timerBouncing.Stop();
                            swBouncing.Stop();
                        }
                    }
                }
                else
                {
                    // A crash stops the bounce check.
                    timerBouncing.Stop();
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Polls until the simulator status is 0 and the runways are loaded. Then, once, it opens
        /// the flight chart and recorder, starts timerAnalyzer, plays the standby sound and sends a
        /// copy of the start-up log. Stopping timerReady keeps this to one run.
        /// </summary>
        private void timerReady_Tick(object sender, EventArgs e)
        {
            short pauseR = 0;
            // A status of 0 is the only value that enables button4. The test below then repeats
            // the same condition.
            if (MainForm.statusFS.Value != 0)
            {
                button4.Enabled = false; // button is enabled when aircraft is ready for Analysis
            }
            else
            {
                button4.Enabled = true;
            }
            if (button4.Enabled)
            {
                if (MainForm.statusFS.Value == 0)
                {
                    if (MainForm.runwaysLoaded)
                    {
                        // If the simulator is paused, the pause write is set to 0, and after a 500
                        // ms sleep the paused value read is written back. The sleep blocks this UI
                        // thread for that time.
                        if (MainForm.PauseR.Value > 0)
                        {
                            pauseR = MainForm.PauseR.Value;
                            MainForm.PauseW.Value = 0;
                        }
                        if (pauseR > 0)
                        {
                            System.Threading.Thread.Sleep(500);
                            MainForm.PauseW.Value = pauseR;
                        }
                        form4open = true;
                        var time1 = System.DateTime.Now.ToString("HH:mm:ss");
                        System.IO.File.AppendAllText("temp\\Log.txt", time1 + " Open Flight Chart" + Environment.NewLine);
                        // FormChart.Show happens before the culture change below, so the culture
                        // change applies to later formatting on this thread.
                        FormChart.Show(); // Flightchart perform Analysis
                        System.IO.File.AppendAllText("temp\\Log.txt", time1 + " Flight Chart is Ready " + Environment.NewLine);
                        CultureInfo newCulture = new CultureInfo("en-GB"); // keep this for dots and , numbers of values!
                        // The culture is set on this thread only, so formats such as {0:0.00} used
                        // by the ticks here give a dot decimal separator.
                        Thread.CurrentThread.CurrentCulture = newCulture;
                        Thread.CurrentThread.CurrentUICulture = newCulture;
                        
                        // FormRecord.open prevents a second recorder window.
                        if (!FormRecord.open)
                        { 
                            // The recorder gets its own STA thread with its own message loop, so
                            // its window does not share this form's loop, except on Mono below.
                            Thread tRecord = new Thread(delegate () { Application.Run(new FormRecord()); });
                            tRecord.SetApartmentState(ApartmentState.STA);
                            // Mono's X11 driver handles each X event in whichever message loop reads
                            // it, so a second loop corrupts this thread's windows: there the recorder
                            // shares this thread's loop.
                            if (Type.GetType("Mono.Runtime") != null)
                                new FormRecord().Show();
                            else
                                tRecord.Start(); // runs Formrecord as a thread! very important for system prevent overload
                        }
                        time1 = System.DateTime.Now.ToString("HH:mm:ss");
                        System.IO.File.AppendAllText("temp\\Log.txt", time1 + " Flight Analysis is Ready " + Environment.NewLine);
                        // analyzer and timerAnalyzer take over from here. Stopping timerReady last
                        // keeps this block from running again.
                        restart = false;
                        analyzer = true;
                        timerAnalyzer.Start();
                        timerReady.Stop();
                        time1 = System.DateTime.Now.ToString("HH:mm:ss");
                        try
                        {
                            // The path is relative to the working directory, and a missing or
                            // unplayable file is ignored by the empty catch.
                            string pathSD = "sound//";
                            SoundPlayer player = new SoundPlayer(pathSD);
                            player.SoundLocation = pathSD + "stby.wav"; // start button enabled sound
                            player.Play(); //play sound
                        }
                        catch { }
                        System.IO.File.AppendAllText("temp\\Log.txt", time1 + " -- FsQC is Ready -- " + Environment.NewLine);
                        try
                        {
                            // The copy name carries the date and time to the minute. File.Copy
                            // throws if that file already exists, so a second start within the
                            // same minute skips sending.
                            string ti = System.DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
                            System.IO.File.Copy(@"temp\Log.txt", @"temp\Log_SU_" + ti + ".txt");
                            string log = @"temp\Log_SU_" + ti + ".txt";
                            // The copy is deleted only after sendfile returns. If sendfile throws,
                            // the copy stays in temp.
                            sendfile(log);
                            System.IO.File.Delete(log);
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Drives the end of the flight. While the aircraft is stopped, label34 alternates between
        /// hidden and visible on each tick. While it moves, label34 stays visible in black. Every
        /// tick also hands control to Checklanding.
        /// </summary>
        private void timerBlinc_Tick(object sender, EventArgs e)
        {
            if (MainForm.Iasg.Value < 1 & label34.Visible)
            {
                label34.Text = "At the Gate :";
                label34.ForeColor = Color.Red;
                label34.Visible = false;
            }
            else
            {
                label34.Text = "At the Gate :";
                label34.ForeColor = Color.Black;
                label34.Visible = true;
            }
            Checklanding(MainForm.OSversion);
        }
        private void label34_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The take-off phase (2) of the debrief, from the take-off capture on the runway until
        /// the aircraft is airborne with its flaps up; the climb out (3) is sampled after it.
        /// </summary>
        private void timerTakeOff_Tick(object sender, EventArgs e)
        {
            // Each tick records the phase-2 take-off parameters, until the aircraft is off the
            // ground with flapset true.
            getParameters(2);
            if (MainForm.Ground.Value == 0 & flapset)
            {
                timerTakeOff.Stop();
            }
        }
        /// <summary>
        /// Repeats findrw until a runway heading is found or alternateDist passes 25. Then it stops
        /// for good and shows either the runway found or the en-route phase.
        /// </summary>
        private void timerFindRw_Tick(object sender, EventArgs e)
        {
            findrw();
            if (rwhdgfind == true | alternateDist > 25)
            {
                timerFindRw.Stop();
                string time = System.DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Searching RW stopped " + Environment.NewLine);
                if (rwhdgfind == true)
                {
                    lblApproaches.Text = "Phase : Runway " + runwayname + " found";
                }
                else
                {
                    // With no runway found, the glideslope text is cleared and navlat1set is
                    // reset, so the localiser position is taken again later.
                    lblGlideslope.Text = "";
                    navlat1set = false;
                    lblApproaches.Text = "Phase : Enroute";
                }

            }
        }
        /// <summary>
        /// If the end-of-flight stage is running and the parking brake value is under 2, the
        /// request only shows a message. Otherwise form4Normal is set before the form closes.
        /// </summary>
        private void button1_Click(object sender, FormClosingEventArgs e)
        {
            if(timerBlinc.Enabled & MainForm.Parkingbrakes.Value < 2)
            {
                string time = System.DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText("temp\\Log.txt", time + " User want Restart Analysis, while flight is not finalyzed " + Environment.NewLine);
                string info = "The Flight is Finished, to Finalyze you must set your Parking Brakes\nPlease set your Parking Brakes?";
                // The message box is given a new TopMost owner form so it appears above other
                // windows.
                Form mbxF = new Form { TopMost = true };
                MessageBox.Show(mbxF, info, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MainForm.form4Normal = true;
                Close();
            }
        }
        private void btnScreenShot_Click(object sender, EventArgs e)
        {
            // Opens FormScreenShot as a modal dialog, which blocks this form until it closes.
            FormScreenShot Screen = new FormScreenShot();
            Screen.ShowDialog();
        }
        /// <summary>
        /// Runs from touchdown until the flight ends, faster once taxi in starts. It records
        /// touchdown vertical speed and peak G during the first 2 s of the roll, then reverser,
        /// spoiler and brake use with speeds and times from swTD. It also measures the landing roll
        /// until it ends.
        /// </summary>
        private void timerTouchDown_Tick(object sender, EventArgs e)
        {
            string time = System.DateTime.Now.ToString("HH:mm:ss");
            string t = "";
            if (my_simconnect != null & MainForm.simversion == "FS2020") 
            {
                try
                {
                    // The request is asynchronous. Gforce and the other values read below come
                    // from an earlier answer, which DefWndProc passes to
                    // simconnect_OnRecvSimobjectDataBytype.
                    my_simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1, DEFINITIONS.Struct1, 0, SIMCONNECT_SIMOBJECT_TYPE.USER);
                    // swroll is the roll time from the previous tick, so peak G and touchdown
                    // speed are only updated during the first 2 s after touchdown.
                    if (swroll < 2)
                    {
                        if (gforceMax < Gforce)
                        {
                            gforceMax = Gforce;
                        }
                        // VsTd times -60 turns the value into the displayed ft/min with the sign
                        // flipped. For example, -3 gives 180 Ft/m.
                        lblVerticalTouch.Text = string.Format("{0:N0}", Math.Round(VsTd * -60d)) + " Ft/m   " + TDdev + " Ft. off CenterLine";
                        vstB = Math.Round(VsTd * -60d);
                    }
                }
                catch (Exception error)
                {
                    // When the SimConnect request fails, the error is flagged and logged, and the
                    // FSUIPC values are used for this tick instead.
                    time = System.DateTime.Now.ToString("HH:mm:ss");
                    erroroccur = true;
                    string errorMessage = Convert.ToString(error);
                    System.IO.File.AppendAllText("temp\\Log.txt", time + " OnRunway-Simconnect " + errorMessage + Environment.NewLine);
                    // For example, a raw value of 624 gives Math.Round(10, 2) / 10 = 1.0 G.
                    gforceTD = Math.Round((MainForm.Gforce.Value / 62.4), 2) / 10;
                    // For example, a raw value of 256 gives 256 × 60 × 3.28084 / 256 = 196.85,
                    // rounded to 197 Ft/m.
                    vsp = Math.Round((MainForm.Vsp.Value * 60) * 3.28084 / 256);
                    if (swroll < 2)
                    {
                        if (gforceMax < gforceTD)
                        {
                            gforceMax = gforceTD;
                        }
                        lblVerticalTouch.Text = string.Format("{0:N0}", Math.Round(VsTd)) + " Ft/m   " + TDdev + " ft. off CenterLine";
                        vstB = Math.Round(VsTd);
                    }
                }
            }
            else
            {
                gforceTD = Math.Round((MainForm.Gforce.Value / 62.4), 2) / 10;
                vsp = Math.Round((MainForm.Vsp.Value * 60) * 3.28084 / 256);
                if (swroll < 2)
                {
                    if (gforceMax < gforceTD)
                    {
                        gforceMax = gforceTD;
                    }
                    lblVerticalTouch.Text = string.Format("{0:N0}", Math.Round(VsTd)) + " Ft/m   " + TDdev + " ft. off CenterLine";
                    vstB = Math.Round(VsTd);
                }
            }
            // For example, 70 m/s × 3600 / 1852 = 136.07, which gives 136 knots.
            iasg = Math.Round(MainForm.Iasg.Value * 3600 / 1852); // Convert speed from m/s to knots
            // Reverser timing runs only for aircraft with reversers.
            if (MainForm.reversEquip.Value != 0)
            {
                if (!reverserSet)
                {
                    // The first tick with negative throttle marks reverser deployment. The speeds
                    // and time since touchdown are taken once, because reverserSet then stays
                    // true.
                    if (MainForm.Throttle.Value < 0)
                    {
                        reverserspeed = iasg;
                        reverserspeedIas = MainForm.Ias.Value / 128;
                        reverserSet = true;
                        maxrevers = 0;
                        maxreverser = 0;
                        swrevers = swTD.ElapsedMilliseconds;
                        System.IO.File.AppendAllText("temp\\Log.txt", time + " Reverser set "
                            + (MainForm.Throttle.Value * 100).ToString() + " "
                            + swrevers.ToString() + " ms" + Environment.NewLine);
                        // Milliseconds become seconds with one decimal. For example, 4230 ms gives
                        // 4.2 s.
                        swrevers = Math.Round(swrevers / 1000, 1);
                    }
                }
                if (reverserSet)
                {
                    // The peak reverse percentage is kept from the negative throttle. For example,
                    // a throttle of -0.75 gives 75%.
                    if ((MainForm.Throttle.Value * 100 * -1) > maxreverser)
                    {
                        maxreverser = Math.Round(MainForm.Throttle.Value * 100 * -1);
                    }
                    maxrevers = maxreverser;
                    lblReverser.Text = reverserspeedIas.ToString() + "  GSP: " + reverserspeed.ToString() + "  " + maxrevers.ToString() + "%   " + string.Format("{0:0.0}", swrevers) + " s.";
                }
                // The first tick with throttle back at 0 or above, after reverse, records when the
                // reverser was cancelled. This is one-shot through cancelreverserSet.
                if (MainForm.Throttle.Value >= 0d & reverserSet & !cancelreverserSet)
                {
                    cancelreverserSet = true;
                    swcancel = swTD.ElapsedMilliseconds / 100;
                    // The integer division by 100 drops the remainder. For example, 12300 ms gives
                    // 123, then 12.3 s minus the 4.2 s deployment time gives 8.1 s of reverse.
                    swcancel = Math.Round((swcancel / 10) - swrevers, 1);
                    cancelreverserspeed = iasg;
                    cancelreverserspeedIas = MainForm.Ias.Value / 128;
                    lblCancelRevers.Text = cancelreverserspeedIas.ToString() + " - GSP: " + cancelreverserspeed.ToString() + "   " + string.Format("{0:0.0}", swcancel) + " s.";
                }
            }
            if (MainForm.spoilerEquip.Value != 0)
            {
                // Because & binds tighter than |, FS2020 aircraft with "FlyByWire" or "FBW" in the
                // name count spoilers as deployed above 4800. Any aircraft counts above 6000.
                // Either way this happens only once.
                if (MainForm.simversion == "FS2020" & (MainForm.nameAircraft.Contains("FlyByWire") | MainForm.nameAircraft.Contains("FBW")) & MainForm.Spoilers.Value > 4800 & !spoilerSet | MainForm.Spoilers.Value > 6000 & !spoilerSet)
                {
                    swspoil = swTD.ElapsedMilliseconds;
                    System.IO.File.AppendAllText("temp\\Log.txt", time + " Spoiler deployed "
                        + MainForm.Spoilers.Value.ToString() + " "
                        + swspoil.ToString() + " ms" + Environment.NewLine);
                    swspoil = Math.Round(swspoil / 1000, 1);
                    spoilerSet = true;
                    speedspoiler = iasg;
                    speedspoilerIas = MainForm.Ias.Value / 128;
                    spoilerdeployed = speedspoilerIas.ToString() + "  GSP: " + speedspoiler.ToString() + "  " + string.Format("{0:0.0}", swspoil) + " s.";
                }
                else if (!spoilerSet)
                {
                    // Until deployment is seen, the spoiler result reads "No".
                    spoilerdeployed = "No";
                }
                lblSpoilers.Text = spoilerdeployed;
            }
            // The landing roll is measured on each tick until landingrollSet ends it. onrunway
            // clears it again after another touchdown.
            if (!landingrollSet)
            {
                rolllchart = Distance(lat, lon, latStart, lonStart);
                // The roll is the distance from latStart/lonStart to here. Distance's result times
                // 1852 gives metres.
                rolll = Distance(lat, lon, latStart, lonStart) * 1852;
                // distDeviation updates maxDev, the centre-line deviation in metres, shown in
                // feet.
                distDeviation(lat, lon);
                if (rwhdgfind == true)
                {
                    t = Math.Round(maxDev * 3.2808399d).ToString() + " ft. ";
                    deviationLandingRoll = Math.Round(maxDev * 3.2808399d);
                }
                else
                {
                    t = "";
                    // With no runway found, maxDev is set to 99. Since 99 m is 324.8 ft, over the
                    // 150 ft limit below, the roll closes on this tick.
                    maxDev = 99;
                }
                // Roll time in seconds with one decimal. For example, 23456 ms / 100 = 234, which
                // gives 23.4 s.
                swroll = swTD.ElapsedMilliseconds / 100;
                swroll = Math.Round(swroll / 10, 1);
                lblLandingroll.Text = string.Format("{0:N0}", rolll) + " M. " + string.Format("{0:N0}", rolll * 3.28084) + " Ft. " + t + string.Format("{0:0.0}", swroll) + " s.";
                landingroll = string.Format("{0:N0}", rolll) + " M. " + string.Format("{0:N0}", rolll * 3.28084) + " Ft. " + t + "off CenterLine  " + string.Format("{0:0.0}", swroll) + " s.";
                // The roll ends when ground speed drops under 26 knots, or when the deviation
                // passes 150 ft or half of runWayWidth.
                if (iasg < 26 | maxDev * 3.2808399 > 150d | maxDev * 3.2808399 > runWayWidth / 2)
                {
                    landingrollSet = true;
                    if (MainForm.simversion == "FS9")
                    {
                        FormRecord.finishedRec = true; // stop blinking at FS9.
                    }
                    // When the landing chart is enabled, it is drawn and the touchdown and roll
                    // texts are written again in their final form.
                    if (landingchart == true)
                    {
                        landingChart();
                        t = Math.Round(maxDev * 3.2808399d).ToString() + " ft. ";
                        lblVerticalTouch.Text = string.Format("{0:N0}", Convert.ToInt16(vstB)) + " Ft/m   " + TDdev + " Ft. off CenterLine";
                        lblLandingroll.Text = string.Format("{0:N0}", rolll) + " M. " + string.Format("{0:N0}", rolll * 3.28084) + " Ft. " + t + string.Format("{0:0.0}", swroll) + " s.";
                        landingroll = string.Format("{0:N0}", rolll) + " M. " + string.Format("{0:N0}", rolll * 3.28084) + " Ft. Deviation: " + t + "off CenterLine. Duration: " + string.Format("{0:0.0}", swroll) + " s.";
                    }
                    time = System.DateTime.Now.ToString("HH:mm:ss");
                    System.IO.File.AppendAllText("temp\\Log.txt", time + " Landing Roll runway: " + lblLandingroll.Text + Environment.NewLine);
                }

            }

            // The first tick with brakes above 500 records the braking speed, once. The percentage
            // is taken of 32766. For example, 16383 gives 50%.
            if (brakes > 500 & brakeSet == false)
            { 
                brakespeed = iasg;
                brakeSet = true;
                powerbrake = Math.Round((brakes / 32766d) * 100d);
                byte dc = MainForm.Autobrake.Value;
                // For FS2020 FlyByWire or A320neo aircraft, only the speed is shown, without the
                // autobrake setting or percentage.
                if (MainForm.simversion == "FS2020" & (MainForm.nameAircraft.Contains("FlyByWire") | MainForm.nameAircraft.Contains("FBW")))
                {
                    lblManualBrakes.Text = brakespeed.ToString() + " Knt. GSP";
                }
                else if (MainForm.simversion == "FS2020" & (MainForm.nameAircraft.Contains("A320neo") | MainForm.nameAircraft.Contains("A320Neo")))
                {
                    lblManualBrakes.Text = brakespeed.ToString() + " Knt. GSP";
                }
                else
                {
                    if (dc > 0)
                    {
                        // Autobrake values 2 to 5 show as 1, 2, 3 and MAX. Any other positive
                        // value leaves the label's earlier text in front.
                        if (dc == 2) { lblManualBrakes.Text = "1"; }
                        else if (dc == 3) { lblManualBrakes.Text = "2"; }
                        else if (dc == 4) { lblManualBrakes.Text = "3"; }
                        else if (dc == 5) { lblManualBrakes.Text = "MAX"; }
                        lblManualBrakes.Text = lblManualBrakes.Text + "  " + powerbrake.ToString() + "%  - " + brakespeed.ToString() + " Knt. GSP";
                    }
                    else
                    {
                        lblManualBrakes.Text = brakespeed.ToString() + " Knt. GSP";
                    }
                }
            }
            if (taxiinSet)
            {
                // Once taxi in starts, the tick slows to 200 ms.
                timerTouchDown.Interval = 200;
            }
        }

        /// <summary>
        /// Touchdown: the landing roll (timerTouchDown) and the bounce check (timerBouncing) start
        /// from here, timed by swTD and swBouncing.
        /// </summary>
        public void onrunway()
        {
            // The logged G is whatever gforceMax holds at this moment, from earlier ticks.
            string time = System.DateTime.Now.ToString("HH:mm:ss");
            System.IO.File.AppendAllText("temp\\Log.txt", time + " Touchdown on runway " + runwayname + ": " + Math.Round(VsTd) + " Ft/m  " + gforceMax + " G" + Environment.NewLine);
            // Clearing the flag makes timerTouchDown measure the landing roll again.
            landingrollSet = false;
            // swTD keeps running across a bounce, so reverser, spoiler and roll times stay
            // measured from the first touchdown.
            if (!swTD.IsRunning)
            {
                swTD.Restart();
            }
            // swBouncing always restarts, so every touchdown opens a fresh 14 s bounce window.
            swBouncing.Restart();
            timerTouchDown.Start();
            timerBouncing.Start();
        }

        /// <summary>
        /// The end of the flight. The first call, at touchdown or crash (timerAnalyzer_Tick), takes
        /// the weather at touchdown, logs the landing with the OS version (the log is sent next)
        /// and starts timerBlinc, which calls again on every tick. Those calls follow the taxi in
        /// and end the flight when the parking brake is set, or when all engines are shut down
        /// with the beacon off: then the PDF report and the ATC log are made.
        /// </summary>
        public void Checklanding(string osVersion)
        {
            string time = System.DateTime.Now.ToString("HH:mm:ss");
            // timerBlinc is not yet running on the first call, so this block takes the landing
            // snapshot once and returns. Starting timerBlinc makes the later calls take the path
            // below.
            if (!timerBlinc.Enabled)
            {
                metarLanding = metar(alternateIcao);
                cloudsLanding = clouds;
                dewPointTD = dewpoint;
                weatherPrecipLanding = precipitation();
                imgPrecipTD = imgPrecip;
                surfaceConditionLanding = surfaceCondition();
                tempTD = MainForm.Temperature.Value / 256;
                // FS9 gives visibility through VisibilityNM, which is scaled here by 10 × 1.852.
                // Other simulators give it directly.
                visibilTD = MainForm.simversion != "FS9" ? MainForm.Visibility.Value : MainForm.VisibilityNM.Value * 10 * 1.852;
                QNHlanding = MainForm.QNH.Value / 16;
                // For example, an AltChart of 100 m is 328 ft. With ialt at 28, that is 300 / 27 =
                // 11 after integer division, which is added to the QNH.
                QNHatcL = QNHlanding + Convert.ToInt32(MainForm.AltChart.Value * 3.2808399 - ialt) / 27;
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Check Landing: " + alternateIcao + " RW " + runwayname + "  QNH " + QNHlanding + " (ATC " + QNHatcL + ")  " + metarLanding + "  OS: " + osVersion + Environment.NewLine);
                if (MainForm.simversion == "FSX")
                {
                    atcfile("app");
                }
                timerBlinc.Start();
                return;
            }
            // The engines count as running if any of the four start values is 1.
            bool engines = MainForm.Engine1Start.Value == 1 || MainForm.Engine2Start.Value == 1 || MainForm.Engine3Start.Value == 1 || MainForm.Engine4Start.Value == 1;
            double gsp = Math.Round(MainForm.Iasg.Value * 3600 / 1852);
            // Taxi in starts once, on the first call after the landing roll has ended without a
            // crash.
            if (landingrollSet && !taxiinSet && MainForm.Crash.Value == 0)
            {
                taxiinSet = true;
                fstimeLocal();
                taxiinlocal = currenttime;
                lblTaxiin.Text = currenttimesec + "   " + gsp + " Knt.";
                f.fuelTaxin = MainForm.FueltotalLBS.Value;
                taxilightLchecked = !GetBit(MainForm.lights.Value, 4);
                landinglightLchecked = GetBit(MainForm.lights.Value, 3);
                strobelightLchecked = GetBit(MainForm.lights.Value, 5);
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Taxi In: " + currenttimesec + Environment.NewLine);
                // The arrival airport's gates and taxiways for the calls on the way in (Raas).
                findGates(MainForm.icaoNearest);
                // The taxi worker is started only if it is idle, so a second start never throws.
                if (!bgwTaxi.IsBusy)
                {
                    bgwTaxi.RunWorkerAsync();
                }
            }
            if (taxiinSet)
            {
                getLights(8);
                // Index 8 of maxGspeed holds the peak ground speed during taxi in.
                if (gsp > maxGspeed[8])
                {
                    maxGspeed[8] = gsp;
                }
                // Raas runs only while no sound is playing and the taxi worker has finished.
                if (!playsound && !bgwTaxi.IsBusy)
                {
                    Raas();
                }
            }
            // && binds tighter than ||, so a crash alone ends the flight. Otherwise the aircraft
            // must be on the ground and stopped, with either the parking brake above 1, or no
            // engine running and light bit 2 clear.
            if (MainForm.Crash.Value == 1 || MainForm.Ground.Value == 1 && MainForm.Iasg.Value < 1 && (MainForm.Parkingbrakes.Value > 1 || !engines && !GetBit(MainForm.lights.Value, 2)))
            {
                // The open flight chart first saves the chart pictures the report reads (temp\imagechart.png...).
                if (!flightchartfinished && FlightChart.formOpen)
                {
                    // Returning leaves timerBlinc running, so the next tick checks again until the
                    // chart has finished.
                    endflightchart = true;
                    return;
                }
                // Stopping timerBlinc ends the calls into this method, so the report below is made
                // once.
                timerBlinc.Stop();
                timerTouchDown.Stop();
                timerGpx.Stop();
                fstimeLocal();
                atTheGate = currenttime;
                // A "crashed" arrival text is kept rather than overwritten with the time.
                if (lblArrivel.Text != "crashed")
                {
                    lblArrivel.Text = currenttime;
                }
                if (!engines)
                {
                    lblEngine1Shut.Text = currenttimesec;
                }
                if (taxiinSet)
                {
                    lblTaxiinDur.Text = timedur(taxiinlocal, currenttime);
                    // Taxi fuel is the pounds used since taxi in began, shown in the unit chosen
                    // by the radio buttons. For example, 100 lbs shows as 45 Kilo.
                    double fuelLBS = f.fuelTaxin - MainForm.FueltotalLBS.Value;
                    if (rbGal.Checked)
                    {
                        lblFueltaxin.Text = string.Format("{0:0.0}", Math.Round(fuelLBS / MainForm.fuelWpG, 1)) + " Gal.";
                    }
                    else if (rbLbs.Checked)
                    {
                        lblFueltaxin.Text = string.Format("{0:N0}", fuelLBS) + " Lbs";
                    }
                    else if (rbKilo.Checked)
                    {
                        lblFueltaxin.Text = string.Format("{0:N0}", Math.Round(fuelLBS * 0.453592)) + " Kilo";
                    }
                }
                findGates(MainForm.icaoNearest);
                // If findGates leaves gate as "NA", a "?" is shown instead.
                lblGateDes.Text = gate == "NA" ? "?" : gate;
                getLights(9);
                System.IO.File.AppendAllText("temp\\Log.txt", time + " At the Gate: " + currenttimesec + "  Gate: " + lblGateDes.Text + "  Parking Brakes: " + MainForm.Parkingbrakes.Value + "  Engines running: " + engines + Environment.NewLine);
                try
                {
                    // If PDFreport throws, ATC is skipped and the error is logged.
                    PDFreport();
                    ATC();
                }
                catch (Exception ex)
                {
                    time = System.DateTime.Now.ToString("HH:mm:ss");
                    System.IO.File.AppendAllText("temp\\Log.txt", time + " Flight report error: " + ex + Environment.NewLine);
                }
            }
        }

        private void btnLandingAanlysis_Click(object sender, EventArgs e)
        {
            // Sets MainForm.onTop, a flag this form does not use itself.
            MainForm.onTop = true;
        }

        private void timerlatLon_Tick(object sender, EventArgs e)
        {
            try
            {
                // Scales the raw teleport values into degrees. Any exception leaves lat and lon at
                // their previous values.
                lat = MainForm.latTeleport.Value * (90d / (10001750d * 65536d * 65536d));
                lon = MainForm.lonTeleport.Value * (360 / (dd * 65536 * 65536));
            }
            catch
            {

            }
        }
        private void closeConnection()
        {
            // The connection is dropped and logged only if one exists, so repeated calls do
            // nothing.
            if (my_simconnect != null)
            {
                my_simconnect = null;
                simconnected = false;
                string  time = System.DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Simconnect Closed in Analysis " + Environment.NewLine);
            }
                
        }
        /// <summary>
        /// Messages with the id WM_USER_SIMCONNECT make SimConnect read its queue. That raises the
        /// simconnect_ handlers below on this UI thread. All other messages take the default path.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_USER_SIMCONNECT)
                {
                    if (my_simconnect != null)
                    {
                        my_simconnect.ReceiveMessage();
                    }
                }
                else
                {
                    base.DefWndProc(ref m);
                }
            }
            catch
            {
                // An exception from ReceiveMessage is logged and swallowed, so the window keeps
                // processing messages.
                string time = System.DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Sim connect stopped in Analysis " + Environment.NewLine);
            }

        }
        /// <summary>
        /// Registers the SimConnect handlers and the two data definitions. Struct1 gets four
        /// strings followed by twenty float values. SimConnect fills the struct in the order of
        /// these calls, so this list and the field order of Struct1 must change together. Any
        /// failure is swallowed, and then no data arrives.
        /// </summary>
        private void initDataRequest2()
        {
            try
            {
                my_simconnect.OnRecvOpen += new SimConnect.RecvOpenEventHandler(simconnect_OnRecvOpen);
                my_simconnect.OnRecvQuit += new SimConnect.RecvQuitEventHandler(simconnect_OnRecvQuit);
                my_simconnect.OnRecvException += new SimConnect.RecvExceptionEventHandler(simconnect_OnRecvException);

                my_simconnect.AddToDataDefinition(DEFINITIONS.Struct2, "NAV LOC RUNWAY NUMBER:1", null, SIMCONNECT_DATATYPE.STRING256, 0, SimConnect.SIMCONNECT_UNUSED);

                // Struct1, in the order of its fields (Form4.StaticsAndTypes.cs).
                string[] strings = { "NAV LOC AIRPORT IDENT:1", "NAV LOC RUNWAY NUMBER:1", "NAV LOC RUNWAY DESIGNATOR:1", "GPS WP NEXT ID" };
                foreach (string name in strings)
                {
                    my_simconnect.AddToDataDefinition(DEFINITIONS.Struct1, name, null, SIMCONNECT_DATATYPE.STRING256, 0, SimConnect.SIMCONNECT_UNUSED);
                }
                string[,] values = { { "ATC CLEARED TAKEOFF", "bool" }, { "ATC CLEARED LANDING", "bool" }, { "ATC CLEARED TAXI", "bool" },
                    { "NAV GLIDE SLOPE:1", "degrees" }, { "NAV ACTIVE FREQUENCY:1", "MHz" }, { "NAV FREQUENCY:1", "MHz" }, { "G FORCE", "GForce" },
                    { "PLANE TOUCHDOWN NORMAL VELOCITY", "feet per second" }, { "ON ANY RUNWAY", "bool" }, { "SIM ON GROUND", "bool" },
                    { "GPS WP DISTANCE", "meters" }, { "GPS APPROACH WP TYPE", "number" }, { "GPS APPROACH APPROACH TYPE", "number" },
                    { "AMBIENT PRECIP STATE", "mask" }, { "AMBIENT PRECIP RATE", "millimeters of water" }, { "AMBIENT DENSITY", "slugs per cubic feet" },
                    { "SPOILERS ARMED", "bool" }, { "NAV LOC LATITUDE:1", "degrees" }, { "NAV LOC LONGITUDE:1", "degrees" }, { "NAV LOC ALTITUDE:1", "meters" } };
                // Each row adds a variable name with its unit, as a 64-bit float.
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    my_simconnect.AddToDataDefinition(DEFINITIONS.Struct1, values[i, 0], values[i, 1], SIMCONNECT_DATATYPE.FLOAT64, 0, SimConnect.SIMCONNECT_UNUSED);
                }
                // RegisterDataDefineStruct lets data.dwData[0] be cast to Struct1 in the receive
                // handler.
                my_simconnect.RegisterDataDefineStruct<Struct1>(DEFINITIONS.Struct1);
                my_simconnect.OnRecvSimobjectDataBytype += new SimConnect.RecvSimobjectDataBytypeEventHandler(simconnect_OnRecvSimobjectDataBytype);
            }
            catch
            {
            }

        }

        void simconnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            string time = System.DateTime.Now.ToString("HH:mm:ss");
            System.IO.File.AppendAllText("temp\\Log.txt", time + " Simconnect recieved data in Analysis " + Environment.NewLine);
        }

        void simconnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            // When the simulator quits, the reference is dropped through closeConnection, so later
            // requests are skipped by the null checks.
            closeConnection();
        }

        /// <summary>
        /// simconnectError stops the requests; timerAnalyzer_Tick connects again after its next
        /// error once the connection is gone.
        /// </summary>
        void simconnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
            string time = System.DateTime.Now.ToString("HH:mm:ss");
            System.IO.File.AppendAllText("temp\\Log.txt", time + " Simconnect Error in Analysis on recieve " + Environment.NewLine);
            // Only the flag is set here, and the request loop reads it.
            simconnectError = true;
        }

        /// <summary>
        /// The answer to REQUEST_1: the localiser, ATC clearances, touchdown and precipitation
        /// values read elsewhere in Form4.
        /// </summary>
        void simconnect_OnRecvSimobjectDataBytype(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            // Only REQUEST_1 answers are read. The fields are copied in Struct1 order into the
            // form's variables for the next ticks.
            if (data.dwRequestID == (uint)DATA_REQUESTS.REQUEST_1)
            {
                Struct1 s1 = (Struct1)data.dwData[0];
                icaoNav = s1.icaoNavSC;
                // The runway number and designator are joined into one runway text.
                runwaySC = s1.rwNumber + s1.rwDesignator;
                atcClearTake = s1.atcTakeoffClearenceSC;
                atcClearLand = s1.atcLandingClearenceSC;
                atcClearTaxi = s1.atcTaxiClearenceSC;
                slopedegrees = s1.gsdegreeSC;
                ilsfreqPlane = s1.navPlaneFreqSC;
                ilsfreq = s1.navFreqSC;
                // The NAV frequency is formatted with two decimals for display.
                ilsNav = string.Format("{0:0.00}", s1.navFreqSC);
                Gforce = s1.gforceSC;
                Vspeed = s1.vspeedSC;
                Onground = s1.ongroundSC;
                precipi = s1.precipitationSC;
                precipiRate = s1.precipitationRateSC;
                navlat1 = s1.latitudeSC;
                navlon1 = s1.longitudeSC;
                altitudeGS = s1.altitudeSC;
            }
        }

    }

}
