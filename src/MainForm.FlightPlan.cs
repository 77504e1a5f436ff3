/*
 * Loads a simulator flight plan in either of two text layouts: XML tags such as ATCWaypoint,
 * WorldPosition, DepartureLLA and DestinationLLA, or key=value lines such as waypoint.N= and
 * departure_id=. FindWayPoint reads the file twice. The first read counts waypoints so the shared
 * parallel waypoint arrays can be sized. The second read fills those arrays and the gate, and the
 * method then writes GE\flightplan.kml with one icon per waypoint and a route line. FindLonLat
 * reads the flight rules and the departure and destination coordinates, then sets the distance
 * fields and labels. callCurrentAircraft reads the plan path over FSUIPC, parses IDs and altitude,
 * looks up both airports, and only then calls FindLonLat, so coordinates from the plan replace the
 * looked-up ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Globalization;
using System.Data.SQLite;
using System.Text;                 //  Encoding.
using System.Media;   // Für Sound wav

using FSUIPC;

using Microsoft.FlightSimulator.SimConnect;

using System.Management;
using System.Runtime.Versioning;

using FsQC;
using System.Security.Policy;
using System.Linq;
using static FsQC.Form4;
using static FsQC.FlightChart;
using System.CodeDom.Compiler;

namespace FsQC
{
    public partial class MainForm : Form
    {
        public void FindWayPoint(string file)
        {
            System.Globalization.CultureInfo MyCultureInfo = new System.Globalization.CultureInfo("en-GB");
            System.Threading.Thread.CurrentThread.CurrentCulture = MyCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = MyCultureInfo;

            // One timestamp is taken at entry and prefixes every log line of this load, so all
            // lines written by one call carry the same time.
            string timeFWP = System.DateTime.Now.ToString("HH:mm:ss");

            // The gate is cleared before reading. It stays "" when the plan has no departure
            // position line, or when such a line yields nothing usable.
            gateFlightPlan = "";
            bool GateArea = false;
            bool SecondGate = false;
            bool FoundSecondGate = false;
            int searchWPStartPos1 = 0;
            int searchWPStartPos2 = 0;
            // countWayPoint starts at 1, so after the counting read it equals the number of
            // matching lines plus 1. The arrays get that length. The filling read counts from 0
            // and increments before each store, which leaves index 0 unused. Example: 5 matching
            // lines give arrays of length 6, filled at indexes 1 to 5.
            countWayPoint = 1;
            int countPos = -1;
            int nrPos = -2;
            int nrPos1 = -2;
            int nrPos2 = -2;
            int nrPos3 = -2;
            int nrPos4 = -2;
            int nrPos5 = -2;
            int nrPos6 = -2;
            int nrPos7 = -2;
            double LatPosDeg = 0;
            double vorzNS = 1;
            double vorzEW = 1;
            double LatPosMin = 0;
            double LatPosSec = 0;
            double LatPosSecMS = 0;
            double LonPosDeg = 0;
            double LonPosMin = 0;
            double LonPosSec = 0;
            double LonPosSecMS = 0;
            string nr = "";
            string NSnr = "";
            string EWnr = "";
            string PosString = "";
            string wp = "";
            string PosChar = "";

            File.AppendAllText("temp\\Log.txt", timeFWP + " FlightPlan: " + file + Environment.NewLine);

            try
            {
                // When the file does not exist, nothing is read or allocated, and countWayPoint
                // stays 1.
                if (File.Exists(file))
                {
                    string wpLine;
                    using (StreamReader srWP = new StreamReader(file))
                    {
                        while (!(srWP.EndOfStream))
                        {
                            wp = srWP.ReadLine();
                            // The test is case sensitive. "<ATCWaypointType>" and closing tags
                            // contain "Waypoint" with a capital W, so they are not counted; only
                            // id lines and lines with lowercase "waypoint" add one.
                            if (wp.Contains("<ATCWaypoint id=") | wp.Contains("waypoint"))
                            {
                                countWayPoint++;
                            }
                        }
                        // The logged count subtracts the starting 1, so it is the number of
                        // matching lines.
                        if (countWayPoint > 1) 
                        {
                            File.AppendAllText("temp\\Log.txt", timeFWP + " Loading " + (countWayPoint-1).ToString() + " Waypoints:" + Environment.NewLine);
                        }
                    }

                    // Fresh arrays on every call replace those from any earlier plan. All of them
                    // share the waypoint index, so entry k of each array describes the same
                    // waypoint. Only the name, type, lat and lon arrays are written below; the
                    // others keep their default 0 or false.
                    latWayPoint = new double[countWayPoint];
                    lonWayPoint = new double[countWayPoint];
                    nameWayPoint = new string[countWayPoint];
                    typeWayPoint = new string[countWayPoint];
                    boolWayPoint = new bool[countWayPoint];
                    disWayPoint = new double[countWayPoint];
                    disMemWayPoint = new double[countWayPoint];
                    wpLine = "";
                    int sToken = 1;
                    // With no matching line the filling read is skipped, and every array keeps
                    // length 1.
                    if (countWayPoint > 1)
                    {
                        using (StreamReader wpFile = new StreamReader(file))
                        {
                            // Reset so the first waypoint found is stored at index 1, not after
                            // the counted total.
                            countWayPoint = 0;
                            while (!wpFile.EndOfStream)
                            {
                                wp = wpFile.ReadLine();
                                // XML departure gate: the tag text is cut out and cleaned into a
                                // short gate name.
                                if (wp.Contains("<DeparturePosition>"))
                                {
                                    try
                                    {
                                        wp = wp.Trim();
                                        // gateFlightPlan first holds the whole trimmed line. It is
                                        // overwritten below with either the cleaned gate or "".
                                        wpLine = gateFlightPlan = wp;
                                        wpLine = wpLine.Replace("<DeparturePosition>", "");
                                        wpLine = wpLine.Replace("</DeparturePosition>", "");
                                        // Only text longer than three characters is cleaned;
                                        // shorter text gives "".
                                        if (wpLine.Length > 3)
                                        {
                                            // Worked example: "GATE A 12" becomes " A 12", then
                                            // "A12" once spaces are removed; its last character is
                                            // a digit, so it is kept as is. "NONE" is 4 characters
                                            // long but becomes "", so wpLine[-1] throws and the
                                            // catch sets "".
                                            wpLine = wpLine.Replace("GATE", "");
                                            wpLine = wpLine.Replace("PARKING", "");
                                            wpLine = wpLine.Replace("NONE", "");
                                            wpLine = wpLine.Replace(" ", "");
                                            char lastChar = wpLine[wpLine.Length - 1];
                                            // When the last character is not a digit and there is
                                            // no "DOCK", the whole string is reversed, e.g. "12A"
                                            // becomes "A21".
                                            if (!char.IsDigit(lastChar) & !(wpLine.Contains("DOCK")))
                                            {
                                                wpLine = new string(wpLine.Reverse().ToArray());
                                            }
                                            gateFlightPlan = wpLine;
                                        } else {
                                            gateFlightPlan = "";
                                        }
                                    }  catch {
                                        // Any failure while cleaning leaves the gate empty rather
                                        // than ending the plan read.
                                        gateFlightPlan = "";
                                    }
                                }
                                if (wp.Contains("<ATCWaypoint id="))
                                {
                                    countWayPoint++;
                                    wp = wp.Trim();
                                    // Removes the 16 characters of "<ATCWaypoint id=" plus the
                                    // next one, then the last two characters. For <ATCWaypoint
                                    // id="EHAM"> this leaves EHAM.
                                    wp = wp.Remove(0, 17);
                                    wp = wp.Remove(wp.Length - 2);
                                    nameWayPoint[countWayPoint] = wp;
                                    if (wp == "TIMECRUIS")
                                    { 
                                    }
                                    if (wp == "TIMEDSCNT")
                                    { 
                                    }
                                }
                                // This test, and the ones after it, look at wp as already changed
                                // by the blocks above. After an id line wp holds only the name, so
                                // none of them match that line again.
                                if (wp.Contains("<ATCWaypointType>"))
                                {
                                    wp = wp.Trim();
                                    wp = wp.Remove(0, 17);
                                    // "<ATCWaypointType>" is 17 characters and its closing tag 18,
                                    // so <ATCWaypointType>VOR</ATCWaypointType> gives "VOR". The
                                    // type goes to the current index, so it must follow its id
                                    // line; a type line before any id writes to slot 0.
                                    typeWayPoint[countWayPoint] = wp.Remove(wp.Length - 18);
                          
                                }
                                if (wp.Contains("waypoint."))
                                {
                                    // A "waypoint.0=," line switches sToken to 4 for this line and
                                    // for every later line of the file. The name then comes from
                                    // field 3, the type from field 4, the latitude from field 5
                                    // and the longitude from field 6, instead of fields 0 to 3.
                                    if (wp.Contains("waypoint.0=,"))
                                    {
                                        SecondGate = true;
                                        sToken = 4; 
                                    }
                                    countWayPoint++;
                                    int addSeachWPtoken = 0;
                                    string wpName = "";
                                    // Fields are split on ',' and not trimmed. With
                                    // addSeachWPtoken at 0, nArray is a full copy. The counter i
                                    // is a class field, not a local, so this loop overwrites
                                    // whatever it held.
                                    string[] wpArray = wp.Split(',');
                                    string[] nArray = new string[wpArray.Length - addSeachWPtoken];
                                    i = 0;
                                    for (; i < wpArray.Length - addSeachWPtoken; i++) nArray[i] = wpArray[i];
                                    if (sToken == 1)
                                    {
                                        // With sToken 1 the name is the text after "=" in field 0,
                                        // e.g. "waypoint.1=EHAM" gives EHAM. With sToken 4, field
                                        // 3 contains no ',' after the split, so IndexOf returns -1
                                        // and the whole field is taken.
                                        wpName = nArray[0].Substring(nArray[0].IndexOf("=") + 1);
                                    } else {
                                        wpName = nArray[3].Substring(nArray[3].IndexOf(",") + 1);
                                    }
                                    nameWayPoint[countWayPoint] = wpName.Replace(" ","");
                                    // The letter tests run in the order A, I, V, N, and the first
                                    // letter found wins, so a field containing both "A" and "V"
                                    // becomes Airport. A field with none of them is "unknown",
                                    // which the KML step draws with other.png.
                                    if (nArray[sToken].Contains("A"))
                                    {
                                        typeWayPoint[countWayPoint] = "Airport";

                                    } else if (nArray[sToken].Contains("I"))
                                    {
                                        typeWayPoint[countWayPoint] = "Intersection";

                                    } else if (nArray[sToken].Contains("V"))
                                    {
                                        typeWayPoint[countWayPoint] = "VOR";

                                    } else if (nArray[sToken].Contains("N"))
                                    {
                                        typeWayPoint[countWayPoint] = "NDB";

                                    } else {
                                        typeWayPoint[countWayPoint] = "unknown";
                                    
                                    }

                                    searchWPStartPos1 = 0;
                                    // Latitude and longitude sit at fixed field positions after
                                    // the type. A line with fewer fields throws
                                    // IndexOutOfRangeException, and the outer catch then ends the
                                    // whole read.
                                    PosString = nArray[1+sToken];
                                    EWnr = nArray[2+sToken];

                                    vorzNS = 1;
                                    vorzEW = 1;

                                    // Any "S" in the latitude field or "W" in the longitude field
                                    // makes that value negative. Both signs are reset to 1 for
                                    // each line.
                                    if (PosString.Contains("S"))
                                    {
                                        vorzNS = -1;
                                    }
                                    if (EWnr.Contains("W"))
                                    {
                                        vorzEW = -1;
                                    }

                                    nr = PosString.Split('*')[0];
                                    nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                    LatPosDeg = Convert.ToDouble(nr);

                                    nr = PosString.Substring(PosString.IndexOf("*") + 1);
                                    nr = nr.Split('.')[0];
                                    nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                    LatPosMin = Convert.ToDouble(nr);

                                    nr = PosString.Substring(PosString.IndexOf(".") + 1);
                                    nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                    LatPosSec = System.Convert.ToDouble(nr);

                                    latWayPoint[countWayPoint] = (LatPosDeg + LatPosMin / 60 + (LatPosSec + LatPosSecMS) / 3600) * vorzNS;

                                    // The longitude uses the same three pieces. Example:
                                    // "E004*45.00" gives 4 + 45/60 + 0 = 4.75.
                                    NSnr = EWnr.Split('*')[0];
                                    NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                    LonPosDeg = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    NSnr = EWnr.Substring(EWnr.IndexOf("*") + 1);
                                    NSnr = NSnr.Split('.')[0];
                                    NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                    LonPosMin = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    NSnr = EWnr.Substring(EWnr.IndexOf(".") + 1);
                                    NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                    LonPosSec = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    lonWayPoint[countWayPoint] = (LonPosDeg + LonPosMin / 60 + (LonPosSec + LonPosSecMS) / 3600) * vorzEW;

                                    double LonLatDistanceAircraftWP = 0;
                                    // The leg length from the previous waypoint is used only for
                                    // the log and is rounded to one decimal. The first waypoint
                                    // has no stored predecessor and logs 0.
                                    if (countWayPoint > 1)
                                    { 
                                        LonLatDistanceAircraftWP = System.Math.Round(Distance(latWayPoint[countWayPoint - 1], lonWayPoint[countWayPoint - 1], latWayPoint[countWayPoint], lonWayPoint[countWayPoint]), 1);
                                    }
                                    File.AppendAllText("temp\\Log.txt", timeFWP + " Waypoint nr. " + countWayPoint.ToString() + ": " + nameWayPoint[countWayPoint] + "  Type: " + typeWayPoint[countWayPoint] + "  Distance to --->> " + nameWayPoint[countWayPoint] + " " + LonLatDistanceAircraftWP.ToString() + "  Lat: " + latWayPoint[countWayPoint].ToString() + "  Lon: " + lonWayPoint[countWayPoint].ToString() + Environment.NewLine);
                                
                                }

                                // Key=value departure gate: only the key prefix is removed, and
                                // the cleaning then matches the XML case, including the reversal
                                // and the empty result for "NONE".
                                if (wp.Contains("departure_position="))
                                    {
                                        try
                                    {
                                            wp = wp.Trim();
                                            wpLine = gateFlightPlan = wp;
                                            wpLine = wpLine.Replace("departure_position=", "");
                                            if (wpLine.Length > 3)
                                            {
                                                wpLine = wpLine.Replace("GATE", "");
                                                wpLine = wpLine.Replace("PARKING", "");
                                                wpLine = wpLine.Replace("NONE", "");
                                                wpLine = wpLine.Replace(" ", "");
                                                char lastChar = wpLine[wpLine.Length - 1];
                                                if (!char.IsDigit(lastChar) & !(wpLine.Contains("DOCK")))
                                                {
                                                    wpLine = new string(wpLine.Reverse().ToArray());
                                                }
                                                gateFlightPlan = wpLine;
                                            } else {
                                                gateFlightPlan = "";
                                            }
                                        } catch {
                                            gateFlightPlan = "";
                                        }
                                    }

                                if (wp.Contains("<WorldPosition>"))
                                {
                                    // Walks wp one character at a time from countPos until a ','
                                    // index is stored in nrPos1, recording the latest '>' seen in
                                    // nrPos. A line without a ',' runs off the end and throws into
                                    // the outer catch.
                                    while (!(countPos == nrPos1))
                                    {
                                        countPos++;
                                        PosChar = wp.Substring(countPos, 1);
                                        if (PosChar == ">")
                                        {
                                            nrPos = countPos;
                                        }
                                        if (PosChar == ",")
                                        {
                                            nrPos1 = countPos;
                                        }
                                    }
                                    // The latitude text runs from just after '>' up to and
                                    // including the comma. The longitude text starts at the comma
                                    // and is two characters longer than that span, which leaves
                                    // room for three-digit degrees.
                                    PosString = wp.Substring(nrPos + 1, nrPos1 - nrPos);
                                    EWnr = wp.Substring(nrPos1, nrPos1 - (nrPos - 2));

                                    // The markers are reset so the two scans below start fresh at
                                    // index 1.
                                    countPos = 0;
                                    nrPos = -1;
                                    nrPos1 = -1;
                                    nrPos2 = -1;

                                    vorzNS = 1;
                                    vorzEW = 1;

                                    // The sign comes from the first character of the latitude text
                                    // (negative unless "N") and from the character right after the
                                    // comma (negative unless "E").
                                    if (PosString.Substring(0, 1) != "N")
                                    {
                                        vorzNS = -1;
                                    }

                                    if (EWnr.Substring(1, 1) != "E")
                                    {
                                        vorzEW = -1;
                                    }

                                    // Scans the latitude text up to its first '.', keeping the
                                    // last '°' and ''' seen before it.
                                    while (!(countPos == nrPos2))
                                    {
                                        countPos++;
                                        PosChar = PosString.Substring(countPos, 1);
                                        if (PosChar == "°") 
                                        { 
                                            nrPos = countPos; 
                                        }
                                        if (PosChar == "'") 
                                        {
                                            nrPos1 = countPos; 
                                        }
                                        if (PosChar == ".") 
                                        {
                                            nrPos2 = countPos; 
                                        }
                                    }

                                    // Degrees are the two characters before '°', minutes the two
                                    // before ''', and seconds five characters starting two before
                                    // '.'. Example: "N52° 18' 36.25\"," has '°' at 3, ''' at 7 and
                                    // '.' at 11, giving 52, 18 and 36.25, so 52 + 0.3 + 0.0100694
                                    // = 52.3100694.
                                    nr = PosString.Substring(nrPos - 2, 2);
                                    nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                    LatPosDeg = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    nr = PosString.Substring(nrPos1 - 2, 2);
                                    nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                    LatPosMin = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    // Seconds are not stripped of non-digits, so the five
                                    // characters must parse as a number under en-GB, e.g. "36.25".
                                    nr = PosString.Substring(nrPos2 - 2, 5);
                                    LatPosSec = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    latWayPoint[countWayPoint] = (LatPosDeg + LatPosMin / 60 + LatPosSec / 3600) * vorzNS;

                                    countPos = 0;
                                    nrPos = -1;
                                    nrPos1 = -1;
                                    nrPos2 = -1;

                                    // The same scan on the longitude text. Here degrees take three
                                    // characters before '°', so "E004°" gives 4.
                                    while (!(countPos == nrPos2))
                                    {
                                        countPos++;
                                        PosChar = EWnr.Substring(countPos, 1);
                                        if (PosChar == "°")
                                        {
                                            nrPos = countPos;
                                        }
                                        if (PosChar == "'")
                                        {
                                            nrPos1 = countPos;
                                        }
                                        if (PosChar == ".")
                                        {
                                            nrPos2 = countPos;
                                        }
                                    }
                                    NSnr = EWnr.Substring(nrPos - 3, 3);
                                    NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                    LonPosDeg = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    NSnr = EWnr.Substring(nrPos1 - 2, 2);
                                    NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                    LonPosMin = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));

                                    NSnr = EWnr.Substring(nrPos2 - 2, 5);
                                    LonPosSec = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));
                                    lonWayPoint[countWayPoint] = (LonPosDeg + LonPosMin / 60 + LonPosSec / 3600) * vorzEW;

                                    double LonLatDistanceAircraftWP = 0;
                                    if (countWayPoint > 1)
                                    {
                                        LonLatDistanceAircraftWP = System.Math.Round(Distance(latWayPoint[countWayPoint - 1], lonWayPoint[countWayPoint - 1], latWayPoint[countWayPoint], lonWayPoint[countWayPoint]), 1);
                                    }
                                    File.AppendAllText("temp\\Log.txt", timeFWP + " Waypoint nr. " + countWayPoint.ToString() + ": " + nameWayPoint[countWayPoint] + "  Type: " + typeWayPoint[countWayPoint] + "  Distance to --->> " + nameWayPoint[countWayPoint] + " " + LonLatDistanceAircraftWP.ToString() + "  Lat: " + latWayPoint[countWayPoint].ToString() + "  Lon: " + lonWayPoint[countWayPoint].ToString() + Environment.NewLine);
                                }

                            }
                            // Set only when the filling read finishes without an exception.
                            findwaypoints = true;
                        }
                    }
                }
                // countWayPoint is 1 when nothing was counted or the file is missing. It is also 1
                // when the filling read stored exactly one waypoint; findwaypoints is set in both
                // cases.
                if (countWayPoint == 1)
                { 
                    findwaypoints = true;
                    File.AppendAllText("temp\\Log.txt", timeFWP + " No Waypoints found" + Environment.NewLine);
                } else
                {
                    File.AppendAllText("temp\\Log.txt", timeFWP + " Loading Waypoints finished" + Environment.NewLine);
                }
            }

            catch (Exception ex)
            {
                // The whole exception is logged. The arrays keep whatever was read before the
                // failing line, and countWayPoint stays at the last index reached, which the KML
                // step below still uses.
                File.AppendAllText("temp\\Log.txt", timeFWP + " Waypoints in Flightplan error" + ex + Environment.NewLine);
            }

            // fuelConstante is a static of Form4. On each load it gets the sum of the four
            // fuelFlow values and is raised to 1 when below 1, so after this line it is at least
            // 1.
            Form4.fuelConstante = (fuelFlow1.Value + fuelFlow2.Value + fuelFlow3.Value + fuelFlow4.Value);

            if (Form4.fuelConstante < 1)
            {
                Form4.fuelConstante = 1;
            }          

            File.AppendAllText("temp\\Log.txt", timeFWP + " Creating KML flightplan" + Environment.NewLine);
            // The path is relative to the working directory, like temp\Log.txt. WriteAllText
            // replaces any earlier file, so each load starts a new KML, and every later call
            // appends one line.
            string geFile = "GE\\flightplan.kml";
            int wpIndex = 1;
            String geFileLine = "";
            File.WriteAllText(geFile, "<?xml version='1.0' encoding='UTF-8'?>" + Environment.NewLine);
            File.AppendAllText(geFile, "<kml xmlns='http://earth.google.com/kml/2.1'" + Environment.NewLine);
            File.AppendAllText(geFile, "xmlns:gx=\"http://www.google.com/kml/ext/2.2\">" + Environment.NewLine);
            File.AppendAllText(geFile, "<Document>" + Environment.NewLine);
            File.AppendAllText(geFile, "<name>FlightPlan</name>" + Environment.NewLine);
            // Placemarks are written for indexes 1 to countWayPoint, which skips the unused slot
            // 0. Each placemark has its own style, "style" and its index, for its own icon.
            while (!(wpIndex > countWayPoint))
            {
                File.AppendAllText(geFile, "<Style id=\"style" + wpIndex + "\">" + Environment.NewLine);
                File.AppendAllText(geFile, "<IconStyle>" + Environment.NewLine);
                File.AppendAllText(geFile, "<scale>0.6</scale>" + Environment.NewLine);
                File.AppendAllText(geFile, "<Icon>" + Environment.NewLine);
                // The icon is picked by an exact, case-sensitive match on the stored type. Types
                // not listed, such as "unknown" or any other XML spelling, use other.png. Icon
                // paths are absolute, built from FsQcPath.
                if (typeWayPoint[wpIndex] == "VOR")
                {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\vor.png</href>";
                }
                else if (typeWayPoint[wpIndex] == "NDB")
                {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\ndb.png</href>";
                }
                else if (typeWayPoint[wpIndex] == "Airport")
                {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\airport.png</href>";
                }
                else if (typeWayPoint[wpIndex] == "Intersection")
                {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\intersection.png</href>";
                }
                else if (typeWayPoint[wpIndex] == "Custom")
                {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\custom.png</href>";
                }
                else {
                    geFileLine = "<href>" + FsQcPath + "\\GE\\other.png</href>";
                }
                File.AppendAllText(geFile, geFileLine + Environment.NewLine);
                File.AppendAllText(geFile, "</Icon>" + Environment.NewLine);
                File.AppendAllText(geFile, "</IconStyle>" + Environment.NewLine);
                File.AppendAllText(geFile, "</Style>" + Environment.NewLine);
                File.AppendAllText(geFile, "<Placemark>" + Environment.NewLine);
                File.AppendAllText(geFile, "<name>" + nameWayPoint[wpIndex] + "</name>" + Environment.NewLine);
                File.AppendAllText(geFile, "<Point>" + Environment.NewLine);
                // KML coordinates list longitude first, then latitude. Under en-GB, ToString
                // writes '.' decimals, so the ',' here stays the only separator.
                File.AppendAllText(geFile, "<coordinates>" + lonWayPoint[wpIndex].ToString() + "," + latWayPoint[wpIndex].ToString() + "</coordinates>" + Environment.NewLine);
                File.AppendAllText(geFile, "</Point>" + Environment.NewLine);
                File.AppendAllText(geFile, "<styleUrl>#style" + wpIndex + "</styleUrl>" + Environment.NewLine);
                File.AppendAllText(geFile, "</Placemark>" + Environment.NewLine);
                wpIndex++;
            }
            // A second walk over the same indexes writes one coordinate line per waypoint, so the
            // route line joins them in file order.
            wpIndex = 1;
            File.AppendAllText(geFile, "<Placemark>" + Environment.NewLine);
            File.AppendAllText(geFile, "<LineString>" + Environment.NewLine);
            File.AppendAllText(geFile, "<coordinates>" + Environment.NewLine);
            while (!(wpIndex > countWayPoint))
            {
                File.AppendAllText(geFile, lonWayPoint[wpIndex].ToString() + "," + latWayPoint[wpIndex].ToString() + Environment.NewLine);
                wpIndex++;
            }
            File.AppendAllText(geFile, "</coordinates>" + Environment.NewLine);
            File.AppendAllText(geFile, "</LineString>" + Environment.NewLine);
            File.AppendAllText(geFile, "<Style>" + Environment.NewLine);
            File.AppendAllText(geFile, "<LineStyle>" + Environment.NewLine);
            File.AppendAllText(geFile, "<color>#ff4cc600</color>" + Environment.NewLine);
            File.AppendAllText(geFile, "<width>5</width>" + Environment.NewLine);
            File.AppendAllText(geFile, "</LineStyle>" + Environment.NewLine);
            File.AppendAllText(geFile, "</Style>" + Environment.NewLine);
            File.AppendAllText(geFile, "</Placemark>" + Environment.NewLine);
            File.AppendAllText(geFile, "</Document>" + Environment.NewLine);
            File.AppendAllText(geFile, "</kml>" + Environment.NewLine);
            File.AppendAllText("temp\\Log.txt", timeFWP + " Creating KML flightplan finished" + Environment.NewLine);
        }

        /// <summary>
        /// Returns false when the file is missing, and true whenever it exists, even if no
        /// coordinate tags are found. It sets flightrules, the departure fields from the first
        /// DepartureLLA line, and the destination fields, dist, distDest and both distance labels
        /// from DestinationLLA lines. Exceptions from malformed lines are not caught here.
        /// </summary>
        public bool FindLonLat(string file) 
        {
            string Pos;
            string nr = "";
            string NSnr = "";
            string EWnr = "";
            string PosString = "";
            string wp = "";
            int countPos = -1;
            double vorzNS = 1;
            double vorzEW = 1;
            double vorzNSDes = 1;
            double vorzEWDes = 1;
            int Pos2 = -2;
            int Pos4 = -2;
            int Pos7 = -2;
            double LatPosDeg = 0;
            double LatPosMin = 0;
            double LatPosSec = 0;
            double LatPosSecMS = 0;
            double LonPosDeg = 0;
            double LonPosMin = 0;
            double LonPosSec = 0;
            double LonPosSecMS = 0;
            if (File.Exists(file))
            {               
                using (StreamReader sr = new StreamReader(file))
                {
                    bool found = false;
                    while (!sr.EndOfStream)
                    {
                        
                        wp = sr.ReadLine();                       

                        // Takes the three characters after the first eight of the trimmed line; a
                        // line starting "<FPType>" (8 characters) yields the text just after the
                        // tag. A shorter line throws.
                        if (wp.Contains("FPType"))
                        {                            
                            wp = wp.Trim();
                            flightrules = wp;
                            flightrules = flightrules.Substring(8, 3);
                            string timeFloat = System.DateTime.Now.ToString("HH:mm:ss");
                        }

                        // Departure is read only until found, so any later DepartureLLA line is
                        // ignored.
                        if (!found)
                        {
                            if (wp.Contains("<DepartureLLA>"))
                            {                                                               

                                // The same scan as the WorldPosition case: it stops at the first
                                // ',' and keeps the last '>' before it.
                                while (!(countPos == Pos4))
                                {
                                    countPos++;
                                    PosString = wp.Substring(countPos, 1);
                                    if (PosString == ">")
                                    {
                                        Pos2 = countPos;
                                    }
                                    if (PosString == ",")
                                    {
                                        Pos4 = countPos;
                                    }
                                }

                                // The latitude text runs through the comma; the longitude text
                                // starts at the comma and is two characters longer.
                                Pos = wp.Substring(Pos2 + 1, Pos4 - Pos2);
                                EWnr = wp.Substring(Pos4, Pos4 - (Pos2 - 2));

                                countPos = 0;
                                Pos2 = -1;
                                Pos4 = -1;
                                Pos7 = -1;

                                // The sign is negative unless the latitude starts with "N", and
                                // unless the character after the comma is "E".
                                if (Pos.Substring(0, 1) != "N")
                                {
                                    vorzNS = -1;
                                }

                                if (EWnr.Substring(1, 1) != "E")
                                {
                                    vorzEW = -1;
                                }

                                // Scans to the first '.' of the latitude, keeping the last '°' and
                                // ''' before it.
                                while (!(countPos == Pos7))
                                {
                                    countPos++;
                                    PosString = Pos.Substring(countPos, 1);
                                    if (PosString == "°")
                                    {                                        
                                        Pos2 = countPos;
                                    }
                                    if (PosString == "'")
                                    {
                                        Pos4 = countPos;
                                    }
                                    if (PosString == ".")
                                    {
                                        Pos7 = countPos;
                                    }
                                }

                                // Degrees and minutes are the two characters before '°' and before
                                // ''', with non-digits removed.
                                nr = Pos.Substring(Pos2 - 2, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosDeg = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));                               

                                nr = Pos.Substring(Pos4 - 2, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosMin = System.Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));                               

                                // Here the seconds are split into a two-digit whole part and two
                                // digits after the ".", so "36.25" counts as 36 + 25/100 seconds.
                                nr = Pos.Substring(Pos7 - 2, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosSec = System.Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));
                                

                                nr = Pos.Substring(Pos7 + 1, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosSecMS = System.Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));
                                // Example: "N52° 18' 36.25" gives 52 + 18/60 + (36 + 25/100)/3600
                                // = 52.3100694.
                                latitDep = (LatPosDeg + LatPosMin / 60 + (LatPosSec + LatPosSecMS / 100) / 3600) * vorzNS;
                                                                
                                countPos = 0;
                                Pos2 = -1;
                                Pos4 = -1;
                                Pos7 = -1;

                                while (!(countPos == Pos7))
                                {
                                    countPos++;
                                    PosString = EWnr.Substring(countPos, 1);
                                    if (PosString == "°")
                                    {
                                        Pos2 = countPos;
                                    }
                                    if (PosString == "'")
                                    {
                                        Pos4 = countPos;
                                    }
                                    if (PosString == ".")
                                    {
                                        Pos7 = countPos;
                                    }
                                }
                                // Longitude degrees take three characters before '°', so "E004°"
                                // gives 4; the seconds split matches the latitude.
                                NSnr = EWnr.Substring(Pos2 - 3, 3);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosDeg = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));                     

                                NSnr = EWnr.Substring(Pos4 - 2, 2);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosMin = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));                               

                                NSnr = EWnr.Substring(Pos7 - 2, 2);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosSec = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));
                                
                                
                                NSnr = EWnr.Substring(Pos7 + 1, 2);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosSecMS = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));
                                longiDep = (LonPosDeg + LonPosMin / 60 + (LonPosSec + LonPosSecMS / 100) / 3600) * vorzEW;                                
                                
                                // found opens the destination branch, so a DestinationLLA line is
                                // used only after the departure has been read; one that comes
                                // earlier is ignored.
                                found = true;
                            }
                        }

                        // These resets after every line make each tag scan start at index 1 with
                        // cleared markers. Only the very first line starts from -1, that is index
                        // 0.
                        countPos = 0;
                        Pos2 = -1;
                        Pos4 = -1;
                        Pos7 = -1;

                        if (found)
                        {
                            // Every DestinationLLA line after the departure is parsed, and the
                            // last one wins.
                            if (wp.Contains("<DestinationLLA>"))
                            {
                                while (!(countPos == Pos4))
                                {
                                    countPos++;
                                    PosString = wp.Substring(countPos, 1);
                                    if (PosString == ">")
                                    {
                                        Pos2 = countPos;
                                    }
                                    if (PosString == ",")
                                    {
                                        Pos4 = countPos;
                                    }
                                }

                                Pos = wp.Substring(Pos2 + 1, Pos4 - Pos2);
                                EWnr = wp.Substring(Pos4, Pos4 - (Pos2 - 2));

                                countPos = 0;
                                Pos2 = -1;
                                Pos4 = -1;
                                Pos7 = -1;

                                // Separate sign variables keep a negative departure sign from
                                // carrying over. They start at 1 and are only ever set to -1.
                                if (Pos.Substring(0, 1) != "N")
                                {
                                    vorzNSDes = -1;
                                }

                                if (EWnr.Substring(1, 1) != "E")
                                {
                                    vorzEWDes = -1;
                                }

                                while (!(countPos == Pos7))
                                {
                                    countPos++;
                                    PosString = Pos.Substring(countPos, 1);
                                    if (PosString == "°")
                                    {
                                        Pos2 = countPos;
                                    }
                                    if (PosString == "'")
                                    {
                                        Pos4 = countPos;
                                    }
                                    if (PosString == ".")
                                    {
                                        Pos7 = countPos;
                                    }
                                }

                                nr = Pos.Substring(Pos2 - 2, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosDeg = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));                               

                                nr = Pos.Substring(Pos4 - 2, 2);
                                nr = System.Text.RegularExpressions.Regex.Replace(nr, "[^0-9]", "");
                                LatPosMin = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));
                                
                                // For the destination, the seconds are read as one decimal number,
                                // "36.25" giving 36.25.
                                nr = Pos.Substring(Pos7 - 2, 5);
                                LatPosSec = Convert.ToDouble(nr, CultureInfo.CreateSpecificCulture("en-GB"));                               
                                latitDes = (LatPosDeg + LatPosMin / 60 + LatPosSec / 3600) * vorzNSDes;
                                                               
                                countPos = 0;
                                Pos2 = -1;
                                Pos4 = -1;
                                Pos7 = -1;

                                while (!(countPos == Pos7))
                                {
                                    countPos++;
                                    PosString = EWnr.Substring(countPos, 1);
                                    if (PosString == "°")
                                    {
                                        Pos2 = countPos;
                                    }
                                    if (PosString == "'")
                                    {
                                        Pos4 = countPos;
                                    }
                                    if (PosString == ".")
                                    {
                                        Pos7 = countPos;
                                    }
                                }
                                NSnr = EWnr.Substring(Pos2 - 3, 3);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosDeg = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));                                

                                NSnr = EWnr.Substring(Pos4 - 2, 2);
                                NSnr = System.Text.RegularExpressions.Regex.Replace(NSnr, "[^0-9]", "");
                                LonPosMin = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB")); 
                                
                                NSnr = EWnr.Substring(Pos7 - 2, 5);
                                LonPosSec = Convert.ToDouble(NSnr, CultureInfo.CreateSpecificCulture("en-GB"));
                                
                                longiDes = (LonPosDeg + LonPosMin / 60 + LonPosSec / 3600) * vorzEWDes;
                                // The distance uses the plan's own coordinates, and distDest keeps
                                // the same value. The km label multiplies by 1.852, treating the
                                // result as nautical miles: 100 shows "100" and "185".
                                dist = Distance(latitDep, longiDep, latitDes, longiDes);
                                distDest = dist;

                                // "{0:N0}" shows a whole number with thousands grouping under the
                                // current culture.
                                lblDist.Text = String.Format("{0:N0}", System.Math.Round(dist));
                                lblDistkm.Text = String.Format("{0:N0}", System.Math.Round(dist*1.852));
                            }                            
                        }
                    }                
                    // Returned once the file is fully read, whether or not either tag was present.
                    return true;
                }                
            }
            else
            {          
                // For a missing file the destination label is cleared unless simversion is "FS9";
                // the coordinate fields keep their earlier values.
                if (simversion != "FS9")
                { 
                    lblDestAirport.Text = "";
                }             
                return false;
            }
        }

        /// <summary>
        /// Re-reads the aircraft name (when SimConnect does not give it) and the flight plan the
        /// simulator holds (flightpla, an XML .PLN or key=value plan): departure, destination and
        /// cruise altitude. Names, elevations and positions come from the airport arrays, the
        /// positions of an XML plan from FindLonLat. It fills the plan labels, the course and the
        /// distance, then has bgwMakingAirports copy both airports out of runways.xml. While
        /// autoplan is set, the plan Form4 made is kept.
        /// </summary>
        public void callCurrentAircraft()
        {
            try
            {
                // The FSUIPC client processes the default offset group and then the group named
                // "ICAO", so the Value reads below see current data. A failure here goes to the
                // catch and skips all the plan reading.
                FSUIPCConnection.Process();
                FSUIPCConnection.Process("ICAO");
                // The plan path and GPS destination are copied into fields that other code reads.
                icaoGpsMem = IcaoGpsDes.Value;
                flightplanMem = flightpla.Value;
                if (simconnect == null)
                {
                    // The aircraft name comes from FSUIPC only when there is no SimConnect object.
                    nameAircraft = aircraftName.Value;
                }
                // While autoplan is set the whole plan read is skipped, so labels and positions
                // stay as Form4 set them; the airport worker below still starts.
                if (!autoplan)
                {
                    string dep = "";
                    string des = "";
                    // crsAlt is zeroed so a plan without an altitude line shows 0Ft.
                    crsAlt = 0;
                    if (File.Exists(flightplanMem))
                    {
                        // Every line is checked, and a later matching line overwrites an earlier
                        // one, e.g. a second departure_id.
                        foreach (string line in File.ReadLines(flightplanMem))
                        {
                            // "<DepartureID>EHAM</DepartureID>" and "departure_id=EHAM, N52* ..."
                            // both give the key first and the value second.
                            string[] part = line.Trim().TrimStart('<').Split('>', '<', '=', ',');
                            // Only the key is lowercased, so "DepartureID" and "departure_id" both
                            // match; the value is only trimmed. A line with no separator gives an
                            // empty value.
                            string key = part[0].ToLower();
                            string value = part.Length > 1 ? part[1].Trim() : "";
                            if (key == "departureid" || key == "departure_id")
                            {
                                dep = value;
                            }
                            if (key == "destinationid" || key == "destination_id")
                            {
                                des = value;
                            }
                            // Parsed with the invariant culture and Float style, so "35000.000"
                            // gives 35000. Text that fails to parse leaves crsAlt unchanged.
                            // Convert.ToInt32 rounds to the nearest whole number, with ties going
                            // to even.
                            if ((key == "cruisingalt" || key == "cruising_altitude") && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double alt))
                            {
                                crsAlt = Convert.ToInt32(alt);
                            }
                        }
                    }
                    icaoDep = dep;
                    icaoDes = des;
                    // BinarySearch needs countIcao sorted in default string order, and the name,
                    // city, country, elevation, magvar and position arrays must share its index. A
                    // negative result leaves that airport's fields as they were before this call.
                    int d = Array.BinarySearch(countIcao, icaoDep);
                    int a = Array.BinarySearch(countIcao, icaoDes);
                    if (d >= 0)
                    {
                        DepName = countName[d]; DepCity = countCity[d]; DepCountry = countCtry[d];
                        elevDep = countElev[d]; magvarDep = countMagv[d];
                        latitDep = countLat[d]; longiDep = countLon[d];
                    }
                    if (a >= 0)
                    {
                        DesName = countName[a]; DesCity = countCity[a]; DesCountry = countCtry[a];
                        elevDes = countElev[a]; magvarDes = countMagv[a];
                        latitDes = countLat[a]; longiDes = countLon[a];
                    }
                    // The distance is first computed from the looked-up airport positions.
                    // FindLonLat below replaces dist and the labels when the plan has both LLA
                    // lines.
                    dist = distDest = Distance(latitDep, longiDep, latitDes, longiDes);
                    lblDist.Text = String.Format("{0:N0}", Math.Round(dist));
                    lblDistkm.Text = String.Format("{0:N0}", Math.Round(dist * 1.852));
                    // The route label needs both IDs; otherwise it shows one of the two texts
                    // Form4 checks for.
                    if (dep != "" && des != "")
                    {
                        lblFlightplan.Text = DepCity + "-" + icaoDep + " -- " + DesCity + "-" + icaoDes + " - " + crsAlt + "Ft" + " (" + Path.GetFileName(flightplanMem) + ")";
                    }
                    else
                    {
                        // Form4 takes "PLN" as well as this sentence for no plan.
                        lblFlightplan.Text = flightplanMem == ".PLN" ? "PLN" : "No Flightplan Loaded, please load or make a flightplan.";
                    }
                    lblDeparticao.Text = icaoDep;
                    lblDestAirport.Text = icaoDes;
                    // Called after the lookup, so coordinates read from the plan overwrite those
                    // from the airport arrays. Its return value is ignored. An exception from it
                    // goes to the catch and leaves course and backcourse unchanged.
                    FindLonLat(flightplanMem);
                    course = Math.Round(CalCourse(latitDep, longiDep, latitDes, longiDes));
                    // backcourse swaps the endpoints, giving the course from destination back to
                    // departure; both are rounded.
                    backcourse = Math.Round(CalCourse(latitDes, longiDes, latitDep, longiDep));
                }
            }
            catch (Exception ex)
            {
                string time = System.DateTime.Now.ToString("HH:mm:ss");
                // Only the message is logged here, not the stack trace.
                File.AppendAllText("temp\\Log.txt", time + " Call current aircraft error " + ex.Message + Environment.NewLine);
            }
            // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker, so the
            // delete and the start happen only when the worker is idle. This sits after the try,
            // so it also runs under autoplan or after an error.
            if (!bgwMakingAirports.IsBusy)
            {
                File.Delete("temp\\airport.xml");
                bgwMakingAirports.RunWorkerAsync();
            }
        }
    }
}
