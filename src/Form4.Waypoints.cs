/*
 * Polls the simulator through FSUIPC on each timer tick and turns raw offsets into flight-chart
 * events: runway entry and exit, ATC clearances, marker beacons, waypoint passages and light
 * changes. Each event is logged to temp\Log.txt with a wall-clock time. Most detection compares
 * the current reading with one remembered from the previous tick, either a flag such as onrw,
 * omarker or boolWayPoint, or a distance such as disWayPointMem and memPrevDisWayPoint, so the
 * memory updates at the end of each block must stay after the checks that read them. Events record
 * the current counterFlightChart in counter fields, and waypoint labels go out through
 * NameWayPoint, TypeWayPoint and DistanceWayPoint. Off-plan passages collected by approachWP are
 * later joined by approach into a KML line that ends at the touchdown point.
 */
using System.Linq;
using static FsQC.FlightChart;

namespace FsQC {
    public partial class Form4 : System.Windows.Forms.Form {
        #region Methods

        /// <summary>
        /// Runs on each tick of the waypoint timer. Simulator reads happen only while
        /// MainForm.connectToFSUIPC is set. The lights check at the end sits outside that test and
        /// runs on every tick. t is the wall-clock log prefix and is refreshed at several points,
        /// so later log lines carry the time they were written.
        /// </summary>
        private void timerWayPoint_Tick(object sender, System.EventArgs e) {
            string t = System.DateTime.Now.ToString("HH:mm:ss");
            try { if (MainForm.connectToFSUIPC) {
                // Refreshes the registered offsets, so the MainForm values read below reflect this
                // tick.
                FSUIPC.FSUIPCConnection.Process();
                int iki;

                // Whenever Ground reads 0 both runway flags are cleared, so the next ground
                // contact is judged afresh against onRw.
                if (MainForm.Ground.Value == 0) {
                    onrw = false;
                    offrw = false;
                }

                distDeviation(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value);


                #region OnRw-RW

                // Departure entry fires once: onrw blocks repeats until the runway is left or
                // Ground drops to 0. counterOnRunway is raised to at least 10, so an entry at
                // chart counter 3 is recorded at 10.
                if (!onrw && onRw == 1 && MainForm.Ground.Value == 1 && !departed) {
                    onrw = true;
                    counterOnRunway = counterFlightChart;
                    if (counterOnRunway < 10) { counterOnRunway = 10; }
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " RW entered Departure" + System.Environment.NewLine);
                }

                // Destination entry needs offrw, which only the exit checks below set. After
                // departed, the aircraft must therefore have been flagged off the runway before a
                // runway entry counts again. The flag then passes from offrw back to onrw.
                if (offrw && onRw == 1 && MainForm.Ground.Value == 1 && departed) {
                    onrw = true;
                    offrw = false;
                    counterOnRunway = counterFlightChart;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " RW entered Destination" + System.Environment.NewLine);
                }
                // Any runway exit on the ground, departure or arrival, swaps onrw for offrw and
                // stamps counterOffRunway.
                if (onrw && onRw == 0 && MainForm.Ground.Value == 1) {
                    onrw = false;
                    offrw = true;
                    counterOffRunway = counterFlightChart;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " RW cleared Departure or Destination" + System.Environment.NewLine);
                }


                // Covers an arrival where onrw was never set. Once departed, with Ground at 1, off
                // the runway and below 40 on the scaled speed, offrw is set once. Iasg is
                // multiplied by 3600 and divided by 1852, the factor that turns metres per second
                // into knots.
                if (!offrw && onRw == 0 && MainForm.Ground.Value == 1 && departed && MainForm.Iasg.Value * 3600 / 1852 < 40) {
                    raasLanded = false;
                    offrw = true;
                    counterOffRunway = counterFlightChart;
                    fstimeLocal();
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " RW cleared Destination" + System.Environment.NewLine);
                }
                #endregion OnRw

                #region ATC and Markers

                // Each clearance offset is edge-detected. The bool latches on the first tick the
                // offset reads 1 and is released only when it reads 0 again, so a clearance held
                // at 1 for many ticks is logged once.
                if (!atcclearland && atcClearLand == 1) {
                    atcclearland = true;
                    nameMarker = "ALC";
                    counterAtc = counterFlightChart;
                    atccleartimelanding = curtime;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver Landing Clearence " + System.Environment.NewLine);
                }
                if (atcClearLand == 0) { atcclearland = false; }

                if (!atccleartake && atcClearTake == 1) {
                    atccleartake = true;
                    nameMarker = "ATC";
                    counterAtc = counterFlightChart;
                    // Uses the same floor of 10 as the departure runway entry: a takeoff clearance
                    // at counter 4 is stamped at 10.
                    if (counterFlightChart < 10) { counterAtc = 10; }
                    // fstimeLocal runs before curtime is copied, so atccleartimetakeoff is taken
                    // after that call. The taxi branch below keeps the same order.
                    fstimeLocal();
                    atccleartimetakeoff = curtime;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver TakeOff Clearence " + System.Environment.NewLine);
                }
               
                if (atcClearTake == 0) { atccleartake = false; }

