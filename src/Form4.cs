/*
 * Holds the per-window state of Form4 as fields: measurement records, image slots, runway and
 * taxiway tables, and references to its WinForms controls, timers and background workers. Field
 * initialisers run each time a Form4 is constructed, before any constructor body. They look up an
 * open MainForm (null if none), create a FlightChart, start one stopwatch and allocate two
 * 1320×825 bitmaps. Values pass between methods through these fields rather than parameters.
 * WinForms timers raise Tick on the UI thread one at a time, while a BackgroundWorker's DoWork
 * runs on a pool thread.
 */
namespace FsQC
{
    using System.Windows.Forms;
    using System.Data.SQLite;
    using System.Drawing;
    using Microsoft.FlightSimulator.SimConnect;
    using System.Dynamic;
    using System.Media;
    using System.Linq;

    public partial class Form4 : Form
    {




        /// <summary>
        /// new Point() equals Point.Empty, so vsp2 and vsp1 both start at (0,0) and compare equal
        /// until one of them is assigned.
        /// </summary>
        System.Drawing.Point vsp2 = new System.Drawing.Point();
        System.Drawing.Point vsp1 = new System.Drawing.Point();

        /// <summary>
        /// Same (0,0) starting value as the pair above; ias2 and ias1 are independent fields, so
        /// updating one leaves the other unchanged.
        /// </summary>
        System.Drawing.Point ias2 = new System.Drawing.Point();
        System.Drawing.Point ias1 = new System.Drawing.Point();

        /// <summary>
        /// gsp2 and gsp1 also start at (0,0); Point has no null state, so an unset pair cannot be
        /// told apart from a genuine origin coordinate.
        /// </summary>
        System.Drawing.Point gsp2 = new System.Drawing.Point();
        System.Drawing.Point gsp1 = new System.Drawing.Point();

        /// <summary>
        /// Point is a struct, so assigning thrust1 = thrust2 copies X and Y; later changes to one
        /// never show up in the other.
        /// </summary>
        System.Drawing.Point thrust2 = new System.Drawing.Point();
        System.Drawing.Point thrust1 = new System.Drawing.Point();

        /// <summary>
        /// terrain11 and terrain22 are separate from the terrain1 to terrain4 Points declared
        /// further down; each starts at (0,0).
        /// </summary>
        System.Drawing.Point terrain11 = new System.Drawing.Point();
        System.Drawing.Point terrain22 = new System.Drawing.Point();
        /// <summary>
        /// Explicit 0 is the same as the int default; the field is per instance and does not
        /// survive the form being recreated.
        /// </summary>
        int touchGo = 0;

        /// <summary>
        /// Each Form4 builds its own pair of dialogs at construction, so properties set on them,
        /// such as FileName or Filter, persist between uses within that instance.
        /// </summary>
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();


        /// <summary>
        /// Every image slot is public and starts null, so any code holding a Form4 reference can
        /// read or replace it; passing a null Image to Graphics.DrawImage throws
        /// ArgumentNullException, so a slot must hold an image before it is drawn.
        /// </summary>
        public System.Drawing.Image imgPrecipTakeOff = null;
        public System.Drawing.Image imgPrecipTD = null;
        public System.Drawing.Image imgPrecip = null;
        public System.Drawing.Image rwBlack = null;
        public System.Drawing.Image rwGreen = null;
        public System.Drawing.Image rwBrown = null;
        public System.Drawing.Image rwWater = null;
        public System.Drawing.Image rwGray = null;
        public System.Drawing.Image rwSand = null;
        /// <summary>
        /// Image and System.Drawing.Image are the same type here because of the using directive, so
        /// these short-named fields can hold any value the fully qualified ones can.
        /// </summary>
        public Image imagePath = null;
        public Image rightPath = null;
        public Image rotatePlane = null;
        public System.Drawing.Image imgage = null;
        public System.Drawing.Image img = null;
        public System.Drawing.Image img2 = null;
        public System.Drawing.Image img3 = null;
        public System.Drawing.Image imgC = null;
        public System.Drawing.Image imgC2 = null;
        public System.Drawing.Image imgC3 = null;
        public System.Drawing.Image animationPlane = null;
        public System.Drawing.Image imagechartNoILS = null;
        public System.Drawing.Image horizontalpathReset = null;
        public System.Drawing.Image runwayReset = null;
        public System.Drawing.Image runwayEndReset = null;
        public System.Drawing.Image startRw = null;
        public System.Drawing.Image imgArrow = null;
        public System.Drawing.Image imgArrowHdg = null;
        public System.Drawing.Image imgArrowCrs = null;
        /// <summary>
        /// imagePchart and imageAchart are public like the slots above and hold nothing until
        /// something assigns them.
        /// </summary>
        public Image imagePchart = null;
        public Image imageAchart = null;

        public System.Drawing.Image imgRwWind = null;
        public System.Drawing.Image imgRwHdg = null;
        public System.Drawing.Image imgRwCrs = null;
        public System.Drawing.Image imgLb = null;
        public System.Drawing.Image landing = null;
        /// <summary>
        /// imgChart, imgChartPB, imgChartPBNoILS and imgChartend are four distinct references;
        /// assigning one image object to several of them shares that object rather than copying it.
        /// </summary>
        public Image imgChart = null;
        public Image imgChartPB = null;
        public Image imgChartPBNoILS = null;
        public Image imgChartend = null;
        /// <summary>
        /// The imgDot family starts null like every image slot in this class.
        /// </summary>
        public Image imgDot = null;
        public Image imgDotBlack = null;
        public Image imgDotIls = null;
        public Image imgDotSpeed = null;
        public Image imgDotGSpeed = null;
        public Image imgDotLong = null;
        public Image imgGreen = null;
        public Image imgBorder = null;

        bool idleSet = false;

