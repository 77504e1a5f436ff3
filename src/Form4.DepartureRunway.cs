/*
 * Finds the runway the aircraft is lined up on or rolling along at a departure or nearest airport,
 * and reads precipitation and runway surface state from the simulator as text. findrwDepart
 * chooses a runway XML file and scans it line by line for the airport block. It reads elevation
 * and each runway record into a table, then tests every record against the aircraft's heading and
 * position until one matches. For a match it reads the opposite end's coordinates, derives runway
 * length, and can snapshot take-off weather and start the take-off timer. Results go to shared
 * form fields, and each step is logged to temp\Log.txt.
 */
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using PdfSharp.Pdf;
using System;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Globalization;
using static FsQC.MainForm;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads many shared form fields (icaoDep, runwaynameDep, searchDep, landingchart, lat,
        /// lon, the Rw* arrays) and writes its results back into fields. It reports nothing through
        /// a return value. Callers read runwaynameDep afterwards, and "NA" means no runway matched.
        /// </summary>
        public void findrwDepart(string icao)
        {
            String aa;
            aa = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", aa + " Search RW Depart Starting at: " + icao + Environment.NewLine);

            // MainForm.Course.Value is in radians; 57.2957795 is 180/π, so 1.5708 becomes 90
            // degrees.
            courseplane = Convert.ToInt16(Math.Round(MainForm.Course.Value * 57.2957795));

            double rwd = 0, coursee = 0, coursee2 = 0, runwayl = 0, lrwd2d = 0;
            double magvar = 0;
            string lateend = "", lonend = "";
            double courseDiff = 0;
            bool foundd = false, startend = false, startendfound2 = false, startendfound3 = false, elev = false, firstrun = false, linem = false, hdgg = false;
            double calcco = 0, totalrunwaylengthdep;
            string surfacerw = "";

            int k = 0, te;
            bool boo, falls = false, level = false, eleva = false, boo2, widthfound = false, boow = false;
            String findLine, findLineWidth, brogin, estLandingWeightStr, estLandingWeightStrLbs, findLine2;
            int count0 = 1;
            // accur sets both dimensions of arr and the length of minArray. k is incremented
            // before each store, so runway rows run from 1 upward and row 0 stays empty.
            int accur = 20;
            int i4 = 0;
            int ptr, ptrDep;

            // Columns used per runway row: 1 designator, 2 length text, 3 surface text, 4 heading,
            // 8 start latitude, 9 start longitude.
            string[,] arr = new string[accur, accur];
            double[] minArray = new double[accur];
            while (i4 < accur)
            {
                minArray[i4] = 20;
                i4++;
            }
            i4 = 0;

            double prox;
            double prox2;

            // Search order is temp\airport.xml, then runways.xml in the working directory, then
            // runways.xml under MainForm.Pathexe.Value.
            string str2 = "temp\\airport.xml";

            if (File.Exists(str2))
                str2 = "temp\\airport.xml";
            else if (File.Exists("runways.xml"))
                str2 = "runways.xml";
            else
                str2 = MainForm.Pathexe.Value + "runways.xml";

            // On the ground with a departure code different from the nearest airport, the temp
            // airport file is skipped in favour of a runways.xml.
            if (MainForm.Ground.Value == 1 && icaoDep != MainForm.icaoNearest)
            {
                if (File.Exists("runways.xml"))
                    str2 = "runways.xml";
                else
                    str2 = MainForm.Pathexe.Value + "runways.xml";
            }

            // In landing mode the search target becomes the nearest airport. If the runway count
            // table shows zero runways there, the second nearest is used instead.
            // Array.BinarySearch only finds entries if MainForm.countIcao is sorted.
            if (landingchart)
            {
                aa = DateTime.Now.ToString("HH:mm:ss");
                icao = alternateIcao = MainForm.icaoNearest;

                File.AppendAllText("temp\\Log.txt", aa + " Search RW at nearest Airport: " + icao + Environment.NewLine);

                ptr = Array.BinarySearch(MainForm.countIcao, icao);

                aa = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", aa + " " + icao + " contains " + MainForm.countRw[ptr] + " runways" + Environment.NewLine);
                if (MainForm.countRw[ptr] == 0)
                {
                    aa = DateTime.Now.ToString("HH:mm:ss");
                    icao = alternateIcao = MainForm.icaoNearest2;
                    ptr = Array.BinarySearch(MainForm.countIcao, icao);
                    File.AppendAllText("temp\\Log.txt", aa + " Try now second nearest: " + icao + " contains " + MainForm.countRw[ptr] + " runways" + Environment.NewLine);
                }
                // When not remote, the runways.xml under Pathexe wins over the one in the working
                // directory.
                if (!MainForm.remote && System.IO.File.Exists(MainForm.Pathexe.Value + "runways.xml"))
                    str2 = MainForm.Pathexe.Value + "runways.xml";
                else if (System.IO.File.Exists("runways.xml"))
                    str2 = "runways.xml";
            }
            else if (icaoDep == "" || runwaynameDep == "NA" && !searchDep)
            {
                aa = DateTime.Now.ToString("HH:mm:ss");
                searchDep = true;
                icao = alternateIcao = MainForm.icaoNearest;
                ptrDep = Array.BinarySearch(MainForm.countIcao, icao);
                File.AppendAllText("temp\\Log.txt", aa + " Not found Departure Airport, try now nearest Airport: " + icao + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", aa + " " + icao + " contains " + MainForm.countRw[ptrDep] + " runways" + Environment.NewLine);
                takeoffchart = true;

                if (!MainForm.remote && System.IO.File.Exists(MainForm.Pathexe.Value + "runways.xml"))
                    str2 = MainForm.Pathexe.Value + "runways.xml";
                else if (System.IO.File.Exists("runways.xml"))
                    str2 = "runways.xml";

                // The same nearest-then-second-nearest fallback as the landing branch. The chosen
                // airport's index then supplies the take-off country, city and name.
                ptrDep = Array.BinarySearch(MainForm.countIcao, icao);
                if (MainForm.countRw[ptrDep] == 0)
                {
                    aa = DateTime.Now.ToString("HH:mm:ss");
                    icao = alternateIcao = MainForm.icaoNearest2;
                    ptrDep = Array.BinarySearch(MainForm.countIcao, icao);
                    File.AppendAllText("temp\\Log.txt", aa + " Try now second nearest: " + icao + " contains " + MainForm.countRw[ptrDep] + " runways" + Environment.NewLine);
                }
                TOicaoDep = icao;
                TODepCountry = MainForm.countCtry[ptrDep];
                TODepCity = MainForm.countCity[ptrDep];
                TODepName = MainForm.countName[ptrDep];
            }
            aa = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", aa + " Search in file: " + str2 + "  " + icao + Environment.NewLine);

            if (File.Exists(str2))
            {
                using (StreamReader sr2 = new StreamReader(str2))
                {
                    // A single forward pass over the file. Airport data is only taken from the
                    // point where the ICAO text first appears, and the pass ends at the closing
                    // ICAO tag.
                    while (!sr2.EndOfStream)
                    {
                        findLine = sr2.ReadLine();
                        // Contains matches the code anywhere in a line, so the first line holding
                        // that text starts the block. findRunwayWidth is called only once, because
                        // foundd is then true.
                        if (findLine.Contains(icao) && !foundd)
                        {
                            aa = DateTime.Now.ToString("HH:mm:ss");
                            File.AppendAllText("temp\\Log.txt", aa + " Found: " + icao + Environment.NewLine);
                            findRunwayWidth(icao);
                            foundd = true;
                        }
                        if (foundd)
                        {
                            // Tag stripping trims the line, removes the opening tag by length,
                            // then removes the closing tag by length. "<MagVar>-2.5</MagVar>"
                            // loses 8 and 9 characters and leaves "-2.5". The en-GB culture parses
                            // '.' as the decimal point.
                            if (findLine.Contains("<MagVar>"))
                            {
                                findLine = findLine.Trim();
                                findLine = findLine.Remove(0, 8);
                                findLine = findLine.Remove(findLine.Length - 9);
                                magvar = Convert.ToDouble(findLine, CultureInfo.CreateSpecificCulture("en-GB"));
                            }
                            // The stripped name, city or country value replaces findLine. Later
                            // tag checks in the same loop pass therefore see the value, not the
                            // tag line.
                            if (findLine.Contains("<ICAOName>"))
                            {
                                findLine = findLine.Trim();
                                findLine = findLine.Remove(0, 10);
                                findLine = findLine.Remove(findLine.Length - 11);
                            }
                            if (findLine.Contains("<Country>"))
                            {
                                te = Array.BinarySearch(MainForm.countIcao, icao);
                                findLine = MainForm.countCtry[te];
                            }
                            if (findLine.Contains("<City>"))
                            {
                                findLine = findLine.Trim();
                                findLine = findLine.Remove(0, 6);
                                findLine = findLine.Remove(findLine.Length - 7);
                            }
                        }

                        // Altitude removes 10 characters from the front and 11 from the back. The
                        // value is rounded to a short and used as both take-off and landing
                        // elevation. It is copied to MainForm.elevDep for the nearest-airport
                        // retry, or to elevDes and alternateElev for landing.
                        if (findLine.Contains("<Altitude>") && foundd)
                        {
                            findLine = findLine.Trim();
                            findLine = findLine.Remove(0, 10);
                            findLine = findLine2 = findLine.Remove(findLine.Length - 11);
                            rwd = Convert.ToDouble(findLine, CultureInfo.CreateSpecificCulture("en-GB"));
                            te = Convert.ToInt16(rwd);
                            elevTakeoff = elevLand = te;
                            eleva = true;

                            if (searchDep || landingchart)
                            {
                                if (searchDep)
                                    MainForm.elevDep = elevTakeoff;
                                else
                                    alternateElev = MainForm.elevDes = elevLand;
                            }
                        }
                        // Runway records are only collected after the airport elevation line has
                        // been seen.
                        if (foundd && eleva)
                        {
                            if (foundd && !startend)
                            {
                                // An opening runway line loses 12 leading characters and the
                                // trailing 2. '<Runway id="09L">' becomes "09L". startend then
                                // stays true until that record's start longitude is read.
                                if (findLine.Contains("<Runway"))
                                {
                                    startend = true;
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 12);
                                    runwaynameDep = findLine.Remove(findLine.Length - 2);
                                    k++;
                                    arr[k, 1] = runwaynameDep;
                                }
                            }
                            if (startend)
                            {
                                // Length, surface and heading tags are each 5 characters opening
                                // and 6 closing. An empty heading is stored as "0" so the later
                                // conversion does not fail on it.
                                if (findLine.Contains("<Len>"))
                                {
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 5);
                                    findLine = findLine.Remove(findLine.Length - 6);
                                    lenrw = findLine;
                                    arr[k, 2] = findLine;
                                }
                                if (findLine.Contains("<Def>"))
                                {
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 5);
                                    findLine = findLine.Remove(findLine.Length - 6);
                                    surfacerw = findLine;
                                    arr[k, 3] = findLine;
                                }
                                if (findLine.Contains("<Hdg>"))
                                {
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 5);
                                    findLine = findLine.Remove(findLine.Length - 6);
                                    if (findLine == "")
                                        findLine = "0";
                                    coursee2 = Convert.ToDouble(findLine, CultureInfo.CreateSpecificCulture("en-GB"));

                                    arr[k, 4] = findLine;
                                }
                                // The start latitude and longitude tags are 12 characters opening
                                // and 13 closing. Reading the longitude closes the record, so it
                                // has to be the last field taken from each runway.
                                if (findLine.Contains("<FSStartLat>"))
                                {
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 12);
                                    findLine = findLine.Remove(findLine.Length - 13);
                                    arr[k, 8] = findLine;
                                }
                                if (findLine.Contains("<FSStartLon>"))
                                {
                                    findLine = findLine.Trim();
                                    findLine = findLine.Remove(0, 12);
                                    findLine = findLine.Remove(findLine.Length - 13);
                                    arr[k, 9] = findLine;
                                    startend = false;
                                }
                            }
                            // The closing ICAO tag ends the scan. Everything after this airport in
                            // the file is never read.
                            if (findLine.Contains("</ICAO>") && foundd)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            aa = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", aa + " Found: " + k + " runways at: " + icao + Environment.NewLine);

            // Mheading.Value * 360 / 65536 rescales the 0–65535 heading range to degrees. For
            // example, 16384 gives 90.
            File.AppendAllText("temp\\Log.txt", aa + " Magnetic Var runways.xml file: " + magvar + "  FSUIPC Offset: " + MainForm.Mheading.Value * 360 / 65536 + Environment.NewLine);

            startendfound2 = false;
            startendfound3 = false;
            i4 = 0;
            linem = false;
            count0 = 0; 
            rwd = 0;

            // Runways are tested in file order, and the first one that passes the test at the
            // acceptance check wins. Rows 1..k are read because k was pre-incremented.
            while (i4 < k && !startendfound2)
            {
                // FSUIPCConnection.Process refreshes the read offsets, so heading, course and
                // frame rate are current for each runway tested.
                FSUIPCConnection.Process();
                rwd = minArray.Min();
                i4++;
                lateend = arr[i4, 8];
                lonend = arr[i4, 9];
                lattrs = Convert.ToDouble(lateend, CultureInfo.CreateSpecificCulture("en-GB"));
                lontrs = Convert.ToDouble(lonend, CultureInfo.CreateSpecificCulture("en-GB"));
                mheading = MainForm.Mheading.Value * 360 / 65536;
                calcco = 0;
                double dist1 = Distance(lat, lon, lattrs, lontrs);
                // courseDiff is the course from the runway start to the aircraft, minus the
                // magnetic variation figure, and is used only for logging.
                courseDiff = CalCourse(lattrs, lontrs, lat, lon) - mheading;
                coursee = Convert.ToDouble(arr[i4, 4], CultureInfo.CreateSpecificCulture("en-GB"));
                calcco = coursee + mheading;
                if (calcco < 0)
                    calcco += 360;
                if (calcco > 360)
                    calcco -= 360;

                coursee2 = coursee;
                courseplane = Convert.ToInt16(Math.Round(MainForm.Course.Value * 57.2957795));

                if (courseplane > 360)
                    courseplane -= 360;
                if (courseplane < 0)
                    courseplane += 360;

                string smin = "";
                // Headings near north are shifted by 90 degrees, and the aircraft course is
                // shifted the same way, so a plain subtraction does not cross the 0/360 seam.
                // Runway 355 and plane 3 become 265 and 273, a difference of 8 instead of 352.
                if (coursee > 270)
                {
                    coursee -= 90;
                    courseDiff -= 90;
                    courseplane -= 90;
                    smin = "+90";
                }
                else if (coursee < 90)
                {
                    coursee += 90;
                    courseDiff += 90;
                    courseplane += 90;
                    smin = "-90";
                }

                // One wrap is enough because each value is at most one 90-degree shift outside
                // 0..360.
                if (courseplane < 0)
                    courseplane += 360;

                if (courseDiff < 0)
                    courseDiff += 360;

                if (courseplane > 360)
                    courseplane -= 360;
                if (courseDiff > 360)
                    courseDiff -= 360;

                aa = DateTime.Now.ToString("HH:mm:ss");

                lateend = arr[i4, 8];
                lonend = arr[i4, 9];
                latRw = lattrs = Convert.ToDouble(lateend, CultureInfo.CreateSpecificCulture("en-GB"));
                lonRw = lontrs = Convert.ToDouble(lonend, CultureInfo.CreateSpecificCulture("en-GB"));

                double distCalibTd, brogRw;
                distCalibTd = 0;               
                                
                // RwLat, RwLon, RwLatEnd, RwLonEnd, RwWidth and RwElev are indexed with the same
                // i4 as arr. Their rows must be in the same order as the runway records in the
                // file.
                brogRw = DegreeBearing(RwLat[i4], RwLon[i4], RwLatEnd[i4], RwLonEnd[i4]);

                // Each distDeviation result is read right after an Extended or ExtendedRw call
                // with a runway point, a distance and a bearing. The order of these calls decides
                // what each deviation refers to. distCalibTd uses the file heading, dev1 uses the
                // true bearing between the array end points, and dev2 follows the pair of calls
                // from both ends.
                Extended(latRw, lonRw, 10000, coursee2);
                distCalibTd = Math.Round(distDeviation(lat, lon), 2); 
                
                Extended(latRw, lonRw, 10000, brogRw);
                dev1 = Math.Round(distDeviation(lat, lon), 2);
                latRw = RwLat[i4];
                lonRw = RwLon[i4];
                brogRw = DegreeBearing(latRw, lonRw, RwLatEnd[i4], RwLonEnd[i4]);
                Extended(RwLatEnd[i4], RwLonEnd[i4], 3000, brogRw);
                brogRw = DegreeBearing(RwLatEnd[i4], RwLonEnd[i4], latRw, lonRw);
                ExtendedRw(latRw, lonRw, 6000, brogRw);   
                double dev2 = Math.Round(distDeviation(lat, lon), 2);

                File.AppendAllText("temp\\Log.txt", aa + " Check Runways: (" + i4 + ")  RW: " + arr[i4, 1] + "  HDG RW Magnetic: " + arr[i4, 4] + "  CRS-TRS Magnetic: " + courseDiff + smin + "  HDG RW Magnetic: " + coursee + smin + "  CRS Plane Magnetic: " + courseplane + smin + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", "         Distance: " + Math.Round(dist1, 2) + "  devTO Deviation meters: " + distCalibTd + "  dev1: " + dev1 + "  dev2: " + dev2 + Environment.NewLine);

                // The heading tolerance is 15 degrees, widened to 45 when the airport block held
                // exactly two runway records.
                int diffcr = 15;
                if (k == 2)
                    diffcr = 45;
                double courseDiff1 = 0, courseDiff2 = 0;
                // Both differences are the absolute value of the same subtraction, so the pair of
                // tests amounts to |runway − plane| < diffcr.
                courseDiff1 = coursee - courseplane;
                courseDiff2 = courseplane - coursee;
                if (courseDiff1 < 0)
                    courseDiff1 *= -1;
                if (courseDiff2 < 0)
                    courseDiff2 *= -1;
                File.AppendAllText("temp\\Log.txt", "         Course difference: " + courseDiff1 + Environment.NewLine);

                // A runway matches when the heading is within tolerance and the aircraft is within
                // 50 of either deviation line. On the ground, it also matches when the aircraft is
                // within 0.15 of the runway start and dev1 is under 75. Here && binds before ||.
                if (courseDiff1 < diffcr && courseDiff2 < diffcr && (dev1 < 50 || dev2 < 50) || MainForm.Ground.Value == 1 && dist1 < 0.15 && dev1 < 75)
                {
                    // The matched row supplies the designator, length, surface, width, elevation
                    // and the start coordinates used in the rest of the method.
                    runWayWidth = Convert.ToInt16(RwWidth[i4]);
                    rwW = Convert.ToString(runWayWidth);
                    alterElevLandTake = RwElev[i4];
                    runwaynameDep = arr[i4, 1];
                    lenrw = arr[i4, 2];
                    surfacerw = arr[i4, 3];
                    surfaceRw = surfacerw;
                    lateend = arr[i4, 8];
                    lonend = arr[i4, 9];
                    latRw = lattrs = Convert.ToDouble(lateend, CultureInfo.CreateSpecificCulture("en-GB"));
                    lonRw = lontrs = Convert.ToDouble(lonend, CultureInfo.CreateSpecificCulture("en-GB"));
                    startendfound2 = true;
                }
            }
                        
            // With no match the designator becomes "NA". The next call then takes the
            // nearest-airport branch once, provided searchDep is still false.
            if (!startendfound2)
            {
                runwaynameDep = "NA";
                if (!departed)
                    takeoffchart = false;
            }

            aa = DateTime.Now.ToString("HH:mm:ss");

            // i4 here is the last row tested. That is the matched row on success, or row k
            // otherwise.
            if (MainForm.Ground.Value == 1 && !landingchart)
                File.AppendAllText("temp\\Log.txt", aa + " Found RW: " + runwaynameDep + " at: " + MainForm.icaoNearest + " - Heading Aircraft: " + Convert.ToInt16(heading) + "  Rw Width: " + RwWidth[i4] + "  Rw Elev: " + RwElev[i4] + "  GSP: " + Math.Round(iasg) + "  Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);

            // A missing data file clears the take-off state and shows the message on lbl101.
            if (!System.IO.File.Exists(str2))
            {
                takeoffchart = false;
                runwaynameDep = "";
                lbl101.Text = "runways.xml is missing";
            }
            else if (startendfound2)
            {
                if (foundd)
                {
                    File.AppendAllText("temp\\Log.txt", aa + " Determine endrunway  lat lon" + Environment.NewLine);
                    string r_end = "", rr = "";
                    int numr = 0;
                    bool foundstart = false;
                    // The opposite end's designator is the number plus 18, wrapped past 36. L and
                    // R swap, C and a plain number keep their letter. "09L" gives "27R", "27"
                    // gives "09", "18" gives "36", and the format pads to two digits.
                    runwayname = runwaynameDep;
                    if (runwayname.Contains("L"))
                    {
                        r_end = "R";
                        rr = runwayname.Remove(runwayname.Length - 1);
                        numr = Convert.ToInt16(rr);
                        numr += 18;
                        if (numr > 36)
                        {
                            numr -= 36;
                        }
                        r_end = String.Format("{0:00}", numr) + r_end;
                    }
                    else if (runwayname.Contains("R"))
                    {
                        r_end = "L";
                        rr = runwayname.Remove(runwayname.Length - 1);
                        numr = Convert.ToInt16(rr);
                        numr += 18;
                        if (numr > 36)
                        {
                            numr -= 36;
                        }
                        r_end = String.Format("{0:00}", numr) + r_end;
                    }
                    else if (runwayname.Contains("C"))
                    {
                        r_end = "C";
                        rr = runwayname.Remove(runwayname.Length - 1);
                        numr = Convert.ToInt16(rr);
                        numr += 18;
                        if (numr > 36)
                        {
                            numr -= 36;
                        }
                        r_end = String.Format("{0:00}", numr) + r_end;
                    }
                    else
                    {
                        numr = Convert.ToInt16(runwayname);
                        numr += 18;
                        if (numr > 36)
                        {
                            numr -= 36;
                        }
                        r_end = String.Format("{0:00}", numr) + r_end;
                    }
                    foundd = false;
                    // A second pass over the same file finds the airport again, then the first
                    // runway record whose id starts with the opposite designator, and takes its
                    // start coordinates as the end point. The break after the longitude stops at
                    // that first record.
                    using (StreamReader sr3 = new StreamReader(str2))
                    {
                        while (!sr3.EndOfStream)
                        {
                            findLine2 = sr3.ReadLine();
                            if (findLine2.Contains(icao))
                            {
                                foundd = true;
                            }
                            if (foundd)
                            {
                                if (findLine2.Contains("<Runway id=\"" + r_end))
                                {
                                    foundstart = true;
                                }
                                if (findLine2.Contains("<FSStartLat>") && foundstart)
                                {
                                    findLine2 = findLine2.Trim();
                                    findLine2 = findLine2.Remove(0, 12);
                                    findLine2 = findLine2.Remove(findLine2.Length - 13);
                                    lateend = findLine2;
                                    endLat = Convert.ToDouble(lateend, CultureInfo.CreateSpecificCulture("en-GB"));
                                }
                                if (findLine2.Contains("<FSStartLon>") && foundstart)
                                {
                                    findLine2 = findLine2.Trim();
                                    findLine2 = findLine2.Remove(0, 12);
                                    findLine2 = findLine2.Remove(findLine2.Length - 13);
                                    lonend = findLine2;
                                    endLon = Convert.ToDouble(lonend, CultureInfo.CreateSpecificCulture("en-GB"));
                                    startendfound2 = true;
                                    break;
                                }
                            }
                        }
                    }
                    aa = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", aa + " 3  rwlat: " + latRw + "  rwlon: " + lonRw + "  endlat: " + endLat + "  endlon: " + endLon + " rw " + r_end + Environment.NewLine);
                    // lengthRw is the distance between the two runway ends, which the log reports
                    // in nautical miles. runwaylength and lengthRW take the file's length text,
                    // which the log reports in feet.
                    lengthRw = Distance(latRw, lonRw, endLat, endLon);
                    rwLatWidth = latRw;
                    rwLonWidth = lonRw;
                    runwaylength = Convert.ToInt16(lenrw);
                    File.AppendAllText("temp\\Log.txt", aa + " Determine RW Length : " + lengthRw + " Nm.  " + lenrw + " Ft." + Environment.NewLine);
                                        
                    lengthRW = Convert.ToInt16(lenrw);
                }

                // Charts and the take-off snapshot are prepared when airborne, above 50 ground
                // speed, or in landing mode.
                if (MainForm.Ground.Value == 0 || iasg > 50 || landingchart)
                {
                    double vr = 0;

                    aa = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", aa + " Searching for RW at: " + alternateIcao + " - Runway found: " + runwayname + " - Heading aircraft: " + Convert.ToInt16(heading) + " - ILS: " + ilsfreq + " - ILS Aircraft NAV1: " + ilsfreqPlane + " - Distance Airport: " + Math.Round(dist, 2) +
                    " - " + (Math.Round(MainForm.AltChart.Value * 3.2808399) - alternateElev) + " Ft. (AGL) " + Environment.NewLine);
                    // For landing, the line is extended 3000 beyond the far end along the
                    // start-to-end bearing, then 6000 from the start along the reverse bearing.
                    // For take-off, the line runs 10000 from the start.
                    if (landingchart)
                    {
                        vr = DegreeBearing(latRw, lonRw, endLat, endLon);
                        Extended(endLat, endLon, 3000, vr);
                        File.AppendAllText("temp\\Log.txt", aa + " Bearing1 true: " + vr + Environment.NewLine);
                        vr = DegreeBearing(endLat, endLon, latRw, lonRw);
                        ExtendedRw(latRw, lonRw, 6000, vr);
                        File.AppendAllText("temp\\Log.txt", aa + " Bearing2 true: " + vr + Environment.NewLine);
                    }
                    else
                    {
                        vr = DegreeBearing(latRw, lonRw, endLat, endLon);
                        Extended(latRw, lonRw, 10000, vr);
                        File.AppendAllText("temp\\Log.txt", aa + " Bearing true: " + vr + Environment.NewLine);
                    }
                    // The weather snapshot is taken only once per take-off. It is skipped after an
                    // in-air start, while the take-off timer is already running, or once departed.
                    if (label69.Text != "Started in the air at :" && !timerTakeOff.Enabled && !departed)
                    {
                        getLights(2);

                        if (simversion != "FS9")
                        {
                            visibilTakeOff = MainForm.Visibility.Value;
                        }
                        else
                        {
                            // For FS9 the visibility value is multiplied by 10 and by 1.852, the
                            // kilometres in one nautical mile.
                            visibilTakeOff = MainForm.VisibilityNM.Value * 10 * 1.852;
                        }

                        // Temperature and dew point values are divided by 256. For FS2020 the dew
                        // point comes from the dewpoint field instead of the MainForm offset.
                        tempTakeOff = MainForm.Temperature.Value / 256;
                        if (MainForm.simversion != "FS2020")
                        {
                            dewPointTakeOff = MainForm.DewPoint.Value / 256;
                        }
                        else
                        {
                            dewPointTakeOff = dewpoint;
                        }
                        // Starting timerTakeOff also closes the gate above, because that gate
                        // checks timerTakeOff.Enabled.
                        timerTakeOff.Start();

                    }
                    if (!landingchart)
                        File.AppendAllText("temp\\Log.txt", aa + " Take off RW: " + runwaynameDep + " at: " + icaoDep + " - Heading Aircraft: " + Convert.ToInt16(heading) + "  Rw Width: " + RwWidth[i4] + "  Rw Elev: " + RwElev[i4] + "  GSP: " + Math.Round(iasg) + "  Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
                }
            }

            if (landedNocruise)
            {
                aa = DateTime.Now.ToString("HH:mm:ss");
                runwayname = runwaynameDep;
                string hdgPlane = Convert.ToInt16(heading).ToString();
                File.AppendAllText("temp\\Log.txt", aa + " Landing RW: " + runwaynameDep + " at: " + alternateIcao + " - Heading Aircraft: " + hdgPlane + "  Rw Width: " + RwWidth[i4] + "  Rw Elev: " + RwElev[i4] + " - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);


            }
        }
        public void precipPicture()
        {
        }
        /// <summary>
        /// Returns an intensity word plus "Rain" or "Snow", or "None". It also sets imgPrecip to
        /// the matching picture box image and, when there is precipitation, precipTaxiOut to the
        /// kind. FS2020 with a working SimConnect link uses SimConnect fields; every other case
        /// uses FSUIPC offsets on MainForm.
        /// </summary>
        public string precipitation()
        {
            int prec = 0;
            int condit = 0;
            string preci = "";
            string simcond = "";

            if (MainForm.simversion == "FS2020" && my_simconnect != null && !simconnectError)
            {
                // SimConnect answers a data request later through its message handling.
                // precipiRate and precipi read just below therefore hold whatever was last stored
                // in them, not the reply to this request.
                my_simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1,
                        DEFINITIONS.Struct1, 0,
                        SIMCONNECT_SIMOBJECT_TYPE.USER);
                prec = Convert.ToInt16(precipiRate);
                condit = Convert.ToInt16(precipi);
                // Condition 4 is rain and 8 is snow. Condition 2 counts as rain only when the rate
                // is above zero, but its image falls through to pbEmpty, because the image choice
                // tests only 4 and 8.
                if (condit == 4)
                    simcond = "Rain";
                else if (condit == 8)
                    simcond = "Snow";
                else if (prec > 0 && condit == 2)
                    simcond = "Rain";
                else
                    simcond = "None";
                precipTaxiOut = simcond;
                string aa = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", aa + " Preciptation: " + simcond + "   MM: " + prec + "   condit: " + condit + Environment.NewLine);
                // Rate bands: 100 and up Violent, 41–99 Heavy, 20–40 Moderate, 5–19 Light, 1–4
                // Drizzle. A rate of 45 with condition 8 gives "Heavy Snow" and pbSnow6. A rate of
                // zero or below gives "None".
                if (prec > 0)
                {
                    if (prec >= 100)
                    {
                        preci = "Violent " + simcond;
                        
                        if (condit == 4)
                        {
                            imgPrecip = pbRain9.Image;
                        }
                        else if (condit == 8)
                        {
                            imgPrecip = pbSnow13.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec > 40 && prec < 100)
                    {
                        preci = "Heavy " + simcond;
                        if (condit == 4)
                        {
                            imgPrecip = pbRain6.Image;
                        }
                        else if (condit == 8)
                        {
                            imgPrecip = pbSnow6.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }

                    }
                    else if (prec >= 20 && prec <= 40)
                    {
                        preci = "Moderate " + simcond;
                        if (condit == 4)
                        {
                            imgPrecip = pbRain3.Image;
                        }
                        else if (condit == 8)
                        {
                            imgPrecip = pbSnow3.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec >= 5 && prec < 20)
                    {
                        preci = "Light " + simcond;
                        if (condit == 4)
                        {
                            imgPrecip = pbRain2.Image;
                        }
                        else if (condit == 8)
                        {
                            imgPrecip = pbSnow2.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec > 0 && prec < 5)
                    {
                        preci = "Drizzle " + simcond;
                        if (condit == 4)
                        {
                            imgPrecip = pbRain1.Image;
                        }
                        else if (condit == 8)
                        {
                            imgPrecip = pbSnow1.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                }
                else
                {
                    imgPrecip = pbEmpty.Image;
                    preci = "None";
                }
            }
            else
            {
                prec = MainForm.PrecipRate.Value;// 5 => very strong;  4 => strong;  3 => moderate; 2 => light; 1 => very light.
                // A condition other than 1 or 2 leaves simcond empty, so the text ends in a bare
                // space, such as "Heavy ". A rate above 5 matches no band, so preci stays empty
                // and imgPrecip keeps its previous image.
                if (prec > 0)
                {
                    if (MainForm.PrecipCond.Value == 1)
                        simcond = "Rain";
                    if (MainForm.PrecipCond.Value == 2)
                        simcond = "Snow";
                    precipTaxiOut = simcond;
                    if (prec == 5)
                    {
                        preci = "Violent " + simcond;

                        if (MainForm.PrecipCond.Value == 1)
                        {
                            imgPrecip = pbRain9.Image;
                        }
                        else if (MainForm.PrecipCond.Value == 2)
                        {
                            imgPrecip = pbSnow13.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec == 4)
                    {
                        preci = "Heavy " + simcond;

                        if (MainForm.PrecipCond.Value == 1)
                        {
                            imgPrecip = pbRain6.Image;
                        }
                        else if (MainForm.PrecipCond.Value == 2)
                        {
                            imgPrecip = pbSnow6.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec == 3)
                    {
                        preci = "Moderate " + simcond;

                        if (MainForm.PrecipCond.Value == 1)
                        {
                            imgPrecip = pbRain3.Image;
                        }
                        else if (MainForm.PrecipCond.Value == 2)
                        {
                            imgPrecip = pbSnow3.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec == 2)
                    {
                        preci = "Light " + simcond;

                        if (MainForm.PrecipCond.Value == 1)
                        {
                            imgPrecip = pbRain2.Image;
                        }
                        else if (MainForm.PrecipCond.Value == 2)
                        {
                            imgPrecip = pbSnow2.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                    else if (prec == 1)
                    {
                        preci = "Drizzle " + simcond;

                        if (MainForm.PrecipCond.Value == 1)
                        {
                            imgPrecip = pbRain1.Image;
                        }
                        else if (MainForm.PrecipCond.Value == 2)
                        {
                            imgPrecip = pbSnow1.Image;
                        }
                        else
                        {
                            imgPrecip = pbEmpty.Image;
                        }
                    }
                }
                else
                {
                    imgPrecip = pbEmpty.Image;
                    preci = "None";
                }
            }
            return preci;
        }
        /// <summary>
        /// Maps SurfaceCond 0–3 to Dry, Wet, Icy and Snow. Any other value is logged and returned
        /// as an empty string.
        /// </summary>
        public string surfaceCondition()
        {

            string surfacecond = "";

            if (MainForm.SurfaceCond.Value == 0)
            {
                surfacecond = "Dry";
            }
            else if (MainForm.SurfaceCond.Value == 1)
            {
                surfacecond = "Wet";
            }
            else if (MainForm.SurfaceCond.Value == 2)
            {
                surfacecond = "Icy";
            }
            else if (MainForm.SurfaceCond.Value == 3)
            {
                surfacecond = "Snow";
            }
            string aa = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", aa + " Surface Condition: " + surfacecond + Environment.NewLine);

            return surfacecond;

        }
    }
}
