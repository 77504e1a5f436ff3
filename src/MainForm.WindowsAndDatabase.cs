/*
 * Links the main form to the flight simulator through SimConnect, looks up airport names in a
 * SQLite database, and handles clicks that open other windows. initDataRequest builds the Struct1
 * read layout on the simconnect field and hooks its handlers. simconnect_OnRecvSimobjectDataBytype
 * then unpacks each Struct1 into form fields, sets the taxi ribbon button text and fills sixteen
 * station labels before calling callPayLoadTIMER. button1_Click_1 opens a second session,
 * w_simconnect, only to write the ribbon variable through Struct2. findAirportNames fills
 * countName and countCity by index from countIcao, so the three arrays are treated as parallel.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.FlightSimulator.SimConnect;

namespace FsQC
{
    public partial class MainForm : Form
    {
        #region Simconnect.Net

        /// <summary>
        /// Each click creates a new SimConnect session in w_simconnect, defines Struct2 on it and
        /// writes the ribbon flag to the user aircraft. The value comes from the button text: "Set
        /// Taxi Ribbons On" writes 1, and any other text writes 0 and resets the text. The receive
        /// handler sets that text from the ribbon value it reads back, so the text names the action
        /// the next click takes. Any failure, such as no running simulator, is swallowed and the
        /// click has no effect.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            {
                try
                {
                    // The window handle and WM_USER_SIMCONNECT tell SimConnect which window and
                    // message number to use when it posts notifications for this session.
                    w_simconnect = new SimConnect("SetData", this.Handle, WM_USER_SIMCONNECT, null, 0);
                    // The variable is read as FLOAT64 in "bool" units, so Struct2's single double
                    // carries 1 for on and 0 for off.
                    w_simconnect.AddToDataDefinition(DEFINITIONS.Struct2, "FLY ASSISTANT RIBBONS ACTIVE", "bool", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                    // The registration must come after the definition so that SetDataOnSimObject
                    // can marshal Struct2 into the defined layout.
                    w_simconnect.RegisterDataDefineStruct<Struct2>(DEFINITIONS.Struct2);
                    Struct2 value;

                    if (btnTaxRib.Text == "Set Taxi Ribbons On")
                    {
                        value = new Struct2();
                        value.ribbon = 1;
                        // SIMCONNECT_OBJECT_ID_USER targets the user's own aircraft rather than
                        // another sim object.
                        w_simconnect.SetDataOnSimObject(DEFINITIONS.Struct2, SimConnect.SIMCONNECT_OBJECT_ID_USER, 0, value);
                    }
                    else
                    {
                        value = new Struct2();
                        value.ribbon = 0;
                        w_simconnect.SetDataOnSimObject(DEFINITIONS.Struct2, SimConnect.SIMCONNECT_OBJECT_ID_USER, 0, value);
                        btnTaxRib.Text = "Set Taxi Ribbons On";
                    }
                }
                catch
                {

                }
            }
        }




        #endregion


        #region Form Menu Panel Controls
        private void strechBook(object sender, EventArgs e)
        {
        }
        private void strechAirport(object sender, EventArgs e)
        {
        }
        private void normalBook(object sender, EventArgs e)
        {
        }
        private void normalAirport(object sender, EventArgs e)
        {
        }
        //open the Airport Page
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // The static Form7.formOpen flag stops a second airport window from opening; if one is
            // already open, the click does nothing, unlike the logbook button.
            if (!Form7.formOpen)
            {
                Buttonlog("airport");
                Visits.FormVisits = false;
                Form7 Airports = new Form7();
                Airports.Show();
            }
        }

        #endregion

        #region Payload Data

        private void lblStation7_Click(object sender, EventArgs e)
        {

        }


        #endregion

        #region Button Presses
        private void btnAnlysis_Click(object sender, EventArgs e)
        {
            // Logs the press and sets restore4; this handler opens no window itself.
            Buttonlog("flightanalysis");
            restore4 = true;
        }

        private void btnFlightChart_Click(object sender, EventArgs e)
        {
            FlightChart.formTop = true;
        }

        private void btnLandingShots_Click(object sender, EventArgs e)
        {
            FormScreenShot LSForm = new FormScreenShot();
            // ShowDialog is modal, so the main form waits until this new screenshot window is
            // closed.
            LSForm.ShowDialog();

        }

        private void btnLogbook_Click_1(object sender, EventArgs e)
        {
            Buttonlog("logbook");

            // If a logbook is already open, Form6.formTop is set instead of creating another
            // instance.
            if (!Form6.formOpen)
            {
                Form6 logbook = new Form6();
                logbook.Show();
            }
            else
            {
                Form6.formTop = true;

            }
        }
        #endregion

        #region Database Function
        /// <summary>
        /// Looks up every airport on one open connection. An ident with no row makes Read
        /// return false, so GetValue throws and is swallowed. The name and city at that index then
        /// stay as they were.
        /// </summary>
        public void findAirportNames()
        {
            // All lookups share the one connection opened below, and i indexes countIcao,
            // countName and countCity together.
            int i = 0;
            var cnn = new SQLiteConnection();
            cnn.ConnectionString = connectionstring;
            cnn.Open();
            while (i < countIcao.Length)
            {
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand("SELECT name, city, country From airport WHERE ident = @ident", cnn);
                    // The ident is bound as a parameter rather than joined into the SQL, and a
                    // null entry is sent as an empty string.
                    cmd.Parameters.AddWithValue("@ident", countIcao[i] ?? "");
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    reader.Read();

                    // A DBNull column converts to an empty string. If countName or countCity is
                    // shorter than countIcao, the index error is swallowed like a missing row.
                    countName[i] = Convert.ToString(reader.GetValue(reader.GetOrdinal("name")));
                    countCity[i] = Convert.ToString(reader.GetValue(reader.GetOrdinal("city")));
                }
                catch
                {

                }
                // The increment sits outside the try, so a failed lookup still moves on to the
                // next ident instead of looping forever.
                i++;

            }


        }

        #endregion



        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the statistics window is already open, the existing instance is found in
            // Application.OpenForms, activated and restored from minimized instead of being opened
            // again.
            if (!Visits.formOpen)
            {
                Visits visits = new Visits();
                visits.Show();
            }
            else
            {
                Visits openForm = Application.OpenForms.OfType<Visits>().FirstOrDefault();
                openForm.Activate();
                if (openForm.WindowState == FormWindowState.Minimized)
                {
                    openForm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 0x0402 is WM_USER (0x0400) plus 2, a private window message number passed to SimConnect
        /// for its notifications.
        /// </summary>
        const int WM_USER_SIMCONNECT = 0x0402;
        /// <summary>
        /// The enum values act as SimConnect definition IDs: Struct1 (0) is the read layout built
        /// in initDataRequest, and Struct2 (1) is the one-value ribbon layout written by
        /// button1_Click_1.
        /// </summary>
        enum DEFINITIONS
        {
            Struct1,
            Struct2
        }
        /// <summary>
        /// Hooks the open, quit and exception handlers and builds definition Struct1. The order of
        /// the AddToDataDefinition calls must match the field order of Struct1: title, stat1 to
        /// stat16, weight1, onrw, gforce, ribbon, camera. Adding a variable means adding a field at
        /// the same position. This method sends no data request itself.
        /// </summary>
        private void initDataRequest()
        {
            try
            {
                simconnect.OnRecvOpen += new SimConnect.RecvOpenEventHandler(simconnect_OnRecvOpen);
                simconnect.OnRecvQuit += new SimConnect.RecvQuitEventHandler(simconnect_OnRecvQuit);
                simconnect.OnRecvException += new SimConnect.RecvExceptionEventHandler(simconnect_OnRecvException);
                // listen to connect and quit msgs

                // define data structure
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "Title", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);

                // Station name indexes 1 to 16 fill stat1 to stat16 in turn, each as a
                // 256-character string.
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:1", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:2", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:3", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:4", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:5", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:6", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:7", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:8", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:9", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:10", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:11", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:12", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:13", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:14", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:15", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION NAME:16", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);



                // Only station 1's weight is defined, read in pounds into weight1.
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "PAYLOAD STATION WEIGHT:1", "Pounds", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);

                // This bool is read as FLOAT64, so onrw holds 1 or 0 and is later compared with ==
                // 1.
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "On any runway", "bool", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "G Force", "GForce", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "FLY ASSISTANT RIBBONS ACTIVE", "bool", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.Struct1, "CAMERA STATE", "Enum", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);



                // Registration comes after every field is added, so Struct1 is marshalled against
                // the complete layout.
                simconnect.RegisterDataDefineStruct<Struct1>(DEFINITIONS.Struct1);

                // catch a simobject data request
                simconnect.OnRecvSimobjectDataBytype += new SimConnect.RecvSimobjectDataBytypeEventHandler(simconnect_OnRecvSimobjectDataBytype);
            }
            catch
            {
                // Any setup failure writes only " Error" and a newline. The relative temp\Log.txt
                // path resolves against the process's working directory.
                string temp2 = $" Error {Environment.NewLine}"; //writes information to the temp\log.txt file
                System.IO.File.AppendAllText(@"temp\Log.txt", temp2);
            }

        }

        private void setButtons(bool bConnect, bool bDisconnect)
        {
        }

        /// <summary>
        /// Any SimConnect exception message is logged with the time of day and ends the session
        /// through closeConnection. The exception details in data are not written.
        /// </summary>
        void simconnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            string temp2 = $"{time} Simconnect Error in Mainform on recieve  {Environment.NewLine}"; //writes information to the temp\log.txt file
            System.IO.File.AppendAllText(@"temp\Log.txt", temp2);
            closeConnection();
        }

        /// <summary>
        /// Writes a timestamped line to temp\Log.txt when SimConnect confirms the session is open.
        /// </summary>
        void simconnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            string temp2 = $"{time} Simconnect recieved data in Mainform {Environment.NewLine}"; //writes information to the temp\log.txt file
            System.IO.File.AppendAllText(@"temp\Log.txt", temp2);
        }

        void simconnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            // When the simulator quits, the session is closed through the same closeConnection
            // path as an exception.
            closeConnection();
        }

        void w_simconnect_OnRecvSimobjectDataBytype(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {

            if (data.dwRequestID == (uint)0)
            {
                Struct2 result2 = (Struct2)data.dwData[0];
            }
        }
        /// <summary>
        /// Cuts a name before its first "(" and also drops the character just before it. For "Front
        /// Seat (Left)", pos is 11 and Substring(0, 10) gives "Front Seat". A "(" at index 0 makes
        /// the length -1, which throws and gives "NA". Null input also throws and gives "NA". An
        /// empty result, such as from "X(", becomes "NA" as well.
        /// </summary>
        public string cutstring(string input)
        {
            try
            {
                int pos = input.IndexOf("(");
                if (pos >= 0) { input = input.Substring(0, pos - 1); }
            }
            catch { input = "NA";  }
            if(input == "")
            {
                input = "NA";
            }
            return input;
        }
        /// <summary>
        /// Handles only request ID 0 and reads its first element as Struct1, the layout built in
        /// initDataRequest. It writes form fields and control text directly.
        /// </summary>
        void simconnect_OnRecvSimobjectDataBytype(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
        {
            if (data.dwRequestID == 0)
            {
                Struct1 current = (Struct1)data.dwData[0];
                // Every label built in the second branch ends with this " :" suffix.
                string close =" :";

                nameAircraft = current.title.ToString();
                gForce = current.gforce;
                ribbonOn = current.ribbon;

                // A ribbon value of 1 makes the button offer "Off"; any other value offers "On".
                // This matches what button1_Click_1 writes for each text.
                if(ribbonOn == 1)
                {
                    btnTaxRib.Text = "Set Taxi Ribbons Off";
                }
                else
                {
                    btnTaxRib.Text = "Set Taxi Ribbons On";
                }

                if (current.onrw == 1) { onRw = true; } else { onRw = false; }
                // Raw station names cut by cutstring are used when the title contains "FlyByWire"
                // or station 1's name lacks "PILOT". Otherwise every name is treated as having a
                // 16-character prefix that is removed. The single | means both sides are always
                // evaluated.
                if (nameAircraft.Contains("FlyByWire") | !current.stat1.ToString().Contains("PILOT"))
                {
                    lblStation1.Text = cutstring(current.stat1.ToString());
                    lblStation2.Text = cutstring(current.stat2.ToString());
                    lblStation3.Text = cutstring(current.stat3.ToString());
                    lblStation4.Text = cutstring(current.stat4.ToString());
                    lblStation5.Text = cutstring(current.stat5.ToString());
                    lblStation6.Text = cutstring(current.stat6.ToString());
                    lblStation7.Text = cutstring(current.stat7.ToString());
                    lblStation8.Text = cutstring(current.stat8.ToString());
                    lblStation9.Text = cutstring(current.stat9.ToString());
                    lblStation10.Text = cutstring(current.stat10.ToString());
                    lblStation11.Text = cutstring(current.stat11.ToString());
                    lblStation12.Text = cutstring(current.stat12.ToString());
                    lblStation13.Text = cutstring(current.stat13.ToString());
                    lblStation14.Text = cutstring(current.stat14.ToString());
                    lblStation15.Text = cutstring(current.stat15.ToString());
                    lblStation16.Text = cutstring(current.stat16.ToString());
                }
                else
                { 
                    try { 
                        // Station 1 is always shown as "Pilot :" when its name has at least 16
                        // characters; shorter names make Remove throw and show "NA".
                        string abc = current.stat1.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation1.Text = "Pilot" + close;
                    } catch { lblStation1.Text = "NA" ; }
                    try
                    {
                        // Example: a 16-character prefix followed by "FRONT_PASSENGER" becomes
                        // "front passenger", then "Front Passenger :". Any name shorter than 16
                        // characters makes Remove throw, and the label shows "NA".
                        string abc = current.stat2.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation2.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                        // ToTitleCase leaves "pilot" lowercase only inside a word. For example,
                        // "COPILOT" becomes "Copilot :", which matches and is replaced with
                        // "Co-Pilot :". The check is case-sensitive, so "Co Pilot :" would not
                        // match.
                        if (lblStation2.Text.Contains("pilot"))
                        {
                            lblStation2.Text = "Co-Pilot" + close;
                        }
                    }
                    catch { lblStation2.Text = "NA"; }
                    try
                    {
                        string abc = current.stat3.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation3.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation3.Text = "NA"; }
                    try
                    {
                        string abc = current.stat4.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation4.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation4.Text = "NA"; }
                    try
                    {
                        string abc = current.stat5.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation5.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation5.Text = "NA"; }
                    try
                    {
                        string abc = current.stat6.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation6.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation6.Text = "NA"; }
                    try
                    {
                        string abc = current.stat7.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation7.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation7.Text = "NA"; }
                    try
                    {
                        string abc = current.stat8.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation8.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation8.Text = "NA"; }
                    try
                    {
                        string abc = current.stat9.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation9.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation9.Text = "NA"; }
                    try
                    {
                        string abc = current.stat10.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation10.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation10.Text = "NA"; }
                    try
                    {
                        string abc = current.stat11.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation11.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation11.Text = "NA"; }
                    try
                    {
                        string abc = current.stat12.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation12.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation12.Text = "NA"; }
                    try
                    {
                        string abc = current.stat13.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation13.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation13.Text = "NA"; }
                    try
                    {
                        string abc = current.stat14.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation14.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation14.Text = "NA"; }
                    try
                    {
                        string abc = current.stat15.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation15.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation15.Text = "NA"; }
                    try
                    {
                        string abc = current.stat16.ToString().Remove(0, 16); abc = abc.Replace("_", " "); lblStation16.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(abc.ToLower()) + close;
                    }
                    catch { lblStation16.Text = "NA"; }
                }


                // Called only after a request-0 packet has updated the fields and labels above.
                callPayLoadTIMER();

            }
            else
            {

            }
        }
        #region Struct are used to pass information between methods

        /// <summary>
        /// Sequential Ansi layout mirrors the Struct1 definition: 17 ByValTStr strings of 256 bytes
        /// each, then five doubles. That makes 17 × 256 + 5 × 8 = 4392 bytes. The fields must stay
        /// in the same order as the AddToDataDefinition calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct Struct1
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string title;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat5;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat6;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat7;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat8;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat9;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat10;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat11;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat12;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat13;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat14;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat15;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string stat16;

            /// <summary>
            /// These five doubles match the FLOAT64 entries in definition order: station 1 weight
            /// in pounds, on-runway flag, G force, ribbon flag and camera state.
            /// </summary>
            public double weight1;
            public double onrw;
            public double gforce;
            public double ribbon;
            public double camera;
        };

        /// <summary>
        /// Holds the one FLOAT64 value of definition Struct2; button1_Click_1 sets it to 1 or 0
        /// before writing it to the user aircraft.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct Struct2
        {
            public double ribbon;
        };
        #endregion
    }
}
