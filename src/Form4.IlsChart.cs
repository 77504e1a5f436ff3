/*
 * Each tick of the chart timer reads the simulator through FSUIPC, converts altitude, speeds,
 * pitch, throttle and wind into feet, knots and pixel positions, and draws the approach and
 * landing profile onto a copy of the currently shown 1250 by 165 chart image. The horizontal
 * position distnm comes from the navigation distance, and every trace is drawn as a segment from
 * the previous tick's point, kept in fields such as distnmOld, altOld and speedchartOld, to the
 * current one, so the picture builds up across ticks. One-shot flags (alt50 to alt95, alt100,
 * diststart, zeropoint, speedchart25) make the 500 to 50 ft gates, touchdown, the zero point and
 * the end of the landing roll fire once per approach, each storing snapshot values and labels. The
 * same tick also detects a missed approach and starts the background sound worker for runway
 * callouts. When a missed approach or touch and go is finished, it saves the chart images under
 * temp, resets the shared state and stops the timer.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Fonts;
using System.Linq;
using System.Drawing.Drawing2D;
using static FsQC.MainForm;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : System.Windows.Forms.Form
    {
        //chart

        private void timerChart_Tick(object sender, EventArgs e)
        {
            // All work sits in this one try, and the matching catch at the end discards any
            // exception. An error anywhere (a missing image, a log write, an out-of-range Convert)
            // therefore ends only this tick and leaves the fields as far as they were updated. The
            // next tick runs again from that state.
            try
            {
                // Once the Plane has left the ground aircraft lights and parameters are read again.
                if (MainForm.Ground.Value == 0)
                {
                    getLights(7);
                    getParameters(7);
                }

                // The interval is set to 100 ms on every tick, so from the second tick on the
                // handler runs about ten times a second, whatever interval the timer was started
                // with. chartsecond and the icon extrapolation counter below count these ticks.
                timerChart.Interval = 100;

                // One Process call refreshes the FSUIPC offsets read through MainForm below, so
                // all values in this tick come from the same read. The message code later sends
                // only the "Message" group.
                FSUIPCConnection.Process();

                // galt is the height above ground in feet: the raw value is divided by 65536 to
                // get meters, then multiplied by 3.2808399. Example: 6,553,600 gives 100 m, which
                // rounds to 328 ft.
                galt = Math.Round((MainForm.Galt4.Value / 65536) * 3.2808399);

                // AGL Altitude.
                if (!timerAnalyzer.Enabled)
                {
                    // On the ground the label shows galt. In the air it shows AltChart in feet
                    // minus the runway elevation.
                    if (MainForm.Ground.Value == 1)
                    {
                        lblAltcur.Text = string.Format("{0:N0}", galt.ToString() + " Ft. AGL RW");
                    }
                    else
                    {
                        // With navlat1set the reference is tdElev, which is held in meters and
                        // converted; otherwise alternateElev, already in feet, is subtracted.
                        // Example: AltChart 500 m with tdElev 100 m gives 1640 - 328 = 1312 ft.
                        if (navlat1set == true)
                        {
                            lblAltcur.Text = string.Format("{0:N0}", (MainForm.AltChart.Value * 3.2808399) - (tdElev * 3.2808399)) + " Ft. AGL RW";
                        }
                        else
                        {
                            lblAltcur.Text = string.Format("{0:N0}", (MainForm.AltChart.Value * 3.2808399) - alternateElev) + " Ft. AGL RW";
                        }
                    }

                    // VSP Vertical Speed.
                    vsp = Math.Round((MainForm.Vst.Value * 60 * 3.28084) / 256);
                    // vsp here is taken from Vst: the raw value times 60 and 3.28084, divided by
                    // 256. Example: 1280 gives 5 × 60 × 3.28084, about 984 ft/min.
                    lblVScurrent.Text = string.Format("{0:N0}", vsp) + " Ft/m.";
                }

                // logTime is taken once here and refreshed only before a few later log writes, so
                // several log lines from one tick share a timestamp.
                string logTime = DateTime.Now.ToString("HH:mm:ss");

                // These locals start from zero on each tick. Everything that must survive between
                // ticks, such as previous points, one-shot flags and gate values, lives in fields.
                int crs = 0;
                int distnm = 0;
                string distnavt = "";
                string distnavOld2t = "";

                int distnmt1 = 0;

                int altitudechart = 0;
                int chartalt = 0;

                int vspY = 0;

                int pitchY = 0;
                int windair = 0;
                int windvar = 0;
                int distmoveIndic = 0;

                double distnmRounded = 0;
                int terrainY = 0;
                int diststeps = 0;
                // thickness is a 12 pixel vertical offset. It is added to the altitude baseline,
                // to the thrust, pitch and vertical-speed baselines, and to the rows where gate
                // and zero-point markers are stamped.
                int thickness = 12;

                int zeroalt = 0;

                int gspeedchart = 0;
                int speedchart = 0;

                int dheightchart = 0;
                double dvarthrust = 0;
                int dthrust = 0;
                int dvarbrake = 0;

                int thrustY = 0;

                int iasY = 0;

                // Used to draw lines
                Pen vspPen = new Pen(Color.Green, 1);
                // Pens are created anew on each tick. This handler disposes them only after the
                // landing roll has ended or when the approach is cancelled and state is reset.
                Pen thrustPen = new Pen(Color.Black, 1);
                Pen pitchPen = new Pen(Color.Magenta, 1);
                Pen gspPen = new Pen(Color.Orange, 2);
                Pen iasPen = new Pen(Color.DodgerBlue, 2);
                Pen reverseGspPen = new Pen(Color.Plum, 2);
                Pen altPen = new Pen(Color.Red, 1);
                Pen brakePen = new Pen(Color.Green, 2);

                // Chart loads nessesary pictures.

                imgChart = PBchart.Image;
                // imgChart, taken just above from the visible chart, is what this tick draws over,
                // so the chart accumulates from tick to tick. The remaining images are stamps
                // (dots, markers, icons) drawn at computed positions.
                imgDot = PBdot.Image;
                imgDotBlack = PBdotblack.Image;
                Image imgGlideSlope = PBglideslope.Image;
                imgDotSpeed = PBdotspeed.Image;
                imgDotGSpeed = PBdotGspeed.Image;

                imgDotLong = PBdotlong.Image;
                imgLb = PBlb.Image;
                imgGreen = PBgreen.Image;

                // zeroalt is the runway reference in feet. Without navlat1set it is alternateElev
                // (feet), and tdElev is derived from it in meters; with navlat1set, tdElev is
                // already known and is converted to feet. Example: alternateElev 328 gives zeroalt
                // 328 and tdElev round(328 / 3.2808399) = 100. Convert.ToInt16 accepts values only
                // up to 32767.
                if (!navlat1set)
                {
                    zeroalt = Convert.ToInt16(alternateElev);
                    tdElev = Math.Round(zeroalt / 3.2808399);
                }
                else
                {
                    zeroalt = Convert.ToInt32(Math.Round(tdElev * 3.2808399));
                }

                // altcur starts as the altitude in feet above sea level. Further down it becomes
                // height above zeroalt, and all gate tests use that relative value.
                double altcur = 0;

                //Altitude Current..
                altcur = Math.Round(MainForm.AltChart.Value * 3.2808399);

                //VSSpeed
                vsp = Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256);
                // vsp is overwritten here from Vsp, while vst keeps the Vst-based value. The
                // vertical-speed trace and the long-landing check use the Vsp-based vsp; the gate
                // snapshots store vst.
                vst = Math.Round((MainForm.Vst.Value * 60 * 3.28084) / 256);
                // For aircraft names containing "Fenix", pitch comes from Pitch2 scaled by 360 /
                // constante; otherwise Pitch is used directly. pitchY places 2 pixels per degree:
                // pitch -3 gives -6, which the baseline step further down moves to Y 65.
                if (MainForm.nameAircraft.Contains("Fenix"))
                {
                    pitch = Math.Round(MainForm.Pitch2.Value * (360d / constante));
                    pitchY = Convert.ToInt32(pitch * 2);
                }
                else
                {
                    pitch = Math.Round(MainForm.Pitch.Value);
                    pitchY = Convert.ToInt32(pitch * 2);
                }

                //Airspeed indicated kph
                iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852);
                // Multiplying by 3600 / 1852 turns a per-second meter value into knots: an Iasg of
                // 70 gives 136. ias divides Ias by 128, and speedchart converts Asg / 65536 the
                // same way as iasg.
                ias = (MainForm.Ias.Value / 128);
                speedchart = (MainForm.Asg.Value / 65536 * 3600 / 1852);

                // elevPath and altcur both become height above the runway reference. Example: 1640
                // ft MSL with zeroalt 328 gives 1312 ft.
                elevPath = altcur = altcur - zeroalt;

                // from feet to pixels.
                altitudechart = Convert.ToInt32(Math.Round(altcur / 10));
                // The chart uses 10 ft per vertical pixel, so 1312 ft becomes 131. chartalt keeps
                // this unflipped value for the icon-hiding test near the end.
                chartalt = altitudechart;

                // elevderrunway is the aircraft's pixel height minus its height above ground,
                // which gives the terrain height under it relative to the runway. Example: 131 px
                // with galt 1000 ft (100 px) gives 31. Inside the drawing branch it is flipped to
                // 112 - 31 = 81, the Y where terrain fill starts.
                int elevderrunway = Convert.ToInt32(galt / 10);
                elevderrunway = altitudechart - elevderrunway;

                // Wind
                crs = Convert.ToInt32(Math.Round(MainForm.Course.Value * 57.2957795));
                // Course is in radians, and × 57.2957795 gives degrees. A rounded 0 is shown as
                // 360, so courses run from 1 to 360.
                if (crs == 0)
                {
                    crs = 360;
                }

                windair = MainForm.Windaircraft.Value;

                // Each snapshot block runs on every tick while altcur is at or above its
                // threshold, so it keeps the last sample taken before descending through it. The
                // thresholds are 1050 for the 1000 ft set, 550 for 500, 350 for 300, 150 for 100
                // and 100 for 50. The gate blocks overwrite the 500, 300, 100 and 50 sets again
                // when they fire; the 1000 ft set is stored only here.
                if (altcur >= 1050)
                {
                    crs1000 = crs;
                    hdg1000 = Convert.ToInt16(heading);
                    speed1000 = ias;
                    vs1000 = vst;
                    wind1000 = windair;
                    winddir1000 = winddirection;
                }

                if (altcur >= 550)
                {
                    crs500 = crs;
                    hdg500 = Convert.ToInt16(heading);
                    speed500 = ias;
                    vs500 = vst;
                    wind500 = windair;
                    winddir500 = winddirection;
                }

                if (altcur >= 350)
                {
                    crs300 = crs;
                    hdg300 = Convert.ToInt16(heading);
                    speed300 = ias;
                    vs300 = vst;
                    wind300 = windair;
                    winddir300 = winddirection;
                }

                if (altcur >= 150d)
                {
                    crs100 = crs;
                    hdg100 = Convert.ToInt16(heading);
                    speed100 = ias;
                    vs100 = vst;
                    wind100 = windair;
                    winddir100 = winddirection;
                }

                if (altcur >= 100d)
                {
                    crs50 = crs;
                    hdg50 = Convert.ToInt16(heading);
                    speed50 = ias;
                    vs50 = vst;
                    wind50 = windair;
                    winddir50 = winddirection;
                }

                // The idle set follows the aircraft on every tick until speedidleSet turns true.
                // From then on it stays frozen at the values of that moment.
                if (!speedidleSet)
                {
                    crsidle = crs;
                    hdgidle = Convert.ToInt16(heading);
                    windidle = windair;
                    winddiridle = winddirection;
                }

                // Conversion to chart pixels and direction
                altitudechart = altitudechart * -1;
                // Screen Y grows downward, so the pixel height is negated and moved to a baseline
                // of 100 + thickness = 112. Example: 500 ft is 50 px and is drawn at Y 62;
                // anything above 1120 ft lands above the top edge.
                altitudechart = altitudechart + 100 + thickness;

                // VSPEED
                vspY = Convert.ToInt32(vsp / 50);

                // Decision height
                dheightchart = Convert.ToInt32((MainForm.Dheight.Value * 3.2808399)) / 10;

                // Throttle percentage
                dvarthrust = MainForm.Throttle.Value;
                // dthrust is the throttle as a percentage: 0.65 gives 65. Negative values are
                // reverse thrust.
                dthrust = Convert.ToInt32(dvarthrust * 100);

                dvarbrake = 0;

                // At zero or negative throttle, dvarbrake shrinks the thrust scale from 20 to 10
                // pixels per full unit. Example: a throttle of -0.5 gives -5 pixels, while forward
                // 0.65 gives 13.
                if (dthrust <= 0)
                {
                    dvarbrake = 10;
                }

                // Throttle pointer in chart.

                thrustY = Convert.ToInt32(dvarthrust * (20 - dvarbrake));

                // Ground speed in pixels.
                speedchart = speedchart - 78 - 2;
                // Both speeds are moved into the 100 pixel band by subtracting 80 for ground speed
                // and 82 for IAS.
                ias = ias - 78 - 4;

                // chartspeed 1 subtracts another 20 knots, which draws the traces 20 pixels lower,
                // and chartspeed 3 adds 20, which draws them higher. Any other value leaves the
                // offsets unchanged. Example: 140 kt ground speed ends at Y 40, at Y 60 with
                // chartspeed 1, and at Y 20 with chartspeed 3.
                if (chartspeed == 1)
                {
                    speedchart = speedchart - 20;
                    ias = ias - 20;
                }
                else if (chartspeed == 3)
                {
                    speedchart = speedchart + 20;
                    ias = ias + 20;
                }

                dheightchart = dheightchart * -1;
                // dheightchart is flipped to 100 minus the decision height in pixels, without
                // thickness; the decision-height test adds thickness when it compares. Example: 61
                // m is 200 ft and 20 px, giving Y 80, which a 200 ft altitude at Y 92 matches.
                dheightchart = dheightchart + 100;

                gspeedchart = speedchart;
                gspeedchart = gspeedchart * -1;
                // gspeedchart is the ground-speed Y: 100 minus the offset speed. 140 kt at
                // chartspeed 2 therefore lands at Y 40.
                gspeedchart = gspeedchart + 100;

                // Engine Thrust in Pixels 20 = 20 Pixels upper chart area.

                thrustY = thrustY * -1;
                // The thrust trace is negated and moved to a baseline of 40 + thickness - 1 = 51.
                // Example: 13 pixels for 0.65 throttle ends at Y 38, and reverse thrust of -5
                // pixels ends at Y 56.
                thrustY = thrustY + 40 + thickness - 1;

                // Vertical Speed

                // vspY has y - 1 position
                vspY = vspY * -1;
                // vspY is vsp / 50, negated around a baseline of thickness - 1 = 11. Example: -800
                // ft/min gives -16 and is drawn at Y 27; climbs go above Y 11.
                vspY = vspY + thickness - 1;

                // windvar is the wind direction relative to the course, plus 90, wrapped into the
                // range 1 to 360. It rotates the wind arrow and decides where wind labels go.
                // Example: wind 10 with course 350 gives -250, which wraps to 110.
                windvar = winddirection - crs + 90;
                if (windvar <= 0)
                {
                    windvar = windvar + 360;
                }
                if (windvar > 360)
                {
                    windvar = windvar - 360;
                }

                // pitchY sits on a baseline of 60 + thickness - 1 = 71, so larger pitch values
                // draw lower on screen.
                pitchY = pitchY + 60 + thickness - 1;

                // iasY is the IAS trace's Y: 100 minus the offset speed. Example: 140 kt with
                // chartspeed 2 gives 100 - 58 = 42.
                iasY = ias;
                iasY = iasY * -1;
                iasY = iasY + 100;

                // A fresh 1250 by 165 bitmap is made on each tick. It receives the current chart
                // only inside the drawing branch, and it is disposed at the end of the tick when
                // that branch did not run.
                Image imgchartframe = new System.Drawing.Bitmap(1250, 165);
                Graphics gChartframe = Graphics.FromImage(imgchartframe);

                // With landingchart, x comes from distnav2 at 100 × rotglide pixels per unit, and
                // diststart2 is forced on. Positive values map directly and are also kept in
                // distnm0. Negative values, once diststart is set, are mirrored and shifted by 660
                // - treshold. Example: rotglide 1, distnav2 -0.5 and treshold 10 give 50 + 650 =
                // 700. If neither case applies, distnm stays 0 for this tick.
                if (landingchart == true)
                {
                    diststart2 = true;

                    if (distnav2 > 0)
                    {
                        distnmRounded = Math.Round(distnav2 * 100 * rotglide);

                        //to pixel
                        distnm = Convert.ToInt32(distnmRounded);
                        distnm0 = distnm;
                    }

                    if (distnav2 < 0 & diststart == true)
                    {
                        distnmRounded = Math.Round(distnav2 * 100 * rotglide);

                        //to pixel
                        distnm = Convert.ToInt32(distnmRounded);
                        distnm = distnm * -1;

                        distnm = distnm + 660 - treshold;
                    }

                    // In landing-chart mode every tick appends distnav2 and distnm to
                    // temp\Log.txt. The path is relative, so it resolves against the process's
                    // current directory.
                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " distnav2: " + distnav2.ToString() + " distnm: " + distnm.ToString() + System.Environment.NewLine);
                }
                else
                {
                    // Outside landing-chart mode, distnm is first derived from FormRecord.distnav
                    // and then replaced by FormRecord.distNM a few lines further down.
                    distnmRounded = Math.Round(FormRecord.distnav * 100 * rotglide);
                    distnm = Convert.ToInt32(distnmRounded);
                }

                // distnavOld2t holds distnav2 as two-decimal text for the distance labels under
                // the chart, and later blocks strip its leading characters. Example: 0.45 becomes
                // ".45". -0.45 loses two characters and gets distnavt "-" in front, giving "-.45".
                distnavOld2t = string.Format("{0:0.00}", Math.Round(distnav2, 2));

                // altNM.
                if (MainForm.Ground.Value == 0 | (MainForm.Ground.Value == 1 & FormRecord.landing))
                {
                    horizontalpath();
                }

                if (landingchart == false) { distnm = FormRecord.distNM; }

                // Once distnm drops below 100, diststart2 turns on and stays on until the reset.
                // Landing-chart mode sets it on every tick.
                if (distnm < 100)
                {
                    diststart2 = true;
                }

                if (distnav2 < 0)
                {
                    distnavt = "-";
                }
                else
                {
                    distnavt = "";
                }

                // speed ias chart

                groundspeedPen1 = groundspeedPen2;
                // The ground-speed segment runs from the previous tick's point to this one. Both
                // points shift on every tick, even when nothing is drawn, so the first segment
                // after a gap starts from the last tick rather than from the last drawn point.
                groundspeedPen2 = new Point(distnm, gspeedchart);

                // Drawing happens only when diststart2 is set, the sim is not paused and Statusfs
                // is 0. In addition, either the roll has not ended (speedchart25 false) and distnm
                // is past 30, or the roll has ended while ground speed is above 1 kt and dev is
                // below 100. Otherwise the new frame stays blank and is discarded.
                if (diststart2 == true & ((distnm > 30 & MainForm.PauseR.Value == 0 & MainForm.Statusfs.Value == 0 & !speedchart25) | (iasg > 1 & dev < 100 & MainForm.PauseR.Value == 0 & MainForm.Statusfs.Value == 0 & speedchart25))) // inside vRoute
                {
                    //negative altitude
                    elevderrunway = elevderrunway * -1;
                    // Terrain is flipped the same way as altitude, so terrain fill starts at Y 112
                    // minus the terrain pixels.
                    elevderrunway = elevderrunway + 100 + thickness;

                    // Seconds..
                    chartsecond = chartsecond + 1;

                    // The accumulated chart is copied in first, so this tick's segments and stamps
                    // add to what earlier ticks drew.
                    gChartframe.DrawImage(imgChart, new Point(0, 0));
                    gChartframe.SmoothingMode = SmoothingMode.AntiAlias;
                    gChartframe.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    gChartframe.InterpolationMode = InterpolationMode.High;

                    // Until the first frame has been set up, distcorrect follows distnm, so the
                    // terrain fill below does not sweep in from the left edge.
                    if (!diststart)
                    {
                        distcorrect = distnm;
                    }

                    if (dotnm < distnm)
                    {
                        //plane after terrain moving
                        PBplanechart.Location = new Point(distnm - 25, altitudechart - 25);
                        // dotnm holds last tick's distnm. When distnm advanced, the 50 × 50 plane
                        // icon (hence the 25 px offsets) is centred on the current point, countdot
                        // restarts, and vardot records how many pixels the icon moved.
                        countdot = 0;
                        vardot = distnm - dotnm;
                    }

                    // When distnm did not advance, the icon is nudged one pixel per tick, up to
                    // vardot, so it keeps moving between distance updates. A terrain column is
                    // drawn at each nudged x, from elevderrunway down to Y 124, with the dots
                    // drawn 3 pixels lower. Example: elevderrunway 81 gives 44 dots. Terrain is
                    // drawn only while distnm is below 613, apart from the fill beyond 603 just
                    // below.
                    if (dotnm >= distnm & countdot < vardot)
                    {
                        countdot = countdot + 1;
                        terrainY = elevderrunway;
                        while (terrainY < 125 & distnm < 613)
                        {
                            gChartframe.DrawImage(PBdotterrain.Image, new Point(distnm + countdot, terrainY + 3));
                            terrainY = terrainY + 1;
                        }
                        z = 0;
                        // Past 603, the remaining columns up to the 613 limit are filled in one
                        // pass, counting z up from distnmOld.
                        if (distnm > 603)
                        {
                            while (distnmOld + z < 613)
                            {
                                terrainY = elevderrunway;
                                while (terrainY < 125)
                                {
                                    gChartframe.DrawImage(PBdotterrain.Image, new Point(distnm + countdot + z, terrainY + 3));
                                    terrainY = terrainY + 1;
                                }
                                z = z + 1;
                            }
                        }
                        // Plane move orange dot
                        PBplanechart.Location = new Point(distnm + countdot - 25, altitudechart - 25);
                    }

                    // terrain profile using time.
                    logTime = System.DateTime.Now.ToString("HH:mm:ss");

                    // diststeps covers every column between the last filled x and distnm, so a
                    // jump of several pixels leaves no gaps. Example: distcorrect 200 and distnm
                    // 203 fill columns 201, 202 and 203.
                    diststeps = distnm - distcorrect;
                    while (diststeps >= 1)
                    {
                        distcorrect = distcorrect + 1;
                        terrainY = elevderrunway;
                        while (terrainY < 125 & distnm < 613)
                        {
                            gChartframe.DrawImage(PBdotterrain.Image, new Point(distcorrect, terrainY + 3));
                            terrainY = terrainY + 1;
                        }
                        diststeps = diststeps - 1;
                    }
                    distcorrect = distnm;

                    // Segments are drawn only after the first frame has seeded the previous points
                    // (diststart), and only when x changed. Each segment goes from the stored
                    // previous point to the current one, and that trace's previous value is
                    // updated right after. A trace whose show flag is off therefore keeps its old
                    // point and resumes from there when switched back on.
                    if (diststart & distnm != dotnm)
                    {
                        // Elevation line in red
                        gChartframe.SmoothingMode = SmoothingMode.AntiAlias;
                        gChartframe.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        gChartframe.InterpolationMode = InterpolationMode.High;

                        Point altFrom = new Point(distnmOld, altOld);
                        Point altTo = new Point(distnm, altitudechart);
                        altPen.DashCap = DashCap.Round;
                        gChartframe.DrawLine(altPen, altFrom, altTo);

                        // With any brake above 50 while on the ground, the altitude segment is
                        // drawn over in green.
                        if ((MainForm.Brakingright.Value > 50 | MainForm.Brakingleft.Value > 50 | MainForm.Brakes.Value > 50) & MainForm.Ground.Value == 1)
                        {
                            // Braking
                            gChartframe.DrawLine(brakePen, altFrom, altTo);
                        }
                        altOld = altitudechart;

                        if (showIAS == true)
                        {
                            // IAS
                            Point iasFrom = new Point(distnmOld, speedchartOld);
                            Point iasTo = new Point(distnm, iasY);
                            iasPen.DashCap = DashCap.Round;
                            gChartframe.DrawLine(iasPen, iasFrom, iasTo);
                            speedchartOld = iasY;
                        }

                        if (MainForm.Throttle.Value < 0.05 & idlechartset == false & MainForm.Ground.Value == 0)
                        {
                            // Idle throttle detect
                            gChartframe.DrawImage(imgDotLong, new Point((distnm), gspeedchart - 5));
                            // The first tick with throttle below 0.05 while airborne stamps a
                            // marker on the ground-speed line and records distnav2 in chartidle.
                            // idlechartset then blocks repeats until the throttle comes back to
                            // 0.5 or more, so values between 0.05 and 0.5 change nothing.
                            chartidle = distnav2;
                            idlechartset = true;
                        }
                        if (MainForm.Throttle.Value >= 0.5 & idlechartset & MainForm.Ground.Value == 0)
                        {
                            idlechartset = false;
                        }
                        // gspPen DashCap is set in both branches, but with negative thrust the line is
                        // drawn with reverseGspPen. Reverse thrust therefore shows in plum instead of orange.
                        if (dthrust < 0)
                        {
                            if (showGSP == true)
                            {
                                // Ground speed
                                gspPen.DashCap = DashCap.Round;
                                gChartframe.DrawLine(reverseGspPen, groundspeedPen1, groundspeedPen2);
                            }
                        }
                        else
                        {
                            if (showGSP == true)
                            {
                                // Ground speed
                                gspPen.DashCap = DashCap.Round;
                                gChartframe.DrawLine(gspPen, groundspeedPen1, groundspeedPen2);
                            }
                        }


                        gspeedchartOld = gspeedchart;

                        // Pitch, thrust and vertical speed are drawn only left of x 1100, or
                        // anywhere during a missed approach. Thrust has no show flag and is always
                        // drawn here.
                        if (distnm < 1100 | missedApproach == true)  // vRoute
                        {
                            if (showPIT == true)
                            {
                                //pitch
                                Point pitchFrom = new Point(distnmOld, pitchOld);
                                Point pitchTo = new Point(distnm, pitchY);
                                pitchPen.DashCap = DashCap.Round;
                                gChartframe.DrawLine(pitchPen, pitchFrom, pitchTo);
                                pitchOld = pitchY;
                            }

                            //ENGINE THRUST
                            Point thrustFrom = new Point(distnmOld, thrustOld);
                            Point thrustTo = new Point(distnm, thrustY);
                            thrustPen.DashCap = DashCap.Round;
                            gChartframe.DrawLine(thrustPen, thrustFrom, thrustTo);
                            thrustOld = thrustY;

                            if (showVSP == true)
                            {
                                //VSSPEED
                                Point vspFrom = new Point(distnmOld, vsspeedOld);
                                Point vspTo = new Point(distnm, vspY);
                                vspPen.DashCap = DashCap.Round;
                                gChartframe.DrawLine(vspPen, vspFrom, vspTo);

                                vsspeedOld = vspY;
                            }
                        }
                        // distnmOld moves only when segments were drawn, so the next segment
                        // starts where the last one ended.
                        distnmOld = distnm;
                    }
                    // dotnm records this tick's x for the advance test on the next tick.
                    dotnm = distnm;

                    // Aircraft Image to chart
                    distnmOldspeed = distnm;

                    // The wind arrow is rotated by windvar.
                    img = RotateImage(PBarrowchart.Image, windvar);

                    // The plane symbol is rotated by 13 minus (pitch × -20 / 10) degrees, so pitch
                    // -3 gives 7. With failed attitude, or on the ground after touchdown, the
                    // rotation stays at 13.
                    if (!MainForm.attitudefail)
                    {
                        img2 = RotateImage(PBplaneC.Image, 13 - Convert.ToInt32(pitch * -20 / 10));
                    }
                    else
                    {
                        img2 = RotateImage(PBplaneC.Image, 13);
                    }

                    if (MainForm.Ground.Value == 1 & alt100)
                    {
                        img2 = RotateImage(PBplaneC.Image, 13);
                    }

                    // Creating a new image with Enlarge Winds
                    Image imgPlaneChart = new Bitmap(151, 151);

                    // Storing the image in the bitmap
                    Graphics gPlaneChart = Graphics.FromImage(imgPlaneChart);

                    // Draw another image in the bitmap image
                    gChartframe.SmoothingMode = SmoothingMode.AntiAlias;
                    // The arrow and plane are layered into a 151 × 151 bitmap that becomes the
                    // floating icon. A 50 × 50 copy of it is what the gates and touchdown stamp
                    // onto the chart. The smoothing settings here apply to gChartframe, not to
                    // this bitmap.
                    gChartframe.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    gChartframe.InterpolationMode = InterpolationMode.High;

                    gPlaneChart.DrawImage(img, new Point(0, 0));
                    gPlaneChart.DrawImage(img2, new Point(0, 0));

                    // Set the image1 to picture Box image
                    PBplanechart.Image = imgPlaneChart;

                    // Resize the images
                    Bitmap imgPlaneIcon = new Bitmap(PBplanechart.Image, new Size(50, 50));
                    // Both 50 × 50 copies are made on every drawing tick, whether or not a gate
                    // fires.
                    Bitmap imgLandIcon = new Bitmap(PBland.Image, new Size(50, 50));

                    // Labels and markers are drawn only once x reaches 30. gChart and gChartframe
                    // draw into the same bitmap; only gChart is disposed by the using block.
                    if (distnm >= 30)
                    {
                        using (Graphics gChart = Graphics.FromImage(imgchartframe))
                        {
                            using (Font myFont = new Font("Calibri", 9))
                            {
                                // first image
                                if (!diststart)
                                {
                                    // This is the first frame of an approach. It draws runway and
                                    // glideslope text at the top, the threshold marker at x 616,
                                    // and a dot under the current x with its distance label. It
                                    // then seeds all previous-point fields with the current
                                    // values, so the first segments start here.
                                    distnavOld2t = string.Format("{0:0.00}", (Math.Round(distnav2, 2)));

                                    // The top text includes the glideslope angle when gsdegree is
                                    // set. Without it, only a known runway name is printed, and
                                    // with neither, no text or threshold marker is drawn.
                                    if (gsdegree != "")
                                    {
                                        gChart.DrawString("GS: " + gsdegree + "      RW: " + runwayname + "  ", myFont, Brushes.Black, 100, 0);
                                        gChartframe.DrawImage(imgLb, new Point(616, 101 + thickness));
                                    }
                                    else
                                    {
                                        if (runwayname != "" & runwayname != "unknown")
                                        {
                                            gChart.DrawString("      RW: " + runwayname + "  ", myFont, Brushes.Black, 100, 0);
                                            gChartframe.DrawImage(imgLb, new Point(616, 101 + thickness));
                                        }
                                    }
                                    gChartframe.DrawImage(imgDotLong, new Point(distnm, 125));
                                    FlightChart.runwayDes = runwayname;

                                    // distnmOld is set to 30, the left edge where drawing starts,
                                    // and distcorrect further down is set the same way.
                                    distnmOld = 30;

                                    // Below 1 the leading zero is removed, so "0.85" becomes
                                    // ".85".
                                    if (distnav < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, 1);
                                    }
                                    gChart.DrawString(distnavOld2t, myFont, Brushes.Black, distnm - 5, 132);

                                    // WayPoint receives the gate name, and the first frame
                                    // registers it as "1000".
                                    WayPoint("1000");

                                    diststart = true;
                                    gspeedchartOld = gspeedchart;
                                    speedchartOld = iasY;
                                    altOld = altitudechart;
                                    pitchOld = pitchY;
                                    vsspeedOld = vspY;
                                    thrustOld = thrustY;
                                    distcorrect = 30;

                                    //This is the V for autopilot and autothrottle.
                                    if (ApOn == true & apcharton == false & MainForm.Ground.Value == 0)
                                    {
                                        // The V markers show autopilot and autothrottle state
                                        // changes: magenta when engaged, green when not. Each
                                        // on/off flag pair lets a marker appear only when the
                                        // state differs from the last one marked. Example: ApOn
                                        // true draws a magenta V and sets apcharton; nothing more
                                        // is drawn until ApOn turns false, which draws a green V.
                                        // On the first frame the markers sit 7 pixels left of x.
                                        gChartframe.DrawString("V", myFont, Brushes.Magenta, distnm - 7, altitudechart - 9);
                                        apchartoff = false;
                                        apcharton = true;
                                    }
                                    if (ApOn == false & apchartoff == false & MainForm.Ground.Value == 0)
                                    {
                                        gChartframe.DrawString("V", myFont, Brushes.Green, distnm - 7, altitudechart - 9);
                                        apcharton = false;
                                        apchartoff = true;
                                    }
                                    if (AtOn == true & atcharton == false & MainForm.Ground.Value == 0)
                                    {
                                        gChartframe.DrawString("V", myFont, Brushes.Magenta, distnm - 7, gspeedchart - 9);
                                        atchartoff = false;
                                        atcharton = true;
                                    }
                                    if (AtOn == false & atchartoff == false & MainForm.Ground.Value == 0)
                                    {
                                        gChartframe.DrawString("V", myFont, Brushes.Green, distnm - 7, gspeedchart - 9);
                                        atcharton = false;
                                        atchartoff = true;
                                    }

                                    // The floating icon is parked off-screen at (-100, -100) on
                                    // the first frame.
                                    PBplanechart.Location = new Point(-100, -100);
                                } // diststart

                                // Each gate block fires once per approach, guarded by its own
                                // flag: alt95 for 50 ft, alt90 for 100, alt80 for 200, alt70 for
                                // 300, alt60 for 400 and alt50 for 500. Each block only tests
                                // altcur <= gate. A drawing tick that is already below several
                                // gates therefore fires all of them in the same tick at the same
                                // x, in the order 50, 100, 200, 300, 400, 500.
                                if (altcur <= 50 & alt95 == false)
                                {
                                    raasLanded = true;
                                    // Pitch labels show the pitch value with its sign reversed.
                                    lbl50pitch.Text = string.Format("{0:0.0}", pitch * -1) + "°";

                                    // Wind triangle 50
                                    crs50 = crs;
                                    // The snapshot set is overwritten with the values at the
                                    // moment of crossing, and the speed is read from Ias again.
                                    hdg50 = Convert.ToInt16(heading);
                                    speed50 = MainForm.Ias.Value / 128;
                                    vs50 = vst;
                                    wind50 = windair;
                                    winddir50 = winddirection;
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + "  50 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("50", myFont, Brushes.Black, distnm - 5, 0);

                                    WayPoint("50");

                                    // z is the number of leading characters to strip: 1 for "0."
                                    // and 2 for "-0" when distnav2 is negative. In the negative
                                    // case the sign comes back through distnavt.
                                    z = 1;

                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 10, 132);

                                    double dist50g = 0;

                                    z = 0;

                                    // A "0" marker for the zero point is placed when the previous
                                    // gate's stored value is not negative and distnav has reached
                                    // zero or below. It is offset from x by distnav2 × 50 pixels.
                                    if (chart100 >= 0 & distnav <= 0)
                                    {
                                        raasLanded = true;
                                        dist50g = Math.Round(distnav2 * 50);

                                        z = Convert.ToInt32(dist50g);

                                        // Small offsets are pushed out to 2 pixels in their
                                        // direction. Example: distnav2 -0.03 gives -1.5, which
                                        // rounds to -2; 0.02 gives 1, which is pushed to 2; 0.01
                                        // rounds to 0 and stays at x.
                                        if (z >= -2 & z < 0) z = -2;
                                        if (z <= 2 & z > 0) z = 2;

                                        gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));
                                        gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                    }

                                    // Wind triangle 50
                                    Pen dialPen = new Pen(Color.LightGray, 4);

                                    // The 50 ft wind dial layers three images, rotated by wind
                                    // direction, heading and course, in a 151 × 151 bitmap with a
                                    // grey ring, and shows it in pb50.
                                    Image imgDial = new Bitmap(151, 151);
                                    Graphics gDial = Graphics.FromImage(imgDial);

                                    img = RotateImage(PB1.Image, winddir50);
                                    img2 = RotateImage(PB2.Image, hdg50);
                                    img3 = RotateImage(PB3.Image, crs50);

                                    gDial.SmoothingMode = SmoothingMode.AntiAlias;
                                    gDial.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                                    gDial.InterpolationMode = InterpolationMode.High;

                                    gDial.DrawImage(img, new Point(0, 0));
                                    gDial.DrawImage(img2, new Point(0, 0));
                                    gDial.DrawImage(img3, new Point(0, 0));

                                    gDial.DrawEllipse(dialPen, 1, 1, 147, 146);

                                    pb50.Image = imgDial;

                                    // chart50 keeps distnav2 at the 50 ft crossing, and the gate
                                    // distances at touchdown are computed from it.
                                    dist50navchart = distnav;
                                    chart50 = distnav2;

                                    alt95 = true;
                                } // 50 ft

                                // The 100 ft gate also prints the wind speed beside the aircraft,
                                // stamps the aircraft icon, and saves a screenshot and the
                                // aircraft picture.
                                if (altcur <= 100 & alt90 == false)
                                {
                                    lbl100pitch.Text = string.Format("{0:0.0}", pitch * -1) + "°";

                                    // Wind triangle 100
                                    crs100 = crs;
                                    hdg100 = Convert.ToInt16(heading);
                                    speed100 = MainForm.Ias.Value / 128;
                                    vs100 = vst;
                                    wind100 = windair;
                                    winddir100 = winddirection;
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " 100 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("100", myFont, Brushes.Black, distnm - 14, 0);

                                    WayPoint("100");

                                    // distmoveIndic moves two-digit wind values 4 pixels further
                                    // left.
                                    if (windair > 9)
                                    {
                                        distmoveIndic = 4;
                                    }

                                    // Label height depends on windvar: 270 to 315 puts it 20
                                    // pixels above the altitude point, 225 to 270 puts it 36
                                    // above, and everything else 28 above. At exactly 270 the
                                    // first range applies.
                                    if (windvar >= 270 & windvar <= 315)
                                    {
                                        gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 20);
                                    }
                                    else
                                    {
                                        if (windvar >= 225 & windvar <= 270)
                                        {
                                            gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 36);
                                        }
                                        else
                                        {
                                            if (windvar <= 225 | windvar >= 315)
                                            {
                                                gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 28);
                                            }
                                        }
                                    }

                                    z = 1;

                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    // distnav2 is made positive here, so from this point on,
                                    // including chart100 and any later gate in the same tick, it
                                    // holds the absolute value. distnavt still carries the sign
                                    // for the label.
                                    if (distnav2 < 0)
                                    {
                                        distnav2 = distnav2 * -1;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 11, 132);

                                    // The 50 × 50 aircraft icon is stamped with its lower edge 5
                                    // pixels above the altitude point.
                                    gChartframe.DrawImage(imgPlaneIcon, new Point(distnm - 25, altitudechart - 45));

                                    //send distnav to 100 ft.
                                    double dist100g = 0;

                                    z = 0;

                                    // The zero marker follows the same rule as at 50 ft, here
                                    // keyed on chart200.
                                    if (chart200 >= 0 & distnav <= 0)
                                    {
                                        dist100g = Math.Round(distnav2 * 50);

                                        z = Convert.ToInt32(dist100g);

                                        if (z >= -2 & z < 0) z = -2;
                                        if (z <= 2 & z > 0) z = 2;

                                        gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));

                                        gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                    }
                                    chart100 = distnav2;
                                    alt90 = true;

                                    // Save screenshot
                                    Bitmap bmpScreenCapture = TakingScreenshot();
                                    // A screen capture is saved as temp//screenshot1.jpg and
                                    // screenshot is set. An exception here falls through to the
                                    // outer catch.
                                    bmpScreenCapture.Save("temp//screenshot1.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                    screenshot = true;

                                    imgage = Image.FromFile(MainForm.aircraftpicture);
                                    imgage.Save("temp//aircraft.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                } // 100 ft

                                // The 200 ft gate logs, marks and labels the distance but takes no
                                // snapshot.
                                if (altcur <= 200 & alt80 == false)
                                {
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " 200 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("200", myFont, Brushes.Black, distnm - 14, 0);

                                    WayPoint("200");

                                    z = 1;
                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 11, 132);

                                    //send distnav to 200 ft.
                                    double dist200g = 0;

                                    z = 0;
                                    if (chart300 >= 0 & distnav <= 0)
                                    {
                                        dist200g = Math.Round(distnav2 * 50);

                                        z = Convert.ToInt32(dist200g);

                                        if (z >= -2 & z < 0) z = -2;
                                        if (z <= 2 & z > 0) z = 2;

                                        gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));

                                        gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                    }
                                    // chart200 stores distnav2 at this crossing for the touchdown
                                    // distance calculation.
                                    chart200 = distnav2;
                                    alt80 = true;
                                } // 200 ft

                                // The 300 ft gate takes a snapshot and prints the wind, like the
                                // 100 ft gate.
                                if (altcur <= 300 & alt70 == false)
                                {
                                    lbl300pitch.Text = string.Format("{0:0.0}", pitch * -1) + "°";

                                    // Wind triangle 300
                                    crs300 = crs;
                                    hdg300 = Convert.ToInt16(heading);
                                    speed300 = MainForm.Ias.Value / 128;
                                    vs300 = vst;
                                    wind300 = windair;
                                    winddir300 = winddirection;
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " 300 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("300", myFont, Brushes.Black, distnm - 14, 0);

                                    WayPoint("300");

                                    if (windair > 9)
                                    {
                                        distmoveIndic = 4;
                                    }

                                    if (windvar >= 270 & windvar <= 315)
                                    {
                                        gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 20);
                                    }
                                    else
                                    {
                                        if (windvar >= 225 & windvar <= 270)
                                        {
                                            gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 36);
                                        }
                                        else
                                        {
                                            if (windvar <= 225 | windvar >= 315)
                                            {
                                                gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 28);
                                            }
                                        }
                                    }

                                    z = 1;
                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 11, 132);

                                    gChartframe.DrawImage(imgPlaneIcon, new Point(distnm - 25, altitudechart - 45));

                                    //send distnav to 300 ft.
                                    double dist300g = 0;

                                    z = 0;
                                    if (chart400 >= 0 & distnav <= 0)
                                    {
                                        dist300g = Math.Round(distnav2 * 50);

                                        z = Convert.ToInt32(dist300g);

                                        if (z >= -2 & z < 0) z = -2;
                                        if (z <= 2 & z > 0) z = 2;

                                        gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));

                                        gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                    }
                                    chart300 = distnav2;
                                    alt70 = true;
                                } // 300 ft

                                // The 400 ft gate, like the 200 ft gate, only logs, marks and
                                // labels.
                                if (altcur <= 400 & alt60 == false)
                                {
                                    // 400 ft
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " 400 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("400", myFont, Brushes.Black, distnm - 14, 0);

                                    WayPoint("400");

                                    z = 1;
                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 11, 132);

                                    //send distnav to 400 ft.
                                    double dist400g = 0;

                                    z = 0;
                                    if (chart500 >= 0 & distnav <= 0)
                                    {
                                        dist400g = Math.Round(distnav2 * 50);

                                        z = Convert.ToInt32(dist400g);

                                        if (z >= -2 & z < 0) z = -2;
                                        if (z <= 2 & z > 0) z = 2;

                                        gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));

                                        gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                    }
                                    chart400 = distnav2;
                                    alt60 = true;
                                } // 400 ft

                                // The 500 ft gate additionally records visibility and temperature
                                // and saves screenshot5. Each save has its own try, so a failure
                                // is logged and the tick continues.
                                if (altcur <= 500 & alt50 == false)
                                {
                                    lbl500pitch.Text = string.Format("{0:0.0}", pitch * -1) + "°";

                                    // Wind triangle 500
                                    crs500 = crs;
                                    hdg500 = Convert.ToInt16(heading);
                                    speed500 = MainForm.Ias.Value / 128;
                                    vs500 = vst;
                                    wind500 = windair;
                                    winddir500 = winddirection;
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " 500 Ft. " + ((MainForm.Ias.Value / 128).ToString()) + " knt (IAS)" + System.Environment.NewLine);

                                    gChartframe.DrawImage(imgGreen, new Point(distnm, thickness));
                                    gChart.DrawString("500", myFont, Brushes.Black, distnm - 14, 0);

                                    WayPoint("500");

                                    if (windair > 9)
                                    {
                                        distmoveIndic = 4;
                                    }

                                    if (windvar >= 270 & windvar <= 315)
                                    {
                                        gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 20);
                                    }
                                    else
                                    {
                                        if (windvar >= 225 & windvar <= 270)
                                        {
                                            gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 36);
                                        }
                                        else
                                        {
                                            if (windvar <= 225 | windvar >= 315)
                                            {
                                                gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnm - distmoveIndic - 20, altitudechart - 28);
                                            }
                                        }
                                    }

                                    z = 1;
                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }
                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm - 15, 132);

                                    gChartframe.DrawImage(imgPlaneIcon, new Point(distnm - 25, altitudechart - 45));

                                    // For FS9, visibility is computed as VisibilityNM × 10 ×
                                    // 1.852; otherwise Visibility is taken as read. Temperature is
                                    // divided by 256 in both cases.
                                    if (simversion != "FS9")
                                    {
                                        visibil500 = MainForm.Visibility.Value;
                                        temp500 = MainForm.Temperature.Value / 256;
                                    }
                                    else
                                    {
                                        visibil500 = MainForm.VisibilityNM.Value * 10 * 1.852;
                                        temp500 = MainForm.Temperature.Value / 256;
                                    }

                                    chart500 = distnav2;
                                    alt50 = true;

                                    // Save screenshot

                                    try
                                    {
                                        Bitmap bmpScreenCapture500 = TakingScreenshot();
                                        bmpScreenCapture500.Save("temp//screenshot5.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                    }
                                    catch
                                    {
                                        System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Error saving Screenshot " + System.Environment.NewLine);
                                    }

                                    // Save aircraft picture
                                    try
                                    {
                                        imgage = Image.FromFile(MainForm.aircraftpicture);
                                        imgage.Save("temp//aircraft.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                    }
                                    catch
                                    {
                                        System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Error saving Aircraft picure " + System.Environment.NewLine);
                                    }
                                } // 500 ft

                                // zeroTdPoint records distnav2 as x passes 700, and both 700 and
                                // 701 are accepted because x can skip one pixel. The value 1000
                                // means unset and disables the long-landing check.
                                if (distnm == 700 | distnm == 701)
                                {
                                    zeroTdPoint = distnav2;
                                }

                                // Touchdown is the first drawing tick on the ground while alt100
                                // is false. It records touchdown speed, bank and pitch labels,
                                // flags the flight-chart sample and stamps TD with the wind. It
                                // also stores charttd and the touchdown position, and sets alt100
                                // so the block runs only once.
                                if (MainForm.Ground.Value == 1 & alt100 == false)
                                {
                                    raasLanded = true;
                                    speedTDg = iasg;
                                    lblBank.Text = bank.ToString() + "° ";
                                    lbllandingpitch.Text = string.Format("{0:0.0}", pitchTd) + "°";
                                    lblTouch.Text = ((MainForm.Ias.Value / 128).ToString()) + " Knt. " + Math.Round(speedTD * 1.852).ToString() + " Km.  IAS";
                                    // TDown marks the current flight-chart index, and touchDown
                                    // stores that index.
                                    TDown[counterFlightChart] = true;
                                    touchDown = counterFlightChart;
                                    tdown = true;

                                    distnmt1 = distnm;
                                    // distTDchart is set to 100 here and then replaced by distnav2
                                    // further down.
                                    distTDchart = 100;

                                    gChartframe.DrawImage(imgGreen, new Point(distnmt1, thickness));
                                    gChart.DrawString("TD", myFont, Brushes.Black, distnmt1 - 6, 0);
                                    // The wind at touchdown is also written at x 1100 on the top
                                    // line, next to the landing icon.
                                    gChart.DrawString(windair.ToString() + " Knt. " + "at TD", myFont, Brushes.Black, 1100, 0);

                                    if (windair > 9)
                                    {
                                        distmoveIndic = 4;
                                    }

                                    if (windvar >= 270 & windvar <= 315)
                                    {
                                        gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnmt1 - distmoveIndic - 20, altitudechart - 20);
                                    }
                                    else
                                    {
                                        if (windvar >= 225 & windvar <= 270)
                                        {
                                            gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnmt1 - distmoveIndic - 20, altitudechart - 36);
                                        }
                                        else
                                        {
                                            if (windvar <= 225 | windvar >= 315)
                                            {
                                                gChart.DrawString(windair.ToString(), myFont, Brushes.Black, distnmt1 - distmoveIndic - 20, altitudechart - 28);
                                            }
                                        }
                                    }

                                    charttd = Math.Round(distnav2, 2);
                                    distTDchart = distnav2;

                                    gChartframe.DrawImage(imgPlaneIcon, new Point(distnmt1 - 25, altitudechart - 45));
                                    gChartframe.DrawImage(imgLandIcon, new Point(1100, 15));

                                    // Delta
                                    z = 1;

                                    if (distnav2 < 0)
                                    {
                                        z = 2;
                                    }

                                    // remove 0,
                                    if (distnav2 < 1 & distnavOld2t != "")
                                    {
                                        distnavOld2t = distnavOld2t.Remove(0, z);
                                    }

                                    // Show 0 if charttd = 0
                                    z = 0;
                                    // A touchdown exactly on the zero point prints "0", moved 7
                                    // pixels right.
                                    if (charttd == 0)
                                    {
                                        distnavOld2t = "0";
                                        z = 7;  // it fixes 0 position.
                                    }

                                    gChart.DrawString(distnavt + distnavOld2t, myFont, Brushes.Black, distnm + z - 10, 132);

                                    tdPoint = distnav2;
                                    lonTDnav = lon;
                                    latTDnav = lat;

                                    alt100 = true;

                                    // These lines compute the distance from each gate to
                                    // touchdown, and both branches work out to chartN - charttd.
                                    // Example: chart500 1.60 with charttd 0.25 gives 1.35, and
                                    // with charttd -0.20 it gives 1.80.
                                    dist500 = chart500 + Math.Abs(charttd);
                                    dist300 = chart300 + Math.Abs(charttd);
                                    dist100 = chart100 + Math.Abs(charttd);
                                    dist50 = chart50 + Math.Abs(charttd);
                                    distIdle = chartidle + Math.Abs(charttd);

                                    if (charttd >= 0)
                                    {
                                        dist500 = chart500 + (charttd * -1);
                                        dist300 = chart300 + (charttd * -1);
                                        dist100 = chart100 + (charttd * -1);
                                        dist50 = chart50 + (charttd * -1);
                                        distIdle = chartidle + (charttd * -1);
                                    }

                                    lblDist500.Text = string.Format("{0:0.00}", dist500) + " Nm.";
                                    lblDist300.Text = string.Format("{0:0.00}", dist300) + " Nm.";
                                    lblDist100.Text = string.Format("{0:0.00}", dist100) + " Nm.";
                                    lblDist50.Text = string.Format("{0:0.00}", dist50) + " Nm.";
                                    lblDistIdle.Text = string.Format("{0:0.00}", distIdle) + " Nm.";

                                    // The previous points restart at touchdown, so the rollout
                                    // segments continue from it.
                                    distnmOld = distnm;
                                    gspeedchartOld = gspeedchart;
                                    speedchartOld = iasY;
                                    pitchOld = pitchY;
                                    thrustOld = thrustY;
                                    vsspeedOld = vspY;
                                    altOld = altitudechart;
                                } // TD

                                // Missed-approach detection looks for a climb faster than 400
                                // ft/min past x 300 before touchdown. While airborne the stopwatch
                                // runs (Start does nothing when it is already running). After more
                                // than 5 s of continuous climb the approach is marked missed:
                                // alt100 blocks the touchdown block, touchDown becomes -5 and
                                // FormRecord.landing is cleared. Any tick where the outer
                                // condition fails resets the stopwatch to zero.
                                if (Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256) > 400 & distnm > 300 & alt100 == false)
                                {
                                    if (MainForm.Ground.Value == 0)
                                    {
                                        swMisApproach.Start();
                                        if (swMisApproach.ElapsedMilliseconds > 5000)
                                        {
                                            latTDD = lat;
                                            lonTDD = lon;

                                            alt100 = true;
                                            touchDown = -5;

                                            swTD.Restart();
                                            swTD.Stop();

                                            checkLocationTD = distnm;

                                            missedApproach = true;

                                            FormRecord.landing = false;

                                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Missed Approach point Landing Chart: " + distnm.ToString() + System.Environment.NewLine);
                                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Missed Approach point Flight  Chart: " + counterFlightChart.ToString() + System.Environment.NewLine);

                                            if (MainForm.failOccur == false)
                                            {
                                                // The minimum altitude is the reference plus 1100
                                                // ft, rounded to hundreds. Example: alternateElev
                                                // 328 gives 1428, shown as 1400.
                                                lblApproaches.Text = "Missed Approach detected! \nFly now to a Minimum Altitude of " + (Math.Round((alternateElev + 1100) / 100) * 100).ToString() + " Ft. (MSL)";
                                                if (fsqcMessage == true)
                                                {
                                                    MainForm.Message.Value = lblApproaches.Text;
                                                    MainForm.MessageTime.Value = tm;
                                                    FSUIPCConnection.Process("Message");
                                                }
                                                // The stopwatch reset and the clearing of
                                                // longlanding2 and longlanding3 happen only when
                                                // failOccur is false.
                                                swMisApproach.Restart();
                                                swMisApproach.Stop();
                                                longlanding2 = false;
                                                longlanding3 = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    swMisApproach.Restart();
                                    swMisApproach.Stop();
                                }

                                // The zero point is the first tick with distnav2 at or below 0.00
                                // after the 500 ft gate. It draws the "0" marker one pixel left of
                                // x and logs the position.
                                if (Math.Round(distnav2, 2) <= 0 & zeropoint == false & alt50 == true) // this is for raas
                                {
                                    raasLanded = true;
                                    zeropoint = true;

                                    z = -1;

                                    logTime = System.DateTime.Now.ToString("HH:mm:ss");
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " zero point:" + distnm.ToString() + System.Environment.NewLine);
                                    gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm + z, 98 + thickness));
                                    gChart.DrawString("0", myFont, Brushes.Black, distnm + z - 3, 120);
                                }

                                if (cbRaas.Checked)
                                {
                                    // Raas System
                                    if (MainForm.Ground.Value == 0 & touchAndGo == false & missedApproach == false & vsp < 100)
                                    {
                                        // The long-landing callout runs only while airborne, not
                                        // in touch and go or missed approach, with vsp under 100,
                                        // and only once zeroTdPoint has been set. Without
                                        // navlat1set the reference is zeroTdPoint minus 0.2. The
                                        // first threshold passed sets longlanding2, which stops
                                        // further checks until it is cleared at a missed approach.
                                        // bgwSound is started only when it is not busy.
                                        if (!navlat1set & zeroTdPoint != 1000)
                                        {
                                            if (!longlanding2 & distnav2 < (zeroTdPoint - 0.2))
                                            {
                                                longlanding2 = true;
                                                if (!bgwSound.IsBusy)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                            }

                                            if (!longlanding2 & distnav2 < (zeroTdPoint - 0.35))
                                            {
                                                longlanding2 = true;
                                                if (!bgwSound.IsBusy)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                            }

                                            if (!longlanding2 & distnav2 < (zeroTdPoint - 0.5))
                                            {
                                                longlanding2 = true;
                                                if (!bgwSound.IsBusy)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With navlat1set the reference is zero itself, and
                                            // the first threshold is -0.2.
                                            if (zeroTdPoint != 1000)
                                            {
                                                if (!longlanding2 & distnav2 < -0.2)
                                                {
                                                    longlanding2 = true;
                                                    if (!bgwSound.IsBusy)
                                                    {
                                                        bgwSound.RunWorkerAsync();
                                                    }
                                                }

                                                if (!longlanding2 & distnav2 < -0.35)
                                                {
                                                    longlanding2 = true;
                                                    if (!bgwSound.IsBusy)
                                                    {
                                                        bgwSound.RunWorkerAsync();
                                                    }

                                                    if (!longlanding2 & distnav2 < -0.5)
                                                    {
                                                        longlanding2 = true;
                                                        if (!bgwSound.IsBusy)
                                                        {
                                                            bgwSound.RunWorkerAsync();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Rollout callouts run on the runway, on the ground, with
                                    // departed set and above 40 kt. The distance to the runway end
                                    // (endLat, endLon) is turned into meters by × 1852 and matched
                                    // against 100 m windows around 250, 500, 1000, 1500, 2000 and
                                    // 2500 m. Each window is skipped once its raas flag is true.
                                    // Example: 0.55 gives 1018.6 m, inside 950 to 1050.
                                    if (onRw == 1 & MainForm.Ground.Value == 1 & departed)
                                    {
                                        if (iasg > 40)
                                        {
                                            double dist200 = 0;
                                            dist200 = Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, endLat, endLon);

                                            if (!bgwSound.IsBusy)
                                            {
                                                if (dist200 * 1852 < 300 & dist200 * 1852 > 200 & raas200 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }

                                                if (dist200 * 1852 < 550 & dist200 * 1852 > 450 & raas500 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                                else if (dist200 * 1852 < 1050 & dist200 * 1852 > 950 & raas1000 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                                else if (dist200 * 1852 < 1550 & dist200 * 1852 > 1450 & raas1500 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                                else if (dist200 * 1852 < 2050 & dist200 * 1852 > 1950 & raas2000 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                                else if (dist200 * 1852 < 2550 & dist200 * 1852 > 2450 & raas2500 == false)
                                                {
                                                    bgwSound.RunWorkerAsync();
                                                }
                                            }
                                        }
                                    }
                                } // Raas

                                // The decision-height marker needs the altitude pixel to equal the
                                // DH pixel exactly. Example: a 200 ft decision height matches
                                // altitudechart 92. The marker is then logged and set once.
                                if (altitudechart == dheightchart + thickness & dheightchartset == false)
                                {
                                    gChartframe.DrawImage(imgDotLong, new Point(distnm, altitudechart - 5));
                                    System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Decision height " + Convert.ToInt16((MainForm.Dheight.Value * 3.2808399)).ToString() + System.Environment.NewLine);
                                    dheightchartset = true;
                                }

                                // This is for V Autopilot and Autothrottle.
                                if (ApOn == true & apcharton == false & MainForm.Ground.Value == 0)
                                {
                                    // Outside the first frame, the V markers use x itself rather
                                    // than x minus 7.
                                    gChartframe.DrawString("V", myFont, Brushes.Magenta, distnm, altitudechart - 9);

                                    apchartoff = false;
                                    apcharton = true;
                                }
                                if (ApOn == false & apchartoff == false & MainForm.Ground.Value == 0)
                                {
                                    gChartframe.DrawString("V", myFont, Brushes.Green, distnm, altitudechart - 9);

                                    apcharton = false;
                                    apchartoff = true;
                                }

                                if (AtOn == true & atcharton == false & MainForm.Ground.Value == 0)
                                {
                                    gChartframe.DrawString("V", myFont, Brushes.Magenta, distnm, gspeedchart - 9);

                                    atchartoff = false;
                                    atcharton = true;
                                }

                                if (AtOn == false & atchartoff == false & MainForm.Ground.Value == 0)
                                {
                                    gChartframe.DrawString("V", myFont, Brushes.Green, distnm, gspeedchart - 9);

                                    atcharton = false;
                                    atchartoff = true;
                                }

                                // End of landing roll
                                if ((MainForm.Iasg.Value * 3600.0 / 1852) < 25 & speedchart25 == false & landingrollSet == true)
                                {
                                    // The landing roll ends when ground speed drops below 25 kt
                                    // after landingrollSet. This block clamps x to 1150, writes
                                    // the roll distance rolllchart with three decimals under the
                                    // chart and marks the point. It then sets speedchart25, which
                                    // switches the drawing gate to its after-roll form and leads
                                    // to the pen disposal below.
                                    ilschartstart = false;

                                    int sizenfilss = 0;
                                    string runroll = string.Format("{0:0.000}", rolllchart) ?? "";

                                    if (distnm >= 1150)
                                    {
                                        distnm = 1150;
                                    }

                                    if (distnm <= 670)
                                    {
                                        sizenfilss = 15;
                                    }

                                    // Below 1 the leading zero is dropped, so 0.842 prints as
                                    // ".842". sizenfilss moves the text 15 pixels right when x is
                                    // at or below 670.
                                    if (rolllchart < 1)
                                    {
                                        runroll = runroll.Remove(0, 1);
                                    }

                                    gChart.DrawString(runroll, myFont, Brushes.Black, distnm + sizenfilss - 13, 120);

                                    gChartframe.DrawImage(PBdotgreen.Image, new Point(distnm, 98 + thickness));

                                    speedchart25 = true;

                                    endroll = distnm;

                                    // The gate distances are recomputed as at touchdown, and both
                                    // branches again give chartN - charttd.
                                    if (charttd <= 0)
                                    {
                                        dist500 = chart500 + Math.Abs(charttd);
                                        dist300 = chart300 + Math.Abs(charttd);
                                        dist100 = chart100 + Math.Abs(charttd);
                                        dist50 = chart50 + Math.Abs(charttd);
                                        distIdle = chartidle + Math.Abs(charttd);
                                    }

                                    if (charttd >= 0)
                                    {
                                        dist500 = chart500 + (charttd * -1);
                                        dist300 = chart300 + (charttd * -1);
                                        dist100 = chart100 + (charttd * -1);
                                        dist50 = chart50 + (charttd * -1);
                                        distIdle = chartidle + (charttd * -1);
                                    }

                                    lblDist500.Text = string.Format("{0:0.00}", dist500) + " Nm.";
                                    lblDist300.Text = string.Format("{0:0.00}", dist300) + " Nm.";
                                    lblDist100.Text = string.Format("{0:0.00}", dist100) + " Nm.";
                                    lblDist50.Text = string.Format("{0:0.00}", dist50) + " Nm.";
                                    lblDistIdle.Text = string.Format("{0:0.00}", distIdle) + " Nm.";
                                }

                                // Release drawing objects after the landing roll
                                if (speedchart25)
                                {
                                    // Once speedchart25 is set, this tick's pens are disposed
                                    // here, after all of this tick's segments have been drawn.
                                    gspPen.Dispose();
                                    iasPen.Dispose();
                                    altPen.Dispose();
                                    pitchPen.Dispose();
                                    thrustPen.Dispose();
                                    vspPen.Dispose();
                                    reverseGspPen.Dispose();
                                }
                            } //  using
                        } // using

                    }

                    // Assigning the image replaces the visible chart. The previous image is
                    // disposed here unless it is the saved base image.
                    try
                    {
                        Image oldChartImage = PBchart.Image;
                        PBchart.Image = imgchartframe;
                        if (oldChartImage != null && oldChartImage != imgchartframe && oldChartImage != imgChartPB)
                        {
                            oldChartImage.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        System.IO.File.AppendAllText("temp\\Log.txt", logTime + " ILS chart error: " + System.Environment.NewLine + logTime + " " + ex + System.Environment.NewLine);
                    }

                    // Missed Approach: Aircraft over 990 Ft. AGL and wheels off runway.
                    // Touch and Go: wheels on ground and again over 990 Ft. AGL.
                    if ((MainForm.AltChart.Value * 3.2808399) - alternateElev > 990 & MainForm.Ground.Value == 0 & (missedApproach == true | touchAndGo == true) | ((missedApproach == true | touchAndGo == true) & distnm > 1210))
                    {
                        // This block ends the approach after a missed approach or touch and go,
                        // either when airborne more than 990 ft above alternateElev or when past x
                        // 1210. & binds tighter than |, so once either flag is set the x test
                        // alone is enough.
                        logTime = System.DateTime.Now.ToString("HH:mm:ss");
                        if (touchAndGo == false)
                        {
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Cancel landing: Missed Approach, AGL Runway: " + Math.Round(((MainForm.AltChart.Value * 3.2808399) - alternateElev)).ToString() + " DistNM: " + distnm.ToString() + System.Environment.NewLine);
                            // Attempts are numbered per kind. Example: landingattempt 3 with
                            // touchGo 1 is labelled "Missed Approach 2".
                            landingAtmp[landingattempt] = "Missed Approach " + (landingattempt - touchGo).ToString();
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Generating chart " + landingAtmp[landingattempt] + System.Environment.NewLine);

                            imgChart = PBchart.Image;
                            // The current chart and the horizontal path are saved as PNGs under
                            // temp, named by landingattempt.
                            imgChart.Save("temp\\landingattempt" + landingattempt.ToString() + ".png");
                            imgChart = pbHorizontalPath.Image;
                            imgChart.Save("temp\\horizontalpath" + landingattempt.ToString() + ".png");

                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " " + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " ************************************************" + System.Environment.NewLine);

                            lblApproaches.Text = "PHASE : Missed Approach Accomplished";
                            if (fsqcMessage == true)
                            {
                                MainForm.Message.Value = "Missed Approach Accomplished\n";
                                MainForm.MessageTime.Value = tm;
                                FSUIPCConnection.Process("Message");
                            }
                            slopedegrees = 0;
                        }
                        else
                        {
                            logTime = System.DateTime.Now.ToString("HH:mm:ss");
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Cancel landing: Touch & Go " + Math.Round(((MainForm.AltChart.Value * 3.2808399) - alternateElev)).ToString() + " DistNM: " + distnm.ToString() + System.Environment.NewLine);

                            // touchGo counts touch and goes and names this attempt. touchDown -5
                            // and the stopped swTD match the missed-approach case.
                            touchGo++;

                            touchDown = -5;

                            swTD.Restart();
                            swTD.Stop();

                            landingAtmp[landingattempt] = "Touch & Go " + touchGo.ToString();
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " Generating chart " + landingAtmp[landingattempt] + System.Environment.NewLine);

                            imgChart = PBchart.Image;
                            imgChart.Save("temp\\landingattempt" + landingattempt.ToString() + ".png");
                            imgChart = pbHorizontalPath.Image;
                            imgChart.Save("temp\\horizontalpath" + landingattempt.ToString() + ".png");

                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " " + System.Environment.NewLine);
                            System.IO.File.AppendAllText("temp\\Log.txt", logTime + " ************************************************" + System.Environment.NewLine);

                            lblApproaches.Text = "PHASE : Touch and Go Accomplished";

                            if (fsqcMessage == true)
                            {
                                MainForm.Message.Value = "Touch and Go Accomplished\n";
                                MainForm.MessageTime.Value = tm;
                                FSUIPCConnection.Process("Message");
                            }
                        }


                        // From here the handler resets for the next approach: flags, gate values,
                        // extremes and runway data go back to their start values.
                        FlightChart.TD = false;
                        FormRecord.landing = false;

                        tdown = false;
                        slopedegrees = 0;
                        verticalLineSet = true;
                        ilschartstart = false;
                        pbPlaneBlue.Visible = false;

                        // The pens are disposed here as well, whether or not the end-of-roll
                        // branch disposed them earlier in this tick.
                        gspPen.Dispose();
                        iasPen.Dispose();
                        altPen.Dispose();
                        pitchPen.Dispose();
                        thrustPen.Dispose();
                        vspPen.Dispose();
                        reverseGspPen.Dispose();

                        // Minimums start high and maximums low, so the first sample replaces them:
                        // minGsp is 500 and maxVsp is -40000.
                        minGsp = 500;
                        minVsp = 0;
                        minThrust = 100;
                        minPitch = 0;
                        minBank = 0;
                        minVspPeak = 0;
                        maxVspPeak = -40000;
                        vsppeak = false;
                        vspPeak = 0;

                        maxGsp = 0;
                        maxVsp = -40000;
                        maxThrust = 0;
                        maxPitch = -50;
                        maxBank = 0;

                        gs = false;

                        // A new base image is layered from the glideslope picture, the base chart
                        // imgChartPB and the threshold marker at (616, 114).
                        imgchartframe = imgChartPB;
                        imgChart = imgchartframe;
                        PBplanechart.Location = new Point(-100, -100);
                        pbPlaneBlue.Location = new Point(-100, -100);

                        Image imgAP = new Bitmap(1250, 165);
                        Graphics gAP = Graphics.FromImage(imgAP);

                        gAP.DrawImage(imgGlideSlope, new Point(0, 0));
                        gAP.DrawImage(imgChart, new Point(0, 0));
                        gAP.DrawImage(imgLb, new Point(616, 114));
                        imgchartframe = imgAP;

                        atcharton = false;
                        atchartoff = false;
                        apcharton = false;
                        apchartoff = false;
                        taxiinSet = false;
                        zeropoint = false;
                        alt100 = false;
                        alt50 = false;
                        alt60 = false;
                        alt70 = false;
                        alt80 = false;
                        alt90 = false;
                        alt95 = false;
                        diststart = false;
                        diststart2 = false;
                        navchart = false;
                        speedchart25 = false;
                        navlat1set = false;
                        findnav = false;
                        findnav2 = false;
                        gsdegree = "";

                        FormRecord.distNM = 0;
                        distnmOld = 0;
                        altitudechart = 0;
                        dheightchartset = false;

                        chartsecond = 0;

                        // Restarting timerAnalyzer also stops the AGL and vertical-speed label
                        // updates at the top of the handler.
                        timerAnalyzer.Start();

                        dist50navchart = 0;
                        dist50chart = 0;
                        distTDchart = 0;
                        lonTDnav = 0;
                        latTDnav = 0;

                        chart500 = 0;
                        chart400 = 0;
                        chart300 = 0;
                        chart200 = 0;
                        chart100 = 0;
                        chart50 = 0;
                        charttd = 0;
                        chartidle = 0;

                        z = 1;

                        ilss = false;
                        // timerChart stops, so this handler does not run again until the timer is
                        // started again. imgChart then points at the chart just shown.
                        timerChart.Stop();
                        imgchartframe = PBchart.Image;
                        imgChart = imgchartframe;
                        lblGlideslope.Text = "";
                        ilss = false;

                        rwhdgfind = false;
                        // With runwayname set to "unknown", the first frame of the next approach
                        // skips the runway text unless gsdegree is set.
                        runwayname = "unknown";

                        rwf = false;
                        needle = false;
                        counterfindlat = 0;
                        slopeCheck = false;
                        treshold = 0;

                        // Spoilers
                        speedspoiler = 0;
                        speedspoilerIas = 0;
                        swspoil = 0;
                        spoilerSet = false;
                        spoilerset = false;
                        // zeroTdPoint 1000 marks the value as unset for the long-landing check.
                        zeroTdPoint = 1000;
                    }

                    if (navchart == false)
                    {
                        distbuffer = altitudechart;
                    }

                    if (navchart == true)
                    {
                        distbuffer = altitudechart;
                    }

                    // chartalt above 101 means more than about 1010 ft above the reference, where
                    // the icon's Y would reach the top edge, so the icon is parked off-screen.
                    if (chartalt > 101)
                    {
                        PBplanechart.Location = new Point(-100, -100);     //is to hide erased points
                    }

                    gChartframe.SmoothingMode = SmoothingMode.AntiAlias;
                    gChartframe.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    gChartframe.InterpolationMode = InterpolationMode.High;

                    // imgChart takes this frame, so the next tick draws over it and the disposal
                    // below leaves it alone.
                    imgChart = imgchartframe;
                    landing = PBland.Image;
                }

                // The frame graphics object is disposed on every tick. The frame bitmap is
                // disposed only when it is not the shown image, not imgChart and not the base
                // image, which is the case on ticks where the drawing branch did not run.
                gChartframe.Dispose();
                if (imgchartframe != PBchart.Image && imgchartframe != imgChart && imgchartframe != imgChartPB)
                {
                    imgchartframe.Dispose();
                }

            }
            catch
            {
            }
        }
    }
}
