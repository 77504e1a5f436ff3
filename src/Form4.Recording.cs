/*
 * Records a flight from the simulator, mostly through FSUIPC offsets and, for two values,
 * SimConnect. A fast timer samples a few dozen values into per-frame arrays indexed by
 * counterFlightChart and appends each frame to temp\flightchart.csv and temp\flightchart.flg. A
 * second timer appends track points and extended waypoints to the GPX work files that MakeGpx and
 * MakeGpxExt open. A third timer retries reading the localiser position until a reading passes its
 * check. Time helpers turn the sim clock into GPX UTC stamps, display strings and minute
 * durations. All of it shares form fields such as lat, lon, vsp, heading and the GPX file names,
 * logs to temp\Log.txt, and most handlers swallow exceptions, so a failed read ends only that
 * tick.
 */
using FSUIPC;
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Microsoft.FlightSimulator.SimConnect;
using System.Xml.Serialization;
using System.Linq;
using System.Data.SQLite;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.Management;
using System.Security;
using System.Security.Principal;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// The three label click handlers below are empty, so clicking those labels has no effect.
        /// </summary>
        private void lblDistcur_Click(object sender, EventArgs e)
        {

        }

        private void lblOverspeed_Click(object sender, EventArgs e)
        {

        }

        private void lblStall_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on a retry schedule: each failed check raises counterfindlat by one and sets
        /// Interval to counterfindlat seconds, so the tries come 1, 2, 3 and 4 seconds apart. At 4
        /// the give-up branch ends the search. NavIlsMem, navhMem, apphMem and bcrhMem are written
        /// back on every exit path, so they must hold the states to restore before the timer
        /// starts.
        /// </summary>
        private void timerFindLatLon_Tick(object sender, EventArgs e)
        {
            try
            {
                double dp0 = 0;
                double dp1 = 0;
                double dp2 = 0;
                double dp3 = 0;
                double fcheck = 0;
                double fcheck2 = 0;

                // Each Process call exchanges pending offset reads and writes with the sim, so the
                // values read right after it are current.
                FSUIPCConnection.Process();
                dp0 = MainForm.Navlat1.Value;
                // Latitude is stored in units of 90/10001750 degree: a raw 5000875 gives 5000875 ×
                // 90 / 10001750 = 45.0°.
                navlat1 = dp0 * 90.0 / 10001750.0;
                FSUIPCConnection.Process();
                dp1 = MainForm.Navlon1.Value;
                // Longitude maps the full 32-bit range onto 360°, so a raw 1073741824 (2^30) gives
                // 90.0°.
                navlon1 = dp1 * 360.0 / Math.Pow(2, 32);

                // The check offsets are converted the same way, but only for the log; the
                // decisions below compare the raw offset values instead.
                FSUIPCConnection.Process();
                dp2 = MainForm.Navlat1Check.Value;
                fcheck = dp2 * 90.0 / 10001750.0;
                FSUIPCConnection.Process();
                dp3 = MainForm.Navlon1Check.Value;
                fcheck2 = dp3 * 360.0 / Math.Pow(2, 32);
                FSUIPCConnection.Process();

                string strcurrenttimer = System.DateTime.Now.ToString("HH:mm:ss");
                // Both readings are logged on every tick where counterfindlat is not negative,
                // including the ticks after the search has given up.
                if (counterfindlat >= 0)
                {
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " -  locnavlat1     : " + navlat1.ToString() + " locnavlon1     : " + navlon1.ToString() + Environment.NewLine);
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " -  locnavlat1Check: " + fcheck.ToString() + " locnavlon1Check: " + fcheck2.ToString() + Environment.NewLine);

                }

                // After four failed tries the search gives up: the saved NAV/ILS and hold states
                // are written back, the timer stops, and the current reading is stored anyway.
                if (counterfindlat >= 4)
                {

                    FSUIPCConnection.Process();
                    MainForm.NavIls.Value = NavIlsMem;
                    FSUIPCConnection.Process();
                    MainForm.Navhold.Value = navhMem;
                    FSUIPCConnection.Process();
                    MainForm.Apphold.Value = apphMem;
                    FSUIPCConnection.Process();
                    MainForm.Bcrhold.Value = bcrhMem;
                    timerFindLatLon.Stop();

                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Give it up trying, Correct Localiser Nav1: " + findnav.ToString() + Environment.NewLine);
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State NAV1 " + navhMem.ToString() + " " + MainForm.Navhold.Value.ToString() + Environment.NewLine);
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State APP  " + apphMem.ToString() + " " + MainForm.Apphold.Value.ToString() + Environment.NewLine);
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State BCR  " + bcrhMem.ToString() + " " + MainForm.Bcrhold.Value.ToString() + Environment.NewLine);
                    // The same choice as on success: when distdepart is smaller than dist the
                    // reading fills the departure fields, otherwise the destination fields.
                    if (distdepart < dist)
                    {
                        latitDep = navlat1;
                        longiDep = navlon1;
                    }
                    else
                    {
                        latitDes = navlat1;
                        longiDes = navlon1;
                    }

                }

                // Tries 0 to 3 log the current and saved NAV/ILS values with their frequency form,
                // restore the saved value, and then compare the offsets.
                if (counterfindlat >= 0 && counterfindlat <= 3)
                {

                    string value = Convert.ToString(MainForm.NavIls.Value);
                    string hexOutput = String.Format("{0:X}", Convert.ToInt32(value));
                    Double x = (Convert.ToDouble(hexOutput)) / 100.0 + 100;
                    value = Convert.ToString(NavIlsMem);
                    hexOutput = String.Format("{0:X}", Convert.ToInt32(value));
                    Double xm = (Convert.ToDouble(hexOutput)) / 100.0 + 100;
                    FSUIPCConnection.Process();
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Nav1 on/off: " + MainForm.NavIls.Value.ToString() + " - " + x.ToString() + " Nav1Mem: " + NavIlsMem.ToString() + " - " + xm.ToString() + Environment.NewLine);
                    // Writing NavIlsMem back here undoes the toggle made on the previous failed
                    // try before the offsets are compared again.
                    MainForm.NavIls.Value = NavIlsMem;
                    FSUIPCConnection.Process();
                    // Identical values in the primary and check offsets, including both zero, are
                    // treated as a wrong reading. The code then toggles NAV/ILS to force the sim to
                    // retune and retries.
                    if (MainForm.Navlat1.Value == MainForm.Navlat1Check.Value)
                    {
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Wrong output offset Localiser NAV1: " + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + "  locnavlat1     : " + navlat1.ToString() + " locnavlon1     : " + navlon1.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + "  locnavlat1Check: " + fcheck.ToString() + " locnavlon1Check: " + fcheck2.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Checking again, try " + (counterfindlat + 1).ToString() + Environment.NewLine);

                        // The toggle alternates between two fixed values by checking which one is
                        // current; any value other than 4368 becomes 4368.
                        if (MainForm.NavIls.Value == 4368)
                        {
                            FSUIPCConnection.Process();
                            MainForm.NavIls.Value = 2448;
                        }
                        else
                        {
                            FSUIPCConnection.Process();
                            MainForm.NavIls.Value = 4368;
                        }

                        // The hold states are rewritten after the NAV/ILS change, then the wait
                        // before the next try grows by one second.
                        FSUIPCConnection.Process();
                        MainForm.Navhold.Value = navhMem;
                        FSUIPCConnection.Process();
                        MainForm.Apphold.Value = apphMem;
                        FSUIPCConnection.Process();
                        MainForm.Bcrhold.Value = bcrhMem;
                        // counterfindlat counts failed tries; once it reaches 4, the next tick
                        // takes the give-up branch at the top.
                        counterfindlat++;
                        timerFindLatLon.Interval = counterfindlat * 1000;

                    }

                    // A reading is accepted only when the two offsets differ and neither is zero.
                    // The position is then read again after a fresh Process, so the stored values
                    // belong to the accepted offsets.
                    FSUIPCConnection.Process();
                    if ((MainForm.Navlat1.Value != MainForm.Navlat1Check.Value) && MainForm.Navlat1.Value != 0 && MainForm.Navlat1Check.Value != 0)
                    {


                        FSUIPCConnection.Process();
                        dp0 = MainForm.Navlat1.Value;
                        navlat1 = dp0 * 90.0 / 10001750.0;
                        FSUIPCConnection.Process();
                        dp1 = MainForm.Navlon1.Value;
                        navlon1 = dp1 * 360.0 / Math.Pow(2, 32);

                        FSUIPCConnection.Process();
                        if (distdepart < dist)
                        {
                            latitDep = navlat1;
                            longiDep = navlon1;
                        }
                        else
                        {
                            latitDes = navlat1;
                            longiDes = navlon1;
                        }
                        // On success the saved NAV/ILS and hold states are restored as in the
                        // give-up branch, and findnav records that a checked position was found.
                        FSUIPCConnection.Process();
                        MainForm.NavIls.Value = NavIlsMem;
                        FSUIPCConnection.Process();
                        MainForm.Navhold.Value = navhMem;
                        FSUIPCConnection.Process();
                        MainForm.Apphold.Value = apphMem;
                        FSUIPCConnection.Process();
                        MainForm.Bcrhold.Value = bcrhMem;

                        findnav = true;

                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Found correct Localizer Nav1 " + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + "  locnavlat1     : " + navlat1.ToString() + " locnavlon1     : " + navlon1.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + "  locnavlat1Check: " + fcheck.ToString() + " locnavlon1Check: " + fcheck2.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State NAV1 " + navhMem.ToString() + " " + MainForm.Navhold.Value.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State APP  " + apphMem.ToString() + " " + MainForm.Apphold.Value.ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " State BCR  " + bcrhMem.ToString() + " " + MainForm.Bcrhold.Value.ToString() + Environment.NewLine);

                        // Resetting counterfindlat lets a later start of the timer begin again at
                        // try 0 with the same retry schedule.
                        counterfindlat = 0;
                        timerFindLatLon.Stop();
                    }
                }
                else
                {
                    // Reached whenever counterfindlat is above 3, including the tick that gave up,
                    // so the log shows the final count and whether a position was found.
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Counter findlatlon " + counterfindlat.ToString() + " Find correct Nav1? " + findnav.ToString() + Environment.NewLine);
                }

            }
            catch { }



        }
        /// <summary>
        /// Adds one GPX track point per tick while the sim is not paused, inside the segment that
        /// MakeGpx opened in filegpx2.
        /// </summary>
        private void timerGpx_Tick(object sender, EventArgs e)
        {
            try
            {
                if (MainForm.PauseR.Value == 0)
                {
                    // fsDate refreshes gpxdate so the time element matches this point; when
                    // extData is set, WayPointExt reuses that same gpxdate.
                    fsDate();
                    // (char)34 is the double quote around the lat and lon attribute values.
                    System.IO.File.AppendAllText(filegpx2, "<trkpt lat=" + (char)34 + lat.ToString() + (char)34 + " " + "lon=" + (char)34 + lon.ToString() + (char)34 + ">" + Environment.NewLine); ;
                    // ele is AltChart as read, the metres value that other code multiplies by
                    // 3.2808399 for feet.
                    System.IO.File.AppendAllText(filegpx2, "<ele>" + MainForm.AltChart.Value.ToString() + "</ele>" + Environment.NewLine);
                    System.IO.File.AppendAllText(filegpx2, "<time>" + gpxdate + "</time>" + Environment.NewLine); ;
                    System.IO.File.AppendAllText(filegpx2, "</trkpt>" + Environment.NewLine); ;

                    if (extData == true)
                    {
                        WayPointExt(" ");
                    }

                }

            }
            catch { }

        }

        /// <summary>
        /// Starts the GPS log. filegpx1 gets the GPX header and the named waypoints (WayPoint),
        /// filegpx2 the track that timerGpx_Tick fills. PDFreport closes both and appends filegpx2
        /// to filegpx1, which becomes the report's .gpx.
        /// </summary>
        public void MakeGpx(string trackName)
        {
            // The three work files are fixed paths under temp, relative to the current directory;
            // WriteAllText replaces any files left from an earlier flight.
            filegpx1 = "temp\\flight.gpx";
            filegpx2 = "temp\\flighttrack.gpx";
            filegpx3 = "temp\\flight-Ext.gpx";
            File.WriteAllText(filegpx1, GpxHeader(""));
            // The track file starts with the opening trk, name and trkseg elements, so every trkpt
            // appended later sits inside one segment.
            File.WriteAllText(filegpx2, "<trk>" + Environment.NewLine + "<name>" + trackName + "</name>" + Environment.NewLine + "<trkseg>" + Environment.NewLine);
        }

        /// <summary>
        /// Starts the extended GPS log (filegpx3): one waypoint a second with the flight values
        /// (WayPointExt). PDFreport closes it and saves it as -Ext.gpx.
        /// </summary>
        public void MakeGpxExt(string s)
        {
            // Sets filegpx3 again, so the extended log can be started without MakeGpx; s is added
            // to the metadata name.
            filegpx3 = "temp\\flight-Ext.gpx";
            File.WriteAllText(filegpx3, GpxHeader(s));
        }

        string GpxHeader(string s)
        {
            // The metadata name is icaoDep + "-to-" + icaoDes + s, trimmed: with ABCD, WXYZ and s
            // = "" it reads "ABCD-to-WXYZ". Only the header is written, and the gpx element stays
            // open for the elements appended later.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Environment.NewLine +
                "<gpx version=\"1.1\" creator=\"Flight Analysis\" xmlns=\"http://www.topografix.com/GPX/1/1\">" + Environment.NewLine +
                "<metadata><name>" + (icaoDep + "-to-" + icaoDes + s).Trim() + "</name></metadata>" + Environment.NewLine;
        }

        /// <summary>
        /// A named waypoint in the GPX file at the current position and sim time. "Maximum Speed"
        /// is put where the highest ground speed was reached (the speedMax values).
        /// </summary>
        public void WayPoint(string name)
        {
            try
            {
                // Nothing is written while GpsLogging is off or before MakeGpx has set filegpx1.
                if (!GpsLogging || filegpx1 == "") return;
                fsDate();
                // By default the waypoint uses the current position, AltChart in metres and the
                // sim time that fsDate just put in gpxdate.
                double wLat = lat, wLon = lon, wEle = MainForm.AltChart.Value;
                string wTime = gpxdate;
                // Altitude in the description is converted to feet at 3.2808399 ft per metre; ias
                // is written as stored, while ground speed and vertical speed are rounded.
                string desc = "IAS: " + ias + " Knt.  GSP: " + Math.Round(iasg) + " Knt.  VS: " + Math.Round(vsp) + " Ft/m.  Alt: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft.";
                // Only this exact name switches every value to the speedMax fields, so the
                // waypoint sits where that speed was recorded rather than at the current position.
                if (name == "Maximum Speed")
                {
                    wLat = speedMaxLat;
                    wLon = speedMaxLon;
                    wEle = speedMaxAltW;
                    wTime = speedMaxTime;
                    desc = "IAS: " + speedMaxIas + " Knt.  GSP: " + speedMaxIasg + " Knt.  VS: " + speedMaxVst + " Ft/m.  Alt: " + speedMaxAlt + " Ft.  Wind: " + speedMaxWinddir + "° " + speedMaxWind +
                        " Knt.  HDG: " + speedMaxHeading + "°  CRS: " + speedMaxCourse + "°  Thrust: " + speedMaxThrust + "%  " + speedMaxDistan;
                }
                // Numbers are concatenated in the current culture's format. timerFlightChart_Tick
                // sets en-GB on the UI thread these timers run on, which gives a dot as the
                // decimal separator.
                File.AppendAllText(filegpx1, "<wpt lat=\"" + wLat + "\" lon=\"" + wLon + "\">" + Environment.NewLine + "<ele>" + wEle + "</ele>" + Environment.NewLine +
                    "<time>" + wTime + "</time>" + Environment.NewLine + "<name>" + name + "</name>" + Environment.NewLine + "<desc>" + desc + "</desc>" + Environment.NewLine + "</wpt>" + Environment.NewLine);
            }
            catch { }
        }

        /// <summary>
        /// The extended record of the current track point: position, sim time and the flight
        /// values, appended to filegpx3. gpxdate is set by fsDate in timerGpx_Tick just before.
        /// </summary>
        public void WayPointExt(string s)
        {
            // Unlike WayPoint, this has no try block and no GpsLogging check, so an exception
            // reaches timerGpx_Tick, whose catch ends that tick. The name is the rounded ialt plus
            // s, trimmed: ialt 3520.4 with s = " " gives "3520 Ft.".
            File.AppendAllText(filegpx3, "<wpt lat=\"" + lat + "\" lon=\"" + lon + "\">" + Environment.NewLine + "<ele>" + MainForm.AltChart.Value + "</ele>" + Environment.NewLine +
                "<time>" + gpxdate + "</time>" + Environment.NewLine + "<name>" + (Math.Round(ialt) + " Ft." + s).Trim() + "</name>" + Environment.NewLine +
                "<desc>IAS: " + ias + " Knt.  GSP: " + Math.Round(iasg) + " Knt.  VS: " + Math.Round(vsp) + " Ft/m.  HDG: " + heading + "°  CRS: " + course + "°  Wind: " + winddirection + "° " + wind +
                " Knt.  Thrust: " + Math.Round(MainForm.Throttle.Value * 100) + "%</desc>" + Environment.NewLine + "</wpt>" + Environment.NewLine);
        }

        /// <summary>
        /// Sim date and time: gpxdate in UTC for the GPX time elements, fsdateP (local) for page 1
        /// of the PDF report. The day of the year counts from 1.
        /// </summary>
        public void fsDate()
        {
            // The date is rebuilt from year and day of year: DayYear 32 gives 1 January plus 31
            // days, that is 1 February, and then the local clock time is added.
            DateTime local = new DateTime(MainForm.Year.Value, 1, 1).AddDays(MainForm.DayYear.Value - 1)
                .Add(new TimeSpan(MainForm.LocalHour.Value, MainForm.LocalMinut.Value, MainForm.second.Value));
            // The zone offset comes from the two clocks, within 12 hours either way.
            int offset = (MainForm.LocalHour.Value - MainForm.zuluHour.Value) * 60 + MainForm.LocalMinut.Value - MainForm.zuluMinut.Value;
            // Wrapping keeps the offset within ±720 minutes. Local 01:00 against zulu 23:00 gives
            // (1 − 23) × 60 = −1320, plus 1440 = 120, so UTC is local minus 120 minutes, 23:00 on
            // the previous day.
            if (offset > 720) offset -= 1440;
            if (offset < -720) offset += 1440;
            // Subtracting the offset turns local time into UTC; the invariant culture keeps the
            // digits and separators of the GPX stamp fixed.
            gpxdate = local.AddMinutes(-offset).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            // en-GB gives English day and month names whatever the user's culture is.
            fsdateP = local.ToString("ddd dd MMM yyyy  HH:mm", new CultureInfo("en-GB")) + " Local";
        }

        /// <summary>
        /// Sim UTC time: currenttime "HH : mm", currenttimesec "HH : mm : ss", curtime "HH:mm:ss".
        /// </summary>
        public void fstime()
        {
            // {0:00} pads each field to two digits, so 7:05:09 becomes "07 : 05" and "07 : 05 :
            // 09", and curtime strips the spaces to "07:05:09".
            currenttime = string.Format("{0:00}", MainForm.zuluHour.Value) + " : " + string.Format("{0:00}", MainForm.zuluMinut.Value);
            currenttimesec = currenttime + " : " + string.Format("{0:00}", MainForm.second.Value);
            curtime = currenttimesec.Replace(" ", "");
        }

        /// <summary>
        /// The same strings as fstime, from the sim local time.
        /// </summary>
        public void fstimeLocal()
        {
            currenttime = string.Format("{0:00}", MainForm.LocalHour.Value) + " : " + string.Format("{0:00}", MainForm.LocalMinut.Value);
            currenttimesec = currenttime + " : " + string.Format("{0:00}", MainForm.second.Value);
            curtime = currenttimesec.Replace(" ", "");
        }

        /// <summary>
        /// Whole minutes from one sim time to a later one ("HH : mm", seconds ignored), across
        /// midnight. "0" while either time is not known yet.
        /// </summary>
        public string timedur2(string from, string to)
        {
            int minutes = 0;
            try
            {
                // Only the hour and minute parts are used, so "HH : mm : ss" input works too;
                // Convert.ToInt32 accepts the spaces around each part.
                string[] a = from.Split(':'), b = to.Split(':');
                minutes = Convert.ToInt32(b[0]) * 60 + Convert.ToInt32(b[1]) - Convert.ToInt32(a[0]) * 60 - Convert.ToInt32(a[1]);
                // A negative span is taken as crossing midnight: from 23 : 50 to 00 : 10 gives 10
                // − 1430 = −1420, plus 1440 = 20.
                if (minutes < 0) minutes += 1440;
            }
            catch { }
            // Null, empty or malformed input throws inside the try, so minutes stays 0 and the
            // result is "0".
            return minutes.ToString();
        }

        /// <summary>
        /// "n Min." Callers cut the last 5 characters to read the number back.
        /// </summary>
        public string timedur(string from, string to)
        {
            // For the midnight example above this returns "20 Min.".
            return timedur2(from, to) + " Min.";
        }

        /// <summary>
        /// "HH : mm", which PDFreport reads as a time of day to compare with the ETE.
        /// </summary>
        public string timedurINhour(string from, string to)
        {
            // Splits the minute count into hours and minutes: 125 gives "02 : 05"; the "0" from
            // unknown times gives "00 : 00".
            int minutes = Convert.ToInt32(timedur2(from, to));
            return string.Format("{0:00}", minutes / 60) + " : " + string.Format("{0:00}", minutes % 60);
        }

        public void SetLocale(CultureInfo ci)
        {
            // Both cultures are set on the calling thread only, changing number and date
            // formatting and resource lookup for code that runs there afterwards.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }



        private void timerFlightChart_Tick(object sender, EventArgs e)
        {
            // en-GB is forced before any formatting so numbers use a dot as the decimal separator;
            // a comma would split fields in the CSV.
            CultureInfo englishCulture = new CultureInfo("en-GB");
            Thread.CurrentThread.CurrentCulture = englishCulture;
            Thread.CurrentThread.CurrentUICulture = englishCulture;
            try
            {
                // The first Process of the tick refreshes every offset read below.
                FSUIPCConnection.Process();


                Int32 retc = 0;
                bool chartgearoff = false;
                string stlchart = "No";
                string osschart = "No";
                string gearchart = "Up";
                string chartap = "Off";
                string chartat = "Off";
                // GEAR is true when the gear offset is above 0 or gearFixed is set; in the second
                // case the CSV shows "Fixed" instead of "Down".
                if (MainForm.Gear.Value > 0 || gearFixed == true)
                {
                    chartgearoff = true;
                }
                // Frame counter 0 means a new recording: both output files are recreated, the CSV
                // with its header row and the .flg empty.
                if (counterFlightChart == 0)
                {
                    File.WriteAllText("temp\\flightchart.csv", "TIME" + "," + "FRAME" + "," + "DISTANCE nm" + "," + "IAS knt" + "," + "GSP knt" + "," + "THRUST %" + "," + "VSP Ft/m" + "," + "PITCH" + "°" + "," + "ALT ft" + "," + "AGL ft" + "," + "FLAP" + "°" + "," + "SPOIL %" + "," + "AP" + "," + " AT" + "," + "GEAR" + "," + "AOA" + "," + "GFORCE" + "," + "BANK" + "°" + "," + "RUDDER %" + "," + "WIND knt" + "," + "WINDDIR" + "°" + "," + "HDG" + "°" + "," + "CRS" + "°" + "," + "VISIBLITY nm" + "," + "TEMP C" + "°" + "," + "LAT" + "," + "LON" + "," + "Local Time" + "," + "Stall" + "," + "Overspeed" + "," + "QNH Plane" + "," + "QNH Atis" + "," + "Elevator" + "," + "Aileron" + "," + "Elevator Trim" + "," + "Fuel Burn" + "," + "Fuel Flow" + "," + "True Heading" + "," + Environment.NewLine);
                    File.WriteAllText("temp\\flightchart.flg", "");
                    retc = counterFlightChart;


                }

                // Sampling interval: 333 or 250 ms by the increase15 setting. It slows to 1000 ms
                // on the ground below 25 knots, and above 10000 ft to 1000 or 750 ms by increase8.
                // The ground check comes first, so it wins over the altitude check.
                if (FlightChart.increase15 == true)
                {
                    timerFlightChart.Interval = 333;
                }
                else
                {
                    timerFlightChart.Interval = 250;
                }
                // Iasg is multiplied by 3600/1852 to turn metres per second into knots: 12.86 m/s
                // is 25 knots.
                if (MainForm.Ground.Value == 1 && MainForm.Iasg.Value * 3600.0 / 1852.0 < 25.0)
                {
                    timerFlightChart.Interval = 1000;
                }
                else if (MainForm.AltChart.Value * 3.2808339 > 10000.0)
                {
                    if (FlightChart.increase8 == true)
                    {
                        timerFlightChart.Interval = 1000;
                    }
                    else
                    {
                        timerFlightChart.Interval = 750;
                    }
                }
                // A frame is recorded only when both buttons are enabled, the sim is not paused,
                // statusFS is 0, ground speed exceeds 0.5 m/s and fewer than 72000 frames exist.
                // The counter is raised first, so frames are numbered from 1.
                if (button1.Enabled == true && button2.Enabled == true && MainForm.PauseR.Value == 0 && counterFlightChart < 72000 && MainForm.statusFS.Value == 0 && MainForm.Iasg.Value > 0.5)
                {
                    int hdgintermediate = 0;

                    counterFlightChart++;

                    // Bits 3 and 5 of the lights offset are stored only while on the ground before
                    // departure; later frames leave those array entries as they were.
                    if (MainForm.Ground.Value == 1 && departed == false)
                    {
                        if (GetBit(MainForm.lights.Value, 3))
                        {
                            LND[counterFlightChart] = true;
                        }
                        else
                        {
                            LND[counterFlightChart] = false;
                        }
                        if (GetBit(MainForm.lights.Value, 5))
                        {
                            STR[counterFlightChart] = true;
                        }
                        else
                        {
                            STR[counterFlightChart] = false;
                        }
                    }

                    // LAT and LON take lat and lon before the refresh from the aircraft a few
                    // lines down, so each frame holds the position as it stood at the end of the
                    // previous tick.
                    LAT[counterFlightChart] = lat;
                    LON[counterFlightChart] = lon;

                    if (MainForm.simversion != "FS9")
                    {
                        // Fuel flow is the sum of four flow offsets. On frame 1 the flow entry
                        // holds MainForm.fuelWpG and the fuel entry holds the starting quantity,
                        // so the recording opens at the start value.
                        FUELFLOW[counterFlightChart] = MainForm.fuelFlow1.Value + MainForm.fuelFlow2.Value + MainForm.fuelFlow3.Value + MainForm.fuelFlow4.Value;
                        FUEL[counterFlightChart] = MainForm.FueltotalLBS.Value;
                        if (counterFlightChart == 1)
                        {
                            FUELFLOW[counterFlightChart] = MainForm.fuelWpG;
                            FUEL[counterFlightChart] = fuelstartLBS;
                        }
                    }
                    else
                    {
                        // In this simversion branch the fuel total is multiplied by fuelWpG, and
                        // the frame-1 start value is fuelstart × fuelWpG, rounded.
                        FUELFLOW[counterFlightChart] = MainForm.fuelFlow1.Value + MainForm.fuelFlow2.Value + MainForm.fuelFlow3.Value + MainForm.fuelFlow4.Value;
                        FUEL[counterFlightChart] = MainForm.Fueltotal.Value * MainForm.fuelWpG;
                        if (counterFlightChart == 1)
                        {
                            FUELFLOW[counterFlightChart] = MainForm.fuelWpG;
                            FUEL[counterFlightChart] = Math.Round(fuelstart * MainForm.fuelWpG);
                        }
                    }
                    GROUND[counterFlightChart] = MainForm.Ground.Value;
                    lon = MainForm.longitudeAircraft.Value;
                    lat = MainForm.lattitudeAircraft.Value;


                    // distnav3 is measured from the aircraft to navlat1/navlon1, the localiser
                    // position that timerFindLatLon stores.
                    distnav3 = Distance(lat, lon, navlat1, navlon1);
                    // distnav2 is recomputed only while FormRecord.landing is false, so during
                    // landing DIST keeps the last value computed before that.
                    if (FormRecord.landing == false)
                    {
                        distnav2 = Distance(lat, lon, distnavlat, distnavlon);
                        distnav2 = distnav2 = distnavpoint - distnav2;
                    }
                    // DIST is chosen in this order: landing or ilschartstart use distnav2, then a
                    // landing attempt uses distnav3, otherwise dist. Each is rounded to three
                    // decimals.
                    if (FormRecord.landing == true)
                    {
                        DIST[counterFlightChart] = Math.Round(distnav2, 3);
                    }
                    else if (ilschartstart == true)
                    {
                        DIST[counterFlightChart] = Math.Round(distnav2, 3);
                    }
                    else if (landingattempt > 0)
                    {
                        DIST[counterFlightChart] = Math.Round(distnav3, 3);
                    }
                    else
                    {
                        DIST[counterFlightChart] = Math.Round(dist, 3);
                    }

                    // Ias is divided by 128 to give knots, as the CSV header states.
                    IAS[counterFlightChart] = MainForm.Ias.Value / 128;
                    GSP[counterFlightChart] = Convert.ToInt32(MainForm.Iasg.Value * 3600.0 / 1852.0);

                    THRUST[counterFlightChart] = Convert.ToInt32(MainForm.Throttle.Value * 100);

                    // The aircraft-name branch reads Pitch2 and Bank2 and scales them by
                    // 360/constante; the other branch uses Pitch and Bank directly. Chart entries
                    // hold pitch × 10 and bank ÷ 1.25 as integers, while the CSV copies hold
                    // sign-flipped pitch and plain bank, rounded to 0.1.
                    if (MainForm.nameAircraft.Contains("Fenix"))
                    {
                        PITCH[counterFlightChart] = Convert.ToInt32(MainForm.Pitch2.Value * (360.0 / constante) * 10);
                        PITCHcsv[counterFlightChart] = Math.Round(MainForm.Pitch2.Value * (360.0 / constante) * (-1), 1);
                        BANK[counterFlightChart] = Convert.ToInt32(MainForm.Bank2.Value * (360.0 / constante) / 1.25);
                        BANKcsv[counterFlightChart] = Math.Round(MainForm.Bank2.Value * (360.0 / constante), 1);

                    }
                    else
                    {
                        PITCH[counterFlightChart] = Convert.ToInt32(MainForm.Pitch.Value * 10.0);
                        PITCHcsv[counterFlightChart] = Math.Round((double)MainForm.Pitch.Value * (double)(-1.0), 1);
                        BANK[counterFlightChart] = Convert.ToInt32(MainForm.Bank.Value / 1.25);
                        BANKcsv[counterFlightChart] = Math.Round(MainForm.Bank.Value, 1);
                    }
                    // Altitude in feet is AltChart × 3.2808339.
                    ALT[counterFlightChart] = Convert.ToInt32(Math.Round(MainForm.AltChart.Value * 3.2808339));
                    FSUIPCConnection.Process();
                    // After another Process, GALT is the altitude minus the ground elevation
                    // (Galt4 / 65536 × 3.2808399) in feet. GALTcsv keeps only the ground-elevation
                    // term, and the CSV writes GALTcsv.
                    GALT[counterFlightChart] = Convert.ToInt32(Math.Round(MainForm.AltChart.Value * 3.2808339 - MainForm.Galt4.Value / 65536 * 3.2808399));
                    GALTcsv[counterFlightChart] = Convert.ToInt32(MainForm.Galt4.Value / 65536 * 3.2808399);
                    // flapPosition is divided by 256 for the FLAP entry.
                    FLAP[counterFlightChart] = Convert.ToInt32(flapPosition / 256);
                    int sto;
                    int qnhhec;
                    int qnhplus;
                    // Spoiler armed state: the fbw branch reads an LVar and tests for 1; otherwise
                    // a Spoilers offset strictly between 4800 and 5620 counts as armed.
                    if (MainForm.fbw == true)
                    {
                        double d = FSUIPCConnection.ReadLVar("L:A32NX_SPOILERS_ARMED");
                        if (d == 1)
                        {
                            SPA[counterFlightChart] = true;
                        }
                        else
                        {
                            SPA[counterFlightChart] = false;
                        }

                    }
                    else
                    {
                        if (MainForm.Spoilers.Value > 4800 && MainForm.Spoilers.Value < 5620)
                        {
                            SPA[counterFlightChart] = true;
                        }
                        else
                        {
                            SPA[counterFlightChart] = false;
                        }
                    }
                    // Spoiler deflection: with fbw both deflection LVars must be positive, and the
                    // right one × 100 is stored. Otherwise values from 5620 up map linearly upward
                    // from 7: 5620 gives 7, and 6777.2 gives 1157.2 / 115.72 + 7 = 17.
                    if (MainForm.fbw == true)
                    {
                        double dd1 = FSUIPCConnection.ReadLVar("L:A32NX_HYD_SPOILER_2_RIGHT_DEFLECTION");
                        double dd2 = FSUIPCConnection.ReadLVar("L:A32NX_HYD_SPOILER_2_LEFT_DEFLECTION");
                        if (dd1 > 0 & dd2 > 0)
                        {
                            SPOIL[counterFlightChart] = Convert.ToInt32(dd1 * 100);
                        }
                        else
                        {
                            SPOIL[counterFlightChart] = 0;
                        }
                    }
                    else
                    {
                        if (MainForm.Spoilers.Value >= 5620)
                        {
                            SPOIL[counterFlightChart] = Convert.ToInt32((MainForm.Spoilers.Value - 5620) / 115.72) + 7;
                        }
                        else
                        {
                            SPOIL[counterFlightChart] = 0;
                        }
                    }
                    AP[counterFlightChart] = ApOn;
                    AS[counterFlightChart] = AtOn;
                    GEAR[counterFlightChart] = chartgearoff;
                    // AOA uses a fixed linear mapping of the raw offset; the chart entry holds ten
                    // times the value as an integer, the CSV copy one decimal.
                    AOA[counterFlightChart] = Convert.ToInt32(Math.Round((((double)MainForm.AOA.Value / 182.03 - 174) / -12 + 0.7) * 10, 1));
                    AOAcsv[counterFlightChart] = Math.Round((((double)MainForm.AOA.Value / 182.03 - 174) / -12 + 0.7), 1);
                    // Gforce / 6.24 is stored rounded, and the ×100/100 cancels out. The CSV
                    // prints GFORCE / 100, and for the frames near touchdown GFORCE is later
                    // replaced by gforceMax × 100.
                    GFORCE[counterFlightChart] = Convert.ToInt32(Math.Round(MainForm.Gforce.Value / 6.24 * 100 / 100));
                    VSP[counterFlightChart] = Convert.ToInt32(vsp);
                    // Control surfaces are divided by ±163.83, so a raw ±16383 becomes ±100;
                    // rudder and aileron are sign-flipped.
                    RUD[counterFlightChart] = Convert.ToInt32(MainForm.Rud.Value / (-163.83));
                    ELEV[counterFlightChart] = Convert.ToInt32(MainForm.Elevator.Value / 163.83);
                    ELEVTRIM[counterFlightChart] = Convert.ToInt32(MainForm.ElevTrim.Value / 163.83);
                    AILERON[counterFlightChart] = Convert.ToInt32(MainForm.aileron.Value / (-163.83));

                    sto = 0;
                    qnhhec = 0;
                    qnhplus = 0;
                    // QNH / 16 gives the pressure; then the altitude difference to ialt in feet is
                    // divided by 27 and added. For example, QNH 16208 gives 1013, a difference of
                    // 54 ft adds 2, so QNH stores 1013 and QNHP 1015.
                    qnhhec = MainForm.QNH.Value / 16;
                    sto = Convert.ToInt32(MainForm.AltChart.Value * 3.2808399 - ialt);
                    qnhplus = sto / 27;
                    sto = qnhhec + qnhplus;
                    QNH[counterFlightChart] = qnhhec;
                    QNHP[counterFlightChart] = sto;



                    // mheading converts a 16-bit angle to degrees, 65536 units being 360°, so 1024
                    // gives 5.625.
                    mheading = MainForm.Mheading.Value * 360 / 65536;
                    WIND[counterFlightChart] = Convert.ToInt32(MainForm.Windaircraft.Value);
                    WINDDIRcsv[counterFlightChart] = Convert.ToInt32(winddirection);
                    // WINDDIR is the wind direction minus the course, plus 90, wrapped into
                    // 1..360: wind 10° on course 350° gives 10 − 350 + 90 = −250, plus 360 = 110.
                    hdgintermediate = Convert.ToInt32(winddirection - Convert.ToInt32(Math.Round(MainForm.Course.Value * 57.2957795))) + 90;
                    if (hdgintermediate <= 0)
                    {
                        hdgintermediate = hdgintermediate + 360;
                    }
                    if (hdgintermediate > 360)
                    {
                        hdgintermediate = hdgintermediate - 360;
                    }
                    WINDDIR[counterFlightChart] = hdgintermediate;
                    mheading = MainForm.Mheading.Value * 360 / 65536;
                    // Heading and course are multiplied by 57.2957795, radians to degrees. HDGTrue
                    // keeps that value, while HDG subtracts mheading and wraps into 1..360.
                    HDGTrue[counterFlightChart] = Convert.ToInt16(MainForm.Heading.Value * 57.2957795);
                    heading = Convert.ToInt16(MainForm.Heading.Value * 57.2957795 - mheading);
                    if (heading <= 0)
                    {
                        heading = heading + 360;
                    }
                    if (heading > 360)
                    {
                        heading = heading - 360;
                    }
                    HDG[counterFlightChart] = heading;
                    CRS[counterFlightChart] = Convert.ToInt32(Math.Round(MainForm.Course.Value * 57.2957795));
                    ONG[counterFlightChart] = MainForm.Ground.Value;
                    OSP[counterFlightChart] = overspeed;
                    STA[counterFlightChart] = MainForm.Stall.Value;
                    // VIS is kept in metres (the CSV divides by 1852 for nautical miles); one
                    // simversion branch scales VisibilityNM by 10 × 1.852 instead of rounding
                    // Visibility.
                    if (MainForm.simversion == "FS9")
                    {
                        VIS[counterFlightChart] = Convert.ToInt64(MainForm.VisibilityNM.Value * 10 * 1.852);
                    }
                    else
                    {
                        VIS[counterFlightChart] = Convert.ToInt64(Math.Round(MainForm.Visibility.Value));
                    }
                    TMP[counterFlightChart] = MainForm.Temperature.Value / 256;
                    SUR[counterFlightChart] = MainForm.Surface.Value;

                    // All event flags are cleared first, so each frame starts false and only the
                    // checks below set them.
                    TDown[counterFlightChart] = false;
                    BRAKES[counterFlightChart] = false;
                    Feet5000[counterFlightChart] = false;
                    Feet2500[counterFlightChart] = false;
                    Feet1500[counterFlightChart] = false;
                    Feet1000[counterFlightChart] = false;
                    Feet500[counterFlightChart] = false;

                    // The SimConnect request is asynchronous, so PRRATE and PRECIP take
                    // precipiRate and precipi as they stand; the answer to this request arrives
                    // later.
                    if (MainForm.simversion == "FS2020" && my_simconnect != null && simconnectError == false)
                    {
                        my_simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1, DEFINITIONS.Struct1, 0, SIMCONNECT_SIMOBJECT_TYPE.USER);

                        PRRATE[counterFlightChart] = Convert.ToInt16(precipiRate);
                        PRECIP[counterFlightChart] = Convert.ToInt16(precipi);
                    }

                    double height = 0;
                    // height is measured in feet above tdElev, with the elevation also converted
                    // from metres at 3.2808399.
                    height = MainForm.AltChart.Value * 3.2808399 - tdElev * 3.2808399;
                    // BRAKES is set when either single brake offset exceeds 100 or the Brakes
                    // offset exceeds 8000.
                    if (MainForm.Brakingright.Value > 100 || MainForm.Brakingleft.Value > 100 || MainForm.Brakes.Value > 8000)
                    {
                        BRAKES[counterFlightChart] = true;
                    }
                    // Every ground frame after departure is marked TDown, and tdown latches true.
                    if (MainForm.Ground.Value == 1 && departed == true)
                    {
                        TDown[counterFlightChart] = true;
                        tdown = true;
                    }
                    // Each altitude marker fires once in a 50 ft band just below its height, and
                    // only after departure. It is re-armed only after climbing above a higher
                    // level: 5000 re-arms above 5500, 2500 above 3000, 1500 above 2000, 1000 above
                    // 1500, and 500 above 1000.
                    if (height < 5000 && height > 4950 && departed == true && f5000 == false)
                    {
                        Feet5000[counterFlightChart] = true;
                        f5000 = true;
                    }
                    if (height > 5500 && departed == true)
                    {
                        f5000 = false;
                    }

                    if (height < 2500 && height > 2450 && departed == true && f2500 == false)
                    {
                        Feet2500[counterFlightChart] = true;
                        f2500 = true;
                    }
                    if (height > 3000 && departed == true)
                    {
                        f2500 = false;
                    }

                    if (height < 1500 && height > 1450 && departed == true && f1500 == false)
                    {
                        Feet1500[counterFlightChart] = true;
                        f1500 = true;
                    }
                    if (height > 2000 && departed == true)
                    {
                        f1500 = false;
                    }

                    if (height < 1000 && height > 950 && departed == true && f1000 == false)
                    {
                        Feet1000[counterFlightChart] = true;
                        f1000 = true;
                    }
                    if (height > 1500 && departed == true)
                    {
                        f1000 = false;
                    }

                    if (height < 500 && height > 450 && departed == true && f500 == false)
                    {
                        Feet500[counterFlightChart] = true;
                        f500 = true;
                    }
                    if (height > 1000 && departed == true)
                    {
                        f500 = false;
                    }

                    // The CSV text columns start from their defaults each tick and are switched by
                    // the stored arrays of frame retc.
                    retc = counterFlightChart;
                    if (gearFixed == true)
                    {
                        gearchart = "Fixed";
                    }
                    else if (GEAR[retc] == true)
                    {
                        gearchart = "Down";
                    }
                    if (AP[retc] == true)
                    {
                        chartap = "On";
                    }
                    if (AS[retc] == true)
                    {
                        chartat = "On";
                    }
                    if (OSP[retc] == true)
                    {
                        osschart = "Yes";
                    }
                    if (STA[retc] == 1)
                    {
                        stlchart = "Yes";
                    }


                    // Both time strings take their seconds from the same second offset; only the
                    // hour and minute come from separate zulu and local clocks.
                    zulu[retc] = string.Format("{0:00}", MainForm.zuluHour.Value) + ":" + string.Format("{0:00}", MainForm.zuluMinut.Value) + ":" + string.Format("{0:00}", MainForm.second.Value);
                    local[retc] = string.Format("{0:00}", MainForm.LocalHour.Value) + ":" + string.Format("{0:00}", MainForm.LocalMinut.Value) + ":" + string.Format("{0:00}", MainForm.second.Value);
                    // While swTD shows up to 2 s, frames are held back: each such tick raises
                    // countTDinfo instead of writing, which lets the loop below patch touchdown
                    // values into them first.
                    if (swTD.ElapsedMilliseconds > 0 && swTD.ElapsedMilliseconds <= 2000)
                    {
                        countTDinfo++;
                    }
                    // A frame is written directly only when no delay is active, nothing is
                    // buffered, and the current frame is not touchDown + 2.
                    if ((swTD.ElapsedMilliseconds == 0 || swTD.ElapsedMilliseconds > 2000) && countTDinfo == 0 && (touchDown != counterFlightChart - 2))
                    {
                        // Columns follow the header order. qnhhec and sto come from this tick, and
                        // lat and lon are the freshly read values rather than LAT and LON.
                        System.IO.File.AppendAllText(@"temp\flightchart.csv", zulu[retc] + "," + retc.ToString() + "," + DIST[retc].ToString() + "," + IAS[retc].ToString() + "," + GSP[retc].ToString() + "," + THRUST[retc].ToString() + "," + VSP[retc].ToString() + "," + PITCHcsv[retc].ToString() + "," + ALT[retc].ToString() + "," + GALTcsv[retc].ToString() + "," + FLAP[retc].ToString() + "," + SPOIL[retc].ToString() + "," + chartap + "," + chartat + "," + gearchart + "," + AOAcsv[retc].ToString() + "," + (GFORCE[retc] / 100).ToString() + "," + BANKcsv[retc].ToString() + "," + RUD[retc].ToString() + "," + WIND[retc].ToString() + "," + WINDDIRcsv[retc].ToString() + "," + HDG[retc].ToString() + "," + CRS[retc].ToString() + "," + (Math.Round((double)VIS[retc] / 1852, 2)).ToString() + "," + TMP[retc].ToString() + "," + lat.ToString() + "," + lon.ToString() + "," + local[retc] + "," + stlchart + "," + osschart + "," + qnhhec.ToString() + "," + sto.ToString() + "," + ELEV[retc].ToString() + "," + AILERON[retc].ToString() + "," + ELEVTRIM[retc].ToString() + "," + FUEL[retc].ToString() + "," + FUELFLOW[retc].ToString() + "," + HDGTrue[retc].ToString() + "," + Environment.NewLine);
                        WriteFlg(retc);
                    }
                    // After 2 s the buffered frames are written oldest first: with countTDinfo 3
                    // and counter 50, rows 47, 48 and 49 are written. Frame 50 itself is not
                    // written, and when the buffer empties the counter steps back to 49, so number
                    // 50 is used again on the next tick.
                    while (countTDinfo > 0 && swTD.ElapsedMilliseconds >= 2000)
                    {
                        retc = counterFlightChart - countTDinfo;
                        if (gearFixed == true)
                        {
                            gearchart = "Fixed";
                        }
                        else if (GEAR[retc] == true)
                        {
                            gearchart = "Down";
                        }
                        if (AP[retc] == true)
                        {
                            chartap = "On";
                        }
                        if (AS[retc] == true)
                        {
                            chartat = "On";
                        }
                        if (OSP[retc] == true)
                        {
                            osschart = "Yes";
                        }
                        if (STA[retc] == 1)
                        {
                            stlchart = "Yes";
                        }
                        // Frames one to three after touchDown get the touchdown g-force, vertical
                        // speed, pitch and bank in place of the sampled values; GFORCE is stored ×
                        // 100 because the output divides it by 100.
                        if (retc - 1 == touchDown || retc - 2 == touchDown || retc - 3 == touchDown)
                        {
                            GFORCE[retc] = Math.Round(gforceMax, 2) * 100;
                            VSP[retc] = Convert.ToInt16(vstB);
                            PITCHcsv[retc] = pitchTd;
                            BANKcsv[retc] = bankTd;
                            // The pitch label shows the touchdown pitch with one decimal and a
                            // degree sign.
                            lblPitch.Text = (String.Format("{0:0.0}", pitchTd)) + "°";

                        }
                        System.IO.File.AppendAllText(@"temp\flightchart.csv", zulu[retc] + "," + retc.ToString() + "," + DIST[retc].ToString() + "," + IAS[retc].ToString() + "," + GSP[retc].ToString() + "," + THRUST[retc].ToString() + "," + VSP[retc].ToString() + "," + PITCHcsv[retc].ToString() + "," + ALT[retc].ToString() + "," + GALTcsv[retc].ToString() + "," + FLAP[retc].ToString() + "," + SPOIL[retc].ToString() + "," + chartap + "," + chartat + "," + gearchart + "," + AOAcsv[retc].ToString() + "," + (GFORCE[retc] / 100).ToString() + "," + BANKcsv[retc].ToString() + "," + RUD[retc].ToString() + "," + WIND[retc].ToString() + "," + WINDDIRcsv[retc].ToString() + "," + HDG[retc].ToString() + "," + CRS[retc].ToString() + "," + (Math.Round((double)VIS[retc] / 1852, 2)).ToString() + "," + TMP[retc].ToString() + "," + LAT[retc].ToString() + "," + LON[retc].ToString() + "," + local[retc] + "," + stlchart + "," + osschart + "," + qnhhec.ToString() + "," + sto.ToString() + "," + ELEV[retc].ToString() + "," + AILERON[retc].ToString() + "," + ELEVTRIM[retc].ToString() + "," + FUEL[retc].ToString() + "," + FUELFLOW[retc].ToString() + "," + HDGTrue[retc].ToString() + "," + Environment.NewLine);
                        WriteFlg(retc);
                        countTDinfo--;
                        if (countTDinfo == 0)
                        {
                            counterFlightChart--;
                            string strcurrenttimer = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " TD Flight Chart Frame: " + counterFlightChart.ToString() + Environment.NewLine);
                        }
                    }
                }
                // A tick without an exception clears flightchartError, so the next failure is
                // logged again; while the flag is set, repeated failures write nothing.
                flightchartError = false;
            }
            catch (Exception ex)
            {
                if (flightchartError == false)
                {
                    flightchartError = true;
                    string strcurrenttimer = System.DateTime.Now.ToString("HH:mm:ss");
                    System.IO.File.AppendAllText(@"temp\Log.txt", strcurrenttimer + " Flight Chart Error " + ex + Environment.NewLine);
                }
            }
        }

        // The frame in the layout FlightChart's Load Data reads back, one line each
        // (temp\flightchart.flg, kept with the report as the csv is).
        private void WriteFlg(int r)
        {
            // Chart-scaled values are written (pitch × 10, bank ÷ 1.25), with GALT, AOA, GFORCE
            // and BANK cast to int and booleans as True/False; like the CSV, every line ends with
            // a comma before the newline.
            File.AppendAllText("temp\\flightchart.flg", IAS[r] + "," + GSP[r] + "," + THRUST[r] + "," + VSP[r] + "," + PITCH[r] + "," + ALT[r] + "," + (int)GALT[r] + "," + FLAP[r] + "," + SPOIL[r] + "," + AP[r] + "," + AS[r] + "," + GEAR[r] + "," + (int)AOA[r] + "," + (int)GFORCE[r] + "," + (int)BANK[r] + "," + RUD[r] + "," + QNH[r] + "," + WIND[r] + "," + TDown[r] + "," + WINDDIR[r] + "," + HDG[r] + "," + CRS[r] + "," + Environment.NewLine);
        }

        public void getAntivirusName()
        {
            // Queries the root\SecurityCenter2 WMI namespace for AntiVirusProduct entries and
            // prints the name, instance id, executable path and product state of each one to the
            // console; nothing is returned or stored.
            ManagementObjectSearcher wmiData = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT * FROM AntiVirusProduct");

            ManagementObjectCollection data = wmiData.Get();
            foreach (ManagementObject virusChecker in data)
            {

                Console.WriteLine(virusChecker["displayName"]);
                Console.WriteLine(virusChecker["instanceGuid"]);
                Console.WriteLine(virusChecker["pathToSignedProductExe"]);
                Console.WriteLine(virusChecker["productState"]);

            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

            // Fills TwAnameMem slots from twName[1..9]. Each of the three tests can fire once (tw1
            // to tw3), and each firing takes the next slot via countermm, so slots fill in firing
            // order, not by test number.
            int uu = 0;
            int countermm = 0;
            bool tw1 = false;
            bool tw2 = false;
            bool tw3 = false;
            while (uu < 9 && countermm < 4)
            {
                uu++;
                // Test 1 fires on the first name that differs from slot 1, provided slot 1 also
                // differs from slots 2 and 3 at that moment.
                if (TwAnameMem[1] != twName[uu] && TwAnameMem[1] != TwAnameMem[2] && TwAnameMem[1] != TwAnameMem[3] && tw1 == false)
                {
                    tw1 = true;
                    countermm++;
                    TwAnameMem[countermm] = twName[uu];
                    System.IO.File.AppendAllText(@"temp\Log.txt", "Found Taxi Ways 1: " + twName[uu] + Environment.NewLine);

                }
                // Test 2 needs the name to differ from slots 1 and 2 and slot 2 to differ from
                // slot 3; a slot written earlier in the same pass is already part of the
                // comparison.
                if (TwAnameMem[2] != twName[uu] && twName[uu] != TwAnameMem[1] && TwAnameMem[2] != TwAnameMem[3] && tw2 == false)
                {
                    tw2 = true;
                    countermm++;
                    TwAnameMem[countermm] = twName[uu];
                    System.IO.File.AppendAllText(@"temp\Log.txt", "Found Taxi Ways 2: " + twName[uu] + Environment.NewLine);

                }
                // Test 3 needs the name to differ from all three slots, again as they stand after
                // the tests above in this pass.
                if (TwAnameMem[3] != twName[uu] && twName[uu] != TwAnameMem[1] && twName[uu] != TwAnameMem[2] && tw3 == false)
                {
                    tw3 = true;
                    countermm++;
                    TwAnameMem[countermm] = twName[uu];
                    System.IO.File.AppendAllText(@"temp\Log.txt", "Found Taxi Ways 3: " + twName[uu] + Environment.NewLine);
                }
                // Every pass logs its index and the name checked, whether or not a test fired.
                System.IO.File.AppendAllText(@"temp\Log.txt", " Check Taxi Ways " + uu.ToString() + "  " + twName[uu] + Environment.NewLine);
            }

            // A blank line in the log marks the end of this check.
            System.IO.File.AppendAllText(@"temp\Log.txt", "  " + Environment.NewLine);
        }

    }
}
