/*
 * Holds the shared state and helper types for the Form4 partial class. Its public static fields
 * keep flight, navigation, gate and per-sample analysis data for the life of the process, so any
 * code can read or write them no matter which window opened them. The Web helper builds a
 * form-encoded POST. The sendfile method uses it to upload a base64-encoded file to Web.Server and
 * to append the outcome to a log. The private HardwareInfo class reads a network adapter's
 * hardware address over WMI. The SimConnect enums and the packed struct describe the identifiers
 * and the record layout exchanged with the simulator.
 */
#define CODE_ANALYSIS

using System;
using System.Windows.Forms;
using System.Management;
using Microsoft.FlightSimulator.SimConnect;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace FsQC
{
	#pragma warning disable 1591
    public partial class Form4 : Form
    {
        /// <summary>
        /// Being static, these values are not reset when a new Form4 is created; they keep whatever
        /// the last writer stored until the process ends.
        /// </summary>
        public static string fuel = "", raaas = "", taxi = "";
		public static string gateRaas = "", taxiApp = "";
		public static bool autoplan, vTakeoff, vTakeoffEnd;
		public static int vertical;

		public static bool takeOffActive;
        public static bool findgate;
        public static int counterOnRunway = -20, counterOffRunway = -20;
		public static bool onrw, offrw;
        public static int counterLights ;
        public static bool lights;
        public static string nameMarker = "";
        public static int counterMarker = -10;
        public static int counterAtc = -10;
		public static string NameWayPoint = "", wayPointInfo = "", DistanceWayPoint = "", memWayPoint = "", TypeWayPoint = "";
        public static bool wayPointFPActive, wayPointGPSActive, lastWayPoint;
        public static double disWayPoint, dis2WayPoint;
		public static bool distanceDelivered, drawWayPoint, drawDis, drawDis2, draw2time, halfd, halfd2;
		public static int counterWayPointPlace, counterWayDisPointPlace, counterWayPointPlace2time;
		public static double gforceF , dev1, deviation;
        public static string macadress = "111";
        public static string filenameFC = "";
        public static bool gearFixed = false;

        public static double distDev = 0.0;
        public static double tdElev = 0.0;
        public static long latParkingspot = 0, lonParkingspot = 0;
        public static int altParkingspot = 0, altLowParkingspot = 0, pitParkingspot;
        public static uint hdgParkingspot = 0;

        public static string  totalDur = "";

        public static bool teleportVisible = false;
        public static bool teleportDescent = false;
        public static string failminut = "";
        public static bool breakParking = false;
        public static bool landingrollSet = false;
        public static bool verticalLineSet = false;
        public static bool ilschartstart = false;
        public static bool endflightchart = false;
        public static bool flightchartfinished = false;
        public static int varmem;
        public static bool touchAndGo;
        public static bool missedApproach;

        public static string datatest = "";
        public static bool analyzerFinished, analyzerPaus, analyzerStop, analyzerError;
        public static double fuelConstante = 25000;
        public static bool program_access;
        public static bool access4, DataBase;
        public static bool form4open, checkaccess;
		public static string email = "1", taxiout="";
		public static double distnav2 = 0;
        public static bool nearest;
        public static string atcrapport = "";
        public static bool analyzer;
        public static int heading = 0;
        public static double mheading = 0;
        public static bool gearSet;
        public static bool AtOn, ApOn;
        public static bool departed;
        public static int crsAlt = 0;
        public static double dist = 0;
        public static int fuelstart, fuelstartLBS;
        public static string taxiinlocal = "";
        public static bool GpsLogging = true;
        public static bool gpsTrack1 = false;
        public static bool gpsTrack3 = true;
        public static bool screenshot;
        public static bool fsqcMessage;
        public static bool endParking;
        public static string icaoDes = "";
        public static string icaoDep = "";
        public static double distnav = 0;
        public static double distnav3 = 0;
        public static double lon = 0;
        public static double lat = 0;
        public static bool diststart = false;
        public static double rotglide = 0;
        public static double distnavlat;
        public static double distnavlon;
        public static int distnm0;
        public static double distnavpoint = 10;
        public static bool showIAS = true;
        public static bool showGSP = true;
        public static bool showVSP = true;
        public static bool showPIT = true;
        public static bool extData;
		public static bool tdown;
		public static bool f5000, f2500, f1500, f1000, f500;

        /// <summary>
        /// These seven arrays share a length of 10, so one index can address the distance,
        /// position, name, number, type and index text of the same gate together.
        /// </summary>
        public static double[] GateDistance = new double[10];
        public static double[] GateLat = new double[10];
        public static double[] GateLon = new double[10];
        public static string[] GateName = new string[10];
        public static string[] GateNumber = new string[10];
        public static string[] GateType = new string[10];
        public static string[] IndexGate = new string[10];

        public static string[] approachtype = new string[12];
        public static double runWayWidth = 201;

        //FlightAnalysis
        public static double[] FUELFLOW = new double[72000];
        public static double[] FUEL = new double[72000];
        public static double[] LON = new double[72000];
        public static double[] LAT = new double[72000];
        public static double[] PITCHcsv = new double[72000];
        public static int[] IAS = new int[72000];
        public static int[] GSP = new int[72000];
        public static int[] ELEV = new int[72000];
        public static int[] ELEVTRIM = new int[72000];
        public static int[] AILERON = new int[72000];
        public static int[] THRUST = new int[72000];
        public static int[] VSP = new int[72000];
        public static int[] PITCH = new int[72000];
        public static double[] DIST = new double[72000];
        public static int[] ALT = new int[72000];
        public static double[] GALT = new double[72000];
        public static int[] GALTcsv = new int[72000];
        public static int[] FLAP = new int[72000];
        public static int[] SPOIL = new int[72000];
        public static bool[] AP = new bool[72000];
        public static bool[] AS = new bool[72000];
        public static bool[] GEAR = new bool[72000];
        public static double[] AOA = new double[72000];
        public static double[] AOAcsv = new double[72000];
        public static double[] GFORCE = new double[72000];
        public static double[] BANK = new double[72000];
        public static double[] BANKcsv = new double[72000];
        public static int[] RUD = new int[72000];
        public static int[] QNH = new int[72000];
        public static int[] QNHP = new int[72000];
        public static bool[] TDown = new bool[72000];
        public static int[] GROUND = new int[72000];
        public static int[] WIND = new int[72000];
        public static int[] WINDDIR = new int[72000];
        public static int[] WINDDIRcsv = new int[72000];
        public static int[] HDGTrue = new int[72000];
        public static int[] HDG = new int[72000];
        public static int[] CRS = new int[72000];
        public static int tdInfo = 0;
        public static int[] ONG = new int[72000];
        public static bool[] OSP = new bool[72000];
        public static int[] STA = new int[72000];
        public static bool[] STAcsv = new bool[72000];
        public static bool[] SPA = new bool[72000];
        public static bool[] LND = new bool[72000];
        public static bool[] STR = new bool[72000];
        public static double[] VIS = new double[72000];
        public static int[] TMP = new int[72000];
        public static int[] SUR = new int[72000];
        public static bool[] BRAKES = new bool[72000];
        public static bool[] Feet5000 = new bool[72000];
        public static bool[] Feet2500 = new bool[72000];
        public static bool[] Feet1500 = new bool[72000];
        public static bool[] Feet1000 = new bool[72000];
        public static bool[] Feet500 = new bool[72000];
        /// <summary>
        /// Unlike the numeric arrays, these string arrays start with every slot null rather than
        /// empty.
        /// </summary>
        public static string[] zulu = new string[72000];
        public static string[] local = new string[72000];
        public static int[] PRRATE = new int[72000];
        public static int[] PRECIP = new int[72000];
        public static int counterFlightChart = 0;

        public static int counterPlay = 0;
        public static int counterStartPlay = 0;
        public static int frameTakeoff;
        public static int frameTouchdown;
        public static double navlat1 = 0;
        public static double navlon1 = 0;
        public static int treshold;

        public static string alternateIcao = "";
        public static double alternateElev = 0;
        public static double alternateDist = 0;

        /// <summary>
        /// The SuppressMessage attributes on this class are only compiled in because CODE_ANALYSIS
        /// is defined at the top, since SuppressMessageAttribute is conditional on that symbol.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1305:Microsoft.Globalization")]
        private class Library
        {
            [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "fileIdentifier"),
            SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "isChecked")]
            static void FileNode(string name, bool isChecked)
            {
                string author = name;
                string inventor = name;
                string fileIdentifier = String.Empty;
            }
        }

        /// <summary>
        /// Wraps the HTTP plumbing behind one call that returns the response body as a string;
        /// sendfile relies on an empty result meaning failure.
        /// </summary>
        internal class Web
        {
            // The maker's server; UPDATE_SERVER points it at another one (the stand-in in stubs/).
            public static string Server => Environment.GetEnvironmentVariable("UPDATE_SERVER") ?? "https://updates.example/";

            /// <summary>
            /// Takes alternating name and value arguments, joins them as name=value pairs separated
            /// by '&amp;', and posts them as application/x-www-form-urlencoded. Values are not
            /// encoded here, so callers must URL-encode them first, as sendfile does.
            /// </summary>
            public static string GetPost(string Url, params string[] postdata)
            {
                string strResult = string.Empty;
                string strPostData = string.Empty;
                System.Text.ASCIIEncoding encode = new System.Text.ASCIIEncoding();
                // An odd count would leave a name without a value; the user sees a stop message
                // box and the caller gets an empty string, which it cannot tell apart from a
                // network failure.
                if (postdata.Length % 2 != 0)
                {
                    MessageBox.Show("Parameters must be even , \"user\" , \"value\" , ... etc",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return string.Empty;
                }
                else
                {
                    // Each pair is prefixed with '&', and the Remove below drops only the first
                    // one. For example, ("a","1","b","2") gives "&a=1&b=2", which becomes
                    // "a=1&b=2".
                    for (int i = 0; i < postdata.Length; i += 2) strPostData += string.Format("&{0}={1}", postdata[i], postdata[i + 1]);
                    strPostData = strPostData.Remove(0, 1);

                    // ASCIIEncoding turns any character above 127 into '?', so non-ASCII values
                    // survive only if they were percent-encoded beforehand.
                    byte[] data = encode.GetBytes(strPostData);
                    try
                    {
                        System.Net.WebRequest req = System.Net.WebRequest.Create(Url);
                        req.Method = "POST";
                        req.ContentType = "application/x-www-form-urlencoded";
                        // ContentLength must equal the byte count written to the request stream,
                        // so it is taken from the encoded array rather than from the string
                        // length.
                        req.ContentLength = data.Length;
                        System.IO.Stream stream = req.GetRequestStream();
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                        // GetResponse sends the request and throws for connection errors and for
                        // HTTP error statuses. The catch below then leaves strResult empty.
                        System.Net.WebResponse response = req.GetResponse();
                        stream = response.GetResponseStream();
                        System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
                        strResult = streamReader.ReadToEnd();
                        streamReader.Close();
                    }
                    catch (Exception) { }
                    return strResult;
                }
            }
        }

        /// <summary>
        /// Sends a file (log, PDF report, flight plan) to the update server, base64 in a form
        /// post. Used by Form4 and MainForm; callers delete the file afterwards. A failure is only
        /// logged.
        /// </summary>
        public static void sendfile(string file)
        {
            // The timestamp is taken before the upload, so a log line records when sending
            // started, not when the reply arrived.
            string time = DateTime.Now.ToString("HH:mm:ss");
            try
            {
                // The whole file is read into memory and base64-encoded. Base64 output can contain
                // '+', '/' and '=', which form decoding would misread, so the data is URL-encoded
                // as well before it goes to GetPost.
                string data = Convert.ToBase64String(System.IO.File.ReadAllBytes(file));
                string reply = Web.GetPost(Web.Server + "sendfile.php", "FileName", System.Web.HttpUtility.UrlEncode(System.IO.Path.GetFileName(file)), "File", System.Web.HttpUtility.UrlEncode(data));
                // An empty reply is logged as failed, whether GetPost swallowed an exception or
                // the server really returned nothing. Any other reply counts as sent, whatever its
                // content.
                System.IO.File.AppendAllText("temp\\Log.txt", time + (reply == "" ? " Sending file failed: " : " File sent: ") + file + Environment.NewLine);
            }
            catch (Exception ex)
            {
                // Reached when reading the file or building the request throws, for example for a
                // missing file. The path "temp\\Log.txt" is relative to the process's working
                // directory.
                System.IO.File.AppendAllText("temp\\Log.txt", time + " Sending file error: " + file + " " + ex.Message + Environment.NewLine);
            }
        }

        private class HardwareInfo
        {
            /// <summary>
            /// Returns the hardware address of the first adapter whose IPEnabled property is true,
            /// in WMI's colon-separated form with the colons removed. It returns an empty string
            /// when no such adapter exists.
            /// </summary>
            public static string GetMACAddress()
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                string MACAdress = string.Empty;
                foreach (ManagementObject mo in moc)
                {
                    // Once an address is found, later adapters are no longer checked, but the loop
                    // still runs to the end so that every ManagementObject gets disposed.
                    if (MACAdress == string.Empty)
                    {
                        if ((bool)mo["IPEnabled"])
                            MACAdress = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();

                }
                MACAdress = MACAdress.Replace(":", "");
                return MACAdress;
            }
        }

        /// <summary>
        /// Used as the definition identifier passed to SimConnect; the enum's integer value is what
        /// the simulator sees.
        /// </summary>
        enum DEFINITIONS
        {
            Struct1,
            Struct2
        }

        /// <summary>
        /// Request identifiers echoed back by SimConnect with each data reply, letting a handler
        /// tell which request the data answers.
        /// </summary>
        internal enum DATA_REQUESTS
        {
            REQUEST_1,
            REQUEST_2,
        };

        /// <summary>
        /// Sequential layout with Pack = 1 removes padding, so the fields sit back to back in
        /// exactly this order. SimConnect fills the struct as raw bytes, which means the order,
        /// count and sizes must match the data definition it is registered against.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct Struct1
        {
            /// <summary>
            /// ByValTStr with SizeConst 256 reserves a fixed 256-character inline buffer; the
            /// string is cut at the first null or at the buffer end.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String icaoNavSC;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String rwNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String rwDesignator;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String waypointnext;

            /// <summary>
            /// Every numeric field is a double, so a value the simulator reports as a flag or a
            /// count must be converted or compared as a double by the reader.
            /// </summary>
            public double atcTakeoffClearenceSC;
            public double atcLandingClearenceSC;
            public double atcTaxiClearenceSC;
            public double gsdegreeSC;
            public double navPlaneFreqSC;
            public double navFreqSC;
            public double gforceSC;
            public double vspeedSC;
            public double onrwSC;
            public double ongroundSC;
            public double diswaypointSC;
            public double waypointtypeSC;
            public double approachTypeSC;
            public double precipitationSC;
            public double precipitationRateSC;
            public double densitySC;
            public double spoilerarmedSC;

            public double latitudeSC;
            public double longitudeSC;
            public double altitudeSC;
            /// <summary>
            /// This private field comes last in the layout, so its latitude, longitude and altitude
            /// are filled from the final bytes of each received record.
            /// </summary>
            SIMCONNECT_DATA_LATLONALT latlonalt;
        };
    }
	#pragma warning restore 1591
}