        /// <summary>
        /// Typed Bitmap rather than Image, so only a Bitmap can be stored; with no initialiser it
        /// starts null.
        /// </summary>
        public Bitmap imgchartpdf;

        /// <summary>
        /// Static, so one currenthPath is shared by every Form4 in the process; a value set through
        /// one window is seen by all and outlives any single form.
        /// </summary>
        private static string currenthPath;

        /// <summary>
        /// The database connection starts null; any member access before a connection object is
        /// assigned throws NullReferenceException.
        /// </summary>
        SQLiteConnection connection = null;

        /// <summary>
        /// The SimConnect reference also starts null, so code using it has to check for null or run
        /// only after it is created.
        /// </summary>
        SimConnect my_simconnect = null;

        /// <summary>
        /// output has no initialiser and starts null, unlike the many string fields below that
        /// start as "". String concatenation treats null as empty, but calling a member such as
        /// Length on it throws.
        /// </summary>
        private string output;

        /// <summary>
        /// timestartrol and timeendtrol start null for the same reason as output.
        /// </summary>
        string timestartrol;
        string timeendtrol;

        /// <summary>
        /// crsHeadingBuf is int and Aspeed is double; moving a double into the int needs an
        /// explicit cast, which truncates toward zero, e.g. 271.9 becomes 271.
        /// </summary>
        int crsHeadingBuf = 0;
        double Aspeed = 0.0;

        /// <summary>
        /// response has no initialiser and reads 0 until assigned.
        /// </summary>
        int response;

        /// <summary>
        /// 0x0402 is WM_USER (0x0400) plus 2, inside the Win32 range for application-private window
        /// messages. Being const, its value is compiled into every use.
        /// </summary>
        const int WM_USER_SIMCONNECT = 0x0402;

        // Main window, flight chart, stopwatches and constants
        MainForm f = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
        /// <summary>
        /// The FlightChart is created as part of constructing Form4, whether or not it is ever
        /// shown, so each Form4 owns its own chart object.
        /// </summary>
        FlightChart FormChart = new FlightChart();
        /// <summary>
        /// stopWatch is started by StartNew when the form is constructed, so its Elapsed counts
        /// from construction. swBouncing, swMisApproach and swTD are created stopped and read zero
        /// until Start is called.
        /// </summary>
        System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew(),
            swBouncing = new System.Diagnostics.Stopwatch(),
            swMisApproach = new System.Diagnostics.Stopwatch(), swTD = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Two bitmaps of equal size are allocated per instance. At the default 32bpp ARGB format
        /// each pixel buffer is 1320 × 825 × 4 = 4,356,000 bytes, about 8.7 MB for the pair.
        /// </summary>
        Image FChart = new Bitmap(1320, 825), FChart2 = new Bitmap(1320, 825);
        /// <summary>
        /// Only startanalyzing has an initialiser, so it starts true while access starts false.
        /// </summary>
        bool access, startanalyzing = true;
        /// <summary>
        /// tm is a short; arithmetic on it promotes to int, so storing a result back into tm needs
        /// an explicit cast.
        /// </summary>
        short tm = 15;
        /// <summary>
        /// constante and dd start with the same value, which a double holds exactly. None of these
        /// fields is const, so any method can overwrite them. The latitude and longitude values are
        /// paired by their suffixes LGAV and LGIR.
        /// </summary>
        double constante = 4294967296.0, dd = 4294967296.0, latLGAV = 37.936, latLGIR = 35.340,
            lonLGAV = 23.945, lonLGIR = 25.180;

        // Per-phase arrays, index = flight phase 0..11; the minimum trackers start high
        bool[] landingLights = new bool[12], lightAbove = new bool[12], lightabove = new bool[12],
            lightUnder = new bool[12], lightunder = new bool[12], navLights = new bool[12],
            navLightsOn = new bool[12], speedUnder = new bool[12], strobeLights = new bool[12],
            strobeLightsOn = new bool[12], taxilightAbove = new bool[12], taxiLights = new bool[12],
            timeofday = new bool[12];
        /// <summary>
        /// Every array here has exactly 12 slots, so any index outside 0..11 throws
        /// IndexOutOfRangeException. Enumerable.Repeat(500, 12).ToArray() builds a fresh array per
        /// instance, so forms do not share minIaspeed.
        /// </summary>
        int[] countOverspeed = new int[12], countStall = new int[12], flap = new int[12],
            maxIaspeed = new int[12], maxSpeedUnder = new int[12],
            minIaspeed = Enumerable.Repeat(500, 12).ToArray();
        /// <summary>
        /// Maximum arrays start at 0.0 while the minimum arrays start at 1.0, 500.0, 50.0 and
        /// 40000.0. If a minimum is kept by comparing against the seed, the seed survives when no
        /// reading falls below it; for example, minPitc stays 50.0 if every pitch sample is 50 or
        /// more.
        /// </summary>
        double[] altLandingLightAbove = new double[12], altLandingLightUnder = new double[12],
            altNavLight = new double[12], altStrobeLight = new double[12], maxBanking = new double[12],
            maxGforce = new double[12], maxGspeed = new double[12], maxPitc = new double[12],
            maxVspeed = new double[12], minGforce = Enumerable.Repeat(1.0, 12).ToArray(),
            minGspeed = Enumerable.Repeat(500.0, 12).ToArray(),
            minPitc = Enumerable.Repeat(50.0, 12).ToArray(),
            minVspeed = Enumerable.Repeat(40000.0, 12).ToArray();
        /// <summary>
        /// light and remarks are 12-slot arrays whose entries start null, not "", so calling a
        /// string method on an unset slot throws.
        /// </summary>
        string[] light = new string[12], remarks = new string[12];

