/*
 * Declares the shared state of the main window, a partial Form class whose members in other parts
 * of the class do the work. That state is FSUIPC Offset fields bound to simulator memory
 * addresses, two SimConnect handles, a SQLite connection string, and many flags, counters,
 * stopwatches and flight statistics. Each Offset is registered with the FSUIPC client when its
 * field is constructed, so its value changes only when the connection processes it. Public fields
 * let other forms and classes read and set results. The constructor builds the designer controls
 * and Dispose releases them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using System.Management;

using System.Web;
using System.Data.SQLite;
namespace FsQC
{
	public partial class MainForm : Form
    {
       
        /// <summary>
        /// Folder of the running executable, computed once when the form object is created.
        /// </summary>
        string currentPath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// The path is built again here instead of reusing currentPath, because a C# field
        /// initializer cannot refer to another instance field. The database file is
        /// AirportNames.sqlite beside the executable, and "Version=3" selects the SQLite 3 format.
        /// </summary>
        string connectionstring = "Data Source=" + Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "AirportNames.sqlite") + "; Version =3;";
        
        /// <summary>
        /// Offset field at 0x61a0, distinct from the public double dist_fs9 declared further down;
        /// the two names differ only in letter case.
        /// </summary>
        Offset<double> Dist_fs9 = new Offset<double>(0x61a0);
       
		Offset<int> Menuaccess = new Offset<int> (0x32f0);
		/// <summary>
		/// These fields map one block from 0xd000 to 0xd017: an int at 0xd000, four characters at
		/// 0xd004, single bytes from 0xd00c to 0xd013, and RW as an 8-byte long starting at 0xd010.
		/// </summary>
		Offset<int> signature = new Offset<int> (0xd000);
		Offset<long> RW = new Offset<long> (0xd010);
		/// <summary>
		/// The "ICAOR" group name puts this 4-character offset in its own data group, so processing
		/// that group alone reads or writes it without the default group's offsets.
		/// </summary>
		public Offset<string> IcaoRead = new Offset<string> ("ICAOR", 0xd004, 4);
		/// <summary>
		/// Both path strings are read as 256 characters, at 0x1000 and 0x3c00.
		/// </summary>
		public Offset<string> Pathfs = new Offset<string> (0x1000, 256);
		public Offset<string> PathAircraft = new Offset<string> (0x3c00, 256);
		
		/// <summary>
		/// Eight consecutive bytes from 0xd00c to 0xd013; the last four share their addresses with
		/// the low half of RW, so a write through either view changes what the other reads.
		/// </summary>
		Offset<byte> dpRunway1 = new Offset<byte> (0xd00c);
		Offset<byte> dpRunwayD1 = new Offset<byte> (0xd00d);
		Offset<byte> dpRunway2 = new Offset<byte> (0xd00e);
		Offset<byte> dpRunwayD2 = new Offset<byte> (0xd00f);
		Offset<byte> arRunway1 = new Offset<byte> (0xd010);
		Offset<byte> arRunwayD1 = new Offset<byte> (0xd011);
		Offset<byte> arRunway2 = new Offset<byte> (0xd012);
		Offset<byte> arRunwayD2 = new Offset<byte> (0xd013);
		/// <summary>
		/// Single bytes at 0x252, 0x254, 0x255 and 0x256 belong to this group and the three below
		/// it.
		/// </summary>
		Offset<byte> ships = new Offset<byte> (0x252);
		/// <summary>
		/// The max and Fuel fields together fill 0xb74 to 0xbab in 4-byte steps, alternating Fuel
		/// and max (FuelC 0xb74, maxC 0xb78, FuelL 0xb7c, maxL 0xb80, and so on), plus the pair
		/// FuelC2 0x1244 and maxC2 0x1248.
		/// </summary>
		Offset<int> maxL = new Offset<int> (0xb80);
		Offset<int> maxLT = new Offset<int> (0xb90);
		Offset<int> maxLaux = new Offset<int> (0xb88);
		Offset<int> maxC = new Offset<int> (0xb78);
		Offset<int> maxC2 = new Offset<int> (0x1248);
		Offset<int> maxR = new Offset<int> (0xb98);
		Offset<int> maxRT = new Offset<int> (0xba8);
		Offset<int> maxRaux = new Offset<int> (0xba0);
		
		Offset<byte> DetailClouds = new Offset<byte> (0x255);
		Offset<byte> CloudDens = new Offset<byte> (0x254);
		Offset<byte> Thermal = new Offset<byte> (0x256);
		
		/// <summary>
		/// tankCenterCapacity reads the same address as maxC (0xb78), and tankLeftCapacity the same
		/// as FuelL (0xb7c).
		/// </summary>
		Offset<int> tankLeftCapacity = new Offset<int> (0xb7c);
		Offset<int> tankCenterCapacity = new Offset<int> (0xb78);
		Offset<int> FuelL = new Offset<int> (0xb7c);
		Offset<int> FuelLT = new Offset<int> (0xb8c);
		Offset<int> FuelLaux = new Offset<int> (0xb84);
		Offset<int> FuelC = new Offset<int> (0xb74);
		Offset<int> FuelC2 = new Offset<int> (0x1244);
		Offset<int> FuelR = new Offset<int> (0xb94);
		Offset<int> FuelRT = new Offset<int> (0xba4);
		Offset<int> FuelRaux = new Offset<int> (0xb9c);
	
		/// <summary>
		/// Sixteen 16-character strings spaced 0x30 apart; each sits 0x20 after the matching
		/// valuestat double, so slot n spans 0x1400 + (n-1)*0x30 to 0x142f + (n-1)*0x30, e.g. slot
		/// 16 starts at 0x16d0 and its name at 0x16f0.
		/// </summary>
		Offset<string> namestat1 = new Offset<string> (0x1420, 16);
		Offset<string> namestat2 = new Offset<string> (0x1450, 16);
		Offset<string> namestat3 = new Offset<string> (0x1480, 16);
		Offset<string> namestat4 = new Offset<string> (0x14b0, 16);
		Offset<string> namestat5 = new Offset<string> (0x14e0, 16);
		Offset<string> namestat6 = new Offset<string> (0x1510, 16);
		Offset<string> namestat7 = new Offset<string> (0x1540, 16);
		Offset<string> namestat8 = new Offset<string> (0x1570, 16);
		Offset<string> namestat9 = new Offset<string> (0x15a0, 16);
		Offset<string> namestat10 = new Offset<string> (0x15d0, 16);
		Offset<string> namestat11 = new Offset<string> (0x1600, 16);
		Offset<string> namestat12 = new Offset<string> (0x1630, 16);
		Offset<string> namestat13 = new Offset<string> (0x1660, 16);
		Offset<string> namestat14 = new Offset<string> (0x1690, 16);
		Offset<string> namestat15 = new Offset<string> (0x16c0, 16);
		Offset<string> namestat16 = new Offset<string> (0x16f0, 16);
	
		/// <summary>
		/// Doubles at the start of each 0x30-byte slot, paired one to one with namestat1 to
		/// namestat16 above.
		/// </summary>
		Offset<double> valuestat1 = new Offset<double> (0x1400);
		Offset<double> valuestat2 = new Offset<double> (0x1430);
		Offset<double> valuestat3 = new Offset<double> (0x1460);
		Offset<double> valuestat4 = new Offset<double> (0x1490);
		Offset<double> valuestat5 = new Offset<double> (0x14c0);
		Offset<double> valuestat6 = new Offset<double> (0x14f0);
		Offset<double> valuestat7 = new Offset<double> (0x1520);
		Offset<double> valuestat8 = new Offset<double> (0x1550);
		Offset<double> valuestat9 = new Offset<double> (0x1580);
		Offset<double> valuestat10 = new Offset<double> (0x15b0);
		Offset<double> valuestat11 = new Offset<double> (0x15e0);
		Offset<double> valuestat12 = new Offset<double> (0x1610);
		Offset<double> valuestat13 = new Offset<double> (0x1640);
		Offset<double> valuestat14 = new Offset<double> (0x1670);
		Offset<double> valuestat15 = new Offset<double> (0x16a0);
		Offset<double> valuestat16 = new Offset<double> (0x16d0);
		
		bool autoplan = false;
		bool loadAircraft = false;
		int runwayCount = 0;
		/// <summary>
		/// checkSum and checkSumMem are declared as a pair of longs, both starting at 0.
		/// </summary>
		long checkSum = 0;
		long checkSumMem = 0;
		bool userPause = false;
		string startBgwFindAirport = "";
		string userLanguage = "";
		byte secondMem = 0;
		string startAirport = " Making airports ";
		/// <summary>
		/// The departure and destination texts have the same length: three spaces before
		/// "departure," and one before "destination," give 13 characters each after "airport".
		/// </summary>
		string makeDep = " Making airport   departure, ";
		string makeDes = " Making airport destination, ";
		string endAirport = " Making airport finished ";
		int countWritePause = 0;
		int countNoRw = 0;
		int countHeliport = 0;
		int countCityRenamed = 0;
		bool nocity = false;
		bool simconnecterror = false;
		double ribbonOn = 0;
		int countdir = 0;
		string payloadName = "";
		bool connectionFSUIPC = false;
		string fileAircraftPic = "";
		System.Drawing.Image greenOn;
		System.Drawing.Image greenOff;
		/// <summary>
		/// Both SimConnect handles start null, so code that uses them must test for a live
		/// connection first.
		/// </summary>
		SimConnect simconnect = null;
		SimConnect w_simconnect = null;
		int countAircrafts = 0;
		string foundFile = "";
		string icaoGpsMem = "";
		int countNoCity = 0;
		int countNoName = 0;
		bool callcurrentaircraft = false;
		bool runwaysInUse = false;
		bool fsqcOnTime = true;
		string aircraftMem = "Loading";
		int crsAltMem = 0;
		string icaoDesMem = "";
		public bool findAirports = false;
		int countUnknownCountries = 0;
		/// <summary>
		/// Both helper forms are constructed once as field initializers, which run before the
		/// MainForm constructor body and so before InitializeComponent.
		/// </summary>
		Form6 secondForm = new Form6();
		Form7 secondForm2 = new Form7();
		bool permissiontostart = false;
		/// <summary>
		/// Four stopwatches, created stopped with zero elapsed time.
		/// </summary>
		System.Diagnostics.Stopwatch swAutotraffic = new System.Diagnostics.Stopwatch();
    	System.Diagnostics.Stopwatch swSimconnect = new System.Diagnostics.Stopwatch();
    	System.Diagnostics.Stopwatch swConnectFail = new System.Diagnostics.Stopwatch();
    	System.Diagnostics.Stopwatch swPause = new System.Diagnostics.Stopwatch();
    	/// <summary>
    	/// dpiMessage is declared here with fsqcOnTime further up; both are among the few flags
    	/// that start true.
    	/// </summary>
    	bool dpiMessage = true;
    	bool screenshot = false;
    	bool trafficBoard = false;
    	bool autotraffic = false;
    	bool pausSet = false;
    	bool pause5 = false;
    	bool menuOpen = false;
    	string tooltipAircraft = "";
    	byte phasemem = 0;
		/// <summary>
		/// Public results, such as progress text, takeoff data, fuel per phase and extremes, that
		/// other forms and classes can read directly.
		/// </summary>
		public string 	messageProgres = "";			
		public int  	progres = 0;
		public double  	dist_fs9 = 0;
		public string 	depfs9 = "unknown";
		public string 	desfs9 = "unknown";
		public string 	cruisefs9 = "unknown";
		public int fsversion = 0;
		bool message = false;
		bool messagebox_open_1 = false;
		public string takeofftime = "";
		public string timefs = "";
		string currenttimesec = "";
		
		public int flapstakeoff = 0;
		public int ap = 0;
		public int at = 0;
		
		public string aP = "";
		public string aT = "";
		
		public string pathfsfl = "";
		public string pathfsf9 = "";
		string fsxcfg = "";
		string pathfsxcfg = "";
		string fsexe = "";
		
		public string takeoffthrust = "";
		public string airborn = "";
		
		public double gearupspeed = 0;
		public double gearupalt = 0;
		public double flapAlt = 0;
		public double flapSpeed = 0;
		
		public double atspeed = 0;
		public double atalt = 0;
		public double apalt = 0;
		public double apspeed = 0;
		
		public int 		altwinddirection = 0;
		public short 	altwindaircraft = 0;
		public short 	windrunway = 0;
		public int 		winddirrunway = 0;
		
		public string cruisealt = "";
		public int airbornspeed = 0;
		public string timetocruise = "";
		public string cruisetimereached = "";
		public string cruisetimeduration = "";
		public string descenttime = "";
		public string descentduration = "";
		public string leveling = "";
		public string taxiout = "";
		
		public string overspeed = "No";
		public string stall = "No";
		
		public double 	distDest = 0;
		public double 	course = 0;
		public double 	backcourse = 0;
		
		public int 	ETAhour = 0;
		public int 	ETAminut = 0;
		public int 	ETEhour = 0;
		public int 	ETEminut = 0;
		
		public int fuelTaxout = 0;
		public int fuelClimb = 0;
		public int fuelCruise = 0;
		public int fuelDescent = 0;
		public int fuelTaxin = 0;
		public int fuelstart = 0;
		
		public double gforceTD = 0;
		public double gforce = 0;
		public double gforceMin = 0;
		public double gforces = 0;
		public double bankMax = 0;
		public double bankMin = 0;
		public int bankspeed = 0;
		public double pitchMax = 0;
		public double pitchMin = 0;
		public double pitchforceMax = 0;
		public double pitchforceMin = 0;
		/// <summary>
		/// gforcemax and gforcemin start at 1, unlike the other extremes in this group, which start
		/// at 0.
		/// </summary>
		public double gforcemax = 1;
		public double gforcemin = 1;
		public double aoa = 0;
		public double aoamax = 0;
		public double bank = 0;
		public double pitch = 0;
		public double vsMax = 0;
		public double vsMin = 0;
		
		public double cruisespeed = 0;
		public int crsAlt = 0;
		public short windaircraft = 0;
		public string takeoffroll = "";
		public double crsSpeedaverage = 0;
		public double cruisedistance = 0;
		public double descentdistance = 0;
		
		/// <summary>
		/// Departure and destination codes and the restore and alterFlightplan flags are public so
		/// that other forms can set them.
		/// </summary>
		public bool restore = false;
		public string icaoDes = "";
		public string icaoDep = "";
		public bool alterFlightplan = false;
		
		double lat = 0;
		double lon = 0;
		int minutCrs = 0;
		bool bufset = false;
		int buffer = 0;
		int gear = 0;
		int flapdegrees = 0;
		int ground = 0;
		int ias = 0;
		int winddirection = 0;
		double iasg = 0;
		double galt = 0;
		double ialt = 0;
		double thrust = 0;
		int apaltitude = 0;
		
		bool analyze = false;
		/// <summary>
		/// Public one-shot flags, all starting false, paired with the values above (flapset with
		/// flapAlt/flapSpeed, gearset with gearupalt/gearupspeed and so on).
		/// </summary>
		public bool flapset = false;
		public bool timefsset = false;
		public bool timethrustset = false;		
		public bool crsset = false;
		public bool gearset = false;
		public bool apset = false;
		public bool atset = false;
		public bool cruiseset = false;	
		public bool windrwset = false;
		public bool iasgset = false;
		
		double lonStart = 0;
		double latStart = 0;
		double lonEnd = 0;
		double latEnd = 0;
		int timestamp = 0;
		
		int drw1 = 0;
		int drwd1 = 0;
		int drw2 = 0;
		int drwd2 = 0;
		int arw1 = 0;
		int arwd1 = 0;
		int arw2 = 0;
		int arwd2 = 0;
		string CcMem = "";
		
		bool  settingsform = false;
		
		System.Random random = new System.Random();
		
		int  gearN = 0;
		int  gearR = 0;
		int  gearL = 0;
		
		
		int dumpvalue = 3000;
		int buf = 0;
		int zero = 0;
		int cl = 0;
		int nf = 0;
		int seconde = 1;
		bool wait = false;
		bool fl = false;
		bool ge = false;  	
		
		bool repairgear = false;	
		bool gearup = false;
				
		string time = "";
		double randomtime = 0;
		
		bool result = false;
		string resultaat = "";
		
		bool stop = false;
		bool stop2 = false;
		bool stop3 = false;
		bool stopReading = false;
		
		public int timest = 2111;
		int reload = 0;
		
		int howManyStat = 0;
		int status = 0;
		int placeFlight = 0;	
		int backworker = 0;
		int i = 0;
		int nul = 0;
		
		double roll = 0;
		bool takeoffrollset = false;
		
		string flightpath = "";
		string nameFlight = "";
		string nameFlightPlan = "";
		string flightplanCompatible = "";
        string FlightPlan = "";
        
		int dwFSReq = 0;
		/// <summary>
		/// dwResult and dwResultD start at -1 and token starts at -1, so 0 is not their initial
		/// value.
		/// </summary>
		int dwResult = -1;
		int dwResultD = -1;
		int dwOffset = 0x02BC;
		int dwSize = 4;
		int token = -1;
		
		int COUNT = 0;
		string number = "123456";
	
		string pointText = "";
		string error = "";
		string ICAO = "";
		string weight = "0";
		string thousend = "0";
		string systemDate = "0";

		string fsfl = "";
		string pad = "";
		
		/// <summary>
		/// Validation message texts, kept as fields so every check that uses one gets the same
		/// wording.
		/// </summary>
		string foutNothing = "Noting filled in!";
		string foutNumbers = "Only numbers allowed!";
		string foutHours = "Time is not correct filled in!";
		string foutDate = "Date is not correct filled in!";
		string foutHighLow = "Not lower then 0 or higher then 100!";
		string foutNumberLetter = "Only numbers and letters are allowed!";
		string fout4digits = "Only 4 digits are allowed!";
		
		/// <summary>
		/// Texts for refuel and load requests made while airborne.
		/// </summary>
		string foutAirbornfuel = "You can't refueling in the air!!!";
		string foutAirbornload = "You can't loading or dispose passengers and baggage in the air!!!";
	
		
		
		double payloadGAL = 0;
		double payloadKILO = 0;
		
		public double longiDep = 0;
		public double latitDep = 0;
		public double longiDes = 0;
		public double latitDes = 0;
		
		bool heading = false;
		bool airspeed = false;
		bool altimeter = false;
		bool attitude = false;
		bool verticalspeed = false;
		bool pitot = false;
		bool engine = false;
		bool fuel = false;
		bool multiple = false;
		bool gearr = false;
		bool flap = false;
		short fflap = 0;
		bool form4active = false;

		int delay = 0;
		double timefail = 0;
		double minutfail = 1;
		int numfail = 0;
		short failMinT = 0;
		short failMaxT = 0;
		int failmax = 0;
		string failMin = "";
		string failMax = "";
		
		
		
		string currentIcao = "";
		int linecounter = 0;
		int memcountWaypoint = 0;
		/// <summary>
		/// Three parallel arrays of 45 entries; one index refers to the same entry in distance,
		/// cIcao and cCity, so they must be filled and read together.
		/// </summary>
		double[] distance = new double[45];
		string[] cIcao = new string[45];
		string[] cCity = new string[45];
		int x = 0;
		
		/// <summary>
		/// Four sets of per-engine fields, E1 to E4, each with a second counter, a time value and
		/// start and fail flags, all starting at zero or false.
		/// </summary>
		int failsecE1 = 0;
		int failsecE2 = 0;
		int failsecE3 = 0;
		int failsecE4 = 0;
		double failtimeE1 = 0;
		double failtimeE2 = 0;
		double failtimeE3 = 0;
		double failtimeE4 = 0;
		bool startE1 = false;
		bool failE1 = false;
		bool startE2 = false;
		bool failE2 = false;
		bool startE3 = false;
		bool failE3 = false;
		bool startE4 = false;
		bool failE4 = false;
		
		public string FqcFile="";
		
		
		/// <summary>
		/// All field initializers above, including the Offset registrations and the two helper
		/// forms, have already run when this body starts.
		/// </summary>
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
		
			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing is true; on the finalizer path
			// only the base class cleanup runs.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			// Always called last, on both paths, so the Form's own handles are released after the
			// components.
			base.Dispose(disposing);
		}
    }
}
