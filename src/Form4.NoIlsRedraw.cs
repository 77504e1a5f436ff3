/*
 * Redraws a finished approach as a landing chart after the live chart missed its runway or
 * touchdown point. It reads the recorded sample arrays (ALT, GALT, IAS, GSP, THRUST, PITCH, VSP,
 * wind, surface and the AP, AS, BRAKES and TDown flags) and picks a window that ends at touchDown.
 * It plots one line segment per sample on a new 1250 x 165 bitmap and saves it as
 * temp\landingattempt{n}.png before showing it in PBchart. One-shot flags such as alt95 or alt100
 * make each altitude gate, the touchdown and each other marker draw once per redraw. The method
 * then clears the approach statistics and sets touchDown to -5. The other handlers show the chart
 * window, restore this window on request, and watch the distance limits through FSUIPC.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using FSUIPC;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using static FsQC.MainForm;
using static FsQC.FlightChart;

namespace FsQC;
public partial class Form4 : Form
{
	/// <summary>
	/// Needs touchDown, tdInfo and counterFlightChart set by the recorder, with the sample arrays
	/// filled up to counterFlightChart. Nothing is returned: the results are the saved PNG,
	/// PBchart's image, the xy gate positions, visibil500/temp500, chartidle, and the field resets
	/// at the end. Those resets sit outside both try blocks, so they run even when drawing fails.
	/// </summary>
	public void NoIls()
	{
		// Caches the marker images: imgGreen marks a gate on the top row, imgLb the touchdown, and
		// imgDotLong the decision height and idle points.
		imgDotBlack = PBdotblack.Image;
		imgDotLong = PBdotlong.Image;
		imgLb = PBlb.Image;
		imgGreen = PBgreen.Image;
		string errorText = "";
		string logTime = DateTime.Now.ToString("HH:mm:ss");
		File.AppendAllText("temp\\Log.txt", logTime + " Reprocessing Landing Chart because: Not found RW in time or to soon under 1000 ft. (AGL) or landed on wrong Airport " + Environment.NewLine);
		// Clears the one-shot marker flags so that this redraw can place each marker again.
		idlechartset = false;
		speedchart25 = false;
		dheightchartset = false;
		atcharton = false;
		atchartoff = false;
		apcharton = false;
		apchartoff = false;
		int refElevation = 0;
		// The altitude reference is touchDownElev when alt100 was already set on entry. Otherwise
		// it is the recorded altitude at sample tdInfo. Every altitude row below is measured from
		// this value.
		refElevation = touchDownElev;
		if (!alt100)
		{
			refElevation = ALT[tdInfo];
		}
		// alt100 and the altitude flags are cleared here because the loop reuses them. alt100
		// becomes "touchdown drawn" and alt95..alt50 become "gate drawn".
		alt100 = false;
		alt50 = false;
		alt60 = false;
		alt70 = false;
		alt80 = false;
		alt90 = false;
		alt95 = false;
		diststart = false;
		diststart2 = false;
		// Becomes the pixel width of one sample once the window is known.
		double xStep = 0.0;
		int num3 = 0;
		int scanIndex = 0;
		scanIndex = counterFlightChart;
		int fillOffset = 0;
		int xOffset = 0;
		int windLabelShift = 0;
		// Y of the gate marker row, also added to every gate threshold and to the touchdown and
		// rollout icon rows.
		int rowOffset = 12;
		int startIndex = 0;
		int sampleIndex = 0;
		int sampleX = 0;
		int num12 = 0;
		int surfaceType = 0;
		int windSpeed = 0;
		int windDir = 0;
		int sampleHeading = 0;
		string distLabel = "";
		// Base rows are the y at which a zero value plots. Each series subtracts its scaled value
		// from its base, so larger values plot higher.
		int iasY = 109;
		int gspY = 109;
		int thrustY = 49;
		int pitchY = 69;
		int vspY = 9;
		int altY = 109;
		int groundY = 109;
		int chartLeft = 30;
		int altBaseY = 111;
		int pitchBaseY = 71;
		int vspBaseY = 12;
		int iasBaseY = 181;
		int gspBaseY = 181;
		int thrustBaseY = 52;
		int groundBaseY = 112;
		// chartspeed moves the IAS and GSP baseline: 1 uses 201, 3 uses 161, any other value keeps
		// 181. For example, IAS 140 plots at y 61, 41 or 21 respectively.
		if (chartspeed == 1)
		{
			iasBaseY = 201;
			gspBaseY = 201;
		}
		else if (chartspeed == 3)
		{
			iasBaseY = 161;
			gspBaseY = 161;
		}
		Point iasFrom = new Point(chartLeft, iasBaseY);
		Point iasTo = new Point(chartLeft, iasBaseY);
		Point gspFrom = new Point(chartLeft, 409);
		Point gspTo = new Point(chartLeft, gspBaseY);
		Point thrustFrom = new Point(chartLeft, 449);
		Point thrustTo = new Point(chartLeft, thrustBaseY);
		Point pitchFrom = new Point(chartLeft, 249);
		Point pitchTo = new Point(chartLeft, pitchBaseY);
		Point vspFrom = new Point(chartLeft, 89);
		Point vspTo = new Point(chartLeft, vspBaseY);
		Point altFrom = new Point(chartLeft, altBaseY);
		Point altTo = new Point(chartLeft, altBaseY);
		Point groundFrom = new Point(chartLeft, groundBaseY);
		Point groundTo = new Point(chartLeft, groundBaseY);
		Point fillTo = new Point(chartLeft, groundBaseY);
		Pen vspPen = new Pen(Color.Green, 1f);
		Pen thrustPen = new Pen(Color.Black, 1f);
		Pen pitchPen = new Pen(Color.Magenta, 1f);
		Pen gspPen = new Pen(Color.Orange, 2f);
		Pen iasPen = new Pen(Color.DodgerBlue, 2f);
		Pen altPen = new Pen(Color.Red, 1f);
		Pen terrainPen = new Pen(Color.Brown, 2f);
		imagechartNoILS = imgChartPB;
		pbHorizontalPath.Image = horizontalpathReset;
		lblRwlength.Visible = false;
		// Fixed 50 x 50 copies of the landing and plane icons. planeIcon is rebuilt on every
		// sample from the rotated plane picture.
		Image landIcon = new Bitmap(PBland.Image, new Size(50, 50));
		Image planeIcon = new Bitmap(PBplanechart.Image, new Size(50, 50));
		// Fresh canvas, so nothing from the live chart carries over.
		imagechartNoILS = new Bitmap(1250, 165);
		// Walks backwards from the latest sample. The scan stops at the first sample above 1000 ft
		// over the reference, or at sample 10. If none is found, startIndex and sampleIndex stay 0 and are
		// then corrected by the checks below.
		scanIndex--;
		try
		{
			while (scanIndex < counterFlightChart & scanIndex > 10)
			{
				scanIndex--;
				if (!(ALT[scanIndex] > 1000 + refElevation))
				{
					continue;
				}
				// The start of the window and the drawing cursor both begin at the first sample
				// found above the 1000 ft line.
				sampleIndex = (startIndex = scanIndex);
				break;
			}
			File.AppendAllText("temp\\Log.txt", logTime + " Chartspeed: " + chartspeed + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", logTime + " Elevation startpoint: " + (1000 + refElevation) + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", logTime + " Searching startpoint and TD location " + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", logTime + " Found at: " + scanIndex + " - TD location: " + touchDown + " tdInfo Nr. " + tdInfo + Environment.NewLine);
			// The window is held to at most 360 samples before touchdown. A start after touchdown,
			// or with tdInfo 0, also falls back to touchDown - 360, clamped to 1 when fewer
			// samples were recorded.
			if (startIndex < touchDown - 360)
			{
				File.AppendAllText("temp\\Log.txt", logTime + " Start Chart location is wrong: " + startIndex + Environment.NewLine);
				sampleIndex = (startIndex = touchDown - 360);
				File.AppendAllText("temp\\Log.txt", logTime + " New Chart location: " + startIndex + Environment.NewLine);
			}
			else if (startIndex > touchDown)
			{
				File.AppendAllText("temp\\Log.txt", logTime + " Error Startchart: " + startIndex + ", TD location:" + touchDown + Environment.NewLine);
				sampleIndex = (startIndex = touchDown - 360);
				if (!(sampleIndex > 0))
				{
					sampleIndex = (startIndex = 1);
				}
			}
			else if (tdInfo == 0)
			{
				File.AppendAllText("temp\\Log.txt", logTime + " tdInfo is wrong " + Environment.NewLine);
				sampleIndex = (startIndex = touchDown - 360);
				if (!(sampleIndex > 0))
				{
					sampleIndex = (startIndex = 1);
				}
				File.AppendAllText("temp\\Log.txt", logTime + " New TD location: " + startIndex + Environment.NewLine);
			}
			else
			{
				File.AppendAllText("temp\\Log.txt", logTime + " Locations are OK " + Environment.NewLine);
			}
			// Frames between start and touchdown, capped at 360, are spread over 680 px. For
			// example, start 3000 and touchDown 3200 give 200 frames and 3.4 px per sample. With
			// 360 or more frames the step is about 1.89 px.
			xStep = touchDown - startIndex;
			if (xStep > 360.0)
			{
				File.AppendAllText("temp\\Log.txt", logTime + " To many Frames: " + xStep + Environment.NewLine);
				xStep = 360.0;
				File.AppendAllText("temp\\Log.txt", logTime + " Frames set to Maximum: " + xStep + Environment.NewLine);
			}
			xStep = 680.0 / xStep;
			File.AppendAllText("temp\\Log.txt", logTime + " Calculate nowread text with: Start at: " + startIndex + " - TouchDown: " + touchDown + " - Fragment factor: " + xStep + Environment.NewLine);
			// Seeds the "to" points with the first sample at x 30, so the first segment of each
			// series starts there. Altitude and ground use 10 ft per pixel, thrust and pitch 5
			// units per pixel, VSP 50 per pixel, and IAS/GSP one unit per pixel. Pitch is added,
			// so positive pitch plots lower.
			altY = altBaseY - Convert.ToInt32((ALT[sampleIndex] - refElevation) / 10);
			groundY = groundBaseY - Convert.ToInt32(Math.Round(GALT[sampleIndex] - refElevation) / 10.0);
			iasY = Convert.ToInt32((double)iasBaseY - (double)IAS[sampleIndex] / 1.0);
			gspY = Convert.ToInt32((double)gspBaseY - (double)GSP[sampleIndex] / 1.0);
			thrustY = Convert.ToInt32(thrustBaseY - THRUST[sampleIndex] / 5);
			pitchY = pitchBaseY + Convert.ToInt32(PITCH[sampleIndex] / 5);
			vspY = vspBaseY - VSP[sampleIndex] / 50;
			altTo = new Point(xOffset + chartLeft, altY);
			groundTo = new Point(xOffset + chartLeft, groundY);
			iasTo = new Point(xOffset + chartLeft, iasY);
			gspTo = new Point(xOffset + chartLeft, gspY);
			thrustTo = new Point(xOffset + chartLeft, thrustY);
			pitchTo = new Point(xOffset + chartLeft, pitchY);
			vspTo = new Point(xOffset + chartLeft, vspY);
			// Draws the speed scale that matches chartspeed at x 1215 and the feet scale at x 0. A
			// chartspeed of 0 is stored as 2, and any value other than 1, 2 or 0 gets the slow
			// scale.
			if (chartspeed == 1)
			{
				PBSpeedMedium.Visible = false;
				chartspeed = 1;
				Graphics scaleGraphics = Graphics.FromImage(imagechartNoILS);
				scaleGraphics.DrawImage(imagechartNoILS, new Point(0, 0));
				scaleGraphics.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
				scaleGraphics.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			else if (chartspeed == 2 | (chartspeed == 0))
			{
				PBSpeedMedium.Visible = false;
				chartspeed = 2;
				Graphics scaleGraphics = Graphics.FromImage(imagechartNoILS);
				scaleGraphics.DrawImage(imagechartNoILS, new Point(0, 0));
				scaleGraphics.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
				scaleGraphics.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			else
			{
				PBSpeedMedium.Visible = false;
				Graphics scaleGraphics = Graphics.FromImage(imagechartNoILS);
				scaleGraphics.DrawImage(imagechartNoILS, new Point(0, 0));
				scaleGraphics.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
				scaleGraphics.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			// The background image is drawn after the scales, at the origin of the same canvas.
			Graphics backgroundGraphics = Graphics.FromImage(imagechartNoILS);
			backgroundGraphics.DrawImage(imagechartNoILS, new Point(0, 0));
			backgroundGraphics.DrawImage(imgChartPB, new Point(0, 0));
			fillOffset = 0;
			double xExact = 0.0;
			// The loop is bounded by counterFlightChart, so indexing with sampleIndex after the
			// increment reaches at most counterFlightChart. The x position comes from the
			// accumulated fractional step rounded each time, so rounding errors do not build up
			// across samples.
			while (sampleIndex <= scanIndex + 1000 & sampleIndex < counterFlightChart)
			{
				sampleIndex++;
				xExact += xStep;
				xOffset = Convert.ToInt32(Math.Round(xExact));
				groundY = groundBaseY - Convert.ToInt32(Math.Round(GALT[sampleIndex] - refElevation) / 10.0);
				iasY = Convert.ToInt32((double)iasBaseY - (double)IAS[sampleIndex] / 1.0);
				altY = altBaseY - Convert.ToInt32((ALT[sampleIndex] - refElevation) / 10);
				gspY = Convert.ToInt32((double)gspBaseY - (double)GSP[sampleIndex] / 1.0);
				thrustY = Convert.ToInt32(thrustBaseY - THRUST[sampleIndex] / 5);
				pitchY = pitchBaseY + Convert.ToInt32(PITCH[sampleIndex] / 5);
				vspY = vspBaseY - VSP[sampleIndex] / 50;
				windSpeed = WIND[sampleIndex];
				windDir = Convert.ToInt32(WINDDIR[sampleIndex]);
				sampleHeading = Convert.ToInt32(HDG[sampleIndex]);
				surfaceType = SUR[sampleIndex];
				// A new Graphics is made and disposed for every sample. The pens, the To points
				// and the flags carry state from one sample to the next.
				using (Graphics chartGraphics = Graphics.FromImage(imagechartNoILS))
				{
					// Ground-altitude row is shifted 2 px down. Terrain is drawn only while groundY <
					// 128 (above the fill baseline) and before touchdown.
					groundY += 2;
					chartGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					groundFrom = groundTo;
					groundTo = new Point(xOffset + chartLeft, groundY);
					if (!alt100 & groundY < 128)
					{
						terrainPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
						// The surface code picks the terrain pen: 2 light blue, 0/4/17/23 gray,
						// 1/3/5/6 dark green, 10 gray, 21 beige, and any other code saddle brown.
						// All are 3 px wide.
						switch (surfaceType)
						{
						case 2:
							terrainPen.Color = Color.LightBlue;
							terrainPen.Width = 3f;
							break;
						case 0:
						case 4:
						case 17:
						case 23:
							terrainPen.Color = Color.Gray;
							terrainPen.Width = 3f;
							chartGraphics.DrawLine(terrainPen, groundFrom, groundTo);
							break;
						case 1:
						case 3:
						case 5:
						case 6:
							terrainPen.Color = Color.DarkGreen;
							terrainPen.Width = 3f;
							break;
						case 10:
							terrainPen.Color = Color.Gray;
							terrainPen.Width = 3f;
							break;
						case 21:
							terrainPen.Color = Color.Beige;
							terrainPen.Width = 3f;
							break;
						default:
							terrainPen.Width = 3f;
							terrainPen.Color = Color.SaddleBrown;
							break;
						}
						chartGraphics.DrawLine(terrainPen, groundFrom, groundTo);
						fillOffset = 0;
						// Fills the area under the terrain with 1 px BurlyWood columns from y 128
						// up to the ground line. It covers the columns back to the previous
						// sample, for example fillOffset 0 to 3 when xStep is 3.4.
						while ((double)fillOffset <= xStep)
						{
							terrainPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
							groundFrom = new Point(xOffset + chartLeft - fillOffset, 128);
							fillTo = new Point(xOffset + chartLeft - fillOffset, groundY + 2);
							terrainPen.Width = 1f;
							terrainPen.Color = Color.BurlyWood;
							chartGraphics.DrawLine(terrainPen, groundFrom, fillTo);
							fillOffset++;
						}
						// The next terrain segment starts 1 px left of this sample's x.
						groundTo = new Point(xOffset + chartLeft - 1, groundY);
						fillTo = new Point(xOffset + chartLeft, groundY);
					}
					// Series that are toggled off neither draw nor advance their "to" point. If a
					// toggle changes, the next drawn segment starts from the last point that was
					// drawn.
					if (showIAS)
					{
						iasFrom = iasTo;
						iasTo = new Point(xOffset + chartLeft, iasY);
						iasPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						chartGraphics.DrawLine(iasPen, iasFrom, iasTo);
					}
					if (showGSP)
					{
						gspFrom = gspTo;
						gspTo = new Point(xOffset + chartLeft, gspY);
						gspPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						chartGraphics.DrawLine(gspPen, gspFrom, gspTo);
					}
					thrustFrom = thrustTo;
					thrustTo = new Point(xOffset + chartLeft, thrustY);
					thrustPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					// The thrust line is thin black where AS is set for the sample and thicker
					// gray where it is not. This line is drawn whatever the display toggles say.
					if (AS[sampleIndex])
					{
						thrustPen.Width = 1f;
						thrustPen.Color = Color.Black;
					}
					else
					{
						thrustPen.Width = 2f;
						thrustPen.Color = Color.Gray;
					}
					thrustPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					chartGraphics.DrawLine(thrustPen, thrustFrom, thrustTo);
					if (showPIT)
					{
						pitchFrom = pitchTo;
						pitchTo = new Point(xOffset + chartLeft, pitchY);
						pitchPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						chartGraphics.DrawLine(pitchPen, pitchFrom, pitchTo);
					}
					if (showVSP)
					{
						vspFrom = vspTo;
						vspTo = new Point(xOffset + chartLeft, vspY);
						vspPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						chartGraphics.DrawLine(vspPen, vspFrom, vspTo);
					}
					altFrom = altTo;
					altTo = new Point(xOffset + chartLeft, altY);
					// The altitude line is dark red where AP is set and red otherwise. BRAKES
					// overrides both with green.
					if (AP[sampleIndex])
					{
						altPen.Width = 1f;
						altPen.Color = Color.DarkRed;
					}
					else
					{
						altPen.Width = 1f;
						altPen.Color = Color.Red;
					}
					if (BRAKES[sampleIndex])
					{
						altPen.Width = 1f;
						altPen.Color = Color.Green;
					}
					chartGraphics.DrawLine(altPen, altFrom, altTo);
					// sampleX is only updated further down, so the picture box lands at the
					// previous sample's x.
					PBplanechart.Location = new Point(sampleX - 25, altY - 25);
					img = RotateImage(PBarrowchart.Image, windDir);
					// The plane picture tilts 13 degrees plus pitch/5, for example 16 for pitch
					// 15. It stays at 13 when attitudefail is set, or when Ground reads 1 after
					// touchdown was drawn. Wind direction turns the arrow, and both are stacked on
					// a 151 x 151 bitmap before being shrunk into planeIcon.
					img2 = ((!MainForm.attitudefail) ? RotateImage(PBplaneC.Image, (float)(13 + PITCH[sampleIndex] / 5)) : RotateImage(PBplaneC.Image, 13f));
					if (MainForm.Ground.Value == 1 & alt100)
					{
						img2 = RotateImage(PBplaneC.Image, 13f);
					}
					Image planeImage = new Bitmap(151, 151);
					Graphics planeGraphics = Graphics.FromImage(planeImage);
					planeGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					planeGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					planeGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
					planeGraphics.DrawImage(img, new Point(0, 0));
					planeGraphics.DrawImage(img2, new Point(0, 0));
					PBplanechart.Image = planeImage;
					planeIcon = new Bitmap(PBplanechart.Image, new Size(50, 50));
					using Font font = new Font("Calibri", 9f);
					sampleX = xOffset + chartLeft;
					try
					{
						// Gates fire the first time the descending altitude row reaches a
						// threshold. For example, 480 ft above the reference gives altY 111 - 48 =
						// 63, which meets the 500 gate at 62. Altitudes of about 40, 90, 190, 290,
						// 390 and 490 ft set the gates labelled 50 to 500. If the window starts
						// low, several gates fire on the same sample at the same x.
						if (altY >= 95 + rowOffset & !alt95)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("50", font, Brushes.Black, sampleX - 5, 0f);
							WayPoint("50");
							// Distances under 1 lose their leading character, so 0.75 is shown as
							// .75. Distance labels are only drawn while timerChartNoILS is
							// enabled.
							distLabel = $"{chart50:0.00}";
							if (chart50 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 10, 132f);
							}
							alt95 = true;
							if (runwayname != "" & runwayname != "unknown")
							{
								chartGraphics.DrawString("      RW: " + runwayname + "  ", font, Brushes.Black, 100f, 0f);
							}
							else
							{
								chartGraphics.DrawString("      RW: NA", font, Brushes.Black, 100f, 0f);
							}
							// xy keeps each gate's x, from index 0 for the 50 gate to 5 for the
							// 500 gate.
							xy[0] = sampleX;
						}
						if (altY >= 90 + rowOffset & !alt90)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("100", font, Brushes.Black, sampleX - 14, 0f);
							WayPoint("100");
							// Once wind reaches two digits, windLabelShift shifts the label 4 px left. It is
							// never reset to 0 inside this method.
							if (windSpeed > 9)
							{
								windLabelShift = 4;
							}
							// Wind direction picks the label height: 270-315 puts it 20 px above
							// the plane, 225-270 puts it 36 px above, and anything else 28 px
							// above. 270 falls into the first range and 225 into the second. The
							// last branch covers every remaining value, so a label is always
							// drawn.
							if (windDir >= 270 & windDir <= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 20);
							}
							else if (windDir >= 225 & windDir <= 270)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 36);
							}
							else if (windDir <= 225 | windDir >= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 28);
							}
							distLabel = $"{chart100:0.00}";
							if (chart100 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 11, 132f);
							}
							chartGraphics.DrawImage(planeIcon, new Point(sampleX - 25, altY - 45));
							alt90 = true;
							xy[1] = sampleX;
						}
						if (altY >= 80 + rowOffset & !alt80)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("200", font, Brushes.Black, sampleX - 14, 0f);
							WayPoint("200");
							distLabel = $"{chart200:0.00}";
							if (chart200 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 11, 132f);
							}
							alt80 = true;
							xy[2] = sampleX;
						}
						if (altY >= 70 + rowOffset & !alt70)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("300", font, Brushes.Black, sampleX - 14, 0f);
							WayPoint("300");
							if (windSpeed > 9)
							{
								windLabelShift = 4;
							}
							if (windDir >= 270 & windDir <= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 20);
							}
							else if (windDir >= 225 & windDir <= 270)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 36);
							}
							else if (windDir <= 225 | windDir >= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 28);
							}
							distLabel = $"{chart300:0.00}";
							if (chart300 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 11, 132f);
							}
							chartGraphics.DrawImage(planeIcon, new Point(sampleX - 25, altY - 45));
							alt70 = true;
							xy[3] = sampleX;
						}
						if (altY >= 60 + rowOffset & !alt60)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("400", font, Brushes.Black, sampleX - 14, 0f);
							WayPoint("400");
							distLabel = $"{chart400:0.00}";
							if (chart400 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 11, 132f);
							}
							alt60 = true;
							xy[4] = sampleX;
						}
						if (altY >= 50 + rowOffset & !alt50)
						{
							chartGraphics.DrawImage(imgGreen, new Point(sampleX, rowOffset));
							chartGraphics.DrawString("500", font, Brushes.Black, sampleX - 14, 0f);
							WayPoint("500");
							if (windSpeed > 9)
							{
								windLabelShift = 4;
							}
							if (windDir >= 270 & windDir <= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 20);
							}
							else if (windDir >= 225 & windDir <= 270)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 36);
							}
							else if (windDir <= 225 | windDir >= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, sampleX - windLabelShift - 20, altY - 28);
							}
							distLabel = $"{chart500:0.00}";
							if (chart500 < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString(distLabel, font, Brushes.Black, sampleX - 15, 132f);
							}
							chartGraphics.DrawImage(planeIcon, new Point(sampleX - 25, altY - 45));
							alt50 = true;
							xy[5] = sampleX;
							// Visibility and temperature are taken at the 500 gate. With FS9 the
							// NM reading is multiplied by 10 and by 1.852 (km per nautical mile).
							// In both cases the temperature reading is divided by 256.
							if (simversion != "FS9")
							{
								visibil500 = MainForm.Visibility.Value;
								temp500 = MainForm.Temperature.Value / 256;
							}
							else
							{
								visibil500 = (double)(MainForm.VisibilityNM.Value * 10) * 1.852;
								temp500 = MainForm.Temperature.Value / 256;
							}
						}
						// The first sample with TDown set draws the touchdown marks, the "0"
						// distance, the wind at touchdown and the landing icon at x 1100. It also
						// sets alt100, which stops the terrain fill and the idle, AP and AS marks
						// for the rest of the loop.
						if (TDown[sampleIndex] & !alt100)
						{
							int touchdownX = sampleX;
							chartGraphics.DrawImage(imgLb, new Point(touchdownX - 25, 101 + rowOffset));
							chartGraphics.DrawImage(imgGreen, new Point(touchdownX, rowOffset));
							chartGraphics.DrawString("TD", font, Brushes.Black, touchdownX - 6, 0f);
							if (timerChartNoILS.Enabled)
							{
								chartGraphics.DrawString("0", font, Brushes.Black, sampleX - 3, 132f);
							}
							chartGraphics.DrawString(windSpeed + " Knt. at TD", font, Brushes.Black, 1100f, 0f);
							if (windSpeed > 9)
							{
								windLabelShift = 4;
							}
							if (windDir >= 270 & windDir <= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, touchdownX - windLabelShift - 20, altY - 20);
							}
							else if (windDir >= 225 & windDir <= 270)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, touchdownX - windLabelShift - 20, altY - 36);
							}
							else if (windDir <= 225 | windDir >= 315)
							{
								chartGraphics.DrawString(windSpeed.ToString(), font, Brushes.Black, touchdownX - windLabelShift - 20, altY - 28);
							}
							if (distnav < 1.0 & distLabel != "")
							{
								distLabel = distLabel.Remove(0, 2);
							}
							chartGraphics.DrawImage(planeIcon, new Point(touchdownX - 25, altY - 45));
							chartGraphics.DrawImage(landIcon, new Point(1100, 15));
							alt100 = true;
							File.AppendAllText("temp\\Log.txt", logTime + " New TD or MA location: " + touchdownX + " - Was: " + checkLocationTD + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", logTime + " Nearest Airport 1e    : " + MainForm.icaoNearest + "  Offset: " + MainForm.icaoNear.Value + "   2e " + MainForm.icaoNearest2 + "  Offset: " + MainForm.icaoNear2.Value + Environment.NewLine);
						}
						// A decision height of 0 defaults to 200 ft, the row 100 - 200 / 10 = 80 that
						// the live chart keeps, before it is compared as a row offset.
						if (dheightAlt == 0)
						{
							dheightAlt = 80;
						}
						// Compared with the row offset added, so the default 80 triggers at altY
						// 92. The dot is drawn once, at the first sample that reaches that row.
						if (altY >= dheightAlt + rowOffset & !dheightchartset)
						{
							chartGraphics.DrawImage(imgDotLong, new Point(sampleX, altY - 5));
							dheightchartset = true;
						}
						// Rollout mark at the first sample with IAS under 25. Its x is capped at
						// 850, and values under 1 lose the leading 0, so 0.412 becomes .412.
						if (IAS[sampleIndex] < 25 & !speedchart25)
						{
							string rollLabel = $"{rolllchart:0.000}" ?? "";
							int rollX = 0;
							rollX = ((sampleX <= 850) ? sampleX : 850);
							if (rolllchart < 1.0)
							{
								rollLabel = rollLabel.Remove(0, 1);
							}
							chartGraphics.DrawString(rollLabel, font, Brushes.Black, rollX - 11, 132f);
							chartGraphics.DrawImage(PBdotgreen.Image, new Point(rollX, 98 + rowOffset));
							speedchart25 = true;
							PBplanechart.Location = new Point(rollX, 98 + rowOffset);
						}
						// Samples at x 35 or less skip the idle, AP and AS marks. The continue
						// leaves the using blocks, so the font and graphics are still disposed.
						if (sampleX <= 35)
						{
							continue;
						}
						// Idle point is the first thrust of 2 or less before touchdown, and it
						// records distnav as chartidle.
						if (THRUST[sampleIndex] <= 2 & !idlechartset & !alt100)
						{
							chartGraphics.DrawImage(imgDotLong, new Point(sampleX, gspY - 5));
							chartidle = distnav;
							idlechartset = true;
						}
						// The paired on/off flags draw one V per state change: magenta when AP or
						// AS turns on, green when it turns off. For AP values true, true, false, V
						// marks go at the first and third samples.
						if (AP[sampleIndex] & !apcharton & !alt100)
						{
							chartGraphics.DrawString("V", font, Brushes.Magenta, sampleX - 9, altY - 9);
							apchartoff = false;
							apcharton = true;
						}
						if (!AP[sampleIndex] & !apchartoff & !alt100)
						{
							chartGraphics.DrawString("V", font, Brushes.Green, sampleX - 9, altY - 9);
							apcharton = false;
							apchartoff = true;
						}
						if (AS[sampleIndex] & !atcharton & !alt100)
						{
							chartGraphics.DrawString("V", font, Brushes.Magenta, sampleX - 9, gspY - 9);
							atchartoff = false;
							atcharton = true;
						}
						if (!AS[sampleIndex] & !atchartoff & !alt100)
						{
							chartGraphics.DrawString("V", font, Brushes.Green, sampleX - 9, gspY - 9);
							atcharton = false;
							atchartoff = true;
						}
					}
					catch (Exception ex)
					{
						// A failing sample is skipped and the loop goes on. Only the last error
						// text reaches the log.
						errorText = "NoIls Chart error 2 \n" + Convert.ToString(ex);
					}
				}
			}
			// touchDown -5 clears the touchdown index after the redraw. Restart followed by Stop
			// leaves swTD stopped at zero elapsed time.
			touchDown = -5;
			swTD.Restart();
			swTD.Stop();
			File.AppendAllText("temp\\Log.txt", logTime + " Reprocessing finished " + errorText + Environment.NewLine);
			try
			{
				// The attempt counter only advances when timerChartNoILS is off. When it is on,
				// the PNG for the current attempt number is overwritten.
				if (!timerChartNoILS.Enabled)
				{
					landingattempt++;
					lblLandingAttempt.Text = landingattempt.ToString();
					lblApproaches.Text = "PHASE : Landed";
				}
				imagechartNoILS.Save("temp\\landingattempt" + landingattempt + ".png");
				PBchart.Image = imgChartPB;
				PBchart.Image = imagechartNoILS;
			}
			catch (Exception ex)
			{
				errorText = Convert.ToString(ex);
				File.AppendAllText("temp\\Log.txt", logTime + " NoIls Chart error 2 " + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", logTime + " " + errorText + Environment.NewLine);
			}
		}
		catch (Exception ex)
		{
			errorText = Convert.ToString(ex);
			File.AppendAllText("temp\\Log.txt", logTime + " NoIls Chart error 3 " + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", logTime + " " + errorText + Environment.NewLine);
		}
		// Min fields start high and max fields start low (for example minGsp 500, maxVsp -40000),
		// along with the other approach flags and chart distances.
		minGsp = 500.0;
		minVsp = 0.0;
		minThrust = 100.0;
		minPitch = 0.0;
		minBank = 0.0;
		minVspPeak = 0.0;
		maxVspPeak = -40000.0;
		vsppeak = false;
		vspPeak = 0;
		maxGsp = 0.0;
		maxVsp = -40000.0;
		maxThrust = 0.0;
		maxPitch = -50.0;
		maxBank = 0.0;
		gs = false;
		idlechartset = false;
		speedchart25 = false;
		dheightchartset = false;
		diststart = false;
		diststart2 = false;
		navchart = false;
		speedchart25 = false;
		navlat1set = false;
		findnav = false;
		findnav2 = false;
		gsdegree = "";
		ilss = false;
		lblGlideslope.Text = "";
		sampleX = 25;
		thrustY = 0;
		windDir = 0;
		chartsecond = 0;
		dist50navchart = 0.0;
		dist50chart = 0.0;
		distTDchart = 0.0;
		lonTDnav = 0.0;
		latTDnav = 0.0;
		chart500 = 0.0;
		chart400 = 0.0;
		chart300 = 0.0;
		chart200 = 0.0;
		chart100 = 0.0;
		chart50 = 0.0;
		charttd = 0.0;
		chartidle = 0.0;
		scanIndex = 1;
		lblGlideslope.Text = "";
		ilss = false;
		rwhdgfind = false;
		slopedegrees = 0.0;
		rwf = false;
		needle = false;
		counterfindlat = 0;
		slopeCheck = false;
		landing = PBland.Image;
	}

	private void checkBox1_CheckedChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Shows FormChart when the chart window is not open. If that Show call throws, a new
	/// FlightChart is created and shown. formTop is set either way.
	/// </summary>
	private void button4_Click_1(object sender, EventArgs e)
	{
		if (!FlightChart.formOpen)
		{
			try
			{
				FormChart.Show();
			}
			catch
			{
				FlightChart flightChart = new FlightChart();
				flightChart.Show();
			}
		}
		FlightChart.formTop = true;
	}

	private void textBox2_TextChanged(object sender, EventArgs e)
	{
	}

	private void timerDistance_Tick(object sender, EventArgs e)
	{
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
	}

	// The analysis button and menu of the main window ask for this window through restore4.
	private void timerMinimize_Tick(object sender, EventArgs e)
	{
		// Clearing restore4 makes each request restore the window once.
		if (MainForm.restore4)
		{
			WindowState = FormWindowState.Normal;
			BringToFront();
			MainForm.restore4 = false;
		}
	}

	/// <summary>
	/// Runs only while access is false. It refreshes FSUIPC data and measures the distance to two
	/// fixed points, with any exception ignored.
	/// </summary>
	private void timerLimits_Tick(object sender, EventArgs e)
	{
		try
		{
			if (!access)
			{
				FSUIPCConnection.Process();
				distmaxLGAV = Math.Round(Distance(lat, lon, latLGAV, lonLGAV));
				distmaxLGIR = Math.Round(Distance(lat, lon, latLGIR, lonLGIR));
				// The warning is sent once, when either distance goes over 190. It is re-armed
				// only after both fall under 180, so readings between 180 and 190 do not repeat
				// it.
				if ((distmaxLGAV > 190.0 | distmaxLGIR > 190.0) & !message)
				{
					MainForm.Message.Value = "Warning, you are flying out of the limits of FsQC. FsQC analyzer has stopped! Consider activate FsQC.";
					MainForm.MessageTime.Value = tm;
					FSUIPCConnection.Process("Message");
					message = true;
				}
				if (distmaxLGAV < 180.0 & distmaxLGIR < 180.0 & message)
				{
					message = false;
				}
				// With both distances under 190 the analyzer restarts at 250 ms, the buttons are
				// enabled again, and this timer stops itself. For example, 185 and 195 keep it
				// running, while 185 and 185 stop it.
				if (distmaxLGAV < 190.0 & distmaxLGIR < 190.0)
				{
					timerAnalyzer.Start();
					timerAnalyzer.Interval = 250;
					warningLimits = false;
					button1.Enabled = true;
					button2.Enabled = true;
					hide.Enabled = true;
					timerLimits.Stop();
				}
			}
		}
		catch
		{
		}
	}

	private void lblAltcur_Click(object sender, EventArgs e)
	{
	}

	private void PBland_Click(object sender, EventArgs e)
	{
	}
}
