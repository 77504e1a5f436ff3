/*
 * Draws one step of the aircraft's sideways track against the runway centerline on a 1250 by 129
 * pixel chart. Live mode uses the current coordinates; the take-off and landing chart modes use
 * recorded arrays indexed by counterTakeoffChart. Each call measures the distance off centerline,
 * gives it a sign from a bearing comparison and scales it at 2.5 feet per pixel. It then copies
 * the previous picture and adds new segments for deviation, rudder, aileron and elevator. The
 * first pass that finds horizontalpathRight false builds the scaled runway images and clears the
 * one-shot marker flags. Marker lines carrying wind, deviation and the plane icon are drawn once
 * per flag, and every failure is appended to temp\Log.txt.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : Form
    {


        /// <summary>
        /// Each call extends the chart by one segment. It depends on form state left by the
        /// previous call (pDev2, pAileron2, pRudder2, pElevator2, the runway images,
        /// horizontalpathRight and the feet* flags), so calls have to arrive in sample order for
        /// the segments to join up.
        /// </summary>
        private void horizontalpath()
        {
            // Every exception in the step is caught at the bottom and only logged, so a failing
            // frame is skipped and the caller keeps running.
            try
            {
                // Saves the previous pixel deviation before dev2 is recomputed further down.
                dev2Old = dev2;

                double rotat = 0d;
                // 3.2808399 is feet per meter, so the distDeviation result is converted from
                // meters. Chart modes read the recorded position of the current frame; live mode
                // reads lat/lon.
                if (takeoffchart | landingchart)
                {
                    // distance to the centerline in feet
                    dev1 = Math.Round(distDeviation(LAT[counterTakeoffChart], LON[counterTakeoffChart]) * 3.2808399d);
                }
                else
                {
                    // Live mode uses the current position with the same meters-to-feet conversion.
                    dev1 = Math.Round(distDeviation(lat, lon) * 3.2808399d);
                }

                // dev3 captures the rounded feet as text before dev1 is divided by 2.5 and given a
                // sign. Marker labels, takeOffDev and TDdev therefore show feet, not pixels.
                dev3 = Convert.ToString(Convert.ToInt32(Math.Round(dev1)));

                // The non-short-circuit | evaluates every term. Outside the take-off chart the
                // plot always runs. Inside it, the plot waits until the aircraft is more than half
                // a runway width off centerline, startpointrw or onrunwaytakeoff is set, or the
                // frame equals backTrackCounter.
                if (dev1 > runWayWidth / 2d | !takeoffchart | startpointrw | onrunwaytakeoff | counterTakeoffChart == backTrackCounter)
                {
                    // Calculate the angle between the path and the runway

                    double radials1 = 0d;
                    double radials2 = 0d;
                    // radials1 is the bearing from the aircraft to a reference point ahead, and
                    // radials2 is the bearing of the runway axis. Comparing the two decides which
                    // side of the centerline the aircraft is on. Chart modes measure both against
                    // the extended end point.
                    if (takeoffchart | landingchart)
                    {
                        radials1 = DegreeBearing(LAT[counterTakeoffChart], LON[counterTakeoffChart], extEndLat, extEndLon);
                        radials2 = DegreeBearing(latRw, lonRw, extEndLat, extEndLon);
                    }
                    else
                    {
                        // FormRecord.distNM also serves as the x pixel of the plotted point. Past
                        // x 630, the aircraft is measured to the extended end and the runway axis
                        // runs from latRw/lonRw to the end. Nearer the left edge, both bearings
                        // aim at endLat/endLon, with the axis starting at the extended runway
                        // point.
                        if (FormRecord.distNM > 630)
                        {
                            radials1 = DegreeBearing(lat, lon, extEndLat, extEndLon);
                            radials2 = DegreeBearing(latRw, lonRw, endLat, endLon);
                        }
                        else
                        {
                            radials1 = DegreeBearing(lat, lon, endLat, endLon);
                            radials2 = DegreeBearing(extRwLat, extRwLon, endLat, endLon);
                        }
                    }


                    // Both bearings are shifted by the same amount so the runway bearing moves
                    // away from the 0/360 seam. Example: runway 10°, aircraft bearing 355° become
                    // 90° and 75°, giving a difference of -15. Without the shift, 355 - 10 = 345
                    // would pick the wrong side.
                    if (radials2 < 80d)
                    {
                        radials2 += 80d;
                        radials1 += 80d;
                        if (radials1 > 360d)
                        {
                            radials1 -= 360d;
                        }
                    }
                    else if (radials2 > 280d)
                    {
                        radials2 -= 280;
                        radials1 -= 280d;
                        if (radials1 < 0d)
                        {
                            radials1 += 360d;
                        }
                    }

                    // Calculate Values
                    dev1 /= 2.5d;


                    // dev1 is already in pixels here, at 2.5 ft each. A positive difference means
                    // the reference point lies clockwise of the runway bearing, and the deviation
                    // is then made negative. Since y = dev2 + 62, a negative value plots above the
                    // centerline row.
                    radials1 -= radials2;
                    if (radials1 > 0d)
                    {
                        dev1 *= -1d;
                    }


                    // dev2 is whole pixels, and deviation converts it back to feet in 2.5 ft
                    // steps. Example: 53 ft becomes 21.2 px, then 21 px, then 52.5 ft.
                    dev2 = Convert.ToInt32(dev1);
                    deviation = dev2 * 2.5d;

                    // Create bitmap
                    imagePath = new Bitmap(1250, 129);
                    // backImage is the north image, rotated and stamped later. horizontalPath is
                    // the picture built so far, which is copied under each new segment so the
                    // trail accumulates.
                    var backImage = pbNorth.Image;
                    var horizontalPath = pbHorizontalPath.Image;
                    // gfxPath draws onto the fresh 1250 by 129 bitmap created just above and is
                    // disposed when the using block ends.
                    using (var gfxPath = Graphics.FromImage(imagePath))
                    {
                        gfxPath.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                        // One-time runway setup. It runs until horizontalpathRight is set at the
                        // end of this block, and it sizes every runway image used by the drawing
                        // code below.
                        if (!horizontalpathRight)
                        {
                            pbRunway.Visible = true;
                            lblRwlength.Visible = false;

                            string log = DateTime.Now.ToString("HH:mm:ss");

                            // Runway width uses the same 2.5 ft per pixel scale as the deviation.
                            // It is forced odd so a middle pixel row exists. Example: 150 ft gives
                            // 60 px, which becomes 61.
                            rwWidth = Convert.ToInt32(runWayWidth / 2.5d);

                            if (rwWidth % 2 == 0)
                            {
                                rwWidth++;
                            }

                            // placeRw centers the strip inside the 81-pixel band that starts at y
                            // 22. Example: (81 - 61) / 2 = 10, so the strip covers y 32 to 92 and
                            // its middle row 62 matches the deviation centerline.
                            placeRw = Convert.ToInt32((81 - rwWidth) / 2);
                            // The label is built while lengthRW still holds feet; it is
                            // overwritten with a pixel length a few lines below. Meters are feet /
                            // 3.2808399, and nautical miles are meters / 1852.
                            lblRwlength.Text = "RW Length : " + string.Format("{0:N0}", lengthRW) + " Ft.  " + string.Format("{0:N0}", Math.Round(lengthRW / 3.2808399d)) + " M.  " + Math.Round(lengthRW / 3.2808399d / 1852d, 3) + " Nm.  Width : " + rwW + " Ft.";
                            // Both log lines record the runway length twice: lengthRW as loaded in
                            // feet, and lengthRw as calculated in nautical miles.
                            File.AppendAllText("temp\\Log.txt", log + " Rw length Runways.xml in Nm.: " + string.Format("{0:0.000}", Math.Round(lengthRW / 3.2808399d / 1852d, 4)) + "  in feet: " + lengthRW + Environment.NewLine);
                            File.AppendAllText("temp\\Log.txt", log + " Rw length calculated  in Nm.: " + string.Format("{0:0.000}", Math.Round(lengthRw, 4)) + "  in feet: " + Math.Round(lengthRw * 1852d * 3.2808399d) + Environment.NewLine);
                            Image runwayImg, runwayEnd;
                            Bitmap reducRw, runwayRect;
                            Image resizeRw;

                            // From here on lengthRW is a pixel length at 100 × rotglide pixels per
                            // nautical mile. Example: 1.5 nm with rotglide 2 gives 300 px.
                            if (takeoffchart)
                            {
                                int cutRunway = 0;
                                lengthRW = Convert.ToInt32(lengthRw * 100d * rotglide) - cutRunway;
                                File.AppendAllText("temp\\Log.txt", log + " Rw length Calculation:" + lengthRw + "  RW scale: " + lengthRW + "  RG: " + rotglide + Environment.NewLine);

                            }
                            else
                            {
                                lengthRW = Convert.ToInt32(lengthRw * 100d * rotglide);
                                File.AppendAllText("temp\\Log.txt", log + " Rw length Calculation:" + lengthRw + "  RW scale: " + lengthRW + "  RG: " + rotglide + Environment.NewLine);

                            }

                            // A quarter nautical mile at the same scale, used for the "Scale 0.25
                            // Nm." bar. Example: rotglide 2 gives 200 px per nm, so the bar is 50
                            // px.
                            scaleRw = Convert.ToInt32(100d * rotglide / 4d);
                            File.AppendAllText("temp\\Log.txt", log + " Scale pixels: " + scaleRw + Environment.NewLine);
                            runwayEnd = pbRunwayEnd.Image;
                            // x offset of the 50-pixel-wide end image inside the runway, so that
                            // image ends flush with the runway's far edge.
                            rwEnd = lengthRW - 50;
                            // The surface name chooses the texture. Names not listed fall back to
                            // the gray image, and only the paved group also gets start and end
                            // images when drawn.
                            if (surfaceRw == "Concrete" | surfaceRw == "Asphalt" | surfaceRw == "Bituminous" | surfaceRw == "Macadam" | surfaceRw == "Tarmac")
                            {
                                runwayImg = pbRunway.Image;
                            }
                            else if (surfaceRw == "Grass")
                            {
                                runwayImg = pbRunwayGreen.Image;
                            }
                            else if (surfaceRw == "Sand")
                            {
                                runwayImg = pbRunwaySand.Image;
                            }
                            else if (surfaceRw == "Water")
                            {
                                runwayImg = pbRunwayWater.Image;
                            }
                            else if (surfaceRw == "Clay" | surfaceRw == "Dirt" | surfaceRw == "Coral" | surfaceRw == "Gravel")
                            {
                                runwayImg = pbRunwayBrown.Image;
                            }
                            else
                            {
                                runwayImg = pbRunwayGray.Image;
                            }

                            // startRw and runwayEndReset are reloaded from their picture boxes on
                            // every setup, so each resize starts from the original image and not
                            // from a previously scaled one.
                            startRw = pbRunwayGray.Image;
                            runwayEndReset = pbRunwayEnd.Image;
                            // The texture is first normalized to 580 by 81 pixels; it is cropped
                            // from this size and reused as the fallback strip.
                            reducRw = new Bitmap(runwayImg, 580, 81);
                            runwayRect = new Bitmap(lengthRW, 81);
                            resizeRw = new Bitmap(1255, 129);

                            try
                            {

                                log = DateTime.Now.ToString("HH:mm:ss");
                                // Runways under 600 px are cut from the left part of the 580-pixel
                                // texture. Longer ones are stretched from the original image to
                                // the full pixel length. Height stays 81 until the width step
                                // below.
                                if (lengthRW < 600)
                                {
                                    runwayReset = runwayRect = reducRw.Clone(new System.Drawing.Rectangle(0, 0, lengthRW, 81), reducRw.PixelFormat);
                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize RW length    to scale succeeded in pixels: " + lengthRW + " (Crop)" + Environment.NewLine);
                                }
                                else
                                {
                                    runwayReset = ResizeImage(runwayImg, lengthRW, 81);
                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize RW length    to scale succeeded in pixels: " + lengthRW + Environment.NewLine);
                                }

                                // Resize landing light for landingchart and Set image
                                imgLb = PBlb.Image;
                                imgLb = ResizeImage(imgLb, lengthRW, 4);
                                // The strip is squeezed to the runway's pixel width. If that
                                // fails, the whole 81-pixel band is used with no offset, so the
                                // runway fills y 22 to 103.
                                try
                                {
                                    runwayReset = ResizeImage(runwayReset, lengthRW, rwWidth);
                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize RW width     to scale succeeded in pixels: " + rwWidth + Environment.NewLine);
                                }
                                catch (Exception ex)
                                {
                                    // Fallback values keep the drawing code consistent: placeRw 0
                                    // and rwWidth 81 describe the full band that reducRw occupies.
                                    placeRw = 0;
                                    rwWidth = 81;
                                    runwayReset = runwayRect = reducRw;
                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize RW width to scale failed, RW width in pixels: " + rwWidth + Environment.NewLine);
                                    File.AppendAllText("temp\\Log.txt", log + " Error: " + ex + Environment.NewLine);
                                }

                                // The end image is made 50 by rwWidth and the gray start strip
                                // lengthRW by rwWidth. On failure this is only logged, and the
                                // unresized images from the picture boxes are drawn instead.
                                try
                                {
                                    runwayEndReset = ResizeImage(runwayEndReset, 50, rwWidth);

                                    startRw = ResizeImage(startRw, lengthRW, rwWidth);

                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize Rw End width to scale succeeded in pixels: " + rwWidth + Environment.NewLine);
                                }
                                catch (Exception ex)
                                {
                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Resize RW End width to scale failed, RW width in pixels: " + rwWidth + Environment.NewLine);
                                    File.AppendAllText("temp\\Log.txt", log + " Error: " + ex + Environment.NewLine);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure in the length step, including the crop, falls back
                                // to the full 580 by 81 texture with no vertical offset.
                                placeRw = 0;
                                rwWidth = 81;
                                runwayReset = runwayRect = reducRw;
                                log = DateTime.Now.ToString("HH:mm:ss");
                                File.AppendAllText("temp\\Log.txt", log + " Resize RW length to scale failed, RW:" + lengthRw + "  RW scale: " + lengthRW + "  RG: " + rotglide + Environment.NewLine);
                                File.AppendAllText("temp\\Log.txt", log + " Error: " + ex + Environment.NewLine);
                            }

                            // Clears the chart to the stored reset image. From then on,
                            // horizontalPath (read before this line in later calls) starts from
                            // that blank picture.
                            imagePath = pbHorizontalPath.Image = horizontalpathReset;
                            // Only before the first landing attempt is the rightPath image stamped
                            // at x 1207 onto the reset picture.
                            if (landingattempt == 0)
                            {
                                resizeRw = pbHorizontalPath.Image;
                                Graphics gfxResizeRw = Graphics.FromImage(resizeRw);
                                gfxResizeRw.DrawImage(rightPath, new Point(1207, 0));
                                pbHorizontalPath.Image = resizeRw;
                            }

                            // Marks setup as done and rearms the one-shot marker flags, so each
                            // altitude and touchdown marker can be drawn again for this run.
                            // feet600 and feetSR are not among them.
                            horizontalpathRight = true;
                            feet1800 = false;
                            feet1500 = false;
                            feet1200 = false;
                            feet900 = false;
                            alt70 = false;
                            feet500 = false;
                            feet400 = false;
                            feet300 = false;
                            feet200 = false;
                            feet100 = false;
                            feet50 = false;
                            feetTD = false;
                        }

                        // The plane icon is shown only within ±70 px of the centerline and right
                        // of x 35. The test uses dev2 before it is clamped below.
                        if (dev2 > -70 & dev2 < 70 & FormRecord.distNM > 35)
                        {
                            pbPlaneBlue.Visible = true;
                            // Offset by 13 px on both axes relative to the plotted point. rotat is
                            // still 0 here, giving a fixed 90° turn; the heading-based rotation
                            // further down replaces the image.
                            pbPlaneBlue.Location = new Point(FormRecord.distNM - 13, dev2 + 62 - 13);
                            pbPlaneBlue.Image = RotateImage(rotatePlane, Convert.ToInt32(rotat + 90d));
                        }
                        else
                        {
                            pbPlaneBlue.Visible = false;
                        }

                        // Clamps the plotted deviation so the point stays inside the 129-pixel
                        // bitmap: +61 maps to y 123 and -62 maps to y 0.
                        if (dev2 > 60)
                        { dev2 = 61; }

                        if (dev2 < -60)
                        { dev2 = -62; }

                        // While on the ground (Ground.Value == 1), maxDev keeps the largest
                        // distDev seen.
                        if (MainForm.Ground.Value == 1)
                        {
                            if (distDev > maxDev)
                            {
                                maxDev = distDev;
                            }
                        }

                        // New pens are created on every call; only their colors tell the four
                        // traces apart.
                        devPen = new Pen(Color.Red, 2f);
                        aileronPen = new Pen(Color.Orange, 2f);
                        elevatorPen = new Pen(Color.DodgerBlue, 2f);
                        rudderPen = new Pen(Color.Pink, 2f);
                        // Each trace joins the point stored by the previous call to the new one.
                        // Baselines are elevator y 42, rudder y 62 and aileron y 82.
                        pDev1 = pDev2;
                        pDev2 = new Point(FormRecord.distNM, dev2 + 62);
                        if (takeoffchart | landingchart)
                        {
                            pAileron1 = pAileron2;
                            // Recorded values are divided by the pixel scale. Example: AILERON 50
                            // / -1.25 gives -40, plus 82 gives y 42. Elevator is also negated, so
                            // positive values plot upward.
                            pAileron2 = new Point(FormRecord.distNM, Convert.ToInt32((AILERON[counterTakeoffChart] / -1.25d)) + 82);
                            pRudder1 = pRudder2;
                            pRudder2 = new Point(FormRecord.distNM, Convert.ToInt32(RUD[counterTakeoffChart] / 2.5d) + 62);
                            pElevator1 = pElevator2;
                            pElevator2 = new Point(FormRecord.distNM, Convert.ToInt32(ELEV[counterTakeoffChart] / 1.25d * -1) + 42);
                        }
                        else
                        {
                            pAileron1 = pAileron2;
                            // Live control values are first divided by 163.83. Example: aileron
                            // 8191.5 gives 50, / 1.25 gives 40, plus 82 gives y 122. Here the
                            // aileron divisor is +1.25, while in chart mode it is -1.25.
                            pAileron2 = new Point(FormRecord.distNM, Convert.ToInt32(MainForm.aileron.Value / 163.83d / 1.25d) + 82);
                            pRudder1 = pRudder2;
                            pRudder2 = new Point(FormRecord.distNM, Convert.ToInt32(MainForm.Rud.Value / 163.83d / 2.5d) + 62);
                            pElevator1 = pElevator2;
                            pElevator2 = new Point(FormRecord.distNM, Convert.ToInt32(MainForm.elevator.Value / 163.83d / 1.25d * -1) + 42);
                        }

                        // Drawing happens only right of x 40 and while not paused; otherwise the
                        // picture box keeps its previous image.
                        if (FormRecord.distNM != 0 & FormRecord.distNM > 40 & MainForm.PauseR.Value == 0)
                        {
                            string log = DateTime.Now.ToString("HH:mm:ss");
                            pbPathRight.Visible = false;
                            pbRunway.Visible = false;
                            // Default left edge of the runway on the chart, moved to 620 when
                            // findnav is set. The take-off chart replaces it with a computed
                            // position.
                            int runwayPosition = 660;
                            if (findnav)
                                runwayPosition = 620;
                            Pen RwPen;
                            Point RwP1, RwP2;
                            if (takeoffchart)
                            {
                                // Runs once per take-off chart, because startpointrw is set at the
                                // end. The first recorded sample is used as the origin at x 40.
                                if (!startpointrw)
                                {
                                    double stdev = 0d;

                                    distStartLat = LAT[counterTakeoffChart];
                                    distStartLon = LON[counterTakeoffChart];
                                    // If the start is farther from the end than the runway is
                                    // long, the runway is drawn that far to the right. Example:
                                    // 1.5 nm to the end, 1.2 nm runway, rotglide 1 gives 0.3 nm,
                                    // so the runway is placed at 40 + 30 = 70.
                                    stdev = Distance(distStartLat, distStartLon, endLat, endLon);
                                    stdev -= lengthRw;
                                    if (stdev > 0d)
                                    {
                                        placeRunway = 40 + Convert.ToInt32((stdev * 100d * rotglide));
                                        if (onrunwaytakeoff)
                                        {
                                            startPointTakeOff = 40;
                                        }
                                        else
                                        {
                                            startPointTakeOff = 40;
                                        }

                                        stdev = Distance(distStartLat, distStartLon, latStart, lonStart);
                                        startPointRolling = Convert.ToInt32((stdev * 100d * rotglide));
                                        File.AppendAllText("temp\\Log.txt", log + " Start Rolling point 1: " + startPointRolling + Environment.NewLine);
                                    }
                                    else
                                    {
                                        // Starting on the runway: the runway is drawn at x 40. The
                                        // take-off point is placed by its distance from the start
                                        // sample (lattrs/lontrs). The rolling point comes from
                                        // latStart/lonStart on the same pixel scale.
                                        stdev = Distance(distStartLat, distStartLon, lattrs, lontrs);
                                        startPointTakeOff = 40 + Convert.ToInt32((stdev * 100d) * rotglide);
                                        stdev = Distance(distStartLat, distStartLon, latStart, lonStart);
                                        startPointRolling = Convert.ToInt32((stdev * 100d) * rotglide);
                                        File.AppendAllText("temp\\Log.txt", log + " Start Rolling point 2: " + startPointTakeOff + "  " + startPointRolling + Environment.NewLine);

                                        placeRunway = 40;
                                    }

                                    log = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", log + " Frame            : " + counterFlightChart + Environment.NewLine);
                                    File.AppendAllText("temp\\Log.txt", log + " Startpoint Runway: " + startPointTakeOff + Environment.NewLine);
                                    File.AppendAllText("temp\\Log.txt", log + " Runway Placed  at: " + placeRunway + Environment.NewLine);
                                    startpointrw = true;
                                }
                                runwayPosition = placeRunway;

                            }
                            //draw runway
                            gfxPath.DrawImage(runwayReset, new Point(runwayPosition, 22 + placeRw));

                            // Paved runways get the gray full-length strip first, at x 40 in the
                            // take-off chart, then the textured runway over it, then the end image
                            // at runwayPosition + rwEnd. This order keeps the texture and end
                            // visible on top.
                            if (surfaceRw == "Concrete" | surfaceRw == "Asphalt" | surfaceRw == "Bituminous" | surfaceRw == "Macadam" | surfaceRw == "Tarmac")
                            {
                                if (takeoffchart)
                                {
                                    gfxPath.DrawImage(startRw, new Point(40, 22 + placeRw));
                                }
                                gfxPath.DrawImage(runwayReset, new Point(runwayPosition, 22 + placeRw));
                                gfxPath.DrawImage(runwayEndReset, new Point(runwayPosition + rwEnd, 22 + placeRw));
                            }

                            // Show ground path
                            gfxPath.DrawImage(horizontalPath, new Point(0, 0));
                            // The previous picture has just been copied over the runway, which is
                            // what makes the trail persist. The deviation segment is drawn last,
                            // so it lies above the control traces.
                            rudderPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                            gfxPath.DrawLine(rudderPen, pRudder1, pRudder2);
                            aileronPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                            gfxPath.DrawLine(aileronPen, pAileron1, pAileron2);
                            elevatorPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                            gfxPath.DrawLine(elevatorPen, pElevator1, pElevator2);
                            devPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                            gfxPath.DrawLine(devPen, pDev1, pDev2);
                            // In the landing chart the icon gets no heading rotation. Otherwise
                            // the heading is converted from radians (57.2957795 degrees per
                            // radian) and made relative to the runway bearing.
                            if (landingchart)
                            {
                                rotat = 0.0;
                            }
                            else
                            {
                                rotat = MainForm.Heading.Value * 57.2957795d - DegreeBearing(latRw, lonRw, endLat, endLon);
                            }

                            // The +90 turns the icon image to match the chart, where the runway
                            // runs left to right.
                            pbPlaneBlue.Image = RotateImage(rotatePlane, Convert.ToInt32(rotat + 90d));

                            // RwPen is the thin green pen for marker lines. The scale-bar branches
                            // swap in a 4 px pen and then restore this one.
                            RwPen = new Pen(Color.LawnGreen, 1f);
                            RwP1 = new Point(0, 0);
                            RwP2 = new Point(0, 0);

                            // Only windFont is disposed by the using block; labelFont is created
                            // inside it.
                            using (var windFont = new Font("Calibri", 9f, FontStyle.Bold))
                            {
                                var labelFont = new Font("Calibri", 9f);
                                // Wind direction is scaled from a 0..65536 range to degrees, then
                                // made relative to the current course (radians converted to
                                // degrees), with the same +90 chart offset as the plane icon.
                                int directionWind = Convert.ToInt32(MainForm.Winddirection.Value * 360 / 65536 - Convert.ToInt32(Math.Round(MainForm.Course.Value * 57.2957795d))) + 90;
                                int nrWind = 4;
                                int nrY = 90;
                                // In the take-off chart, wind text moves left and down to y 107.
                                // It moves further left for speeds above 9, which take two digits.
                                if (takeoffchart)
                                {
                                    nrWind = -10;
                                    nrY = 107;
                                    if (wind > 9)
                                    {
                                        nrWind = -18;
                                    }
                                }

                                // The landing chart uses recorded wind direction, course and speed
                                // for this frame, and the recorded speed overwrites the live wind
                                // value.
                                if (landingchart)
                                {
                                    directionWind = WINDDIRcsv[counterTakeoffChart] - CRS[counterTakeoffChart] + 90;
                                    wind = WIND[counterTakeoffChart];
                                }

                                // A short green tick with a wind arrow every 80 px above elevPath
                                // 540, skipped during missed approach or touch-and-go. It fires
                                // only when distNM lands exactly on a multiple of 80.
                                if (elevPath > 540d & FormRecord.distNM % 80 == 0 & !missedApproach & !touchAndGo)
                                {
                                    RwP1 = new Point(FormRecord.distNM, 90);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                }

                                // alt50 marker, guarded by feet500: a full-height line with a wind
                                // arrow, the feet deviation at the top and, outside the take-off
                                // chart, a snapshot of the plane icon. It also stamps the north
                                // image and the scale bar.
                                if (alt50 & !feet500)
                                {
                                    feet500 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);

                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    if (!takeoffchart)
                                    {
                                        gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                    }

                                    // The north image is turned by the negative runway bearing
                                    // plus 90, so it matches the runway drawn horizontally.
                                    backImage = RotateImage(backImage, 0 - Convert.ToInt32(DegreeBearing(latRw, lonRw, endLat, endLon)) + 90);
                                    gfxPath.DrawImage(backImage, new Point(1145, 23));
                                    if (!takeoffchart)
                                    {
                                        // When the runway is wider than 232 ft and its pixel
                                        // length reaches x 890, where the labels start, the labels
                                        // and scale bar switch to magenta because they lie over
                                        // the runway.
                                        if (runWayWidth > 232d & lengthRW > 890 - runwayPosition)
                                        {
                                            gfxPath.DrawString("Surface: " + surfaceRw, labelFont, Brushes.Magenta, 980 + scaleRw + 1, 4f);
                                            gfxPath.DrawString("Scale 0.25 Nm.", labelFont, Brushes.Magenta, 890f, 4f);
                                            gfxPath.DrawString(lblRwlength.Text, labelFont, Brushes.Magenta, 890f, 107f);
                                        }
                                        else
                                        {
                                            gfxPath.DrawString("Surface: " + surfaceRw, labelFont, Brushes.Black, 980 + scaleRw + 1, 4f);
                                            gfxPath.DrawString("Scale 0.25 Nm.", labelFont, Brushes.Black, 890f, 4f);
                                            gfxPath.DrawString(lblRwlength.Text, labelFont, Brushes.Black, 890f, 107f);
                                        }

                                        RwP1 = new Point(980, 10);
                                        RwP2 = new Point(980 + scaleRw, 10);
                                        if (runWayWidth > 232d & lengthRW > 890 - runwayPosition)
                                        {
                                            RwPen = new Pen(Color.Magenta, 4f);
                                        }
                                        else
                                        {
                                            RwPen = new Pen(Color.Black, 4f);
                                        }
                                    }
                                    else
                                    {
                                        // The take-off chart layout places the labels and scale
                                        // bar 20 px lower at the top (y 24 and 30) and 20 px
                                        // higher at the bottom (y 87).
                                        gfxPath.DrawString("Surface: " + surfaceRw, labelFont, Brushes.Black, 980 + scaleRw + 5, 24f);
                                        gfxPath.DrawString("Scale 0.25 Nm.", labelFont, Brushes.Black, 890f, 24f);
                                        gfxPath.DrawString(lblRwlength.Text, labelFont, Brushes.Black, 890f, 87f);
                                        RwP1 = new Point(980, 30);
                                        RwP2 = new Point(980 + scaleRw, 30);
                                        RwPen = new Pen(Color.Black, 4f);
                                    }

                                    // The scale bar uses flat caps so its length is exactly
                                    // scaleRw pixels; afterwards the thin green marker pen is
                                    // restored for later markers.
                                    RwPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    RwPen = new Pen(Color.LawnGreen, 1f);
                                }

                                // The alt60, alt80, alt90 and alt95 markers place the wind text at
                                // a fixed +4 px and y 90 instead of the take-off offsets, and they
                                // always stamp the plane icon.
                                if (alt60 & !feet400)
                                {
                                    feet400 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + 4f, 90f);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                }

                                if (alt70 & !feet300)
                                {
                                    feet300 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    if (!takeoffchart)
                                    {
                                        gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                    }
                                }

                                // Same marker layout as above, guarded by feet200.
                                if (alt80 & !feet200)
                                {
                                    feet200 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + 4f, 90f);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                }

                                // Same marker layout, guarded by feet100.
                                if (alt90 & !feet100)
                                {
                                    feet100 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + 4f, 90f);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                }

                                // Same marker layout, guarded by feet50.
                                if (alt95 & !feet50)
                                {
                                    feet50 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + 4f, 90f);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                }

                                // & binds tighter than |, so there are three cases, each requiring
                                // !feetTD: tdown outside the landing chart, on ground in live mode
                                // only, or tdownl in the landing chart.
                                if (tdown & !feetTD & !landingchart | MainForm.Ground.Value == 1 & !feetTD & !takeoffchart & !landingchart | tdownl & landingchart & !feetTD)
                                {
                                    // In the take-off chart this marker also records the take-off
                                    // deviation text. It raises deviationTOMax, which is kept in
                                    // meters and shown in feet, only when distDev is larger.
                                    if (takeoffchart)
                                    {
                                        File.AppendAllText("temp\\Log.txt", log + " Takeoff deviation: " + dev3 + "ft  dnm: " + distnm + "  cfc: " + counterFlightChart + Environment.NewLine);
                                        // Get take off (local) deviation display for report
                                        takeOffDev = dev3;

                                        if (distDev > deviationTOMax)
                                        {
                                            deviationTOMax = distDev;
                                            lblDevTakeOff.Text = Math.Round(deviationTOMax * 3.2808399d) + " ft. off";
                                        }
                                    }

                                    feetTD = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);

                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                    if (!takeoffchart)
                                    {
                                        gfxPath.DrawImage(pbPlaneBlue.Image, new Point(FormRecord.distNM - 13, dev2 + 62 - 13));
                                    }

                                    // TDdev keeps the feet text of the deviation at the moment
                                    // this marker was drawn.
                                    TDdev = dev3;
                                }

                                // The rolling-start marker uses values stored elsewhere: counterSr
                                // as its x position, plus the wind and deviation saved with it.
                                // feetSR is not rearmed by the runway setup.
                                if (rollingSet & !feetSR)
                                {
                                    int distSR = counterSr;
                                    feetSR = true;
                                    RwP1 = new Point(distSR, 3);
                                    RwP2 = new Point(distSR, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, winddirSr), new Point(distSR + 4, 107));
                                    gfxPath.DrawString(windSr + "", windFont, Brushes.LimeGreen, distSR + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(devSr, labelFont, Brushes.Black, distSR + 13f, 3f);
                                }

                                // The alt600 marker has no chart-mode check. It also stamps the
                                // north image and the scale bar using the lower take-off style
                                // layout in black.
                                if (alt600 & !feet600)
                                {
                                    feet600 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);

                                    backImage = RotateImage(backImage, 0 - Convert.ToInt32(DegreeBearing(latRw, lonRw, endLat, endLon)) + 90);
                                    gfxPath.DrawImage(backImage, new Point(1145, 23));

                                    gfxPath.DrawString("Surface: " + surfaceRw, labelFont, Brushes.Black, 980 + scaleRw + 1, 24f);
                                    gfxPath.DrawString("Scale 0.25 Nm.", labelFont, Brushes.Black, 890f, 24f);
                                    gfxPath.DrawString(lblRwlength.Text, labelFont, Brushes.Black, 890f, 87f);
                                    RwP1 = new Point(980, 30);
                                    RwP2 = new Point(980 + scaleRw, 30);
                                    RwPen = new Pen(Color.Black, 4f);
                                    RwPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                }

                                // Only the take-off chart gets the alt900 marker.
                                if (alt900 & !feet900 & takeoffchart)
                                {
                                    feet900 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                }

                                // The 1200, 1500 and 1800 markers draw the line, wind and
                                // deviation label without the plane icon or scale bar.
                                if (alt1200 & !feet1200)
                                {
                                    feet1200 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                }

                                if (alt1500 & !feet1500)
                                {
                                    feet1500 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                }

                                if (alt1800 & !feet1800)
                                {
                                    feet1800 = true;
                                    RwP1 = new Point(FormRecord.distNM, 3);
                                    RwP2 = new Point(FormRecord.distNM, 120);
                                    gfxPath.DrawImage(RotateImage(imgArrow, directionWind), new Point(FormRecord.distNM + 4, 107));
                                    gfxPath.DrawString(wind + "", windFont, Brushes.LimeGreen, FormRecord.distNM + nrWind, nrY);
                                    gfxPath.DrawLine(RwPen, RwP1, RwP2);
                                    gfxPath.DrawString(dev3, labelFont, Brushes.Black, FormRecord.distNM + 3f, 3f);
                                }
                            }

                            // Publishes the new picture; the next call copies it as
                            // horizontalPath.
                            pbHorizontalPath.Image = imagePath;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Errors from every step of the method end up here with a timestamp in the log
                // file.
                string log = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", log + " Landing Horizontal chart Error: " + ex + Environment.NewLine);

            }

        }
    }
}
