/*
 * Keeps the main form linked to the simulator through FSUIPC offsets and a SimConnect session, and
 * fills its labels from what they report. StartFsQC is the entry point. It reopens FSUIPC with
 * openFSUIPC, sets the version strings through getVersions, logs the start to temp\Log.txt and
 * opens SimConnect for the newer simulators. It then runs the reading calls and starts timer1 at
 * one second. On a first start it copies runways.xml and the csv tables from the simulator folder
 * into the working folder and writes settings.ini with saveSettingsfile, which FindSet parses
 * back. callRunways and fstime refresh the nearest airport, runways in use, sim date and aircraft
 * labels from state held in form fields such as simversion, pathfsexe and the flag fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using FSUIPC;
using System.Globalization;
using System.Diagnostics;
using Microsoft.FlightSimulator.SimConnect;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Chooses the airport whose runways in use are shown (icaoDe), ranks the known airports by
        /// distance from the aircraft, and fills the nearest-airport and runway labels. The ranking
        /// is inside a try whose errors are only logged. The runway queries after it are not, so an
        /// FSUIPC error there reaches the caller.
        /// </summary>
        public void callRunways()
        {
            
            // One time stamp serves every log line written by this call.
            string date = System.DateTime.Now.ToString("HH:mm:ss");

            double lon1 = 0;
            double latit = 0;
            // Takes the aircraft position from the FSUIPC offsets. latit then holds the distance
            // to the destination and lon1 the distance to the departure airport, both shown with
            // the unit "Nm.".
            this.lon = longitudeAircraft.Value;
            this.lat = lattitudeAircraft.Value;
            latit = Distance(this.lat, this.lon, this.latitDes, this.longiDes);
            lon1 = Distance(this.lat, this.lon, this.latitDep, this.longiDep);
            textBox1.Text = ("lon " + this.lon.ToString() + "   lat " + this.lat.ToString() + " dist  " + lon1.ToString());
            // Default before the branches; every branch below overwrites it.
            icaoDe = this.lblDeparticao.Text;
            // Airborne (Ground.Value 0) and more than 25 from departure shows the destination with
            // its distance; otherwise the nearer airport wins, and a tie goes to the destination.
            // Example: 30 from departure in flight shows the destination. On the ground, 3 from
            // departure and 200 from destination shows the departure with "3 Nm.".
            if ((lon1 > 25.0) & (Ground.Value == 0))
            {
                icaoDe = this.lblDestAirport.Text;
                this.lblicao.Text = (this.lblDestAirport.Text + " " + (Math.Round(latit)).ToString() + " Nm."); ;
            }
            else if (lon1 < latit)
            {
                icaoDe = this.lblDeparticao.Text;
                this.lblicao.Text = this.lblDeparticao.Text + " " + (Math.Round(lon1)).ToString() + " Nm."; ;
            }
            else
            {
                // Chained assignment: the label and icaoDe both get the destination code, here
                // with no distance appended.
                icaoDe = this.lblicao.Text = this.lblDestAirport.Text;
            }

            try
            {
                // Copies the airport tables (countIcao, countCity, countLat, countLon) for indexes
                // below allAirports into working arrays and measures each airport's distance from
                // the current position.
                int i = 0;
                while (i < allAirports)
                {
                    this.cIcao[i] = countIcao[i];
                    this.cCity[i] = countCity[i];
                    this.distance[i] = Distance(lattitudeAircraft.Value, longitudeAircraft.Value, countLat[i], countLon[i]);
                    // Airports with no known city get 10000 so they sort behind nearly all others;
                    // the check at the nearest entry still skips one if it ends up first.
                    if (countCity[i] == "City NA")
                    {
                        this.distance[i] = 10000.0;
                    }
                    i++;
                }
                // Array.Sort(keys, items) reorders items alongside the keys. Each call sorts a
                // fresh copy of distance as keys, so distance itself must stay unsorted until both
                // name arrays are done. Sorting it first would hand over keys already in order and
                // leave cIcao and cCity unmoved. Any entries past allAirports take part in the
                // sort with whatever they hold.
                Array.Sort<double, string>(this.distance.ToArray<double>(), this.cIcao);
                Array.Sort<double, string>(this.distance.ToArray<double>(), this.cCity);
                Array.Sort<double>(this.distance);

                // Only the existence of a runways.xml decides whether the nearest airport is
                // shown; the file is not read here. Lookup order is pathfsexe, then Pathexe.Value
                // plus runways.xml, and a copy in the working folder overrides both.
                string filen = (pathfsexe);
                if (!(File.Exists(filen)))
                   {
                    filen = (Pathexe.Value + "runways.xml");
                   }
                if (File.Exists("runways.xml"))
                {
                    filen = ("runways.xml");
                }
                if (File.Exists(filen))
                {
                    // Index 0 is shown only when it has a real city; its code also becomes
                    // locationAircraftIcao and icaoNearest. Without a city the nearest-airport
                    // labels keep their previous text.
                    if (this.cCity[0] != "City NA")
                    {
                        this.lblIcaoNear.Text = this.cIcao[0];
                        locationAircraftIcao = cIcao[0];
                        // Distances of 9.5 and more show as whole numbers and smaller ones with
                        // two decimals: 12.3 gives "12 Nm. ", 3.456 gives "3.46 Nm. ".
                        if (this.distance[0] >= 9.5)
                        {
                            this.lblCC.Text = (Math.Round(this.distance[0])).ToString()+ " Nm. "+ this.cCity[0];
                        }
                        else
                        {
                            this.lblCC.Text = (string.Format("{0:0.00}", this.distance[0]) + " Nm. " + this.cCity[0]);
                        }
                                                
                        icaoNearest = this.cIcao[0];
                    }
                    // The second entry after sorting becomes icaoNearest2, again only when it has
                    // a city.
                    if (this.cCity[1] != "City NA")
                    {
                        icaoNearest2 = this.cIcao[1];
                    }
                    this.lblIcaoNear.ForeColor = Color.Black;
                }
                else
                {
                    // With no runways.xml found and the FSUIPC link marked up, the menu is
                    // enabled, Form8.fsqcloaded is set and the label turns red with a notice.
                    if (connectToFSUIPC)
                    {
                       
                        menuStrip1.Enabled = true;
                        Form8.fsqcloaded = true; ;
                        this.lblIcaoNear.Text = " runways.xml is missing";
                        this.lblIcaoNear.ForeColor = Color.Red;
                        this.lblCC.Text = "";
                    }
                }
                // Logs the nearest airport only when it differs from the last logged one (CcMem)
                // and Form4 is open, so repeated calls with the same result add no lines.
                if ((this.lblIcaoNear.Text != CcMem) & Form4.form4open)
                {
                    File.AppendAllText(("temp\\Log.txt"), date + " Location Aircraft        : " + lblIcaoNear.Text + " " + distance[0] + " Nm. " + cCity[0] + Environment.NewLine);
                    CcMem = lblIcaoNear.Text;
                }
          
            }
            catch (Exception exception1)
            {
                // Errors are logged once: runwaysInUse is set after the first logged error and
                // nothing here resets it, and nothing is logged before Form8.fsqcloaded is set.
                if (!(runwaysInUse) && Form8.fsqcloaded)
                {
                    File.AppendAllText(("temp\\Log.txt"), date + " Runways in use error: " + Environment.NewLine);
                    File.AppendAllText(("temp\\Log.txt"), date + " " + exception1 + Environment.NewLine);
                    runwaysInUse = true;
                }

            }

            // The runway queries below read the AI traffic data this refresh fetches.
            AITrafficServices aITrafficServices = FSUIPCConnection.AITrafficServices;
            aITrafficServices.RefreshAITrafficInformation();
            // Two slots hold at most two runways and the break drops any further ones. "...."
            // stays in any slot the list does not fill, so an airport with no active runways shows
            // "...." in both labels.
            string[] strArray = new string[2];
            int slot = 0;
            strArray[0] = "....";
            strArray[1] = "....";
            // The arrival query uses the airport chosen above in icaoDe.
            foreach (FsRunwayID runway in aITrafficServices.GetArrivalRunwaysInUse(icaoDe))
            {
                strArray[slot] = runway.ToString();
                slot = slot + 1;
                if (slot == 2)
                {
                    break;
                }
            }
            this.lblrwa1.Text = strArray[0];
            this.lblrwa2.Text = strArray[1];
            // The slots are reset before the departure list so arrival values do not carry over.
            slot = 0;
            strArray[0] = "....";
            strArray[1] = "....";
            foreach (FsRunwayID runway2 in aITrafficServices.GetDepartureRunwaysInUse(icaoDe))
            {
                strArray[slot] = runway2.ToString();
                slot = slot + 1;
                if (slot == 2)
                {
                    break;
                }
            }
            this.lblrwd1.Text = strArray[0];
            this.lblrwd2.Text = strArray[1];

            

        }

        /// <summary>
        /// Waits ms milliseconds by looping on the clock and pumping the message queue with
        /// Application.DoEvents, so the window keeps responding. Other event handlers, timers
        /// included, can run during the wait. Zero or negative ms returns at once.
        /// </summary>
        public void Wait(int ms)
        {
            DateTime now = DateTime.Now;
            while ((DateTime.Now - now).TotalMilliseconds < ms)
                Application.DoEvents();
        }

        public void pauseOn()
        {
             // Sets the pause offset to 1; FSUIPC offsets are written to the simulator when the
             // connection is next processed.
             PauseW.Value = 1;
        }

        public void fstime()
        {

            // fsLocalDateTime is a byte array in which bytes 0, 1 and 2 are hour, minute and
            // second. Bytes 6-7 hold the day of the year and bytes 8-9 the year, both as Int16.
            // The date is built as 1 January of that year plus (day - 1) days, so day 32 gives 1
            // February.
            short dat = BitConverter.ToInt16(fsLocalDateTime.Value, 8);
            DateTime dateTime = new DateTime(dat, 1, 1, fsLocalDateTime.Value[0], fsLocalDateTime.Value[1], fsLocalDateTime.Value[2]);
            short day = BitConverter.ToInt16(fsLocalDateTime.Value, 6);
            dateTime = dateTime.Add(new TimeSpan(day-1, 0,0,0));
            // en-GB fixes the English day and month names whatever the user's locale.
            CultureInfo ci = new CultureInfo("en-GB");
            dateTimeFs = dateTime.ToString("ddd dd MMM yyyy", ci);

            // label57 shows seconds, timefs keeps only hours and minutes, and currenttimesec
            // copies the label text.
            this.label57.Text = dateTime.ToString("HH : mm : ss");
            this.timefs = dateTime.ToString("HH : mm");
            currenttimesec = this.label57.Text;
            
                       
            string name = nameAircraft;
           
             // Names longer than 30 characters are cut to 30 plus "...". For shorter ones
             // Substring throws, the empty catch skips both steps and the name is kept whole. A
             // name of exactly 30 still gets "..." appended.
             try
             {
                 name = name.Substring(0, 30);
                 name = name + "...";
             }
             catch { }
            this.lblAircraft.Text = name;
            this.lblAircraftFlightNumber.Text = nameAircraftFligh.Value;
            this.lblAirline.Text = airlineName.Value;
            this.lblTail.Text = aircraftTail.Value;
            

        }

        /// <summary>
        /// Builds the version strings OSversion, simversion, fsuipc, widefs, vn, VN and
        /// simversionfull from the OS caption and the FSUIPC offsets.
        /// </summary>
        private void getVersions()
        {

            try
            {
                // OSversion ends in a space on success; when the WMI query throws it becomes "NA
                // ".
                OSversion = (GetOSVersion());
                OSversion += " ";
            }
            catch
            {
                OSversion = "NA ";
            }
            if (IsWindows11())
            {
            }

            // Process reads the offsets this method uses, so the values below reflect the
            // simulator at this moment. A failure here leaves the method at once and reaches
            // StartFsQC's catch.
            FSUIPCConnection.Process();

            // Maps the simulator number to a short name. Values 13 and 14 both give "FS2020", and
            // any other value leaves simversion unchanged.
            if (Fsversion.Value == 8)
            {
                simversion = "FSX";
            }
            else if (Fsversion.Value == 7)
            {
                simversion = "FS9";
            }
            else if (Fsversion.Value == 9)
            {
                simversion = "ESP";
            }
            else if (Fsversion.Value == 10)
            {
                simversion = "P3D";
            }
            else if (Fsversion.Value == 13)
            {
                simversion = "FS2020";
            }
            else if (Fsversion.Value == 14)
            {
                simversion = "FS2020";
            }

            // simMem takes the version value only while it is still 0, so it keeps the first value
            // stored.
            if (simMem == 0)
            {
                simMem = Fsversion.Value;
            }

            // The FSUIPC version is read as a decimal number, written in hex digits, and those
            // digits parsed as a decimal again. A raw value 0x4960 becomes "4960", then 4.96 after
            // dividing by 1000. Values under 1 are scaled by 10 up to twice: 0x70 gives 0.07, then
            // 0.7, then 7.
            fsuipc = Convert.ToString(Fsuipcversion.Value);
            string str = int.Parse(fsuipc).ToString("X");
            double versionNumber = Convert.ToDouble(str);
            versionNumber = Math.Round(versionNumber / 1000.0, 3);
            if (versionNumber < 1.0)
                versionNumber *= 10.0;
            if (versionNumber < 1.0)
                versionNumber *= 10.0;
            if (versionNumber == 0)
            {
                fsuipc = "FSUIPC Error";
            }
            else
            {
                // en-GB gives a dot as decimal separator. A letter value of 1 appends "a", 2
                // appends "b" and so on, since value plus 96 is taken as a character code.
                fsuipc = versionNumber.ToString(CultureInfo.CreateSpecificCulture("en-GB"));
                string letter = "";
                if (FsuipcversionLetter.Value > 0)
                    letter = ((char)(FsuipcversionLetter.Value + 96)).ToString();
                fsuipc += letter;
            }

            // The WideServer number goes through the same conversion, but only whether it is zero
            // matters: zero gives "NO", anything else "YES".
            widefs = Convert.ToString(Wideserverversion.Value);
            str = int.Parse(widefs).ToString("X");
            versionNumber = Convert.ToDouble(str);
            versionNumber = Math.Round(versionNumber / 1000.0, 3);
            if (versionNumber == 0)
            {
                widefs = "NO";
            }
            else
            {
                widefs = "YES";
            }


            // FSversionNumber picks the build text. Over 100 it becomes a build number with a
            // fixed offset added (120 gives "-SE build 62626"). Values 1 to 4 name a release, and
            // any other value leaves vn as it was.
            double decimals = 0;
            decimals = (FSversionNumber.Value);
            if (decimals > 100)
            {
                decimals = 62506 + decimals;
                vn = "-SE build " + decimals;
            }
            else if (decimals == 1)
            {
                vn = " RTM";
            }
            else if (decimals == 2)
            {
                vn = " SP1";
            }
            else if (decimals == 3)
            {
                vn = " SP2";
            }
            else if (decimals == 4)
            {
                vn = " Acceleration";
            }

            // Values 10 to 99 are read as a major and minor version. 40 gives "v4.0", where the
            // whole-number case needs ".0" added by hand, and 45 gives "v4.5". This branch also
            // overrides simversion with "P3D" and clears vn.
            if ((decimals >= 10) & (decimals < 100))
            {
                if ((decimals % 10) == 0)
                {
                    decimals = Math.Round(decimals / 10, 1);
                    VN = Convert.ToString(decimals);
                    VN += ".0";
                }
                else
                {
                    decimals = Math.Round(decimals / 10, 1);
                    VN = decimals.ToString(CultureInfo.CreateSpecificCulture("en-GB"));
                }
                
                VN = "v" + VN;
                simversion = "P3D";
                vn = "";
            }
            else
            {
                VN = "";
            }

            // The full name is "MS" plus simversion for FS2020; otherwise it is simversion
            // followed by vn and VN, e.g. "P3D" with VN "v4.5" gives "P3Dv4.5".
            if (simversion == "FS2020")
            {
                vn = "";
                VN = "";
               simversionfull = "MS" + simversion;
            }
            else
            {
                simversionfull = simversion + vn + VN;
            }
        }

        /// <summary>
        /// Connects and initialises the program. The first try does the connecting; a failure there
        /// is logged and shown in red in lblProgres. The second try runs either way: it does the
        /// first-run setup, stops timerProgres and opens Form4 once.
        /// </summary>
        private void StartFsQC()
        {

            try
            {
                // openFSUIPC catches its own failure and starts the retry timer, so the calls
                // below still run without a connection; the first one that throws lands in the
                // catch.
                openFSUIPC();

                

                                 
                // With settingsform set, no connecting happens here: the flag is cleared and Form2
                // is shown modally, and the common steps after the if still run.
                if (!settingsform)
                {
                    // getVersions runs only while simversion is still "FS"; once a known name is
                    // stored, later connects keep the earlier result.
                    if (simversion == "FS")
                    {
                        getVersions();
                    }
                    
                    // MakeLog is called when temp\Log.txt is missing, before the lines below
                    // append to it.
                    if (!File.Exists("temp\\Log.txt"))
                    {
                        MakeLog();
                    }

                    string date = System.DateTime.Now.ToString("HH:mm:ss");

                    File.AppendAllText(("temp\\Log.txt"), date + " **************************" + Environment.NewLine);
                    File.AppendAllText(("temp\\Log.txt"), date + " FsQC Starting " + Environment.NewLine);
                    File.AppendAllText(("temp\\Log.txt"), date + " Connected to FSUIPC and " + simversion + Environment.NewLine);

                    // When the connect stopwatch has run, the time taken to reconnect is logged.
                    // Restart followed by Stop leaves it stopped at zero, so the line does not
                    // repeat on the next start unless the stopwatch is started again.
                    if (swConnectFail.ElapsedMilliseconds > 0)
                    {
                        File.AppendAllText(("temp\\Log.txt"), date + " (Re)Connected after: " + swConnectFail.ElapsedMilliseconds + " ms." + Environment.NewLine);
                        swConnectFail.Restart();
                        swConnectFail.Stop();
                    }

                    // SimConnect is opened only when simversion is FS2020 or P3D, and before the
                    // reading calls below.
                    if (simversion == "FS2020" | simversion == "P3D")
                    {
                        startSimconnect();
                    }
                    if (runwaysLoaded)
                    {
                        lblProgres.Text = "Connecting......";
                        lblProgres.ForeColor = Color.Blue;
                    }
                    callTime();
                    callPayLoad();
                    callweather();
                    callTraffic();
                   
                    memAirline = airlin.Value; memGeneral = genera.Value;

                    // Any exception from callDate is ignored so it cannot abort the start.
                    try
                    {
                        callDate();
                    }
                    catch { }

                    // Adjusts the menu and controls to the simulator. Any name other than FSX,
                    // P3D, ESP or FS2020 falls into the last branch, which hides the settings menu
                    // and disables the listed controls.
                    if (simversion == "FSX")
                    {
                        fSSettingsToolStripMenuItem.Text = "FSX";
                    }
                    else if (simversion == "P3D" | simversion == "ESP" | simversion=="FS2020")
                    {
                        fSSettingsToolStripMenuItem.Enabled = false;
                        fSSettingsToolStripMenuItem.Visible = false;
                    }
                    else //FS9
                    {
                        fSSettingsToolStripMenuItem.Enabled = false;
                        fSSettingsToolStripMenuItem.Visible = false;
                        fSSettingsToolStripMenuItem.Text = "FS9.CFG settings in FS2004 not supported";
                        button6.Enabled = false;
                        txtAirline.Enabled = false;
                        txtGeneral.Enabled = false;
                        label17.Enabled = false;
                        label15.Enabled = false;
                        label39.Enabled = false;
                        label34.Enabled = false;
                        label40.Enabled = false;
                        cbAutoTraffic.Enabled = false;
                        lblThermal.Visible = false;
                        lblCloudDensity.Visible = false;
                        lblCloudDetail.Visible = false;
                    }
                    if (simversion == "FS2020")
                    {
                        cbAutoTraffic.Visible = false;
                    }

                    callFuel();
                    // Flags for the flight checks start from the state at connect. Airborne with
                    // gear at 0 sets gearset, and flaps below 256 sets flapset with flapstakeoff
                    // -1. Autopilot or autothrottle at 1 sets apset or atset. On the ground none
                    // of them is changed here.
                    if (Ground.Value == 0 & Gear.Value == 0)
                    {
                        gearset = true;
                    }
                    if (Ground.Value == 0 & Flaps.Value / 256 < 1)
                    {
                        flapset = true;
                        flapstakeoff = -1;
                    }
                    if (Ground.Value == 0 & Ap.Value == 1)
                    {
                        apset = true;
                    }
                    if (Ground.Value == 0 & At.Value == 1)
                    {
                        atset = true;
                    }

                    Gforce.Value = 1;
                    // systemdate=1 from settings.ini runs the same handler as the set-date button.
                    if (systemDate == "1")
                    {
                        btnSetSystemDate_Click(this, new System.EventArgs());
                    }

                    txtResults2.Text = ("SD" + systemDate);
                    reload = 0;
                    // backgroundWorker2 starts only when runways are loaded and it is not already
                    // running, since RunWorkerAsync on a busy worker throws. lblProgres then shows
                    // the connected simulator.
                    if (!this.backgroundWorker2.IsBusy & runwaysLoaded)
                    {
                        this.backgroundWorker2.RunWorkerAsync();
                        lblProgres.ForeColor = Color.Black;
                        lblProgres.Text = ("Connected to " + simversion);
                    }
                }
                else
                {
                    settingsform = false;
                    Form2 form = new Form2();
                    form.TopMost = true;
                    form.ShowDialog();
                }
                // These run after either branch: the program counts as connected, the pause box is
                // reset to 100 and timer1 ticks every second.
                reload = 0;
                connectToFSUIPC = true;
                Form4.analyzer = true;
                txtPauseDest.Text = "100";
                this.timer1.Interval = 1000;
                this.timer1.Start();

                if (simversion=="FS2020"|simversion=="P3D")
                {
                    pbSimC.Visible = true;
                    lblSimC.Visible = true;
                }

                }
            catch (Exception exception1)
            {
                // If the log is missing it is created, with fsqcOnTime cleared first.
                if(!File.Exists("temp\\Log.txt"))
                { 
                    fsqcOnTime = false;
                    try
                    {
                        MakeLog();
                    }
                    catch { }
                }
                string date = System.DateTime.Now.ToString("HH:mm:ss");
                string exceptionText = "";
                lblProgres.ForeColor = Color.Red;
                lblProgres.Text = ("Not Connected to FS, trying to connect");

                string FsError = System.Convert.ToString(exception1);
                exceptionText = System.Convert.ToString(exception1);

                // Exceptions whose text contains "This BackgroundWorker" are neither logged nor
                // flagged in erroroccur; all others are written with their full text.
                if (!exceptionText.Contains("This BackgroundWorker"))
                {
                    File.AppendAllText(("temp\\Log.txt"), date + " FsQCStart Connecting fail " + Environment.NewLine);
                    File.AppendAllText(("temp\\Log.txt"), date + " " + FsError + Environment.NewLine);
                    erroroccur = true;
                }
            }
            try
            {
                string date = System.DateTime.Now.ToString("HH:mm:ss");
                // First-run setup runs when pathfsf9 is empty and the setup has not been shown in
                // this session. form1Show is set inside, so it runs once per session.
                if (pathfsf9 == "" & !form1Show)
                {
                    File.AppendAllText(("temp\\Log.txt"), date + " Setting up " + Environment.NewLine);

                    // pathfsexe, and for FS9 also pathfsfl, take the FSUIPC path offsets with
                    // their last character removed. Only the FS9 branch asks the user to locate
                    // the flight files.
                    if (simversion != "FS9")
                    {
                        pathfsf9 = ("FsQC");
                        pathfsexe = (Pathexe.Value.Remove((Pathexe.Value.Length - 1)));
                    }
                    else
                    {
                        pathfsf9 = ("Please Locate your Flight files");
                        try
                        {
                            pathfsfl = (Pathfs.Value.Remove((Pathfs.Value.Length - 1)));
                        }
                        catch
                        {
                           
                        }
                        pathfsexe = (Pathexe.Value.Remove((Pathexe.Value.Length - 1)));
                    }
                    form1Show = true;
                    date = System.DateTime.Now.ToString("HH:mm:ss");
                    // filen is runways.xml in the simulator folder; when it is missing,
                    // Form8.fsqcloaded is set at once.
                    string filen = (Pathexe.Value + "runways.xml");
                    if (!File.Exists(filen))
                    {
                        Form8.fsqcloaded = true;
                    }
                    File.AppendAllText(("temp\\Log.txt"), date + " Show dialog box thanks " + Environment.NewLine);
                    // This message box appears on every first-run setup, before the runways.xml
                    // check.
                    DialogResult = MessageBox.Show(new Form { TopMost = true },"Thank you for trying FsQC." + "\n" + "\n" + "If you have questions look at www.sim-helper.example/faq.php" + "\n" + "\n" + "Look in the menu 'Activation' for free activation.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                    string fileb = (Pathexe.Value + "f4.csv");

                    // Each table is copied into the working folder in its own try, so one failure
                    // does not stop the others. File.Copy without overwrite throws when the target
                    // exists, which logs a copy error. FS2020 takes f5x and f4x, the other names
                    // f5 and f4, and r5, g5 and t5 are copied for all.
                    if (File.Exists(filen))
                    {
                        // The copy log lines below share the time taken here; date is refreshed
                        // only after the last copy.
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        DialogResult = MessageBox.Show(new Form { TopMost = true }, "FsQC found your 'runways.xml' file." + "\nPlease restart FsQC." + "\n\nThis is only necessary for the first time you start FsQC", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        try
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy files " + filen + Environment.NewLine);
                            File.Copy((filen), ("runways.xml"));

                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error " + filen + Environment.NewLine);
                        }


                        try
                        {
                            if (simversion != "FS2020")
                            {
                                fileb = (Pathexe.Value + "f5.csv");
                                File.Copy((fileb), ("f5.csv"));
                                File.AppendAllText(("temp\\Log.txt"), date + " copy files " + fileb + Environment.NewLine);
                            }

                            else
                            {
                                fileb = (Pathexe.Value + "f5x.csv");
                                File.Copy((fileb), ("f5x.csv"));
                                File.AppendAllText(("temp\\Log.txt"), date + " copy files " + fileb + Environment.NewLine);
                            }
                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error " + fileb + Environment.NewLine);
                        }
                        try
                        {
                            if (simversion != "FS2020")
                            {
                                fileb = (Pathexe.Value + "f4.csv");
                                File.Copy((fileb), ("f4.csv"));
                                File.AppendAllText(("temp\\Log.txt"), date + " copy files " + fileb + Environment.NewLine);
                            }

                            else
                            {
                                fileb = (Pathexe.Value + "f4x.csv");
                                File.Copy((fileb), ("f4x.csv"));
                                File.AppendAllText(("temp\\Log.txt"), date + " copy files " + fileb + Environment.NewLine);
                            }
                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error " + fileb + Environment.NewLine);
                        }

                        try
                        {
                            File.Copy((Pathexe.Value + "r5.csv"), ("r5.csv"));
                            File.AppendAllText(("temp\\Log.txt"), date + " copy files " + Pathexe.Value + "r5.csv" + Environment.NewLine);
                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error r5.csv"  + Environment.NewLine);
                        }

                        try
                        {
                            File.Copy((Pathexe.Value + "g5.csv"), ("g5.csv"));
                            File.AppendAllText(("temp\\Log.txt"), date + " copy files " + Pathexe.Value + "g5.csv" + Environment.NewLine);
                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error g5.csv" + Environment.NewLine);
                        }

                        try
                        {
                            File.Copy((Pathexe.Value + "t5.csv"), ("t5.csv"));
                            File.AppendAllText(("temp\\Log.txt"), date + " copy files " + Pathexe.Value + "t5.csv" + Environment.NewLine);
                        }
                        catch
                        {
                            File.AppendAllText(("temp\\Log.txt"), date + " copy error t5.csv" + Environment.NewLine);
                        }
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Setting up1 finished " + Environment.NewLine);
                        form1Setting = true;

                    }


                    else if (!File.Exists(filen))
                    {
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Show dialog box can't find runways.xml " + filen + Environment.NewLine);
                        DialogResult = MessageBox.Show(new Form { TopMost = true },"FsQC couldn't find your 'runways.xml' file in the installation folder of " + simversion + "."+ "\nPlease put the 'runways.xml', 'f4.csv' , 'f4x.csv' , 'r5.csv' and the 'g5.csv' files in your " + simversion + " installation folder." + "\nPlease restart FsQC and try again.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        pathfsexe = "";
                    }
                    
                       
                    
                    // settings.ini is written only when runways.xml was found. It stores pathfsf9,
                    // so once FindSet reads it back the empty check above no longer holds.
                    if (File.Exists(filen))
                    {
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        saveSettingsfile();
                        File.AppendAllText(("temp\\Log.txt"), date + " Save settings " + filen + Environment.NewLine);
                    }
                    date = System.DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText(("temp\\Log.txt"), date + " Setting up3 finished " + filen + Environment.NewLine);


                }

                // Runs on every call, setup or not: stops timerProgres, reports progress 0 on
                // backgroundWorker1 and opens Form4 the first time permissiontostart allows it.
                this.timerProgres.Stop();
                this.backgroundWorker1.ReportProgress(0);
                if (!firstStart & permissiontostart)
                {
                    firstStart = true;
                    Form4 form = new Form4();
                    form.Show();
                }
            }
            catch (Exception exception1)
            {
                string date = System.DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText(("temp\\Log.txt"), date + " Error setting up: " + exception1 + Environment.NewLine);
            }
        }

        /// <summary>
        /// Tries to reopen SimConnect when second.Value differs from the value seen at the previous
        /// call. On success it also loads the current aircraft through callCurrentAircraft, which
        /// startSimconnect does not.
        /// </summary>
        public void reconnectSimconnect()
        {
            

        if ((secondMem != second.Value) )
            {
                // A new session is attempted only when none exists or simconnecterror marks the
                // last one as failed.
                if ((simconnect == null) | (simconnecterror == true))
                {

                    string date = System.DateTime.Now.ToString("HH:mm:ss");
                    try
                    {
                        // SimConnect posts its messages to this form with the id WM_USER_SIMCONNECT,
                        // the one the form's message handling reads.
                        simconnect = new Microsoft.FlightSimulator.SimConnect.SimConnect("Managed Data Request", this.Handle, WM_USER_SIMCONNECT, null, 0);
                        // A COMException from the constructor or from initDataRequest leads to the
                        // catch below, leaving the fields after it unset.
                        initDataRequest();

                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Simconnect connected in Mainform" + Environment.NewLine);

                        simconnected = true;
                        simconnecterror = false;
                        lblSimC.Text = "SimConnect";
                        pbSimC.Image = greenOn;
                        
                        callCurrentAircraft();

                    }
                    catch (COMException)
                    {
                        // swSimconnect starts timing the outage and pbSimC shows greenOff.
                        swSimconnect.Start();
                        simconnected = false;
                        pbSimC.Image = greenOff;

                    }

                }

            }
        else
            {
                // When second.Value has not changed, no attempt is made; the link is marked not
                // connected and swSimconnect is started.
                swSimconnect.Start();
                simconnected = false;
                pbSimC.Image = greenOn;
            }
        // secondMem is updated on each call, so the comparison always uses the previous call's
        // value.
        secondMem = second.Value;
        
        }

        /// <summary>
        /// Opens the SimConnect session at start when none exists or the last one failed. Both
        /// branches set the same fields and pbSimC and lblSimC state. The remote branch logs the
        /// attempt first, and only a failure in the local branch starts swSimconnect.
        /// </summary>
        public void startSimconnect()
        {
            string date = System.DateTime.Now.ToString("HH:mm:ss");
            if ((simconnect == null) | (simconnecterror == true))
            {

                if (remote)
                {
                    
                    File.AppendAllText(("temp\\Log.txt"), date + " Try to connect Simconnect " + Environment.NewLine);
                    try
                    {
                        simconnect = new Microsoft.FlightSimulator.SimConnect.SimConnect("Managed Data Request", this.Handle, WM_USER_SIMCONNECT, null, 0);
                       
                        initDataRequest();
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Simconnect connected in Mainform" + Environment.NewLine);
                        simconnected = true;
                        simconnecterror = false;
                        lblSimC.Text = "SimConnect";
                        pbSimC.Image = greenOn;
                       
                    }
                    catch (COMException)
                    {
                        if (!remote)
                        {
                            swSimconnect.Start();
                        }
                        simconnected = false;
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Simconnect NOT connected in Mainform" + Environment.NewLine);
                        pbSimC.Image = greenOff;
                        lblSimC.Text = "SimConnect Not connected";
                    }

                }
                else
                {
                    try
                    {
                        simconnect = new Microsoft.FlightSimulator.SimConnect.SimConnect("Managed Data Request", this.Handle, WM_USER_SIMCONNECT, null, 0);
                        initDataRequest();
                        // This log line uses the time captured on entry.
                        File.AppendAllText(("temp\\Log.txt"), date + " Simconnect connected in Mainform" + Environment.NewLine);
                        simconnected = true;
                        simconnecterror = false;
                        lblSimC.Text = "SimConnect";
                        pbSimC.Image = greenOn;
                        
                    }
                    catch (COMException)
                    { 
                        simconnected = false;
                        date = System.DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText(("temp\\Log.txt"), date + " Simconnect NOT connected in Mainform" + Environment.NewLine);
                        pbSimC.Image = greenOff;
                        lblSimC.Text = "SimConnect Not connected";
                        swSimconnect.Start();
                    }

                }

            }
        }

        /// <summary>
        /// Overwrites settings.ini with weight=1, thousend=1 and systemdate=0 whatever the current
        /// settings are, plus the current pathfsf9. fsxcfg, fsexe, email and code are written
        /// empty.
        /// </summary>
        public void saveSettingsfile()
        {

            using (StreamWriter writer = new StreamWriter("settings.ini"))
            {
                var weightSetting = 1;
                var thousandSeparatorSetting = 1;
                var systemDateSetting = 0;
                
                writer.WriteLine("weight=" + weightSetting);
                writer.WriteLine("thousend=" + thousandSeparatorSetting);
                writer.WriteLine("systemdate=" + systemDateSetting);
                writer.WriteLine("fsfl=" + pathfsf9);
                writer.WriteLine("fsxcfg=");
                writer.WriteLine("fsexe=");
                
                writer.WriteLine("email=");
                writer.WriteLine("code=");
            }


           
            
        }

        /// <summary>
        /// Reads settings.ini in the form saveSettingsfile writes (key=value lines). weight=1 shows
        /// the payload in kilograms (0 in pounds), thousend=1 groups thousands, systemdate=1 sets the
        /// sim to the system date at connect, fsfl= is the flight files folder (its absence means
        /// a first start). email= and code= are not read here.
        /// </summary>
        public void FindSet(string iniFile)
        {
            if (!File.Exists(iniFile))
            {
                return;
            }
            // Each line is split at its first '=', with key and value trimmed. Lines without '='
            // are skipped and unknown keys ignored, and for a repeated key the last line wins. A
            // missing file returns with every field left as it was.
            foreach (string line in File.ReadAllLines(iniFile))
            {
                int pos = line.IndexOf('=');
                if (pos < 0)
                {
                    continue;
                }
                string value = line.Substring(pos + 1).Trim();
                switch (line.Substring(0, pos).Trim())
                {
                    case "weight": weight = value; break;
                    case "thousend": thousend = value; break;
                    case "systemdate": systemDate = value; break;
                    // fsfl sets both fsfl and pathfsf9, and StartFsQC skips first-run setup when
                    // pathfsf9 is not empty.
                    case "fsfl": fsfl = pathfsf9 = value; break;
                    case "fsxcfg": fsxcfg = value; break;
                    case "fsexe": fsexe = value; break;
                }
            }
        }

        /// <summary>
        /// Opens the link to the simulator afresh. When it cannot be opened, timerFSUIPC keeps
        /// trying every 2.5 s and starts the program once it succeeds.
        /// </summary>
        private void openFSUIPC()
        {
            try
            {
                // Close comes first so Open starts from a closed link, also when a previous
                // connection is still open.
                FSUIPCConnection.Close();
                FSUIPCConnection.Open();
                connectionFSUIPC = true;
            }
            catch
            {
                connectionFSUIPC = false;
                timerFSUIPC.Interval = 2500;
                timerFSUIPC.Start();
            }
        }

        private bool CheckConnect()
        {
            // Reports only whether any network interface is up, not whether a given host can be
            // reached.
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        private string GetOSVersion()
        {
            string name = "";
            // Reads the Caption of Win32_OperatingSystem through WMI. With several results the
            // last one wins, and with none the result is an empty string.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
            {
                foreach (ManagementBaseObject os in searcher.Get())
                {
                    name = Convert.ToString(os["Caption"]);
                }
            }
            return name;
        }

        private bool IsWindows11()
        {
            // True for build 22000 and later on the NT platform.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Build >= 22000;
        }

        /// <summary>
        /// The user's own locale, taken when the class loads, before start-up switches the thread
        /// to en-GB. It stands in for kernel32's GetUserDefaultLCID, which Mono does not have.
        /// </summary>
        static readonly int userDefaultLCID = CultureInfo.CurrentCulture.LCID;

        /// <summary>
        /// Returns the cached userDefaultLCID without querying the system.
        /// </summary>
        static int GetUserDefaultLCID()
        {
            return userDefaultLCID;
        }

        /// <summary>
        /// Warns once when the display is scaled above or below 100 % (96 dpi), the size the
        /// windows are laid out for.
        /// </summary>
        private void checkSystemDPI()
        {
            float dpi;
            // The Graphics is created for this form only to read the horizontal dpi and is
            // disposed at once.
            using (Graphics graphics = CreateGraphics())
            {
                dpi = graphics.DpiX;
            }
            if (dpi != 96 && dpiMessage)
            {
                dpiMessage = false;
                // The scale is a percentage of 96 dpi: 120 dpi gives 125% and 144 dpi gives 150%.
                string scale = Math.Round(dpi / 96 * 100).ToString() + "%";
                string date = System.DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText(("temp\\Log.txt"), date + " Display scaling " + scale + Environment.NewLine);
                MessageBox.Show(new Form { TopMost = true }, "Your display scaling is " + scale + ".\nThe windows are made for 100%, some text may not fit.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Minimize_Form4()
        {
        }

        /// <summary>
        /// Enables the engine boxes txtE1 to txtE4 and buttons button21 to button24 up to the
        /// engine count in NumEng, disables the rest and clears failOccur. A count outside 1 to 4
        /// changes nothing, failOccur included.
        /// </summary>
        public void numEngines()
        {
            if (NumEng.Value == 1)
            {
                this.txtE1.Enabled = true;
                this.txtE2.Enabled = false;
                this.txtE3.Enabled = false;
                this.txtE4.Enabled = false;
                this.button21.Enabled = true;
                this.button22.Enabled = false;
                this.button23.Enabled = false;
                this.button24.Enabled = false;
                failOccur = false;
            }
            if (NumEng.Value == 2)
            {
                this.txtE1.Enabled = true;
                this.txtE2.Enabled = true;
                this.txtE3.Enabled = false;
                this.txtE4.Enabled = false;
                this.button21.Enabled = true;
                this.button22.Enabled = true;
                this.button23.Enabled = false;
                this.button24.Enabled = false;
                failOccur = false;
            }
            if (NumEng.Value == 3)
            {
                this.txtE1.Enabled = true;
                this.txtE2.Enabled = true;
                this.txtE3.Enabled = true;
                this.txtE4.Enabled = false;
                this.button21.Enabled = true;
                this.button22.Enabled = true;
                this.button23.Enabled = true;
                this.button24.Enabled = false;
                failOccur = false;
            }
            if (NumEng.Value == 4)
            {
                this.txtE1.Enabled = true;
                this.txtE2.Enabled = true;
                this.txtE3.Enabled = true;
                this.txtE4.Enabled = true;
                this.button21.Enabled = true;
                this.button22.Enabled = true;
                this.button23.Enabled = true;
                this.button24.Enabled = true;
                failOccur = false;
            }
            
        }


        
    }
}