        // Runway awareness, gates, taxiways and waypoints (Raas, timerWayPoint_Tick)
        bool atcclearland, atccleartake, backtrack, backtrack2, firsthold, firstwaypoint, hold, imarker,
            longlanding, mmarker, omarker, onTw, playsound, raas, raasApproach, raasApproach2, raasLanded,
            raasLanded2, speed25, speed30, speed_25, speed_30, takeoffraas, too_fast, too_fast50, toofast,
            toofast50;
        /// <summary>
        /// All of these ints have no initialiser and start at 0, so a counter in this list begins
        /// at zero for each new form.
        /// </summary>
        int backTrackCounter, countGates, counttaxi, indexrw, lightsMem, N, onRw;
        double atcClearLand, atcClearTake, disWayPointMem, halfDis, memPrevDisWayPoint, raasRwElev,
            raasRwWidth, rwdevMem, rwHdg, twdist, twdistMem;
        /// <summary>
        /// These two-dimensional arrays are declared but not allocated; they stay null, and
        /// indexing them throws until an array of some size is assigned.
        /// </summary>
        double[,] TwBear, TwLat, TwLatEnd, TwLon, TwLonEnd;
        /// <summary>
        /// Like the 2-D tables, these one-dimensional runway and taxiway arrays are null until
        /// allocated. Their lengths come from whatever assigns them, so the parallel Rw* and Tw*
        /// arrays line up only if they are allocated together.
        /// </summary>
        double[] RwDeviation, RwDistance, RwElev, RwHdg, RwLat, RwLatEnd, RwLength, RwLon, RwLonEnd, RwWidth,
            twBear, TwDistance, twLat, twLatEnd, twLon, twLonEnd, TwWidth;
        /// <summary>
        /// Each of these strings starts as "" rather than null, so string methods can be called on
        /// them before anything is assigned.
        /// </summary>
        string clouds = "", gnameMem = "", METARdecoded = "", metarTakeOffDecoded = "", rwAname = "",
            rwd = "", rwname = "", rwnameMem = "", rwnameOposite = "", twname = "", twnameMem = "";
        /// <summary>
        /// TwName is an unallocated 2-D string array and is null until assigned.
        /// </summary>
        string[,] TwName;
        /// <summary>
        /// TwAnameMem has 4 null slots and twName has 10. TwUsed has six entries, each the
        /// two-character string " 0" with a leading space, so it never starts with a null or empty
        /// slot.
        /// </summary>
        string[] RwName, TwAnameMem = new string[4], twName = new string[10],
            TwUsed = Enumerable.Repeat(" 0", 6).ToArray();

        // PDF debrief and ATC log (PDFreport, ATC)
        bool charterror, landingdepart, landinglightLchecked, strobelightLchecked, taxilightLchecked;
        /// <summary>
        /// dewPointTakeOff and dewPointTD start at 999 and score at 100; every other int in this
        /// list starts at 0.
        /// </summary>
        int landingflaps, maxIas, QNHatcL, QNHlanding, startCheckLights, temp500, tempTakeOff, tempTD, warn,
            dewPointTakeOff = 999, dewPointTD = 999, score = 100;
        /// <summary>
        /// zeroTdPoint is the only field in this list with a non-zero seed (1000); the rest start
        /// at 0.0.
        /// </summary>
        double deviationLandingRoll, distDest, flownDist, gearaltDown, gearupalt, gforceMax, maxIalt,
            speedTDg, tdPoint, visibil500, visibilTakeOff, visibilTD, vstB, zeroTdPoint = 1000;
        /// <summary>
        /// Every string here is seeded with "", so all of them can be concatenated or measured
        /// before first assignment.
        /// </summary>
        string airline = "", approachT = "", atccleartimelanding = "", atccleartimetakeoff = "",
            atccleartimetaxi = "", atTheGate = "", cloudsLanding = "", cloudsTakeOff = "", fileATC = "",
            filegpx1 = "", filegpx3 = "", filename = "", filenamerapport = "", fsdateP = "",
            metarLanding = "", metarTakeOff = "", nameAircraftFlight = "", pathfsfl = "",
            surfaceConditionLanding = "", surfaceConditionTakeOff = "", tail = "", takeOffTimeDebrief = "",
            time = "", TODepCity = "", TODepCountry = "", TODepName = "", TOicaoDep = "", visibility = "",
            weatherPrecipLanding = "", weatherPrecipTakeOff = "", wheel = "";
        /// <summary>
        /// landingAtmp is a fixed 20-slot array; its slots start null, and index 20 or above
        /// throws.
        /// </summary>
        string[] landingAtmp = new string[20];

        // Runway search (findrw, findrwDepart) and geometry
        bool searchDep;
        /// <summary>
        /// dewpoint starts at 999, the same seed as dewPointTakeOff and dewPointTD, while
        /// courseplane and elevTakeoff start at 0.
        /// </summary>
        int courseplane, elevTakeoff, dewpoint = 999;
        double alterElevLandTake, endLat, endLon, ilsfreq, latRw, lonRw, precipi, precipiRate, runwaylength,
            rwLatWidth, rwLonWidth;
        /// <summary>
        /// These runway strings start as "", unlike output and the roll-time strings near the top,
        /// which start null.
        /// </summary>
        string ilsid = "", lenrw = "", precipTaxiOut = "", runwaynameDep = "", rwW = "";

