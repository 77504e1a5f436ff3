/*
 * Loads a recorded flight from the file named by Form6.flightchartfile, where each line is one
 * sample of 22 comma-separated fields, into the shared Form4 arrays, and counts the samples into
 * Form4.counterFlightChart. It then replays every sample onto a bitmap that is one pixel wide per
 * sample, and shows it in a scrolling panel. Each channel is drawn as a segment from its previous
 * point (the …2 fields) to the current one, so those fields must be seeded before the loop. The
 * form fields var and counter carry the sample index, and TD and Form4.tdInfo carry the first
 * touchdown. The second handler saves the finished image.
 */
using PdfSharp.Drawing;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace FsQC {
	public partial class FlightChart : System.Windows.Forms.Form {

		private void button3_Click(object sender, System.EventArgs e) {
			bool max = false;
			int j = 0;
			int x = 0;
			int i = 0;
			string txsr = "";
			string file3 = "temp\\flightchart.flg";
			string Oneline = "";
			int[] comma = new int[25];
			int len = 0;
			int a = 0;
			string q4 = "";
			string test = "";
			// The default path above is replaced by the shared file name, and nothing happens when
			// that file does not exist.
			file3 = Form6.flightchartfile;
			if (System.IO.File.Exists(file3) == true) {
				// The live chart leaves var at its last column: the frames are drawn from sample 0.
				var = 0;

				using (System.IO.StreamReader file1 = new System.IO.StreamReader(file3)) {
					// Each line read is one sample, and i is both its index into the Form4 arrays
					// and, at the end, the sample count.
					while (!file1.EndOfStream & max == false) {
						x = 0;
						Oneline = file1.ReadLine();
						len = Oneline.Length;
						// Records the position of every comma in the line; a is set back to 0
						// after the line is parsed, so the next scan starts at column 0.
						while (a < len)
						{
							q4 = Oneline.Substring(a, 1);
							if (q4 == ",")
							{
								comma[x] = a;
								x++;
							}
							a++;
						}
						// Each field is the text between two recorded commas: for "120,118,…"
						// comma[0] is 3, so IAS is "120", and if comma[1] is 7, GSP is
						// Substring(4, 3). The last field read, CRS, ends at comma[21], so a line
						// needs at least 22 commas, and one with more than 25 throws
						// IndexOutOfRangeException.
						Form4.IAS[i] = Convert.ToInt32(Oneline.Substring(0, comma[0]));
						Form4.GSP[i] = Convert.ToInt32(Oneline.Substring(comma[0] + 1, comma[1] - (comma[0] + 1)));
						Form4.THRUST[i] = Convert.ToInt32(Oneline.Substring(comma[1] + 1, comma[2] - (comma[1] + 1)));
						Form4.VSP[i] = Convert.ToInt32(Oneline.Substring(comma[2] + 1, comma[3] - (comma[2] + 1)));
						Form4.PITCH[i] = Convert.ToInt32(Oneline.Substring(comma[3] + 1, comma[4] - (comma[3] + 1)));
						Form4.ALT[i] = Convert.ToInt32(Oneline.Substring(comma[4] + 1, comma[5] - (comma[4] + 1)));
						Form4.GALT[i] = Convert.ToInt32(Oneline.Substring(comma[5] + 1, comma[6] - (comma[5] + 1)));
						Form4.FLAP[i] = Convert.ToInt32(Oneline.Substring(comma[6] + 1, comma[7] - (comma[6] + 1)));
						Form4.SPOIL[i] = Convert.ToInt32(Oneline.Substring(comma[7] + 1, comma[8] - (comma[7] + 1)));
						// Fields 9, 10, 11 and 17 (AP, AS, GEAR, TDown) must read as True or
						// False, and the other fields as integers; anything else throws
						// FormatException.
						Form4.AP[i] = Convert.ToBoolean(Oneline.Substring(comma[8] + 1, comma[9] - (comma[8] + 1)));
						Form4.AS[i] = Convert.ToBoolean(Oneline.Substring(comma[9] + 1, comma[10] - (comma[9] + 1)));
						Form4.GEAR[i] = Convert.ToBoolean(Oneline.Substring(comma[10] + 1, comma[11] - (comma[10] + 1)));
						Form4.AOA[i] = Convert.ToInt32(Oneline.Substring(comma[11] + 1, comma[12] - (comma[11] + 1)));
						Form4.GFORCE[i] = Convert.ToInt32(Oneline.Substring(comma[12] + 1, comma[13] - (comma[12] + 1)));
						Form4.BANK[i] = Convert.ToInt32(Oneline.Substring(comma[13] + 1, comma[14] - (comma[13] + 1)));
						Form4.RUD[i] = Convert.ToInt32(Oneline.Substring(comma[14] + 1, comma[15] - (comma[14] + 1)));
						Form4.QNH[i] = Convert.ToInt32(Oneline.Substring(comma[15] + 1, comma[16] - (comma[15] + 1)));
						Form4.WIND[i] = Convert.ToInt32(Oneline.Substring(comma[16] + 1, comma[17] - (comma[16] + 1)));
						Form4.TDown[i] = Convert.ToBoolean(Oneline.Substring(comma[17] + 1, comma[18] - (comma[17] + 1)));
						Form4.WINDDIR[i] = Convert.ToInt32(Oneline.Substring(comma[18] + 1, comma[19] - (comma[18] + 1)));
						Form4.HDG[i] = Convert.ToInt32(Oneline.Substring(comma[19] + 1, comma[20] - (comma[19] + 1)));
						Form4.CRS[i] = Convert.ToInt32(Oneline.Substring(comma[20] + 1, comma[21] - (comma[20] + 1)));
						a = 0;
						i++;
					}
				}
				Form4.counterFlightChart = i;
				// Bitmap width equals the number of samples, and height is 825 pixels.
				imagechart = new Bitmap(Form4.counterFlightChart, 825);
				PBFlightChart.Image = imagechart;
				// Every x coordinate below is the sample index plus this 10-pixel left margin.
				startpoint = 10;
				A = 1;
				// Altitude uses 16.67 ft per pixel (1000 ft = 60 px). If that would put the point
				// above y 129, it switches to 250 ft per pixel around base 169, for example 20000
				// ft gives 129 - 80 + 40 = 89.
				alt = altpoint - (Convert.ToInt32(Form4.ALT[A] / 16.6666666));
				if (alt < 129) {
					altvar = 250;
					alt = 129 - (Convert.ToInt32(Form4.ALT[A] / (altvar))) + 40;
				} else {
					altvar = 16.666666;
					alt = altpoint - (Convert.ToInt32(Form4.ALT[A] / (altvar)));
				}
				terrain = terrainpoint - (Convert.ToInt32(Form4.GALT[var] / 16.666666));
				if (terrain < 129) {
					altvar = 250;
					terrain = 129 - (Convert.ToInt32(Form4.GALT[var] / (altvar))) + 40;
				} else {
					altvar = 16.666666;
				}
				// Speeds, thrust, spoiler, AOA and rudder use 2.5 units per pixel, so 250 kt sits
				// 100 px above IASpoint. VSP uses integer division by 50, so 1200 fpm is 24 px.
				ias = IASpoint - (Convert.ToInt32(Form4.IAS[A] / 2.5));
				gsp = GSPpoint - (Convert.ToInt32(Form4.GSP[A] / 2.5));
				thrust = Convert.ToInt32(thrustpoint - (Form4.THRUST[A] / 2.5));
				pitch = pitchpoint + (Convert.ToInt32(Form4.PITCH[A] / 2.5));
				vsp = vsppoint - (Form4.VSP[A] / 50);
				terrain = Convert.ToInt32(terrainpoint - (Form4.GALT[A] / 16.666666));
				// Flap and pitch are added rather than subtracted, so larger values plot lower on
				// the image.
				flap = flappoint + (Form4.FLAP[A]);
				spoil = Convert.ToInt32(spoilpoint - (Form4.SPOIL[A] / 2.5));
				aoa = Convert.ToInt32(aoapoint - (Form4.AOA[A] / 2.5));
				// A GFORCE of 10 becomes 17 after rounding and 1.7 after the division, so it sits
				// 1.7 px above gforcepoint before the int conversion. The +17 then shifts the
				// whole trace down.
				gforce = Convert.ToInt32(gforcepoint - ((Math.Round(Form4.GFORCE[A] * 1.6666)) / 10)) + 17;
				bank = Convert.ToInt32(bankpoint - (Form4.BANK[A]));
				rud = Convert.ToInt32(rudpoint - (Form4.RUD[A] / 2.5));
				wind = Convert.ToInt32(windpoint - (Form4.WIND[A]));
				winddir = Convert.ToInt32(Form4.WINDDIR[A]);
				// crs is taken from HDG and heading from CRS, and they drive the two arrow
				// rotations below as they stand.
				crs = Convert.ToInt32(Form4.HDG[A]);
				heading = Convert.ToInt32(Form4.CRS[A]);
				// Seeds each channel at the left margin so the first segment in the loop has a
				// start point.
				ias2 = new Point(startpoint, ias);
				gsp2 = new Point(startpoint, gsp);
				thrust2 = new Point(startpoint, thrust);
				pitch2 = new Point(startpoint, pitch);
				vsp2 = new Point(startpoint, vsp);
				alt2 = new Point(startpoint, alt);
				terrain2 = new Point(startpoint, terrain);
				flap2 = new Point(startpoint, flap);
				spoil2 = new Point(startpoint, spoil);
				aoa2 = new Point(startpoint, aoa);
				gforce2 = new Point(startpoint, gforce);
				bank2 = new Point(startpoint, bank);
				rud2 = new Point(startpoint, rud);
				wind2 = new Point(startpoint, wind);
				// var is advanced before use, so drawing starts at sample 1, and counter mirrors
				// var as the x offset.
				while (var < Form4.counterFlightChart) {
					var++;
					counter = var;
					// Only the first sample with TDown set is kept in Form4.tdInfo; once TD is
					// true, later touchdowns leave it unchanged.
					if (Form4.TDown[var] & !TD) {
						TD = true;
						tdPen.Color = Color.Black;
						Form4.tdInfo = var;
					}
					alt = altpoint - (Convert.ToInt32(Form4.ALT[var] / 16.666666));
					if (alt < 129) {
						altvar = 250;
						alt = 129 - (Convert.ToInt32(Form4.ALT[var] / (altvar))) + 40;
					} else {
						altvar = 16.666666;
					}
					terrain = terrainpoint - (Convert.ToInt32(Form4.GALT[var] / 16.666666));
					if (terrain < 129) {
						altvar = 250;
						terrain = 129 - (Convert.ToInt32(Form4.GALT[var] / (altvar))) + 40;
					} else {
						altvar = 16.666666;
					}
					ias = Convert.ToInt32(IASpoint - (Form4.IAS[var] / 2.5));

					// Resets the IAS pen colour on each sample, because the speed-band shading
					// below leaves it MistyRose.
					if (Form4.ALT[var] < 9990 & Form4.IAS[var] > 250)
					{
						iasPen.Color = Color.DodgerBlue;
					}
					else
					{
						iasPen.Color = Color.DodgerBlue;
					}
					gsp = Convert.ToInt32(GSPpoint - (Form4.GSP[var] / 2.5));
					thrust = Convert.ToInt32(thrustpoint - (Form4.THRUST[var] / 2.5));
					pitch = pitchpoint + (Convert.ToInt32(Math.Round((Form4.PITCH[var] / 2.5))));
					vsp = vsppoint - (Form4.VSP[var] / 50);
					flap = flappoint + (Form4.FLAP[var]);
					spoil = Convert.ToInt32(spoilpoint - (Form4.SPOIL[var] / 2.5));
					aoa = Convert.ToInt32(aoapoint - (Form4.AOA[var] / 2.5)) + 1;
					gforce = Convert.ToInt32(gforcepoint - ((Math.Round(Form4.GFORCE[var] * 1.6666)) / 10)) + 17;
					bank = Convert.ToInt32(bankpoint - (Form4.BANK[var]));
					rud = Convert.ToInt32(rudpoint - (Form4.RUD[var] / 2.5));
					wind = Convert.ToInt32(windpoint - (Form4.WIND[var]));
					winddir = Convert.ToInt32(Form4.WINDDIR[var]);
					crs = Convert.ToInt32(Form4.HDG[var]);
					heading = Convert.ToInt32(Form4.CRS[var]);
					Graphics g = Graphics.FromImage(imagechart);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					// Draws the brown terrain segment, then a BurlyWood vertical from y 799 -
					// (GALT/16.67)/5 down to just below that segment. For example, GALT 1000 gives
					// 799 - 12 = 787. terrain2 ends at terrain+2, which is where the next brown
					// segment starts.
					terrain1 = terrain2;
					terrainPen.Color = Color.Brown;
					terrain2 = new Point((counter + startpoint), terrain);
					terrainPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(terrainPen, terrain1, terrain2);

					terrain1 = new Point((counter + startpoint), ((799) - (Convert.ToInt32(Form4.GALT[var] / 16.6666666)) / 5));
					terrain2 = new Point((counter + startpoint), terrain + 2);
					terrainPen.Color = Color.BurlyWood;

					g.DrawLine(terrainPen, terrain1, terrain2);



					ias1 = ias2;
					ias2 = new Point((counter + startpoint), ias);
					// Line width encodes a flag: IAS is thick while AS is set, thrust is thick
					// while GEAR is false, and altitude is thick while AP is set.
					if (Form4.AS[var])
					{
						iasPen.Width = 2;
					}
					else 
					{
						iasPen.Width = 1;
					}

					iasPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(iasPen, ias1, ias2);

					// Below 9990 ft and above 250 kt, a MistyRose vertical is drawn from y 307 to
					// the IAS point, shading the sample.
					if (Form4.ALT[var] < 9990 & Form4.IAS[var] > 250)
					{
						iasPen.Color = Color.MistyRose;
						ias1 = new Point((counter + startpoint), 307);
						g.DrawLine(iasPen, ias1, ias2);
					}
					gsp1 = gsp2;
					gsp2 = new Point((counter + startpoint), gsp);
					gspPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(gspPen, gsp1, gsp2);
					thrust1 = thrust2;
					thrust2 = new Point((counter + startpoint), thrust);
					if (Form4.GEAR[var])
					{
						thrustPen.Width = 1;
					}
					else
					{
						thrustPen.Width = 2;
					}
					thrustPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(thrustPen, thrust1, thrust2);
					alt1 = alt2;
					alt2 = new Point((counter + startpoint), alt);
					if (Form4.AP[var])
					{
						altPen.Width = 2;
					}
					else
					{
						altPen.Width = 1;
					}
					// Red is restored on every sample, because the QNH shading below recolours
					// this pen.
					altPen.Color = Color.Red;
					altPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(altPen, alt1, alt2);

					// Above 18000 ft with QNH outside 1013–1014, a MistyRose vertical is drawn
					// from y 95 to the altitude point.
					if ((Form4.QNH[var] > 1014 | Form4.QNH[var] < 1013) & Form4.ALT[var] > 18000)
					{
						altPen.Color = Color.MistyRose;
						alt1 = new Point((counter + startpoint), 95);
						g.DrawLine(altPen, alt1, alt2);
					}
					pitch1 = pitch2;
					pitch2 = new Point((counter + startpoint), pitch);
					pitchPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(pitchPen, pitch1, pitch2);
					vsp1 = vsp2;
					vsp2 = new Point((counter + startpoint), vsp);
					vspPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(vspPen, vsp1, vsp2);
					spoil1 = spoil2;
					spoil2 = new Point((counter + startpoint), spoil);
					spoilPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(spoilPen, spoil1, spoil2);
					flap1 = flap2;
					flap2 = new Point((counter + startpoint), flap);
					altPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(flapPen, flap1, flap2);
					aoa1 = aoa2;
					aoa2 = new Point((counter + startpoint), aoa);
					aoaPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(aoaPen, aoa1, aoa2);
					gforce1 = gforce2;
					gforce2 = new Point((counter + startpoint), gforce);
					gforcePen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(gforcePen, gforce1, gforce2);
					bank1 = bank2;
					bank2 = new Point((counter + startpoint), bank);
					bankPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(bankPen, bank1, bank2);
					rud1 = rud2;
					rud2 = new Point((counter + startpoint), rud);
					rudPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(rudPen, rud1, rud2);
					wind1 = wind2;
					wind2 = new Point((counter + startpoint), wind);
					windPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
					g.DrawLine(windPen, wind1, wind2);
					// The wind, course and heading arrows are rotated for every sample but stamped
					// onto the chart only at sample 1 and every 40th sample.
					PBarrow.Image = RotateImage(imgArrow, winddir);
					PBarrowCrs.Image = RotateImage(imgArrowCrs, crs);
					PBarrowHdg.Image = RotateImage(imgArrowHdg, heading);
					if(counter % 40 == 0 | counter == 1) {
						g.DrawImage(PBarrow.Image, new Point(counter + startpoint - 10, IASpoint - 39));
						g.DrawImage(PBarrowCrs.Image, new Point(counter + startpoint - 15, bankpoint - 12));
						g.DrawImage(PBarrowHdg.Image, new Point(counter + startpoint - 10, bankpoint - 7));
					}
					using (Font drawFont = new Font("Calibri", 9))
					using (Graphics gh = Graphics.FromImage(imagechart)) {
						// The readout x is counter with no margin added, and it is only drawn past
						// sample 80 with MainForm.Iasg above 1.
						if (counter > 80 & MainForm.Iasg.Value > 1) {
							gh.DrawString("Alt : ", drawFont, Brushes.Black, counter - 10, 10);
							gh.DrawString("GSP : ", drawFont, Brushes.Black, counter - 10, 22);
							gh.DrawString("IAS : ", drawFont, Brushes.Black, counter - 10, 34);
							gh.DrawString(Convert.ToString(Form4.ALT[var]), drawFont, Brushes.Black, counter + 20, 10);
							gh.DrawString(Convert.ToString(Form4.GSP[var]), drawFont, Brushes.Black, counter + 20, 22);
							gh.DrawString(Convert.ToString(Form4.IAS[var]), drawFont, Brushes.Black, counter + 20, 34);
						}
						// Because counter equals var, counter - (var - tdInfo) is just tdInfo, so
						// the marker sits at tdInfo + 10; for example, touchdown at sample 300
						// draws at x 310. The first two branches only set TD1 and TD2. The last
						// one draws the black touchdown line from y 9 to the current terrain and
						// then sets gray points at the current sample.
						if (play == true & Form4.tdInfo == var) {
							tdPen.Color = Color.Black;
							TD1 = new Point((counter - (var - Form4.tdInfo) + startpoint), 9);
							TD2 = new Point((counter - (var - Form4.tdInfo) + startpoint), terrain);
							gh.DrawString("TD", drawFont, Brushes.Black, (counter - (var - Form4.tdInfo) + startpoint), 10);
						} else if (!TD) {
							tdPen.Color = Color.LightGray;
							TD1 = new Point((counter + startpoint), 9);
							TD2 = new Point((counter + startpoint), terrain);
						} else {
							tdPen.Color = Color.Black;
							TD1 = new Point((counter - (var - Form4.tdInfo) + startpoint), 9);
							TD2 = new Point((counter - (var - Form4.tdInfo) + startpoint), terrain);
							gh.DrawString("TD", drawFont, Brushes.Black, (counter - (var - Form4.tdInfo) + startpoint), 10);
							gh.DrawLine(tdPen, TD1, TD2);
							tdPen.Color = Color.LightGray;
							TD1 = new Point((counter + startpoint), 9);
							TD2 = new Point((counter + startpoint), terrain);
						}
					}

				}
				// The picture box takes the bitmap's size inside an auto-scrolling panel, so a
				// chart wider than the form scrolls horizontally; var is returned to 0 once the
				// replay ends.
				panel1.AutoScroll = true;
				PBFlightChart.Parent = panel1;
				PBFlightChart.Location = System.Drawing.Point.Empty;
				PBFlightChart.ClientSize = PBFlightChart.Image.Size;
				var = 0;
			}
		}
		private void button4_Click(object sender, System.EventArgs e) {
			// The relative path resolves against the working directory. It needs a chart image
			// already loaded and an existing temp folder, or the call throws.
			PBFlightChart.Image.Save("temp\\imagechart.png");
		}
	}
}
