/*
 * Runs on each tick of the no-ILS chart timer. It reads fresh simulator values through FSUIPC and
 * turns altitude, ground and airspeed, vertical speed, pitch and throttle into pixel rows of a
 * 1250 by 165 landing chart, plotted at the column held in distnm. On each drawing tick the
 * previous chart bitmap (imgChart) is copied into a new bitmap, segments are drawn from the stored
 * previous points to the current ones, and the result is swapped into PBchart while the replaced
 * bitmap is disposed. Form fields carry state between ticks: last points, one-shot latches for the
 * 50 to 500 ft, touchdown, reverser, decision height and autopilot marks, and the missed-approach
 * stopwatch. When an attempt ends, the tick logs it, calls NoIls, resets that state, restarts
 * timerAnalyzer and stops its own timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.IO;
using System.Diagnostics;
using static FsQC.MainForm;
using static FsQC.FlightChart;

// NO ILS Chart

namespace FsQC
{
    public partial class Form4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Timer handler for the no-ILS chart; every tick sets timerChartNoILS back to a 100 ms
        /// interval, on the ground and in the air alike.
        /// </summary>
        private void timerChartNoILS_Tick(object sender, System.EventArgs e)
        {
            // Reads the FSUIPC offsets so the MainForm values used below reflect the simulator's
            // current state.
            FSUIPC.FSUIPCConnection.Process();

            // Radio altitude in feet: the raw value is divided by 65536 to give metres, then
            // multiplied by 3.2808399; for example 19,660,800 / 65536 = 300 m, about 984 ft.
            galt = System.Math.Round(MainForm.Galt4.Value / 65536 * 3.2808399);

            // The altitude and vertical-speed labels are only updated here while timerAnalyzer is
            // stopped.
            if (!timerAnalyzer.Enabled)
            {
                // On the ground the label shows the radio altitude; in the air it shows AltChart
                // converted from metres to feet minus alternateElev, the height above the runway
                // elevation.
                if (MainForm.Ground.Value == 1)
                {
                    lblAltcur.Text = string.Format("{0:N0}", galt.ToString() + " Ft. AGL RW");
                }
                else
                {
                    lblAltcur.Text = string.Format("{0:N0}", MainForm.AltChart.Value * 3.2808399 - alternateElev) + " Ft. AGL RW";
                }

                // Vertical speed in ft/min: the raw value / 256 gives m/s, then it is multiplied
                // by 60 and 3.28084; a raw -1300 gives about -1000 ft/min.
                vsp = System.Math.Round(MainForm.Vsp.Value * 60 * 3.28084 / 256);
                lblVScurrent.Text = string.Format("{0:N0}", vsp) + " Ft/m.";
            }

            // Timestamp that prefixes every log line written during this tick.
            string st = System.DateTime.Now.ToString("HH:mm:ss");
            int heading = 0;
            string st3 = "";
            double speed = 0;
            double gspeed = 0;
            int gspeedn = 0;
            int windspeed = 0;
            int distt = 0;
            int distt2 = 0;
            int distr = 0;
            int runway = 0;
            int olddist = 0;
            int thrtt = ias;
            int oldvs = 0;
            int oldalt = 0;
            int terrainalt = 0;
            int oldpitch = 0;
            // speedr (78) is the base value subtracted from the speeds before they become rows;
            // speedr5 (13) is the vertical offset that puts runway elevation on row 113 (100 +
            // 13).
            int speedr = 78;
            int speedr5 = 13;
            int Altapinab = 0;
            double runh = 0;
            int gspeed2 = 0;
            double awa = 0;
            int gspeedn2 = 1;
            int oldclimb = 0;
            int oldria = 0;
            int dheightal = 0;
            int dheight2 = 0;
            double Throttleval = 0;
            int thrtt2 = 0;
            int thrttrosso = 0;
            int thrttNero = 0;
            int dheightcorrect = 0;
            int windoffset = 0;

            // Second FSUIPC read; galt is recomputed from it with the same metres-to-feet
            // conversion.
            FSUIPC.FSUIPCConnection.Process();

            galt = System.Math.Round(MainForm.Galt4.Value / 65536 * 3.2808399);

            // Heading while takeoff
            heading = System.Convert.ToInt16(System.Math.Round(MainForm.Course.Value * 57.2957795));
            // Course in radians times 57.2957795 gives degrees; a rounded 0 is stored as 360.
            if (heading == 0)
            {
                heading = 360;
            }

            // Wind value
            windspeed = (MainForm.Windaircraft.Value);
            // Pitch
            if ((MainForm.nameAircraft.Contains("Fenix")))
            {
                // For aircraft whose name contains "Fenix" the pitch comes from Pitch2 scaled by
                // 360 / constante; other aircraft use Pitch directly. oldpitch doubles it, two
                // pixels per degree.
                pitch = System.Math.Round(MainForm.Pitch2.Value * (360.0d / constante));
                oldpitch = System.Convert.ToInt32(pitch * 2);
            }
            else
            {
                pitch = System.Math.Round(MainForm.Pitch.Value);
                oldpitch = System.Convert.ToInt32(pitch * 2);
            }

            // Drawing sources taken from the picture boxes; imgChart and Chart both start as the
            // bitmap PBchart shows now, so on a tick with no drawing Chart is the same image and
            // the swap below changes nothing.
            imgChart = PBchart.Image;
            imgDot = PBdot.Image;
            imgDotBlack = PBdotblack.Image;
            Image imgPitch = PBpitch.Image;
            Image imgDotVs = PBdotvs.Image;
            Image Chart = PBchart.Image;
            imgDotIls = PBdotvs.Image;
            imgDotSpeed = PBdotspeed.Image;
            imgDotGSpeed = PBdotGspeed.Image;
            imgDotLong = PBdotlong.Image;
            imgLb = PBlb.Image;
            imgGreen = PBgreen.Image;

            // Vs target
            vst = System.Math.Round(MainForm.Vst.Value * 60 * 3.28084 / 256);

            // Alternate airport elevation for chart calculation
            Altapinab = System.Convert.ToInt16(alternateElev / 10d);
            // Vs present
            vsp = System.Math.Round(MainForm.Vsp.Value * 60 * 3.28084 / 256);
            // One pixel per 50 ft/min of vertical speed: -750 ft/min gives -15 here and row 27
            // after the calibration below.
            oldria = System.Convert.ToInt16(vsp / 50);
            // olddist is only recomputed from distnm while distnm is below 100; otherwise it stays
            // 0.
            if (distnm < 100)
            {
                awa = distnm / 3.2808339 / 1.9;
                olddist = System.Convert.ToInt16(awa);
            }


            // Decision height in tens of feet with integer division: a DH of about 61 m gives 200
            // ft and 20 here.
            dheight2 = System.Convert.ToInt16(MainForm.Dheight.Value * 3.2808399) / 10;
            Throttleval = MainForm.Throttle.Value;
            // Throttle as an integer percent; a value below zero is what the ground-speed line and
            // reverser readouts below treat as reverse.
            thrtt2 = System.Convert.ToInt16(Throttleval * 100);

            thrttNero = 0;
            // Forward throttle is scaled by 20 pixels, while zero or reverse is scaled by only 10
            // (20 - thrttNero): a throttle of 0.5 gives 10 and -0.5 gives -5.
            if (thrtt2 <= 0)
            {
                thrttNero = 10;
            }
            thrttrosso = System.Convert.ToInt16(Throttleval * (20 - thrttNero));
            // Radio altitude in tens of feet, used below to derive the terrain row.
            terrainalt = System.Convert.ToInt16(galt / 10);


            // Ground speed in knots. In the air it is Iasg in m/s times 3600 / 1852; on the ground
            // Asg is first divided by 65536. For example 70 m/s gives 252000 / 1852, about 136
            // knots.
            if (MainForm.Ground.Value == 0)
            {
                iasg = System.Math.Round(MainForm.Iasg.Value * 3600 / 1852);
                gspeed2 = System.Convert.ToInt32(iasg);
            }
            if (MainForm.Ground.Value == 1)
            {
                gspeed2 = MainForm.Asg.Value / 65536 * 3600 / 1852;
                iasg = gspeed2;
            }


            // On the ground the interval is set to 100 ms, the same value the airborne branch
            // sets, so the chart samples at that rate in both phases.
            if (MainForm.Ground.Value == 1)
            {

                runh = 500;
                if (runh < 1)
                {
                    runh = 1;
                }
                if (gspeed2 <= 55)
                {
                    gspeedn2 = 500;
                }
                else
                {
                    gspeedn2 = System.Convert.ToInt16(runh);
                }
                timerChartNoILS.Interval = 100;
            }

            // Speed chart range
            if (MainForm.Ground.Value == 0)
            {
                timerChartNoILS.Interval = 100;
            }

            // speed horizontal line position
            ias = MainForm.Ias.Value / 128;

            gspeedn = gspeed2;
            // The speeds are shifted down by speedr plus a margin (80 for ground speed, 82 for
            // IAS) before the inversion below; 140 knots IAS becomes 58 here.
            gspeed2 = gspeed2 - speedr - 2;
            ias = ias - speedr - 4;

            // Calibration
            if (chartspeed == 1)
            {
                gspeed2 = gspeed2 - 20;
                ias = ias - 20;
            }
            else if (chartspeed == 3)
            {
                gspeed2 = gspeed2 + 20;
                ias = ias + 20;
            }

            // dheight calibration
            dheight2 = dheight2 * -1;
            // Bitmap rows grow downward, so each value is negated and offset: a DH of 20 (200 ft)
            // becomes row 80.
            dheight2 = dheight2 + 100;

            // gspeed2 calibration
            gspeedn = gspeed2;
            // Ground-speed row is 100 minus the shifted speed: 130 knots gives 130 - 80 = 50, then
            // row 50.
            gspeedn = gspeedn * -1;
            gspeedn = gspeedn + 100;

            // vs calibration
            oldria = oldria * -1;
            // Vertical speed row: 0 ft/min sits on row 12, and descents land further down, since a
            // negative vsp becomes a positive offset.
            oldria = oldria + speedr5 - 1;

            // throttle reverser calibration
            thrttrosso = thrttrosso * -1;
            // Throttle row is 52 minus the scaled throttle: idle sits on row 52, a scaled 20 on
            // row 32, and reverse lies below 52.
            thrttrosso = thrttrosso + 40 + speedr5 - 1;

            // Pitch calibration      
            oldpitch = oldpitch + 60 + speedr5 - 1;

            // Ias rectangle chart calibration
            thrtt = ias;
            // IAS row with the same inversion: 140 knots is 58 after the shift, so row 42.
            thrtt = thrtt * -1;
            thrtt = thrtt + 100;

            // Altitude actual
            oldalt = System.Convert.ToInt32((MainForm.AltChart.Value * 3.2808399 / 10));

            // Terrain altitude calibration
            terrainalt = oldalt - terrainalt;
            // terrainalt first becomes the ground elevation in tens of feet (aircraft altitude
            // minus radio altitude), then a row in which the runway elevation (Altapinab) maps to
            // row 113; ground 30 ft above the runway gives row 110.
            terrainalt = terrainalt * -1;
            terrainalt = terrainalt + 100 + speedr5 + Altapinab;

            // Wind direction drawing
            distr = winddirection - heading + 90;
            // Wind arrow angle is the wind direction relative to the heading, plus 90, brought
            // into 1..360 by one wrap: wind 270 on heading 180 gives 180.
            if (distr <= 0)
            {
                distr = distr + 360;
            }
            if (distr > 360)
            {
                distr = distr - 360;
            }

            // Altitude actual calibration          
            oldalt = oldalt * -1;
            // Altitude row is the altitude in tens of feet, inverted and offset by 113 plus the
            // runway elevation, so runway level is row 113 and every 10 ft above it is one row up;
            // 500 ft above a 500 ft runway gives 113 + 50 - 100 = 63.
            oldalt = oldalt + 100 + speedr5;
            oldalt = oldalt + Altapinab;

            // Chart column is the Distance to the nav point times 200. With noils set, the column
            // is pinned to 750 and the plane icon is parked off-screen at (-100, -100).
            distnavpoint = System.Math.Round((Distance(lat, lon, distnavlat, distnavlon) * 200));
            if (!noils)
            {
                chartsecond = (System.Convert.ToInt32(distnavpoint));
            }
            else
            {
                chartsecond = 750;
                PBplanechart.Location = new Point(-100, -100);
            }

            // Draw the chart dot
            if (chartsecond > 30 & MainForm.PauseR.Value == 0 & MainForm.Statusfs.Value == 0 & !noils & (!speedchart25 | MainForm.Iasg.Value * 3600 / 1852 > 40))
            {
                // Reached only when the column is past 30, the simulator is not paused, Statusfs
                // is 0 and noils is clear; once the 25-knot mark is set, it is also reached only
                // while ground speed is above 40 knots. The current distance is copied to
                // FormRecord.
                FormRecord.distNM = distnm;

                // First drawing tick of an approach while airborne: it clears every altitude
                // marker latch and anchors the terrain, altitude and pitch points and the speed
                // and thrust x positions at column 30, so the first segments start there.
                if (!rwhdgfind & MainForm.Ground.Value == 0)
                {
                    alt100 = false;
                    alt95 = false;
                    alt90 = false;
                    alt80 = false;
                    alt70 = false;
                    alt60 = false;
                    alt50 = false;
                    speedchart25 = false;
                    terrain1 = new Point(30, terrainalt);
                    terrain2 = new Point(30, terrainalt);
                    terrain3 = new Point(30, terrainalt);
                    terrain4 = new Point(30, terrainalt);
                    alt2 = new Point(30, oldalt);
                    pit2 = new Point(30, oldpitch);
                    distnmspeedOld = 30;
                    distnmspeedOldG = 30;
                    distnmOld = 30;
                }
                // rwhdgfind stays set until the end-of-attempt reset, so the anchoring above runs
                // once per approach.
                rwhdgfind = true;

                // The runway search timer is stopped once the chart starts drawing, and the stop
                // is logged.
                if (timerFindRw.Enabled)
                {
                    timerFindRw.Stop();
                    File.AppendAllText(@"temp\Log.txt", st + " Searching RW stopped in NoIls Chart " + Environment.NewLine);
                }

                olddist = olddist * -1;
                olddist = olddist + 100 + speedr5;
                // A new 1250 x 165 bitmap receives the previous frame, so every line drawn on
                // earlier ticks is kept and this tick only adds to it.
                Chart = new Bitmap(1250, 165);
                Graphics gChart = Graphics.FromImage(Chart);

                gChart.DrawImage(imgChart, new Point(0, 0));
                // Antialiasing and high-quality interpolation apply to everything drawn on this
                // frame through gChart.
                gChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gChart.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                gChart.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;


                // A new column from chartsecond moves distnm forward, leaves distplane at the old
                // column and enables segment drawing. While the column is unchanged and distplane
                // still lags, drawing is disabled and distplane advances one pixel per tick, so
                // the plane icon glides between samples.
                if (distnmOld2 != chartsecond)
                {
                    distplane = distnm;
                    distnm = chartsecond;
                    distnmOld2 = chartsecond;
                    drawline = true;
                }
                else
                {
                    if (((distplane < distnm) & (!noils)))
                    {
                        drawline = false;
                        distplane = distplane + 1;
                    }
                }

                // Terrain fill: before touchdown, whatever the surface value, a 2 px BurlyWood
                // vertical line runs from terrainalt + 3 down to row 130, only when that row is
                // above 130.
                Pen terrain = new System.Drawing.Pen(Color.LightBlue, 1);

                terrain1 = new Point(distplane, terrainalt + 3);
                terrain2 = new Point(distplane, 130);

                if (MainForm.Surface.Value == 2 & !alt100)
                {
                    if (terrainalt + 3 < 130)
                    {
                        terrain.Color = Color.BurlyWood;
                        terrain.Width = 2;
                        gChart.DrawLine(terrain, terrain1, terrain2);
                    }
                }
                else
                {
                    if (!alt100)
                    {
                        if (terrainalt + 3 < 130)
                        {
                            terrain.Color = Color.BurlyWood;
                            terrain.Width = 2;
                            gChart.DrawLine(terrain, terrain1, terrain2);
                        }
                    }
                }

                // Segments are only added up to column 880, and only on ticks where the column
                // advanced.
                if (distnm < 880 & drawline == true)
                {
                    // Until diststart is set (column 35 reached), distcorrect follows distnm and
                    // no segments are drawn.
                    if (!diststart)
                    {
                        distcorrect = distnm;
                    }
                    if (diststart)
                    {
                        gChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        gChart.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        gChart.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                        // Terrain profile segment from the previous terrain point to this one:
                        // light blue when Surface is 2, saddle brown otherwise, and only before
                        // touchdown.
                        terrain3 = terrain4;
                        terrain4 = new Point(distnm, terrainalt + 1);

                        if (MainForm.Surface.Value == 2 & !alt100)
                        {

                            if (terrainalt + 3 < 130)
                            {
                                terrain.Width = 2;
                                terrain.Color = Color.LightBlue;
                                gChart.DrawLine(terrain, terrain3, terrain4);
                            }

                        }
                        else
                        {
                            if (!alt100)
                            {
                                if (terrainalt + 3 < 130)
                                {
                                    terrain.Width = 2;
                                    terrain.Color = Color.SaddleBrown;
                                    gChart.DrawLine(terrain, terrain3, terrain4);
                                }

                            }
                        }


                        // The IAS segment is drawn only when the row changed and is above row 133.
                        // Its left x stays at the last change, so a steady speed gives one longer
                        // segment when the speed next moves.
                        if (thrtt < 133 & thrtt != speedchartOld)
                        {
                            if (showIAS)
                            {
                                Pen linea = new System.Drawing.Pen(Color.DodgerBlue, 2);
                                Pen lineacolorPrec = new System.Drawing.Pen(Color.Plum, 2);
                                Point distIasSinistra = new Point
                                   (distnmspeedOld, speedchartOld);

                                Point distIasDestra = new Point
                                    (distnm, thrtt);

                                gChart.DrawLine(linea, distIasSinistra, distIasDestra);
                            }
                            distnmspeedOld = distnm;
                        }
                        speedchartOld = thrtt;

                        // Ground speed follows the same rule; with the throttle in reverse (thrtt2
                        // < 0) the segment is plum instead of orange.
                        if (gspeedn < 133 & gspeedn != gspeedchartOld)
                        {
                            Pen linea = new System.Drawing.Pen(Color.Orange, 1);
                            Pen lineacolorPrec = new System.Drawing.Pen(Color.Plum, 2);
                            Point distIasSinistra = new Point(distnmspeedOldG, gspeedchartOld);
                            Point distIasDestra = new Point(distnm, gspeedn);

                            if (thrtt2 < 0)
                            {
                                if (showGSP)
                                {
                                    gChart.DrawLine(lineacolorPrec, distIasSinistra, distIasDestra);
                                }

                                // The first reverse tick records the ground speed at deployment
                                // and clears the maximum; after that the maximum reverser
                                // percentage only grows while reverse is held.
                                if (reverserSet == false)
                                {
                                    reverserspeed = iasg;
                                    reverserSet = true;
                                    maxrevers = 0;
                                    maxreverser = 0;
                                }

                                // find max reverser position
                                if (MainForm.Reverser.Value * 100 > maxreverser)
                                {
                                    // Reverser position is kept as a whole percent; maxrevers
                                    // copies it for the label text.
                                    maxreverser = System.Math.Round(MainForm.Reverser.Value * 100);
                                }
                                maxrevers = maxreverser;

                                lblReverser.Text = reverserspeed.ToString() + " Knt. GS - " + maxrevers.ToString() + "%";

                                // Until the cancel latch is set, the cancel speed follows the
                                // current ground speed, so the label shows the live value while
                                // reversing.
                                if (cancelreverserSet == false)
                                {
                                    cancelreverserspeed = iasg;
                                    lblCancelRevers.Text = cancelreverserspeed.ToString() + " Knt. GS";
                                }
                            }
                            else
                            {
                                if (showGSP)
                                {
                                    gChart.DrawLine(linea, distIasSinistra, distIasDestra);
                                }
                            }
                            // Carry around to the chart  
                            distnmspeedOldG = distnm;
                        }
                        gspeedchartOld = gspeedn;

                        // Cancel reverser setting
                        if (thrtt2 >= 0 & reverserSet & !cancelreverserSet)
                        {
                            cancelreverserspeed = iasg;
                            cancelreverserSet = true;
                        }
                        Pen lineac = new System.Drawing.Pen(Color.Green, 2);

                        Pen lineab = new System.Drawing.Pen(Color.Red, 1);

                        // Altitude line in red from the previous point to this one; on the ground
                        // with any brake input above 50 it is drawn over in 2 px green.
                        alt1 = alt2;
                        alt2 = new Point(distnm, oldalt);

                        lineab.DashCap = DashCap.Round;
                        gChart.DrawLine(lineab, alt1, alt2);

                        if ((MainForm.Brakingright.Value > 50 | MainForm.Brakingleft.Value > 50 | MainForm.Brakes.Value > 50) & MainForm.Ground.Value == 1)
                        {
                            gChart.DrawLine(lineac, alt1, alt2);
                        }

                        // Pitch, thrust and vertical-speed lines stop at column 790; thrust and
                        // vertical speed share distnmOld as their left x.
                        if (distnm < 790)
                        {
                            if (showPIT)
                            {
                                Pen lines = new System.Drawing.Pen(Color.Magenta, 1);
                                pit1 = pit2;
                                pit2 = new Point(distnm, oldpitch);
                                gChart.DrawLine(lines, pit1, pit2);
                            }
                            Pen lineat = new System.Drawing.Pen(Color.Black, 1);

                            Point res1 = new Point(distnmOld, thrustOld);
                            Point res2 = new Point(distnm, thrttrosso);
                            // The thrust line is drawn on every advancing tick, whatever the show
                            // flags are set to.
                            gChart.DrawLine(lineat, res1, res2);
                            thrustOld = thrttrosso;

                            if (showVSP)
                            {
                                Pen lined = new System.Drawing.Pen(Color.Green, 1);
                                Point res3 = new Point(distnmOld, vsspeedOld);
                                Point res4 = new Point(distnm, oldria);
                                gChart.DrawLine(lined, res3, res4);
                                vsspeedOld = oldria;
                            }
                        }

                        // distnmOld only advances on ticks that drew, so the next thrust and
                        // vertical-speed segments start here.
                        distnmOld = distnm;
                    }
                }

                // Plane and landing icons scaled to 50 x 50 for stamping onto the chart at markers
                // and at touchdown.
                Bitmap trasporto = new Bitmap(PBplanechart.Image, new Size(50, 50));
                Bitmap trasporto2 = new Bitmap(PBland.Image, new Size(50, 50));

                // The plane icon box is placed 25 px left of and above (distplane, oldalt); the
                // blue plane box is parked off-screen.
                PBplanechart.Location = new Point(distplane - 25, (oldalt - 25));
                pbPlaneBlue.Location = new Point(-100, -100);

                // Rotate wind arrow and plane images
                img = RotateImage(PBarrowchart.Image, distr);
                if(MainForm.attitudefail == false)
                {
                img2 = (RotateImage(PBplaneC.Image, 13 - System.Convert.ToInt16(pitch * -2)));
                }
                if (MainForm.attitudefail == true)
                {
                    img2 = (RotateImage(PBplaneC.Image, 13));
                }

                if (MainForm.Ground.Value == 1 & alt100)
                {
                    img2 = RotateImage(PBplaneC.Image, 13);
                }

                // Intialize the Final Bitmap  
                Image final = new Bitmap(151, 151);
                // Initialize a Graphics object for the final Bitmap  
                Graphics tGraphics = Graphics.FromImage(final);

                // Draw the new rotated image over 
                tGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                tGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                tGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                // Arrow first, plane on top, both at the origin of the 151 x 151 image shown in
                // PBplanechart.
                tGraphics.DrawImage(img, new Point(0, 0));
                tGraphics.DrawImage(img2, new Point(0, 0));
                PBplanechart.Image = final;

                // Labels are drawn through a second Graphics on the same Chart bitmap; both
                // Graphics are disposed before the bitmap is swapped in.
                using (Graphics gChartText = Graphics.FromImage(Chart))
                {
                    using (Font arialFont = new Font("Calibri", 9))
                    {
                        // Above runway
                        if (distnm >= 35 & !diststart)
                        {
                            // Once the column reaches 35 the chart starts: each stored previous
                            // speed, altitude, pitch, vertical-speed and thrust value is set to
                            // the current column and rows, so the first segments begin here and
                            // not at column 30. WayPoint is called with "1000".
                            distcorrect = distnm;
                            WayPoint("1000");
                            diststart = true;
                            distnmspeedOld = distnm;
                            distnmspeedOldG = distnm;
                            gspeedchartOld = gspeedn;
                            speedchartOld = thrtt;
                            altOld = oldalt;
                            pitchOld = oldpitch;
                            vsspeedOld = oldria;
                            thrustOld = thrttrosso;
                        }
                        // 50 Feet 
                        if (oldalt >= 95 + speedr5 & !alt95)
                        {
                            // 50 ft: a row of at least 95 + 13 = 108 means at most 5 rows (50 ft)
                            // above the runway row 113. Each marker latch fires once per approach,
                            // logs the IAS and puts a green tick at the top of the column. Since
                            // each block only tests its own threshold, a first drawing tick
                            // already below several heights fires all of them at the same column.
                            File.AppendAllText(@"temp\Log.txt", st + "  50 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("50", arialFont, Brushes.Black, distnm - 5, 0);
                            WayPoint("50");
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 10, 132);
                            alt95 = true;

                            // The runway name is printed only when it is neither empty nor
                            // "unknown"; passing 200 ft sets it back to "unknown".
                            if (runwayname != "" & runwayname != "unknown")
                            {
                                lblGlideslope.Text = "No glideslope detected or available";
                                gChartText.DrawString("      RW: " + runwayname + "  ", arialFont, Brushes.Black, 100, 0);
                            }
                            // xy keeps each marker's column, from index 0 for 50 ft to 5 for 500
                            // ft, where the touchdown distances are written later.
                            xy[0] = distnm;
                        }
                        // 100 Feet 
                        if (oldalt >= 90 + speedr5 & !alt90)
                        {
                            // 100 ft: a row of at least 103.
                            File.AppendAllText(@"temp\Log.txt", st + " 100 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("100", arialFont, Brushes.Black, distnm - 14, 0);
                            WayPoint("100");

                            // The wind speed label is placed by relative wind angle: 270..315 is
                            // 20 px above the altitude row, 225..270 is 36 px, anything else 28
                            // px; speeds over 9 knots shift 4 px further left.
                            if (windspeed > 9)
                            {
                                windoffset = 4;
                            }
                            if (distr >= 270 & distr <= 315)
                            {
                                gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 20);
                            }
                            else
                            {
                                if (distr >= 225 & distr <= 270)
                                {
                                    gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 36);
                                }
                                else
                                {
                                    if (distr <= 225 | distr >= 315)
                                    {
                                        gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 28);
                                    }
                                }
                            }
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 11, 132);
                            // A scaled plane icon is stamped 45 px above the altitude row at the
                            // 100, 300 and 500 ft markers and at touchdown.
                            gChart.DrawImage(trasporto, new Point(distnm - 25, oldalt - 45));
                            alt90 = true;
                            xy[1] = distnm;

                            try
                            {
                                // A screenshot and the aircraft picture are saved into temp; any
                                // failure is swallowed so the chart keeps drawing, and screenshot
                                // is only set when the screenshot save succeeds.
                                Bitmap bmpScreenshot = TakingScreenshot();
                                bmpScreenshot.Save(@"temp//screenshot1.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                screenshot = true;
                                imgage = Image.FromFile(MainForm.aircraftpicture);
                                imgage.Save(@"temp//aircraft.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            catch
                            {
                            }
                        }
                        // 200 Feet 
                        if (oldalt >= 80 + speedr5 & !alt80)
                        {
                            // 200 ft: a row of at least 93. After logging, runwayname is reset to
                            // "unknown" and findrw is called.
                            File.AppendAllText(@"temp\Log.txt", st + " 200 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("200", arialFont, Brushes.Black, distnm - 14, 0);
                            WayPoint("200");
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 11, 132);
                            alt80 = true;
                            runwayname = "unknown";
                            File.AppendAllText(@"temp\Log.txt", st + " At 200 feet: " + Environment.NewLine);
                            findrw();
                            xy[2] = distnm;
                        }

                        // 300 Feet 
                        if (oldalt >= 70 + speedr5 & !alt70)
                        {
                            // 300 ft: a row of at least 83.
                            File.AppendAllText(@"temp\Log.txt", st + " 300 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("300", arialFont, Brushes.Black, distnm - 14, 0);
                            WayPoint("300");

                            if (windspeed > 9)
                            {
                                windoffset = 4;
                            }
                            if (distr >= 270 & distr <= 315)
                            {
                                gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 20);
                            }
                            else
                            {
                                if (distr >= 225 & distr <= 270)
                                {
                                    gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 36);
                                }
                                else
                                {
                                    if (distr <= 225 | distr >= 315)
                                    {
                                        gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 28);
                                    }
                                }
                            }
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 11, 132);
                            gChart.DrawImage(trasporto, new Point(distnm - 25, oldalt - 45));
                            alt70 = true;
                            xy[3] = distnm;
                        }
                        // 400 Feet 
                        if (oldalt >= 60 + speedr5 & !alt60)
                        {
                            // 400 ft: a row of at least 73.
                            File.AppendAllText(@"temp\Log.txt", st + " 400 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("400", arialFont, Brushes.Black, distnm - 14, 0);
                            WayPoint("400");
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 11, 132);
                            alt60 = true;
                            xy[4] = distnm;
                        }
                        // 500 Feet 
                        if (oldalt >= 50 + speedr5 & !alt50)
                        {
                            // 500 ft: a row of at least 63, normally the first marker reached on a
                            // descent.
                            File.AppendAllText(@"temp\Log.txt", st + " 500 Ft. " + (MainForm.Ias.Value / 128).ToString() + " knt (IAS)" + Environment.NewLine);
                            gChart.DrawImage(imgGreen, new Point((int)distnm, 13));
                            gChartText.DrawString("500", arialFont, Brushes.Black, distnm - 14, 0);
                            WayPoint("500");

                            if (windspeed > 9)
                            {
                                windoffset = 4;
                            }
                            if (distr >= 270 & distr <= 315)
                            {
                                gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 20);
                            }
                            else
                            {
                                if (distr >= 225 & distr <= 270)
                                {
                                    gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 36);
                                }
                                else
                                {
                                    if (distr <= 225 | distr >= 315)
                                    {
                                        gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, distnm - windoffset - 20, oldalt - 28);
                                    }
                                }
                            }
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);
                            gChartText.DrawString(st3, arialFont, Brushes.Black, distnm - 15, 132);
                            gChart.DrawImage(trasporto, new Point(distnm - 25, oldalt - 45));
                            alt50 = true;
                            xy[5] = distnm;

                            // Visibility and temperature at 500 ft: for FS9 the visibility is
                            // VisibilityNM times 10 and 1.852, otherwise Visibility as read; the
                            // temperature is divided by 256 in both cases.
                            if ((simversion) != "FS9")
                            {
                                visibil500 = MainForm.Visibility.Value;
                                temp500 = (MainForm.Temperature.Value) / 256;
                            }
                            else
                            {
                                visibil500 = (MainForm.VisibilityNM.Value * 10 * 1.852);
                                temp500 = (MainForm.Temperature.Value) / 256;
                            }

                            try
                            {
                                Bitmap bmpScreenshot = TakingScreenshot();
                                bmpScreenshot.Save(@"temp//screenshot5.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                imgage = Image.FromFile(MainForm.aircraftpicture);
                                imgage.Save(@"temp//aircraft.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            catch
                            {
                            }
                        }
                        // Landing
                        if (MainForm.Ground.Value == 1 & !alt100)
                        {
                            // Touchdown is the first ground tick before alt100 is set. swTD
                            // restarts from zero, and the runway column gets the landing marks,
                            // the TD label and the wind at TD, plus the landing icon at x 1100.
                            swTD.Restart();
                            swTD.Start();
                            runway = distnm;
                            // imgLb marks the runway column near the bottom at row 112, and the
                            // green tick goes at the top.
                            gChart.DrawImage(imgLb, new Point(runway - 25, 112));
                            gChart.DrawImage(imgGreen, new Point((int)runway, 13));
                            gChartText.DrawString("TD", arialFont, Brushes.Black, runway - 6, 0);
                            gChartText.DrawString("0", arialFont, Brushes.Black, distnm - 3, 132);
                            gChartText.DrawString(windspeed.ToString() + " Knt. at TD", arialFont, Brushes.Black, 1100, 0);
                            if (windspeed > 9)
                            {
                                windoffset = 4;
                            }
                            if (distr >= 270 & distr <= 315)
                            {
                                gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, runway - windoffset - 20, oldalt - 20);
                            }
                            else
                            {
                                if (distr >= 225 & distr <= 270)
                                {
                                    gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, runway - windoffset - 20, oldalt - 36);
                                }
                                else
                                {
                                    if (distr <= 225 | distr >= 315)
                                    {
                                        gChartText.DrawString(windspeed.ToString(), arialFont, Brushes.Black, runway - windoffset - 20, oldalt - 28);
                                    }
                                }
                            }
                            if (distnav < 1 & st3 != "") st3 = st3.Remove(0, 2);

                            gChartText.DrawString(st3, arialFont, Brushes.Black, runway - 10, 132);
                            gChart.DrawImage(trasporto, new Point(runway - 25, oldalt - 45));
                            gChart.DrawImage(trasporto2, new Point(1100, 15));

                            // alt100 then acts as the touchdown latch: it stops the terrain fill,
                            // fixes the plane rotation at 13 on the ground and blocks the
                            // missed-approach check.
                            latTD = lat;
                            lonTD = lon;
                            alt100 = true;
                            checkLocationTD = distnm;
                            touchDown = counterFlightChart;
                            // Touchdown elevation is the aircraft altitude in feet minus the radio
                            // altitude in feet, which is the ground elevation under the aircraft.
                            touchDownElev = (Convert.ToInt32((MainForm.AltChart.Value * 3.2808339) - (MainForm.Galt4.Value / 65536 * 3.2808399)));

                            File.AppendAllText(@"temp\Log.txt", st + " TD Location Landing Chart: " + distnm.ToString() + " - Elevation: " + touchDownElev.ToString() + Environment.NewLine);
                            File.AppendAllText(@"temp\Log.txt", st + " TD Location Flight  Chart: " + touchDown.ToString() + Environment.NewLine);
                        }

                        // Find distance for every markers
                        if (((MainForm.Ground.Value == 1 & distnoils == false & alt100 == true) & (lat500 != 0)))
                        {
                            // Runs once after touchdown (distnoils latch) and only when the 500 ft
                            // position was recorded. A zero latitude counts as never recorded, so
                            // the distance for that marker keeps its previous value.
                            if (lat500 != 0)
                            { dist500 = (Distance(lat500, lon500, latTD, lonTD)); }
                            if (lat400 != 0)
                            { dist400 = (Distance(lat400, lon400, latTD, lonTD)); }
                            if (lat300 != 0)
                            { dist300 = (Distance(lat300, lon300, latTD, lonTD)); }
                            if (lat200 != 0)
                            { dist200 = (Distance(lat200, lon200, latTD, lonTD)); }

                            dist100 = (Distance(lat100, lon100, latTD, lonTD));
                            dist50 = (Distance(lat50, lon50, latTD, lonTD));

                            // 50 -> 500 feet
                            chdist[5] = string.Format("{0:0.00}", (dist500));
                            // Index 0 is 50 ft and index 5 is 500 ft, matching xy.
                            chdist[4] = string.Format("{0:0.00}", (dist400));
                            chdist[3] = string.Format("{0:0.00}", (dist300));
                            chdist[2] = string.Format("{0:0.00}", (dist200));
                            chdist[1] = string.Format("{0:0.00}", (dist100));
                            chdist[0] = string.Format("{0:0.00}", (dist50));

                            // Array distance
                            dis[5] = dist500;
                            dis[4] = dist400;
                            dis[3] = dist300;
                            dis[2] = dist200;
                            dis[1] = dist100;
                            dis[0] = dist50;

                            int chs = 0;
                            string ch3 = "";
                            // Write distance on the chart 50 -> 500 feet
                            chs = 0;
                            // Each distance is written under its marker column at row 132; values
                            // below 1 lose their first character, so 0.45 prints as .45.
                            while (chs <= 5)
                            {
                                st3 = chdist[chs];
                                ch3 = string.Format("{0:0.00}", (st3));
                                if (dis[chs] < 1 & ch3 != "") ch3 = ch3.Remove(0, 1);
                                gChartText.DrawString(ch3, arialFont, Brushes.Black, xy[chs] - 10, 132);
                                chs++;
                            }
                            // distnoils stays set until the end-of-attempt reset, so the distances
                            // are drawn only once.
                            distnoils = true;
                        }

                        // Missed Approach
                        if (((System.Math.Round(MainForm.Vsp.Value * 60 * 3.28084 / 256) > 400) & distnm > 500 & !alt100))
                        {
                            // Missed approach: a climb above 400 ft/min past column 500, before
                            // touchdown and airborne. Start on a running stopwatch keeps it
                            // counting, so the climb must last over 5 s, and any tick that fails
                            // the outer test resets it.
                            if (MainForm.Ground.Value == 0)
                            {
                                swMisApproach.Start();
                                if (swMisApproach.ElapsedMilliseconds > 5000)
                                {
                                    // Sets alt100 as a touchdown would, records the position,
                                    // chart point and elevation, and flags missedApproach, which
                                    // the end-of-attempt test below checks.
                                    latTDD = lat;
                                    lonTDD = lon;
                                    alt100 = true;
                                    touchDown = counterFlightChart;
                                    touchDownElev = (Convert.ToInt32((MainForm.AltChart.Value * 3.2808339) - (MainForm.Galt4.Value / 65536 * 3.2808399)));
                                    checkLocationTD = distnm;
                                    missedApproach = true;
                                    FormRecord.landing = false;
                                    File.AppendAllText(@"temp\Log.txt", st + " Missed Approach point Landing Chart: " + distnm.ToString() + Environment.NewLine);
                                    File.AppendAllText(@"temp\Log.txt", st + " Missed Approach point Flight  Chart: " + touchDown.ToString() + Environment.NewLine);

                                    if (MainForm.failOccur == false)
                                    {
                                        // Minimum altitude is the runway elevation plus 1100 ft,
                                        // rounded to the nearest hundred: an elevation of 500
                                        // gives 1600.
                                        lblApproaches.Text = "Missed Approach detected! \nFly now to a Minimum Altitude of " + (System.Math.Round((alternateElev + 1100d) / 100d) * 100d).ToString() + " Ft. (MSL)";
                                        if (fsqcMessage == true)
                                        {
                                            // With fsqcMessage on, the label text and the display
                                            // time tm are written and sent through the "Message"
                                            // group.
                                            MainForm.Message.Value = lblApproaches.Text;
                                            MainForm.MessageTime.Value = tm;
                                            FSUIPC.FSUIPCConnection.Process("Message"); // Send message.
                                        }
                                        // Restart then Stop leaves the stopwatch at zero and
                                        // stopped.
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
                            // Any tick that is not a sustained climb clears the stopwatch, so the
                            // 5 s must be continuous.
                            swMisApproach.Restart();
                            swMisApproach.Stop();
                        }

                        // Draw line  Decision height
                        if (oldalt == dheight2 + speedr5 & !dheightchartset)
                        {
                            // The decision height mark is drawn only on a tick whose altitude row
                            // equals the DH row (80 + 13 = 93 for 200 ft), so a descent that
                            // passes that row between two ticks leaves no mark. dheightchartset
                            // keeps it to one per approach.
                            gChart.DrawImage(imgDotLong, new Point((int)distnm, oldalt - 5));
                            File.AppendAllText(@"temp\Log.txt", st + " Decision height " + (Convert.ToInt16(MainForm.Dheight.Value * 3.2808399)).ToString() + Environment.NewLine);
                            dheightchartset = true;
                            dheightAlt = dheight2;
                        }

                        // Draw Line Idle Throttle 
                        if (thrtt2 < 0.1 & idlechartset == false)
                        {
                            // Idle throttle mark at the ground-speed row, airborne only, with
                            // distnav stored in chartidle; the latch clears again once the
                            // throttle rises above 0, so each new idle period is marked.
                            if (MainForm.Ground.Value == 0)
                            {
                                gChart.DrawImage(imgDotLong, new Point((int)distnm, gspeedn - 5));
                                chartidle = distnav;
                                idlechartset = true;
                            }
                        }

                        // Marker ap on/off
                        if (ApOn & apcharton == false & MainForm.Ground.Value == 0)
                        {
                            // Autopilot engage draws a magenta V just above the altitude row and
                            // disengage draws a green V; the paired flags make each transition
                            // draw once. The autothrottle marks below do the same on the
                            // ground-speed row.
                            gChart.DrawString("V", arialFont, Brushes.Magenta, distnm, oldalt - 9);
                            apchartoff = false;
                            apcharton = true;
                        }
                        if (!ApOn & apchartoff == false & MainForm.Ground.Value == 0)
                        {
                            gChart.DrawString("V", arialFont, Brushes.Green, distnm, oldalt - 9);
                            apcharton = false;
                            apchartoff = true;
                        }

                        // Marker at on/off
                        if (AtOn & atcharton == false & MainForm.Ground.Value == 0)
                        {
                            gChart.DrawString("V", arialFont, Brushes.Magenta, distnm, gspeedn - 9);
                            atchartoff = false;
                            atcharton = true;
                        }
                        if (!AtOn & atchartoff == false & MainForm.Ground.Value == 0)
                        {
                            gChart.DrawString("V", arialFont, Brushes.Green, distnm, gspeedn - 9);
                            atcharton = false;
                            atchartoff = true;
                        }

                        if (thrtt2 > 0 & idlechartset == true)
                        {
                            idlechartset = false;
                        }

                        // Speed 25 knots draw line
                        if (iasg < 25 & speedchart25 == false & distnm <= 750 & distnm >= 550)
                        {

                            // Rollout mark: on the first tick below 25 knots ground speed between
                            // columns 550 and 750, it prints rolllchart to three decimals, without
                            // the leading zero below 1, and a green dot on row 111. Once it is
                            // set, drawing continues only while ground speed is above 40 knots.
                            string st2;
                            st2 = string.Format("{0:0.000}", (rolllchart));
                            if ((rolllchart) < 1)
                            {
                                st2 = st2.Remove(0, 1);
                            }

                            gChartText.DrawString(st2, arialFont, Brushes.Black, distnm - 11, 132);
                            gChart.DrawImage(PBdotgreen.Image, new Point(distnm, 98 + speedr5));
                            speedchart25 = true;
                            endroll = distnm;
                        }
                    }
                }
                // Only the Graphics is disposed; the Chart bitmap becomes the displayed image and
                // the source for the next tick.
                gChart.Dispose();
            }

            try
            {
                // Swaps the new frame in and disposes the image it replaces, except when it is the
                // same bitmap (no drawing this tick) or the imgChartPB template, which the reset
                // below reuses.
                Image oldChart = PBchart.Image;
                PBchart.Image = Chart;
                if (oldChart != null && oldChart != Chart && oldChart != imgChartPB)
                {
                    oldChart.Dispose();
                }
            }
            catch (Exception ex)
            {
                // A failure during the swap is logged together with the exception, and the tick
                // carries on.
                File.AppendAllText(@"temp\Log.txt", st + " NoILS chart error: " + Environment.NewLine);
                File.AppendAllText(@"temp\Log.txt", st + " " + ex.ToString() + Environment.NewLine);
            }

            // Cancel landing attempt check
            if (((MainForm.AltChart.Value * 3.2808399 - alternateElev > 990 & MainForm.Ground.Value == 0) & (missedApproach == true | touchAndGo == true)) | ((missedApproach == true | touchAndGo == true) & distnm > 1210) | ((distnm > 875) & MainForm.Ground.Value == 0 & (alt100)))
            {
                // End of attempt: after a missed approach or touch-and-go, either more than 990 ft
                // above the runway in the air or past column 1210; or airborne past column 875
                // after alt100 was set.
                st = System.DateTime.Now.ToString("HH:mm:ss");

                if (touchAndGo == false)
                {
                    File.AppendAllText(@"temp\Log.txt", st + " Cancel landing: Missed Approach, AGL Runway: " + (MainForm.AltChart.Value * 3.2808399 - alternateElev).ToString() + Environment.NewLine);

                    // Missed approaches are numbered as landingattempt minus the touch-and-go
                    // count, so attempt 3 after one touch-and-go is "Missed Approach 2".
                    landingAtmp[landingattempt] = "Missed Approach " + (landingattempt - touchGo).ToString();
                    File.AppendAllText(@"temp\Log.txt", st + " Generating chart " + landingAtmp[landingattempt] + Environment.NewLine);

                    // NoIls is called to generate the chart named in the log line above.
                    NoIls();

                    File.AppendAllText(@"temp\Log.txt", st + " " + Environment.NewLine);
                    File.AppendAllText(@"temp\Log.txt", st + " ************************************************" + Environment.NewLine);
                    lblApproaches.Text = "Phase: Landing Attempt Missed Approach Accomplished";
                    if (fsqcMessage == true)
                    {
                        MainForm.Message.Value = "Missed Approach Accomplished\n";
                        MainForm.MessageTime.Value = tm;
                        FSUIPC.FSUIPCConnection.Process("Message"); // Send message.
                    }

                }
                else if (touchAndGo == true)
                {
                    st = System.DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText(@"temp\Log.txt", st + " Cancel landing: Touch & Go " + Environment.NewLine);

                    // The touch-and-go counter is incremented before it is used in the label.
                    touchGo = touchGo + 1;
                    landingAtmp[landingattempt] = "Touch & Go " + touchGo.ToString();
                    File.AppendAllText(@"temp\Log.txt", st + " Generating chart " + landingAtmp[landingattempt] + Environment.NewLine);

                    NoIls();

                    File.AppendAllText(@"temp\Log.txt", st + " " + Environment.NewLine);
                    File.AppendAllText(@"temp\Log.txt", st + " ************************************************" + Environment.NewLine);
                    lblApproaches.Text = "PHASE : Landing Attempt Touch and Go Accomplished";
                    if (fsqcMessage == true)
                    {
                        MainForm.Message.Value = "Touch and Go Accomplished\n";
                        MainForm.MessageTime.Value = tm;
                        FSUIPC.FSUIPCConnection.Process("Message"); // Send message.
                    }
                }

                // Reset for the next approach: latches, markers, runway search state and flags
                // return to their start values, distnm to 25 and chartsecond to 40. Chart becomes
                // the imgChartPB template, which imgChart takes below, so the next chart is built
                // from it.
                FlightChart.TD = false;
                FormRecord.landing = false;
                tdown = false;
                slopedegrees = 0;
                verticalLineSet = true;
                ilschartstart = false;
                PBplanechart.Location = new Point(-100, -100);
                Chart = imgChartPB;
                pbPlaneBlue.Location = new Point(-100, -100);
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
                localizer = false;
                distnoils = false;
                navlat1set = false;
                findnav = false;
                findnav2 = false;
                landingIntiated = false;
                taxiinSet = false;
                speed = 0;
                awa = 0;
                olddist = 0;
                distnm = 25;
                FormRecord.distNM = 0;
                distnmOld = 0;
                runway = 0;
                distt = 0;
                distr = 0;
                gspeedn = 0;
                thrtt = ias;
                distt2 = 0;
                oldclimb = 0;
                dheightal = 0;
                speedr = 78;
                speedr5 = 13;
                Altapinab = 0;
                windspeed = MainForm.Windaircraft.Value;
                gspeed2 = 0;
                runh = 0;
                gspeedn2 = 1;
                oldalt = 0;
                dheight2 = 0;
                dheightchartset = false;
                Throttleval = 0;
                thrtt2 = 0;
                thrttNero = 0;
                thrttrosso = 0;
                terrainalt = 0;
                chartsecond = 40;
                // timerAnalyzer is started and this timer stops itself; noils is cleared last.
                timerAnalyzer.Start();
                treshold = 0;
                lblGlideslope.Text = "";
                ilss = false;
                rwhdgfind = false;
                runwayname = "unknown";
                slopedegrees = 0;
                rwf = false;
                needle = false;
                counterfindlat = 0;
                slopeCheck = false;
                timerChartNoILS.Stop();
                noils = false;

                File.AppendAllText(@"temp\Log.txt", st + " End No Ils chart " + counterFlightChart.ToString() + Environment.NewLine);
            }
            // distbuffer keeps the last altitude row (0 after a reset), and imgChart keeps the
            // bitmap the next tick draws on.
            distbuffer = oldalt;
            imgChart = Chart;
            landing = PBland.Image;
        }
    }
}
