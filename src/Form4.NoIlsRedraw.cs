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
	/// Redraws the approach chart from recorded samples when the normal chart could not be built.
	/// It finds a start sample about 1000 ft above the touchdown elevation, scales up to 360 frames
	/// across 680 px, draws every trace, marks the height gates and touchdown, saves the image per
	/// landing attempt and resets the per-approach state.
	/// </summary>
	public void NoIls()
	{
		imgDotBlack = PBdotblack.Image;
		imgDotLong = PBdotlong.Image;
		imgLb = PBlb.Image;
		imgGreen = PBgreen.Image;
		string text = "";
		string text2 = DateTime.Now.ToString("HH:mm:ss");
		File.AppendAllText("temp\\Log.txt", text2 + " Reprocessing Landing Chart because: Not found RW in time or to soon under 1000 ft. (AGL) or landed on wrong Airport " + Environment.NewLine);
		idlechartset = false;
		speedchart25 = false;
		dheightchartset = false;
		atcharton = false;
		atchartoff = false;
		apcharton = false;
		apchartoff = false;
		int num = 0;
		// Reference elevation for every height trace. touchDownElev is used only when alt100
		// (touchdown seen) is set; otherwise the altitude sample at tdInfo stands in for it.
		num = touchDownElev;
		if (!alt100)
		{
			num = ALT[tdInfo];
		}
		// Gate flags must be cleared after reading alt100 above. Each gate below is drawn once, as
		// soon as its flag is false and the trace crosses its row.
		alt100 = false;
		alt50 = false;
		alt60 = false;
		alt70 = false;
		alt80 = false;
		alt90 = false;
		alt95 = false;
		diststart = false;
		diststart2 = false;
		double num2 = 0.0;
		int num3 = 0;
		int num4 = 0;
		num4 = counterFlightChart;
		int num5 = 0;
		int num6 = 0;
		int num7 = 0;
		int num8 = 12;
		int num9 = 0;
		int num10 = 0;
		int num11 = 0;
		int num12 = 0;
		int num13 = 0;
		int num14 = 0;
		int num15 = 0;
		int num16 = 0;
		string text3 = "";
		int num17 = 109;
		int y = 109;
		int num18 = 49;
		int num19 = 69;
		int num20 = 9;
		int num21 = 109;
		int x = 109;
		int num22 = 30;
		int num23 = 111;
		int num24 = 71;
		int num25 = 12;
		int num26 = 181;
		int num27 = 181;
		int num28 = 52;
		int num29 = 112;
		// Baseline rows for the IAS and GS traces depend on chart speed: 201 for setting 1, 161
		// for setting 3, and 181 otherwise. A trace y is baseline minus knots, so 140 kt at
		// baseline 181 plots at row 41.
		if (chartspeed == 1)
		{
			num26 = 201;
			num27 = 201;
		}
		else if (chartspeed == 3)
		{
			num26 = 161;
			num27 = 161;
		}
		Point point = new Point(num22, num26);
		Point point2 = new Point(num22, num26);
		Point point3 = new Point(num22, 409);
		Point point4 = new Point(num22, num27);
		Point point5 = new Point(num22, 449);
		Point point6 = new Point(num22, num28);
		Point point7 = new Point(num22, 249);
		Point point8 = new Point(num22, num24);
		Point point9 = new Point(num22, 89);
		Point point10 = new Point(num22, num25);
		Point point11 = new Point(num22, num23);
		Point point12 = new Point(num22, num23);
		Point point13 = new Point(num22, num29);
		Point point14 = new Point(num22, num29);
		Point point15 = new Point(num22, num29);
		Pen pen = new Pen(Color.Green, 1f);
		Pen pen2 = new Pen(Color.Black, 1f);
		Pen pen3 = new Pen(Color.Magenta, 1f);
		Pen pen4 = new Pen(Color.Orange, 2f);
		Pen pen5 = new Pen(Color.DodgerBlue, 2f);
		Pen pen6 = new Pen(Color.Red, 1f);
		Pen pen7 = new Pen(Color.Brown, 2f);
		imagechartNoILS = imgChartPB;
		pbHorizontalPath.Image = horizontalpathReset;
		lblRwlength.Visible = false;
		Image image = new Bitmap(PBland.Image, new Size(50, 50));
		Image image2 = new Bitmap(PBplanechart.Image, new Size(50, 50));
		imagechartNoILS = new Bitmap(1250, 165);
		// Walks backwards from the latest sample. The scan stops at the first sample above 1000 ft
		// over the reference, or at sample 10. If none is found, num9 and num10 stay 0 and are
		// then corrected by the checks below.
		num4--;
		try
		{
			while (num4 < counterFlightChart & num4 > 10)
			{
				num4--;
				if (!(ALT[num4] > 1000 + num))
				{
					continue;
				}
				num10 = (num9 = num4);
				break;
			}
			File.AppendAllText("temp\\Log.txt", text2 + " Chartspeed: " + chartspeed + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", text2 + " Elevation startpoint: " + (1000 + num) + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", text2 + " Searching startpoint and TD location " + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", text2 + " Found at: " + num4 + " - TD location: " + touchDown + " tdInfo Nr. " + tdInfo + Environment.NewLine);
			// The window is held to at most 360 samples before touchdown. A start after touchdown,
			// or with tdInfo 0, also falls back to touchDown - 360, clamped to 1 when fewer
			// samples were recorded.
			if (num9 < touchDown - 360)
			{
				File.AppendAllText("temp\\Log.txt", text2 + " Start Chart location is wrong: " + num9 + Environment.NewLine);
				num10 = (num9 = touchDown - 360);
				File.AppendAllText("temp\\Log.txt", text2 + " New Chart location: " + num9 + Environment.NewLine);
			}
			else if (num9 > touchDown)
			{
				File.AppendAllText("temp\\Log.txt", text2 + " Error Startchart: " + num9 + ", TD location:" + touchDown + Environment.NewLine);
				num10 = (num9 = touchDown - 360);
				if (!(num10 > 0))
				{
					num10 = (num9 = 1);
				}
			}
			else if (tdInfo == 0)
			{
				File.AppendAllText("temp\\Log.txt", text2 + " tdInfo is wrong " + Environment.NewLine);
				num10 = (num9 = touchDown - 360);
				if (!(num10 > 0))
				{
					num10 = (num9 = 1);
				}
				File.AppendAllText("temp\\Log.txt", text2 + " New TD location: " + num9 + Environment.NewLine);
			}
			else
			{
				File.AppendAllText("temp\\Log.txt", text2 + " Locations are OK " + Environment.NewLine);
			}
			num2 = touchDown - num9;
			if (num2 > 360.0)
			{
				File.AppendAllText("temp\\Log.txt", text2 + " To many Frames: " + num2 + Environment.NewLine);
				num2 = 360.0;
				File.AppendAllText("temp\\Log.txt", text2 + " Frames set to Maximum: " + num2 + Environment.NewLine);
			}
			// Horizontal pixels per sample. 680 px spread over the frame count, so 340 frames
			// gives 2.0 px per sample. If touchDown equals the start, the division yields
			// infinity.
			num2 = 680.0 / num2;
			File.AppendAllText("temp\\Log.txt", text2 + " Calculate nowread text with: Start at: " + num9 + " - TouchDown: " + touchDown + " - Fragment factor: " + num2 + Environment.NewLine);
			// Row mapping for altitude is 10 ft per pixel down from row 111. Thrust uses 5 units
			// per pixel, pitch 5 units per pixel, and vertical speed 50 units per pixel. For
			// example, 500 ft above the reference plots at row 61.
			num21 = num23 - Convert.ToInt32((ALT[num10] - num) / 10);
			x = num29 - Convert.ToInt32(Math.Round((double)(GALT[num10] - num)) / 10.0);
			num17 = Convert.ToInt32((double)num26 - (double)IAS[num10] / 1.0);
			y = Convert.ToInt32((double)num27 - (double)GSP[num10] / 1.0);
			num18 = Convert.ToInt32(num28 - THRUST[num10] / 5);
			num19 = num24 + Convert.ToInt32(PITCH[num10] / 5);
			num20 = num25 - VSP[num10] / 50;
			// These seed the previous-point variables so the first segment of each trace starts at
			// the first sample and not at the default points.
			point12 = new Point(num6 + num22, num21);
			point14 = new Point(num6 + num22, x);
			point2 = new Point(num6 + num22, num17);
			point4 = new Point(num6 + num22, y);
			point6 = new Point(num6 + num22, num18);
			point8 = new Point(num6 + num22, num19);
			point10 = new Point(num6 + num22, num20);
			if (chartspeed == 1)
			{
				PBSpeedMedium.Visible = false;
				chartspeed = 1;
				Graphics graphics = Graphics.FromImage(imagechartNoILS);
				graphics.DrawImage(imagechartNoILS, new Point(0, 0));
				graphics.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
				graphics.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			else if (chartspeed == 2 | (chartspeed == 0))
			{
				PBSpeedMedium.Visible = false;
				chartspeed = 2;
				Graphics graphics2 = Graphics.FromImage(imagechartNoILS);
				graphics2.DrawImage(imagechartNoILS, new Point(0, 0));
				graphics2.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
				graphics2.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			else
			{
				PBSpeedMedium.Visible = false;
				Graphics graphics3 = Graphics.FromImage(imagechartNoILS);
				graphics3.DrawImage(imagechartNoILS, new Point(0, 0));
				graphics3.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
				graphics3.DrawImage(pbFeet.Image, new Point(0, 0));
			}
			Graphics obj = Graphics.FromImage(imagechartNoILS);
			obj.DrawImage(imagechartNoILS, new Point(0, 0));
			obj.DrawImage(imgChartPB, new Point(0, 0));
			num5 = 0;
			double num30 = 0.0;
			// The loop is bounded by counterFlightChart, so indexing with num10 after the
			// increment reaches at most counterFlightChart. The x position comes from the
			// accumulated fractional step rounded each time, so rounding errors do not build up
			// across samples.
			while (num10 <= num4 + 1000 & num10 < counterFlightChart)
			{
				num10++;
				num30 += num2;
				num6 = Convert.ToInt32(Math.Round(num30));
				x = num29 - Convert.ToInt32(Math.Round((double)(GALT[num10] - num)) / 10.0);
				num17 = Convert.ToInt32((double)num26 - (double)IAS[num10] / 1.0);
				num21 = num23 - Convert.ToInt32((ALT[num10] - num) / 10);
				y = Convert.ToInt32((double)num27 - (double)GSP[num10] / 1.0);
				num18 = Convert.ToInt32(num28 - THRUST[num10] / 5);
				num19 = num24 + Convert.ToInt32(PITCH[num10] / 5);
				num20 = num25 - VSP[num10] / 50;
				num14 = WIND[num10];
				num15 = Convert.ToInt32(WINDDIR[num10]);
				num16 = Convert.ToInt32(HDG[num10]);
				num13 = SUR[num10];
				using (Graphics graphics4 = Graphics.FromImage(imagechartNoILS))
				{
					// Ground-altitude row is shifted 2 px down. Terrain is drawn only while x <
					// 128 (above the fill baseline) and before touchdown.
					x += 2;
					graphics4.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					point13 = point14;
					point14 = new Point(num6 + num22, x);
					if (!alt100 & x < 128)
					{
						pen7.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
						// Terrain colour follows the surface type code. Only the gray group
						// 0/4/17/23 draws its segment twice.
						switch (num13)
						{
						case 2:
							pen7.Color = Color.LightBlue;
							pen7.Width = 3f;
							break;
						case 0:
						case 4:
						case 17:
						case 23:
							pen7.Color = Color.Gray;
							pen7.Width = 3f;
							graphics4.DrawLine(pen7, point13, point14);
							break;
						case 1:
						case 3:
						case 5:
						case 6:
							pen7.Color = Color.DarkGreen;
							pen7.Width = 3f;
							break;
						case 10:
							pen7.Color = Color.Gray;
							pen7.Width = 3f;
							break;
						case 21:
							pen7.Color = Color.Beige;
							pen7.Width = 3f;
							break;
						default:
							pen7.Width = 3f;
							pen7.Color = Color.SaddleBrown;
							break;
						}
						graphics4.DrawLine(pen7, point13, point14);
						num5 = 0;
						// Fills the column band between row 128 and the terrain line, one line for
						// each pixel of horizontal step. This leaves no gaps when a step is wider
						// than 1 px.
						while ((double)num5 <= num2)
						{
							pen7.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
							point13 = new Point(num6 + num22 - num5, 128);
							point15 = new Point(num6 + num22 - num5, x + 2);
							pen7.Width = 1f;
							pen7.Color = Color.BurlyWood;
							graphics4.DrawLine(pen7, point13, point15);
							num5++;
						}
						point14 = new Point(num6 + num22 - 1, x);
						point15 = new Point(num6 + num22, x);
					}
					if (showIAS)
					{
						point = point2;
						point2 = new Point(num6 + num22, num17);
						pen5.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						graphics4.DrawLine(pen5, point, point2);
					}
					if (showGSP)
					{
						point3 = point4;
						point4 = new Point(num6 + num22, y);
						pen4.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						graphics4.DrawLine(pen4, point3, point4);
					}
					point5 = point6;
					point6 = new Point(num6 + num22, num18);
					pen2.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					// Thrust line style shows autothrottle state: thin black when AS is set, thick
					// gray when it is off.
					if (AS[num10])
					{
						pen2.Width = 1f;
						pen2.Color = Color.Black;
					}
					else
					{
						pen2.Width = 2f;
						pen2.Color = Color.Gray;
					}
					pen2.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					graphics4.DrawLine(pen2, point5, point6);
					if (showPIT)
					{
						point7 = point8;
						point8 = new Point(num6 + num22, num19);
						pen3.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						graphics4.DrawLine(pen3, point7, point8);
					}
					if (showVSP)
					{
						point9 = point10;
						point10 = new Point(num6 + num22, num20);
						pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
						graphics4.DrawLine(pen, point9, point10);
					}
					point11 = point12;
					point12 = new Point(num6 + num22, num21);
					if (AP[num10])
					{
						pen6.Width = 1f;
						pen6.Color = Color.DarkRed;
					}
					else
					{
						pen6.Width = 1f;
						pen6.Color = Color.Red;
					}
					// Brakes override the autopilot colour of the altitude trace.
					if (BRAKES[num10])
					{
						pen6.Width = 1f;
						pen6.Color = Color.Green;
					}
					graphics4.DrawLine(pen6, point11, point12);
					PBplanechart.Location = new Point(num11 - 25, num21 - 25);
					img = RotateImage(PBarrowchart.Image, num15);
					// Plane icon pitch follows the sample unless attitude has failed. On the
					// ground after touchdown it is held at a fixed 13 degrees.
					img2 = ((!MainForm.attitudefail) ? RotateImage(PBplaneC.Image, (float)(13 + PITCH[num10] / 5)) : RotateImage(PBplaneC.Image, 13f));
					if (MainForm.Ground.Value == 1 & alt100)
					{
						img2 = RotateImage(PBplaneC.Image, 13f);
					}
					Image image3 = new Bitmap(151, 151);
					Graphics graphics5 = Graphics.FromImage(image3);
					graphics5.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics5.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					graphics5.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
					graphics5.DrawImage(img, new Point(0, 0));
					graphics5.DrawImage(img2, new Point(0, 0));
					PBplanechart.Image = image3;
					image2 = new Bitmap(PBplanechart.Image, new Size(50, 50));
					using Font font = new Font("Calibri", 9f);
					num11 = num6 + num22;
					try
					{
						// Gate rows: a gate triggers when the altitude row passes
						// 95/90/80/70/60/50 plus the 12 px offset. Each gate records its x in
						// xy[0..5] for the matching label.
						if (num21 >= 95 + num8 & !alt95)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("50", font, Brushes.Black, num11 - 5, 0f);
							WayPoint("50");
							text3 = $"{chart50:0.00}";
							// Strips the leading zero so that, for example, 0.45 prints as .45.
							// The empty-string check never fails for a formatted number.
							if (chart50 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 10, 132f);
							}
							alt95 = true;
							if (runwayname != "" & runwayname != "unknown")
							{
								graphics4.DrawString("      RW: " + runwayname + "  ", font, Brushes.Black, 100f, 0f);
							}
							else
							{
								graphics4.DrawString("      RW: NA", font, Brushes.Black, 100f, 0f);
							}
							xy[0] = num11;
						}
						if (num21 >= 90 + num8 & !alt90)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("100", font, Brushes.Black, num11 - 14, 0f);
							WayPoint("100");
							// Once wind reaches two digits, num7 shifts the label 4 px left. It is
							// never reset to 0 inside this method.
							if (num14 > 9)
							{
								num7 = 4;
							}
							// Places the wind label around the plane by wind direction. The bands
							// overlap at 225, 270 and 315, and the first matching branch wins.
							if (num15 >= 270 & num15 <= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 20);
							}
							else if (num15 >= 225 & num15 <= 270)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 36);
							}
							else if (num15 <= 225 | num15 >= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 28);
							}
							text3 = $"{chart100:0.00}";
							if (chart100 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 11, 132f);
							}
							graphics4.DrawImage(image2, new Point(num11 - 25, num21 - 45));
							alt90 = true;
							xy[1] = num11;
						}
						if (num21 >= 80 + num8 & !alt80)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("200", font, Brushes.Black, num11 - 14, 0f);
							WayPoint("200");
							text3 = $"{chart200:0.00}";
							if (chart200 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 11, 132f);
							}
							alt80 = true;
							xy[2] = num11;
						}
						if (num21 >= 70 + num8 & !alt70)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("300", font, Brushes.Black, num11 - 14, 0f);
							WayPoint("300");
							if (num14 > 9)
							{
								num7 = 4;
							}
							if (num15 >= 270 & num15 <= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 20);
							}
							else if (num15 >= 225 & num15 <= 270)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 36);
							}
							else if (num15 <= 225 | num15 >= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 28);
							}
							text3 = $"{chart300:0.00}";
							if (chart300 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 11, 132f);
							}
							graphics4.DrawImage(image2, new Point(num11 - 25, num21 - 45));
							alt70 = true;
							xy[3] = num11;
						}
						if (num21 >= 60 + num8 & !alt60)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("400", font, Brushes.Black, num11 - 14, 0f);
							WayPoint("400");
							text3 = $"{chart400:0.00}";
							if (chart400 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 11, 132f);
							}
							alt60 = true;
							xy[4] = num11;
						}
						if (num21 >= 50 + num8 & !alt50)
						{
							graphics4.DrawImage(imgGreen, new Point(num11, num8));
							graphics4.DrawString("500", font, Brushes.Black, num11 - 14, 0f);
							WayPoint("500");
							if (num14 > 9)
							{
								num7 = 4;
							}
							if (num15 >= 270 & num15 <= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 20);
							}
							else if (num15 >= 225 & num15 <= 270)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 36);
							}
							else if (num15 <= 225 | num15 >= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num11 - num7 - 20, num21 - 28);
							}
							text3 = $"{chart500:0.00}";
							if (chart500 < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 1);
							}
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString(text3, font, Brushes.Black, num11 - 15, 132f);
							}
							graphics4.DrawImage(image2, new Point(num11 - 25, num21 - 45));
							alt50 = true;
							xy[5] = num11;
							// Visibility and temperature are sampled at the 500 gate. For FS9 the
							// nautical-mile visibility value is converted with ×10 and then
							// ×1.852.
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
						// Touchdown marks once, at the first sample with TDown set. alt100 then
						// blocks the terrain, idle, autopilot and autothrottle markers for the
						// rest of the loop.
						if (TDown[num10] & !alt100)
						{
							int num31 = num11;
							graphics4.DrawImage(imgLb, new Point(num31 - 25, 101 + num8));
							graphics4.DrawImage(imgGreen, new Point(num31, num8));
							graphics4.DrawString("TD", font, Brushes.Black, num31 - 6, 0f);
							if (timerChartNoILS.Enabled)
							{
								graphics4.DrawString("0", font, Brushes.Black, num11 - 3, 132f);
							}
							graphics4.DrawString(num14 + " Knt. at TD", font, Brushes.Black, 1100f, 0f);
							if (num14 > 9)
							{
								num7 = 4;
							}
							if (num15 >= 270 & num15 <= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num31 - num7 - 20, num21 - 20);
							}
							else if (num15 >= 225 & num15 <= 270)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num31 - num7 - 20, num21 - 36);
							}
							else if (num15 <= 225 | num15 >= 315)
							{
								graphics4.DrawString(num14.ToString(), font, Brushes.Black, num31 - num7 - 20, num21 - 28);
							}
							if (distnav < 1.0 & text3 != "")
							{
								text3 = text3.Remove(0, 2);
							}
							graphics4.DrawImage(image2, new Point(num31 - 25, num21 - 45));
							graphics4.DrawImage(image, new Point(1100, 15));
							alt100 = true;
							File.AppendAllText("temp\\Log.txt", text2 + " New TD or MA location: " + num31 + " - Was: " + checkLocationTD + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", text2 + " Nearest Airport 1e    : " + MainForm.icaoNearest + "  Offset: " + MainForm.icaoNear.Value + "   2e " + MainForm.icaoNearest2 + "  Offset: " + MainForm.icaoNear2.Value + Environment.NewLine);
						}
						// A decision height of 0 defaults to 200 before it is compared as a row
						// offset.
						if (dheightAlt == 0)
						{
							dheightAlt = 200;
						}
						if (num21 >= dheightAlt + num8 & !dheightchartset)
						{
							graphics4.DrawImage(imgDotLong, new Point(num11, num21 - 5));
							dheightchartset = true;
						}
						// Roll-out marker at the first sample below 25 kt IAS. Its x is capped at
						// 850 so the label stays inside the chart.
						if (IAS[num10] < 25 & !speedchart25)
						{
							string text4 = $"{rolllchart:0.000}" ?? "";
							int num32 = 0;
							num32 = ((num11 <= 850) ? num11 : 850);
							if (rolllchart < 1.0)
							{
								text4 = text4.Remove(0, 1);
							}
							graphics4.DrawString(text4, font, Brushes.Black, num32 - 11, 132f);
							graphics4.DrawImage(PBdotgreen.Image, new Point(num32, 98 + num8));
							speedchart25 = true;
							PBplanechart.Location = new Point(num32, 98 + num8);
						}
						// Markers that follow are suppressed within 35 px of the left edge, which
						// covers the start column.
						if (num11 <= 35)
						{
							continue;
						}
						if (THRUST[num10] <= 2 & !idlechartset & !alt100)
						{
							graphics4.DrawImage(imgDotLong, new Point(num11, y - 5));
							chartidle = distnav;
							idlechartset = true;
						}
						// The V markers draw only on a state change of autopilot or autothrottle.
						// The paired on/off flags alternate so each transition is marked once.
						if (AP[num10] & !apcharton & !alt100)
						{
							graphics4.DrawString("V", font, Brushes.Magenta, num11 - 9, num21 - 9);
							apchartoff = false;
							apcharton = true;
						}
						if (!AP[num10] & !apchartoff & !alt100)
						{
							graphics4.DrawString("V", font, Brushes.Green, num11 - 9, num21 - 9);
							apcharton = false;
							apchartoff = true;
						}
						if (AS[num10] & !atcharton & !alt100)
						{
							graphics4.DrawString("V", font, Brushes.Magenta, num11 - 9, y - 9);
							atchartoff = false;
							atcharton = true;
						}
						if (!AS[num10] & !atchartoff & !alt100)
						{
							graphics4.DrawString("V", font, Brushes.Green, num11 - 9, y - 9);
							atcharton = false;
							atchartoff = true;
						}
					}
					catch (Exception ex)
					{
						text = "NoIls Chart error 2 \n" + Convert.ToString(ex);
					}
				}
			}
			// touchDown is set to -5 so the next approach starts without a valid touchdown index.
			touchDown = -5;
			swTD.Restart();
			swTD.Stop();
			File.AppendAllText("temp\\Log.txt", text2 + " Reprocessing finished " + text + Environment.NewLine);
			try
			{
				// The attempt counter advances only when the no-ILS timer is not running. The
				// saved file name uses the counter value after that increment.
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
				text = Convert.ToString(ex);
				File.AppendAllText("temp\\Log.txt", text2 + " NoIls Chart error 2 " + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", text2 + " " + text + Environment.NewLine);
			}
		}
		catch (Exception ex)
		{
			text = Convert.ToString(ex);
			File.AppendAllText("temp\\Log.txt", text2 + " NoIls Chart error 3 " + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", text2 + " " + text + Environment.NewLine);
		}
		// Min and max trackers start at sentinels (500, -40000, -50 and so on) so the first sample
		// of the next approach replaces them.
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
		num11 = 25;
		num18 = 0;
		num15 = 0;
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
		num4 = 1;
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
		if (MainForm.restore4)
		{
			WindowState = FormWindowState.Normal;
			BringToFront();
			MainForm.restore4 = false;
		}
	}

	/// <summary>
	/// Regional limit check, run only while access is false. Analysis resumes when the aircraft is
	/// within 190 of both reference points.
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
				// Hysteresis: the warning is raised once beyond 190 and re-armed only below 180,
				// so the message does not repeat at the boundary.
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
				if (distmaxLGAV < 190.0 & distmaxLGIR < 190.0)
				{
					// Resuming restores the 250 ms analyzer interval, re-enables the controls and
					// stops this timer until it is started again.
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
