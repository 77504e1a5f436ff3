/*
 * Declares, as static members of the main form, the FSUIPC offsets the program exchanges with the
 * simulator, plus flags, counters, strings and 45-slot arrays that any code in MainForm and other
 * classes can read and change. Every Offset<T> built without a group name joins the FSUIPC
 * client's default group, so one FSUIPCConnection.Process() call without a name reads all of them
 * together. Offsets built with a group name ("Saveflight", "Loadflight", "ICAO", "Message") are
 * only exchanged when Process is called with that name. Static initializers run once, in the order
 * written, before MainForm is first used, so a field can only rely on values of fields declared
 * above it. The SIMCONNECT symbol applies only to this source file, and C# requires it to come
 * before any other code.
 */
#define SIMCONNECT

using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace FsQC
{
    public partial class MainForm : Form
    {
        // https://www.fsuipc.com/doc_fs2020/sharing.htm

        // FSUIPC Offsets with shared class FSUIPC
        //
        public static Offset<double> Visibility = new Offset<double>(0x2DF0);
        /// <summary>
        /// Offset&lt;T&gt; reads as many bytes from its address as T holds: byte and sbyte 1, short
        /// 2, int and float 4, long and double 8. The type chosen for each field therefore fixes
        /// how much memory it covers, here 2 signed bytes at 0x4c0.
        /// </summary>
        public static Offset<short> VisibilityNM = new Offset<short>(0x4c0);
        public static Offset<short> Temperature = new Offset<short>(0xE8C);
        public static Offset<short> Runwayheading = new Offset<short>(0x870);
        public static Offset<sbyte> Locneedle = new Offset<sbyte>(0xC48);
        public static Offset<short> Glideslope = new Offset<short>(0x872);
        public static Offset<sbyte> Glideneedle = new Offset<sbyte>(0xC49);
        public static Offset<short> NavIls = new Offset<short>(0x350);
        public static Offset<short> NavIls2 = new Offset<short>(0x352);
        /// <summary>
        /// Savingflight at 0x3F00 is in the default group, while the 252-byte text just after it at
        /// 0x3F04 is in the "Saveflight" group, so the two are exchanged by different Process
        /// calls. Loadingflight, Loadflight and fligh use the same two addresses.
        /// </summary>
        public static Offset<short> Savingflight = new Offset<short>(0x3F00);
        public static Offset<string> Saveflight = new Offset<string>("Saveflight", 0x3F04, 252);
        public static Offset<int> SurfaceCond = new Offset<int>(0x31EC);            // Surface Conditions , weatherForm1.surfaceCondition(false),0) - dry
        public static Offset<float> Omarkerlat = new Offset<float>(0x1118);
        public static Offset<float> Omarkerlon = new Offset<float>(0x111c);
        public static Offset<float> Mmarkerlat = new Offset<float>(0x110c);
        public static Offset<float> Mmarkerlon = new Offset<float>(0x1110);
        public static Offset<float> Imarkerlat = new Offset<float>(0x1100);
        public static Offset<float> Imarkerlon = new Offset<float>(0x1104);
        public static Offset<short> OmarkerActive = new Offset<short>(0xBB0);
        public static Offset<short> MmarkerActive = new Offset<short>(0xBAE);
        public static Offset<short> ImarkerActive = new Offset<short>(0xBAC);
        public static Offset<byte> PrecipRate = new Offset<byte>(0x4CB);
        public static Offset<byte> PrecipCond = new Offset<byte>(0x4CC);
        public static Offset<byte> cloud = new Offset<byte>(0x4CE);
        public static Offset<int> PushBack = new Offset<int>(0x31F0);            // Pushback demand==8
        public static Offset<short> DewPoint = new Offset<short>(0x4C8);
        /// <summary>
        /// The second argument of a string offset is the number of bytes read: 8 here, 4 for the
        /// ICAO fields below, and 252 or 256 for the path and plan texts.
        /// </summary>
        public static Offset<string> NameWayPoint = new Offset<string>(0x60A4, 8);
        public static Offset<string> PrevNameWayPoint = new Offset<string>(0x6081, 8);
        public static Offset<string> ApproachName = new Offset<string>(0x6140, 8);
        public static Offset<string> ApproachTrans = new Offset<string>(0x6154, 8);
        public static Offset<double> DisWayPoint = new Offset<double>(0x6048);
        public static Offset<double> Dis2WayPoints = new Offset<double>(0x60F4);
        /// <summary>
        /// latPrevWayP and lonPrevWayP are adjacent 8-byte doubles at 0x608C and 0x6094. latWayP
        /// and lonWayP repeat that layout at 0x60AC and 0x60B4.
        /// </summary>
        public static Offset<double> latPrevWayP = new Offset<double>(0x608C);
        public static Offset<double> lonPrevWayP = new Offset<double>(0x6094);
        public static Offset<double> latWayP = new Offset<double>(0x60AC);
        public static Offset<double> lonWayP = new Offset<double>(0x60B4);
        public static Offset<byte> RwWayPoint = new Offset<byte>(0x6108);
        public static Offset<int> ApproachType = new Offset<int>(0x6160);
        public static Offset<int> ApproachMode = new Offset<int>(0x60FC);
        public static Offset<int> totalWayPoints = new Offset<int>(0x6120);
        public static Offset<int> countWayPoints = new Offset<int>(0x616C);
        public static Offset<string> icaoNearWeather = new Offset<string>(0xE80, 4);     // Weather from Position
        /// <summary>
        /// The six nearest-airport entries follow a fixed stride. Each ICAO text starts 0x14 (20)
        /// bytes after the previous one, running from 0x658 to 0x6bc, and each distance sits 0x10
        /// bytes after its own ICAO; for example, 0x658 + 0x10 = 0x668 for icaoNeardist.
        /// icaoNearalt, at 0x664, sits 12 bytes after the first ICAO.
        /// </summary>
        public static Offset<string> icaoNear = new Offset<string>(0x658, 4);          // ICAO Near:
        public static Offset<string> icaoNear1 = new Offset<string>(0x66c, 4);
        public static Offset<string> icaoNear2 = new Offset<string>(0x680, 4);
        public static Offset<string> icaoNear3 = new Offset<string>(0x694, 4);
        public static Offset<string> icaoNear4 = new Offset<string>(0x6a8, 4);
        public static Offset<string> icaoNear5 = new Offset<string>(0x6bc, 4);
        public static Offset<float> icaoNeardist = new Offset<float>(0x668);
        public static Offset<float> icaoNear1dist = new Offset<float>(0x67c);
        public static Offset<float> icaoNear2dist = new Offset<float>(0x690);
        public static Offset<float> icaoNear3dist = new Offset<float>(0x6a4);
        public static Offset<float> icaoNear4dist = new Offset<float>(0x6b8);
        public static Offset<float> icaoNear5dist = new Offset<float>(0x6cc);
        /// <summary>
        /// ai1 to ai6 start at 0xF096 and step by 0x28 (40) bytes: 0xF096, 0xF0BE, 0xF0E6, 0xF10E,
        /// 0xF136, 0xF15E. The latAi/lonAi pairs use the same 40-byte step from 0xF084/0xF088, and
        /// each ai text lies 0x12 bytes after its latitude (0xF084 + 0x12 = 0xF096).
        /// </summary>
        public static Offset<string> ai1 = new Offset<string>(0xF096, 15);               // ICAO of Ai
        public static Offset<string> ai2 = new Offset<string>(0xF0BE, 15);               // ICAO of Ai
        public static Offset<string> ai3 = new Offset<string>(0xF0E6, 15);               // ICAO of Ai
        public static Offset<string> ai4 = new Offset<string>(0xF10E, 15);               // ICAO of Ai
        public static Offset<string> ai5 = new Offset<string>(0xF136, 15);               // ICAO of Ai
        public static Offset<string> ai6 = new Offset<string>(0xF15E, 15);               // ICAO of Ai
        public static Offset<float> latAi1 = new Offset<float>(0xF084);                  // Lat of Ai
        public static Offset<float> lonAi1 = new Offset<float>(0xF088);                  // Lon of Ai
        public static Offset<float> latAi2 = new Offset<float>(0xF0AC);                  // Lat of Ai
        public static Offset<float> lonAi2 = new Offset<float>(0xF0B0);                  // Lon of Ai
        public static Offset<float> latAi3 = new Offset<float>(0xF0D4);                  // Lat of Ai
        public static Offset<float> lonAi3 = new Offset<float>(0xF0D8);                  // Lon of Ai
        public static Offset<int> Navlon1 = new Offset<int>(0x864);
        public static Offset<int> Navlat1 = new Offset<int>(0x85c);
        public static Offset<int> Navlat2 = new Offset<int>(0x84c);
        public static Offset<int> Navlat1Check = new Offset<int>(0x874);
        public static Offset<int> Navlon1Check = new Offset<int>(0x878);
        public static Offset<int> Navhold = new Offset<int>(0x7c4);
        public static Offset<int> Apphold = new Offset<int>(0x800);
        public static Offset<int> Bcrhold = new Offset<int>(4);
        public static Offset<int> Elevation = new Offset<int>(0x86C);            // Airport elevation
        public static Offset<byte> HDgF = new Offset<byte>(0xb69);
        public static Offset<byte> AsiF = new Offset<byte>(0xb65);
        public static Offset<byte> AltF = new Offset<byte>(0xb66);
        public static Offset<byte> AttF = new Offset<byte>(0xb67);
        public static Offset<byte> VsiF = new Offset<byte>(0xb6e);
        public static Offset<byte> EngF = new Offset<byte>(0xb6b);
        public static Offset<byte> PitF = new Offset<byte>(0xb71);
        public static Offset<int> Ground2 = new Offset<int>(0x55C);
        public static Offset<int> Surface = new Offset<int>(0x31E8);
        public static Offset<short> Com1 = new Offset<short>(0x34E);
        public static Offset<byte> GearLever737 = new Offset<byte>(0x6576);      // PMDG Boeings https://www.fsuipc.com/forum/viewtopic.php?f=6&t=7202
        public static Offset<byte> GearLever747 = new Offset<byte>(0x65D8);
        public static Offset<byte> AutoPilotPmdg737 = new Offset<byte>(0x6537);
        public static Offset<byte> AutoPilotPmdg747 = new Offset<byte>(0x65A9);
        /// <summary>
        /// AutoPilotPmdg777 is a 2-byte short, so it covers 0x6570 and 0x6571. AutoSpeedPmdg777
        /// starts right after it, at 0x6572.
        /// </summary>
        public static Offset<short> AutoPilotPmdg777 = new Offset<short>(0x6570);
        public static Offset<byte> AutoSpeedPmdg737 = new Offset<byte>(0x653c);
        /// <summary>
        /// AutoSpeedPmdg747 uses the same address as AutoSpeedPmdg737 (0x653c), so both fields read
        /// the same byte.
        /// </summary>
        public static Offset<byte> AutoSpeedPmdg747 = new Offset<byte>(0x653c);
        public static Offset<byte> AutoSpeedPmdg777 = new Offset<byte>(0x6572);
        public static Offset<byte> GearPmdg = new Offset<byte>(0x643C);
        public static Offset<byte> FlapPmdg737 = new Offset<byte>(0x65FD);
        public static Offset<byte> FlapPmdg737Takeoff = new Offset<byte>(0x65F9);
        public static Offset<byte> FlapPmdg747 = new Offset<byte>(0x6C81);
        public static Offset<byte> FlapPmdg777 = new Offset<byte>(0x65B1);
        public static Offset<byte> SpoilerPmdgArm777 = new Offset<byte>(0x65B0);
        public static Offset<byte> SpoilerPmdgArm = new Offset<byte>(0x6558);
        public static Offset<byte> FromTo = new Offset<byte>(0xC4B);              // To / From flag
        public static Offset<byte> GsAlive = new Offset<byte>(0xC4C);             // sglideslope alive
        public static Offset<byte> LocVor = new Offset<byte>(0xC4D);              // 1 = LOC / 0 = VOR
        /// <summary>
        /// slot1 copies 3840 bytes, 0xF080 to 0xFF7F, in one read. The ai1 to ai6 and latAi/lonAi
        /// fields above all fall inside this range, so those bytes are also read separately through
        /// them.
        /// </summary>
        public static Offset<byte[]> slot1 = new Offset<byte[]>(0xF080, 3840);
        /// <summary>
        /// slotC1 covers 1920 bytes, from 0xD840 to 0xDFBF.
        /// </summary>
        public static Offset<byte[]> slotC1 = new Offset<byte[]>(0xD840, 1920);
        /// <summary>
        /// Gslot1 has the same length as slot1 but sits 0x1000 lower, covering 0xE080 to 0xEF7F.
        /// GslotN and Gmodel follow the same 0x1000 shift against slotN and model (0xF004 to
        /// 0xE004, 0xF06A to 0xE06A).
        /// </summary>
        public static Offset<byte[]> Gslot1 = new Offset<byte[]>(0xE080, 3840);
        /// <summary>
        /// GslotC1 has the same length as slotC1 but sits 0x800 lower, covering 0xD040 to 0xD7BF.
        /// </summary>
        public static Offset<byte[]> GslotC1 = new Offset<byte[]>(0xD040, 1920);
        public static Offset<double> gpsAlt = new Offset<double>(0x6020);
        public static Offset<int> Ias = new Offset<int>(0x2BC);                    // Indicated airspeed float (A == 128)
        public static Offset<int> Asg = new Offset<int>(0x2b4);                    // Indicated airspeed integer (A == 128)
        public static Offset<double> Iasg = new Offset<double>(0x6030);            // gps indicated airspeed (knots) double
        public static Offset<double> Throttle = new Offset<double>(0x3ae8);        // throttle 0-16383
        public static Offset<double> Dheight = new Offset<double>(0x3428);         // Aircraft height above ground int [metres * 256]
        public static Offset<int> Vst = new Offset<int>(0x30c);                    // Vertical speed
        public static Offset<int> Vsp = new Offset<int>(0x2C8);                    // Vertical speed per second
        public static Offset<double> Reverser = new Offset<double>(0x207c);
        public static Offset<int> Spoilers = new Offset<int>(0xbd0);
        public static Offset<float> SpoilersAB = new Offset<float>(0xaf04);
        public static Offset<int> Spoilersarmed = new Offset<int>(0xbcc);
        /// <summary>
        /// Pitch, Bank and Aoa are 8-byte doubles at 0x2f70, 0x2f78 and 0x2ED0. Pitch2/Pitchf and
        /// Bank2/Bankf/BankR are 4-byte ints at 0x578 and 0x57c, so the two families differ in both
        /// address and type.
        /// </summary>
        public static Offset<double> Pitch = new Offset<double>(0x2f70);           // It uses SDK
        public static Offset<int> Pitch2 = new Offset<int>(0x578);
        public static Offset<double> Bank = new Offset<double>(0x2f78);            // It uses SDK
        public static Offset<int> Bank2 = new Offset<int>(0x57c);
        public static Offset<short> ElevTrim = new Offset<short>(0xBC0);
        public static Offset<short> Elevator = new Offset<short>(0xBB2);
        /// <summary>
        /// BankR repeats 0x57c, already used by Bank2 and, further down, by Bankf, so three fields
        /// read the same four bytes.
        /// </summary>
        public static Offset<int> BankR = new Offset<int>(0x057c);
        public static Offset<short> Throt = new Offset<short>(0x88C);
        /// <summary>
        /// Koll and QNH, further down, both read the same 2 bytes at 0x330.
        /// </summary>
        public static Offset<short> Koll = new Offset<short>(0x330);               // QNH Kollsman
        public static Offset<short> UnitMtrOrFt = new Offset<short>(0xC18);
        public static Offset<int> Ialt = new Offset<int>(0x3324);                  // Indicated altitude (*int (number m)
        public static Offset<int> Ialt2 = new Offset<int>(0x3544);                 // autopilot altitude hold in feet
        public static Offset<short> Rud = new Offset<short>(0xBBC);
        public static Offset<short> aileron = new Offset<short>(0xBB6);
        /// <summary>
        /// elevator here and Elevator above differ only in letter case. C# treats them as two
        /// distinct fields, and both read the short at 0xBB2.
        /// </summary>
        public static Offset<short> elevator = new Offset<short>(0xBB2);
        public static Offset<byte> phase = new Offset<byte>(0x66666); // 0x66666  Boeing 737 NG3 Flight Phase
        public static Offset<short> Fsversion = new Offset<short>(0x3308);
        public static Offset<byte> FSversionNumber = new Offset<byte>(0x3124);     // FS number version
        /// <summary>
        /// Fsuipcversion (0x3306) and FsuipcversionLetter (0x3304) are adjacent 2-byte reads.
        /// Wideserverversion and, further down, Fsuipc share 0x3322.
        /// </summary>
        public static Offset<short> Fsuipcversion = new Offset<short>(0x3306);         // FSUIPC 5.148 current version 2004
        public static Offset<short> FsuipcversionLetter = new Offset<short>(0x3304);         // FSUIPC 5.148 current version 2004 letter a,b,c etc
        public static Offset<short> Wideserverversion = new Offset<short>(0x3322);         // Wide server 12.14
        /// <summary>
        /// statusFS and Statusfs, further down, both read the byte at 0x3365. LoadingstatusFS is
        /// the byte just before it.
        /// </summary>
        public static Offset<byte> statusFS = new Offset<byte>(0x3365);       // Status FS
        public static Offset<byte> LoadingstatusFS = new Offset<byte>(0x3364);
        public static Offset<byte> statusFS2020 = new Offset<byte>(0x62b);       // Status FS
        public static Offset<short> DayYear = new Offset<short>(0x23E);            // Day of the year: Jan. the 1st == 0. FS2020
        public static Offset<short> Year = new Offset<short>(0x240);               // Year since 1900
        /// <summary>
        /// yea reads the same two bytes as Year but as unsigned. A raw 0x8000 gives -32768 through
        /// Year and 32768 through yea; below 0x8000 both agree.
        /// </summary>
        public static Offset<ushort> yea = new Offset<ushort>(0x240);
        public static Offset<double> Absotime = new Offset<double>(0x230);
        public static Offset<short> Parkingbrakes = new Offset<short>(0xBC8);            // Parking brakes
        /// <summary>
        /// weekDay (0x243) and mont (0x244) lie inside fsZuluDateTime's range, and da (0x23d) lies
        /// inside both date-time blocks.
        /// </summary>
        public static Offset<byte> weekDay = new Offset<byte>(0x243);    // Day FS2020 x023b
        public static Offset<byte> mont = new Offset<byte>(0x244); // month of the year: January == 1.
        public static Offset<byte> da = new Offset<byte>(0x23d);   // Day month in the year: Jan 15 == 15   FS2020  x235
        public static Offset<short> PauseW = new Offset<short>(0x262);                // Paused by WM_USER:   unused
        public static Offset<short> PauseR = new Offset<short>(0x264);                // Is paused or not FS2020 0x25c
        public static Offset<byte> crash = new Offset<byte>(0X832);     // No crash == 0
        /// <summary>
        /// Icao and IcaoGpsDes share the "ICAO" group, so they refresh only on Process("ICAO").
        /// icaoDES reads 4 of IcaoGpsDes's bytes at 0x6137 in the default group, so between those
        /// calls the two can hold different text.
        /// </summary>
        public static Offset<string> Icao = new Offset<string>("ICAO", 0xD004, 5);
        public static Offset<string> IcaoGpsDes = new Offset<string>("ICAO", 0x6137, 5);
        /// <summary>
        /// Pathexe spans 256 bytes, from 0x3E00 to 0x3EFF, ending just before Savingflight's
        /// 0x3F00.
        /// </summary>
        public static Offset<string> Pathexe = new Offset<string>(0x3E00, 256);
        public static Offset<byte> airlin = new Offset<byte>(0x250);               // Airline ID (int)
        public static Offset<byte> genera = new Offset<byte>(0x251);               // Flight Number (int)
        /// <summary>
        /// As its comment states, the raw value is the rate times 256: 256 means normal rate, 512
        /// means double and 128 means half.
        /// </summary>
        public static Offset<short> simrate = new Offset<short>(0xc1a);                // Simulation rate * 256
        public static Offset<byte> zuluHour = new Offset<byte>(0x23b); // FS2020
        public static Offset<byte> zuluMinut = new Offset<byte>(0x23c);  // FS2020
        public static Offset<byte> LocalHour = new Offset<byte>(0x238);
        public static Offset<byte> LocalMinut = new Offset<byte>(0x239);
        public static Offset<byte> second = new Offset<byte>(0x23a);
        public static Offset<int> howManySta = new Offset<int>(0x13FC);             // white lights == value 130
        public static Offset<short> Ground = new Offset<short>(0x366);             // On the ground
        public static Offset<double> fuelFlow1 = new Offset<double>(0x918);        // pph
        public static Offset<double> fuelFlow2 = new Offset<double>(0x9B0);        // pph
        public static Offset<double> fuelFlow3 = new Offset<double>(0xA48);        // pph
        public static Offset<double> fuelFlow4 = new Offset<double>(0xAE0);        // pph
        public static Offset<short> FuelWpG = new Offset<short>(0xaf4);            // total fuel weight in pounds Pounds per US gallon of fuel
        public static Offset<int> FueltotalCapGal = new Offset<int>(0x1240);       // total fuel capacity in Gallons Maximum total tank capacity in Gallons
        public static Offset<int> Fueltotal = new Offset<int>(0x1264);             // total fuel weight in gallons Actual total fuel weight number from fuel tank on simulation Gallons Calculated from total weight Actual FuelWeightPound value
        public static Offset<int> FueltotalLBS = new Offset<int>(0x126C);          //  total fuel weight in pounds- Actual total fuel weight number from fuel tank on simulation Pounds Actual fuel weight
        public static Offset<int> MaxGrossW = new Offset<int>(0x1334);             //  maximum weight of the aircraft Pounds Maximum gross weight of aircraft
        public static Offset<int> EmptyW = new Offset<int>(0x1330);                // empty weight of the aircraft Pounds Empty Weight
        public static Offset<int> Payload = new Offset<int>(0x3bFC);               // Payload in lbs Pounds ?
        public static Offset<string> icaoDES = new Offset<string>(0x6137, 4);         // Destination ICAO
        public static Offset<string> aircraftName = new Offset<string>(0x3D00, 30);            // Aircraft Name xAA3D
        public static Offset<string> airlineName = new Offset<string>(0x3148, 24);             // Airline Name FS2020 xC448
        public static Offset<string> nameAircraftFligh = new Offset<string>(0x3130, 24);       // Name of the flight plane xC430
        public static Offset<string> aircraftTail = new Offset<string>(0x313C, 24);            // Aircraft Tail FS2020 xC43C
        public static Offset<string> flightpla = new Offset<string>(0x130, 256);               // read flightplan dep/des from TrackIR
        /// <summary>
        /// fligh reads 256 bytes at 0x3F04, four more than the 252 used by Saveflight and
        /// Loadflight, and it sits in the default group.
        /// </summary>
        public static Offset<string> fligh = new Offset<string>(0x3F04, 256);                  // save flightplan 252
        public static Offset<string> lastFlightSaved = new Offset<string>(0x400, 128);         // Last flight
        public static Offset<float> icaoNearalt = new Offset<float>(0x664);
        public static Offset<double> longitudeAircraft = new Offset<double>(0x6018);
        public static Offset<double> lattitudeAircraft = new Offset<double>(0x6010);
        /// <summary>
        /// groundTeleport repeats Ground2's address, 0x55C. From 0x558 to 0x583 these fields sit
        /// back to back: spdTeleport 0x558, groundTeleport 0x55C, latTeleport 0x560–0x567,
        /// lonTeleport 0x568–0x56F, altTeleportLow 0x570, altTeleport 0x574, Pitch2 0x578, Bank2
        /// 0x57C and hdgTeleport 0x580.
        /// </summary>
        public static Offset<int> groundTeleport = new Offset<int>(0x55C);
        public static Offset<int> spdTeleport = new Offset<int>(0x558);
        public static Offset<long> latTeleport = new Offset<long>(0x560);
        public static Offset<long> lonTeleport = new Offset<long>(0x568);
        public static Offset<int> altTeleport = new Offset<int>(0x574);       // Teleport altitude
        public static Offset<int> altTeleportLow = new Offset<int>(0x570);    // Teleport altitude low
        public static Offset<uint> hdgTeleport = new Offset<uint>(0x580);
        public static Offset<short> slew = new Offset<short>(0x5dc);
        public static Offset<double> windD = new Offset<double>(0x2DE0);           // Wind
        public static Offset<double> windS = new Offset<double>(0x2DE8);
        public static Offset<byte> freeze = new Offset<byte>(0x3541); // Freeze Altitude, attitude, position
        public static Offset<int> AircraftATC = new Offset<int>(0x3324);
        /// <summary>
        /// latTeleport2 and lonTeleport2 are second fields on the same addresses and types as
        /// latTeleport and lonTeleport.
        /// </summary>
        public static Offset<long> latTeleport2 = new Offset<long>(0x560);         // Teleport position2 long
        public static Offset<long> lonTeleport2 = new Offset<long>(0x568);         // Teleport position2 long
        /// <summary>
        /// Asi, Alt, Att, Vsi, Eng and Pit repeat the addresses of AsiF, AltF, AttF, VsiF, EngF and
        /// PitF. Only HDgF (0xb69) has no twin.
        /// </summary>
        public static Offset<byte> Asi = new Offset<byte>(0xb65);
        public static Offset<byte> Alt = new Offset<byte>(0xb66);
        public static Offset<byte> Att = new Offset<byte>(0xb67);
        public static Offset<byte> Vsi = new Offset<byte>(0xb6e);
        public static Offset<byte> Eng = new Offset<byte>(0xb6b);
        public static Offset<int> NumEng = new Offset<int>(0xAEC);        // number of engines object visible 0-4
        public static Offset<byte> Pit = new Offset<byte>(0xb71);
        public static Offset<byte> FlapsPos = new Offset<byte>(0xBFC);
        public static Offset<byte> Flapfail = new Offset<byte>(0x32F8);
        public static Offset<byte> Flapfail2 = new Offset<byte>(0x341a);
        public static Offset<short> Flaps = new Offset<short>(0x30f0);
        public static Offset<short> Numberflaps = new Offset<short>(0x3bf8);       // Number of flap settings
        public static Offset<short> NumberflapsAlter = new Offset<short>(0x3bfa);  // Number of flap Alternating
        public static Offset<int> Flapfull = new Offset<int>(0xbdc);               // Airspeed max flaps up
        public static Offset<short> FlapsL = new Offset<short>(0x30e0);            // Left Flap position 16383=fully dow
        public static Offset<short> FlapsR = new Offset<short>(0x30E4);            // Right Flap poi
        public static Offset<byte> FlapSpeedExceed = new Offset<byte>(0xB4E);      // Flaps Speed exceeded == 0
        public static Offset<byte> GearSpeedExceed = new Offset<byte>(0xB4F);      // Gear Speed exceeded == 0
        /// <summary>
        /// Gear, GearN, GearR and GearL are four consecutive 4-byte ints, filling 0x0BE8 to 0x0BF7.
        /// </summary>
        public static Offset<int> Gear = new Offset<int>(0x0BE8);                   // Gear position 16383
        public static Offset<int> GearN = new Offset<int>(0x0BEc);                  // Nose Gear position 16383
        public static Offset<int> GearR = new Offset<int>(0x0BF0);                  // Right Gear position 16383
        public static Offset<int> GearL = new Offset<int>(0x0BF4);                  // Left Gear position 16383
        public static Offset<int> Galt = new Offset<int>(0x31E4);                   // Autopilot activate hold altitude == 1
        public static Offset<ushort> GaltChart = new Offset<ushort>(0x20);           // Autopilot altitude return in METRES FS2020 SDK FS_SYSTEM_VARIABLE_GROUND_ALTITUDE
        public static Offset<int> Ap = new Offset<int>(0x7BC);                      // ActivaAP inactivAP =2
        /// <summary>
        /// ApAddOn1, ApAddOn2 and AtAddOn are single bytes at consecutive addresses 0xAF01 to
        /// 0xAF03. SpoilersAB, a 4-byte float at 0xAF04, follows right after them.
        /// </summary>
        public static Offset<byte> ApAddOn1 = new Offset<byte>(0xAF01);             // Auto Pilot ActivA/p 32768
        public static Offset<byte> ApAddOn2 = new Offset<byte>(0xAF02);             // Autopilot activate hold == 1
        public static Offset<byte> AtAddOn = new Offset<byte>(0xAF03);              // Auto Throttle ActivA/p 1280
        public static Offset<int> At = new Offset<int>(0x7dc);                      // Autothrotle activate hold == 1
        public static Offset<int> Apaltitude = new Offset<int>(0x7D4);              // Autopilot altitude return in METRES
        public static Offset<int> Apaltitude2 = new Offset<int>(0x798);             // Autopilot altitude return in METRES
        public static Offset<ushort> Windaircraft = new Offset<ushort>(0xE90);      // wind aircraft
        public static Offset<ushort> Winddirection = new Offset<ushort>(0xE92);    // wind direction
        public static Offset<int> ETA = new Offset<int>(0x619C);                    // ETA
        public static Offset<int> ETE = new Offset<int>(0x6198);                    // ETE
        public static Offset<byte> Stall = new Offset<byte>(0x36C);                 // Stall warning activate == 1
        public static Offset<byte> Overspeed = new Offset<byte>(0x36D);        // Overspeed warning activate == 1
        public static Offset<short> GforceTD = new Offset<short>(0x11B8);           // Gforce best == 20,48
        public static Offset<double> Gforcemin = new Offset<double>(0x34D8);        // Gforce Minimum
        public static Offset<double> Gforcemax = new Offset<double>(0x34D0);        // Gforce max
        public static Offset<short> Gforce = new Offset<short>(0x11BA);             // Gforce 4096
        public static Offset<short> AOA = new Offset<short>(0x11BE);                // Angole of attack
        public static Offset<int> Bankf = new Offset<int>(0x57c);                   // Previous degrees
        public static Offset<int> Pitchf = new Offset<int>(0x578);                  // Previous degrees
        public static Offset<double> Aoa = new Offset<double>(0x2ED0); // It uses SDK
        /// <summary>
        /// The trailing true marks Message and MessageTime as write-only, so the client sends them
        /// but never reads them back. Both are in the "Message" group, so they go out together on
        /// Process("Message") and never on default-group calls.
        /// </summary>
        public static Offset<string> Message = new Offset<string>("Message", 0x3380, 128, true);
        public static Offset<short> MessageTime = new Offset<short>("Message", 0x32FA, true);
        public static Offset<double> Course = new Offset<double>(0x6040);          // magnetic course
        public static Offset<short> Mheading = new Offset<short>(0x2A0);            // Magnetic heading
        public static Offset<double> Heading = new Offset<double>(0x6038);         // gps GPS ground true heading (at 0 pitch and bank degrees  float)
        /// <summary>
        /// Loadingflight covers the same 0x3F00 as Savingflight; the two fields differ only in
        /// name.
        /// </summary>
        public static Offset<short> Loadingflight = new Offset<short>(0x3F00);      // Load flight FS2004
        /// <summary>
        /// Loadflight repeats Saveflight's address and 252-byte length but belongs to its own
        /// "Loadflight" group, so each is sent only by its own named Process call.
        /// </summary>
        public static Offset<string> Loadflight = new Offset<string>("Loadflight", 0x3F04, 252);
        /// <summary>
        /// fsLocalDateTime copies 10 raw bytes, 0x238 to 0x241, in one read. LocalHour, LocalMinut,
        /// second, zuluHour, zuluMinut, da, DayYear (0x23E–0x23F) and Year (0x240–0x241) each read
        /// part of that same range.
        /// </summary>
        public static Offset<byte[]> fsLocalDateTime = new Offset<byte[]>(0x238, 10);
        /// <summary>
        /// fsZuluDateTime covers 0x23b to 0x244. It overlaps the last seven bytes of
        /// fsLocalDateTime (0x23b to 0x241) and adds 0x242 to 0x244, which includes weekDay and
        /// mont.
        /// </summary>
        public static Offset<byte[]> fsZuluDateTime = new Offset<byte[]>(0x23b, 10);
        public static Offset<short> FrameRate = new Offset<short>(0x274);           // Simulation frame rate per second
        /// <summary>
        /// slotN (0xF004) and model (0xF06A) both lie below slot1's start at 0xF080, so slot1's
        /// bytes do not include them.
        /// </summary>
        public static Offset<short> slotN = new Offset<short>(0xF004);             // Offset to read number traffic aircraft
        public static Offset<short> GslotN = new Offset<short>(0xE004);            // Offset to read number ground traffic aircraft
        public static Offset<byte> model = new Offset<byte>(0xF06A);              // Model number traffic aircraft
        public static Offset<byte> Gmodel = new Offset<byte>(0xE06A);              // Model number ground traffic aircraft
        public static Offset<byte> Autobrake = new Offset<byte>(0x2F80);           // Autobrake in FS2004
        /// <summary>
        /// AutobrakeAB reads the same byte at 0x2F80 as Autobrake.
        /// </summary>
        public static Offset<byte> AutobrakeAB = new Offset<byte>(0x2F80);         // autobrake in Airbus ACA (http://www.prepar3d.com/SDKv3/LearningCenter/utilities/airbus_systems.html#systemcoding)
        /// <summary>
        /// AltChart repeats altTeleport's address, 0x574, with the same int type.
        /// </summary>
        public static Offset<int> AltChart = new Offset<int>(0x574);                // Chart altitude
        public static Offset<short> QNH = new Offset<short>(0x330);                 // QNH
        /// <summary>
        /// Galt4 repeats Galt's address, 0x31E4, with the same int type.
        /// </summary>
        public static Offset<int> Galt4 = new Offset<int>(0x31E4);                 // Activate Altitude _1 == ON  _0 == OFF
        public static Offset<short> Galt3 = new Offset<short>(0xb4c);               // Guard g-limiter
        public static Offset<short> Brakes = new Offset<short>(0xBC4);              // Normal brakes     GROUP_AXIS_BRAKE
        public static Offset<short> Windknots = new Offset<short>(0x4D8);           // wind knots FS 98
        public static Offset<int> lights = new Offset<int>(0xd0c);                 // lights gea,fl,lig
        public static Offset<byte> timeofday = new Offset<byte>(0x115E);            // Time 0-day 1-Night 2-Dawn 3-Dusk
        public static Offset<short> Engine1Start = new Offset<short>(0x894);        // Engine 1 Starter
        public static Offset<short> Engine2Start = new Offset<short>(0x92c);        // Engine 2 Starter
        public static Offset<short> Engine3Start = new Offset<short>(0x9C4);        // Engine 3 Starter
        public static Offset<short> Engine4Start = new Offset<short>(0xa5c);        // Engine 4 Starter
        public static Offset<byte> Brakingleft = new Offset<byte>(0xC01);           // Left brake value
        public static Offset<byte> Brakingright = new Offset<byte>(0xC00);          // Right brake value
        public static Offset<byte> Retractablegear = new Offset<byte>(0x60c);       // Retractable gear flag
        public static Offset<short> Wheelleft = new Offset<short>(0x268);           // Left landing wheel position
        public static Offset<short> Wheelnose = new Offset<short>(0x266);           // Nose landing wheel position
        public static Offset<short> Wheelright = new Offset<short>(0x26A);          // Right landing wheel position
        /// <summary>
        /// Fsuipc reads the same 0x3322 as Wideserverversion, with the same short type.
        /// </summary>
        public static Offset<short> Fsuipc = new Offset<short>(0x3322);             // FSUIPC 5.140 current version == 513
        /// <summary>
        /// Crash (a short at 0x840) and crash (a byte at 0x832) differ only in letter case and read
        /// different addresses.
        /// </summary>
        public static Offset<short> Crash = new Offset<short>(0x840);               // Crash, 32 bit MP only=05192
        /// <summary>
        /// Statusfs repeats statusFS at 0x3365, with the same byte type.
        /// </summary>
        public static Offset<byte> Statusfs = new Offset<byte>(0x3365);            // Status FS 0-Menu 2-In-game 7-FS2020
        public static Offset<int> Replay = new Offset<int>(0x628);                  // Replay demand==2
        public static Offset<int> Am = new Offset<int>(0x7E4);                      // Autopilot mastar activate == 1
        public static Offset<int> spoilerEquip = new Offset<int>(0x78C);            // spoiler equipped (set to true) 128
        public static Offset<short> reversEquip = new Offset<short>(0x333A);        // reverser equipped (set to true)	Vehicle classes, not aircraft

        // Variables
        public static bool backup = false, restart = false, erroroccur = false, restore2 = false, restore4 = false,
            pmdg737 = false, pmdg747 = false, pmdg777 = false, access1 = false, north = true, south = true, west = true, east = true, ils = true, sur = true,
            tower = true, wasInMenu = false, onTop = false, onRw=false, bgwstarted = false, remote = false, windowform4 = false, simconnected = false,
            windowform1 = false, connectToFSUIPC = false, runwaysLoaded = false, firstStart = false, form4isstarted = false, 
            IcaoNearLabel = false, fuelleak = false, gearfail = false, flapfail = false, enginefail = false, headingfail = false, altimeterfail = false,
            verticalfail = false, attitudefail = false, airspeedfail = false, pitotfail = false, failOccur = false, fbw = false, form1Show = false,
            findwaypoints = false, virusaccess = true;
        /// <summary>
        /// memAirline and memGeneral use the same byte type as the airlin and genera offsets above,
        /// so values copy between them without conversion.
        /// </summary>
        public static byte memAirline = 0, memGeneral = 0, flaps = 0;
        /// <summary>
        /// cccount and counterstart start at 1 rather than 0. allAirports starts at 0, and that is
        /// the value the airportsCriteriaDist initializer further down reads.
        /// </summary>
        public static int allAirports = 0, cccount = 1, xxx = 0, simMem = 0,
            countWayPoint = 0, counterstart = 1, countPoi = 0, icaoNearestElev = 0;
        /// <summary>
        /// elevDes and elevDep start at 33000, rwAirportElev2 at 20000, and rwMaxlength at 4000,
        /// which is below rwMinlength's 15000. These are only start values, since every field here
        /// is public and mutable.
        /// </summary>
        public static double dist = 0, wichEngine = 0, wichgear = 0, wichTank = 0,
            totalMem = 0, fueltotalgal = 0, elevDes = 33000, elevDep = 33000, magvarDes = 0, magvarDep = 0, rwMaxlength = 4000, rwMinlength = 15000,
            rwDistance = 300, rwDistance2 = 400, rwAirportElev = 0, rwAirportElev2 = 20000, payLoad = 0, fuelWpG = 0, gForce = 0;
        /// <summary>
        /// version "764" and FsQCversion "7.64" hold the same digits, without and with the dot.
        /// Most strings start empty, but nameAircraft starts as "Loading" and simversion as "FS".
        /// </summary>
        public static string datelog = "", runwaysfile = "", dateform4 = "", nameAircraft = "Loading", locationAircraftIcao = "", dateTimeFs = "",
            updateMessage = "", SetValueForText1 = "", fuelleakInfo = "", gearfailInfo = "", flapfailInfo = "", enginefailInfo = "", headingfailInfo = "",
            altimeterfailInfo = "", verticalfailInfo = "", attitudefailInfo = "", airspeedfailInfo = "", pitotfailInfo = "", currentName = "",
            currentCity = "", currentCountry = "", aircraftpicture = "", OSversion = "", IcaoNearLbl = "", icaoDe = "", icaoNearest = "",
            icaoNearest2 = "", icaoDepMem = "", datefs = "", flightplanMem = "", fsuipc = "", flight = "", widefs = "", flightplan = "", flightrules = "",
            VN = "", vn = "", version = "764", simversion = "FS", simversionfull = "", FsQCversion = "7.64", DepName = "", DesName = "", DepCity = "", FsQcPath = "",
            DesCity = "", DepCountry = "", DesCountry = "", gateFlightPlan = "", pathfsexe = "", runwayname = "";
        /// <summary>
        /// Form4 starts at location (0, 0) and size 1001 by 1100, with Form4Min true and Form4Max
        /// and form4Normal false.
        /// </summary>
        public static Point Form4Location = new Point(0, 0);
        public static Size Form4Size = new Size(1001, 1100);
        public static bool Form4Max = false, Form4Min = true, form4Normal = false, form1Setting = false;

#pragma warning disable CS8618

        public static string[] countIcaoA = new string[45];
        public static string[] countIcao = new string[45], icaao = new string[45], airportsCriteria = new string[45], countPapi = new string[45];
        public static string[] countNameA = new string[45], countName = new string[45], countCity = new string[45], countCtry = new string[45],
            countCtryCity = new string[45], citty = new string[45], counttry = new string[45], statte = new string[45], countStat = new string[45],
            uniqueCity = new string[45], nameWayPoint = new string[45], typeWayPoint = new string[45];
        public static int[] countSur = new int[45], countIls = new int[45], countRw = new int[45], countElev = new int[45], countLine = new int[45],
            countLen = new int[45];
        /// <summary>
        /// airportsCriteriaDist is sized by allAirports, which is still 0 when this initializer
        /// runs, so it starts as an empty array and later changes to allAirports do not resize it.
        /// </summary>
        public static double[] countMagv = new double[45], countLon = new double[45], countLat = new double[45], airportsCriteriaDist = new double[allAirports],
            latWayPoint = new double[45], lonWayPoint = new double[45], disWayPoint = new double[45], disMemWayPoint = new double[45];
        public static bool[] boolWayPoint = new bool[45];
#pragma warning restore CS8618

        /// <summary>
        /// appGuid is private, so it is reachable only within MainForm, and it holds a fixed
        /// GUID-format string.
        /// </summary>
        private static string appGuid = "c0a76b5a-12ab-45c5-b9d9-d693faa6e7b9";


    }
}
