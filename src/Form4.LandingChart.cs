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
        /// Redraws the landing profile from the recorded frames onto a 1250x165 bitmap and fills
        /// the 500/300/100/50 ft, idle and touchdown labels as it goes. The per-point arrays (LAT,
        /// LON, ALT, IAS, GSP, VSP, THRUST and the rest) must hold at least counterFlightChart + 1
        /// entries, because index 1 is read even when that count is lower.
        /// </summary>
        public void landingChart()
        {
            groupBox10.Text = "Landing Chart Vertical Path";
            groupBox11.Text = "Landing Chart Horizontal Path";
            PBchart.Image = imgChartPB;
            pbHorizontalPath.Image = horizontalpathReset;
            landingattempt++;
            string text = DateTime.Now.ToString("HH:mm:ss");
            string text2 = "";
            landingchart = true;
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            int num5 = 0;
            int num6 = 0;
            int num7 = 0;
            int num8 = 0;
            int num9 = 0;
            int num10 = 0;
            int num11 = 0;
            int num12 = 0;
            int num13 = 12;
            int num14 = 35;
            int num15 = 0;
            int num16 = 112;
            int num17 = 12;
            int num18 = 72;
            int num19 = 162;
            int num20 = 162;
            int num21 = 52;
            int num22 = 0;
            bool flag = false;
            double num23 = 0.0;
            double num24 = 0.0;
            double num25 = 0.0;
            double num26 = 0.0;
            int num27 = 0;
            Pen pen = new Pen(Color.Green, 2f);
            Pen pen2 = new Pen(Color.Black, 1f);
            Pen pen3 = new Pen(Color.Magenta, 2f);
            Pen pen4 = new Pen(Color.Orange, 2f);
            Pen pen5 = new Pen(Color.DodgerBlue, 2f);
            Pen pen6 = new Pen(Color.Red, 2f);
            Pen pen7 = new Pen(Color.HotPink, 2f);
            Pen pen8 = new Pen(Color.SaddleBrown, 1f);
            alt2 = new Point(num14, num16);
            vsp2 = new Point(num14, num17);
            pit2 = new Point(num14, num18);
            ias2 = new Point(num14, num19);
            gsp2 = new Point(num14, num19);
            thrust2 = new Point(num14, num21);
            terrain2 = new Point(placeRunway + lengthRW, num16);
            terrain22 = new Point(placeRunway + lengthRW, num16 + 15);
            imgChart = PBchart.Image;
            imgGreen = PBgreen.Image;
            Image image = new Bitmap(1250, 165);
            Graphics graphics = Graphics.FromImage(image);
            graphics.DrawImage(imgChart, new Point(0, 0));
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            graphics.InterpolationMode = InterpolationMode.High;
            double num28 = 0.0;
            double num29 = 0.0;
            bool flag2 = false;
            int num30 = 1;
            int num31 = 1;
            num30 = counterFlightChart;
            File.AppendAllText("temp\\Log.txt", text + " Frame start landing chart   : " + num30 + Environment.NewLine);
            // Walks back from the last frame and stops at the latest frame that is still more than
            // 3.3 from the threshold; that frame becomes the start of the plot. Index 0 is never
            // reached, and when counterFlightChart is 1 or less the loop body never runs.
            while (num30 != 1)
            {
                num15 = num30;
                num25 = Distance(LAT[num15], LON[num15], lattrs, lontrs);
                if (num25 > 3.3)
                {
                    num14 = 30;
                    flag2 = true;
                    num22 = GSP[num15];
                    distnavpoint = Distance(LAT[num15], LON[num15], lattrs, lontrs);
                    // Sets the horizontal scale so that the start frame lands near x = 660, the
                    // threshold column. For example, at 5.0 from the threshold rotglide = 10 / 5 *
                    // 0.6667 = 1.333, so 5.0 * 100 * 1.333 gives about 667 px. A zero distance
                    // here would divide by zero.
                    rotglide = 10.0 / distnavpoint * 0.66666667;
                    File.AppendAllText("temp\\Log.txt", text + " RG 1: " + rotglide + Environment.NewLine);
                    File.AppendAllText("temp\\Log.txt", text + " Landing chart Distance Descent: " + distnavpoint + "  Landing Degrees: " + Math.Round(10.0 / distnavpoint, 2) + "  GSP: " + num22 + Environment.NewLine);
                    navlat1 = lattrs;
                    navlon1 = lontrs;
                    distnavlat = LAT[num15];
                    distnavlon = LON[num15];
                    // Altitude is plotted at 10 ft per pixel above elevLand and downward from y =
                    // 112. VSP is plotted at 50 ft/min per pixel, and thrust at 5 units per pixel.
                    alt2 = new Point(num14, num16 - (ALT[num15] - elevLand) / 10);
                    vsp2 = new Point(num14, num17 - VSP[num15] / 50);
                    pit2 = new Point(num14, num18 - Convert.ToInt16(PITCHcsv[num15]));
                    ias2 = new Point(num14, num19 - IAS[num15]);
                    gsp2 = new Point(num14, num19 - GSP[num15]);
                    thrust2 = new Point(num14, num21 - Convert.ToInt16(THRUST[num15] / 5));
                    num22 = GSP[num15];
                    galt = GALTcsv[num15];
                    num = ALT[num15];
                    terrain2 = new Point(num14, num16 - Convert.ToInt32((num - galt - elevLand) / 10.0));
                    terrain22 = new Point(num14, num16 + 15);
                    num31 = num15;
                    // The start points are anchored at x = 30, and later guards compare against
                    // 35, so the first drawn segment always joins from the left margin.
                    num14 = 35;
                    break;
                }
                num30--;
            }
            // This fallback runs when no frame is more than 3.3 out. Frame 1 becomes the anchor
            // instead, and it repeats the same setup as the loop above.
            if (!flag2)
            {
                num15 = 1;
                num14 = 30;
                flag2 = true;
                num22 = GSP[num15];
                distnavpoint = Distance(LAT[num15], LON[num15], lattrs, lontrs);
                rotglide = 10.0 / distnavpoint * 0.66666667;
                File.AppendAllText("temp\\Log.txt", text + " RG 2: " + rotglide + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", text + " Landing chart Distance Descent: " + distnavpoint + "  Landing Degrees: " + Math.Round(10.0 / distnavpoint, 2) + "  GSP: " + num22 + Environment.NewLine);
                navlat1 = lattrs;
                navlon1 = lontrs;
                distnavlat = LAT[num15];
                distnavlon = LON[num15];
                alt2 = new Point(num14, num16 - (ALT[num15] - elevLand) / 10);
                vsp2 = new Point(num14, num17 - VSP[num15] / 50);
                pit2 = new Point(num14, num18 - Convert.ToInt16(PITCHcsv[num15]));
                ias2 = new Point(num14, num19 - IAS[num15]);
                gsp2 = new Point(num14, num19 - GSP[num15]);
                thrust2 = new Point(num14, num21 - Convert.ToInt16(THRUST[num15] / 5));
                galt = GALTcsv[num15];
                num = ALT[num15];
                terrain2 = new Point(num14, num16 - Convert.ToInt32((num - galt - elevLand) / 10.0));
                terrain22 = new Point(num14, num16 + 15);
                num31 = num15;
                num14 = 35;
            }
            // The speed baselines are moved down by 20 or 40 px as ground speed rises, so that
            // faster approaches still fit in the 165 px height. The matching scale image is drawn
            // at x = 1215. num19 and num20 have to change together, because IAS is drawn from
            // num19 and GSP from num20.
            if (num22 >= 140)
            {
                num19 += 40;
                num20 += 40;
                ias2 = new Point(num14, num19 - IAS[num15]);
                gsp2 = new Point(num14, num19 - GSP[num15]);
                graphics.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
            }
            else if (num22 >= 100)
            {
                num19 += 20;
                num20 += 20;
                ias2 = new Point(num14, num19 - IAS[num15]);
                gsp2 = new Point(num14, num19 - GSP[num15]);
                graphics.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
            }
            else
            {
                ias2 = new Point(num14, num19 - IAS[num15]);
                gsp2 = new Point(num14, num19 - GSP[num15]);
                graphics.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
            }
            imgChart = PBchart.Image;
            imgGreen = PBgreen.Image;
            imgLb = PBlb.Image;
            imgDotLong = PBdotlong.Image;
            PBSpeedMedium.Visible = false;
            pbChartTakeOffLeft.Visible = false;
            pbChartTakeOffRight.Visible = false;
            toolTip3.Active = true;
            toolTip2.Active = false;
            graphics.DrawImage(pbFeet.Image, new Point(0, 0));
            graphics.DrawImage(imgLb, new Point(660, 100 + num13));
            // Steps forward from the start frame to the last one. counterTakeoffChart is left
            // equal to the frame being drawn, so horizontalpath() follows this position.
            while (num31 <= counterFlightChart)
            {
                num15 = (counterTakeoffChart = num31);
                num25 = Distance(LAT[num15], LON[num15], lattrs, lontrs);
                if (num25 < 1.0)
                {
                    text2 = string.Format("{0:0.00}", Math.Round(num25, 2));
                    // For distances under 1.0, the leading "0" of "0.xx" is dropped so the label
                    // reads ".xx".
                    text2 = text2.Remove(0, 1);
                }
                else
                {
                    text2 = string.Format("{0:0.00}", Math.Round(num25, 2));
                }
                // distnav2 ends up as the distance from the start frame to the current frame.
                // Positive values map to x pixels through rotglide.
                distnav2 = distnavpoint - Distance(distnavlat, distnavlon, LAT[num15], LON[num15]);
                double num32 = (distnav2 = distnavpoint - distnav2);
                if (distnav2 > 0.0)
                {
                    num26 = Math.Round(distnav2 * 100.0 * rotglide);
                    distnm = Convert.ToInt32(num26);
                    distnm0 = distnm;
                }
                // Past the reference point the distance comes out negative. In that case it is
                // flipped and offset from x = 660 by treshold, but only while diststart is set.
                // Otherwise distnm keeps its previous value.
                if (distnav2 < 0.0 && diststart)
                {
                    num26 = Math.Round(distnav2 * 100.0 * rotglide);
                    distnm = Convert.ToInt32(num26);
                    distnm *= -1;
                    distnm = distnm + 660 - treshold;
                }
                num28 = ALT[num15];
                num28 -= (double)elevLand;
                FormRecord.distNM = distnm;
                horizontalpath();
                // Nothing is drawn for points still in the left margin (x of 35 or less), but
                // distnmMem is still updated below.
                if (distnm > 35)
                {
                    using (Font font = new Font("Calibri", 9f))
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        graphics.InterpolationMode = InterpolationMode.High;
                        // The first drawn point also prints the distance label and the runway
                        // name, once per call.
                        if (distnm > 35 && !flag)
                        {
                            flag = true;
                            graphics.DrawString(text2, font, Brushes.Black, distnm, 137f);
                            graphics.DrawString("      RW: " + runwayname + "  ", font, Brushes.Black, 100f, 0f);
                        }
                        int num33 = SUR[num15];
                        if (num33 == 2)
                        {
                            pen8.Color = Color.LightBlue;
                            pen8.Width = 1f;
                        }
                        else
                        {
                            // This replaces pen8 with a new pen instead of recolouring it, so the
                            // previous Pen is left undisposed.
                            pen8 = new Pen(Color.Tan, 1f);
                        }
                        // Terrain is drawn only left of the threshold column (x below 660). The
                        // guard value 127 keeps the fill and the outline from being drawn when the
                        // computed height falls at or below the strip's bottom area.
                        if (distnm < 660)
                        {
                            num12 = num16 + 15;
                            terrain11 = terrain22;
                            terrain22 = new Point(distnm, num12);
                            galt = GALTcsv[num15];
                            num = ALT[num15];
                            if (num16 - Convert.ToInt32(Math.Round((num28 - galt) / 10.0)) + 1 < 127)
                            {
                                graphics.DrawLine(pen8, terrain11, terrain22);
                                int num34 = 0;
                                // Fills vertical terrain lines across every pixel column skipped
                                // since the previous frame, so gaps do not show when distnm jumps
                                // by more than 1.
                                num34 = distnm - distnmMem;
                                for (; num34 > 0; num34--)
                                {
                                    Point point = new Point(distnmMem + num34, num16 + 15);
                                    Point point2 = new Point(distnmMem + num34, num16 - Convert.ToInt32((num - galt - elevLand) / 10.0));
                                    graphics.DrawLine(pen8, point, point2);
                                }
                            }
                            // Surface code selects the colour and width of the terrain outline.
                            // Codes that are not listed fall back to brown.
                            if (num33 == 2)
                            {
                                pen8.Color = Color.LightBlue;
                                pen8.Width = 1f;
                            }
                            else if (num33 == 1 || num33 == 3 || num33 == 5 || num33 == 6)
                            {
                                pen8.Color = Color.DarkGreen;
                                pen8.Width = 2f;
                            }
                            else if (num33 == 0 || num33 == 4 || num33 == 17 || num33 == 23)
                            {
                                pen8.Color = Color.Black;
                                pen8.Width = 2f;
                            }
                            else if (num33 == 10)
                            {
                                pen8.Color = Color.Gray;
                                pen8.Width = 5f;
                            }
                            else if (num33 == 21)
                            {
                                pen8.Color = Color.Beige;
                                pen8.Width = 2f;
                            }
                            else
                            {
                                pen8.Width = 2f;
                                pen8.Color = Color.SaddleBrown;
                            }
                            num12 = num16 - Convert.ToInt32((num - galt - elevLand) / 10.0) + 1;
                            terrain1 = terrain2;
                            terrain2 = new Point(distnm, num12);
                            if (num16 - Convert.ToInt32(Math.Round((num28 - galt) / 10.0)) + 1 < 127)
                            {
                                graphics.DrawLine(pen8, terrain1, terrain2);
                            }
                        }
                        num9 = num17 - VSP[num15] / 50;
                        vsp1 = vsp2;
                        vsp2 = new Point(distnm, num9);
                        graphics.DrawLine(pen, vsp1, vsp2);
                        num10 = num18 - Convert.ToInt16(PITCHcsv[num15]);
                        pit1 = pit2;
                        pit2 = new Point(distnm, num10);
                        graphics.DrawLine(pen3, pit1, pit2);
                        num3 = num19 - Convert.ToInt16(IAS[num15]);
                        ias1 = ias2;
                        ias2 = new Point(distnm, num3);
                        graphics.DrawLine(pen5, ias1, ias2);
                        num4 = num20 - Convert.ToInt16(GSP[num15]);
                        gsp1 = gsp2;
                        gsp2 = new Point(distnm, num4);
                        graphics.DrawLine(pen4, gsp1, gsp2);
                        num5 = num21 - Convert.ToInt16(THRUST[num15] / 5);
                        thrust1 = thrust2;
                        thrust2 = new Point(distnm, num5);
                        // Negative thrust (reverse) is drawn in pink.
                        if (Convert.ToInt16(THRUST[num15]) < 0)
                        {
                            pen2 = new Pen(Color.Pink, 2f);
                        }
                        else
                        {
                            pen2 = new Pen(Color.Black, 1f);
                        }
                        graphics.DrawLine(pen2, thrust1, thrust2);
                        num2 = num16 - Convert.ToInt16((ALT[num15] - elevLand) / 10);
                        alt1 = alt2;
                        alt2 = new Point(distnm, num2);
                        // The altitude line turns green once the brakes are set on the ground, and
                        // stays red otherwise.
                        if (BRAKES[num15] && GROUND[num15] == 1)
                        {
                            pen6.Width = 2f;
                            pen6.Color = Color.Green;
                        }
                        else
                        {
                            pen6.Width = 2f;
                            pen6.Color = Color.Red;
                        }
                        graphics.DrawLine(pen6, alt1, alt2);
                        // Marks the first frame where thrust is at or below zero. idleSet is reset
                        // if thrust comes back, so a later idle point overwrites the earlier one.
                        // The pitch, heading and course labels here show the values recorded at
                        // idle.
                        if (Convert.ToInt16(THRUST[num15]) <= 0 && !idleSet)
                        {
                            idleSet = true;
                            speedidleSet = true;
                            graphics.DrawImage(imgDotLong, new Point(distnm, num4 - 5));
                            speedidle = IAS[num15];
                            pitchidle = PITCHcsv[num15];
                            winddiridle = WINDDIRcsv[num15];
                            windidle = WIND[num15];
                            hdgidle = HDG[num15];
                            crsidle = CRS[num15];
                            latidle = LAT[num15];
                            lonidle = LON[num15];
                            lbl_Idle.Text = speedidle + " Knt.       " + num28 + " Ft";
                            lblidlepitch.Text = string.Format("{0:0.0}", pitchidle) + "°";
                            lblwindidle.Text = string.Format("{0:000}", winddiridle) + "°  " + windidle + " Knt.";
                            lblHdgidle.Text = string.Format("{0:000}", hdgidle) + "°";
                            lblCrsidle.Text = string.Format("{0:000}", crsidle) + "°";
                        }
                        if (idleSet && Convert.ToInt16(THRUST[num15]) > 0)
                        {
                            idleSet = false;
                            speedidleSet = false;
                        }
                        // The autopilot and autothrottle "V" markers use on/off flag pairs, so
                        // each change of state is marked only once. Magenta means engaged and
                        // green means disengaged. The flags are fields and are not reset here.
                        if (ApOn && !apcharton && MainForm.Ground.Value == 0)
                        {
                            graphics.DrawString("V", font, Brushes.Magenta, distnm - 7, num2 - 9);
                            apchartoff = false;
                            apcharton = true;
                        }
                        if (!ApOn && !apchartoff)
                        {
                            graphics.DrawString("V", font, Brushes.Green, distnm - 7, num2 - 9);
                            apcharton = false;
                            apchartoff = true;
                        }
                        if (AtOn && !atcharton)
                        {
                            graphics.DrawString("V", font, Brushes.Magenta, distnm - 7, num3 - 9);
                            atchartoff = false;
                            atcharton = true;
                        }
                        if (!AtOn && !atchartoff)
                        {
                            graphics.DrawString("V", font, Brushes.Green, distnm - 7, num3 - 9);
                            atcharton = false;
                            atchartoff = true;
                        }
                        // Each altitude gate fires at the first frame at or below its height. The
                        // alt50/alt60/alt70/alt80/alt90/alt95 flags are fields and are not cleared
                        // in this method, so a second chart draws no gates unless they are reset
                        // elsewhere. The lat/lon saved at each gate feed the distance labels after
                        // the loop.
                        if (num28 <= 500.0 && !alt50)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            speed500 = IAS[num15];
                            vs500 = VSP[num15];
                            pitch = PITCHcsv[num15];
                            winddir500 = WINDDIRcsv[num15];
                            wind500 = WIND[num15];
                            hdg500 = HDG[num15];
                            crs500 = CRS[num15];
                            lat500 = LAT[num15];
                            lon500 = LON[num15];
                            lblAlt500.Text = speed500 + " Knt.      Vs :   " + vs500 + " Ft/m";
                            lbl500pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind500.Text = string.Format("{0:000}", winddir500) + "°  " + wind500 + " Knt.";
                            lblHdg500.Text = string.Format("{0:000}", hdg500) + "°";
                            lblCrs500.Text = string.Format("{0:000}", crs500) + "°";
                            graphics.DrawString("500", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt50 = true;
                        }
                        if (num28 <= 400.0 && !alt60)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            graphics.DrawString("400", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt60 = true;
                        }
                        if (num28 <= 300.0 && !alt70)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            speed300 = IAS[num15];
                            vs300 = VSP[num15];
                            pitch = PITCHcsv[num15];
                            winddir300 = WINDDIRcsv[num15];
                            wind300 = WIND[num15];
                            hdg300 = HDG[num15];
                            crs300 = CRS[num15];
                            lat300 = LAT[num15];
                            lon300 = LON[num15];
                            lblAlt300.Text = speed300 + " Knt.      Vs :   " + vs300 + " Ft/m";
                            lbl300pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind300.Text = string.Format("{0:000}", winddir300) + "°  " + wind300 + " Knt.";
                            lblHdg300.Text = string.Format("{0:000}", hdg300) + "°";
                            lblCrs300.Text = string.Format("{0:000}", crs300) + "°";
                            graphics.DrawString("300", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt70 = true;
                        }
                        if (num28 <= 200.0 && !alt80)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            graphics.DrawString("200", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt80 = true;
                        }
                        if (num28 <= 100.0 && !alt90)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            speed100 = IAS[num15];
                            vs100 = VSP[num15];
                            pitch = PITCHcsv[num15];
                            winddir100 = WINDDIRcsv[num15];
                            wind100 = WIND[num15];
                            hdg100 = HDG[num15];
                            crs100 = CRS[num15];
                            lat100 = LAT[num15];
                            lon100 = LON[num15];
                            lblAlt100.Text = speed100 + " Knt.      Vs :   " + vs100 + " Ft/m";
                            lbl100pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            // When the 100 ft gate fires, the threshold dot and the "0" label are
                            // drawn at x = 660.
                            lblwind100.Text = string.Format("{0:000}", WINDDIRcsv[num15]) + "°  " + wind100 + " Knt.";
                            lblHdg100.Text = string.Format("{0:000}", hdg100) + "°";
                            lblCrs100.Text = string.Format("{0:000}", crs100) + "°";
                            graphics.DrawString("100", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt90 = true;
                            graphics.DrawImage(PBdotgreen.Image, new Point(660, 98 + num13));
                            graphics.DrawString("0", font, Brushes.Black, 657f, 127f);
                        }
                        if (num28 <= 50.0 && !alt95)
                        {
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            speed50 = IAS[num15];
                            vs50 = VSP[num15];
                            pitch = PITCHcsv[num15];
                            winddir50 = WINDDIRcsv[num15];
                            wind50 = WIND[num15];
                            hdg50 = HDG[num15];
                            crs50 = CRS[num15];
                            lat50 = LAT[num15];
                            lon50 = LON[num15];
                            lblAlt50.Text = speed50 + " Knt.      Vs :   " + vs50 + " Ft/m";
                            lbl50pitch.Text = string.Format("{0:0.0}", pitch) + "°";
                            lblwind50.Text = string.Format("{0:000}", winddir50) + "°  " + wind50 + " Knt.";
                            lblHdg50.Text = string.Format("{0:000}", hdg50) + "°";
                            lblCrs50.Text = string.Format("{0:000}", crs50) + "°";
                            graphics.DrawString("50", font, Brushes.Black, distnm - 9, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            alt95 = true;
                            // At 50 ft, the wind, heading and course images are rotated and
                            // stacked on a 151x151 dial. The Graphics object and the pen are not
                            // disposed.
                            Pen pen9 = new Pen(Color.LightGray, 4f);
                            Image image2 = new Bitmap(151, 151);
                            Graphics graphics2 = Graphics.FromImage(image2);
                            img = RotateImage(PB1.Image, winddir50);
                            img2 = RotateImage(PB2.Image, hdg50);
                            img3 = RotateImage(PB3.Image, crs50);
                            graphics2.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                            graphics2.InterpolationMode = InterpolationMode.High;
                            graphics2.DrawImage(img, new Point(0, 0));
                            graphics2.DrawImage(img2, new Point(0, 0));
                            graphics2.DrawImage(img3, new Point(0, 0));
                            graphics2.DrawEllipse(pen9, 1f, 1f, 147f, 146f);
                            pb50.Image = image2;
                        }
                        // The touchdown frame comes from frameTouchdown. Its labels use pitchTd,
                        // heading, course, vstB, dev3 and bankTd, which are set outside this loop,
                        // rather than the values captured from this frame.
                        if (frameTouchdown == num15 && !tdownl)
                        {
                            maxDev = 0.0;
                            graphics.DrawImage(imgGreen, new Point(distnm, num13));
                            speedTD = IAS[num15];
                            speedTDg = GSP[num15];
                            pitch = PITCHcsv[num15];
                            winddirtd = WINDDIRcsv[num15];
                            windtd = WIND[num15];
                            hdgls = HDG[num15];
                            crsls = CRS[num15];
                            latTD = LAT[num15];
                            lonTD = LON[num15];
                            lblTouch.Text = speedTD + " Knt. " + Math.Round((double)speedTD * 1.852) + " Km.  IAS";
                            lbllandingpitch.Text = string.Format("{0:0.0}", pitchTd) + "°";
                            lblwindtd.Text = string.Format("{0:000}", winddirtd) + "°  " + windtd + " Knt.";
                            lblHdgls.Text = string.Format("{0:000}", heading) + "°";
                            lblCrsls.Text = string.Format("{0:000}", course) + "°";
                            lblVerticalTouch.Text = string.Format("{0:N0}", Convert.ToInt16(vstB)) + " Ft/m   " + dev3 + " Ft. off CenterLine";
                            lblGforceTDR.Text = (Math.Round(gforceMax, 2) * 100.0).ToString() ?? "";
                            lblBank.Text = bankTd + "°";
                            graphics.DrawString("TD", font, Brushes.Black, distnm - 14, 0f);
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 10, 147f);
                            graphics.DrawString(windtd + " Knt. at TD", font, Brushes.Black, 1100f, 0f);
                            tdownl = true;
                            lblPitch.Text = string.Format("{0:0.0}", pitchTd) + "°";
                            Bitmap image3 = new Bitmap(PBland.Image, new Size(50, 50));
                            graphics.DrawImage(image3, new Point(1100, 15));
                        }
                        // The last frame shows the ground-roll distance measured between
                        // latStart/lonStart and latEnd/lonEnd.
                        if (num31 == counterFlightChart)
                        {
                            roll = Distance(latEnd, lonEnd, latStart, lonStart);
                            text2 = string.Format("{0:0.000}", Math.Round(roll, 3));
                            graphics.DrawImage(PBdotgreen.Image, new Point(distnm, 98 + num13));
                            graphics.DrawString(text2, font, Brushes.Black, distnm - 3, 127f);
                        }
                    }
                }
                distnmMem = distnm;
                num31++;
            }
            // Each gate's distance to touchdown is measured from the saved coordinates. A gate
            // that never fired keeps whatever coordinates it held before.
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
            // The finished bitmap replaces the chart image. The Graphics object drawing on it is
            // not disposed.
            PBchart.Image = image;
        }
    }
}