                if (!atccleartaxi && atcClearTaxi == 1) {
                    atccleartaxi = true;
                    fstimeLocal();
                    atccleartimetaxi = curtime;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver Taxi Clearence " + System.Environment.NewLine);
                }
                if (atcClearTaxi == 0) { atccleartaxi = false; }

                // Markers are edge-detected like clearances, but the latch is held until more than
                // 32 ticks have passed since the last marker event. With counterMarker at 100,
                // omarker stays set until counterFlightChart passes 132, even if the beacon drops
                // sooner. counterMarker is shared by all three markers, so a newer middle or inner
                // marker also extends the outer marker's hold.
                if (!omarker && MainForm.OmarkerActive.Value == 1) {
                    omarker = true;
                    nameMarker = "Outer";
                    counterMarker = counterFlightChart;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver Outer marker " + System.Environment.NewLine);
                }
                if (MainForm.OmarkerActive.Value == 0 && counterMarker + 32 < counterFlightChart) { omarker = false; }
                if (!mmarker && MainForm.MmarkerActive.Value == 1) {
                    mmarker = true;
                    nameMarker = "Middle";
                    counterMarker = counterFlightChart;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver Middle marker " + System.Environment.NewLine);
                }
                if (MainForm.MmarkerActive.Value == 0 && counterMarker + 32 < counterFlightChart) { mmarker = false; }
                if (!imarker && MainForm.ImarkerActive.Value == 1) {
                    imarker = true;
                    nameMarker = "Inner";
                    counterMarker = counterFlightChart;
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver Inner marker " + System.Environment.NewLine);
                }
                if (MainForm.ImarkerActive.Value == 0 && counterMarker + 32 < counterFlightChart) { imarker = false; }
                #endregion ATC and Markers

                #region ApproachWP and time etc
                // iki is the distance step in nautical miles that sets label detail below: 10, or
                // 50 once ialt is 10000 or more. At 2 * iki (20 or 100) and above, the waypoint
                // name is added to a distance label.
                iki = 10;
                if (ialt >= 10000) { iki = 50; }
                // Waypoint tracking is skipped while PauseR is non-zero, so disWayPointMem keeps
                // its pre-pause value until tracking resumes.
                if (MainForm.PauseR.Value == 0) {
                    t = System.DateTime.Now.ToString("HH:mm:ss");
                    double dwp = 0;
                    FSUIPC.FSUIPCConnection.Process();
                    // DisWayPoint is divided by 1000 and then by 1.852, turning metres into
                    // nautical miles, and rounded to two decimals: 18520 becomes 10.00. The same
                    // expression recurs in every distance check below.
                    dwp = System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2);
                    //distance to next waypoint
                    if (MainForm.Ground.Value == 1) {
                        // While Ground reads 1, only the status line is updated and no waypoint
                        // passage is detected.
                        txtWaypoint.Text = MainForm.PrevNameWayPoint.Value + "  --->> " + MainForm.NameWayPoint.Value + " " + string.Format("{0:0.00}", dwp) + " Nm. ";
                        wayPointInfo = txtWaypoint.Text;
                    }

