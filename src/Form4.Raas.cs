/*
 * Runs runway and taxiway awareness for Form4. Each call to Raas ranks gates, runways and taxiways
 * by distance from the aircraft position read through MainForm, picks the runway or taxiway the
 * aircraft is on or approaching, and then either starts bgwSound or plays wav files from the sound
 * folder. The Gate, Rw and tw parallel arrays are reordered together by sorting fresh copies of
 * one key array, and after that the code reads indices 1 and 2 as the nearest entries. findGates
 * must fill the Gate arrays and countGates before Raas reads them. Fields such as rwnameMem,
 * twnameMem, TwUsed and the speed flags carry over between calls, so a callout is held back until
 * its reset condition is met. RwInfoRaas and metar build runway and weather text, and autoPlan
 * writes a flight plan from the nearest airport back to itself.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using System.Management;
using System.Media;
using static FsQC.MainForm;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Called repeatedly; every decision depends on fields left by earlier calls, so the order
        /// of the blocks below matters: runway search, approach check, backtrack check, reset,
        /// take-off capture, then taxiway and speed callouts.
        /// </summary>
        public void Raas()
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            // bg/cf are the headings of the two best runway candidates and bh/ck the aircraft
            // heading adjusted against each of them; bh and bg are also read by the approach check
            // further down.
            double bg = 0, cf = 0, bh = 0, ck = 0;
            int  i = 0;
            int maxRw, maxTw;


            // indexrw and indextw are the number of loaded runway and taxiway entries, with the
            // entries stored from index 1 upward.
            maxRw = indexrw;
            maxTw = indextw;

            int q = 1, r = 1;

            // Gate callouts run only after departure and before landing is flagged.
            if (departed && !raasLanded)
            {
                try
                {
                    // Recomputes distances only for slots 1..countGates-1 that findGates filled.
                    // Slot 0 keeps distance 0 and unused slots keep 9999, so after sorting they
                    // stay at the front and back.
                    while (q < countGates)
                    {

                        GateDistance[q] = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, GateLat[q], GateLon[q]);
                        ++q;
                    }
                    // Each Sort call sorts a fresh copy of the unsorted distances together with
                    // one companion array, so every Gate array is reordered by the same
                    // permutation. GateDistance itself must be sorted last, or the later calls
                    // would use an already sorted key and leave their arrays unchanged.
                    Array.Sort(GateDistance.ToArray(), GateName);
                    Array.Sort(GateDistance.ToArray(), GateNumber);
                    Array.Sort(GateDistance.ToArray(), GateLat);
                    Array.Sort(GateDistance.ToArray(), GateLon);
                    Array.Sort(GateDistance.ToArray(), GateType);

                    Array.Sort(GateDistance);

                    if (cbGate.Checked)
                    {
                        // Announces the nearest gate only when it is within 0.07 Nm (about 130 m),
                        // differs from the last announced number, has a number, and ground speed
                        // is under 10. Storing gnameMem keeps the same gate from being repeated.
                        if (GateDistance[1] < 0.07 && GateNumber[1] != gnameMem && GateNumber[1] != "" && iasg < 10)
                        {
                            File.AppendAllText("temp\\Log.txt", "gate: " + GateDistance[1] + "   " + GateName[1] + "   gNum: " + GateNumber[1] + "   gMem: " + gnameMem + Environment.NewLine);
                            gnameMem = GateNumber[1];
                            // playsound stays raised while the synchronous clips below play.
                            playsound = true;

                            string W = "", X = "", Y = "", Z = "", AA = "", AB = "", AC = "", AD = "", AE = "";

                            string sound = "sound//";
                            // SoundLocation is reassigned before each clip; PlaySync blocks the
                            // calling thread until that clip ends.
                            SoundPlayer voice = new SoundPlayer(sound);

                            // Names of one or two characters are spelled out one character per wav
                            // file, while longer names get only the approach clip. Example: name
                            // "B" plays approachgate.wav and then B.wav; Substring(1,1) throws on
                            // a one-character string, and the empty catch skips it.
                            if (GateName[1].Length < 3)
                            {
                                try
                                {
                                    voice.SoundLocation = sound + "approachgate.wav"; voice.PlaySync();
                                }
                                catch { }
                                try
                                {
                                    Z = GateName[1].Substring(0, 1);
                                    voice.SoundLocation = sound + Z + ".wav"; voice.PlaySync();
                                }
                                catch { }
                                try
                                {
                                    AA = GateName[1].Substring(1, 1);
                                    voice.SoundLocation = sound + AA + ".wav"; voice.PlaySync();
                                }
                                catch { }
                            }
                            if (GateName[1].Length > 2)
                            {
                                try
                                {
                                    voice.SoundLocation = sound + "approachgate.wav"; voice.PlaySync();
                                }
                                catch { }

                            }

                            // The gate number is read out one character at a time for up to three
                            // characters. For number "12" this plays 1.wav and 2.wav, and the
                            // third Substring throws and is skipped, so shorter numbers need no
                            // length checks.
                            try
                            {
                                W = GateNumber[1].Substring(0, 1);
                                voice.SoundLocation = sound + W + ".wav"; voice.PlaySync();
                            }
                            catch { }
                            try
                            {
                                X = GateNumber[1].Substring(1, 1);
                                voice.SoundLocation = sound + X + ".wav"; voice.PlaySync();
                            }
                            catch { }
                            try
                            {
                                Y = GateNumber[1].Substring(2, 1);
                                voice.SoundLocation = sound + Y + ".wav"; voice.PlaySync();
                            }
                            catch { }
                            playsound = false;
                        }
                    }
                }
                catch { }
            }

            // The runway search runs only on the ground (Ground == 1), and only while no runway is
            // held or right after a teleport. Clearing teleportAircraft makes the forced search
            // happen once.
            if ((rwname == "" || Form7.teleportAircraft) && MainForm.Ground.Value == 1)
            {
                Form7.teleportAircraft = false;


                q = 1;


                // A new deviation array is made each time, so index 0 stays 0 and indices 1..maxRw
                // get the centreline offsets.
                RwDeviation = new double[maxRw + 1];

                while (q <= maxRw)
                {

                    // Distance from the aircraft to each runway threshold, in the same unit
                    // Distance returns elsewhere (logged as Nm).
                    RwDistance[q] = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, RwLat[q], RwLon[q]);
                    ++q;
                }


                q = 1;

                while (q <= maxRw)
                {
                    // distDeviation takes only the aircraft position and reads the runway line
                    // from extEndLat/extEndLon and latRw/lonRw. These four fields must therefore
                    // be set for runway q before each call.
                    extEndLat = RwLatEnd[q];
                    extEndLon = RwLonEnd[q];
                    latRw = RwLat[q];
                    lonRw = RwLon[q];
                    RwDeviation[q] = distDeviation(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value);
                    ++q;
                }

                // Same copy-and-sort pattern as the gates: every Rw array follows the deviation
                // order, and RwDeviation is sorted last. After this the code treats entries 1 and
                // 2 as the runway ends whose centrelines lie closest.
                Array.Sort(RwDeviation.ToArray(), RwDistance);
                Array.Sort(RwDeviation.ToArray(), RwName);
                Array.Sort(RwDeviation.ToArray(), RwLat);
                Array.Sort(RwDeviation.ToArray(), RwLon);
                Array.Sort(RwDeviation.ToArray(), RwHdg);
                Array.Sort(RwDeviation.ToArray(), RwLength);
                Array.Sort(RwDeviation.ToArray(), RwLatEnd);
                Array.Sort(RwDeviation.ToArray(), RwLonEnd);
                Array.Sort(RwDeviation.ToArray(), RwElev);
                Array.Sort(RwDeviation.ToArray(), RwWidth);
                Array.Sort(RwDeviation);

                // Aircraft heading converted from radians to degrees (57.2957795 per radian),
                // minus mheading and rounded by Convert.ToInt16. ck starts equal to bh so that
                // each candidate runway gets its own adjusted copy.
                bg = RwHdg[1]; cf = RwHdg[2]; ck = bh = Convert.ToInt16((MainForm.Heading.Value * 57.2957795) - mheading);

                // When a runway heading lies near north, both values are shifted by 90 degrees and
                // then wrapped, so that a plain difference does not jump across 0/360. Example:
                // runway 005 and aircraft 355 become 95 and 445-360=85, which gives a difference
                // of 10.
                if (bg < 90)
                {
                    bh = bh + 90; bg = bg + 90;
                }
                if (bg > 270)
                {
                    bh = bh - 90; bg = bg - 90;
                }
                if (cf < 90)
                {
                    ck = ck + 90; cf = cf + 90;
                }
                if (cf > 270)
                {
                    ck = ck - 90; cf = cf - 90;
                }
                if (bh > 360)
                {
                    bh = bh - 360;
                }
                else if (bh < 0)
                {
                    bh = bh + 360;
                }
                if (ck > 360)
                {
                    ck = ck - 360;
                }
                if (ck < 0)
                {
                    ck = ck + 360;
                }
                if (bg > 360)
                {
                    bg = bg - 360;
                }
                else if (bg < 0)
                {
                    bg = bg + 360;
                }
                if (cf > 360)
                {
                    cf = cf - 360;
                }
                else if (bg < 0)
                {
                    cf = cf + 360;
                }
                // The deviation times 3.2808399 is the offset in feet, compared with half the
                // runway width in feet. Example: a 150 ft wide runway accepts up to 75 ft, about
                // 22.9 m. The heading must also be within 25 degrees of the runway heading, which
                // picks the end the aircraft is facing.
                if (RwDeviation[1] * 3.2808399 < RwWidth[1] / 2 && Math.Abs(bh - bg) < 25)
                {
                    N = 1;
                    lengthRW = Convert.ToInt16(RwLength[1]);
                    rwname = RwName[1];
                    raasRwWidth = RwWidth[1];
                    raasRwElev = RwElev[1];
                    endLat = extEndLat = RwLatEnd[1];
                    endLon = extEndLon = RwLonEnd[1];
                    lattrs = latRw = RwLat[1];
                    lontrs = lonRw = RwLon[1];
                    rwHdg = RwHdg[1];
                }
                else if (RwDeviation[2] * 3.2808399 < RwWidth[2] / 2 && Math.Abs(ck - cf) < 25)
                {
                    N = 2;
                    lengthRW = Convert.ToInt16(RwLength[2]);
                    rwname = RwName[2];
                    raasRwWidth = RwWidth[2];
                    raasRwElev = RwElev[2];
                    endLat = extEndLat = RwLatEnd[2];
                    endLon = extEndLon = RwLonEnd[2];
                    lattrs = latRw = RwLat[2];
                    lontrs = lonRw = RwLon[2];
                    rwHdg = RwHdg[2];
                }
                // onRw uses only the lateral offset of the closest centreline and ignores heading.
                // It gates the end-of-runway callouts further down.
                if (RwDeviation[1] * 3.2808399 < RwWidth[1] / 2) { onRw = 1; }
                else
                {
                    onRw = 0;
                }

                // A four-character name is reformatted. Characters 1-2 are the runway number and
                // character 3 is a designator code (0 none, 1 L, 2 R, 3 C). The opposite end is
                // the number plus 18, wrapped past 36. Example: number 27 with code 1 gives 27L;
                // 27+18=45-36=9, so the opposite is 09R.
                if (rwname.Length == 4)
                {
                    File.AppendAllText("temp\\Log.txt", time + " Rwname " + rwname + Environment.NewLine);

                    rw = rwname.Substring(3, 1);
                    rwname = rwname.Substring(1, 2);

                    i = Convert.ToInt16(rwname);
                    i = i + 18;
                    if (i > 36) i = i - 36;
                    rwnameOposite = i.ToString();
                    if (i < 10)
                        rwnameOposite = "0" + i.ToString();

                    if (rw == "0") { rw = ""; }
                    else if (rw == "1")
                    {
                        rwd = "left";
                        rw = "L";
                        rwnameOposite = rwnameOposite + "R";
                    }
                    else if (rw == "2")
                    {
                        rwd = "right";
                        rw = "R";
                        rwnameOposite = rwnameOposite + "L";
                    }
                    else if (rw == "3")
                    {
                        rwd = "center";
                        rw = "C";
                        rwnameOposite = rwnameOposite + "C";
                    }
                    rwname = rwname + rw;
                }





                // Acts only once per newly found runway, because rwnameMem is set to the new name
                // inside the block.
                if (rwname != rwnameMem && rwname != "")
                {
                    RwInfoRaas();

                    takeoffraas = false;



                    File.AppendAllText("temp\\Log.txt", "Distance 1 " + RwDistance[1] + " RwName: " + rwname + Environment.NewLine);
                    File.AppendAllText("temp\\Log.txt", "Distance 2 " + RwDistance[2] + " RwName" + RwName[2] + Environment.NewLine);

                    if (rwname.Length > 1)
                    {
                        rwnameMem = rwname;
                        backtrack2 = false;
                        time = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", time + " Find RW: " + rwname + " Oposite: " + rwnameOposite + Environment.NewLine);

                        // Before departure, the found runway becomes the departure runway on the
                        // label and in FlightChart. findrwdepart enables the take-off capture
                        // further down.
                        if (!departed)
                        {
                            findrwdepart = true;
                            lblCrsdepart.Text = FlightChart.runwayDep = runwaynameDep = runwayname = rwname;
                        }


                        // rw and rw2 become the first two characters of the formatted name, i.e.
                        // the two digits of the runway number.
                        try
                        {
                            rw = rwname.Substring(0, 1);
                        }
                        catch { }
                        try
                        {
                            rw2 = rwname.Substring(1, 1);
                        }
                        catch { }



                        // When no departure gate was shown ("NA"), the runway name takes the gate
                        // label and label100 is changed to match.
                        if (lblGateDep.Text == "NA")
                        {
                            lblGateDep.Text = rwname;
                            label100.Text = "RW :";
                        }

                        if (cbRaas.Checked && !raasLanded)
                        {
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                            time = DateTime.Now.ToString("HH:mm:ss");
                        }
                    }
                }
            }
            distDeviation(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value);
            // More than twice the runway width off the closest centreline clears raasLanded2,
            // which allows the approach callout again.
            if (RwDeviation[1] * 3.2808399 > RwWidth[1] * 2)
            {
                raasLanded2 = false;

            }

            if (cbRaas.Checked)
            {
                // The approach check needs all of these: within twice the runway width of a
                // centreline, no approach already announced, no runway held, and raasLanded2
                // clear.
                if (RwDeviation[1] * 3.2808399 < RwWidth[1] * 2 && !raasApproach && rwname == "" && !raasLanded2)
                {
                    // Heading must be between 25 and 90 degrees off one of the two candidates.
                    // That means crossing toward the runway rather than lined up with it, which
                    // the runway search above already covers.
                    if (Math.Abs(bh - bg) > 25 && Math.Abs(bh - bg) < 90 || Math.Abs(ck - cf) > 25 && Math.Abs(ck - cf) < 90)
                    {
                        double rwLength;
                        // Converts the runway length from feet to Nm (feet / about 3.28 / 1852) so
                        // it can be compared with the threshold distances. Example: 9843 ft gives
                        // about 1.62 Nm.
                        rwLength = RwLength[1] / 3.2808338 / 1852;
                        // Fires only while the offset is shrinking compared with the previous call
                        // (rwdevMem), and while both threshold distances are shorter than the
                        // runway, i.e. alongside it rather than beyond an end. The nearer end's
                        // raw name is announced.
                        if (RwDeviation[1] < rwdevMem && RwDistance[1] < rwLength && RwDistance[2] < rwLength)
                        {
                            if (RwDistance[1] < RwDistance[2]) { rwAname = RwName[1]; }
                            else
                            {
                                rwAname = RwName[2];
                            }
                            time = DateTime.Now.ToString("HH:mm:ss");
                            File.AppendAllText("temp\\Log.txt", time + " Approach 1: " + rwname + "  Distance 1: " + RwDistance[1] + "  Distance  2: " + RwDistance[2] + "  rwlength: " + rwLength + Environment.NewLine);

                            try
                            {
                                // rwAname is still in the raw four-character form, so indices 1-2
                                // hold the digits and index 3 holds the designator code. The
                                // mapping matches the one used for rwname.
                                rw = rwAname.Substring(1, 1);
                            }
                            catch { }
                            try
                            {
                                rw2 = rwAname.Substring(2, 1);
                            }
                            catch { }
                            try
                            {
                                rwd = rwAname.Substring(3, 1);
                                if (rwd == "0")
                                { rwd = ""; }
                                else if (rwd == "1")
                                {
                                    rwd = "left";
                                }
                                else if (rwd == "2")
                                {
                                    rwd = "right";
                                }
                                else if (rwd == "3")
                                {
                                    rwd = "center";
                                }

                            }
                            catch { }
                            raasApproach = true;
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }
                        // Stored on every call that passes the heading test, so the next call can
                        // tell whether the offset is still decreasing.
                        rwdevMem = RwDeviation[1];
                    }
                }

                // Runway-remaining callouts apply only before departure, on the runway, with Raas
                // enabled and no gate clip playing.
                if (!departed && cbRaas.Checked && onRw == 1 && !playsound)
                {
                    string sound = "sound//";
                    SoundPlayer voice = new SoundPlayer(sound);

                    // Above 35 ground speed, the distance to the far end (endLat/endLon) is
                    // converted from Nm to metres (times 1852). The worker is started in the
                    // 200-300 m and 450-550 m bands unless raas200 or raas500 is already set;
                    // those flags are cleared again by the reset block.
                    if (iasg > 35)
                    {
                        double distEnd = 0;

                        distEnd = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, endLat, endLon);

                        if (!bgwSound.IsBusy)
                        {

                            if (distEnd * 1852 < 300 && distEnd * 1852 > 200 && !raas200)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                            if (distEnd * 1852 < 550 && distEnd * 1852 > 450 && !raas500)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }

                    }

                }
            }

            // Backtrack check on the held runway: the aircraft heading (cg) is compared with the
            // runway heading (ch) using the same shift-and-wrap as above.
            if (rwname != "" && rwnameMem == rwname && !backtrack && !backtrack2)
            {
                double cg = 0, ch = 0;
                cg = Convert.ToInt16((MainForm.Heading.Value * 57.2957795) - mheading);
                ch = rwHdg;
                if (ch < 90)
                {
                    cg = cg + 90; ch = ch + 90;
                }
                else if (ch >= 270)
                {
                    cg = cg - 90; ch = ch - 90;
                }
                if (ch > 360)
                {
                    ch = ch - 360;
                }
                if (ch < 0)
                {
                    ch = ch + 360;
                }
                if (cg > 360)
                {
                    cg = cg - 360;
                }
                if (cg < 0)
                {
                    cg = cg + 360;
                }
                time = DateTime.Now.ToString("HH:mm:ss");
                // A difference above 90 means the aircraft faces away from the stored runway end.
                // Example: rwHdg 090 and aircraft 270 need no shift, so cg = 270-90 = 180 and a
                // backtrack is flagged, with the flight-chart counter recorded.
                cg = cg - ch;
                if (Math.Abs(cg) > 90)
                {
                    backTrackCounter = counterFlightChart;
                    backtrack = true;
                    backtrack2 = true;
                    File.AppendAllText("temp\\Log.txt", time + " BackTrack hp: " + cg + "  Hdg Rw: " + ch +
                        "  BT counter: " + backTrackCounter + Environment.NewLine);
                }
            }

            // Recomputes distDev for the held runway line (latRw/lonRw to extEndLat/extEndLon),
            // which the reset test below reads.
            distDeviation(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value);

            // Drops the runway when the aircraft leaves it sideways by more than half its width
            // below 35 kn, or when a backtrack was flagged. All remaining-distance flags are
            // cleared so the callouts can fire on the next runway.
            if (((distDev * 3.2808399 > raasRwWidth / 2 && ias < 35 && rwname != "") || backtrack))
            {
                time = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", time + " Reset rwname  Deviation: " + distDev * 3.2808399 + " ft.  " + raasRwWidth + " Ft." + Environment.NewLine);

                rwname = "";
                rwnameMem = "";
                raas200 = false;
                raas500 = false;
                raas1000 = false;
                raas1500 = false;
                raas2000 = false;
                raas2500 = false;
                backtrack = false;
                longlanding = false;
                // Before departure the departure runway display and charts are reset. After
                // departure, findrwdepart is raised so that a later runway can be captured again.
                if (!departed)
                { lblCrsdepart.Text = runwaynameDep = rwname;

                    takeoffraas = true;
                    PBchart.Image = imgChartPB;
                    imagePath = pbHorizontalPath.Image = horizontalpathReset;
                    lblRwlength.Visible = false;
                    lblDevTakeOff.Text = "";
                    
                }
                else
                {
                    findrwdepart = true;
                }
                N = 0;
                // Clearing raas allows the take-off capture block below to run again for the next
                // runway found.
                raas = false;
            }
            if (RwDeviation[1] * 3.2808399 > RwWidth[1] * 2 && rwname == "")
            {
                raasApproach = false;
                raasApproach2 = false;
            }

            // Take-off capture: before departure, moving above 10, past the first chart sample,
            // with a departure runway found, not yet captured, and not started airborne. raas set
            // at the end makes it run once per runway.
            if (!departed && iasg > 10 && counterFlightChart > 1 && runwaynameDep != "" && findrwdepart && !raas && label69.Text != "Started in the air at :")
            {
                double cghora = 0;
                // The bearing from threshold to far end is used to project a point 10000 along the
                // runway; endLat/endLon are then used as the runway end.
                cghora = DegreeBearing(latRw, lonRw, endLat, endLon);
                Extended(latRw, lonRw, 10000, cghora); //Calculate end point of the runway
                //runway length
                time = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", time + " raas rwlat: " + latRw + "  rwlon: " + lonRw + "  endlat: " + endLat + "  endlon: " + endLon + " rw " + rwname + Environment.NewLine);

                // lengthRw is the computed length in Nm, while lengthRW (different case) is the
                // stored length in feet from the runway data; both are logged for comparison.
                lengthRw = Distance(latRw, lonRw, endLat, endLon);
                File.AppendAllText("temp\\Log.txt", time + " Calculated RW Length : " + lengthRw + " Nm.  " + Math.Round(lengthRw * 1852 * 3.2808399) + " Ft." + Environment.NewLine);

                File.AppendAllText("temp\\Log.txt", time + " Runway.xml RW Length : " + Math.Round(lengthRW / 3.2808399 / 1852) + " Nm.  " + lengthRW + " Ft." + Environment.NewLine);

                lattrs = latRw;
                lontrs = lonRw;


                // Weather at take-off is captured here. metar must run before METARdecoded and
                // clouds are read, because it sets both of them, and it also sets dewpoint, which
                // the FS2020 branch below uses.
                weatherPrecipTakeOff = precipitation();
                imgPrecipTakeOff = imgPrecip;
                metarTakeOff = metar(MainForm.icaoNearest);
                metarTakeOffDecoded = METARdecoded;
                cloudsTakeOff = clouds;
                surfaceConditionTakeOff = surfaceCondition();

                getLights(2);


                // FS9 reads the visibility from a different offset and rescales it before storing.
                if (simversion != "FS9")
                {
                    visibilTakeOff = MainForm.Visibility.Value;
                }
                else
                {
                    visibilTakeOff = MainForm.VisibilityNM.Value * 10 * 1.852;
                }



                // Temperature and dew point offsets are scaled by 256, so an integer divide gives
                // whole degrees C.
                tempTakeOff = MainForm.Temperature.Value / 256;
                if (MainForm.simversion != "FS2020")
                {
                    dewPointTakeOff = MainForm.DewPoint.Value / 256;
                }
                else
                {
                    dewPointTakeOff = dewpoint;
                }
                elevTakeoff = Convert.ToInt32(raasRwElev);
                // FrameRate is logged as 32768 divided by the offset value.
                File.AppendAllText("temp\\Log.txt", time + " Take off RW: " + runwaynameDep + " at: " + icaoDep + " - Heading Aircraft: " + Convert.ToInt16(heading) + "  Rw Width: " + raasRwWidth + "  Rw Elev: " + raasRwElev + "  GSP: " + Math.Round(iasg) + "  Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);

                raas = true;
                timerTakeOff.Start();

            }
            // The taxiway logic runs only while no runway is held and either taxi option is
            // checked.
            q = 0;
            if (cbTaxi.Checked || cbTaxiApp.Checked)
            {
                if (rwname == "")
                {

                    // Fills TwDistance for indices 1..maxTw-1 (q is raised before use). NaN or
                    // zero distances are set to 10000 so that those entries sort to the back.
                    while (q < maxTw - 1)
                    {
                        ++q;
                        TwDistance[q] = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, twLat[q], twLon[q]);

                        if (double.IsNaN(TwDistance[q]) || TwDistance[q] == 0)
                        {
                            TwDistance[q] = 10000;
                        }

                    }
                    // Same copy-and-sort pattern: every tw array follows TwDistance order, with
                    // TwDistance sorted last.
                    Array.Sort(TwDistance.ToArray(), twName);
                    Array.Sort(TwDistance.ToArray(), twLat);
                    Array.Sort(TwDistance.ToArray(), twLon);
                    Array.Sort(TwDistance.ToArray(), twLatEnd);
                    Array.Sort(TwDistance.ToArray(), twLonEnd);
                    Array.Sort(TwDistance.ToArray(), twBear);
                    Array.Sort(TwDistance);

                    // Taxi Way
                    int o = 0;
                    double bah = 0, bai = 0;
                    // Scans the 10 nearest taxiway segments for one within 0.005 Nm (about 9 m)
                    // whose bearing or reciprocal (bai) is within 10 degrees of the aircraft
                    // heading. Example: heading 005 and bearing 185 shift to 95 and 275, and the
                    // reciprocal 455-360=95 matches.
                    while (o < 10)
                    {
                        // Unlike the runway checks, this heading has no mheading subtracted, and
                        // the shift is decided by the aircraft heading instead of the segment
                        // bearing.
                        bh = Convert.ToInt16((MainForm.Heading.Value * 57.2957795));

                        o++;
                        bah = twBear[o];
                        if (bh < 90)
                        {
                            bh = bh + 90;
                            bah = bah + 90;
                        }
                        else if (bh > 270)
                        {
                            bh = bh - 90;
                            bah = bah - 90;
                        }
                        if (bh > 360)
                        {
                            bh = bh - 360;
                        }
                        else if (bh < 0)
                        {
                            bh = bh + 360;
                        }
                        if (bah > 360)
                        {
                            bah = bah - 360;
                        }
                        else if (bah < 0)
                        {
                            bah = bah + 360;
                        }

                        bai = bah + 180;
                        if (bai > 360)
                        {
                            bai = bai - 360;
                        }


                        if (!raasLanded && (Math.Abs(bh - bah) < 10 || Math.Abs(bh - bai) < 10) && TwDistance[o] < 0.005)
                        {
                            twname = twName[o];
                            int p1 = 0;


                            // If the previously announced taxiway is also among the 10 nearest and
                            // still aligned, its name replaces the first match. This keeps the
                            // current taxiway at crossings instead of switching to the one
                            // crossed.
                            while (p1 < 10)
                            {
                                p1++;
                                if (twName[p1] == twnameMem)
                                {
                                    bh = Convert.ToInt16((MainForm.Heading.Value * 57.2957795));
                                    bah = twBear[p1];
                                    if (bh < 90)
                                    {
                                        bh = bh + 90;
                                        bah = bah + 90;
                                    }
                                    else if (bh > 270)
                                    {
                                        bh = bh - 90;
                                        bah = bah - 90;
                                    }
                                    if (bh > 360)
                                    {
                                        bh = bh - 360;
                                    }
                                    else if (bh < 0)
                                    {
                                        bh = bh + 360;
                                    }
                                    if (bah > 360)
                                    {
                                        bah = bah - 360;
                                    }
                                    else if (bah < 0)
                                    {
                                        bah = bah + 360;
                                    }

                                    bai = bah + 180;
                                    if (bai > 360)
                                    {
                                        bai = bai - 360;
                                        
                                    }
                                    if (bai > 360)
                                    {
                                        bai = bai - 360;
                                    }
                                    if (Math.Abs(bh - bah) < 10 || Math.Abs(bh - bai) < 10)
                                    {

                                        time = DateTime.Now.ToString("HH:mm:ss");


                                        twname = twName[p1];

                                        break;
                                    }
                                }
                            }
                            time = DateTime.Now.ToString("HH:mm:ss");
                            break;
                        }
                    }
                    // A different taxiway name triggers logging, resets counttaxi and, when cbTaxi
                    // is checked, starts the sound worker. twnameMem prevents a repeat on the next
                    // call.
                    if (twname != twnameMem && twname != "" && !raasLanded)
                    {
                        onTw = true;
                        counttaxi = 0;
                        time = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", time + " Found " + o + "  " + TwDistance[o] + "  " + twName[o] + "  " + bah + "  " + bai + " " + bh + Environment.NewLine);
                        r = 1;
                        File.AppendAllText("temp\\Log.txt", time + " Taxiway found: " + twName[r] + " " + twLat[r] + " " + twLon[r] + " " + twBear[r] + Environment.NewLine);
                        twnameMem = twname;

                        if (cbTaxi.Checked)
                        {
                            File.AppendAllText("temp\\Log.txt", time + " Sound taxiways: " + twName[o] + Environment.NewLine);
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }

                    }


                    z = 0;
                    string bca = "";

                    // While TwUsed[1] still holds the string " 0", every taxiway within 0.55 Nm is
                    // pushed into the recent list. Those nearby taxiways are then treated as
                    // already announced by the approach check below.
                    if (TwUsed[1] == " 0")
                    {
                        while (z < 9)
                        {

                            z++;

                            if (TwDistance[z] < 0.55)
                            {

                                bca = twName[z];
                                if (bca != TwUsed[1] && bca != TwUsed[2] && bca != TwUsed[3] && bca != TwUsed[4] && bca != TwUsed[5])
                                {

                                    twAname = bca;
                                    File.AppendAllText("temp\\Log.txt", time + " Found Taxi Way Appr 2: " + bca + "  On Taxi Way: " + twname + "  Used: " +
                                        TwUsed[1] + "  " + TwUsed[2] + "  " + TwUsed[3] + "  " + TwUsed[4] + Environment.NewLine);
                                    // TwUsed works as a five-slot most-recent list: each new name
                                    // enters at slot 1, the others move down one slot, and slot 5
                                    // is dropped.
                                    TwUsed[5] = TwUsed[4];
                                    TwUsed[4] = TwUsed[3];
                                    TwUsed[3] = TwUsed[2];
                                    TwUsed[2] = TwUsed[1];
                                    TwUsed[1] = bca;
                                }
                            }

                        }
                    }
                    z = 0;
                    if (!bgwSound.IsBusy && cbTaxiApp.Checked)
                    {
                        // Approach callout for a taxiway not being followed: within 0.05 Nm (about
                        // 93 m), below 100 kn (35 after landing), and not among the last five
                        // names. Only the first match is taken.
                        while (z < 9)
                        {
                            z++;
                            int speedAppr = 100;

                            if (raasLanded)
                            {
                                speedAppr = 35;
                            }


                            if (!onTw && TwDistance[z] < 0.05 && iasg < speedAppr)
                            {
                                bca = twName[z];
                                if (bca != TwUsed[1] && bca != TwUsed[2] && bca != TwUsed[3] && bca != TwUsed[4] && bca != TwUsed[5])
                                {
                                    twAname = bca;
                                    approachTw = true;
                                    File.AppendAllText("temp\\Log.txt", time + " Found Taxi Way Appr: " + bca + "  On Taxi Way: " + twname + "  Used: " +
                                        TwUsed[1] + "  " + TwUsed[2] + "  " + TwUsed[3] + "  " + TwUsed[4] + Environment.NewLine);
                                    TwUsed[5] = TwUsed[4];
                                    TwUsed[4] = TwUsed[3];
                                    TwUsed[3] = TwUsed[2];
                                    TwUsed[2] = TwUsed[1];
                                    TwUsed[1] = bca;
                                    // The sound is skipped when the approached taxiway is the one
                                    // currently held.
                                    if (!bgwSound.IsBusy && bca != twname)
                                    {
                                        bgwSound.RunWorkerAsync();
                                    }


                                    break;
                                }
                            }

                        }
                    }



                    twdistMem = twdist;
                    // Speed callouts while taxiing (no runway held, not landed). Each pair of
                    // flags is set when the speed passes its threshold and cleared once the speed
                    // falls below it, which re-arms that callout.
                    if (!raasLanded)
                    {
                        double ria = iasg;
                        if (ria > 24 && !speed25 && !speed_25 && rwname == "")
                        {
                            speed25 = true;
                            speed_25 = true;
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }
                        if (ria < 25)
                        {
                            speed_25 = false;
                            speed25 = false;
                        }


                        if (ria > 29 && !speed30 && !speed_30 && rwname == "")
                        {
                            speed_30 = true;
                            speed30 = true;
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }
                        if (ria < 30)
                        {
                            speed_30 = false;
                            speed30 = false;
                        }

                        if ((ria > 35 && !toofast && !too_fast && rwname == ""))
                        {
                            too_fast = true;
                            toofast = true;
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }
                        if (ria < 35)
                        {
                            toofast = false;
                            too_fast = false;
                        }

                        if ((ria > 50 && !toofast50 && !too_fast50 && rwname == ""))
                        {
                            too_fast50 = true;
                            toofast50 = true;
                            if (!bgwSound.IsBusy)
                            {
                                bgwSound.RunWorkerAsync();
                            }
                        }
                        if (ria < 50)
                        {
                            toofast50 = false;
                            too_fast50 = false;
                        }
                    }



                }
            }
        }
        /// <summary>
        /// Logs the runway Raas has just found under the aircraft and, before departure, shows its
        /// data in lbl101 (the runway info of the Departure block of the PDF).
        /// </summary>
        public void RwInfoRaas()
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            // The N0 format adds thousands separators and no decimals, e.g. 9843 becomes "9,843"
            // in cultures that use a comma.
            string info = "RW " + rwname + "  " + string.Format("{0:N0}", lengthRW) + " Ft.  Width " + string.Format("{0:N0}", raasRwWidth) + " Ft.  Elev " + string.Format("{0:N0}", raasRwElev) + " Ft.";
            File.AppendAllText("temp\\Log.txt", time + " Runway info: " + info + "  Opposite: " + rwnameOposite + Environment.NewLine);
            // The label is updated only before departure, so the departure runway info is not
            // overwritten later in the flight.
            if (!departed)
            {
                lbl101.Text = info;
            }
        }

        /// <summary>
        /// A METAR, for the station icao, of the weather the simulator gives at the aircraft. Also
        /// sets METARdecoded, clouds and dewpoint. The cloud offset is read as cover in eighths.
        /// </summary>
        public string metar(string icao)
        {
            // Wind direction is scaled so that 65536 equals 360 degrees, using integer math; e.g.
            // 16384 gives 90.
            int windDir = MainForm.Winddirection.Value * 360 / 65536;
            int windSpeed = MainForm.Windaircraft.Value;
            double visib = MainForm.simversion != "FS9" ? MainForm.Visibility.Value : MainForm.VisibilityNM.Value * 10 * 1.852;
            int temp = MainForm.Temperature.Value / 256;
            // QNH is scaled by 16, e.g. 16208 / 16 = 1013 hPa.
            int qnh = MainForm.QNH.Value / 16;
            // The cloud value is capped at 8 and used as an index into both tables. Example: 3
            // gives SCT / Scattered, and 8 gives OVC.
            int cover = Math.Min((int)MainForm.cloud.Value, 8);
            string[] codes = { "SKC", "FEW", "FEW", "SCT", "SCT", "BKN", "BKN", "BKN", "OVC" };
            string[] names = { "Clear", "Few", "Few", "Scattered", "Scattered", "Broken", "Broken", "Broken", "Overcast" };
            dewpoint = MainForm.DewPoint.Value / 256;
            clouds = names[cover];
            METARdecoded = "Wind " + string.Format("{0:000}", windDir) + "° " + windSpeed + " Knt.  Visibility " + string.Format("{0:N0}", visib / 1000) + " Km.  Clouds " + clouds +
                "  Temperature " + temp + "°C  Dew Point " + dewpoint + "°C  QNH " + qnh;
            // Builds the code groups in the usual METAR order: station, day-hour-minute Z, wind as
            // direction and knots, visibility capped at 9999, cloud code, temperature/dew point
            // with M for negatives (e.g. -5 becomes M05), and Q with the QNH. Example: 090 and 12
            // give "09012KT".
            return icao + " " + string.Format("{0:00}{1:00}{2:00}Z ", MainForm.da.Value, MainForm.zuluHour.Value, MainForm.zuluMinut.Value) +
                string.Format("{0:000}{1:00}KT ", windDir, windSpeed) + (visib >= 9999 ? "9999" : string.Format("{0:0000}", visib)) + " " + codes[cover] + " " +
                (temp < 0 ? "M" : "") + string.Format("{0:00}", Math.Abs(temp)) + "/" + (dewpoint < 0 ? "M" : "") + string.Format("{0:00}", Math.Abs(dewpoint)) + " Q" + qnh;
        }

        /// <summary>
        /// Loads the gates of icao nearest the aircraft into the Gate arrays for Raas: index 0 stays
        /// empty at distance 0, 1..countGates-1 hold up to 9 gates nearest first, unused slots sit
        /// far away. gate is the nearest one within 0.1 Nm ("NA" when none).
        /// g5.csv rows: ICAO,Name,Number,Type,Latitude,Longitude
        /// </summary>
        public void findGates(string icao)
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            // Uses g5.csv in the working folder if present, otherwise the copy under the simulator
            // path.
            string path = File.Exists("g5.csv") ? "g5.csv" : MainForm.pathfsexe + "\\g5.csv";
            // en-GB parsing makes the coordinates parse with '.' as the decimal separator,
            // whatever the machine culture is.
            System.Globalization.CultureInfo gb = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            var found = new System.Collections.Generic.List<string[]>();
            var distances = new System.Collections.Generic.List<double>();
            try
            {
                foreach (string line in File.ReadLines(path))
                {
                    // Matching on the ICAO code plus a comma keeps a code from matching longer
                    // codes that start with it.
                    if (line.StartsWith(icao + ","))
                    {
                        string[] v = line.Split(',');
                        distances.Add(Distance(lat, lon, Convert.ToDouble(v[4], gb), Convert.ToDouble(v[5], gb)));
                        found.Add(v);
                    }
                }
            }
            catch (Exception ex)
            {
                // A read or parse failure is logged, and the gates collected up to that point are
                // still loaded.
                File.AppendAllText("temp\\Log.txt", time + " Finds Gate Data " + ex.Message + Environment.NewLine);
            }
            string[][] gates = found.ToArray();
            double[] keys = distances.ToArray();
            // Sorts the parsed rows by their distances so that the nearest gate becomes element 0.
            Array.Sort(keys, gates);
            // Slot count is the number of gates found, capped at the array length minus one, plus
            // the empty slot 0. Example: 25 gates with a 10-slot array give countGates 10 and fill
            // slots 1..9; 3 gates give 4, and slots 4 onward are blank.
            countGates = Math.Min(gates.Length, GateName.Length - 1) + 1;
            for (int i = 0; i < GateName.Length; i++)
            {
                // Unfilled slots get blank names and 0,0 coordinates with distance 9999. Raas
                // recomputes distances only below countGates, so these slots stay at the end after
                // its sort.
                string[] v = i > 0 && i < countGates ? gates[i - 1] : new[] { icao, "", "", "", "0", "0" };
                GateName[i] = v[1];
                GateNumber[i] = v[2];
                GateType[i] = v[3];
                GateLat[i] = Convert.ToDouble(v[4], gb);
                GateLon[i] = Convert.ToDouble(v[5], gb);
                GateDistance[i] = i == 0 ? 0 : i < countGates ? keys[i - 1] : 9999;
            }
            // The nearest gate is reported only within 0.1 Nm; otherwise gate is "NA".
            gate = countGates > 1 && GateDistance[1] < 0.1 ? (GateName[1] + " " + GateNumber[1]).Trim() : "NA";
            File.AppendAllText("temp\\Log.txt", time + " Gates at " + icao + ": " + gates.Length + "  nearest: " + gate + Environment.NewLine);
        }

        public void autoPlan()
        {
            f.alterFlightplan = true;
            autoplan = true;

            int tstElement;
            // BinarySearch requires MainForm.countIcao to be sorted and to contain icaoNearest. A
            // miss returns a negative value, and the indexing below would then throw.
            tstElement = Array.BinarySearch(MainForm.countIcao, MainForm.icaoNearest);
            double elev = MainForm.countElev[tstElement];
            f.icaoDes = MainForm.icaoNearest;
            f.icaoDep = MainForm.icaoNearest;
            // The plan is a round trip from the nearest airport to itself, with a cruise altitude
            // 2000 ft above the field elevation and a distance of 0.
            f.crsAlt = Convert.ToInt32(elev + 2000);
            f.longiDep = MainForm.countLon[tstElement];
            f.latitDep = MainForm.countLat[tstElement];
            f.longiDes = MainForm.countLon[tstElement];
            f.latitDes = MainForm.countLat[tstElement];
            f.course = 0; f.backcourse = 0;
            MainForm.DepName = MainForm.countName[tstElement];
            MainForm.DesName = MainForm.countName[tstElement];
            MainForm.DepCity = MainForm.countCity[tstElement];
            MainForm.DesCity = MainForm.countCity[tstElement];
            MainForm.DepCountry = MainForm.countCtry[tstElement];
            MainForm.DesCountry = MainForm.countCtry[tstElement];
            MainForm.elevDep = MainForm.elevDes = elev;
            dist = 0;
            MainForm.dist = dist;
            f.distDest = dist;

            string flightplan = MainForm.DepCity + "-" + MainForm.icaoNearest + " -- " + MainForm.DesCity + "-" + MainForm.icaoNearest + " - " + Convert.ToInt32(elev).ToString() + "Ft" + " (" + "AutoFlightPlan FsQC" + ")";
            f.lblFlightplan.Text = flightplan;

            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Auto FlightPlan " + Environment.NewLine);
            // Message and MessageTime are written to FSUIPC offsets, and Process("Message") sends
            // that group, so the values must be set before the call.
            MainForm.Message.Value = "You didn't make A FlightPlan!!" + "\n" + "FsQC is now making a Flight Plan:" +
                "\n" + MainForm.icaoNearest + " -to- " + MainForm.icaoNearest + "\n" + "You can Change this in the FsQC FlightPlanner";
            short time1 = 15;
            MainForm.MessageTime.Value = time1;
            FSUIPC.FSUIPCConnection.Process("Message");

        }
    }
}