        // Flight phases (timerAnalyzer_Tick)
        bool airBorn, aircrash, aniM, apDepartureset, apset, atccleartaxi, atcdep, atcenroute,
            atDepartureset, beaconoff, bufset, CDAbufset, check1000, control, crsset, cruiseset, descentMem,
            descenttimeSet, endFlight, engineshut, enginestart, enginestartPark, findnav, findnav2,
            findrwdepart, flapset, formnormal, fs9gear, gearApproach, gearset, gpxFlap, gs, gspeak, iasgset,
            ilss, intercept, interceptAbove, interceptBelow, landedNocruise, levelSet, mcduMessage, message,
            navlat1set, navlightchecked, navlightDchecked, overspeed, resetchart, rollingSet, rwf, rwhdgfind,
            simconnected, simconnectError, slopeCheck, speedidleSet, stall, takeoffset, taxilightchecked,
            taxilightDchecked, throttleset, timefsset, timetakeoffset, timethrustset, toFrom, video, vsppeak,
            warningLimits;
        /// <summary>
        /// None of these ints has an initialiser, so each reads 0 until assigned. C# arithmetic is
        /// unchecked by default, so an int counter that passes int.MaxValue wraps to a negative
        /// value without an exception.
        /// </summary>
        int acceleration, altwindaircraft, altwinddirection, aniCircle, aniCircle2, animation1, animation2,
            animation3, animation4, aniMiddle, aniMiddle2, apaltitude, apDepartspeed, apspeed, atDepartspeed,
            buffer, climbmin, countclimb, countclimbA, countcruise, countcruiseA, countdescent,
            countdescentA, counttaxiOut, counttaxiOutA, course, cruismin, descemin, ETAhour, ETAminut,
            ETEhour, ETEminut, f1, f2, f3, f4, f5, f6, f7, f8, flapPosition, flapPositionTakeoff, flaps,
            flapSpeed, flaptakeoff, fuelClimb, fuelClimbLBS, fuelCruise, fuelCruiseLBS, fuelDescent,
            fuelDescentLBS, fuelTaxout, fuelTaxoutLBS, gear, gearspeed, gearupspeed, ground, gsPeak, hour,
            ias, landingattempt, landingminut, landingsecond, maxGrossW, mem, minut, minutCrs, overspeedOcur,
            pitch2, QNHatc, QNHatcT, QNHcruise, QNHtake, second, speedMaxAltW, speedMaxCourse,
            speedMaxHeading, speedMaxIas, speedMaxUnder10000, speedMaxWind, speedMaxWinddir, spoilers,
            spoilerspeed, stalOcur, TD, TDF, tempCruise, tempDep, tempDescent, throttlespeed, vspPeak, wind,
            winddirection, winddirrunway, windrunway;
        /// <summary>
        /// The integer literals convert implicitly to double. maxPitch, maxVsp and maxVspPeak start
        /// low (-50, -40000) and minGsp and minThrust start high (500, 100), so with a Math.Max or
        /// Math.Min style update the first real sample replaces the seed; for example, -700 is
        /// greater than -40000.
        /// </summary>
        double airbornspeed, altAircraft, altidle, altitudeGS, aoa, aoamax, apalt, apDepartalt, atcClearTaxi,
            atDepartalt, Atime, avgcrs, backcourseflightplan, bank, bankMax, buf, bufcda, climbSpeed,
            climbSpeedaverage, climbSpeedaveragebuf, courseflightplan, crsCourseAvg, crsCourseAvgB,
            crsHeadingAvg, crsHeadingAvgB, crsSpeed, crsSpeedaverage, crsSpeedaveragebuf, crsWindAvg,
            crsWindAvgB, crsWindSpeedaverage, crsWindSpeedaveragebuf, cruisedistance, degrees,
            descentdistance, descentdistanceMem, descentSpeed, descentSpeedaverage, descentSpeedaveragebuf,
            distairbornmax, distairbornmin, distClimb, distCruis, distdepart, distDesce, distmaxLGAV,
            distmaxLGIR, distMem, distSr, distTaxiIn, distTaxiOut, extraNM, flapAlt, galt, gearalt, gforce,
            gforceMaxTD, ialt, iasg, ilsfreqPlane, latEnd, latitDep, latitDes, latMem, latStart, latTD,
            lattrs, level, lonEnd, longiDep, longiDes, lonStart, lonTD, lontrs, maxBank, maxGs, maxGsp,
            maxThrust, minBank, minGs, minPitch, minVsp, minVspPeak, Onground, pitch, pitchforceMax,
            pitchforceMin, pitchgear, pitchidle, pitchMax, pitchMin, seconde, slope, slopedegrees,
            speedMaxAlt, speedMaxIalt, speedMaxIasg, speedMaxLat, speedMaxLon, speedMaxReached,
            speedMaxThrust, speedMaxVst, spoilerfeet, takeoffdist, taxiOutSpeed, taxiOutSpeedaverage,
            taxiOutSpeedaveragebuf, throttle, throttlealt, totalwarrivel, totalwdepart, vsMax, vsMin, vsp,
            Vspeed, vst, gforcemax = 1, gforcemin = 1, maxPitch = -50, maxVsp = -40000, maxVspPeak = -40000,
            minGsp = 500, minThrust = 100;
        /// <summary>
        /// runwayname is the only string in this list seeded with a non-empty text, "unknown"; the
        /// others start as "".
        /// </summary>
        string airborn = "", aptime = "", attime = "", bounceAll = "", cruisetimereached = "",
            cruisetimereachedlocal = "", currenttime = "", currenttimesec = "", curtime = "",
            descenttime = "", descenttimelocal = "", descenttimelocalMem = "", descenttimeMem = "",
            filegpx2 = "", flaptime = "", gate = "", geartime = "", gpxdate = "", gsdegree = "",
            icaoNav = "", ilsNav = "", kollman = "", leveltime = "", noseAll = "", overSpeed = "",
            QNHTakeOff = "", runwayname = "unknown", runwaySC = "", runwayslope = "", rwhdg = "",
            speedMaxDistan = "", speedMaxTime = "", spoilerarmed = "", stAll = "", takeOffGsp = "",
            takeoffroll = "", takeoffthrust = "", takeofftime = "", takeofftimelocal = "", taxioutlocal = "",
            taxioutlocalSec = "", weatherPrecipTaxiOut = "";