                    if (MainForm.Ground.Value == 0) {
                        // memWayPoint holds last tick's next-waypoint name. An empty value is
                        // seeded with the previous waypoint name, so the first tick with Ground at
                        // 0 and two distinct names counts as a change.
                        if (memWayPoint == "") { memWayPoint = MainForm.PrevNameWayPoint.Value; }
                        // A change means the next-waypoint name differs from last tick's, is
                        // non-empty and differs from the previous waypoint name. A memWayPoint of
                        // "old" blocks this test and the later checks that also test it.
                        if (memWayPoint != MainForm.NameWayPoint.Value && MainForm.NameWayPoint.Value != "" && MainForm.PrevNameWayPoint.Value != MainForm.NameWayPoint.Value && memWayPoint != "old") {
                            hold = false;
                            // Whether the flight-plan scan below last claimed a waypoint decides
                            // which detector is armed. Without wayPointFPActive, the GPS-based
                            // passage check further down is enabled.
                            if (!wayPointFPActive) { wayPointGPSActive = true; }
                            else {
                                wayPointGPSActive = false;
                            }
                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " " + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " ********** Waypoint changed to: " + MainForm.NameWayPoint.Value + System.Environment.NewLine);
                            dwp = System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2);
                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            //distance from prev wayp to actual waypoint
                            dis2WayPoint = Distance(MainForm.latPrevWayP.Value, MainForm.lonPrevWayP.Value, MainForm.latWayP.Value, MainForm.lonWayP.Value);
                            dis2WayPoint = System.Math.Round(dis2WayPoint, 2);
                            // The leg distance kept is the simulator's remaining distance dwp to
                            // the new waypoint, rounded to two decimals, and halfDis is half of
                            // it.
                            dis2WayPoint = System.Math.Round(dwp, 2);
                            halfDis = dis2WayPoint / 2;
                            drawWayPoint = false;
                            draw2time = false;
                            drawDis = false;
                            drawDis2 = false;
                            // A zero leg distance falls back to dwp, and halfDis is recomputed
                            // from it.
                            if (dis2WayPoint == 0) {
                                t = System.DateTime.Now.ToString("HH:mm:ss");
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Take distance from FSUIPC offset: " + dwp.ToString() + System.Environment.NewLine);
                                dis2WayPoint = dwp;
                                dis2WayPoint = System.Math.Round(dis2WayPoint, 2);
                                halfDis = dis2WayPoint / 2;
                            }
                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Check Distance FSUIPC offset: " + dwp.ToString() + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Distance to next waypoint   : " + MainForm.PrevNameWayPoint.Value + " --->> " + MainForm.NameWayPoint.Value + " " + dis2WayPoint.ToString() + System.Environment.NewLine);
                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            // A leg under 1 nm is treated as suspicious and recomputed from the
                            // previous and next waypoint coordinates. If it is still under 1 nm,
                            // it is measured from the aircraft position (lat, lon) to the next
                            // waypoint, and halfDis follows the final value. A leg of 1 nm or more
                            // sets halfd instead.
                            if (dis2WayPoint < 1) {
                                t = System.DateTime.Now.ToString("HH:mm:ss");
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Check again distance is suspicious take now from Lat Lon.... " + System.Environment.NewLine);
                                dis2WayPoint = Distance(MainForm.latPrevWayP.Value, MainForm.lonPrevWayP.Value, MainForm.latWayP.Value, MainForm.lonWayP.Value);
                                dis2WayPoint = System.Math.Round(dis2WayPoint, 2);
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " New distance: " + dis2WayPoint.ToString() + System.Environment.NewLine);
                                //check still distance
                                if (dis2WayPoint < 1) {
                                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Check again distance is suspicious take now from Aircraft Lat Lon...... " + System.Environment.NewLine);
                                    dis2WayPoint = Distance(lat, lon, MainForm.latWayP.Value, MainForm.lonWayP.Value);
                                    dis2WayPoint = System.Math.Round(dis2WayPoint, 2);
                                    System.IO.File.AppendAllText("temp\\Log.txt", t + " New distance: " + dis2WayPoint.ToString() + System.Environment.NewLine);
                                }
                                halfDis = dis2WayPoint / 2;
                            }
                            else {
                                halfd = true;
                            }
                            // Starts at -10 and is overwritten only by the branches below that
                            // place the distance label at a counter value.
                            counterWayDisPointPlace = -10;

                            #region Stringdistance
                            //check already distance delivery
                            if (!lastWayPoint && MainForm.PrevNameWayPoint.Value != MainForm.NameWayPoint.Value) {
                                distanceDelivered = true;
                                // Handles a direct leg from the departure airport, or from no
                                // previous waypoint, to the destination. An empty previous name
                                // gives a "|>" prefix at the current counter; otherwise ">>" is
                                // used and the counter is 60 ahead. Distances under 100 nm use one
                                // decimal, and 100 or more use N0 (a whole number with group
                                // separators). The name is appended only from 2 * iki: with iki
                                // 10, 45.27 nm gives "45.3 >> " plus the name, while 12 nm gives
                                // "12.0 >> ".
                                if ((MainForm.PrevNameWayPoint.Value == icaoDep || MainForm.PrevNameWayPoint.Value == "") && MainForm.NameWayPoint.Value == icaoDes) {
                                    counterWayDisPointPlace = counterFlightChart + 60;
                                    if (dis2WayPoint >= 2 * iki) {
                                        if (dis2WayPoint < 100) {
                                            if (MainForm.PrevNameWayPoint.Value == "") {
                                                counterWayDisPointPlace = counterFlightChart;
                                                DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > " + MainForm.NameWayPoint.Value;
                                            }
                                            else { DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >> " + MainForm.NameWayPoint.Value; }
                                        }
                                        else {
                                            if (MainForm.PrevNameWayPoint.Value == "") {
                                                counterWayDisPointPlace = counterFlightChart;
                                                DistanceWayPoint = "|>" + string.Format("{0:N0}", dis2WayPoint) + " > " + MainForm.NameWayPoint.Value;
                                            }
                                            else { DistanceWayPoint = string.Format("{0:N0}", dis2WayPoint) + " >> " + MainForm.NameWayPoint.Value; }
                                        }
                                    }
                                    else {
                                        if (dis2WayPoint < 100) {
                                            if (MainForm.PrevNameWayPoint.Value == "") {
                                                counterWayDisPointPlace = counterFlightChart;
                                                DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > ";
                                            }
                                            else { DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >> "; }
                                        }
                                        else {
                                            if (MainForm.PrevNameWayPoint.Value == "") {
                                                counterWayDisPointPlace = counterFlightChart;
                                                DistanceWayPoint = "|>" + string.Format("{0:N0}", dis2WayPoint) + " > ";
                                            }
                                            else { DistanceWayPoint = string.Format("{0:N0}", dis2WayPoint) + " >> "; }
                                        }
                                    }
                                }
                                else if (MainForm.PrevNameWayPoint.Value == icaoDep || MainForm.PrevNameWayPoint.Value == "" || MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR") {
                                    if (dis2WayPoint >= 2 * iki) {

                                        // On the first change away from icaoDep, firstwaypoint is
                                        // still false, so this branch is skipped. The icaoDep
                                        // branch below then gives "dist >> name" at counter + 60,
                                        // and the block after the chain resets the counter to the
                                        // current one and sets firstwaypoint.
                                        if ((MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR" || MainForm.PrevNameWayPoint.Value == icaoDep) && firstwaypoint) {
                                            counterWayDisPointPlace = counterFlightChart;
                                            DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > ";
                                        }
                                        else if (MainForm.PrevNameWayPoint.Value == "") {
                                            counterWayDisPointPlace = counterFlightChart;
                                            DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > " + MainForm.NameWayPoint.Value;
                                        }
                                        else if (MainForm.PrevNameWayPoint.Value == icaoDep) {
                                            counterWayDisPointPlace = counterFlightChart + 60;
                                            DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >> " + MainForm.NameWayPoint.Value;
                                        }
                                    }
                                    else {
                                        // && binds tighter than ||, so firstwaypoint is required
                                        // only for the icaoDep alternative; USER, USR and an empty
                                        // name match on their own.
                                        if (MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR" || MainForm.PrevNameWayPoint.Value == "" || MainForm.PrevNameWayPoint.Value == icaoDep && firstwaypoint) {
                                            counterWayDisPointPlace = counterFlightChart;
                                            DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > ";
                                        }
                                        else if (MainForm.PrevNameWayPoint.Value == icaoDep) {
                                            DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >> ";
                                        }
                                    }
                                }
                                else if (MainForm.NameWayPoint.Value.Contains("RW")) {
                                    DistanceWayPoint = ">> " + MainForm.NameWayPoint.Value;
                                }
                                else if (dis2WayPoint >= 2 * iki) {
                                    if (dis2WayPoint < 100) {
                                        if (MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR") {
                                            counterWayDisPointPlace = counterFlightChart;
                                            DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " > ";
                                        }
                                        else { DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >> " + MainForm.NameWayPoint.Value; }
                                    }
                                    else {
                                        if (MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR") {
                                            counterWayDisPointPlace = counterFlightChart;
                                            DistanceWayPoint = "|>" + string.Format("{0:N0}", dis2WayPoint) + " > ";
                                        }
                                        else { DistanceWayPoint = string.Format("{0:N0}", dis2WayPoint) + " >> " + MainForm.NameWayPoint.Value; }
                                    }
                                }
                            
                                else {
                                    // En-route legs shorter than 2 * iki never carry the name, and
                                    // these labels end in ">" or ">>" with no trailing space.
                                    if (MainForm.PrevNameWayPoint.Value == "USER" || MainForm.PrevNameWayPoint.Value == "USR") {
                                        counterWayDisPointPlace = counterFlightChart;
                                        DistanceWayPoint = "|>" + string.Format("{0:0.0}", dis2WayPoint) + " >";
                                    }
                                    else { DistanceWayPoint = string.Format("{0:0.0}", dis2WayPoint) + " >>"; }
                                }
                                // Runs after the label chain, so for the first leg out of icaoDep
                                // it replaces whatever counter was chosen above with the current
                                // one. It also latches firstwaypoint, which this method never
                                // clears.
                                if (MainForm.PrevNameWayPoint.Value == icaoDep && !firstwaypoint) {
                                    t = System.DateTime.Now.ToString("HH:mm:ss");
                                    counterWayDisPointPlace = counterFlightChart;

                                    firstwaypoint = true;
                                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver distance (from Analysis) first time to : " + MainForm.NameWayPoint.Value + " " + dis2WayPoint.ToString() + System.Environment.NewLine);
                                }
                            }
                            else {
                                t = System.DateTime.Now.ToString("HH:mm:ss");
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Not Delivered Distance: Last Waypoint: " + lastWayPoint.ToString() + "  Previous Waypoint: " + MainForm.PrevNameWayPoint.Value + System.Environment.NewLine);
                                // An empty label means no distance is shown for this change.
                                DistanceWayPoint = "";
                            }
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver distance counter " + counterFlightChart.ToString() + "  " + MainForm.NameWayPoint.Value + " " + dis2WayPoint.ToString() + System.Environment.NewLine);
                            #endregion
                        }

                        // ikiSecond is the distance window in nm for the repeat label: 4, or 15
                        // when ialt is strictly above 10000 (iki switches at 10000 or more).
                        int ikiSecond = 4;
                        if (ialt > 10000) { ikiSecond = 15; }
                        // The repeat label fires once per leg when last tick's distance lies
                        // strictly between ikiSecond - 1 and ikiSecond, for example between 3 and
                        // 4 nm at low altitude. The leg must be longer than 2 * iki and must not
                        // end at a runway or the destination. drawDis must already be true, since
                        // this method only ever clears it. draw2time is cleared on each waypoint
                        // change, which re-arms the repeat label for the next leg.
                        if (disWayPointMem > ikiSecond - 1 && disWayPointMem < ikiSecond && dis2WayPoint > iki * 2 && !draw2time && drawDis && !MainForm.NameWayPoint.Value.Contains("RW") && MainForm.NameWayPoint.Value != icaoDes && memWayPoint != "old") {

                            draw2time = true;
                            drawDis = false;
                            counterWayPointPlace2time = counterFlightChart;
                            // The label is the previous name, "<<", the leg length and ">>", for
                            // example "ABCDE << 45.3 >>", with N0 formatting from 100 nm.
                            if (dis2WayPoint < 100) { DistanceWayPoint = MainForm.PrevNameWayPoint.Value + " << " + string.Format("{0:0.0}", dis2WayPoint) + " >>"; }
                            else { DistanceWayPoint = MainForm.PrevNameWayPoint.Value + " << " + string.Format("{0:N0}", dis2WayPoint) + " >>"; }
                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Deliver distance second time: " + MainForm.NameWayPoint.Value + " " + dis2WayPoint.ToString() + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Distance                    : " + disWayPointMem.ToString() + " New distance: " + System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2).ToString() + System.Environment.NewLine);
                        }



                        t = System.DateTime.Now.ToString("HH:mm:ss");
                        // The flight-plan scan is skipped while the next waypoint is the departure
                        // airport.
                        if (MainForm.NameWayPoint.Value != icaoDep) {
                            // Indices run from 2 to countWayPoint inclusive, so the arrays are
                            // read 1-based and entry 1 is never scanned here.
                            for (int i = 2; i <= MainForm.countWayPoint; i++) {

                                // The distance from the aircraft to each flight-plan point is
                                // recomputed every tick and compared with the previous tick's
                                // value in disMemWayPoint.
                                MainForm.disWayPoint[i] = Distance(lat, lon, MainForm.latWayPoint[i], MainForm.lonWayPoint[i]);
                                // A candidate must be within 1 nm and be the current next or
                                // previous waypoint, or be any entry while the next name is HOLD.
                                // Being that close disarms the GPS detector.
                                if (MainForm.disWayPoint[i] < 1 && (MainForm.nameWayPoint[i] == MainForm.NameWayPoint.Value || MainForm.nameWayPoint[i] == MainForm.PrevNameWayPoint.Value || MainForm.NameWayPoint.Value == "HOLD")) {
                                    wayPointGPSActive = false;
                                    // A passage is the first tick at which the distance grows
                                    // again inside 1 nm. Readings of 0.8, 0.5 and 0.6 trigger at
                                    // 0.6, and 0.6 is the distance the label shows.
                                    // boolWayPoint[i] latches, so the point is delivered once
                                    // until the release below.
                                    if (MainForm.disWayPoint[i] > MainForm.disMemWayPoint[i] && !MainForm.boolWayPoint[i]) {
                                        // Altitude and terrain are captured at the passage, as in
                                        // the GPS delivery further down.
                                        FlightChart.altMem = FlightChart.alt;
                                        FlightChart.terrainMem = FlightChart.terrain;
                                        MainForm.boolWayPoint[i] = true;
                                        if (MainForm.NameWayPoint.Value == "HOLD") {
                                            distanceDelivered = true;
                                            DistanceWayPoint = "HOLD";
                                        }
                                        wayPointFPActive = true;
                                        TypeWayPoint = MainForm.typeWayPoint[i];
                                        // User points are split by name: names containing TIME
                                        // become "time" and the rest "custom". An entry named
                                        // Custom, and any airport, is labelled with the previous
                                        // waypoint name instead of its own. Every label ends with
                                        // two spaces and the passing distance rounded to two
                                        // decimals.
                                        if (TypeWayPoint == "User" && MainForm.nameWayPoint[i].Contains("TIME")) {
                                            TypeWayPoint = "time";
                                            NameWayPoint = MainForm.nameWayPoint[i] + "  " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString();
                                        }
                                        else if (TypeWayPoint == "User" && MainForm.nameWayPoint[i] != "Custom") {
                                            TypeWayPoint = "custom";
                                            NameWayPoint = MainForm.nameWayPoint[i] + "  " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString();
                                        }
                                        else if (TypeWayPoint == "User" && MainForm.nameWayPoint[i] == "Custom") {
                                            TypeWayPoint = "custom";
                                            NameWayPoint = MainForm.PrevNameWayPoint.Value + "  " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString();
                                        }
                                        else if (TypeWayPoint == "Airport")
                                            NameWayPoint = MainForm.PrevNameWayPoint.Value + "  " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString();
                                        else NameWayPoint = MainForm.nameWayPoint[i] + "  " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString();
                                        counterWayPointPlace = counterFlightChart;
                                        drawWayPoint = true;
                                        fstimeLocal();
                                        t = System.DateTime.Now.ToString("HH:mm:ss");
                                        System.IO.File.AppendAllText("temp\\Log.txt", t + " Waypoint FlightPlan delivered: " + NameWayPoint + "  type: " + TypeWayPoint + " passed at: " + currenttimesec + " (local time)  Closest distance: " + System.Math.Round(MainForm.disWayPoint[i], 2).ToString() + " Nm. " + System.Environment.NewLine);

                                        // The file is overwritten rather than appended, so it
                                        // holds only the previous waypoint at the latest
                                        // flight-plan passage, which approach() uses as the start
                                        // of the line. Longitude comes before latitude, the KML
                                        // coordinate order, and the invariant culture keeps a dot
                                        // as the decimal separator.
                                        string pathapplat = "GE\\approachlatlon.temp";
                                        System.IO.File.WriteAllText(pathapplat, MainForm.lonPrevWayP.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + MainForm.latPrevWayP.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine);

                                    }
                                }
                                // The passage latch is released only when the point is more than 1
                                // nm away and receding, and only while drawWayPoint is false.
                                if (MainForm.disWayPoint[i] > 1 && !drawWayPoint) {
                                    if (MainForm.disWayPoint[i] > MainForm.disMemWayPoint[i] && MainForm.boolWayPoint[i]) {
                                        MainForm.boolWayPoint[i] = false;
                                    }
                                }
                                // Updated after both checks, so they always compare against the
                                // previous tick.
                                MainForm.disMemWayPoint[i] = MainForm.disWayPoint[i];
                            }
                        }
                        // Once the aircraft is more than 1 nm from the next waypoint, a pending
                        // last-waypoint state and distanceDelivered are cleared, so the new leg
                        // can deliver again.
                        if (System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > 1 && lastWayPoint) {
                            //avoid skip lastwaypoint (if distance delivered as wayponit
                            lastWayPoint = false;
                            distanceDelivered = false;
                        }

                        // Detects a last waypoint: the distance to the next waypoint has started
                        // to grow while under 0.15 nm, after departure, with neither the
                        // flight-plan scan nor a distance label having claimed this leg and no
                        // airport at either end. For example, 0.12 followed by 0.14 sets
                        // lastWayPoint and arms GPS delivery.
                        if (System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > disWayPointMem && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) < 0.15 && !lastWayPoint &&
                            MainForm.NameWayPoint.Value != "HOLD" && memWayPoint != "old" && departed && !wayPointFPActive && !distanceDelivered && !lastWayPoint && MainForm.NameWayPoint.Value != icaoDes && MainForm.PrevNameWayPoint.Value != icaoDes && MainForm.PrevNameWayPoint.Value != icaoDep) {
                            lastWayPoint = true;
                            wayPointGPSActive = true;
                            drawWayPoint = false;
                            System.IO.File.AppendAllText("temp\\Log.txt", t + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Last waypoint detected: " + MainForm.NameWayPoint.Value + System.Environment.NewLine);
                        }
                        // Between 1 and 1.5 nm (both exclusive) from a next waypoint other than
                        // HOLD, the flight-plan claim is dropped so the next passage can be
                        // detected.
                        if (System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) < 1.5 && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > 1 && MainForm.NameWayPoint.Value != "HOLD") {
                            wayPointFPActive = false;
                        }
                        // In a hold claimed by the flight-plan scan, a pending label is cancelled
                        // while the aircraft is more than 1 nm from the hold point.
                        if (wayPointFPActive && MainForm.NameWayPoint.Value == "HOLD" && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > 1) {
                            drawWayPoint = false;
                        }
                        // hold latches when a HOLD target is more than 1 nm away and no
                        // flight-plan claim exists. It is released once within 0.1 nm, which arms
                        // GPS delivery, and any waypoint change also clears it.
                        if (!hold && !wayPointFPActive && MainForm.NameWayPoint.Value == "HOLD" && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > 1) {
                            hold = true;

                        }
                        if (hold && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) < 0.1) {
                            wayPointGPSActive = true;
                            drawWayPoint = false;
                            hold = false;
                        }
                        // The first tick with HOLD as the next waypoint and no hold latch labels
                        // the previous waypoint with "HOLD" and arms GPS delivery. firsthold
                        // blocks repeats until the next name is no longer HOLD.
                        if (MainForm.NameWayPoint.Value == "HOLD" && !firsthold && !hold) {
                            wayPointGPSActive = true;
                            drawWayPoint = false;
                            firsthold = true;

                            NameWayPoint = MainForm.PrevNameWayPoint.Value;
                            DistanceWayPoint = "HOLD";
                            System.IO.File.AppendAllText("temp\\Log.txt", t + " In Hold first time: " + MainForm.NameWayPoint.Value + " Distance: " + System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2).ToString() + System.Environment.NewLine);
                        }

                        if (MainForm.NameWayPoint.Value != "HOLD") { firsthold = false; }

                        // && binds tighter than ||, so any of three cases fires here. First: GPS
                        // armed, no label pending, no flight-plan claim, the aircraft farther from
                        // the previous waypoint than last tick, and no airport or empty name at
                        // either end. Second: no previous waypoint, with the next one under 0.2 nm
                        // and receding. Third: a pending last waypoint not yet delivered.
                        if (wayPointGPSActive && !drawWayPoint && !wayPointFPActive && memPrevDisWayPoint < Distance(lat, lon, MainForm.latPrevWayP.Value, MainForm.lonPrevWayP.Value) && MainForm.NameWayPoint.Value != icaoDes && MainForm.NameWayPoint.Value != icaoDep && MainForm.PrevNameWayPoint.Value != icaoDes && MainForm.PrevNameWayPoint.Value != icaoDep && MainForm.PrevNameWayPoint.Value != "" ||
                            MainForm.PrevNameWayPoint.Value == "" && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) < 0.2 && !drawWayPoint && System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2) > disWayPointMem ||
                            lastWayPoint && !distanceDelivered) {
                            wayPointGPSActive = false;

                            // A pending last waypoint is labelled with the next waypoint's own
                            // name and sets distanceDelivered. The third case above then cannot
                            // fire again until the over-1-nm reset clears it. GPS stays armed.
                            if (!distanceDelivered && lastWayPoint && MainForm.NameWayPoint.Value != "HOLD") {
                                distanceDelivered = true;
                                DistanceWayPoint = "";
                                wayPointGPSActive = true;
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Last waypoint accepted: " + MainForm.NameWayPoint.Value + "  Mem waypoint: " + memWayPoint + " Distance: " + System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2).ToString() + System.Environment.NewLine);
                                NameWayPoint = MainForm.NameWayPoint.Value;
                            }
                            else {
                                // Otherwise the point just passed is the previous waypoint.
                                // TypeWayPoint still holds the type from the last delivery at this
                                // point, because it is reclassified only afterwards. For types
                                // other than User and Airport, counterWayDisPointPlace moves to
                                // the current counter.
                                if (TypeWayPoint != "User" && TypeWayPoint != "Airport") { counterWayDisPointPlace = counterFlightChart; }
                                NameWayPoint = MainForm.PrevNameWayPoint.Value;
                            }
                            if (MainForm.PrevNameWayPoint.Value == "") {
                                NameWayPoint = MainForm.NameWayPoint.Value;
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Solitary waypoint: " + MainForm.NameWayPoint.Value + "  Mem waypoint: " + memWayPoint + " Distance: " + System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2).ToString() + System.Environment.NewLine);
                            }

                            FlightChart.altMem = FlightChart.alt;
                            FlightChart.terrainMem = FlightChart.terrain;
                            drawWayPoint = true;
                            counterWayPointPlace = counterFlightChart;

                            if (MainForm.NameWayPoint.Value == "HOLD") {
                                distanceDelivered = true;
                                NameWayPoint = MainForm.PrevNameWayPoint.Value;
                                DistanceWayPoint = "HOLD";
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " In Hold: " + MainForm.NameWayPoint.Value + " Distance: " + System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2).ToString() + System.Environment.NewLine);
                            }
                            // The type is inferred from the name and the first match wins. The
                            // order is: airports, then "RW" as runway, 2 characters NDB, 3 VORNDB,
                            // more than 5 OTHER, "0FT" OTHER, a five-character USR name or "*"
                            // custom, USER IVN, any digit Intersection, 5 characters Intersection,
                            // and otherwise IVN. For example, "AB12" is Intersection, "ABCD" is
                            // IVN and "USR01" is custom.
                            if (NameWayPoint == icaoDep || NameWayPoint == icaoDes) { TypeWayPoint = "Airport"; }
                            else if (NameWayPoint.Contains("RW")) { TypeWayPoint = "runway"; }
                            else if (NameWayPoint.Length == 2) { TypeWayPoint = "NDB"; }
                            else if (NameWayPoint.Length == 3) { TypeWayPoint = "VORNDB"; }
                            else if (NameWayPoint.Length > 5) { TypeWayPoint = "OTHER"; }
                            else if (NameWayPoint.Contains("0FT")) { TypeWayPoint = "OTHER"; }
                            else if (NameWayPoint.Contains("USR") && NameWayPoint.Length == 5) { TypeWayPoint = "custom"; }
                            else if (NameWayPoint.Contains("*")) { TypeWayPoint = "custom"; }
                            else if (NameWayPoint.Contains("USER")) { TypeWayPoint = "IVN"; }
                            else if (NameWayPoint.Any(char.IsDigit)) { TypeWayPoint = "Intersection"; }
                            else if (NameWayPoint.Length == 5) { TypeWayPoint = "Intersection"; }
                            else { TypeWayPoint = "IVN"; }
                            if (TypeWayPoint == "USER" && MainForm.NameWayPoint.Value == "HOLD") {
                                TypeWayPoint = "OTHER";
                                DistanceWayPoint = "";
                                NameWayPoint = "HOLD";
                            }

                            System.IO.File.AppendAllText("temp\\Log.txt", t + " Waypoint GPS Delivered: " + NameWayPoint + System.Environment.NewLine);
                            // If the delivered name matches none of nameWayPoint[1] to
                            // nameWayPoint[countWayPoint - 1], the point is treated as off the
                            // flight plan and its coordinates are added to the approach list. The
                            // comparison runs before the distance suffix is appended, so the bare
                            // name is matched.
                            int x = 1; bool hlp = false;
                            while (x < MainForm.countWayPoint) {
                                if (NameWayPoint == MainForm.nameWayPoint[x]) { hlp = true; }
                                x++;
                            }
                            if (!hlp) { approachWP(); }

                            t = System.DateTime.Now.ToString("HH:mm:ss");
                            fstimeLocal();
                            // The suffix is last tick's distance, to two decimals: to the next
                            // waypoint (disWayPointMem) for a last or solitary waypoint, otherwise
                            // to the previous waypoint (memPrevDisWayPoint).
                            if (lastWayPoint || MainForm.PrevNameWayPoint.Value == "") {
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Waypoint from GPS: " + NameWayPoint + " type: " + TypeWayPoint + " passed at: " + currenttimesec + " (local time)  Closest distance: " + string.Format("{0:0.00}", disWayPointMem) + " Nm. " + System.Environment.NewLine);
                                NameWayPoint += " " + string.Format("{0:0.00}", disWayPointMem);
                            }                              
                            else {
                                System.IO.File.AppendAllText("temp\\Log.txt", t + " Waypoint from GPS: " + NameWayPoint + " type: " + TypeWayPoint + " passed at: " + currenttimesec + " (local time)  Closest distance: " + string.Format("{0:0.00}", memPrevDisWayPoint) + " Nm. " + System.Environment.NewLine);
                                NameWayPoint += " " + string.Format("{0:0.00}", memPrevDisWayPoint);
                            }
                        }
                        // Both memories are refreshed only after every check above has used last
                        // tick's values. Moving them earlier would make the growing-distance tests
                        // compare a value with itself.
                        memWayPoint = MainForm.NameWayPoint.Value;
                        memPrevDisWayPoint = Distance(lat, lon, MainForm.latPrevWayP.Value, MainForm.lonPrevWayP.Value);
                        t = System.DateTime.Now.ToString("HH:mm:ss");
                        string prew = MainForm.PrevNameWayPoint.Value;
                        t = System.DateTime.Now.ToString("HH:mm:ss");
                        txtWaypoint.Text = prew + " --->> " + MainForm.NameWayPoint.Value + " " + string.Format("{0:0.00}", disWayPointMem) + " Nm. ";
                    }
                    // Refreshed whatever Ground reads, so the first tick with Ground at 0 compares
                    // against the last reading taken with Ground at 1.
                    disWayPointMem = System.Math.Round(MainForm.DisWayPoint.Value / 1000 / 1.852, 2);
                    wayPointInfo = txtWaypoint.Text;
                }
                #endregion waypointinfo
            }

                // A change in the lights offset sets lights once. This method never clears lights,
                // so later changes are not logged while it stays set. counterLights avoids 0, so a
                // change at counter 0 is stamped 1.
                if (MainForm.lights.Value != lightsMem && !lights) {
                    System.IO.File.AppendAllText("temp\\Log.txt", t + " Lights are changed " + counterFlightChart.ToString() + System.Environment.NewLine);
                    lights = true;
                    counterLights = counterFlightChart;
                    if (counterLights == 0) { counterLights = 1; }
                }
                // lightsMem follows the offset every tick, even while lights is set, so any later
                // change is measured from the latest value.
                lightsMem = MainForm.lights.Value;
            }
            catch {
            }
        }

        /// <summary>
        /// Adds the GPS waypoint just passed (not in the flight plan, so an approach point) to
        /// GE\approachWP.temp, as a "lon,lat" line like GE\approachlatlon.temp.
        /// </summary>
        public void approachWP() {
            // Appends rather than overwrites, so every off-plan passage during the flight adds one
            // point until approach() deletes the file. The invariant culture keeps a dot decimal
            // separator, so the commas separate only the two coordinates.
            System.IO.File.AppendAllText("GE\\approachWP.temp", MainForm.lonPrevWayP.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + MainForm.latPrevWayP.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine);
        }

        /// <summary>
        /// Writes temp\approach.kml: the path from the last flight plan waypoint
        /// (GE\approachlatlon.temp) through the approach waypoints (GE\approachWP.temp) to the
        /// touchdown point. The two temp files are then removed for the next flight.
        /// </summary>
        public void approach() {
            // The flight-plan start point is optional, while the approach point list and the
            // touchdown point lonTD, latTD are always included, one longitude,latitude pair per
            // line inside the coordinates element.
            string coordinates = "";
            if (System.IO.File.Exists("GE\\approachlatlon.temp")) { coordinates = System.IO.File.ReadAllText("GE\\approachlatlon.temp"); }
            coordinates += System.IO.File.ReadAllText("GE\\approachWP.temp") + lonTD.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + latTD.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine;
            // KML reads the colour ff00ffff as alpha, blue, green, red, which gives opaque yellow,
            // and tessellate set to 1 lets the line follow the terrain.
            System.IO.File.WriteAllText("temp\\approach.kml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + System.Environment.NewLine +
                "<kml xmlns=\"http://www.opengis.net/kml/2.2\">" + System.Environment.NewLine + "<Document>" + System.Environment.NewLine +
                "<name>Approach " + icaoDes + " " + runwayname + "</name>" + System.Environment.NewLine +
                "<Placemark><name>Approach</name><Style><LineStyle><color>ff00ffff</color><width>3</width></LineStyle></Style>" + System.Environment.NewLine +
                "<LineString><tessellate>1</tessellate><coordinates>" + System.Environment.NewLine + coordinates +
                "</coordinates></LineString></Placemark>" + System.Environment.NewLine + "</Document>" + System.Environment.NewLine + "</kml>" + System.Environment.NewLine);
            // File.Delete does nothing for an absent file. Removing both files leaves no points
            // behind for the next flight's path.
            System.IO.File.Delete("GE\\approachWP.temp");
            System.IO.File.Delete("GE\\approachlatlon.temp");
        }

        #endregion
    }
}
