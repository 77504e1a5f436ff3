using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Expects the flight arrays (LAT, LON, ALT, IAS, GSP, VSP, THRUST and the rest) to hold
        /// counterFlightChart frames, indexed from 1, and expects lattrs/lontrs and elevLand to be
        /// set. Each call bumps landingattempt and redraws from the background image. The gate,
        /// idle, autopilot and touchdown flags it tests are not reset here, so the state they held
        /// before the call decides which markers get drawn.
        /// </summary>
        public void landingChart()
        {
            groupBox10.Text = "Landing Chart Vertical Path";
            groupBox11.Text = "Landing Chart Horizontal Path";
            // Both picture boxes go back to their blank images first. The chart bitmap below is
            // built on top of imgChartPB, which is read back through PBchart.Image a few steps
            // later.
            PBchart.Image = imgChartPB;
            pbHorizontalPath.Image = horizontalpathReset;
            landingattempt++;
            string logTime = DateTime.Now.ToString("HH:mm:ss");
            string distLabel = "";
            landingchart = true;
            int frameAlt = 0;
            int altY = 0;
            int iasY = 0;
            int gspY = 0;
            int thrustY = 0;
            int num6 = 0;
            int num7 = 0;
            int num8 = 0;
            int vspY = 0;
            int pitchY = 0;
            int num11 = 0;
            int terrainY = 0;
            // Top y for the green gate markers; the threshold mark and the end dots are placed at
            // 98 or 100 plus this offset.
            int markerTop = 12;
            int startX = 35;
            int frame = 0;
            // Pixel baselines for each series: a value is drawn at its base minus its scaled
            // value, so larger values sit higher. Scales are 10 ft per px for altitude, 50 ft/min
            // per px for vertical speed, 1 degree per px for pitch, 1 knot per px for IAS and
            // ground speed, and 5 thrust units per px.
            int altBaseY = 112;
            int vspBaseY = 12;
            int pitchBaseY = 72;
            int iasBaseY = 162;
            int gspBaseY = 162;
            int thrustBaseY = 52;
            int startGsp = 0;
            bool startLabelDrawn = false;
            double num23 = 0.0;
            double num24 = 0.0;
            double distToThreshold = 0.0;
            double distPx = 0.0;
            int num27 = 0;
            // terrainPen and altPen are recoloured frame by frame, and thrustPen is swapped
            // between pink and black.
            Pen vspPen = new Pen(Color.Green, 2f);
            Pen thrustPen = new Pen(Color.Black, 1f);
            Pen pitchPen = new Pen(Color.Magenta, 2f);
            Pen gspPen = new Pen(Color.Orange, 2f);
            Pen iasPen = new Pen(Color.DodgerBlue, 2f);
            Pen altPen = new Pen(Color.Red, 2f);
            Pen pen7 = new Pen(Color.HotPink, 2f);
            Pen terrainPen = new Pen(Color.SaddleBrown, 1f);
            alt2 = new Point(startX, altBaseY);
            vsp2 = new Point(startX, vspBaseY);
            pit2 = new Point(startX, pitchBaseY);
            ias2 = new Point(startX, iasBaseY);
            gsp2 = new Point(startX, iasBaseY);
            thrust2 = new Point(startX, thrustBaseY);
            terrain2 = new Point(placeRunway + lengthRW, altBaseY);
            terrain22 = new Point(placeRunway + lengthRW, altBaseY + 15);
            imgChart = PBchart.Image;
            imgGreen = PBgreen.Image;
            // Drawing surface for the whole chart: 1250 px wide, with the speed scale at x = 1215
            // and the touchdown wind text and image at x = 1100.
            Image image = new Bitmap(1250, 165);
            Graphics graphics = Graphics.FromImage(image);
            graphics.DrawImage(imgChart, new Point(0, 0));
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            graphics.InterpolationMode = InterpolationMode.High;
            double altAboveRunway = 0.0;
            double num29 = 0.0;
            bool startFound = false;
            int searchFrame = 1;
            int drawFrame = 1;
            searchFrame = counterFlightChart;
            // File.AppendAllText creates temp\Log.txt if it is missing but throws if the temp
            // folder does not exist under the working directory.
            File.AppendAllText("temp\\Log.txt", logTime + " Frame start landing chart   : " + searchFrame + Environment.NewLine);
            // The backward search stops once searchFrame reaches 1, so frame 1 itself is only used
            // by the fallback below.
            while (searchFrame != 1)
            {
                frame = searchFrame;
                // Example: if the last frames, going backwards, are 0.2, 1.8 and 3.5 from the
                // threshold, the first one beyond 3.3 (here 3.5) becomes the chart start. The
                // chart then covers the final part of the approach plus everything after it.
                distToThreshold = Distance(LAT[frame], LON[frame], lattrs, lontrs);
                if (distToThreshold > 3.3)
                {
                    startX = 30;
                    startFound = true;
                    startGsp = GSP[frame];
                    distnavpoint = Distance(LAT[frame], LON[frame], lattrs, lontrs);
                    // rotglide is the horizontal scale in px per hundredth of a distance unit,
                    // chosen so that a point as far from the start as the threshold lands near x =
                    // 667: 10 / d × 0.66666667 × 100 × d ≈ 666.67 for any d. Example: d = 3.5
                    // gives rotglide ≈ 1.905, and a frame 1.75 from the start lands at round(1.75
                    // × 100 × 1.905) = 333.
                    rotglide = 10.0 / distnavpoint * 0.66666667;
                    File.AppendAllText("temp\\Log.txt", logTime + " RG 1: " + rotglide + Environment.NewLine);
                    File.AppendAllText("temp\\Log.txt", logTime + " Landing chart Distance Descent: " + distnavpoint + "  Landing Degrees: " + Math.Round(10.0 / distnavpoint, 2) + "  GSP: " + startGsp + Environment.NewLine);
                    // The threshold and start positions are kept in fields, so every later frame
                    // is measured from the same start point.
                    navlat1 = lattrs;
                    navlon1 = lontrs;
                    distnavlat = LAT[frame];
                    distnavlon = LON[frame];
                    // Previous points for every series are seeded at x = 30 with the start frame's
                    // values, so the first drawn segment begins at the left edge of the plot
                    // rather than at zero. Example: ALT 1200 with elevLand 200 gives y = 112 − 100
                    // = 12.
                    alt2 = new Point(startX, altBaseY - (ALT[frame] - elevLand) / 10);
                    vsp2 = new Point(startX, vspBaseY - VSP[frame] / 50);
                    pit2 = new Point(startX, pitchBaseY - Convert.ToInt16(PITCHcsv[frame]));
                    ias2 = new Point(startX, iasBaseY - IAS[frame]);
                    gsp2 = new Point(startX, iasBaseY - GSP[frame]);
                    thrust2 = new Point(startX, thrustBaseY - Convert.ToInt16(THRUST[frame] / 5));
                    startGsp = GSP[frame];
                    galt = GALTcsv[frame];
                    frameAlt = ALT[frame];
                    // The terrain point is (ALT − GALTcsv − elevLand) / 10 px above altBaseY.
                    // terrain22 seeds the bottom edge at altBaseY + 15 (y = 127), which is how far
                    // down the fill columns reach.
                    terrain2 = new Point(startX, altBaseY - Convert.ToInt32((frameAlt - galt - elevLand) / 10.0));
                    terrain22 = new Point(startX, altBaseY + 15);
                    // drawFrame marks where the forward loop begins. startX goes back to 35,
                    // matching the test below under which frames at x 35 or less are not drawn.
                    drawFrame = frame;
                    startX = 35;
                    break;
                }
                searchFrame--;
            }
            // Fallback when no frame from the last one down to frame 2 is beyond 3.3 from the
            // threshold: the chart starts at frame 1, and the scale is built from that frame's
            // distance with the same seeding as above.
            if (!startFound)
            {
                frame = 1;
                startX = 30;
                startFound = true;
                startGsp = GSP[frame];
                distnavpoint = Distance(LAT[frame], LON[frame], lattrs, lontrs);
                rotglide = 10.0 / distnavpoint * 0.66666667;
                File.AppendAllText("temp\\Log.txt", logTime + " RG 2: " + rotglide + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", logTime + " Landing chart Distance Descent: " + distnavpoint + "  Landing Degrees: " + Math.Round(10.0 / distnavpoint, 2) + "  GSP: " + startGsp + Environment.NewLine);
                navlat1 = lattrs;
                navlon1 = lontrs;
                distnavlat = LAT[frame];
                distnavlon = LON[frame];
                alt2 = new Point(startX, altBaseY - (ALT[frame] - elevLand) / 10);
                vsp2 = new Point(startX, vspBaseY - VSP[frame] / 50);
                pit2 = new Point(startX, pitchBaseY - Convert.ToInt16(PITCHcsv[frame]));
                ias2 = new Point(startX, iasBaseY - IAS[frame]);
                gsp2 = new Point(startX, iasBaseY - GSP[frame]);
                thrust2 = new Point(startX, thrustBaseY - Convert.ToInt16(THRUST[frame] / 5));
                galt = GALTcsv[frame];
                frameAlt = ALT[frame];
                terrain2 = new Point(startX, altBaseY - Convert.ToInt32((frameAlt - galt - elevLand) / 10.0));
                terrain22 = new Point(startX, altBaseY + 15);
                drawFrame = frame;
                startX = 35;
            }
            // The speed baselines are moved down by 20 or 40 px as ground speed rises, so that
            // faster approaches still fit in the 165 px height. The matching scale image is drawn
            // at x = 1215. iasBaseY and gspBaseY have to change together, because IAS is drawn from
            // iasBaseY and GSP from gspBaseY.
            if (startGsp >= 140)
            {
                // Example: startGsp 150 moves both baselines from 162 to 202, so 150 knots plots
                // at y = 52 instead of 12.
                iasBaseY += 40;
                gspBaseY += 40;
                ias2 = new Point(startX, iasBaseY - IAS[frame]);
                gsp2 = new Point(startX, iasBaseY - GSP[frame]);
                graphics.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
            }
            else if (startGsp >= 100)
            {
                iasBaseY += 20;
                gspBaseY += 20;
                ias2 = new Point(startX, iasBaseY - IAS[frame]);
                gsp2 = new Point(startX, iasBaseY - GSP[frame]);
                graphics.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
            }
            else
            {
                ias2 = new Point(startX, iasBaseY - IAS[frame]);
                gsp2 = new Point(startX, iasBaseY - GSP[frame]);
                graphics.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
            }
            // The marker images are read once here and reused for every frame.
            imgChart = PBchart.Image;
            imgGreen = PBgreen.Image;
            imgLb = PBlb.Image;
            imgDotLong = PBdotlong.Image;
            // Takeoff-chart overlays are hidden, and toolTip3 replaces toolTip2 while this chart
            // is shown.
            PBSpeedMedium.Visible = false;
            pbChartTakeOffLeft.Visible = false;
            pbChartTakeOffRight.Visible = false;
            toolTip3.Active = true;
            toolTip2.Active = false;
            graphics.DrawImage(pbFeet.Image, new Point(0, 0));
            // imgLb is placed at x = 660, close to where the threshold falls on the horizontal
            // scale (about 667).
            graphics.DrawImage(imgLb, new Point(660, 100 + markerTop));
            // Forward pass from the start frame to the last recorded frame. drawFrame advances by
            // one on each pass whether or not anything was drawn.
            while (drawFrame <= counterFlightChart)
            {
                // counterTakeoffChart follows the current frame, so it holds counterFlightChart
                // when the loop ends.
                frame = (counterTakeoffChart = drawFrame);
                distToThreshold = Distance(LAT[frame], LON[frame], lattrs, lontrs);
                // Distances under 1 lose their first character: 0.45 is formatted as "0.45" and
                // printed as ".45".
                if (distToThreshold < 1.0)
                {
                    distLabel = string.Format("{0:0.00}", Math.Round(distToThreshold, 2));
                    distLabel = distLabel.Remove(0, 1);
                }
                else
                {
                    distLabel = string.Format("{0:0.00}", Math.Round(distToThreshold, 2));
                }
                // The two subtractions cancel, so distnav2 ends up as the straight-line distance
                // from the start position (distnavlat, distnavlon) to this frame, not the distance
                // to the threshold.
                distnav2 = distnavpoint - Distance(distnavlat, distnavlon, LAT[frame], LON[frame]);
                distnav2 = distnavpoint - distnav2;
                // Only a positive distance moves the x position. When distnav2 is exactly 0, as on
                // the start frame, distnm keeps whatever value it already had.
                if (distnav2 > 0.0)
                {
                    // Example with rotglide 1.905: distnav2 = 2.0 gives distPx = round(381.0) =
                    // 381, so distnm and distnm0 both become 381.
                    distPx = Math.Round(distnav2 * 100.0 * rotglide);
                    distnm = Convert.ToInt32(distPx);
                    distnm0 = distnm;
                }
                // A negative distnav2 with diststart set is mirrored and shifted by 660 −
                // treshold; distnm0 is not updated in this case.
                if (distnav2 < 0.0 && diststart)
                {
                    distPx = Math.Round(distnav2 * 100.0 * rotglide);
                    distnm = Convert.ToInt32(distPx);
                    distnm *= -1;
                    distnm = distnm + 660 - treshold;
                }
                // Height above the runway elevation, used by the gate tests below. Example: ALT
                // 650 with elevLand 150 gives 500, which trips the 500 ft gate.
                altAboveRunway = ALT[frame];
                altAboveRunway -= (double)elevLand;
                // FormRecord.distNM gets this frame's x before horizontalpath() runs. Both happen
                // on every frame, including frames that are not drawn.
                FormRecord.distNM = distnm;
                horizontalpath();
                // Frames at x 35 or less draw nothing, but their x still becomes distnmMem at the
                // end of the pass.
                if (distnm > 35)
                {
                    using (Font font = new Font("Calibri", 9f))
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        graphics.InterpolationMode = InterpolationMode.High;
                        // The first frame past x = 35 prints its distance at the bottom (y = 137)
                        // and the runway name in the header, once per call.
                        if (distnm > 35 && !startLabelDrawn)
                        {
                            startLabelDrawn = true;
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm, 137f);
                            graphics.DrawString("      RW: " + runwayname + "  ", font, Brushes.Black, 100f, 0f);
                        }
                        // SUR holds a surface code per frame. Code 2 uses a 1 px light blue pen
                        // for the fill columns below; any other code starts from a new 1 px tan
                        // pen.
                        int surface = SUR[frame];
                        if (surface == 2)
                        {
                            terrainPen.Color = Color.LightBlue;
                            terrainPen.Width = 1f;
                        }
                        else
                        {
                            // This replaces terrainPen with a new pen instead of recolouring it, so the
                            // previous Pen is left undisposed.
                            terrainPen = new Pen(Color.Tan, 1f);
                        }
                        // Terrain is drawn only left of x = 660, the threshold mark, so it stops
                        // at the runway.
                        if (distnm < 660)
                        {
                            // terrain11/terrain22 trace the bottom edge at y = 127 from the
                            // previous x to this one.
                            terrainY = altBaseY + 15;
                            terrain11 = terrain22;
                            terrain22 = new Point(distnm, terrainY);
                            galt = GALTcsv[frame];
                            frameAlt = ALT[frame];
                            // Terrain is drawn only when its top lies above the bottom edge at y =
                            // 127. Example: ALT 1500, GALTcsv 1200 and elevLand 100 give 112 − 20
                            // + 1 = 93 < 127, so it is drawn. A top at or below the edge draws
                            // nothing for this frame.
                            if (altBaseY - Convert.ToInt32(Math.Round((altAboveRunway - galt) / 10.0)) + 1 < 127)
                            {
                                graphics.DrawLine(terrainPen, terrain11, terrain22);
                                int column = 0;
                                // The ground is filled with one vertical line per pixel column
                                // from the previous x (distnmMem) up to this x, each running from
                                // y = 127 up to this frame's terrain height. When x did not
                                // advance, the loop does nothing.
                                column = distnm - distnmMem;
                                for (; column > 0; column--)
                                {
                                    Point columnBottom = new Point(distnmMem + column, altBaseY + 15);
                                    Point columnTop = new Point(distnmMem + column, altBaseY - Convert.ToInt32((frameAlt - galt - elevLand) / 10.0));
                                    graphics.DrawLine(terrainPen, columnBottom, columnTop);
                                }
                            }
                            // The top line of the terrain gets its pen from the surface code: 2 is
                            // light blue, 1 px; 1, 3, 5 and 6 are dark green; 0, 4, 17 and 23 are
                            // black; 10 is gray and 5 px wide; 21 is beige; all others are saddle
                            // brown. Every colour not marked otherwise is 2 px wide. The next
                            // frame's surface-2 branch recolours this same pen object.
                            if (surface == 2)
                            {
                                terrainPen.Color = Color.LightBlue;
                                terrainPen.Width = 1f;
                            }
                            else if (surface == 1 || surface == 3 || surface == 5 || surface == 6)
                            {
                                terrainPen.Color = Color.DarkGreen;
                                terrainPen.Width = 2f;
                            }
                            else if (surface == 0 || surface == 4 || surface == 17 || surface == 23)
                            {
                                terrainPen.Color = Color.Black;
                                terrainPen.Width = 2f;
                            }
                            else if (surface == 10)
                            {
                                terrainPen.Color = Color.Gray;
                                terrainPen.Width = 5f;
                            }
                            else if (surface == 21)
                            {
                                terrainPen.Color = Color.Beige;
                                terrainPen.Width = 2f;
                            }
                            else
                            {
                                terrainPen.Width = 2f;
                                terrainPen.Color = Color.SaddleBrown;
                            }
                            // The top line joins the previous terrain point (terrain1) to this
                            // frame's terrain height.
                            terrainY = altBaseY - Convert.ToInt32((frameAlt - galt - elevLand) / 10.0) + 1;
                            terrain1 = terrain2;
                            terrain2 = new Point(distnm, terrainY);
                            if (altBaseY - Convert.ToInt32(Math.Round((altAboveRunway - galt) / 10.0)) + 1 < 127)
                            {
                                graphics.DrawLine(terrainPen, terrain1, terrain2);
                            }
                        }
                        // Each series keeps a previous and a current point. The current point
                        // becomes the previous one before the new point is made, so the lines join
                        // from frame to frame. Example: VSP −700 gives y = 12 + 14 = 26.
                        vspY = vspBaseY - VSP[frame] / 50;
                        vsp1 = vsp2;
                        vsp2 = new Point(distnm, vspY);
                        graphics.DrawLine(vspPen, vsp1, vsp2);
                        // Pitch is plotted at 1 px per degree around y = 72, so 4° gives y = 68.
                        pitchY = pitchBaseY - Convert.ToInt16(PITCHcsv[frame]);
                        pit1 = pit2;
                        pit2 = new Point(distnm, pitchY);
                        graphics.DrawLine(pitchPen, pit1, pit2);
                        // IAS uses iasBaseY as moved by the speed-band step. Example: in the band
                        // at or above 140 the base is 202, and 140 knots plots at y = 62.
                        iasY = iasBaseY - Convert.ToInt16(IAS[frame]);
                        ias1 = ias2;
                        ias2 = new Point(distnm, iasY);
                        graphics.DrawLine(iasPen, ias1, ias2);
                        gspY = gspBaseY - Convert.ToInt16(GSP[frame]);
                        gsp1 = gsp2;
                        gsp2 = new Point(distnm, gspY);
                        graphics.DrawLine(gspPen, gsp1, gsp2);
                        // Thrust is divided by 5 before the offset, so THRUST 100 plots at y = 32.
                        // Any negative thrust switches the line to a 2 px pink pen.
                        thrustY = thrustBaseY - Convert.ToInt16(THRUST[frame] / 5);
                        thrust1 = thrust2;
                        thrust2 = new Point(distnm, thrustY);
                        if (Convert.ToInt16(THRUST[frame]) < 0)
                        {
                            thrustPen = new Pen(Color.Pink, 2f);
                        }
                        else
                        {
                            thrustPen = new Pen(Color.Black, 1f);
                        }
                        graphics.DrawLine(thrustPen, thrust1, thrust2);
                        // Altitude is plotted at 10 ft per px above altBaseY. The line turns green
                        // on frames where BRAKES is set and GROUND equals 1, and is red otherwise.
                        altY = altBaseY - Convert.ToInt16((ALT[frame] - elevLand) / 10);
                        alt1 = alt2;
                        alt2 = new Point(distnm, altY);
                        if (BRAKES[frame] && GROUND[frame] == 1)
                        {
                            altPen.Width = 2f;
                            altPen.Color = Color.Green;
                        }
                        else
                        {
                            altPen.Width = 2f;
                            altPen.Color = Color.Red;
                        }
                        graphics.DrawLine(altPen, alt1, alt2);
                        // Marks the first frame where thrust is at or below zero. idleSet is reset
                        // if thrust comes back, so a later idle point overwrites the earlier one.
                        // The pitch, heading and course labels here show the values recorded at
                        // idle.
                        if (Convert.ToInt16(THRUST[frame]) <= 0 && !idleSet)
                        {
                            idleSet = true;
                            speedidleSet = true;
                            // The long dot sits 5 px above the ground speed line at this x.
                            graphics.DrawImage(imgDotLong, new Point(distnm, gspY - 5));
                            speedidle = IAS[frame];
                            pitchidle = PITCHcsv[frame];
                            winddiridle = WINDDIRcsv[frame];
                            windidle = WIND[frame];
                            hdgidle = HDG[frame];
                            crsidle = CRS[frame];
                            latidle = LAT[frame];
                            lonidle = LON[frame];
                            lbl_Idle.Text = speedidle + " Knt.       " + altAboveRunway + " Ft";
                            lblidlepitch.Text = string.Format("{0:0.0}", pitchidle) + "°";
                            lblwindidle.Text = string.Format("{0:000}", winddiridle) + "°  " + windidle + " Knt.";
                            lblHdgidle.Text = string.Format("{0:000}", hdgidle) + "°";
                            lblCrsidle.Text = string.Format("{0:000}", crsidle) + "°";
                        }
                        if (idleSet && Convert.ToInt16(THRUST[frame]) > 0)
                        {
                            idleSet = false;
                            speedidleSet = false;
                        }
                        // A magenta V over the altitude line marks when ApOn is first seen on
                        // while MainForm.Ground.Value is 0, and a green V marks when it is seen
                        // off. The flag pair lets each change be marked once, and the flags keep
                        // their state across calls. The same scheme marks AtOn on the IAS line.
                        if (ApOn && !apcharton && MainForm.Ground.Value == 0)
                        {
                            graphics.DrawString("V", font, Brushes.Magenta, distnm - 7, altY - 9);
                            apchartoff = false;
                            apcharton = true;
                        }
                        if (!ApOn && !apchartoff)
                        {
                            graphics.DrawString("V", font, Brushes.Green, distnm - 7, altY - 9);
                            apcharton = false;
                            apchartoff = true;
                        }
                        if (AtOn && !atcharton)
                        {
                            graphics.DrawString("V", font, Brushes.Magenta, distnm - 7, iasY - 9);
                            atchartoff = false;
                            atcharton = true;
                        }
                        if (!AtOn && !atchartoff)
                        {
                            graphics.DrawString("V", font, Brushes.Green, distnm - 7, iasY - 9);
                            atcharton = false;
                            atchartoff = true;
                        }
                        // Each height gate (500, 400, 300, 200, 100 and 50 ft above the runway)
                        // fires on the first frame at or below it, guarded by its own flag (alt50
                        // to alt95). If one frame drops below several gates at once, all of them
                        // fire at the same x.
                        if (altAboveRunway <= 500.0 && !alt50)
                        {
                            // The 500 ft gate saves a snapshot of speed, vertical speed, pitch,
                            // wind, heading, course and position. lat500/lon500 feed the
                            // distance-to-touchdown label after the loop.
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            speed500 = IAS[frame];
                            vs500 = VSP[frame];
                            pitch = PITCHcsv[frame];
                            winddir500 = WINDDIRcsv[frame];
                            wind500 = WIND[frame];
                            hdg500 = HDG[frame];
                            crs500 = CRS[frame];
                            lat500 = LAT[frame];
                            lon500 = LON[frame];
                            lblAlt500.Text = speed500 + " Knt.      Vs :   " + vs500 + " Ft/m";
                            lbl500pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind500.Text = string.Format("{0:000}", winddir500) + "°  " + wind500 + " Knt.";
                            lblHdg500.Text = string.Format("{0:000}", hdg500) + "°";
                            lblCrs500.Text = string.Format("{0:000}", crs500) + "°";
                            graphics.DrawString("500", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt50 = true;
                        }
                        // The 400 and 200 ft gates only mark the chart and keep no values.
                        if (altAboveRunway <= 400.0 && !alt60)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            graphics.DrawString("400", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt60 = true;
                        }
                        if (altAboveRunway <= 300.0 && !alt70)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            speed300 = IAS[frame];
                            vs300 = VSP[frame];
                            pitch = PITCHcsv[frame];
                            winddir300 = WINDDIRcsv[frame];
                            wind300 = WIND[frame];
                            hdg300 = HDG[frame];
                            crs300 = CRS[frame];
                            lat300 = LAT[frame];
                            lon300 = LON[frame];
                            lblAlt300.Text = speed300 + " Knt.      Vs :   " + vs300 + " Ft/m";
                            lbl300pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind300.Text = string.Format("{0:000}", winddir300) + "°  " + wind300 + " Knt.";
                            lblHdg300.Text = string.Format("{0:000}", hdg300) + "°";
                            lblCrs300.Text = string.Format("{0:000}", crs300) + "°";
                            graphics.DrawString("300", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt70 = true;
                        }
                        if (altAboveRunway <= 200.0 && !alt80)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            graphics.DrawString("200", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt80 = true;
                        }
                        if (altAboveRunway <= 100.0 && !alt90)
                        {
                            // At 100 ft the threshold end of the chart is also marked, with a
                            // green dot at x = 660 and a 0 label.
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            speed100 = IAS[frame];
                            vs100 = VSP[frame];
                            pitch = PITCHcsv[frame];
                            winddir100 = WINDDIRcsv[frame];
                            wind100 = WIND[frame];
                            hdg100 = HDG[frame];
                            crs100 = CRS[frame];
                            lat100 = LAT[frame];
                            lon100 = LON[frame];
                            lblAlt100.Text = speed100 + " Knt.      Vs :   " + vs100 + " Ft/m";
                            lbl100pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind100.Text = string.Format("{0:000}", WINDDIRcsv[frame]) + "°  " + wind100 + " Knt.";
                            lblHdg100.Text = string.Format("{0:000}", hdg100) + "°";
                            lblCrs100.Text = string.Format("{0:000}", crs100) + "°";
                            graphics.DrawString("100", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt90 = true;
                            graphics.DrawImage(PBdotgreen.Image, new Point(660, 98 + markerTop));
                            graphics.DrawString("0", font, Brushes.Black, 657f, 127f);
                        }
                        if (altAboveRunway <= 50.0 && !alt95)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            speed50 = IAS[frame];
                            vs50 = VSP[frame];
                            pitch = PITCHcsv[frame];
                            winddir50 = WINDDIRcsv[frame];
                            wind50 = WIND[frame];
                            hdg50 = HDG[frame];
                            crs50 = CRS[frame];
                            lat50 = LAT[frame];
                            lon50 = LON[frame];
                            lblAlt50.Text = speed50 + " Knt.      Vs :   " + vs50 + " Ft/m";
                            lbl50pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind50.Text = string.Format("{0:000}", winddir50) + "°  " + wind50 + " Knt.";
                            lblHdg50.Text = string.Format("{0:000}", hdg50) + "°";
                            lblCrs50.Text = string.Format("{0:000}", crs50) + "°";
                            graphics.DrawString("50", font, Brushes.Black, distnm - 9, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            alt95 = true;
                            // At 50 ft a 151 × 151 dial image is built by stacking the wind
                            // direction, heading and course images, each turned by RotateImage to
                            // that frame's value, with a light grey ring drawn on top. The dial
                            // replaces pb50.Image.
                            Pen dialPen = new Pen(Color.LightGray, 4f);
                            Image dialImage = new Bitmap(151, 151);
                            Graphics dialGraphics = Graphics.FromImage(dialImage);
                            img = RotateImage(PB1.Image, winddir50);
                            img2 = RotateImage(PB2.Image, hdg50);
                            img3 = RotateImage(PB3.Image, crs50);
                            dialGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                            dialGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                            dialGraphics.InterpolationMode = InterpolationMode.High;
                            dialGraphics.DrawImage(img, new Point(0, 0));
                            dialGraphics.DrawImage(img2, new Point(0, 0));
                            dialGraphics.DrawImage(img3, new Point(0, 0));
                            dialGraphics.DrawEllipse(dialPen, 1f, 1f, 147f, 146f);
                            pb50.Image = dialImage;
                        }
                        // Touchdown is the frame equal to frameTouchdown, handled once per call
                        // through tdownl. Speeds, wind and position come from this frame. The
                        // pitch, heading, course, vertical speed, centre-line offset, g-force and
                        // bank labels use pitchTd, heading, course, vstB, dev3, gforceMax and
                        // bankTd as already set.
                        if (frameTouchdown == frame && !tdownl)
                        {
                            maxDev = 0.0;
                            graphics.DrawImage(imgGreen, new Point(distnm, markerTop));
                            speedTD = IAS[frame];
                            speedTDg = GSP[frame];
                            pitch = PITCHcsv[frame];
                            winddirtd = WINDDIRcsv[frame];
                            windtd = WIND[frame];
                            hdgls = HDG[frame];
                            crsls = CRS[frame];
                            latTD = LAT[frame];
                            lonTD = LON[frame];
                            // Knots convert to km/h by 1.852: 130 knots prints "130 Knt. 241 Km.
                            // IAS".
                            lblTouch.Text = speedTD + " Knt. " + Math.Round((double)speedTD * 1.852) + " Km.  IAS";
                            lbllandingpitch.Text = string.Format("{0:0.0}", pitchTd) + "°";
                            lblwindtd.Text = string.Format("{0:000}", winddirtd) + "°  " + windtd + " Knt.";
                            lblHdgls.Text = string.Format("{0:000}", heading) + "°";
                            lblCrsls.Text = string.Format("{0:000}", course) + "°";
                            lblVerticalTouch.Text = string.Format("{0:N0}", Convert.ToInt16(vstB)) + " Ft/m   " + dev3 + " Ft. off CenterLine";
                            // gforceMax is rounded to two places and scaled by 100, so 1.5 prints
                            // as 150.
                            lblGforceTDR.Text = (Math.Round(gforceMax, 2) * 100.0).ToString() ?? "";
                            lblBank.Text = bankTd + "°";
                            graphics.DrawString("TD", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 10, 147f);
                            graphics.DrawString(windtd + " Knt. at TD", font, Brushes.Black, 1100f, 0f);
                            tdownl = true;
                            lblPitch.Text = string.Format("{0:0.0}", pitchTd) + "°";
                            // The landing image is scaled to 50 × 50 and placed at (1100, 15),
                            // below the touchdown wind text.
                            Bitmap landImage = new Bitmap(PBland.Image, new Size(50, 50));
                            graphics.DrawImage(landImage, new Point(1100, 15));
                        }
                        // On the last frame, the distance between (latStart, lonStart) and
                        // (latEnd, lonEnd) is printed to three decimals next to a green dot at the
                        // final x.
                        if (drawFrame == counterFlightChart)
                        {
                            roll = Distance(latEnd, lonEnd, latStart, lonStart);
                            distLabel = string.Format("{0:0.000}", Math.Round(roll, 3));
                            graphics.DrawImage(PBdotgreen.Image, new Point(distnm, 98 + markerTop));
                            graphics.DrawString(distLabel, font, Brushes.Black, distnm - 3, 127f);
                        }
                    }
                }
                // distnmMem is updated on every frame, drawn or not, so the next frame's fill
                // columns start from here.
                distnmMem = distnm;
                drawFrame++;
            }
            // Each gate's saved position is measured to the touchdown position. A gate that did
            // not fire in this call keeps the lat/lon it held before, so its label uses those
            // older values.
            dist500 = Distance(lat500, lon500, latTD, lonTD);
            dist300 = Distance(lat300, lon300, latTD, lonTD);
            dist100 = Distance(lat100, lon100, latTD, lonTD);
            dist50 = Distance(lat50, lon50, latTD, lonTD);
            distIdle = Distance(latidle, lonidle, latTD, lonTD);
            lblDist500.Text = string.Format("{0:0.00}", dist500) + " Nm.";
            lblDist300.Text = string.Format("{0:0.00}", dist300) + " Nm.";
            lblDist100.Text = string.Format("{0:0.00}", dist100) + " Nm.";
            lblDist50.Text = string.Format("{0:0.00}", dist50) + " Nm.";
            lblDistIdle.Text = string.Format("{0:0.00}", distIdle) + " Nm.";
            // The finished bitmap only now goes into PBchart, so the picture box shows the whole
            // chart in one step.
            PBchart.Image = image;
        }
    }
}