        // Approach gates (10000 ft down to 50 ft), idle and gear-down points
        int crs50, crs100, crs300, crs500, crs1000, crs2500, crs5000, crs10000, crsgear, crsidle, hdg50,
            hdg100, hdg300, hdg500, hdg1000, hdg2500, hdg5000, hdg10000, hdggear, hdgidle, speed50, speed100,
            speed300, speed500, speed1000, speed2500, speed5000, speed10000, speedidle, wind50, wind100,
            wind300, wind500, wind1000, wind2500, wind5000, wind10000, winddir50, winddir100, winddir300,
            winddir500, winddir1000, winddir2500, winddir5000, winddir10000, winddirgear, winddiridle,
            windgear, windidle;
        /// <summary>
        /// These doubles have no initialisers and read 0.0 until assigned; the int fields in the
        /// block above them start at 0 as well.
        /// </summary>
        double chart50, chart100, chart200, chart300, chart400, chart500, chartidle, dist50, dist100,
            dist200, dist300, dist400, dist500, dist1000, dist2500, dist5000, dist10000, distgear, lat50,
            lat100, lat200, lat300, lat400, lat500, lat1000, lat2500, lat5000, lat10000, latgear, latidle,
            lon50, lon100, lon200, lon300, lon400, lon500, lon1000, lon2500, lon5000, lon10000, longear,
            lonidle, vs50, vs100, vs300, vs500, vs1000, vs2500, vs5000, vs10000;

        // Flap settings
        bool flapset1, flapset2, flapset3, flapset4, flapset5, flapset6, flapset7, flapset8;
        /// <summary>
        /// The flap fields follow a numbering of 1 to 8, with a speed, a position and a v value per
        /// step, so a change to one step's handling is usually matched across all eight.
        /// </summary>
        int flap1speed, flap2speed, flap3speed, flap4speed, flap5speed, flap6speed, flap7speed, flap8speed,
            flaps1, flaps1v, flaps2, flaps2v, flaps3, flaps3v, flaps4, flaps4v, flaps5, flaps5v, flaps6,
            flaps6v, flaps7, flaps7v, flaps8, flaps8v;
        /// <summary>
        /// Altitude values for the eight flap steps start at 0.0 like the other uninitialised
        /// doubles.
        /// </summary>
        double flaps1alt, flaps2alt, flaps3alt, flaps4alt, flaps5alt, flaps6alt, flaps7alt, flaps8alt;

        // Horizontal path and landing chart replay (horizontalpath, landingChart)
        Pen aileronPen, devPen, elevatorPen, rudderPen;
        /// <summary>
        /// Point is a struct, so every one of these starts at (0,0) and never holds null.
        /// </summary>
        Point alt2, pAileron1, pAileron2, pDev1, pDev2, pElevator1, pElevator2, pit1, pit2, pRudder1,
            pRudder2, terrain2;
        /// <summary>
        /// All flags in this list start false because none has an initialiser.
        /// </summary>
        bool alt600, alt900, alt1200, alt1500, alt1800, feet50, feet100, feet200, feet300, feet400, feet500,
            feet600, feet900, feet1200, feet1500, feet1800, feetSR, feetTD, horizontalpathRight,
            landingchart, onrunwaytakeoff, startpointrw, takeoffchart, tdownl;
        /// <summary>
        /// These ints start at 0; rwWidth and lengthRW are int fields distinct from the double
        /// raasRwWidth and lengthRw declared elsewhere, and C# treats the differently cased names
        /// as separate fields.
        /// </summary>
        int counterSr, counterTakeoffChart, crsls, dev2, dev2Old, distnmMem, elevLand, hdgls, lengthRW,
            placeRunway, placeRw, rwEnd, rwWidth, scaleRw, speedTD, startPointRolling, startPointTakeOff,
            winddirSr, winddirtd, windSr, windtd;
        /// <summary>
        /// These doubles start at 0.0 until assigned.
        /// </summary>
        double bankTd, deviationTOMax, distStartLat, distStartLon, elevPath, extEndLat, extEndLon, extRwLat,
            extRwLon, lengthRw, pitchTd, roll;
        /// <summary>
        /// dev3, devSr, surfaceRw and takeOffDev start as "", so they can be shown in a label
        /// without a null check.
        /// </summary>
        string dev3 = "", devSr = "", surfaceRw = "", takeOffDev = "";

        // Per-phase limits and lights (getParameters)
        bool apprInterceptAbove, flapExceed, gearExceed, overSpdOcur, seriousIssues, stallOcur;

        // Live landing charts (timerChart_Tick, timerChartNoILS_Tick, NoIls)
        Point alt1, groundspeedPen1, groundspeedPen2, terrain1, terrain3, terrain4;
        /// <summary>
        /// All of these booleans begin false for a newly constructed form.
        /// </summary>
        bool alt50, alt60, alt70, alt80, alt90, alt95, alt100, apchartoff, apcharton, atchartoff, atcharton,
            cancelreverserSet, dheightchartset, distnoils, diststart2, drawline, idlechartset,
            landingIntiated, localizer, longlanding2, longlanding3, navchart, needle, noils, speedchart25,
            spoilerset, zeropoint;
        /// <summary>
        /// These ints all start at 0; the paired *Old fields let a value be compared with the one
        /// before it.
        /// </summary>
        int altOld, chartsecond, chartspeed, checkLocationTD, countdot, dev, dheightAlt, distbuffer,
            distcorrect, distnm, distnmOld, distnmOld2, distnmOldspeed, distnmspeedOld, distnmspeedOldG,
            distplane, dotnm, endroll, gspeedchartOld, pitchOld, speedchartOld, thrustOld, touchDown,
            touchDownElev, vardot, vsspeedOld, z;
        /// <summary>
        /// xy, dis and chdist all have six slots, so the same index 0..5 is valid in all three.
        /// </summary>
        int[] xy = new int[6];
        /// <summary>
        /// These doubles have no seeds and start at 0.0.
        /// </summary>
        double cancelreverserspeed, charttd, dist50chart, dist50navchart, distIdle, distTDchart, latTDD,
            latTDnav, lonTDD, lonTDnav, rolllchart;
        /// <summary>
        /// dis entries start at 0.0 while chdist entries in the next declaration start null.
        /// </summary>
        double[] dis = new double[6];
        string[] chdist = new string[6];

        // Flight recorder, GPX and localizer search
        bool flightchartError;
        /// <summary>
        /// NavIlsMem is a short, so values outside -32768..32767 need a checked cast or they wrap
        /// when narrowed from int.
        /// </summary>
        short NavIlsMem;
        /// <summary>
        /// These ints start at 0; counterfindlat and countTDinfo count up from there for each form
        /// instance.
        /// </summary>
        int apphMem, bcrhMem, counterfindlat, countTDinfo, navhMem;

        // Touchdown, bounce and landing roll
        bool bounce2, bouncingSet, brakeSet, checkbounce, noseTd, reverserSet, spoilerSet, taxiinSet;
        /// <summary>
        /// brakes and the three Ias speed fields are ints, while the matching reverserspeed,
        /// speedspoiler and related values in the next list are doubles.
        /// </summary>
        int brakes, cancelreverserspeedIas, reverserspeedIas, speedspoilerIas;
        /// <summary>
        /// All touchdown and roll doubles start at 0.0; Gforce and gforce are different fields
        /// because C# names are case-sensitive.
        /// </summary>
        double bouncingHeight, brakespeed, distNoseTD, distTD2, Gforce, gforceTD, latNoseTD, latTD2,
            lonNoseTD, lonTD2, maxDev, maxrevers, maxreverser, powerbrake, reverserspeed, rolll, secondTD,
            speedspoiler, swcancel, swrevers, swroll, swspoil, VsTd;
        /// <summary>
        /// These roll and touchdown strings start as "" and can be displayed before they are set.
        /// </summary>
        string bouncing = "", landingroll = "", nose = "", spoilerdeployed = "", TDdev = "";

        // Sounds and taxiway database
        bool approachTw, raas200, raas500, raas1000, raas1500, raas2000, raas2500;
        /// <summary>
        /// count, indextw and maxI start at 0.
        /// </summary>
        int count, indextw, maxI;
        /// <summary>
        /// rw, rw2, sound and twAname start as "".
        /// </summary>
        string rw = "", rw2 = "", sound = "", twAname = "";

        /// <summary>
        /// The control fields from here on have no initialisers, so each is null until a control
        /// object is assigned to it; reading a property of one before then throws
        /// NullReferenceException.
        /// </summary>
        Label label6;
        Label label9;
        Label label8;
        Label label10;
        Label label11;
        Label label15;
        Label lblAlt500;
        Label lblAlt300;
        Label lblAlt100;
        Label lblAlt50;
        Label lblTouch;
        Label lblBouncing;
        Label lblGforceTDR;
        Label lblReverser;
        Label lblSpoilers;
        Label lblManualBrakes;
        /// <summary>
        /// button1 is public while most controls here use default private access, so other classes
        /// holding a Form4 can reach this button directly.
        /// </summary>
        public Button button1;
        TextBox textBox1;
        Label label16;
        Label lblFlaps;
        Label label17;
        Label lblCancelRevers;
        Label label14;
        Label lblSpoilersArmed;
        Label label18;
        Label lbl_Idle;
        Label label2;
        Label label3;
        Label lpl100pitch;
        Label label5;
        Label label23;
        Label lblwind50;
        Label lblwind100;
        Label lblwind300;
        Label lblwind500;
        Label lblwindtd;
        Label label39;
        TextBox textBox2;
        Label lblDeparture;
        Label lblLanded;
        Label label30;
        Label lblFlightduration;
        Label label34;
        Label lblETE;
        Label label35;
        Label lblETA;
        Label label41;
        GroupBox groupBox2;
        GroupBox groupBox3;
        GroupBox groupBox4;
        Label label7;
        Label label12;
        Label label13;
        Label lblVerticalTouch;
        Label lblPitch;
        Label lblBank;
        Label label52;
        Label lblDist1000;
        Label lblwind5000;
        Label lblwind2500;
        Label label28;
        Label lblwind10000;
        Label lblDistgear;
        Label lblwindgear;
        Label lblDist10000;
        Label label27;
        Label lblDist5000;
        Label lblwind1000;
        Label lblDist2500;
        Label lblAlt2500;
        Label lblAlt5000;
        Label lblAlt10000;
        Label label48;
        Label label50;
        Label lblGearDown;
        Label label20;
        Label lblAlt1000;
        Label label1;
        Label label49;
        GroupBox groupBox5;
        Label label58;
        Label lblSpeedcur;
        Label label56;
        Label lblAltcur;
        Label label46;
        Label lblWindcur;
        Label label55;
        Label lblDistcur;
        GroupBox groupBox1;
        GroupBox groupBox6;
        Label label60;
        Label label64;
        Label label44;
        Label lblflap;
        Label label67;
        Label lblDescentstart;
        Label lbl50;
        Label lblCruisereached;
        Label label36;
        Label lblThrust;
        Label label19;
        Label label24;
        Label lblTakeoff2;
        Label lblStartroll;
        Label label32;
        Label lblLevel;
        GroupBox groupBox7;
        Label label33;
        Label lblWindcruise;
        Label label37;
        Label lblWindrunway;
        Label label31;
        Label lblAt;
        Label label22;
        Label lblApon;
        Label label21;
        Label lblFlapup;
        Label label26;
        Label lblGearup;
        Label label40;
        Label lblLevelDistance;
        GroupBox groupBox8;
        Label lblBankspeed;
        Label lblPitchmin;
        Label label61;
        Label label66;
        Label label43;
        Label lblLandingAttempt;
        Label lblPitchmax;
        Label lblGforce;
        Label lblBankmax;
        Label lblAOA;
        Label lblGforceMin;
        Label label38;
        Label label42;
        Label lblOverspeed;
        Label lblStall;
        Label label57;
        Label label62;
        Label label59;
        Label label54;
        Label lblAthrottle;
        Label lblf2;
        Label lblf4;
        Label label53;
        Label lblFlap4;
        Label lblAp;
        Label lblf1;
        Label lblf3;
        Label lblFlap1;
        Label lblFlap2;
        Label lblFlap3;
        GroupBox groupBox9;
        Label label78;
        Label lblFueltotal;
        Label label65;
        Label label68;
        Label lblFuelclimb;
        Label lblFueltaxout;
        Label lblFuelcruise;
        Label label73;
        Label label74;
        Label lblFueldescent;
        Label lblFueltaxin;
        Label label77;
        Label label80;
        Label lblTimefs;
        Label label69;
        Label lblTaxiout;
        Label lblTotalDur;
        Label lblClimbDur;
        Label lblTaxioutDur;
        Label lblCruisedurminuts;
        Label lblDescentDur;
        Label lblTaxiinDur;
        Label lblCruisedur;
        Label lblDD;
        Label lblCD;
        Label lblForcemin;
        Label label72;
        Label lblForcemax;
        Label label63;
        Label lblArrivel;
        Label label75;
        Label label76;
        Label label70;
        Label lblFlapsup;
        Label lblSpoilersin;
        Label label82;
        Label lblVerticalmin;
        Label lblVerticalmax;
        Label label29;
        Label lblFlapsA;
        Label label71;
        Label label79;
        Label lblCruisespeed;
        Label label81;
        Label lblVScurrent;
        Label label83;
        Label lblCrsAlt;
        Label label84;
        Label lblTakeoffroll;
        Label label85;
        Label lblLandingroll;
        Label label86;
        Label label87;
        Label lblTakeoffW;
        Label lblTotalwarrivel;
        /// <summary>
        /// hide and button3 are also public, unlike the labels around them.
        /// </summary>
        public Button hide;
        Label label89;
        Label lblDescentspeed;
        Label label88;
        Label lblClimbspeed;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// its handler may update controls directly and never runs at the same time as another such
        /// timer's handler.
        /// </summary>
        System.Windows.Forms.Timer timerMinimize;
        public Button button3;
        Label lblDist50;
        Label lblDist100;
        Label lblDist300;
        Label lblDist500;
        Label lblDistIdle;
        Label lblwindidle;
        Label lblRemainT;
        Label label91;
        Label lblRemainF;
        Label lblHdg1000;
        Label label92;
        Label lblHdggear;
        Label lblHdg10000;
        Label lblHdg2500;
        Label lblHdg5000;
        Label lblHdgls;
        Label lblHdgidle;
        Label label93;
        Label lblHdg500;
        Label lblHdg300;
        Label lblHdg50;
        Label lblHdg100;
        Label lblCrsdepart;
        Label lblCrsls;
        Label lblCrsidle;
        Label lblCrs500;
        Label lblCrs300;
        Label lblCrs50;
        Label lblCrs100;
        Label lblCrs1000;
        Label lblCrsgear;
        Label lblCrs10000;
        Label lblCrs2500;
        Label lblCrs5000;
        Label lblHeadingCourse;
        Label label94;
        Label lblf6;
        Label lblf8;
        Label lblFlap8;
        Label lblf5;
        Label lblf7;
        Label lblFlap5;
        Label lblFlap6;
        Label lblFlap7;
        Label lbl100;
        Label lblThrustPr;
        Label lbl101;
        /// <summary>
        /// PictureBox is a Control; assigning a new image to its Image property replaces the
        /// reference shown, and the previous Image object is not disposed by that assignment.
        /// </summary>
        PictureBox PB1;
        PictureBox PB2;
        PictureBox PB3;
        PictureBox PBrw;
        PictureBox PBcrs;
        PictureBox PBland;
        PictureBox PBchart;
        /// <summary>
        /// From here on several fields are marked private explicitly; this gives the same access as
        /// the unmarked fields above.
        /// </summary>
        private System.Windows.Forms.Timer timerChart;
        private PictureBox PBdot;
        public Button button4;
        private GroupBox groupBox10;
        private PictureBox PBlb;
        private PictureBox PBgreen;
        private PictureBox PBborder;
        private PictureBox PBdotspeed;
        private PictureBox PBdotGspeed;
        private PictureBox PBdotlong;
        private PictureBox PBdotterrain;
        private PictureBox PBdotgreen;
        private PictureBox PBplanechart;
        private PictureBox PBplaneC;
        private PictureBox PBplane;
        private PictureBox PBdotvs;
        private System.Windows.Forms.Timer timerDistance;
        private PictureBox PBdotblack;
        private Label lbllandingpitch;
        private Label lblidlepitch;
        private Label label47;
        private Label lbl500pitch;
        private Label lbl300pitch;
        private Label lbl50pitch;
        private Label lbl100pitch;
        private Label lbl1000pitch;
        private Label label45;
        private Label lblgdpitch;
        private Label lbl10000pitch;
        private Label lbl2500pitch;
        private Label lbl5000pitch;
        private PictureBox PBarrowchart;
        private PictureBox PBlandingplane;
        private PictureBox PBpitch;
        private System.Windows.Forms.Timer timerChartNoILS;
        private PictureBox PBplaneL;
        private Label lblGlideslope;
        private PictureBox PBglideslope;
        private System.Windows.Forms.Timer timerLimits;
        /// <summary>
        /// ToolTip is a component, and the text it shows for a control is set per control through
        /// SetToolTip.
        /// </summary>
        private ToolTip toolTip1;
        private Label lblCldist;
        private Label lblCrdist;
        private Label lblDedist;
        private TextBox txtIcaoDepDes;
        private Label lblTaxiInDist;
        private Label lblTaxioutDist;
        private Label lblRemainDist;
        private Label lblTotalDist;
        public Label lblTaxiin;
        private Label lblWheel;
        private Label label25;
        private Label lblMaxSpeed;
        private PictureBox PBSpeedSlow;
        private PictureBox PBSpeedMedium;
        private PictureBox PBSpeedHigh;
        private System.Windows.Forms.Timer timerFindLatLon;
        private Label lblilsAlive;
        private System.Windows.Forms.Timer timerGpx;
        private System.Windows.Forms.Timer timerFlightChart;
        private Button button5;
        private PictureBox PBbackgroundFC;
        private PictureBox PBarrow;
        private PictureBox PBarrowHdg;
        private PictureBox PBarrowCrs;
        private System.Windows.Forms.Timer timerBouncing;
        private System.Windows.Forms.Timer timerReady;
        private System.Windows.Forms.Timer timerBlinc;
        private System.Windows.Forms.Timer timerFindRw;
        private Label lblApproaches;
        private Label lblNoseTD;
        private Label lblBounceDist;
        private Label label95;
        /// <summary>
        /// btnScreenShot is public, so other classes can trigger or change it through a Form4
        /// reference.
        /// </summary>
        public Button btnScreenShot;
        private Label lblTemp;
        private Button btnMain;
        private System.Windows.Forms.Timer timerLatLon;
        /// <summary>
        /// timerAnalyzer is one of many WinForms timers here; because all of them tick on the UI
        /// thread, handlers that share these fields run one after another, never interleaved.
        /// </summary>
        private System.Windows.Forms.Timer timerAnalyzer;
        public Button button6;
        private Label label51;
        private TextBox txtFrameRates;
        private PictureBox pbFeet;
        private GroupBox groupBox11;
        private PictureBox pbHorizontalPath;
        private PictureBox pictureBox1;
        private PictureBox pbPathRight;
        private PictureBox pbRightPath;
        private PictureBox pbRunway;
        private PictureBox pbRunwayEnd;
        private PictureBox pbPlaneBlue;
        private Label label90;
        private PictureBox pbGreen2;
        private PictureBox pbNorth;
        private Label lblRwlength;
        private System.Windows.Forms.Timer timerWayPoint;
        private Label label4;
        private TextBox txtWaypoint;
        private Label label96;
        private Label lblEngineStart;
        private Label label97;
        /// <summary>
        /// lblEngine1Shut and lblTaxiin are public labels, so other classes can read or set their
        /// text directly.
        /// </summary>
        public Label lblEngine1Shut;
        private Label lblGateDes;
        private Label label99;
        private Label lblGateDep;
        private Label label100;
        private PictureBox pbRunwayBrown;
        private PictureBox pbRunwayGreen;
        private PictureBox pbRunwayWater;
        private PictureBox pbRunwayGray;
        private PictureBox pbRunwaySand;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread; WinForms controls have to be
        /// touched from the UI thread, through ProgressChanged, RunWorkerCompleted or Invoke, not
        /// from DoWork.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwSendFile;
        private Button btnMissingFiles;
        private Label lblMissingFiles;
        private Button button2;
        private System.Windows.Forms.Timer timerTakeOff;
        private PictureBox pbChartTakeOffRight;
        private PictureBox pbChartTakeOffLeft;
        private Label lblDevTakeOff;
        private PictureBox pb50;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        /// <summary>
        /// rbKilo, rbLbs and rbGal are RadioButtons; radio buttons placed in the same container
        /// with AutoCheck on uncheck each other when one is selected.
        /// </summary>
        private RadioButton rbKilo;
        private RadioButton rbLbs;
        private Label lblPrecipTaxiOut;
        private Label lblWind;
        private Label lblWeather;
        private PictureBox pbSnow13;
        private PictureBox pbRain9;
        private PictureBox pbSnow6;
        private PictureBox pbSnow2;
        private PictureBox pbSnow1;
        private PictureBox pbSnow3;
        private PictureBox pbRain6;
        private PictureBox pbRain2;
        private PictureBox pbRain1;
        private PictureBox pbRain3;
        private PictureBox pbEmpty;
        /// <summary>
        /// The two RichTextBox fields start null like every other control reference here.
        /// </summary>
        private RichTextBox richMetarTakeOff;
        private RichTextBox richMetarLanding;
        private PictureBox pbAirport;
        private Button btnGoogleEarth;
        private CheckBox ckbAutoRefreshGE;
        private System.Windows.Forms.Timer timerGE;
        private System.Windows.Forms.Timer timerTouchDown;
        /// <summary>
        /// pBoxAircraft is public, unlike the PictureBoxes around it.
        /// </summary>
        public PictureBox pBoxAircraft;
        private RichTextBox rbInfoDebrief;
        private Button btnDebrief;
        private Label lblInfoDebrief;
        private Button btnTakeoffLanding;
        private CheckBox cbRaas;
        private CheckBox cbTaxi;
        private RadioButton rbGal;
        private System.Windows.Forms.Timer timerSound;
        /// <summary>
        /// bgwSound follows the same threading rule as bgwSendFile: its DoWork runs off the UI
        /// thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwSound;
        private CheckBox cbGate;
        private CheckBox cbTaxiApp;
        /// <summary>
        /// bgwTaxi is a third BackgroundWorker; fields it writes during DoWork can be read by
        /// UI-thread timer handlers at the same time, since nothing here synchronises them.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwTaxi;
    }
}
