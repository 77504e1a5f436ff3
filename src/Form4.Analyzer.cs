/*
 * Analyses a flight live from FSUIPC data, one timer tick at a time. Each tick refreshes the
 * offset snapshot held in MainForm's static offsets and converts the raw values to knots, feet,
 * degrees and G. It then advances a phase state kept in Form4 fields, latched by flags such as
 * takeoffset, crsset, descenttimeSet, ilss and departed. Each phase change stamps times, fuel,
 * positions and a line in temp\Log.txt, and may show a message in the simulator through the
 * Message offsets. Near the destination it finds the runway and glideslope and starts timerChart
 * or timerChartNoILS. At touchdown it closes the record through onrunway and Checklanding and
 * disposes the analyzer timer. Many fields are also read by MainForm, FlightChart and the chart
 * timers, so the order of assignments within a tick matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Media;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using static FsQC.MainForm;
using static FsQC.FlightChart;

namespace FsQC
{
	public partial class Form4 : Form
	{
		/// <summary>
		/// Runs on every analyzer tick. It reads the simulator through FSUIPC, then moves the
		/// flight through its phases: parked, taxi, takeoff, climb, cruise, descent, approach and
		/// on ground. It also refreshes every label, chart and log line for the current phase.
		/// </summary>
		public void timerAnalyzer_Tick(object sender, EventArgs e)
		{
			// The culture is forced to en-GB on each tick. This keeps '.' as the decimal sign in
			// labels and log lines, and lets the later Convert calls that parse label text work
			// whatever the Windows locale is.
			CultureInfo cI = new CultureInfo("en-GB");
			// Setting the culture on the current thread affects every later format and parse on
			// that thread, not only in this handler.
			Thread.CurrentThread.CurrentCulture = cI;
			Thread.CurrentThread.CurrentUICulture = cI;
			// On FS9 a gear reading of 0 proves the gear retracts. If the aircraft has departed
			// without that reading ever appearing, it is treated as having fixed gear.
			if (MainForm.simversion == "FS9" & MainForm.Gear.Value == 0 & !fs9gear)
			{
				// fs9gear latches on the first zero gear reading. From then on neither branch
				// runs, so gearFixed stays false for the rest of the flight.
				fs9gear = true;
				gearFixed = false;
			}
			else if (MainForm.simversion == "FS9" & departed & !fs9gear)
			{
				gearFixed = true;
			}
			// If any code stops timerWayPoint, the next analyzer tick starts it again. The only
			// exception is a stop made later in the same tick.
			if (!timerWayPoint.Enabled)
			{
				timerWayPoint.Start();
			}
			// The frame-rate box gets the default control colour back before its text is
			// refreshed.
			txtFrameRates.BackColor = SystemColors.Control;
			try
			{
				// Frames per second is 32768 divided by the frame-rate offset. The empty catch
				// swallows the divide-by-zero that happens while the offset still reads 0.
				txtFrameRates.Text = (32768 / MainForm.FrameRate.Value).ToString();
			}
			catch
			{
			}
			// bit is the 151×151 canvas that the parked animation, the airborne live rose and the
			// touchdown wind circle draw on before it is assigned to PBland. It is created fresh
			// every tick.
			Pen blackPen = new Pen(Color.LightGray, 4f);
			Bitmap bit = new Bitmap(151, 151);
			// ApproachType.Value is used directly as an index into approachtype. This line is
			// outside the try that covers the rest of the tick.
			approachT = approachtype[MainForm.ApproachType.Value];
			// A flight-chart counter between 6 and 9 while off the ground means the chart timer
			// started with the aircraft already flying.
			if (counterFlightChart < 10 & counterFlightChart > 5 & MainForm.Ground.Value == 0)
			{
				string w2 = DateTime.Now.ToString("HH:mm:ss");
				// fstimeLocal refreshes currenttime and currenttimesec, and the label and the log
				// line read them right after. AltChart is in metres, and multiplying by 3.2808399
				// gives feet. For example, 1000 m is logged as 3281 ft.
				fstimeLocal();
				lblTaxiout.Text = currenttimesec;
				File.AppendAllText("temp\\Log.txt", w2 + " Started in the air " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL) at: " + currenttimesec + Environment.NewLine);
				label69.Text = "Started in the air at :";
			}
			// Everything from here to the end of the handler runs only while FormRecordLog is
			// closed. While it is open, a tick does nothing beyond the gear, frame-rate and early
			// chart checks above.
			if (!FormRecordLog.open)
			{
				// Iasg is in metres per second, and *3600/1852 converts it to knots. For example,
				// 100 m/s gives 194 knots.
				iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852.0);
				// The wind direction offset uses 65536 for 360°. Magnetic variation is subtracted
				// and the result is wrapped into 0..360. For example, 20000 gives 109.9°, and with
				// 4° of variation that rounds to 106.
				winddirection = Convert.ToInt16(MainForm.Winddirection.Value * 360 / 65536 - Math.Round(mheading));
				if (winddirection < 0)
				{
					winddirection += 360;
				}
				else if (winddirection > 360)
				{
					winddirection -= 360;
				}
				// Windaircraft is used as it is, in knots, for the label, for the gate snapshots
				// and for the cruise wind average.
				wind = MainForm.Windaircraft.Value;
				lblWindcur.Text = string.Format("{0:000}", winddirection) + "°  " + wind + " Knt.";
				lblSpeedcur.Text = iasg + " Knt. GS";
				// w is the wall-clock stamp written at the start of log lines. It is refreshed at
				// several points below, so later lines in the same tick can carry a later time.
				string w = DateTime.Now.ToString("HH:mm:ss");
				// This block animates the parked display. It runs only while the label says
				// "Aircraft Parked" and button4 is enabled.
				if (lblTaxiout.Text == "Aircraft Parked" & button4.Enabled)
				{
					// lat and lon are recomputed from the raw teleport offsets on every parked
					// tick. The parking-spot fields keep the raw offset values, not the converted
					// degrees.
					lat = (double)MainForm.latTeleport.Value * 2.0951091487837895E-15;
					lon = (double)MainForm.lonTeleport.Value * (360.0 / (dd * 65536.0 * 65536.0));
					latParkingspot = MainForm.latTeleport.Value;
					lonParkingspot = MainForm.lonTeleport.Value;
					altParkingspot = MainForm.AltChart.Value;
					altLowParkingspot = MainForm.altTeleportLow.Value;
					hdgParkingspot = MainForm.hdgTeleport.Value;
					pitParkingspot = MainForm.Pitch2.Value;
					// A short interval while parked keeps the animation smooth. Other phases set
					// 50 or 250 ms.
					timerAnalyzer.Interval = 100;
					// The text that was tested is written back, so the same branch is chosen on
					// the next tick.
					lblTaxiout.Text = "Aircraft Parked";
					// animation1 counts up and wraps at 359, animation2 counts down and wraps at
					// 0, and animation3 steps by 2 and wraps at 360. This gives three roses
					// turning at different speeds.
					animation1++;
					if (animation1 > 359)
					{
						animation1 = 0;
					}
					animation2--;
					if (animation2 < 0)
					{
						animation2 = 359;
					}
					animation3++;
					animation3++;
					if (animation3 > 360)
					{
						animation3 = 0;
					}
					// The ring offset shrinks by 1 while its diameter grows by 2, so the centre
					// stays at 75 px in the 151 px bitmap. For example, an offset of 70 with a
					// diameter of 10 has its centre at 75.
					aniMiddle--;
					if (aniMiddle < 1)
					{
						aniMiddle = 75;
						aniCircle = 146;
					}
					aniCircle++;
					aniCircle++;
					if (aniCircle > 146)
					{
						aniCircle = 0;
						aniMiddle = 75;
					}
					aniMiddle2++;
					if (aniMiddle2 > 75)
					{
						aniMiddle2 = 1;
						aniCircle2 = 0;
					}
					aniCircle2--;
					aniCircle2--;
					if (aniCircle2 < 0)
					{
						aniCircle2 = 146;
						aniMiddle2 = 1;
					}
					// animation4 swings between -10 and 40 degrees and reverses at each end, which
					// tilts the plane icon back and forth.
					if (!aniM)
					{
						animation4++;
					}
					else
					{
						animation4--;
					}
					if (animation4 > 40)
					{
						aniM = true;
					}
					if (animation4 < -10)
					{
						aniM = false;
					}
					// The first canvas stacks the three roses turned by animation1..3 with the
					// first ring, and goes to PBland. The second, bitmapG, holds a fixed rose
					// turned by 90°, the tilted plane and the second ring, and goes to
					// PBlandingplane.
					Graphics graphicsPB = Graphics.FromImage(bit);
					imgRwWind = RotateImage(PB1.Image, animation1);
					imgRwHdg = RotateImage(PB2.Image, animation2);
					imgRwCrs = RotateImage(PB3.Image, animation3);
					imgBorder = PBborder.Image;
					graphicsPB.DrawImage(imgRwWind, new Point(0, 0));
					graphicsPB.DrawImage(imgRwHdg, new Point(0, 0));
					graphicsPB.DrawImage(imgRwCrs, new Point(0, 0));
					blackPen = new Pen(Color.Black, 6f);
					graphicsPB.DrawEllipse(blackPen, aniMiddle, aniMiddle, aniCircle, aniCircle);
					img = RotateImage(PB3.Image, 90f);
					img2 = RotateImage(PBplaneL.Image, animation4);
					Bitmap bitmapG = new Bitmap(151, 151);
					Graphics gr = Graphics.FromImage(bitmapG);
					gr.DrawImage(img, new Point(0, 0));
					gr.DrawImage(img2, new Point(0, 0));
					blackPen = new Pen(Color.Black, 6f);
					gr.DrawEllipse(blackPen, aniMiddle2, aniMiddle2, aniCircle2, aniCircle2);
					PBlandingplane.Image = bitmapG;
					PBland.Image = bit;
					// A third canvas draws the live runway rose from wind direction, heading and
					// course rather than from the animation angles, and goes to PBrw.
					Bitmap bitMap = new Bitmap(151, 151);
					Graphics grTakeOff = Graphics.FromImage(bitMap);
					// At rest the ground track means nothing, so the course arrow follows the
					// heading instead.
					if (iasg < 1.0)
					{
						course = heading;
					}
					imgRwWind = RotateImage(PB1.Image, winddirection);
					imgRwHdg = RotateImage(PB2.Image, heading);
					imgRwCrs = RotateImage(PB3.Image, course);
					imgBorder = PBborder.Image;
					grTakeOff.DrawImage(imgRwWind, new Point(0, 0));
					grTakeOff.DrawImage(imgRwHdg, new Point(0, 0));
					grTakeOff.DrawImage(imgRwCrs, new Point(0, 0));
					blackPen = new Pen(Color.LightGray, 4f);
					grTakeOff.DrawEllipse(blackPen, 1f, 1f, 146f, 146f);
					PBrw.Image = bitMap;
				}
				// This handles a landing before any descent phase was set. The touchdown frame is
				// recorded and cruise is marked as not reached. landedNocruise makes it happen
				// only once.
				if (!descenttimeSet & takeoffset & MainForm.Ground.Value == 1 & MainForm.Crash.Value == 0 & !landedNocruise)
				{
					landedNocruise = true;
					// tdInfo and touchDown both take counterFlightChart at this moment, so the
					// chart knows at which count the wheels touched.
					tdInfo = counterFlightChart;
					touchDown = tdInfo;
					// The log line prints takeoffset and descenttimeSet. Because of the condition
					// above, they always read True and False here.
					File.AppendAllText("temp\\Log.txt", w + " Landed cruise alt not reached, TD: " + tdInfo + " TOF " + takeoffset + " DTM " + descenttimeSet + Environment.NewLine);
					lblCruisereached.Text = "Not Reached?";
					lblDescentstart.Text = "NA";
				}
				// This records the first engine start after the aircraft has left the parked
				// state. A beacon that is off at that moment is remembered in beaconoff.
				if (lblTaxiout.Text != "Aircraft Parked" & button4.Enabled && !enginestart && (MainForm.Engine1Start.Value == 1 || MainForm.Engine2Start.Value == 1 || MainForm.Engine3Start.Value == 1 || MainForm.Engine4Start.Value == 1))
				{
					// The parked branch clears enginestart again when all four engines stop. A
					// later start can therefore be recorded again.
					enginestart = true;
					lblEngineStart.Text = currenttimesec;
					File.AppendAllText("temp\\Log.txt", w + " Engine started: " + currenttimesec + Environment.NewLine);
					// GetBit tests bit 2 of the lights word, and a clear bit means the beacon was
					// off at engine start.
					if (!GetBit(MainForm.lights.Value, 2))
					{
						beaconoff = true;
					}
				}
				// While the aircraft is airborne and the flight-chart timer has not started, the
				// chart counter is held at 0.
				if (!timerFlightChart.Enabled & MainForm.Ground.Value == 0)
				{
					counterFlightChart = 0;
				}
				// timedate has the form year-month-day__hour-minute__ followed by the departure
				// and destination ICAO codes. It names copies of the log and is rebuilt before
				// each use below.
				string timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
				timedate = timedate + icaoDep + "-to-" + icaoDes;
				// This try covers the rest of the tick. Its catch stops the analyzer on any
				// exception unless simconnectError is set.
				try
				{
					// The PMDG 777 flap lever index is mapped to a value times 256, so that
					// flapPosition / 256 reads back as the flap figure used everywhere else. For
					// example, index 3 gives 18 * 256 = 4608.
					if (MainForm.pmdg777)
					{
						flapPosition = MainForm.FlapPmdg777.Value;
						// Index 0 stays 0, so flapPosition / 256 is 0. As another example, index 6
						// gives (6 + 30) * 256 = 9216, which reads back as 36.
						if (flapPosition == 1)
						{
							flapPosition *= 256;
						}
						else if (flapPosition == 2)
						{
							flapPosition = (flapPosition + 5) * 256;
						}
						else if (flapPosition == 3)
						{
							flapPosition = (flapPosition + 15) * 256;
						}
						else if (flapPosition == 4)
						{
							flapPosition = (flapPosition + 20) * 256;
						}
						else if (flapPosition == 5)
						{
							flapPosition = (flapPosition + 25) * 256;
						}
						else if (flapPosition == 6)
						{
							flapPosition = (flapPosition + 30) * 256;
						}
					}
					else if (MainForm.pmdg747)
					{
						// For the PMDG 747 and 737 the offset already holds the flap figure, so it
						// is only scaled by 256 to match the generic Flaps offset.
						flapPosition = MainForm.FlapPmdg747.Value * 256;
					}
					else if (MainForm.pmdg737)
					{
						flapPosition = MainForm.FlapPmdg737.Value * 256;
						// Only this branch sets flapPositionTakeoff. For pmdg737 the takeoff flap
						// figure on the ground is read from it instead of from flapPosition.
						flapPositionTakeoff = MainForm.FlapPmdg737.Value * 256;
					}
					else
					{
						// The generic flap offset is used as it is. The code below divides it by
						// 256 to get the flap value.
						flapPosition = MainForm.Flaps.Value;
					}
					// These plan values are copied from the MainForm instance f on every tick. A
					// value that later code in this tick gives to latitDes, longiDes or icaoDes
					// lasts only until the next tick's copy.
					courseflightplan = ((MainForm)(f)).course;
					backcourseflightplan = ((MainForm)(f)).backcourse;
					longiDep = ((MainForm)(f)).longiDep;
					latitDep = ((MainForm)(f)).latitDep;
					longiDes = ((MainForm)(f)).longiDes;
					latitDes = ((MainForm)(f)).latitDes;
					distDest = ((MainForm)(f)).distDest;
					icaoDes = ((MainForm)(f)).icaoDes;
					icaoDep = ((MainForm)(f)).icaoDep;
					pathfsfl = ((MainForm)(f)).pathfsfl;
					// The plan summary and cruise altitude are pushed to FlightChart only while
					// crsAlt is not negative.
					if (!(crsAlt < 0))
					{
						txtIcaoDepDes.Text = icaoDep + " --->> " + icaoDes + "  " + Math.Round(distDest) + " Nm.";
						FlightChart.flightPlan = txtIcaoDepDes.Text;
						FlightChart.crsAlt = ((MainForm)(f)).crsAlt;
					}
					// responseFuel is only used further down, as scratch space for the altimeter
					// correction.
					double responseFuel = 0.0;
					// Process refreshes the whole FSUIPC offset snapshot. Every MainForm offset
					// read below comes from this refresh.
					FSUIPC.FSUIPCConnection.Process();
					pitch2 = MainForm.Pitch2.Value;
					// The vertical speed offset is metres per second times 256. Multiplying by 60
					// * 3.28084 / 256 gives feet per minute. For example, a raw value of 1280 is 5
					// m/s, which is 984 ft/min.
					vst = Math.Round((double)MainForm.Vst.Value * 60.0 * 3.28084 / 256.0);
					// vsp uses the same scale as vst but reads the Vsp offset. vsp feeds the
					// displayed and approach vertical speeds, and vst feeds the phase rules.
					vsp = Math.Round((double)MainForm.Vsp.Value * 60.0 * 3.28084 / 256.0);
					spoilers = MainForm.Spoilers.Value;
					// The IAS offset holds knots times 128.
					ias = MainForm.Ias.Value / 128;
					// A UnitMtrOrFt value of 2 means the altimeter reads in metres, so the value
					// is converted to feet.
					if (MainForm.UnitMtrOrFt.Value != 2)
					{
						ialt = MainForm.Ialt.Value;
					}
					else
					{
						ialt = MainForm.Ialt.Value * 3.2808399;
					}
					// The maximum speed below 10,000 ft is tracked separately from maxIas, and
					// only while below that altitude.
					if (ialt < 10000.0)
					{
						// speedMaxUnder10000 only ever rises within this handler. The label keeps
						// its last value once the aircraft climbs above 10,000 ft.
						if (ias > speedMaxUnder10000)
						{
							speedMaxUnder10000 = ias;
						}
						lblMaxSpeed.Text = speedMaxUnder10000 + " Knt.";
					}
					if (ialt > maxIalt)
					{
						maxIalt = ialt;
					}
					if (ias > maxIas)
					{
						maxIas = ias;
					}
					// speedTD is overwritten with IAS on every tick. At touchdown it therefore
					// holds the last airborne reading, which lblTouch shows.
					speedTD = ias;
					// flaps is the flap figure as displayed. For example, a flapPosition of 4096
					// gives 16.
					flaps = flapPosition / 256;
					iasg = Math.Round((double)MainForm.Iasg.Value * 3600.0 / 1852.0);
					// When a new peak groundspeed is reached, a full snapshot of the aircraft
					// state is taken at that moment.
					if (iasg > speedMaxReached)
					{
						speedMaxReached = Math.Round(iasg);
						speedMaxLat = lat;
						speedMaxLon = lon;
						speedMaxAltW = MainForm.AltChart.Value;
						speedMaxAlt = Math.Round(MainForm.AltChart.Value * 3.2808399);
						speedMaxIalt = Math.Round(MainForm.AltChart.Value * 3.2808399);
						speedMaxTime = gpxdate;
						speedMaxIas = ias;
						speedMaxIasg = Math.Round(iasg);
						speedMaxVst = Math.Round(vst);
						speedMaxWind = wind;
						speedMaxWinddir = winddirection;
						speedMaxCourse = course;
						speedMaxHeading = heading;
						speedMaxDistan = lblDistcur.Text;
						speedMaxThrust = Math.Round(MainForm.Throttle.Value * 100.0);
					}
					// brakes and throttle keep this tick's raw values. throttle is a fraction, so
					// 0.25 means 25%.
					brakes = MainForm.Brakes.Value;
					throttle = MainForm.Throttle.Value;
					// With no destination, the nearest airport (or the one found from the navaid)
					// becomes the landing reference. Array.BinarySearch needs countIcao to be
					// sorted and to contain the ICAO code. A negative result makes the index reads
					// below throw, and that is handled by the outer catch.
					if ((txtIcaoDepDes.Text.Contains("No Fli") | icaoDes == "") && !landingchart)
					{
						if (!findnav)
						{
							alternateIcao = MainForm.icaoNearest;
						}
						int search = Array.BinarySearch(MainForm.countIcao, alternateIcao);
						latitDes = MainForm.countLat[search];
						longiDes = MainForm.countLon[search];
						// Distance returns nautical miles, which is why metres are obtained
						// elsewhere by multiplying by 1852.
						dist = Distance(lat, lon, latitDes, longiDes);
						alternateElev = (double)MainForm.countElev[search];
						alternateDist = dist;
					}
					else
					{
						dist = Distance(lat, lon, latitDes, longiDes);
						distdepart = Distance(lat, lon, latitDep, longiDep);
					}
					// When the aircraft is closer to the departure airport than to the
					// destination, the departure airport becomes the landing reference, which
					// covers a return to the field. Once a landing or takeoff chart or a runway
					// search is active, the reference is no longer changed.
					if (distdepart < dist && icaoDes != "" && !landingchart && !takeoffchart && !rwhdgfind)
					{
						landingdepart = true;
						alternateIcao = icaoDep;
						alternateElev = (double)MainForm.elevDep;
						alternateDist = distdepart;
					}
					else if (icaoDes != "" && !landingchart && !takeoffchart && !rwhdgfind)
					{
						landingdepart = false;
						alternateIcao = icaoDes;
						alternateElev = (double)MainForm.elevDes;
						alternateDist = dist;
					}
					// Once a runway search has run, the reference elevation comes from
					// alterElevLandTake, whichever airport branch ran above.
					if (rwhdgfind)
					{
						alternateElev = alterElevLandTake;
					}
					spoilers = MainForm.Spoilers.Value;
					// gear is the raw gear offset. The tests below treat 0 as up and 16383 as
					// fully down.
					gear = MainForm.Gear.Value;
					// For Fenix aircraft, pitch and bank come from the raw Pitch2 and Bank2
					// offsets, scaled by 360 / constante.
					if (MainForm.nameAircraft.Contains("Fenix"))
					{
						pitch = Math.Round((double)MainForm.Pitch2.Value * (360.0 / constante), 1);
						bank = Math.Round((double)MainForm.Bank2.Value * (360.0 / constante), 1);
					}
					else
					{
						bank = Math.Round(MainForm.Bank.Value, 1);
						pitch = Math.Round(MainForm.Pitch.Value, 1);
					}
					// Glideslope, speed, thrust, pitch and bank extremes are collected only while
					// the landing chart timer runs.
					if (timerChart.Enabled)
					{
						// side is always 1, so the bank comparisons below compare bank itself.
						int side = 1;
						double navneedle = 0.0;
						if (!navlat1set)
						{
							if (!gs)
							{
								// When no localiser position is known, a reference slope is
								// computed once. It uses the height above the field, with
								// elevation converted from feet to metres, over the distance to
								// the nav point plus extraNM in metres. For example, 300 m over 3
								// nm (5556 m) gives atan(0.054) = 3.09°.
								extraNM = rotglide / 10.0 - 0.04;
								slope = Math.Atan((MainForm.AltChart.Value - alternateElev / 3.280839) / ((distnavpoint + extraNM) * 1852.0)) * 57.29578;
								// minGs and maxGs both start at the reference slope, so the first
								// excursion in either direction is measured from it.
								maxGs = (minGs = slope);
								File.AppendAllText("temp\\Log.txt", w + " slope extraNM elev " + slope + "  extra NM: " + extraNM + "  elev Alternate: " + alternateElev + Environment.NewLine);
								gs = true;
							}
							// While no localiser position is known, slopedegrees follows the
							// reference slope. Once navlat1set is true it keeps whatever value it
							// was last given.
							slopedegrees = slope;
						}
						if (maxGsp < iasg)
						{
							maxGsp = iasg;
						}
						if (maxVsp < vsp)
						{
							maxVsp = vsp;
						}
						if (maxThrust < Math.Round(MainForm.Throttle.Value * 100.0))
						{
							maxThrust = Math.Round(MainForm.Throttle.Value * 100.0);
						}
						// Pitch is negated wherever it is shown or compared, so a negative raw
						// pitch reads as a positive angle. maxPitch and minPitch hold these
						// negated values.
						if (maxPitch < pitch * -1.0)
						{
							maxPitch = pitch * -1.0;
						}
						if (maxBank < bank * (double)side)
						{
							maxBank = bank;
						}
						if (iasg < minGsp)
						{
							minGsp = iasg;
						}
						if (vsp < minVsp)
						{
							minVsp = vsp;
						}
						// Minimum thrust is recorded only above 60 ft over the reference
						// elevation, so idle thrust in the flare does not count.
						if (Math.Round(MainForm.Throttle.Value * 100.0) < minThrust && MainForm.AltChart.Value * 3.2808399 - alternateElev > 60.0)
						{
							minThrust = Math.Round(MainForm.Throttle.Value * 100.0);
						}
						if (pitch * -1.0 < minPitch)
						{
							minPitch = pitch * -1.0;
						}
						if (bank * (double)side < minBank)
						{
							minBank = bank;
						}
						if (!vsppeak && vsp < minVspPeak)
						{
							minVspPeak = vsp;
						}
						if (!vsppeak && maxVspPeak < vsp)
						{
							maxVspPeak = vsp;
						}
						// vsppeak counts each swing where the deepest descent rate exceeds the
						// highest rate by more than 400 ft/min. It is re-armed once the vertical
						// speed comes back above -100 ft/min.
						if (Math.Abs(minVspPeak) - Math.Abs(maxVspPeak) > 400.0 && !vsppeak)
						{
							vsppeak = true;
							vspPeak++;
						}
						if (vsp > -100.0 && vsppeak)
						{
							// -40000 is below any rate the aircraft reaches, so the next sample
							// becomes the new maximum once the swing is re-armed.
							maxVspPeak = -40000.0;
							minVspPeak = 0.0;
							vsppeak = false;
						}
						if (navlat1set)
						{
							navneedle = MainForm.Glideneedle.Value;
							// A glide needle beyond ±50 counts one deviation. It is re-armed only
							// after the needle is back inside ±15 but not exactly 0.
							if ((navneedle < -50.0 && !gspeak) || (navneedle > 50.0 && !gspeak))
							{
								gspeak = true;
								gsPeak++;
							}
							if ((navneedle > -15.0 && navneedle < 0.0 && gspeak) || (navneedle < 15.0 && navneedle > 0.0 && gspeak))
							{
								gspeak = false;
							}
						}
						else
						{
							// Without a localiser, the path angle is computed from height and
							// distance. It counts one deviation when it leaves slopedegrees by
							// more than 0.25°. It is re-armed, and the min/max are reset, once it
							// is back within 0.1°.
							navneedle = Math.Atan((MainForm.AltChart.Value - alternateElev / 3.280839) / ((distnav + extraNM) * 1852.0)) * 57.29578;
							// Only a positive angle is tested. A height at or below the reference
							// elevation gives zero or less and is ignored.
							if (navneedle > 0.0)
							{
								if (navneedle < slopedegrees - 0.25 && !gspeak)
								{
									// minGs and maxGs record the angle at the moment an excursion
									// starts, not the extreme reached during it.
									minGs = navneedle;
									gspeak = true;
									gsPeak++;
								}
								if (navneedle > slopedegrees + 0.25 && !gspeak)
								{
									maxGs = navneedle;
									gspeak = true;
									gsPeak++;
								}
								if (navneedle > slopedegrees - 0.1 && navneedle < slopedegrees + 0.1 && gspeak)
								{
									gspeak = false;
									maxGs = (minGs = slopedegrees);
								}
							}
						}
					}
					// The G-force offset is divided by 6.24, times 100, then divided by 10000. For
					// example, 624 gives 1.00 G.
					gforceTD = Math.Round(MainForm.Gforce.Value / 6.24 * 100.0 / 10000.0, 2);
					gforce = Math.Round(MainForm.Gforce.Value / 6.24 * 100.0 / 10000.0, 2);
					aoa = Math.Round((MainForm.AOA.Value / 182.03 - 174.0) / -12.0 + 0.7, 1);
					if (MainForm.version == "FS2020")
					{
						// The autopilot altitude is metres times 65536. It is converted to feet
						// and rounded to the nearest 100. For example, 3048 m gives 10,000 ft.
						// FS2020 uses a different offset for it.
						apaltitude = Convert.ToInt32(Math.Round(MainForm.Apaltitude2.Value / 65536 * 3.28084 / 100.0));
						apaltitude *= 100;
					}
					else
					{
						apaltitude = Convert.ToInt32(Math.Round(MainForm.Apaltitude.Value / 65536 * 3.28084 / 100.0));
						apaltitude *= 100;
					}
					vst = Math.Round((double)MainForm.Vst.Value * 60.0 * 3.28084 / 256.0);
					// The division by 65536 and the feet factor mean Galt4 holds metres times
					// 65536. For example, 100 m gives 328 ft.
					galt = Math.Round(MainForm.Galt4.Value / 65536 * 3.2808399);
					// mheading uses 65536 for 360°, so 3641 gives 20°. The wind block at the start
					// of the tick uses the value set here on the previous tick.
					mheading = MainForm.Mheading.Value * 360 / 65536;
					// Heading comes in radians. It is converted to degrees, reduced by magnetic
					// variation and wrapped into 1..360, so 0 is shown as 360.
					heading = Convert.ToInt16((double)MainForm.Heading.Value * 57.2957795 - mheading);
					if (!(heading > 0))
					{
						heading += 360;
					}
					if (heading > 360)
					{
						heading -= 360;
					}
					// Course is in radians like Heading, but no magnetic variation is subtracted
					// from it.
					course = Convert.ToInt16(Math.Round((double)MainForm.Course.Value * 57.2957795));
					// A course of 0 is shown as 360, to match the heading wrap.
					if (course == 0)
					{
						course = 360;
					}
					if (simversion == "FS9")
					{
						// On FS9, Fueltotal.Value is replaced by MainForm.fueltotalgal, and every
						// fuel figure below reads it.
						MainForm.Fueltotal.Value = Convert.ToInt32(MainForm.fueltotalgal);
					}
					// ground is a local copy. The crash branches below force it to 1 so that the
					// touchdown block runs, without changing the offset.
					ground = MainForm.Ground.Value;
					// Any tick spent on the ground sets timetakeoffset. The airborne-start branch
					// below can therefore run only when the analyzer begins with the aircraft
					// already flying faster than 20 m/s.
					if (ground == 1)
					{
						timetakeoffset = true;
					}
					// Started in the air: takeoff-only fields are set to "NA", and the start time,
					// fuel and timers are initialised from this moment.
					if (!timetakeoffset && ground == 0 && MainForm.Iasg.Value > 20.0)
					{
						lblCrsAlt.Text = string.Format("{0:N0}", crsAlt) + " Ft.   " + string.Format("{0:000}", courseflightplan) + "° - " + string.Format("{0:000}", backcourseflightplan) + "°";
						timetakeoffset = true;
						departed = false;
						lblClimbDur.Text = "0 min.";
						// Flap labels beyond the aircraft's number of stages are blanked. For
						// example, Numberflaps 4 blanks stages 5 to 8.
						if (MainForm.Numberflaps.Value < 5)
						{
							lblf5.Text = "";
							lblFlap5.Text = "";
						}
						if (MainForm.Numberflaps.Value < 6)
						{
							lblf6.Text = "";
							lblFlap6.Text = "";
						}
						if (MainForm.Numberflaps.Value < 7)
						{
							lblf7.Text = "";
							lblFlap7.Text = "";
						}
						if (MainForm.Numberflaps.Value < 8)
						{
							lblf8.Text = "";
							lblFlap8.Text = "";
						}
						mheading = MainForm.Mheading.Value * 360 / 65536;
						// The cruise averages are seeded from the current heading, course and
						// wind. Only a negative heading is wrapped here.
						crsHeadingAvg = Convert.ToInt16(Math.Round(MainForm.Heading.Value * 57.2957795 - mheading));
						if (crsHeadingAvg < 0.0)
						{
							crsHeadingAvg += 360.0;
						}
						crsCourseAvg = Convert.ToInt16(Math.Round(MainForm.Course.Value * 57.2957795));
						crsWindAvg = winddirection;
						// A gear value of 16383 means the gear is fully down. The gear snapshot is
						// taken only for aircraft with retractable gear.
						if (MainForm.Retractablegear.Value != 0 && gear == 16383)
						{
							crsgear = course;
							hdggear = Convert.ToInt16(heading);
							gearalt = ialt;
							gearspeed = ias;
							windgear = wind;
							winddirgear = winddirection;
							distgear = Math.Round(dist);
							latgear = lat;
							longear = lon;
							pitchgear = pitch;
						}
						// An empty taxiout means no taxi-out was seen on the ground. The takeoff
						// fields are therefore filled with "NA" or the current air state.
						if (taxiout == "" && MainForm.Iasg.Value > 20.0)
						{
							if (flapPosition / 256 > 0)
							{
								lblFlapup.Text = "Flaps not retracted";
							}
							if (flaptakeoff > 0.0 && flaptakeoff < 1.0)
							{
								lblflap.Text = "No Flaps Set";
							}
							lblTakeoffroll.Text = takeoffroll;
							tempDep = MainForm.Temperature.Value / 256;
							lblWindrunway.Text = winddirrunway + "° " + windrunway + " Knt.   " + tempDep + " °C";
							lblStartroll.Text = airbornspeed + " Knt.";
							// fstime and fstimeLocal both update currenttime, so each value must
							// be copied before the next call overwrites it.
							fstime();
							taxiout = takeofftime;
							taxiout = currenttime;
							fstimeLocal();
							taxioutlocal = currenttime;
							takeofftimelocal = currenttime;
							// TD starts as the local hour, and TDF as local minus UTC hour. For
							// example, local 14 with UTC 12 gives TDF = 2.
							TD = MainForm.LocalHour.Value;
							TDF = TD - MainForm.zuluHour.Value;
							lblThrust.Text = "NA";
							lblTakeoffroll.Text = "NA";
							lblTakeoff2.Text = currenttime ?? "";
							lblDeparture.Text = currenttime ?? "";
							lblWindrunway.Text = "NA";
							lblTakeoffW.Text = "NA";
							lblStartroll.Text = "NA";
							if (MainForm.Gear.Value == 0)
							{
								lblGearup.Text = "NA";
							}
							if (flapPosition / 256 == 0)
							{
								lblFlapup.Text = "NA";
							}
							if (MainForm.Ap.Value == 1)
							{
								lblApon.Text = "NA";
							}
							if (MainForm.At.Value == 1)
							{
								lblAt.Text = "NA";
							}
							// takeofftime is still empty only if nothing earlier stamped it. This
							// inner block then starts the flight clock from the air.
							if (takeofftime == "" && MainForm.Iasg.Value > 20.0)
							{
								fstime();
								takeofftime = currenttimesec;
								taxiout = currenttime;
								fstimeLocal();
								taxioutlocal = currenttime;
								takeofftimelocal = currenttime;
								// A sim time of "00 : 00" is treated as not yet valid, so nothing
								// is started until a real time arrives.
								if (taxioutlocal != "00 : 00")
								{
									// Three label texts count as "no plan loaded". autoPlan then
									// runs, except on FS9.
									if (((MainForm)(f)).lblFlightplan.Text == "No Flightplan Loaded, please load or make a flightplan." || ((MainForm)(f)).lblFlightplan.Text == "PLN" || ((MainForm)(f)).lblFlightplan.Text == "")
									{
										if (MainForm.simversion != "FS9")
										{
											autoPlan();
										}
									}
									fuelstart = MainForm.Fueltotal.Value;
									fuelstartLBS = MainForm.FueltotalLBS.Value;
									// The flight-chart and position timers start only once a valid
									// sim time has been seen.
									timerFlightChart.Start();
									w = DateTime.Now.ToString("HH:mm:ss");
									fuelConstante = MainForm.fuelFlow1.Value + MainForm.fuelFlow2.Value + MainForm.fuelFlow3.Value + MainForm.fuelFlow4.Value;
									// Fuel flow is clamped to at least 1.
									if (fuelConstante < 1.0)
									{
										fuelConstante = 1.0;
									}
									File.AppendAllText("temp\\Log.txt", w + " Started in the air " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL) at: " + taxioutlocal + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " Determine Fuel Flow: " + Math.Round(fuelConstante) + "  Thrust: " + lblThrustPr.Text + Environment.NewLine);
									label69.Text = "Started in the air at :";
									lblTaxiout.Text = taxioutlocal;
									timerLatLon.Start();
									lblflap.Text = "NA";
									if (simversion != "FS9")
									{
										if (MainForm.Retractablegear.Value != 0)
										{
											// Gear counts as down when either the generic or the
											// pmdg gear offset is above 0.
											if ((double)MainForm.Gear.Value > 0.0 || (double)MainForm.GearPmdg.Value > 0.0)
											{
												lblGearup.Text = "Gear Down";
											}
										}
										else
										{
											lblGearup.Text = "Fixed";
											gearFixed = true;
										}
									}
									if (simversion == "FS9" & (double)MainForm.Gear.Value > 0.0)
									{
										if ((double)MainForm.Gear.Value > 0.0)
										{
											lblGearup.Text = "Gear Down";
										}
									}
									// An airborne start presets index 1 of the four light arrays:
									// taxi and nav lights on, landing and strobe lights off.
									taxiLights[1] = true;
									landingLights[1] = false;
									strobeLights[1] = false;
									navLights[1] = true;
								}
							}
							vst = Math.Round((double)MainForm.Vst.Value * 60.0 * 3.28084 / 256.0);
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " " + label69.Text + " " + taxioutlocal + Environment.NewLine);
							// Start fuel is set again after the inner block. It therefore holds
							// this tick's fuel even when the sim time was not yet valid.
							fuelstart = MainForm.Fueltotal.Value;
							fuelstartLBS = MainForm.FueltotalLBS.Value;
						}
					}
					// With the Alt flag set, the indicated altitude comes from Ialt2 and is
					// corrected by (QNH - 1013) * 29.5 ft. Koll is hPa times 16. For example, a
					// raw 16368 is 1023 hPa and adds 295 ft.
					if (MainForm.Alt.Value == 1)
					{
						ialt = MainForm.Ialt2.Value;
						responseFuel = (double)MainForm.Koll.Value;
						responseFuel = (MainForm.Koll.Value / 16 - 1013) * 29.5;
						ialt += responseFuel;
					}
					// The distances to the two reference airports feed the flying-limits check
					// below.
					distmaxLGAV = Math.Round(Distance(lat, lon, latLGAV, lonLGAV));
					distmaxLGIR = Math.Round(Distance(lat, lon, latLGIR, lonLGIR));
					// access is cleared whenever MainForm.virusaccess is set, and nothing in this
					// handler sets it back.
					if (MainForm.virusaccess)
					{
						access = false;
					}
					// If the sim version offset differs from the sim remembered at start, all
					// analyzer timers stop and the user is told to restart.
					if (!(MainForm.simMem == (double)MainForm.Fsversion.Value) & (double)MainForm.Fsversion.Value != 0.0)
					{
						// analyzer is set true here, and the touchdown block sets it false.
						analyzer = true;
						File.AppendAllText("temp\\Log.txt", w + " Wrong sim loaded " + MainForm.simMem + " " + MainForm.Fsversion.Value + Environment.NewLine);
						timerAnalyzer.Stop();
						timerChart.Stop();
						timerFlightChart.Stop();
						timerWayPoint.Stop();
						timerChartNoILS.Stop();
						timerMinimize.Stop();
						// A TopMost form is used as the owner, so the message box appears above
						// other windows.
						Form form = new Form();
						form.TopMost = true;
						MessageBox.Show(form, "Another sim is loaded, You must restart FsQC\nAnalyzer has stopped", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					// Limits check, made only while airborne and without access. More than 190 nm
					// from either reference airport, after the stopwatch has passed 60 s, stops
					// the analysis. Between 180 and 190 nm a single warning is posted, and it is
					// re-armed once the aircraft is back within 180 nm of both.
					if (!access && MainForm.Ground.Value == 0 && !warningLimits)
					{
						// The stopwatch stops just after 61 s. ElapsedMilliseconds then stays
						// above 60000, so the 190 nm test below applies from then on.
						if (stopWatch.ElapsedMilliseconds > 61000L)
						{
							stopWatch.Stop();
						}
						if ((distmaxLGAV > 190.0 || distmaxLGIR > 190.0) && stopWatch.ElapsedMilliseconds > 60000L)
						{
							File.AppendAllText("temp\\Log.txt", w + " Analyzer stopped, not registered 1" + Environment.NewLine);
							MainForm.Message.Value = "Flight Analysis has stopped, you are flying out of the limits. Consider Activation.";
							// Process("Message") sends only the offsets in the group named
							// "Message", that is the text and its display time.
							short messagetime = -50;
							MainForm.MessageTime.Value = messagetime;
							FSUIPC.FSUIPCConnection.Process("Message");
							timerAnalyzer.Stop();
							button1.Enabled = false;
							button2.Enabled = false;
							hide.Enabled = false;
							analyzerStop = true;
							// timerLimits switches to a 1 s interval once the analysis has
							// stopped.
							timerLimits.Interval = 1000;
							timerChart.Stop();
							timerFlightChart.Stop();
							timerWayPoint.Stop();
							timerChartNoILS.Stop();
							if (!program_access)
							{
								File.AppendAllText("temp\\Log.txt", w + " Analyzer stopped, not registered 2" + Environment.NewLine);
								Form form2 = new Form();
								form2.TopMost = true;
								MessageBox.Show(form2, "You are not flying in the limits. \n\nFlight analyzer has stopped, consider activation.\n\nThe program fully works at airport Athene (LGAV) and\nairport Iraklion (LGIR) in Greece.\nYou can maximum fly to a distance of 180 Nm.\nSee also the readme.txt file\n\nYour free activation is now over. The program will terminate\n\nPlease contact support if you think this is not right.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								// Without program access the process exits right after the message
								// box is closed.
								Environment.Exit(0);
							}
							SystemSounds.Asterisk.Play();
							// warningLimits then blocks the whole limits check on every later
							// tick.
							warningLimits = true;
						}
						else if ((distmaxLGAV > 180.0 || distmaxLGIR > 180.0) && (distmaxLGIR < 190.0 || distmaxLGAV < 190.0) && !message)
						{
							MainForm.Message.Value = "Warning, you are flying out of the limits of FsQC....  Take required actions....  If you ignore this FsQC will stop!!!";
							short messagetime = -50;
							MainForm.MessageTime.Value = messagetime;
							FSUIPC.FSUIPCConnection.Process("Message");
							message = true;
						}
						if (distmaxLGAV < 180.0 && distmaxLGIR < 180.0 && message)
						{
							message = false;
						}
					}
					// On the ground before takeoff: this covers parked, taxi-out and takeoff-roll
					// bookkeeping.
					if (ground == 1 & !departed & !takeoffset)
					{
						// On the ground, crsAlt is re-read from the plan on every tick, so a plan
						// change before takeoff updates the cruise target.
						crsAlt = ((MainForm)(f)).crsAlt;
						lblCrsAlt.Text = string.Format("{0:N0}", crsAlt) + " Ft.   " + string.Format("{0:000}", courseflightplan) + "° - " + string.Format("{0:000}", backcourseflightplan) + "°";
						if (simversion != "FS9")
						{
							if (MainForm.Retractablegear.Value == 0)
							{
								lblGearup.Text = "Fixed";
								gearFixed = true;
							}
							else if ((double)MainForm.Gear.Value > 0.0)
							{
								lblGearup.Text = "Gear Down";
							}
						}
						else if ((double)MainForm.Gear.Value > 0.0)
						{
							lblGearup.Text = "Gear Down";
						}
						iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852.0);
						lblSpeedcur.Text = iasg + " Knt. GS";
						lblDistcur.Text = string.Format("{0:N0}", dist) + " Nm.";
						int responseFlaps = 0;
						// The detent count is derived as 16383 / NumberflapsAlter. An offset value
						// of 0 leaves the count at 0.
						if (MainForm.NumberflapsAlter.Value != 0)
						{
							// For example, NumberflapsAlter 2047 gives 16383 / 2047 = 8, which
							// keeps all eight flap labels.
							responseFlaps = 16383 / MainForm.NumberflapsAlter.Value;
						}
						// FS9 uses the Numberflaps offset for the stage count instead of the
						// derived figure.
						if (simversion == "FS9")
						{
							if (MainForm.Numberflaps.Value < 5)
							{
								lblf5.Text = "";
								lblFlap5.Text = "";
							}
							if (MainForm.Numberflaps.Value < 6)
							{
								lblf6.Text = "";
								lblFlap6.Text = "";
							}
							if (MainForm.Numberflaps.Value < 7)
							{
								lblf7.Text = "";
								lblFlap7.Text = "";
							}
							if (MainForm.Numberflaps.Value < 8)
							{
								lblf8.Text = "";
								lblFlap8.Text = "";
							}
						}
						else
						{
							if (responseFlaps < 5)
							{
								lblf5.Text = "";
								lblFlap5.Text = "";
							}
							if (responseFlaps < 6)
							{
								lblf6.Text = "";
								lblFlap6.Text = "";
							}
							if (responseFlaps < 7)
							{
								lblf7.Text = "";
								lblFlap7.Text = "";
							}
							if (responseFlaps < 8)
							{
								lblf8.Text = "";
								lblFlap8.Text = "";
							}
						}
						lblAltcur.Text = string.Format("{0:N0}", galt + " Ft. AGL RW");
						w = DateTime.Now.ToString("HH:mm:ss");
						// On the ground these labels are refreshed from the current snapshot, just
						// as the airborne block does further down.
						lblVScurrent.Text = string.Format("{0:N0}", vsp) + " Ft/m.";
						fstimeLocal();
						lblTimefs.Text = currenttime;
						lblTemp.Text = MainForm.Temperature.Value / 256 + "°C";
						fstimeLocal();
						// The first movement above 0.5 m/s, with a valid sim time, marks the start
						// of taxi-out. iasgset makes that happen once.
						if (MainForm.Iasg.Value > 0.5 && !iasgset && !(currenttime == "00 : 00") && !(taxioutlocal == "00 : 00"))
						{
							if (((MainForm)(f)).lblFlightplan.Text == "No Flightplan Loaded, please load or make a flightplan." || ((MainForm)(f)).lblFlightplan.Text == "PLN" || ((MainForm)(f)).lblFlightplan.Text == "")
							{
								if (MainForm.simversion != "FS9")
								{
									autoPlan();
								}
							}
							// taxioutlocalSec is the time that lblTaxiout shows while the aircraft
							// moves on the ground.
							taxioutlocalSec = currenttimesec;
							// If an engine already runs at first movement, this counts as a taxi.
							// Otherwise the start label becomes "Push Back at:".
							if ((double)MainForm.Engine1Start.Value == 1.0 || (double)MainForm.Engine2Start.Value == 1.0 || (double)MainForm.Engine3Start.Value == 1.0 || (double)MainForm.Engine4Start.Value == 1.0)
							{
								enginestartPark = true;
							}
							else
							{
								enginestartPark = false;
								label69.Text = "Push Back at:";
							}
							fuelstart = MainForm.Fueltotal.Value;
							fuelstartLBS = MainForm.FueltotalLBS.Value;
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " Taxi Out: " + currenttimesec + Environment.NewLine);
							getLights(1);
							// findRunwayWidth and bgwTaxi start the taxi monitoring at the nearest
							// airport. RunWorkerAsync throws when the worker is busy, hence the
							// IsBusy check.
							findRunwayWidth(MainForm.icaoNearest);
							if (!bgwTaxi.IsBusy)
							{
								bgwTaxi.RunWorkerAsync();
							}
							timerLatLon.Start();
							timerWayPoint.Start();
							// Taxi-out resets counterFlightChart to 0 and clears searchDep, so
							// chart counting and the departure search start from here.
							counterFlightChart = 0;
							searchDep = false;
							iasgset = true;
							fstime();
							taxiout = currenttime;
							fstimeLocal();
							taxioutlocal = currenttime;
							lblPrecipTaxiOut.Visible = false;
							weatherPrecipTaxiOut = precipitation();
							lblPrecipTaxiOut.Text = precipTaxiOut ?? "";
							// The GPS file starts either a single Flight track or a Departure
							// track for the three-track layout. Cruise and Descent tracks are
							// appended to filegpx2 later.
							if (GpsLogging)
							{
								if (gpsTrack3)
								{
									MakeGpx("Departure");
									File.AppendAllText("temp\\Log.txt", w + " GPS log Departure (3 tracks) " + Environment.NewLine);
								}
								else
								{
									MakeGpx("Flight");
									File.AppendAllText("temp\\Log.txt", w + " GPS log Flight (1 track) " + Environment.NewLine);
								}
								altAircraft = galt;
								if (extData)
								{
									MakeGpxExt(" ");
									File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
								}
								timerGpx.Start();
								File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
							}
							timerFlightChart.Start();
							File.AppendAllText("temp\\Log.txt", w + " Timer Flight Chart enabled: " + timerFlightChart.Enabled + Environment.NewLine);
						}
						// flapChange is always 0, so the takeoff flap is the current flap figure.
						int flapChange = 0;
						if (MainForm.pmdg737)
						{
							flaptakeoff = flapPositionTakeoff / 256 + flapChange;
						}
						else
						{
							flaptakeoff = flapPosition / 256 + flapChange;
						}
						// Throttle at 25% or more stamps the takeoff-thrust time, the roll start
						// point and the taxi fuel. Dropping back below 25% re-arms it.
						if (MainForm.Throttle.Value < 0.25 && timethrustset)
						{
							timethrustset = false;
							takeoffthrust = ".....";
						}
						if (MainForm.Throttle.Value >= 0.25 && !timethrustset)
						{
							fstimeLocal();
							takeoffthrust = currenttimesec;
							// latStart and lonStart mark where thrust was set. The roll distance
							// below is measured from this point.
							lonStart = (double)MainForm.lonTeleport.Value * (360.0 / (dd * 65536.0 * 65536.0));
							latStart = (double)MainForm.latTeleport.Value * 2.0951091487837895E-15;
							longiDes = ((MainForm)(f)).longiDes;
							latitDes = ((MainForm)(f)).latitDes;
							// Taxi fuel is first taken here at thrust-up. While not parked it is
							// recomputed on every tick further down.
							fuelTaxout = fuelstart - MainForm.Fueltotal.Value;
							fuelTaxoutLBS = fuelstartLBS - MainForm.FueltotalLBS.Value;
							timethrustset = true;
						}
						if (takeoffthrust == "")
						{
							lblThrust.Text = ".....";
						}
						else
						{
							lblThrust.Text = takeoffthrust;
						}
						lblThrustPr.Text = Math.Round(MainForm.Throttle.Value * 100.0) + "%";
						// The four engine fuel flows are summed and kept at 1 or more. The same
						// figure is logged at takeoff.
						fuelConstante = MainForm.fuelFlow1.Value + MainForm.fuelFlow2.Value + MainForm.fuelFlow3.Value + MainForm.fuelFlow4.Value;
						if (fuelConstante < 1.0)
						{
							fuelConstante = 1.0;
						}
						maxGrossW = MainForm.MaxGrossW.Value;
						// Takeoff weight in lbs is payload / 256 plus fuel gallons times weight
						// per gallon.
						totalwdepart = Math.Round(MainForm.Payload.Value / 256 + MainForm.Fueltotal.Value * MainForm.fuelWpG);
						// 0.45359237 converts pounds to kilograms. For example, 150,000 lbs shows
						// as 68,039 kg.
						lblTakeoffW.Text = string.Format("{0:N0}", totalwdepart) + " lbs. " + string.Format("{0:N0}", totalwdepart * 0.45359237) + " kg.";
						ias = MainForm.Ias.Value / 128;
						// An empty taxiout means taxi-out has not started, which is the state the
						// parked branches key on.
						if (taxiout == "")
						{
							lblTaxiout.Text = "Aircraft Parked";
						}
						else if (MainForm.Iasg.Value > 0.5)
						{
							if (!playsound && !bgwTaxi.IsBusy)
							{
								Raas();
							}
							lblTaxiout.Text = taxioutlocalSec;
						}
						tempDep = MainForm.Temperature.Value / 256;
						lblWindrunway.Text = string.Format("{0:000}", winddirection) + "° " + MainForm.Windaircraft.Value + " Knt.   " + tempDep + " °C";
						// A second Process in the same tick refreshes the snapshot before
						// groundspeed and takeoff time are re-read.
						FSUIPC.FSUIPCConnection.Process();
						iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852.0);
						// takeofftime and airborn are rewritten on every ground tick. When the
						// wheels leave they therefore hold the time of the last ground tick.
						fstime();
						takeofftime = currenttimesec;
						airborn = currenttimesec;
						roll = iasg;
						fstimeLocal();
						string takeofftimeLocalShort = currenttimesec;
						// Above 40% throttle and moving, the roll distance from the thrust start
						// point is updated. Distance gives nautical miles, and multiplying by 1852
						// gives metres.
						if (MainForm.Throttle.Value > 0.4 & MainForm.Iasg.Value > 0.5)
						{
							// For example, 0.8 nm gives 1,482 m, and the label shows 4,861 ft.
							rolll = Distance(lat, lon, latStart, lonStart) * 1852.0;
							latEnd = lat;
							lonEnd = lon;
							takeOffTimeDebrief = curtime;
							lblTakeoff2.Text = takeofftimeLocalShort + "   " + ias + " Knt. " + Math.Round(ias * 1.852) + " Km.";
							takeOffGsp = Math.Round(iasg) + " Knt.  " + Math.Round(iasg * 1.852) + " Km.";
							lblTakeoffroll.Text = string.Format("{0:N0}", rolll) + " M. " + string.Format("{0:N0}", rolll * 3.28084) + " Ft.     ";
							lblDeparture.Text = currenttime;
							TD = MainForm.LocalHour.Value;
							TDF = TD - MainForm.zuluHour.Value;
						}
						// The start of the roll is latched once: throttle over 25%, brakes under
						// 14000, and moving. takeoffdist, dev3 and distnm are copied as they
						// stand.
						if (MainForm.Throttle.Value > 0.25 && MainForm.Brakes.Value < 14000 && !rollingSet && MainForm.Iasg.Value > 0.5)
						{
							distSr = takeoffdist;
							devSr = dev3;
							windSr = wind;
							// This is the wind direction relative to the ground track, offset by
							// 90°.
							winddirSr = Convert.ToInt32((double)(MainForm.Winddirection.Value * 360 / 65536 - Convert.ToInt32(Math.Round((double)MainForm.Course.Value * 57.2957795))) + 90.0);
							counterSr = distnm;
							lblStartroll.Text = currenttimesec;
							rollingSet = true;
							vertical = counterFlightChart;   // the flight chart's take-off box starts here
						}
						// At 25% throttle or less, the start-roll state is cleared, so an aborted
						// run-up does not leave stale takeoff data.
						if (MainForm.Throttle.Value <= 0.25)
						{
							deviationTOMax = 0.0;
							rollingSet = false;
							lblStartroll.Text = ".....";
							lblTakeoff2.Text = ".....";
							lblTakeoffroll.Text = ".....";
						}
						// The taxi figures build up only while the aircraft moves and is not shown
						// as parked.
						if (iasg > 0.0 && lblTaxiout.Text != "Aircraft Parked")
						{
							taxiOutSpeed = iasg;
							// The taxi out phase of the debrief, until the take-off capture on the runway.
							if (!timerTakeOff.Enabled)
							{
								// getParameters(1) runs only while timerTakeOff is stopped.
								getParameters(1);
							}
							if (counttaxiOut == 0)
							{
								taxiOutSpeedaverage = taxiOutSpeed;
							}
							if (iasg > 5.0)
							{
								// Above 5 knots the taxi light and the nav light are each sampled
								// once. Both branches call getLights(1), and the flag that is set
								// (…checked or …Dchecked) records whether the light was on or off.
								if (!taxilightchecked)
								{
									if (GetBit(MainForm.lights.Value, 4))
									{
										getLights(1);
										taxilightchecked = true;
									}
									else if (!GetBit(MainForm.lights.Value, 4))
									{
										getLights(1);
										taxilightDchecked = true;
									}
								}
								if (!navlightchecked)
								{
									if (GetBit(MainForm.lights.Value, 1))
									{
										getLights(1);
										navlightchecked = true;
									}
									else if (!GetBit(MainForm.lights.Value, 1))
									{
										getLights(1);
										navlightDchecked = true;
									}
								}
							}
							int pushbackInt = 0;
							pushbackInt = MainForm.PushBack.Value;
							if (pushbackInt == 0 || pushbackInt == 1 || pushbackInt == 2)
							{
								getLights(1);
							}
							// The taxi speed average is weighted by the seconds elapsed between
							// samples. The seconds counter wraps at 60, so a move from 58 to 2
							// counts as 4 s.
							minutCrs = MainForm.second.Value;
							if (!bufset)
							{
								buffer = minutCrs;
								bufset = true;
							}
							acceleration = minutCrs - buffer;
							if (acceleration < 0)
							{
								acceleration += 60;
							}
							// Ticks within the same second add 0. The tick on which the second
							// changes adds the full gap, and buffer is re-seeded on the next tick.
							counttaxiOutA += acceleration;
							if (!(buffer == minutCrs))
							{
								bufset = false;
								if (counttaxiOut > 0)
								{
									// The first change only seeds the average. Weighting by
									// elapsed seconds starts with the next change.
									taxiOutSpeedaveragebuf += taxiOutSpeed * acceleration;
									taxiOutSpeedaverage = Math.Round(taxiOutSpeedaveragebuf / counttaxiOutA);
								}
								counttaxiOut++;
							}
							// Distance is the average knots divided by 3600, times the seconds
							// elapsed. For example, 12 knots over 300 s gives 1.0 nm.
							distTaxiOut = taxiOutSpeedaverage / 3600.0 * counttaxiOutA;
							lblTaxioutDist.Text = string.Format("{0:0.0}", Math.Round(distTaxiOut, 1)) + " Nm.";
						}
						// flaptakeoff follows the flap setting on every ground tick until
						// departure, so it holds the setting at liftoff.
						if (flaptakeoff != 0.0)
						{
							lblflap.Text = flaptakeoff + "°";
						}
						else
						{
							lblflap.Text = "No Flaps Set";
						}
						// flap[1] keeps the takeoff flap figure.
						flap[1] = flaptakeoff;
						if (lblTaxiout.Text != "Aircraft Parked")
						{
							fuelTaxout = fuelstart - MainForm.Fueltotal.Value;
							fuelTaxoutLBS = fuelstartLBS - MainForm.FueltotalLBS.Value;
							// timedur returns the duration text between two time strings. Labels
							// built from it end in " Min.", which later code strips to parse them.
							lblTaxioutDur.Text = timedur(taxiout, takeofftime);
							if (rbGal.Checked)
							{
								// Below 10 gallons, and not on FS9, the figure is pounds divided
								// by weight per gallon, shown with one decimal. For example, 60
								// lbs at 6.7 lbs/gal shows 9.0 Gal.
								if (fuelTaxout < 10.0 & MainForm.simversion != "FS9")
								{
									lblFueltaxout.Text = string.Format("{0:0.0}", Math.Round(fuelTaxoutLBS / MainForm.fuelWpG, 1)) + " Gal.";
								}
								else
								{
									lblFueltaxout.Text = string.Format("{0:N0}", fuelTaxout) + " Gal.";
								}
							}
							else if (rbLbs.Checked)
							{
								lblFueltaxout.Text = string.Format("{0:N0}", fuelTaxoutLBS) + " Lbs";
							}
							else if (rbKilo.Checked)
							{
								// 0.453592 converts pounds to kilograms, as in the other fuel
								// labels.
								lblFueltaxout.Text = string.Format("{0:N0}", Math.Round(fuelTaxoutLBS * 0.453592)) + " Kilo";
							}
							// Once the aircraft has left parked, the tick interval becomes 250 ms.
							timerAnalyzer.Interval = 250;
						}
						// On the ground, the landing picture boxes show the cruise rose image and
						// the stored plane image.
						PBland.Image = PBcrs.Image;
						PBlandingplane.Image = animationPlane;
						lat = (double)MainForm.latTeleport.Value * 2.0951091487837895E-15;
						// wasInMenu is cleared when the sim is paused or is not FS2020. Only
						// FS2020 outside a pause can therefore hold the parked branch back with
						// it.
						if (MainForm.PauseR.Value == 1)
						{
							MainForm.wasInMenu = false;
						}
						if (MainForm.simversion != "FS2020")
						{
							MainForm.wasInMenu = false;
						}
						// The gate search and engine tracking run only when the latitude is
						// non-zero, the sim is not in its menu, and it is not paused.
						if (lblTaxiout.Text == "Aircraft Parked" & button4.Enabled && !(Math.Round(lat, 1) == 0.0) && !MainForm.wasInMenu && MainForm.PauseR.Value == 0)
						{
							// atcClearTaxi is compared as a number. A value of 1 latches the taxi
							// clearance time once, and 0 re-arms it.
							if (!atccleartaxi && atcClearTaxi == 1.0)
							{
								atccleartaxi = true;
								fstimeLocal();
								atccleartimetaxi = curtime;
								File.AppendAllText("temp\\Log.txt", w + " Deliver Taxi Clearence " + Environment.NewLine);
							}
							if (atcClearTaxi == 0.0)
							{
								atccleartaxi = false;
							}
							lat = (double)MainForm.latTeleport.Value * 2.0951091487837895E-15;
							lon = (double)MainForm.lonTeleport.Value * (360.0 / (dd * 65536.0 * 65536.0));
							latParkingspot = MainForm.latTeleport.Value;
							lonParkingspot = MainForm.lonTeleport.Value;
							altParkingspot = MainForm.AltChart.Value;
							altLowParkingspot = MainForm.altTeleportLow.Value;
							hdgParkingspot = MainForm.hdgTeleport.Value;
							pitParkingspot = MainForm.Pitch2.Value;
							if (MainForm.NumEng.Value > 1)
							{
								label96.Text = "Engines Started at :";
								label97.Text = "Engines Shut Down at :";
							}
							// The first engine start with a known nearest airport takes 5% off the
							// score if the beacon is off. The gate then comes from the flight plan
							// when the plan's departure airport is the nearest one, and from
							// findGates otherwise.
							if ((!enginestart && (MainForm.Engine1Start.Value == 1 || MainForm.Engine2Start.Value == 1 || MainForm.Engine3Start.Value == 1 || MainForm.Engine4Start.Value == 1) && MainForm.PauseR.Value == 0 && MainForm.findwaypoints && MainForm.icaoNearest != "") || (!enginestart && (MainForm.Engine1Start.Value == 1 || MainForm.Engine2Start.Value == 1 || MainForm.Engine3Start.Value == 1 || MainForm.Engine4Start.Value == 1) && MainForm.PauseR.Value == 0 && findgate && MainForm.icaoNearest != ""))
							{
								// latMem remembers the position at engine start. The gate search
								// further down compares against it to see whether the aircraft was
								// moved.
								latMem = lat;
								fstimeLocal();
								enginestart = true;
								engineshut = false;
								lblEngineStart.Text = currenttimesec;
								if (!GetBit(MainForm.lights.Value, 2))
								{
									// The score loses 5 points and remarks[1] holds the reason.
									// The engine count only changes the wording.
									score -= 5;
									if (MainForm.NumEng.Value > 1)
									{
										remarks[1] = "Engines started when Beacon Lights were off (-5%). ";
									}
									else
									{
										remarks[1] = "Engine started when Beacon Lights were off (-5%). ";
									}
								}
								File.AppendAllText("temp\\Log.txt", w + " Searching for Gate, engine running" + Environment.NewLine);
								// The plan's gate is used only when the plan's departure airport
								// is the nearest one. Otherwise findGates fills gate.
								if (MainForm.gateFlightPlan != "" && MainForm.icaoNearest == icaoDep)
								{
									File.AppendAllText("temp\\Log.txt", w + " Gate found in Flight Plan: " + MainForm.gateFlightPlan + Environment.NewLine);
									lblGateDep.Text = MainForm.gateFlightPlan;
								}
								else
								{
									findGates(MainForm.icaoNearest);
									lblGateDep.Text = gate;
									File.AppendAllText("temp\\Log.txt", w + " Gate: " + gate + Environment.NewLine);
								}
							}
							else if (!findgate && !enginestart && MainForm.PauseR.Value == 0 && MainForm.findwaypoints && MainForm.icaoNearest != "")
							{
								// With engines off, the gate is searched only once, and findgate
								// guards that.
								File.AppendAllText("temp\\Log.txt", w + " Searching for Gate, engine shut" + Environment.NewLine);
								findgate = true;
								if (MainForm.gateFlightPlan != "" && MainForm.icaoNearest == icaoDep)
								{
									File.AppendAllText("temp\\Log.txt", w + " Gate found in Flight Plan: " + MainForm.gateFlightPlan + Environment.NewLine);
									lblGateDep.Text = MainForm.gateFlightPlan;
								}
								else
								{
									findGates(MainForm.icaoNearest);
									lblGateDep.Text = gate;
									File.AppendAllText("temp\\Log.txt", w + " Gate: " + gate + Environment.NewLine);
								}
							}
							else if (!engineshut && MainForm.Engine1Start.Value == 0 & MainForm.Engine2Start.Value == 0 & MainForm.Engine3Start.Value == 0 & MainForm.Engine4Start.Value == 0)
							{
								// Shutting all four engines re-arms the engine-start record and
								// clears beaconoff.
								lblEngineStart.Text = "....";
								File.AppendAllText("temp\\Log.txt", w + " Engine shut" + Environment.NewLine);
								enginestart = false;
								engineshut = true;
								beaconoff = false;
							}
							else if (!(Math.Round(latMem, 5) == Math.Round(lat, 5)) && MainForm.slew.Value == 0 && MainForm.Iasg.Value < 0.1 && !iasgset && MainForm.PauseR.Value == 0)
							{
								latMem = lat;
								findGates(MainForm.icaoNearest);
								lblGateDep.Text = gate;
								File.AppendAllText("temp\\Log.txt", w + " Position Aircraft or Gate changed: " + gate + "  " + Environment.NewLine);
							}
							timerAnalyzer.Interval = 50;
							lblTaxiout.Text = "Aircraft Parked";
							animation1++;
							if (animation1 > 359)
							{
								animation1 = 0;
							}
							animation2--;
							if (animation2 < 0)
							{
								animation2 = 359;
							}
							animation3++;
							animation3++;
							if (animation3 > 360)
							{
								animation3 = 0;
							}
							aniMiddle--;
							if (aniMiddle < 1)
							{
								aniMiddle = 75;
								aniCircle = 146;
							}
							aniCircle++;
							aniCircle++;
							if (aniCircle > 146)
							{
								aniCircle = 0;
								aniMiddle = 75;
							}
							aniMiddle2++;
							if (aniMiddle2 > 75)
							{
								aniMiddle2 = 1;
								aniCircle2 = 0;
							}
							aniCircle2--;
							aniCircle2--;
							if (aniCircle2 < 0)
							{
								aniCircle2 = 146;
								aniMiddle2 = 1;
							}
							if (!aniM)
							{
								animation4++;
							}
							else
							{
								animation4--;
							}
							if (animation4 > 40)
							{
								aniM = true;
							}
							if (animation4 < -10)
							{
								aniM = false;
							}
							Graphics graphicsPB2 = Graphics.FromImage(bit);
							imgRwWind = RotateImage(PB1.Image, animation1);
							imgRwHdg = RotateImage(PB2.Image, animation2);
							imgRwCrs = RotateImage(PB3.Image, animation3);
							imgBorder = PBborder.Image;
							graphicsPB2.DrawImage(imgRwWind, new Point(0, 0));
							graphicsPB2.DrawImage(imgRwHdg, new Point(0, 0));
							graphicsPB2.DrawImage(imgRwCrs, new Point(0, 0));
							blackPen = new Pen(Color.Black, 6f);
							graphicsPB2.DrawEllipse(blackPen, aniMiddle, aniMiddle, aniCircle, aniCircle);
							img = RotateImage(PB3.Image, 90f);
							img2 = RotateImage(PBplaneL.Image, animation4);
							Bitmap bitmapG = new Bitmap(151, 151);
							Graphics gr = Graphics.FromImage(bitmapG);
							gr.DrawImage(img, new Point(0, 0));
							gr.DrawImage(img2, new Point(0, 0));
							blackPen = new Pen(Color.Black, 6f);
							gr.DrawEllipse(blackPen, aniMiddle2, aniMiddle2, aniCircle2, aniCircle2);
							PBlandingplane.Image = bitmapG;
							PBland.Image = bit;
						}
						// The runway rose is redrawn on every ground tick before takeoff, whether
						// the aircraft is parked or moving.
						Bitmap bitMap = new Bitmap(151, 151);
						Graphics grTakeOff = Graphics.FromImage(bitMap);
						if (iasg < 1.0)
						{
							course = heading;
						}
						imgRwWind = RotateImage(PB1.Image, winddirection);
						imgRwHdg = RotateImage(PB2.Image, heading);
						imgRwCrs = RotateImage(PB3.Image, course);
						imgBorder = PBborder.Image;
						grTakeOff.DrawImage(imgRwWind, new Point(0, 0));
						grTakeOff.DrawImage(imgRwHdg, new Point(0, 0));
						grTakeOff.DrawImage(imgRwCrs, new Point(0, 0));
						blackPen = new Pen(Color.LightGray, 4f);
						grTakeOff.DrawEllipse(blackPen, 1f, 1f, 146f, 146f);
						PBrw.Image = bitMap;
					}
					iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852.0);
					// The departure runway is looked up once, above 50 knots, unless the flight
					// started in the air.
					if (iasg > 50.0 && runwaynameDep != "NA" && !findrwdepart && !(label69.Text == "Started in the air at :"))
					{
						// If findrwDepart sets runwaynameDep to "NA", the outer test fails from
						// then on. The lookup is therefore tried only once either way.
						if (!findrwdepart)
						{
							File.AppendAllText("temp\\Log.txt", w + " Find RW Depart 1 " + Environment.NewLine);
							findrwDepart(icaoDep);
						}
						if (runwaynameDep != "NA" && !findrwdepart)
						{
							File.AppendAllText("temp\\Log.txt", w + " Find RW Depart true 1 " + Environment.NewLine);
							findrwdepart = true;
							// The departure runway name is written both to the label and to
							// FlightChart.runwayDep.
							lblCrsdepart.Text = (FlightChart.runwayDep = runwaynameDep);
						}
					}
					// Airborne phase handling. landedNocruise also lets it run after a landing
					// that had no descent phase, so that phase can still be closed.
					if (ground == 0 && startanalyzing && MainForm.Iasg.Value > 20.0 || landedNocruise)
					{
						crsAlt = ((MainForm)(f)).crsAlt;
						// On FSX the departure ATC file is written once above 10,000 ft, and
						// atcdep latches it.
						if (galt > 10000.0 && !atcdep && MainForm.simversion == "FSX")
						{
							atcdep = true;
							atcfile("dep");
						}
						// The en-route file resets rwhdgfind and runwayname, so the runway search
						// for the arrival starts fresh.
						if ((dist < 50.0 || ialt < 10000.0) && !atcenroute && departed && MainForm.simversion == "FSX")
						{
							rwhdgfind = false;
							runwayname = "unknown";
							atcenroute = true;
							atcfile("enr");
						}
						if (!takeoffset && galt > 500.0)
						{
							// runways.xml is looked up in this order: the sim folder, then
							// Pathexe. A runways.xml in the working directory overrides both.
							string path = MainForm.pathfsexe + "\\runways.xml";
							// The lookup order for runways.xml is sim folder, then Pathexe, then
							// the working directory.
							if (!File.Exists(path))
							{
								path = MainForm.Pathexe.Value + "runways.xml";
							}
							if (File.Exists("runways.xml"))
							{
								path = "runways.xml";
							}
							if (!File.Exists(path))
							{
								lbl101.Left = 205;
								runwaynameDep = "";
								lbl101.Font = new Font(lbl101.Font.FontFamily, 7.25f);
								lbl101.Text = "runways.xml is misssing";
							}
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " FsQC Messages: " + fsqcMessage + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Determine Fuel Flow: " + Math.Round(fuelConstante) + "  Thrust: " + lblThrustPr.Text + Environment.NewLine);
							vTakeoffEnd = true;   // the chart closes the take-off box
							File.AppendAllText("temp\\Log.txt", w + " Above 500 Ft. - Ap altitude: " + apaltitude + "   CrsAlt: " + lblCrsAlt.Text + "  Framerates: " + 32768 / MainForm.FrameRate.Value + "  Simrate: " + MainForm.simrate.Value / 256 + Environment.NewLine);
							int QNHdepOutput2 = 0;
							double kollman2 = 0.029528744140143105;
							string QNHtakeOff2 = "";
							string QNHinch2 = "";
							// QNH is hPa times 16. The gap between true and indicated altitude is
							// divided by 27 ft per hPa to get the setting ATC would give. For
							// example, 1013 with a 270 ft gap gives 1023. Multiplying by 0.0295
							// converts hPa to inHg.
							QNHtake = MainForm.QNH.Value / 16;
							QNHatcT = Convert.ToInt32(MainForm.AltChart.Value * 3.2808399 - ialt);
							QNHdepOutput2 = QNHatcT / 27;
							QNHatcT = QNHtake + QNHdepOutput2;
							// Adding 0.005 before rounding to 2 places pushes halves upward. For
							// example, 1013 × 0.0295287 = 29.9126, which shows as 29.92.
							QNHtakeOff2 = string.Format("{0:0.00}", Math.Round((double)QNHtake * kollman2 + 0.005, 2));
							QNHinch2 = string.Format("{0:0.00}", Math.Round((double)QNHatcT * kollman2 + 0.005, 2));
							QNHTakeOff = QNHatcT + " (inHg: " + QNHinch2 + ")  Altimeter " + QNHtake + " (inHg: " + QNHtakeOff2 + ")";
							File.AppendAllText("temp\\Log.txt", w + " " + QNHTakeOff + Environment.NewLine);
							timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
							timedate = timedate + icaoDep + "-to-" + icaoDes;
							// Only one takeoff message is sent. A missing runways.xml takes
							// precedence over a missing plan, which takes precedence over the
							// climb reminder.
							if (!MainForm.runwaysLoaded)
							{
								File.AppendAllText("temp\\Log.txt", w + " Message: runways.xml not found! See the Manual " + Environment.NewLine);
								MainForm.Message.Value = "runways.xml not found! See the Manual\n";
								short messagetime = 15;
								MainForm.MessageTime.Value = messagetime;
								FSUIPC.FSUIPCConnection.Process("Message");
							}
							else if (txtIcaoDepDes.Text.Contains("No Fli") || icaoDep == "")
							{
								File.AppendAllText("temp\\Log.txt", w + " Message: Please make a flight plan!! " + Environment.NewLine);
								MainForm.Message.Value = "Please make a flight plan!!\n";
								short messagetime = 15;
								MainForm.MessageTime.Value = messagetime;
								FSUIPC.FSUIPCConnection.Process("Message");
								((MainForm)(f)).lblFlightplan.Text = "No Flightplan Loaded, please load or make a flightplan.";
							}
							else if (fsqcMessage)
							{
								File.AppendAllText("temp\\Log.txt", w + " Message: Climb now to Cruise Altitude: " + crsAlt + " Ft. " + fsqcMessage + Environment.NewLine);
								MainForm.Message.Value = "Climb now to Cruise Altitude: " + crsAlt + " Ft. \nCurrent Auto Pilot Altitude: " + apaltitude + " Ft.\n\nYou can turn the Messages Off in Settings";
								short messagetime = 15;
								MainForm.MessageTime.Value = messagetime;
								FSUIPC.FSUIPCConnection.Process("Message");
							}
							string path2 = "temp";
							// Old screen files in temp are deleted at takeoff. The first file that
							// cannot be deleted ends the loop quietly.
							string[] files = Directory.GetFiles(path2, "screen*.*");
							string[] array = files;
							try
							{
								foreach (string file in array)
								{
									File.Delete(file);
								}
							}
							catch
							{
							}
							// takeoffset is latched here, the first time the aircraft is above 500
							// ft, so this block runs only once.
							takeoffset = true;
							// If GPS logging did not start at taxi-out, it starts here, above 500
							// ft.
							if (GpsLogging)
							{
								if (!timerGpx.Enabled)
								{
									if (gpsTrack3)
									{
										MakeGpx("Departure");
										File.AppendAllText("temp\\Log.txt", w + " GPS log Departure (3 tracks) " + Environment.NewLine);
									}
									else
									{
										MakeGpx("Flight");
										File.AppendAllText("temp\\Log.txt", w + " GPS log Flight (1 track) " + Environment.NewLine);
									}
									if (extData)
									{
										File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
										MakeGpxExt(" ");
									}
									timerGpx.Start();
									File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
								}
							}
						}
						else if (!takeoffset)
						{
							// Until takeoffset is latched above 500 ft, the phase label reads
							// TakeOff.
							lblApproaches.Text = "PHASE : TakeOff";
						}
						// Below 100 ft the departure runway lookup is retried on every tick until
						// it succeeds. Above 100 ft it is given up by marking it done.
						if (!findrwdepart && galt < 100.0 && !crsset && !departed && !searchDep && !(label69.Text == "Started in the air at :"))
						{
							File.AppendAllText("temp\\Log.txt", w + " Find RW Depart 2 " + Environment.NewLine);
							findrwDepart(icaoDep);
							if (runwaynameDep != "NA")
							{
								File.AppendAllText("temp\\Log.txt", w + " Find RW Depart true 2 " + Environment.NewLine);
								findrwdepart = true;
							}
							lblCrsdepart.Text = (FlightChart.runwayDep = runwaynameDep);
						}
						else if (galt > 100.0 && !findrwdepart)
						{
							File.AppendAllText("temp\\Log.txt", w + " Find RW Depart true 3 " + Environment.NewLine);
							findrwdepart = true;
						}
						if (simversion != "FS9" && MainForm.Retractablegear.Value == 0)
						{
							lblGearup.Text = "Fixed";
							gearFixed = true;
						}
						// A label still reading "Aircraft Parked" while airborne means no taxi-out
						// was seen, so the start-in-the-air setup is repeated here.
						if (lblTaxiout.Text == "Aircraft Parked")
						{
							if (flapPosition / 256 > 0)
							{
								lblFlapup.Text = "Flaps not retracted";
							}
							if (simversion != "FS9")
							{
								if (MainForm.Retractablegear.Value != 0)
								{
									if ((double)MainForm.Gear.Value > 0.0)
									{
										lblGearup.Text = "Gear Down";
									}
								}
								else
								{
									lblGearup.Text = "Fixed";
									gearFixed = true;
								}
							}
							if (simversion == "FS9" & (double)MainForm.Gear.Value > 0.0)
							{
								lblGearup.Text = "Gear Down";
							}
							if (flaptakeoff > 0.0 && flaptakeoff < 1.0)
							{
								lblflap.Text = "No Flaps Set";
							}
							lblCrsAlt.Text = string.Format("{0:N0}", crsAlt) + " Ft.   " + string.Format("{0:000}", courseflightplan) + "°   " + string.Format("{0:000}", backcourseflightplan) + "°";
							lblTakeoffroll.Text = "NA";
							lblWindrunway.Text = "NA";
							lblStartroll.Text = "NA";
							fstime();
							taxiout = currenttime;
							takeofftime = currenttime;
							fstimeLocal();
							taxioutlocal = currenttime;
							takeofftimelocal = currenttime;
							taxioutlocalSec = currenttimesec;
							// The start is committed only once sim time is valid and groundspeed
							// is over 20 m/s. lblTaxiout then changes, so this block does not run
							// again.
							if (!(taxioutlocal == "00 : 00") && MainForm.Iasg.Value > 20.0)
							{
								if (((MainForm)(f)).lblFlightplan.Text == "No Flightplan Loaded, please load or make a flightplan." || ((MainForm)(f)).lblFlightplan.Text == "PLN" || ((MainForm)(f)).lblFlightplan.Text == "")
								{
									if (MainForm.simversion != "FS9")
									{
										autoPlan();
									}
								}
								fuelstart = MainForm.Fueltotal.Value;
								fuelstartLBS = MainForm.FueltotalLBS.Value;
								timerFlightChart.Start();
								timerWayPoint.Start();
								w = DateTime.Now.ToString("HH:mm:ss");
								fuelConstante = MainForm.fuelFlow1.Value + MainForm.fuelFlow2.Value + MainForm.fuelFlow3.Value + MainForm.fuelFlow4.Value;
								if (fuelConstante < 1.0)
								{
									fuelConstante = 1.0;
								}
								File.AppendAllText("temp\\Log.txt", w + " Started in the air " + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Determine Fuel Flow: " + Math.Round(fuelConstante) + "  Thrust: " + lblThrustPr.Text + Environment.NewLine);
								timerLatLon.Start();
								label69.Text = "Started in the air at :";
								lblTaxiout.Text = taxioutlocal;
								lblThrust.Text = "NA";
								lblTakeoffroll.Text = "NA";
								lblTakeoff2.Text = currenttime ?? "";
								lblDeparture.Text = currenttime ?? "";
								lblWindrunway.Text = "NA";
								lblTakeoffW.Text = "NA";
								lblStartroll.Text = "NA";
								if (MainForm.Gear.Value == 0)
								{
									lblGearup.Text = "NA";
								}
								if (flapPosition / 256 == 0)
								{
									lblFlapup.Text = "NA";
								}
								lblflap.Text = "NA";
								if (MainForm.Ap.Value == 1)
								{
									lblApon.Text = "NA";
								}
								if (MainForm.At.Value == 1)
								{
									lblAt.Text = "NA";
								}
								if (simversion != "FS9")
								{
									if (MainForm.Retractablegear.Value != 0)
									{
										if (gear == 16383)
										{
											crsgear = course;
											hdggear = Convert.ToInt16(heading);
											gearalt = ialt;
											gearspeed = ias;
											windgear = wind;
											winddirgear = winddirection;
											distgear = Math.Round(dist);
											latgear = lat;
											longear = lon;
											pitchgear = pitch;
										}
									}
									else
									{
										lblGearup.Text = "Fixed";
										gearFixed = true;
									}
								}
								if (simversion == "FS9" && gear == 16383)
								{
									crsgear = course;
									hdggear = Convert.ToInt16(heading);
									gearalt = ialt;
									gearspeed = ias;
									windgear = wind;
									winddirgear = winddirection;
									distgear = Math.Round(dist);
									latgear = lat;
									longear = lon;
									pitchgear = pitch;
								}
								taxiLights[1] = true;
								landingLights[1] = false;
								strobeLights[1] = false;
								navLights[1] = true;
							}
						}
						// The cruise rose shows the cruise averages. Until cruise has started it
						// shows the current wind, heading and course instead.
						imgC = RotateImage(PB1.Image, Convert.ToInt16(Math.Round(crsWindAvg)));
						imgC2 = RotateImage(PB2.Image, Convert.ToInt16(crsHeadingAvg));
						imgC3 = RotateImage(PB3.Image, Convert.ToInt16(crsCourseAvg));
						imgBorder = PBborder.Image;
						if (cruisetimereached == "")
						{
							imgC = RotateImage(PB1.Image, winddirection);
							imgC2 = RotateImage(PB2.Image, Convert.ToInt16(heading));
							imgC3 = RotateImage(PB3.Image, Convert.ToInt16(course));
							imgBorder = PBborder.Image;
						}
						Bitmap bitMap2 = new Bitmap(151, 151);
						Graphics grTakeOff2 = Graphics.FromImage(bitMap2);
						grTakeOff2.DrawImage(imgC, new Point(0, 0));
						grTakeOff2.DrawImage(imgC2, new Point(0, 0));
						grTakeOff2.DrawImage(imgC3, new Point(0, 0));
						// blackPen is always the 4 px LightGray pen by this point, because every
						// branch above that switches to black switches back before it ends.
						grTakeOff2.DrawEllipse(blackPen, 1f, 1f, 147f, 146f);
						PBcrs.Image = bitMap2;
						img = RotateImage(PB1.Image, winddirection);
						img2 = RotateImage(PB2.Image, Convert.ToInt16(heading));
						img3 = RotateImage(PB3.Image, Convert.ToInt16(course));
						imgBorder = PBborder.Image;
						// While airborne, PBland shows the live rose. At touchdown the wind circle
						// from the 50 ft gate is drawn onto the same bitmap.
						Graphics gra = Graphics.FromImage(bit);
						gra.DrawImage(img, new Point(0, 0));
						gra.DrawImage(img2, new Point(0, 0));
						gra.DrawImage(img3, new Point(0, 0));
						blackPen = new Pen(Color.LightGray, 4f);
						gra.DrawEllipse(blackPen, 1f, 1f, 147f, 146f);
						PBland.Image = bit;
						img = RotateImage(PB3.Image, 90f);
						// The landing-plane icon is tilted by 13 - 2 * pitch, so it reflects pitch
						// attitude.
						img2 = RotateImage(PBplaneL.Image, 13 - Convert.ToInt16(pitch * -2.0));
						Bitmap bitmapG2 = new Bitmap(151, 151);
						Graphics gr2 = Graphics.FromImage(bitmapG2);
						gr2.DrawImage(img, new Point(0, 0));
						gr2.DrawImage(img2, new Point(0, 0));
						blackPen = new Pen(Color.LightGray, 4f);
						gr2.DrawEllipse(blackPen, 1f, 1f, 147f, 146f);
						PBlandingplane.Image = bitmapG2;
						try
						{
							// airBorn latches on the first airborne tick above 20 m/s. That tick
							// logs, adds an AirBorne waypoint, speeds up the GPS timer and sets
							// frameTakeoff once.
							if (ground == 0 && MainForm.Iasg.Value > 20.0)
							{
								if (!airBorn)
								{
									w = DateTime.Now.ToString("HH:mm:ss");
									File.AppendAllText("temp\\Log.txt", w + " Airborn, " + MainForm.Ias.Value / 128 + " knt (IAS)" + Environment.NewLine);
									WayPoint("AirBorne");
									airBorn = true;
									timerGpx.Interval = 1000;
									if (frameTakeoff == 0.0)
									{
										frameTakeoff = counterFlightChart;
									}
									vTakeoff = takeOffActive = vertical > 0;   // the chart draws the take-off box
								}
								if (taxiout != "")
								{
									if (taxiout == takeofftime)
									{
										lblTaxioutDur.Text = 0 + " Min.";
									}
									else
									{
										lblTaxioutDur.Text = 0 + " Min.";
										lblTaxioutDur.Text = timedur(taxiout, takeofftime);
										// The taxi distance leaves out the takeoff roll, and the
										// result is floored at 0. For example, 1.2 nm minus a
										// 1,482 m roll (0.8 nm) gives 0.4 nm.
										distTaxiOut = taxiOutSpeedaverage / 3600.0 * counttaxiOutA - rolll / 1852.0;
										if (distTaxiOut < 0.0)
										{
											distTaxiOut = 0.0;
										}
										lblTaxioutDist.Text = string.Format("{0:0.0}", Math.Round(distTaxiOut, 1)) + " Nm.";
									}
								}
								// lblCruisereached and the cruise lights sample are refreshed
								// until cruiseset is latched at the start of descent.
								if (cruisetimereached != "")
								{
									if (!cruiseset)
									{
										lblCruisereached.Text = cruisetimereachedlocal + "   " + string.Format("{0:N0}", cruisedistance) + " Nm.  " + tempCruise + " °C";
										getLights(4);
									}
									lblClimbDur.Text = timedur(takeofftime, cruisetimereached);
									lblCD.Text = timedur(takeofftime, cruisetimereached);
								}
								if (descenttime != "" && cruisetimereached != "")
								{
									lblDescentstart.Text = descenttimelocal + "   " + string.Format("{0:N0}", descentdistance) + " Nm.  " + tempDescent + " °C";
									lblCruisedur.Text = timedur(cruisetimereached, descenttime);
									lblCruisedurminuts.Text = lblCruisedur.Text;
								}
								if (descenttime != "")
								{
									fstime();
									lblDescentDur.Text = timedur(descenttime, currenttime);
									lblDD.Text = lblDescentDur.Text;
								}
							}
						}
						catch (Exception)
						{
						}
						// The ETE/ETA estimate uses the remaining plan distance divided by the
						// current groundspeed, plus 14 minutes. With a groundspeed of 0 the
						// conversion throws and the estimate is left unchanged. lblDeparture holds
						// "HH : mm": Remove(Length - 5) keeps the hour, and Remove(0, 5) keeps the
						// minutes.
						if (!timefsset)
						{
							double avgcrs2 = 0.0;
							double minute = 0.0;
							try
							{
								if (cruisetimereached == "" && descenttime == "")
								{
									crsSpeedaverage = iasg;
								}
								avgcrs2 = crsSpeedaverage;
								avgcrs2 = iasg;
								// For example, 240 nm at 480 knots gives 30 minutes. A groundspeed
								// of 0 makes the quotient infinite, and the conversion below
								// throws.
								minute = Math.Round(distDest / avgcrs2 * 60.0);
								try
								{
									ETEminut = Convert.ToInt16(minute);
								}
								catch (Exception)
								{
								}
								// The minutes are split into hours and minutes. For example, 150
								// gives 2 h 30.
								ETEhour = ETEminut / 60;
								ETEminut -= ETEhour * 60;
								try
								{
									// For example, "14 : 35" gives hour 14 and minutes 35.
									ETAhour = Convert.ToInt16(lblDeparture.Text.Remove(lblDeparture.Text.Length - 5)) + ETEhour;
									if (ETAhour > 23)
									{
										ETAhour -= 24;
									}
								}
								catch (Exception)
								{
								}
								try
								{
									ETAminut = Convert.ToInt16(lblDeparture.Text.Remove(0, 5)) + ETEminut;
									if (ETAminut > 59)
									{
										ETAhour++;
										ETAminut -= 60;
									}
								}
								catch (Exception)
								{
								}
								ETAminut += 14;
								if (ETAminut > 59)
								{
									ETAminut -= 60;
									ETAhour++;
								}
								if (ETAhour > 23)
								{
									ETAhour -= 24;
								}
								// TD is set to the ETA hour, so the offset step after this block
								// starts from it.
								TD = ETAhour;
								ETEminut += 14;
								if (ETEminut > 59)
								{
									ETEminut -= 60;
									ETEhour++;
								}
								if (ETEhour > 23)
								{
									ETEhour = ETEhour - 24;
								}
								int climbmin2 = 0;
								if (!(lblCruisedurminuts.Text == ""))
								{
									// climbmin2 is the cruise duration in whole minutes plus 1,
									// parsed from its label. An empty label leaves it at 0.
									climbmin2 = Convert.ToInt16(lblCruisedurminuts.Text.Remove(lblCruisedurminuts.Text.Length - 5)) + 1;
								}
								int etemin = 0;
								// The estimate is frozen once the cruise minutes exceed dist / 80
								// (at least 5), or once descent has begun.
								etemin = Convert.ToInt16(dist / 80.0);
								if (etemin < 5)
								{
									etemin = 5;
								}
								if ((climbmin2 > etemin) | descenttime != "")
								{
									timefsset = true;
								}
							}
							catch (Exception)
							{
							}
						}
						int hour = MainForm.LocalHour.Value;
						int gmt = MainForm.zuluHour.Value;
						int ETD = 0;
						int ETD2 = 0;
						// The ETA hour is shifted by any change in the local-to-UTC offset since
						// departure (TDF), and wrapped into 0..23.
						ETD = hour - gmt;
						// For example, TD 16, local 15 and UTC 13 now, with TDF 2 at departure,
						// give ETD2 0 and ETAhour 16.
						ETD2 = ETD - TDF;
						ETAhour = TD + ETD2;
						if (ETAhour > 23)
						{
							ETAhour -= 24;
						}
						if (ETAhour < 0)
						{
							ETAhour += 24;
						}
						// Until the descent phase sets departed, this tracks the climb-out events:
						// gear up, flaps up, and the first autopilot and autothrottle engagement.
						if (!departed)
						{
							fstimeLocal();
							// The FlapsUp waypoint is written one tick after flapset is latched
							// below.
							if (flapset && !gpxFlap)
							{
								WayPoint("FlapsUp");
								gpxFlap = true;
							}
							if (MainForm.simversion == "FS9" | MainForm.Retractablegear.Value != 0)
							{
								if (MainForm.Gear.Value == 0 && !gearset && !departed)
								{
									// The gear-up height is measured above the reference
									// elevation, in feet.
									gearupspeed = ias;
									gearupalt = MainForm.AltChart.Value * 3.2808399 - alternateElev;
									gearset = true;
									geartime = currenttimesec;
									WayPoint("GearUp");
								}
							}
							// Flap retraction is latched on the first tick with a flap figure of
							// 0, together with its speed and height.
							if (flapPosition / 256 == 0 && !flapset)
							{
								flapSpeed = ias;
								flapAlt = MainForm.AltChart.Value * 3.2808399 - alternateElev;
								flapset = true;
								flaptime = currenttimesec;
							}
							if (MainForm.simversion == "FS9" | MainForm.Retractablegear.Value != 0)
							{
								if (MainForm.Gear.Value == 0 & gearupalt > 0.0)
								{
									if (!(lblGearup.Text == "NA"))
									{
										lblGearup.Text = geartime + "  " + string.Format("{0:N0}", gearupalt) + " Ft. " + gearupspeed + " Knt.";
									}
								}
							}
							if (!(lblFlapup.Text == "NA") && flapAlt > 0.0)
							{
								lblFlapup.Text = flaptime + "  " + string.Format("{0:N0}", flapAlt) + " Ft. " + flapSpeed + " Knt.";
							}
							if (MainForm.Flapfull.Value == 0 && flapAlt > 0.0)
							{
								lblFlapup.Text = flaptime + "  " + string.Format("{0:N0}", flapAlt) + " Ft. " + flapSpeed + " Knt.";
							}
							// "Flaps Not Retracted" shows until flapset latches. A takeoff without
							// flaps overrides it just below.
							if ((flapPosition / 256 > 0 | MainForm.Flapfull.Value != 0) & !flapset)
							{
								lblFlapup.Text = "Flaps Not Retracted";
							}
							if (lblflap.Text == "No Flaps Set")
							{
								lblFlapup.Text = "No Flaps Set at TakeOff";
							}
							// Each aircraft flag reads its own autopilot and autothrottle source.
							// Only the first engagement after takeoff is recorded, guarded by
							// apDepartureset and atDepartureset.
							if (MainForm.pmdg737)
							{
								if (MainForm.AutoPilotPmdg737.Value == 1 && !apDepartureset)
								{
									apDepartspeed = ias;
									apDepartalt = galt;
									apDepartureset = true;
									ApOn = true;
									aptime = currenttimesec;
								}
								if (MainForm.AutoSpeedPmdg737.Value == 1 && !atDepartureset)
								{
									atDepartspeed = ias;
									atDepartalt = galt;
									atDepartureset = true;
									AtOn = true;
									attime = currenttimesec;
								}
							}
							else if (MainForm.pmdg747)
							{
								if (MainForm.AutoPilotPmdg747.Value == 1 && !apDepartureset)
								{
									apDepartspeed = ias;
									apDepartalt = galt;
									apDepartureset = true;
									ApOn = true;
									aptime = currenttimesec;
								}
								if (MainForm.AutoSpeedPmdg747.Value == 1 && !atDepartureset)
								{
									atDepartspeed = ias;
									atDepartalt = galt;
									atDepartureset = true;
									AtOn = true;
									attime = currenttimesec;
								}
							}
							else if (MainForm.pmdg777)
							{
								if ((MainForm.Ap.Value == 1 | MainForm.AutoPilotPmdg777.Value == 1) && !apDepartureset)
								{
									apDepartspeed = ias;
									apDepartalt = galt;
									apDepartureset = true;
									ApOn = true;
									aptime = currenttimesec;
								}
								if (MainForm.AutoSpeedPmdg777.Value == 1 && !atDepartureset)
								{
									atDepartspeed = ias;
									atDepartalt = galt;
									atDepartureset = true;
									AtOn = true;
									attime = currenttimesec;
								}
							}
							else if (MainForm.fbw)
							{
								// ReadLVar reads a named L: variable through FSUIPC. An autothrust
								// status of 2 counts as engaged.
								double fbwAp1 = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOPILOT_1_ACTIVE");
								double fbwAp2 = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOPILOT_2_ACTIVE");
								double fbwAt = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOTHRUST_STATUS");
								if ((fbwAp1 == 1.0 | fbwAp2 == 1.0) && !apDepartureset)
								{
									apDepartspeed = ias;
									apDepartalt = galt;
									apDepartureset = true;
									ApOn = true;
									aptime = currenttimesec;
								}
								if (fbwAt == 2.0 && !atDepartureset)
								{
									atDepartspeed = ias;
									atDepartalt = galt;
									atDepartureset = true;
									AtOn = true;
									attime = currenttimesec;
								}
							}
							else
							{
								if (MainForm.Ap.Value == 1 && !apDepartureset)
								{
									apDepartspeed = ias;
									apDepartalt = galt;
									apDepartureset = true;
									ApOn = true;
									aptime = currenttimesec;
								}
								if (MainForm.At.Value == 1 && !atDepartureset)
								{
									atDepartspeed = ias;
									atDepartalt = galt;
									atDepartureset = true;
									AtOn = true;
									attime = currenttimesec;
								}
							}
							if (!apDepartureset)
							{
								lblApon.Text = ".....";
							}
							else if (!(lblApon.Text == "NA"))
							{
								lblApon.Text = aptime + "  " + string.Format("{0:N0}", apDepartalt) + " Ft. " + apDepartspeed + " Knt. ";
							}
							if (!atDepartureset)
							{
								lblAt.Text = ".....";
							}
							else if (!(lblAt.Text == "NA"))
							{
								lblAt.Text = attime + "  " + string.Format("{0:N0}", atDepartalt) + " Ft. " + atDepartspeed + " Knt. ";
							}
							// A Process in the middle of the tick refreshes the snapshot before
							// the cruise test.
							FSUIPC.FSUIPCConnection.Process();
							video = true;
							lblCrsAlt.Text = string.Format("{0:N0}", crsAlt) + " Ft.   " + string.Format("{0:000}", courseflightplan) + "°   " + string.Format("{0:000}", backcourseflightplan) + "°";
							// A cruise time of "00 : 00" with no climb distance shown is treated
							// as invalid, and the cruise test is re-armed.
							if (cruisetimereached == "00 : 00" & lblCldist.Text == "")
							{
								cruisetimereached = "";
								crsset = false;
							}
							// Cruise counts as reached within 200 ft of crsAlt, by either true or
							// indicated altitude. crsset latches it.
							if ((Math.Round(MainForm.AltChart.Value * 3.2808339) > crsAlt - 200 && !crsset) || (ialt > crsAlt - 200 && !crsset))
							{
								fstime();
								if (!atcdep && MainForm.simversion == "FSX")
								{
									atcdep = true;
									atcfile("dep");
								}
								((MainForm)(f)).crsAlt = crsAlt;
								cruisetimereached = currenttime;
								// Below 17,800 ft the altimeter counts as correct when it is
								// within ±50 ft of true altitude. Above that, only a setting
								// between 1012 and 1014 (standard) counts as correct.
								if (MainForm.AltChart.Value * 3.2808399 < 17800.0)
								{
									int QNHdepOutput2 = 0;
									if (MainForm.AltChart.Value * 3.2808399 - ialt < 50.0 && MainForm.AltChart.Value * 3.2808399 - ialt > -50.0)
									{
										kollman = "Correct";
										QNHcruise = MainForm.QNH.Value / 16;
										// In the Correct case QNHatc keeps the raw feet
										// difference. Only the Incorrect case converts it to hPa.
										// For example, a 270 ft gap with QNH 1003 gives 1003 + 10
										// = 1013.
										QNHatc = Convert.ToInt32(MainForm.AltChart.Value * 3.2808399 - ialt);
									}
									else
									{
										kollman = "Incorrect";
										QNHcruise = MainForm.QNH.Value / 16;
										QNHatc = Convert.ToInt32(MainForm.AltChart.Value * 3.2808399 - ialt);
										QNHdepOutput2 = QNHatc / 27;
										QNHatc = QNHcruise + QNHdepOutput2;
									}
								}
								else if (MainForm.QNH.Value / 16 > 1012 && MainForm.QNH.Value / 16 < 1014)
								{
									kollman = "Correct";
									QNHcruise = 1013;
								}
								else
								{
									kollman = "Incorrect";
									QNHcruise = MainForm.QNH.Value / 16;
									QNHatc = 1013;
								}
								fstimeLocal();
								cruisetimereachedlocal = currenttime;
								tempCruise = MainForm.Temperature.Value / 256;
								cruisedistance = Math.Round(Distance(lat, lon, latitDep, longiDep), 2);
								crsset = true;
								// Climb fuel is the start fuel minus taxi fuel minus the fuel on
								// board now.
								fuelClimb = fuelstart - fuelTaxout - MainForm.Fueltotal.Value;
								fuelClimbLBS = fuelstartLBS - fuelTaxoutLBS - MainForm.FueltotalLBS.Value;
								altwinddirection = winddirection;
								altwindaircraft = wind;
								w = DateTime.Now.ToString("HH:mm:ss");
								File.AppendAllText("temp\\Log.txt", w + " Climb time: " + lblClimbDur.Text + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Cruise at: " + currenttime + " - Cruise Altitude " + crsAlt + " Ft. - Cruise Altitude Flightplan: " + ((MainForm)(f)).crsAlt + " Ft.  - Altitude Aircraft: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL) " + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Distance from Departure Airport: " + cruisedistance + " Nm.  - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
								// cruisedistance is logged with two decimals and then rounded to
								// whole miles for the label.
								cruisedistance = Math.Round(Distance(lat, lon, latitDep, longiDep));
								lblApproaches.Text = "PHASE : Cruise";
								if (fsqcMessage)
								{
									MainForm.Message.Value = "Cruise Phase Reached\n";
									short messagetime = 15;
									MainForm.MessageTime.Value = messagetime;
									FSUIPC.FSUIPCConnection.Process("Message");
								}
								if (GpsLogging)
								{
									if (!timerGpx.Enabled)
									{
										MakeGpx("Cruise");
										File.AppendAllText("temp\\Log.txt", w + " GPS log Cruise " + Environment.NewLine);
										if (extData)
										{
											MakeGpxExt(" ");
											File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
										}
										timerGpx.Start();
										File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
									}
									else if (gpsTrack3)
									{
										// With three tracks, the open Departure segment is closed
										// and a Cruise track is opened in filegpx2.
										File.AppendAllText("temp\\Log.txt", w + " GPS log Cruise " + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trkseg>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<name>Cruise</name>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trkseg>" + Environment.NewLine);
									}
									WayPoint("Cruise");
									timerGpx.Interval = 1000;
								}
							}
							if (cruisetimereached != "" && descenttime == "")
							{
								// The first tick in cruise with more than 300 ft/min of descent is
								// remembered. The second descent rule below uses that remembered
								// time and distance.
								if (vst < -300.0 && !descentMem)
								{
									fstime();
									descenttimeMem = currenttime;
									fstimeLocal();
									descenttimelocalMem = currenttime;
									tempDescent = MainForm.Temperature.Value / 256;
									descentdistanceMem = Math.Round(Distance(lat, lon, latitDes, longiDes));
									if (descentdistanceMem > distDesce)
									{
										distDesce = descentdistance;
									}
									descentMem = true;
								}
								else if (vst >= -300.0)
								{
									descentMem = false;
								}
							}
							// Descent rule 1: below 5000 ft over the field, descending, after
							// cruise, and 400 ft under crsAlt. Because && binds tighter than ||, a
							// crsAlt of 0 or 100 triggers this on its own.
							if (Math.Round(MainForm.AltChart.Value * 3.2808399 - alternateElev) < 5000.0 && vst < 0.0 && cruisetimereached != "" && crsset && ialt < crsAlt - 400 || crsAlt == 0.0 || crsAlt == 100.0)
							{
								fstime();
								descenttime = currenttime;
								fstimeLocal();
								descenttimelocal = currenttime;
								descentdistance = Math.Round(Distance(lat, lon, latitDes, longiDes), 2);
								if (descentdistance > distDesce)
								{
									distDesce = descentdistance;
								}
								descenttimeSet = true;
								cruiseset = true;
								fuelCruise = fuelstart - fuelTaxout - fuelClimb - MainForm.Fueltotal.Value;
								fuelCruiseLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - MainForm.FueltotalLBS.Value;
								w = DateTime.Now.ToString("HH:mm:ss");
								File.AppendAllText("temp\\Log.txt", w + " Cruise time: " + lblCruisedur.Text + "   Ap altitude: " + apaltitude + "  CrsAlt: " + lblCrsAlt.Text + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Descent1 at: " + currenttime + "   Altitude Aircraft: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL)" + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Distance from Destination Airport " + alternateIcao + " : " + Math.Round(alternateDist, 2) + " Nm.  - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
								lblApproaches.Text = "PHASE : Descent";
								if (fsqcMessage)
								{
									double howhigh = 0.0;
									// For example, a field elevation of 1,250 ft gives
									// Math.Round(23.5) = 24, so 2,400 ft.
									howhigh = Math.Round((alternateElev + 1100.0) / 100.0) * 100.0;
									MainForm.Message.Value = "Descent Phase Established \nDon't descent below " + howhigh + " Ft. MSL (1100 Ft. AGL RW)\nUnless you are almost aligned for the Runway";
									MainForm.MessageTime.Value = tm;
									FSUIPC.FSUIPCConnection.Process("Message");
								}
								descentdistance = Math.Round(Distance(lat, lon, latitDes, longiDes));
								try
								{
									timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
									timedate = timedate + icaoDep + "-to-" + icaoDes;
									// A copy of the log is made, passed to sendfile and deleted.
									// Any failure is ignored.
									File.Copy("temp\\Log.txt", "temp\\Log_D1_" + timedate + ".txt");
									string fileOutput2 = "temp\\Log_D1_" + timedate + ".txt";
									sendfile(fileOutput2);
									File.Delete(fileOutput2);
								}
								catch
								{
								}
								if (GpsLogging)
								{
									if (!timerGpx.Enabled)
									{
										MakeGpx("Descent");
										if (extData)
										{
											File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
											MakeGpxExt(" ");
										}
										timerGpx.Start();
										File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
									}
									else if (gpsTrack3)
									{
										File.AppendAllText("temp\\Log.txt", w + " GPS log Descent " + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trkseg>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<name>Descent</name>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trkseg>" + Environment.NewLine);
									}
									WayPoint("Descent");
									timerGpx.Interval = 1000;
								}
							}
							// Descent rule 2 applies when the aircraft is 1100 ft below crsAlt and
							// rule 1 has not closed cruise. It backdates the descent to the
							// remembered start of descent.
							if (ialt < crsAlt - 1100 && vst < 0.0 && cruisetimereached != "" && !cruiseset)
							{
								fstime();
								descenttime = descenttimeMem;
								fstimeLocal();
								descenttimelocal = descenttimelocalMem;
								descentdistance = descentdistanceMem;
								descenttimeSet = true;
								cruiseset = true;
								fuelCruise = fuelstart - fuelTaxout - fuelClimb - MainForm.Fueltotal.Value;
								fuelCruiseLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - MainForm.FueltotalLBS.Value;
								File.AppendAllText("temp\\Log.txt", w + " Cruise time: " + lblCruisedur.Text + "  Ap altitude: " + apaltitude + "  CrsAlt: " + lblCrsAlt.Text + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Descent2 at: " + currenttime + "  Altitude Aircraft: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL)" + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Distance from Destination Airport " + alternateIcao + " : " + Math.Round(alternateDist, 2) + "  Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
								lblApproaches.Text = "PHASE : Descent";
								if (fsqcMessage)
								{
									double howhigh2 = 0.0;
									howhigh2 = Math.Round((alternateElev + 1100.0) / 100.0) * 100.0;
									MainForm.Message.Value = "Descent Phase Established \nDon't descent below " + howhigh2 + " Ft. MSL (1100 Ft. AGL RW)\nUnless you are almost straight for the Runway";
									MainForm.MessageTime.Value = tm;
									FSUIPC.FSUIPCConnection.Process("Message");
								}
								timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
								timedate = timedate + icaoDep + "-to-" + icaoDes;
								try
								{
									File.Copy("temp\\Log.txt", "temp\\Log_D2_" + timedate + ".txt");
									string fileOutput = "temp\\Log_D2_" + timedate + ".txt";
									sendfile(fileOutput);
									File.Delete(fileOutput);
								}
								catch
								{
								}
								if (GpsLogging)
								{
									if (!timerGpx.Enabled)
									{
										MakeGpx("Descent");
										if (extData)
										{
											File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
											MakeGpxExt(" ");
										}
										timerGpx.Start();
										File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
									}
									else if (gpsTrack3)
									{
										File.AppendAllText("temp\\Log.txt", w + " GPS log Descent " + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trkseg>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<name>Descent</name>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trkseg>" + Environment.NewLine);
									}
									WayPoint("Descent");
								}
							}
							// Descent rule 4 covers the case where no cruise was reached: nearer
							// the destination, below 5000 ft and descending, or after a failure or
							// a landing. The cruise time is set equal to the descent time, so the
							// cruise lasts zero.
							if (Math.Round(MainForm.AltChart.Value * 3.2808399 - alternateElev) < 5000.0 && Distance(lat, lon, latitDes, longiDes) < Distance(lat, lon, latitDep, longiDep) && vst < -100.0 && !descenttimeSet && !crsset && icaoDep != icaoDes || (vst < -100.0 && !descenttimeSet && MainForm.failOccur) || (MainForm.verticalfail && !descenttimeSet && MainForm.failOccur) || (!descenttimeSet && landedNocruise))
							{
								teleportDescent = false;
								fstime();
								descenttime = currenttime;
								if (!cruiseset)
								{
									cruisetimereached = currenttime;
								}
								fstimeLocal();
								descenttimelocal = currenttime;
								if (!cruiseset)
								{
									cruisetimereachedlocal = currenttime;
								}
								descentdistance = Math.Round(Distance(lat, lon, latitDes, longiDes));
								if (descentdistance > distDesce)
								{
									distDesce = descentdistance;
								}
								// In this rule cruisedistance is the distance to the destination
								// at the start of descent.
								cruisedistance = descentdistance;
								tempDescent = MainForm.Temperature.Value / 256;
								lblDescentstart.Text = descenttimelocal + "   " + string.Format("{0:N0}", descentdistance) + " Nm.  " + tempDescent + " °C";
								if (!crsset)
								{
									lblCruisereached.Text = "Not Reached";
								}
								crsset = true;
								cruiseset = true;
								descenttimeSet = true;
								fuelCruise = fuelstart - fuelTaxout - fuelClimb - MainForm.Fueltotal.Value;
								fuelCruiseLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - MainForm.FueltotalLBS.Value;
								w = DateTime.Now.ToString("HH:mm:ss");
								File.AppendAllText("temp\\Log.txt", w + " Cruise time: " + lblCruisedur.Text + "   Ap altitude: " + apaltitude + "   CrsAlt: " + lblCrsAlt.Text + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Descent4 at: " + currenttime + "  Altitude Aircraft: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL)" + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Distance from Destination Airport " + alternateIcao + " : " + Math.Round(alternateDist, 2) + " Nm.  - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
								lblApproaches.Text = "PHASE : Descent";
								if (fsqcMessage)
								{
									double howhigh3 = 0.0;
									howhigh3 = Math.Round((alternateElev + 1100.0) / 100.0) * 100.0;
									MainForm.Message.Value = "Descent Phase Established \nDon't descent below " + howhigh3 + " Ft. MSL (1100 Ft. AGL RW)\nUnless you are almost straight for the Runway";
									MainForm.MessageTime.Value = tm;
									FSUIPC.FSUIPCConnection.Process("Message");
								}
								timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
								timedate = timedate + icaoDep + "-to-" + icaoDes;
								try
								{
									File.Copy("temp\\Log.txt", "temp\\Log_D4_" + timedate + ".txt");
									string fileOutput = "temp\\Log_D4_" + timedate + ".txt";
									sendfile(fileOutput);
									File.Delete(fileOutput);
								}
								catch
								{
								}
								if (GpsLogging)
								{
									if (!timerGpx.Enabled)
									{
										MakeGpx("Descent");
										if (extData)
										{
											File.AppendAllText("temp\\Log.txt", w + " GPS log extended " + Environment.NewLine);
											MakeGpxExt(" ");
										}
										timerGpx.Start();
										File.AppendAllText("temp\\Log.txt", w + " GPS log start " + Environment.NewLine);
									}
									else if (gpsTrack3)
									{
										File.AppendAllText("temp\\Log.txt", w + " GPS log Descent " + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trkseg>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "</trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trk>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<name>Descent</name>" + Environment.NewLine);
										File.AppendAllText(filegpx2, "<trkseg>" + Environment.NewLine);
									}
									WayPoint("Descent");
								}
							}
							try
							{
								// climbmin, cruismin and descemin are parsed from the " Min."
								// labels. A label in any other form throws and leaves the old
								// value.
								climbmin = Convert.ToInt16(lblCD.Text.Remove(lblCD.Text.Length - 5));
							}
							catch (Exception)
							{
							}
							try
							{
								cruismin = Convert.ToInt16(lblCruisedur.Text.Remove(lblCruisedur.Text.Length - 5));
							}
							catch (Exception)
							{
							}
							// Until cruise is reached, the climb average and distance are updated,
							// and the cruise averages follow the live heading, course and wind.
							// The circular average therefore starts from them.
							if (cruisetimereached == "")
							{
								climbSpeed = iasg;
								if (countclimb == 0)
								{
									climbSpeedaverage = climbSpeed;
								}
								minutCrs = MainForm.second.Value;
								if (!bufset)
								{
									buffer = minutCrs;
									bufset = true;
								}
								// The climb average uses the same elapsed-seconds weighting as the
								// taxi average.
								if (!(buffer == minutCrs))
								{
									bufset = false;
									acceleration = minutCrs - buffer;
									if (acceleration < 0)
									{
										acceleration += 60;
									}
									countclimbA += acceleration;
									if (countclimb > 0)
									{
										climbSpeedaveragebuf += climbSpeed * acceleration;
										climbSpeedaverage = Math.Round(climbSpeedaveragebuf / countclimbA);
									}
									countclimb++;
								}
								lblClimbspeed.Text = climbSpeedaverage + " Knt. " + Math.Round(climbSpeedaverage * 1.852) + " Km.";
								distClimb = (climbSpeedaverage / 3600.0 * countclimbA);
								lblCldist.Text = Math.Round(distClimb) + " Nm.";
								crsHeadingAvg = heading;
								crsCourseAvg = course;
								crsWindAvg = winddirection;
							}
							// textBox2 shows the last elapsed-seconds gap and the climb sample
							// count.
							textBox2.Text = acceleration + "  " + countclimb;
							if (cruisetimereached != "" && descenttime == "")
							{
								bool trueSide = false;
								double diffSide = 0.0;
								bool trueSideC = false;
								bool trueSideA = false;
								double diffSideC = 0.0;
								double diffSideA = 0.0;
								// The cruise speed average uses the same elapsed-seconds weighting
								// as the climb average.
								crsSpeed = iasg;
								if (countcruise == 0)
								{
									crsSpeedaverage = crsSpeed;
								}
								minutCrs = MainForm.second.Value;
								if (!bufset)
								{
									buffer = minutCrs;
									bufset = true;
								}
								if (!(buffer == minutCrs))
								{
									bufset = false;
									acceleration = minutCrs - buffer;
									if (acceleration < 0)
									{
										acceleration += 60;
									}
									countcruiseA += acceleration;
									if (countcruise > 0)
									{
										crsSpeedaveragebuf += crsSpeed * acceleration;
										crsSpeedaverage = Math.Round(crsSpeedaveragebuf / countcruiseA);
										crsWindSpeedaveragebuf += wind;
										// Wind speed is averaged per sample, not per second.
										crsWindSpeedaverage = Math.Round(crsWindSpeedaveragebuf / countcruise);
										// This is a circular average. When a sample is more than
										// 180° from the mean it is shifted by ±360 first, so 355
										// and 5 give 0/360 rather than 180. For example, a mean of
										// 355 with a new 5 uses 365. Heading, course and wind use
										// the same rule.
										diffSide = crsHeadingAvg - heading;
										if (diffSide > 180.0 | diffSide < -180.0)
										{
											trueSide = true;
										}
										if (crsHeadingAvg > heading && trueSide)
										{
											// The ±360 shift changes heading itself, not a copy,
											// so later code in this tick reads the shifted value.
											// Course and winddirection behave the same way.
											heading += 360;
											trueSide = false;
										}
										else if (crsHeadingAvg < heading && trueSide)
										{
											heading -= 360;
											trueSide = false;
										}
										// For example, an average of 90 over 4 samples with a new
										// 100 gives (360 + 100) / 5 = 92.
										crsHeadingAvgB = crsHeadingAvg * countcruise;
										crsHeadingAvg = (crsHeadingAvgB + heading) / (countcruise + 1);
										if (crsHeadingAvg < 0.5)
										{
											crsHeadingAvg += 360.0;
										}
										if (crsHeadingAvg > 360.5)
										{
											crsHeadingAvg -= 360.0;
										}
										diffSideC = crsCourseAvg - course;
										if (diffSideC > 180.0 | diffSideC < -180.0)
										{
											trueSideC = true;
										}
										if (crsCourseAvg > course && trueSideC)
										{
											course += 360;
											trueSideC = false;
										}
										else if (crsCourseAvg < course && trueSideC)
										{
											course -= 360;
											trueSideC = false;
										}
										crsCourseAvgB = crsCourseAvg * countcruise;
										crsCourseAvg = (crsCourseAvgB + course) / (countcruise + 1);
										if (crsCourseAvg < 0.5)
										{
											crsCourseAvg += 360.0;
										}
										if (crsCourseAvg > 360.5)
										{
											crsCourseAvg -= 360.0;
										}
										diffSideA = crsWindAvg - winddirection;
										if (diffSideA > 180.0 | diffSideA < -180.0)
										{
											trueSideA = true;
										}
										if (crsWindAvg > winddirection && trueSideA)
										{
											winddirection += 360;
											trueSideA = false;
										}
										else if (crsWindAvg < winddirection && trueSideA)
										{
											winddirection -= 360;
											trueSideA = false;
										}
										crsWindAvgB = crsWindAvg * countcruise;
										crsWindAvg = (crsWindAvgB + winddirection) / (countcruise + 1);
										if (crsWindAvg < 0.5)
										{
											crsWindAvg += 360.0;
										}
										if (crsWindAvg > 360.5)
										{
											crsWindAvg -= 360.0;
										}
									}
									countcruise++;
								}
								if (avgcrs < 0.0)
								{
									avgcrs += 360.0;
								}
								lblCruisespeed.Text = crsSpeedaverage + " Knt. " + Math.Round(crsSpeedaverage * 1.852) + " Km.";
								lblWindcruise.Text = string.Format("{0:000}", Math.Round(crsWindAvg)) + "°    " + string.Format("{0:000}", Math.Round(crsWindSpeedaverage)) + "  Knt.";
								lblHeadingCourse.Text = string.Format("{0:000}", Math.Round(crsHeadingAvg)) + "° Hdg    " + string.Format("{0:000}", Math.Round(crsCourseAvg)) + "° Trk";
								// Cruise distance is the average speed times the elapsed seconds.
								// For example, 450 knots over 1200 s gives 150 nm.
								distCruis = crsSpeedaverage / 3600.0 * countcruiseA;
								lblCrdist.Text = Math.Round(distCruis) + " Nm.";
							}
						}
						// The hint about the ILS frequency is sent once, within 10 nm after
						// departure, on FS2020 only.
						if (fsqcMessage && departed && dist < 10.0 && !mcduMessage && MainForm.simversion == "FS2020")
						{
							MainForm.Message.Value = "If your aircraft has an MCDU, FMC or FMS set the VOR1 in RAD NAV to the ILS frequency to see the glideslope in the Landing Chart.";
							MainForm.MessageTime.Value = tm;
							FSUIPC.FSUIPCConnection.Process("Message");
							mcduMessage = true;
						}
						try
						{
							descemin = Convert.ToInt16(lblDD.Text.Remove(lblDD.Text.Length - 5));
						}
						catch (Exception)
						{
						}
						// The descent average and distance use the same elapsed-seconds weighting.
						// distDesce is replaced on every tick by this product.
						if (descenttime != "")
						{
							lblCrdist.Text = Math.Round(distCruis) + " Nm.";
							descentSpeed = iasg;
							if (countdescent == 0)
							{
								descentSpeedaverage = descentSpeed;
							}
							minutCrs = MainForm.second.Value;
							if (!bufset)
							{
								buffer = minutCrs;
								bufset = true;
							}
							if (!(buffer == minutCrs))
							{
								bufset = false;
								acceleration = minutCrs - buffer;
								if (acceleration < 0)
								{
									acceleration += 60;
								}
								countdescentA += acceleration;
								if (countdescent > 0)
								{
									descentSpeedaveragebuf += descentSpeed * acceleration;
									descentSpeedaverage = Math.Round(descentSpeedaveragebuf / countdescentA);
								}
								countdescent++;
							}
							lblDescentspeed.Text = descentSpeedaverage + " Knt. " + Math.Round(descentSpeedaverage * 1.852) + " Km.";
							distDesce = (descentSpeedaverage / 3600.0 * countdescentA);
							lblDedist.Text = Math.Round(distDesce) + " Nm.";
						}
						FSUIPC.FSUIPCConnection.Process();
						bankTd = bank;
						// The signed bank is kept in bankTd. From here on, bank is the absolute
						// value.
						bank = Math.Abs(bank);
						// bankMax and its label keep the largest absolute bank and the height and
						// speed at which it occurred.
						if (bank > bankMax)
						{
							bankMax = bank;
							lblBankspeed.Text = "at: " + string.Format("{0:N0}", ialt) + " Ft. " + ias + " Knt.";
						}
						if (vst > vsMax)
						{
							vsMax = vst;
							lblVerticalmax.Text = string.Format("{0:N0}", vsMax) + "  Ft/m.";
						}
						if (vst < vsMin)
						{
							vsMin = vst;
							lblVerticalmin.Text = string.Format("{0:N0}", vsMin) + "  Ft/m.";
						}
						// pitchMax holds the largest raw pitch and pitchMin the smallest. Because
						// the display negates them, lblPitchmax shows -pitchMin.
						if (pitch > pitchMax)
						{
							pitchMax = pitch;
							pitchforceMax = Math.Round(MainForm.Gforcemax.Value, 1);
						}
						if (pitch < pitchMin)
						{
							pitchMin = pitch;
							pitchforceMin = Math.Round(MainForm.Gforcemin.Value, 1);
						}
						// G extremes count only after the aircraft has moved from latEnd/lonEnd,
						// the last roll point. The stored distance tells how far from takeoff each
						// peak happened.
						if (Distance(latEnd, lonEnd, lat, lon) > 0.0)
						{
							if (bank < 0.0)
							{
								bank *= -1.0;
							}
							if (gforce > gforcemax)
							{
								gforcemax = gforce;
								distairbornmax = Distance(latEnd, lonEnd, lat, lon);
								// After an airborne start there is no roll point, so the distance
								// is taken from the departure airport.
								if (lblThrust.Text == "NA")
								{
									distairbornmax = Distance(latitDep, longiDep, lat, lon);
								}
								if (gforcemax > 1.3)
								{
									lblForcemax.Text = "IAS: " + ias + " VS: " + vst + " Pt: " + pitch * -1.0 + "° Bk: " + bank + "° AGL: " + galt + " Ft.";
								}
							}
							if (gforce < gforcemin)
							{
								gforcemin = gforce;
								distairbornmin = Distance(latEnd, lonEnd, lat, lon);
								if (lblThrust.Text == "NA")
								{
									distairbornmin = Distance(latitDep, longiDep, lat, lon);
								}
								if (gforcemin < 0.8)
								{
									lblForcemin.Text = "IAS: " + ias + " VS: " + vst + " Pt: " + pitch * -1.0 + "° Bk: " + bank + "° AGL: " + galt + " Ft.";
								}
							}
						}
						FSUIPC.FSUIPCConnection.Process();
						// The G label shows whole miles from 10 nm on, or when the flight started
						// in the air. Below 10 nm it uses two decimals, or hides the distance for
						// ordinary values.
						if (lblThrust.Text == "NA" | distairbornmax > 9.99)
						{
							lblGforce.Text = string.Format("{0:0.00}", gforcemax) + " G     " + string.Format("{0:N0}", distairbornmax) + " Nm. from TakeOff.";
						}
						else if (gforcemax <= 1.3)
						{
							lblGforce.Text = string.Format("{0:0.00}", gforcemax) + " G ";
						}
						else
						{
							lblGforce.Text = string.Format("{0:0.00}", gforcemax) + " G     " + string.Format("{0:0.00}", distairbornmax) + " Nm. from TakeOff.";
						}
						if (lblThrust.Text == "NA" | distairbornmin > 9.99)
						{
							lblGforceMin.Text = string.Format("{0:0.00}", gforcemin) + " G     " + string.Format("{0:N0}", distairbornmin) + " Nm. from TakeOff.";
						}
						else if (gforcemin >= 0.8)
						{
							lblGforceMin.Text = string.Format("{0:0.00}", gforcemin) + " G ";
						}
						else
						{
							lblGforceMin.Text = string.Format("{0:0.00}", gforcemin) + " G     " + string.Format("{0:0.00}", distairbornmin) + " Nm. from TakeOff.";
						}
						lblBankmax.Text = string.Format("{0:0.0}", bankMax) + "° ";
						lblPitchmax.Text = string.Format("{0:0.0}", pitchMin * -1.0) + "° ";
						lblPitchmin.Text = string.Format("{0:0.0}", pitchMax * -1.0) + "° ";
						lblOverspeed.Text = overSpeed ?? "";
						lblStall.Text = stAll ?? "";
						// Peak AOA is shown only while it stays below 15. It turns red between 8
						// and 10, and shows "Stalled!" at 10 or more.
						if (aoa > aoamax && aoa < 15.0)
						{
							aoamax = aoa;
							lblAOA.Text = aoamax + "   " + ias + " Knt.    AGL: " + string.Format("{0:N0}", galt) + " Ft.";
							if (aoamax > 8.0 && aoamax < 10.0)
							{
								lblAOA.ForeColor = Color.Red;
								lblAOA.Text = aoamax + "   " + ias + " Knt.    AGL: " + string.Format("{0:N0}", galt) + " Ft.";
							}
							if (aoamax >= 10.0)
							{
								lblAOA.Text = aoamax + "   Stalled!";
							}
						}
						// Above 15 the peak still raises aoamax, but the label keeps its previous
						// text.
						if (aoa > aoamax)
						{
							aoamax = aoa;
						}
						// Armed spoilers are detected from whichever source the aircraft uses. For
						// the generic offset, a value between 4800 and 4900 means armed.
						if (!(spoilerarmed == "Yes"))
						{
							// The A32NX variable is read on every tick, but it only counts when
							// fbw is set.
							double spoilerarmedTest = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_SPOILERS_ARMED");
							if (spoilerarmedTest == 1.0 && MainForm.fbw)
							{
								spoilerarmed = "Yes";
								spoilerfeet = ialt;
								spoilerspeed = ias;
								WayPoint("SpoilersArmed");
							}
							else if ((MainForm.Spoilers.Value > 4800 && MainForm.Spoilers.Value < 4900) || MainForm.Spoilersarmed.Value == 1)
							{
								spoilerarmed = "Yes";
								spoilerfeet = ialt;
								spoilerspeed = ias;
								WayPoint("SpoilersArmed");
							}
							else if (MainForm.SpoilerPmdgArm.Value == 1)
							{
								spoilerarmed = "Yes";
								spoilerfeet = ialt;
								spoilerspeed = ias;
								WayPoint("SpoilersArmed");
							}
							else if (MainForm.SpoilerPmdgArm777.Value == 25)
							{
								spoilerarmed = "Yes";
								spoilerfeet = ialt;
								spoilerspeed = ias;
								WayPoint("SpoilersArmed");
							}
						}
						// Disarming is checked against the same source that armed. For the generic
						// offset the band here is 4700–4900, wider than the 4800–4900 that arms.
						if (spoilerarmed == "Yes")
						{
							if (MainForm.fbw)
							{
								double fbwsa = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_SPOILERS_ARMED");
								if (fbwsa == 0.0)
								{
									spoilerarmed = "No";
									WayPoint("SpoilersDisArmed");
								}
							}
							else if (!MainForm.pmdg737 & !MainForm.pmdg747 & !MainForm.pmdg777 & (MainForm.Spoilers.Value < 4700 | MainForm.Spoilers.Value > 4900))
							{
								spoilerarmed = "No";
								WayPoint("SpoilersDisArmed");
							}
							else if ((MainForm.pmdg737 || MainForm.pmdg747) && MainForm.SpoilerPmdgArm.Value != 1)
							{
								spoilerarmed = "No";
								WayPoint("SpoilersDisArmed");
							}
							else if (MainForm.pmdg777 && MainForm.SpoilerPmdgArm777.Value != 25)
							{
								spoilerarmed = "No";
								WayPoint("SpoilersDisArmed");
							}
						}
						if (!(spoilerarmed == "Yes"))
						{
							spoilerarmed = "No";
						}
						// galt is redefined here as height above the reference elevation,
						// replacing the Galt4 value. Every test below uses this meaning.
						galt = MainForm.AltChart.Value * 3.2808399 - alternateElev;
						// Gear down is recorded once, and only after a gear-up was seen. A later
						// gear-up on the ground side clears gearSet, so a new gear-down can be
						// recorded.
						if (gear == 16383 && !gearSet && gearset)
						{
							crsgear = course;
							hdggear = Convert.ToInt16(heading);
							gearalt = galt;
							gearspeed = ias;
							windgear = wind;
							winddirgear = winddirection;
							distgear = Math.Round(dist);
							latgear = lat;
							longear = lon;
							pitchgear = pitch * -1.0;
							gearSet = true;
							WayPoint("GearDown");
						}
						// A gear-up after a recorded gear-down, before departed is set, clears
						// gearSet and shows "-" in the gear-up label.
						if (simversion != "FS9" && MainForm.Retractablegear.Value != 0 && gear == 0 && gearSet && !departed)
						{
							crsgear = course;
							hdggear = Convert.ToInt16(heading);
							gearalt = galt;
							gearspeed = ias;
							windgear = wind;
							winddirgear = winddirection;
							distgear = Math.Round(dist);
							latgear = lat;
							longear = lon;
							pitchgear = pitch * -1.0;
							gearSet = false;
							lblGearup.Text = "-";
							WayPoint("GearUp");
						}
						if (simversion == "FS9" && gear == 0 && gearSet && !departed)
						{
							crsgear = course;
							hdggear = Convert.ToInt16(heading);
							gearalt = galt;
							gearspeed = ias;
							windgear = wind;
							winddirgear = winddirection;
							distgear = Math.Round(dist);
							latgear = lat;
							longear = lon;
							pitchgear = pitch * -1.0;
							gearSet = false;
							lblGearup.Text = "-";
							WayPoint("GearUp");
						}
						if (MainForm.pmdg737)
						{
							// Autothrottle and autopilot are tracked on their edges. The first
							// "off" records speed and height and logs a waypoint. Turning back
							// "on" re-arms this.
							if (MainForm.AutoSpeedPmdg737.Value == 0 && (double)MainForm.Am.Value == 0.0 && !throttleset)
							{
								AtOn = false;
								throttlespeed = ias;
								throttlealt = galt;
								throttleset = true;
								WayPoint("A-Speed Off");
							}
							if ((MainForm.AutoSpeedPmdg737.Value == 1 || (double)MainForm.Am.Value == 1.0) && throttleset)
							{
								throttleset = false;
								AtOn = true;
								WayPoint("A-Speed On");
							}
							if (MainForm.AutoPilotPmdg737.Value == 0 && !apset)
							{
								ApOn = false;
								apspeed = ias;
								apalt = galt;
								apset = true;
								WayPoint("A-Pilot Off");
							}
							if (MainForm.AutoPilotPmdg737.Value == 1 && apset)
							{
								ApOn = true;
								apset = false;
								WayPoint("A-Pilot On");
							}
							// The label shows "---" while the mode is engaged or if it was never
							// engaged after departure. Otherwise it shows the height and speed of
							// the last disengagement.
							if (MainForm.AutoSpeedPmdg737.Value == 1)
							{
								lblAthrottle.Text = "---";
							}
							else if (!atDepartureset)
							{
								lblAthrottle.Text = "---";
							}
							else
							{
								lblAthrottle.Text = string.Format("{0:N0}", throttlealt) + " Ft.  -  " + throttlespeed + " Knt.";
							}
							if (MainForm.AutoPilotPmdg737.Value == 1)
							{
								lblAp.Text = "---";
							}
							else if (!apDepartureset)
							{
								lblAp.Text = "---";
							}
							else
							{
								lblAp.Text = string.Format("{0:N0}", apalt) + " Ft.  -  " + apspeed + " Knt.";
							}
						}
						else if (MainForm.pmdg747)
						{
							if (MainForm.AutoSpeedPmdg747.Value == 0 && (double)MainForm.Am.Value == 0.0 && !throttleset)
							{
								AtOn = false;
								throttlespeed = ias;
								throttlealt = galt;
								throttleset = true;
								WayPoint("A-Speed Off");
							}
							if ((MainForm.AutoSpeedPmdg747.Value == 1 || (double)MainForm.Am.Value == 1.0) && throttleset)
							{
								AtOn = true;
								throttleset = false;
								WayPoint("A-Speed On");
							}
							if (MainForm.AutoPilotPmdg747.Value == 0 && !apset)
							{
								ApOn = false;
								apspeed = ias;
								apalt = galt;
								apset = true;
								WayPoint("A-Pilot Off");
							}
							if (MainForm.AutoPilotPmdg747.Value == 1 && apset)
							{
								ApOn = true;
								apset = false;
								WayPoint("A-Pilot On");
							}
							if (MainForm.AutoSpeedPmdg747.Value == 1)
							{
								lblAthrottle.Text = "---";
							}
							else if (!atDepartureset)
							{
								lblAthrottle.Text = "---";
							}
							else
							{
								lblAthrottle.Text = string.Format("{0:N0}", throttlealt) + " Ft.  -  " + throttlespeed + " Knt.";
							}
							if (MainForm.AutoPilotPmdg747.Value == 1)
							{
								lblAp.Text = "---";
							}
							else if (!apDepartureset)
							{
								lblAp.Text = "---";
							}
							else
							{
								lblAp.Text = string.Format("{0:N0}", apalt) + " Ft.  -  " + apspeed + " Knt.";
							}
						}
						else if (MainForm.pmdg777)
						{
							if (MainForm.AutoSpeedPmdg777.Value == 0 && (double)MainForm.Am.Value == 0.0 && !throttleset)
							{
								AtOn = false;
								throttlespeed = ias;
								throttlealt = galt;
								throttleset = true;
								WayPoint("A-Speed Off");
							}
							if ((MainForm.AutoSpeedPmdg777.Value == 1 || (double)MainForm.Am.Value == 1.0) && throttleset)
							{
								AtOn = true;
								throttleset = false;
								WayPoint("A-Speed On");
							}
							if (MainForm.AutoPilotPmdg777.Value == 0 && !apset)
							{
								ApOn = false;
								apspeed = ias;
								apalt = galt;
								apset = true;
								WayPoint("A-Pilot Off");
							}
							if ((MainForm.Ap.Value == 1 || MainForm.AutoPilotPmdg777.Value == 1) && apset)
							{
								ApOn = true;
								apset = false;
								WayPoint("A-Pilot On");
							}
							if (MainForm.AutoSpeedPmdg777.Value == 1)
							{
								lblAthrottle.Text = "---";
							}
							else if (!atDepartureset)
							{
								lblAthrottle.Text = "---";
							}
							else
							{
								lblAthrottle.Text = string.Format("{0:N0}", throttlealt) + " Ft.  -  " + throttlespeed + " Knt.";
							}
							if (MainForm.Ap.Value == 1 || MainForm.AutoPilotPmdg777.Value == 1)
							{
								lblAp.Text = "---";
							}
							else if (!apDepartureset)
							{
								lblAp.Text = "---";
							}
							else
							{
								lblAp.Text = string.Format("{0:N0}", apalt) + " Ft.  -  " + apspeed + " Knt.";
							}
						}
						else if (MainForm.fbw)
						{
							double fbwAp1 = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOPILOT_1_ACTIVE");
							double fbwAp2 = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOPILOT_2_ACTIVE");
							double fbwAt = FSUIPC.FSUIPCConnection.ReadLVar("L:A32NX_AUTOTHRUST_STATUS");
							if (fbwAt < 2.0 && !throttleset)
							{
								AtOn = false;
								throttlespeed = ias;
								throttlealt = galt;
								throttleset = true;
								WayPoint("A-Speed Off");
							}
							if (fbwAt == 2.0 && throttleset)
							{
								AtOn = true;
								throttleset = false;
								WayPoint("A-Speed On");
							}
							if (fbwAp1 == 0.0 && fbwAp2 == 0.0 && !apset)
							{
								ApOn = false;
								apspeed = ias;
								apalt = galt;
								apset = true;
								WayPoint("A-Pilot Off");
							}
							if ((fbwAp1 == 1.0 || fbwAp2 == 1.0) && apset)
							{
								ApOn = true;
								apset = false;
								WayPoint("A-Pilot On");
							}
							if (fbwAt == 2.0)
							{
								lblAthrottle.Text = "---";
							}
							else if (!atDepartureset)
							{
								lblAthrottle.Text = "---";
							}
							else
							{
								lblAthrottle.Text = string.Format("{0:N0}", throttlealt) + " Ft.  -  " + throttlespeed + " Knt.";
							}
							if (fbwAp1 == 1.0 || fbwAp2 == 1.0)
							{
								lblAp.Text = "---";
							}
							else if (!apDepartureset)
							{
								lblAp.Text = "---";
							}
							else
							{
								lblAp.Text = string.Format("{0:N0}", apalt) + " Ft.  -  " + apspeed + " Knt.";
							}
						}
						else
						{
							if ((double)MainForm.At.Value == 0.0 && (double)MainForm.Am.Value == 0.0 && !throttleset)
							{
								AtOn = false;
								throttlespeed = ias;
								throttlealt = galt;
								throttleset = true;
								WayPoint("A-Speed Off");
							}
							if (((double)MainForm.At.Value == 1.0 || (double)MainForm.Am.Value == 1.0) && throttleset)
							{
								AtOn = true;
								throttleset = false;
								WayPoint("A-Speed On");
							}
							if (MainForm.Ap.Value == 0 && !apset)
							{
								ApOn = false;
								apspeed = ias;
								apalt = galt;
								apset = true;
								WayPoint("A-Pilot Off");
							}
							if (MainForm.Ap.Value == 1 && apset)
							{
								ApOn = true;
								apset = false;
								WayPoint("A-Pilot On");
							}
							if ((double)MainForm.At.Value == 1.0 || (double)MainForm.Am.Value == 1.0)
							{
								lblAthrottle.Text = "---";
							}
							else if (!atDepartureset)
							{
								lblAthrottle.Text = "---";
							}
							else
							{
								lblAthrottle.Text = string.Format("{0:N0}", throttlealt) + " Ft.  -  " + throttlespeed + " Knt.";
							}
							if (MainForm.Ap.Value == 1)
							{
								lblAp.Text = "---";
							}
							else if (!apDepartureset)
							{
								lblAp.Text = "---";
							}
							else
							{
								lblAp.Text = string.Format("{0:N0}", apalt) + " Ft.  -  " + apspeed + " Knt.";
							}
						}
						// Descent gates: each value is overwritten on every tick above its
						// altitude. What remains is the last sample taken above that gate.
						if (descenttime != "")
						{
							// The gate snapshots run only after descent has begun, so climb-out
							// altitudes never fill them.
							if (galt >= 10000.0)
							{
								lat10000 = lat;
								lon10000 = lon;
								dist10000 = Math.Round(dist);
								lbl10000pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
							}
							if (galt >= 5000.0)
							{
								lat5000 = lat;
								lon5000 = lon;
								dist5000 = Math.Round(dist);
								lbl5000pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
							}
							if (galt >= 2500.0)
							{
								lat2500 = lat;
								lon2500 = lon;
								dist2500 = Math.Round(dist);
								lbl2500pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
							}
							if (galt >= 1000.0)
							{
								lat1000 = lat;
								lon1000 = lon;
								dist1000 = Math.Round(dist);
								lbl1000pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
								// timedate is rebuilt once just under 1,100 ft, and check1000
								// keeps it from repeating.
								if (!check1000 && galt < 1100.0)
								{
									timedate = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
									timedate = timedate + icaoDep + "-to-" + icaoDes;
									check1000 = true;
								}
							}
							// Below 1,500 ft the low gates record the distance to the localiser
							// (distnav) once the ILS is set, and to the airport otherwise.
							if (galt < 1500.0 && descenttime != "")
							{
								if (galt >= 500.0)
								{
									lat500 = lat;
									lon500 = lon;
									if (ilss)
									{
										dist500 = distnav;
										label39.Text = (label28.Text = "Distance to TD :");
									}
									else
									{
										label39.Text = (label28.Text = "Dist to Airport :");
										dist500 = dist;
									}
								}
								if (galt >= 400.0)
								{
									lat400 = lat;
									lon400 = lon;
									if (ilss)
									{
										dist400 = distnav;
									}
									else
									{
										dist400 = dist;
									}
								}
								if (galt >= 300.0)
								{
									lat300 = lat;
									lon300 = lon;
									if (ilss)
									{
										dist300 = distnav;
									}
									else
									{
										dist300 = dist;
									}
								}
								if (galt >= 200.0)
								{
									lat200 = lat;
									lon200 = lon;
									if (ilss)
									{
										dist200 = distnav;
									}
									else
									{
										dist200 = dist;
									}
								}
								if (galt >= 100.0)
								{
									lat100 = lat;
									lon100 = lon;
									if (ilss)
									{
										dist100 = distnav;
									}
									else
									{
										dist100 = dist;
									}
								}
								if (galt >= 50.0)
								{
									lat50 = lat;
									lon50 = lon;
									if (ilss)
									{
										dist50 = distnav;
									}
									else
									{
										dist50 = dist;
									}
								}
								// The idle position follows the aircraft until idle is latched, so
								// it stays at the idle moment.
								if (!speedidleSet)
								{
									latidle = lat;
									lonidle = lon;
									if (ilss)
									{
										distIdle = distnav;
									}
									else
									{
										distIdle = dist;
									}
									pitchidle = pitch * -1.0;
								}
							}
							if (galt >= 10000.0)
							{
								crs10000 = course;
								hdg10000 = Convert.ToInt16(heading);
								speed10000 = ias;
								vs10000 = vst;
								wind10000 = wind;
								winddir10000 = winddirection;
							}
							if (galt >= 5000.0)
							{
								crs5000 = course;
								hdg5000 = Convert.ToInt16(heading);
								speed5000 = ias;
								vs5000 = vst;
								wind5000 = wind;
								winddir5000 = winddirection;
							}
							if (galt >= 2500.0)
							{
								crs2500 = course;
								hdg2500 = Convert.ToInt16(heading);
								speed2500 = ias;
								vs2500 = vst;
								wind2500 = wind;
								winddir2500 = winddirection;
							}
							// The low-gate speed, course and wind values are taken only while
							// timerChart is stopped.
							if (galt <= 1500.0 && !timerChart.Enabled)
							{
								lbl50pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
								lbl100pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
								lbl300pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
								lbl500pitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
								if (galt >= 1000.0)
								{
									crs1000 = course;
									hdg1000 = Convert.ToInt16(heading);
									speed1000 = ias;
									vs1000 = vst;
									wind1000 = wind;
									winddir1000 = winddirection;
								}
								if (galt >= 500.0)
								{
									crs500 = course;
									hdg500 = Convert.ToInt16(heading);
									speed500 = ias;
									vs500 = vst;
									wind500 = wind;
									winddir500 = winddirection;
								}
								if (galt >= 300.0)
								{
									crs300 = course;
									hdg300 = Convert.ToInt16(heading);
									speed300 = ias;
									vs300 = vst;
									wind300 = wind;
									winddir300 = winddirection;
								}
								if (galt >= 100.0)
								{
									crs100 = course;
									hdg100 = Convert.ToInt16(heading);
									speed100 = ias;
									vs100 = vst;
									wind100 = wind;
									winddir100 = winddirection;
								}
								if (galt >= 50.0)
								{
									crs50 = course;
									hdg50 = Convert.ToInt16(heading);
									speed50 = ias;
									vs50 = vst;
									wind50 = wind;
									winddir50 = winddirection;
								}
							}
							if (!speedidleSet)
							{
								crsidle = course;
								hdgidle = Convert.ToInt16(heading);
								windidle = wind;
								winddiridle = winddirection;
							}
							// Between 4,800 and 5,000 ft the phase label reads Approach.
							if (galt >= 4800.0 && galt <= 5000.0)
							{
								lblApproaches.Text = "Approach";
							}
						}
						windtd = wind;
						winddirtd = winddirection;
						if (!speedidleSet)
						{
							speedidle = ias;
							altidle = galt;
						}
						// The idle point is the first tick below 2% throttle. Raising the throttle
						// again clears it, so only the final idle is kept.
						if (galt > 100.0)
						{
							if (throttle < 0.02 && !speedidleSet)
							{
								speedidle = ias;
								altidle = galt;
								speedidleSet = true;
							}
						}
						else if (throttle < 0.02 && !speedidleSet)
						{
							speedidle = ias;
							// Below 100 ft the idle height comes from Galt4 instead of the height
							// over the field.
							altidle = Math.Round(MainForm.Galt4.Value / 65536 * 3.2808399);
							speedidleSet = true;
						}
						if (throttle >= 0.02 && speedidleSet)
						{
							speedidleSet = false;
							speedidle = 0;
							altidle = 0.0;
						}
						// Overspeed and stall are captured on the first tick of the event and
						// counted when it clears.
						if (MainForm.Overspeed.Value == 1 && !overspeed)
						{
							overspeed = true;
							overSpeed = string.Format("{0:N0}", ialt) + " Ft. MSL   " + ias + " Knt.   VS: " + string.Format("{0:N0}", vst);
							// The label counts the current event as one more than those already
							// cleared.
							label59.Text = "Overspeed " + (overspeedOcur + 1) + "x at :";
							WayPoint("Overspeed");
						}
						if (MainForm.Stall.Value == 1 && !stall)
						{
							stall = true;
							stAll = string.Format("{0:N0}", Math.Round(MainForm.Galt4.Value / 65536 * 3.2808399)) + " Ft. AGL   " + ias + " Knt.   VS: " + string.Format("{0:N0}", vst);
							label42.Text = "Stall " + (stalOcur + 1) + "x at :";
							WayPoint("Stalled");
						}
						if (MainForm.Overspeed.Value == 0 && overspeed)
						{
							overspeedOcur++;
							overspeed = false;
						}
						if (MainForm.Stall.Value == 0 && stall)
						{
							stalOcur++;
							stall = false;
						}
						if (descenttime != "")
						{
							// departed is latched by the descent phase, not by takeoff, and many
							// climb-out checks above stop once it is set.
							departed = true;
							// A minimised window is restored once, below 14,000 ft while airborne,
							// and formnormal latches that.
							if (ground == 0 && !formnormal && (ialt < 14000.0 || galt < 14000.0))
							{
								if (base.WindowState == FormWindowState.Minimized)
								{
									base.WindowState = FormWindowState.Normal;
									BringToFront();
								}
								formnormal = true;
							}
							// Level-off: within ±50 ft/min for more than 10 s and above 1000 ft.
							// The level is rounded to 100 ft. It is re-armed when indicated
							// altitude leaves ±300 ft of that level.
							Atime = DateTime.Now.Subtract(DateTime.MinValue).TotalSeconds;
							// While CDAbufset is false, bufcda moves ahead with the clock. The 10
							// s wait therefore only counts while level flight holds.
							if (level == 0.0 && vst <= -50.0)
							{
								CDAbufset = false;
							}
							if (!CDAbufset)
							{
								bufcda = Math.Round(Atime) + 10.0;
							}
							if (vst < 50.0 && vst > -50.0 && galt > 1000.0 && !levelSet)
							{
								CDAbufset = true;
								if (bufcda < Atime)
								{
									levelSet = true;
									// For example, 9,960 ft rounds to 10,000 ft.
									level = Math.Round(MainForm.AltChart.Value * 3.2808399 / 100.0) * 100.0;
									fstime();
									leveltime = currenttime;
									if (alternateDist < 10.0)
									{
										lblLevelDistance.Text = string.Format("{0:N2}", Math.Round(alternateDist, 2)) + " Nm.";
									}
									else
									{
										lblLevelDistance.Text = string.Format("{0:N0}", Math.Round(alternateDist)) + " Nm.";
									}
									lblLevel.Text = string.Format("{0:N0}", level) + " Ft.";
								}
							}
							if (ialt > level + 300.0 || ialt < level - 300.0)
							{
								levelSet = false;
							}
						}
						// Flap stages: a higher setting has to stay unchanged for retraSec seconds
						// before that stage is latched with its speed and altitude. Moving below a
						// stage clears that stage and every later one.
						int retraSec = 2;
						if (flapPosition < 1)
						{
							flapset1 = false;
							mem = 0;
						}
						if (cruisetimereached != "" || descenttime != "")
						{
							Atime = DateTime.Now.Subtract(DateTime.MinValue).TotalSeconds;
							// buf is the rounded second at which a stage latches, and a new higher
							// position pushes it 2 s ahead. The test is equality with the rounded
							// clock, so a tick must fall in that exact second.
							if (flapPosition >= mem)
							{
								if (!flapset1 && !flapset2)
								{
									if (flapPosition > flaps1)
									{
										flaps1 = flapPosition;
										// For example, a change at 120.4 s sets buf to 122, and
										// the stage latches on a tick whose rounded time is 122.
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde)
									{
										flapset1 = true;
										flaps2 = flaps1;
										flaps1v = flaps1;
										flap1speed = ias;
										flaps1alt = ialt;
										WayPoint("Flap1");
									}
								}
								if (!flapset2 && flapset1)
								{
									if (flapPosition > flaps2)
									{
										flaps2 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset2 = true;
										flaps3 = flaps2;
										flaps2v = flaps2;
										control = false;
										flap2speed = ias;
										flaps2alt = ialt;
										WayPoint("Flap2");
									}
								}
								if (!flapset3 && flapset2)
								{
									if (flapPosition > flaps3)
									{
										flaps3 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset3 = true;
										flaps4 = flaps3;
										flaps3v = flaps3;
										control = false;
										flap3speed = ias;
										flaps3alt = ialt;
										WayPoint("Flap3");
									}
								}
								if (!flapset4 && flapset3)
								{
									if (flapPosition > flaps4)
									{
										flaps4 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset4 = true;
										flaps5 = flaps4;
										flaps4v = flaps4;
										control = false;
										flap4speed = ias;
										flaps4alt = ialt;
										WayPoint("Flap4");
									}
								}
								if (!flapset5 && flapset4)
								{
									if (flapPosition > flaps5)
									{
										flaps5 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset5 = true;
										flaps6 = flaps5;
										flaps5v = flaps5;
										control = false;
										flap5speed = ias;
										flaps5alt = ialt;
										WayPoint("Flap5");
									}
								}
								if (!flapset6 && flapset5)
								{
									if (flapPosition > flaps6)
									{
										flaps6 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset6 = true;
										flaps7 = flaps6;
										flaps6v = flaps6;
										control = false;
										flap6speed = ias;
										flaps6alt = ialt;
										WayPoint("Flap6");
									}
								}
								if (!flapset7 && flapset6)
								{
									if (flapPosition > flaps7)
									{
										flaps7 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset7 = true;
										flaps8 = flaps7;
										flaps7v = flaps7;
										control = false;
										flap7speed = ias;
										flaps7alt = ialt;
										WayPoint("Flap7");
									}
								}
								if (!flapset8 && flapset7)
								{
									if (flapPosition > flaps8)
									{
										flaps8 = flapPosition;
										control = true;
										buf = Math.Round(Atime) + (double)retraSec;
									}
									seconde = Math.Round(Atime);
									if (buf == seconde && control)
									{
										flapset8 = true;
										flaps8v = flaps8;
										control = false;
										flap8speed = ias;
										flaps8alt = ialt;
										WayPoint("Flap8");
									}
								}
								mem = flapPosition;
							}
							// Flaps fully up clears every stage together with its speed and
							// height.
							if (flapPosition == 0)
							{
								flap1speed = 0;
								flaps1alt = 0.0;
								flap2speed = 0;
								flaps2alt = 0.0;
								flap3speed = 0;
								flaps3alt = 0.0;
								flap4speed = 0;
								flaps4alt = 0.0;
								mem = 0;
								flapset1 = false;
								flapset2 = false;
								flapset3 = false;
								flapset4 = false;
								flaps1 = 0;
								mem = flaps1v;
								flaps1v = 0;
								flap5speed = 0;
								flaps5alt = 0.0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset5 = false;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							// Each of these blocks clears the stage whose latched setting is above
							// the current flap, and every stage after it.
							if (flapPosition < flaps2v)
							{
								flap2speed = 0;
								flaps2alt = 0.0;
								flap3speed = 0;
								flaps3alt = 0.0;
								flap4speed = 0;
								flaps4alt = 0.0;
								flapset2 = false;
								flapset3 = false;
								flapset4 = false;
								flaps2 = 0;
								mem = flaps2v;
								flaps2v = 0;
								flap5speed = 0;
								flaps5alt = 0.0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset5 = false;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps3v)
							{
								flap3speed = 0;
								flaps3alt = 0.0;
								flap4speed = 0;
								flaps4alt = 0.0;
								flapset3 = false;
								flapset4 = false;
								flaps3 = 0;
								mem = flaps3v;
								flaps3v = 0;
								flap5speed = 0;
								flaps5alt = 0.0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset5 = false;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps4v)
							{
								flap4speed = 0;
								flaps4alt = 0.0;
								flapset4 = false;
								flaps4 = 0;
								mem = flaps4v;
								flaps4v = 0;
								flap5speed = 0;
								flaps5alt = 0.0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset5 = false;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps5v)
							{
								flapset5 = false;
								flaps5 = 0;
								mem = flaps5v;
								flaps5v = 0;
								flap5speed = 0;
								flaps5alt = 0.0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset5 = false;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps6v)
							{
								flapset6 = false;
								flaps6 = 0;
								mem = flaps6v;
								flaps6v = 0;
								flap6speed = 0;
								flaps6alt = 0.0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset6 = false;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps7v)
							{
								flapset7 = false;
								flaps7 = 0;
								mem = flaps7v;
								flaps7v = 0;
								flap7speed = 0;
								flaps7alt = 0.0;
								flap8speed = 0;
								flaps8alt = 0.0;
								flapset7 = false;
								flapset8 = false;
							}
							if (flapPosition < flaps8v)
							{
								flapset8 = false;
								flaps8 = 0;
								mem = flaps8v;
								flaps8v = 0;
								flap8speed = 0;
								flaps8alt = 0.0;
							}
						}
						// Flap labels divide by 256 to get the setting back, and add the f1..f8
						// offsets.
						if (flaps1v / 256 < 1)
						{
							lblFlap1.Text = "-";
						}
						else
						{
							// For example, flaps1v 2560 with f1 0 shows "10° at:" followed by the
							// height and speed.
							lblFlap1.Text = string.Format("{0,2:##}", flaps1v / 256 + f1) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps1alt)) + " Ft. " + flap1speed + " Knt.";
						}
						if (flaps2v == 0)
						{
							lblFlap2.Text = "-";
						}
						else
						{
							lblFlap2.Text = string.Format("{0,2:##}", flaps2v / 256 + f2) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps2alt)) + " Ft. " + flap2speed + " Knt.";
						}
						if (flaps3v == 0)
						{
							lblFlap3.Text = "-";
						}
						else
						{
							lblFlap3.Text = string.Format("{0,2:##}", flaps3v / 256 + f3) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps3alt)) + " Ft. " + flap3speed + " Knt.";
						}
						if (flaps4v == 0)
						{
							lblFlap4.Text = "-";
						}
						else
						{
							lblFlap4.Text = string.Format("{0,2:##}", flaps4v / 256 + f4) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps4alt)) + " Ft. " + flap4speed + " Knt.";
						}
						if (flaps5v == 0)
						{
							lblFlap5.Text = "";
						}
						else
						{
							lblFlap5.Text = ": " + string.Format("{0,2:##}", flaps5v / 256 + f5) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps5alt)) + " Ft. " + flap5speed + " Knt.";
						}
						if (flaps6v == 0)
						{
							lblFlap6.Text = "";
						}
						else
						{
							lblFlap6.Text = ": " + string.Format("{0,2:##}", flaps6v / 256 + f6) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps6alt)) + " Ft. " + flap6speed + " Knt.";
						}
						if (flaps7v == 0)
						{
							lblFlap7.Text = "";
						}
						else
						{
							lblFlap7.Text = ": " + string.Format("{0,2:##}", flaps7v / 256 + f7) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps7alt)) + " Ft. " + flap7speed + " Knt.";
						}
						if (flaps8v == 0)
						{
							lblFlap8.Text = "";
						}
						else
						{
							lblFlap8.Text = ": " + string.Format("{0,2:##}", flaps8v / 256 + f8) + "° at: " + string.Format("{0,6:###}", string.Format("{0:N0}", flaps8alt)) + " Ft. " + flap8speed + " Knt.";
						}
						if (descenttime != "")
						{
							if (!speedidleSet)
							{
								lbl_Idle.Text = ".....";
							}
							if (simversion != "FS9")
							{
								if (MainForm.Retractablegear.Value == 0)
								{
									lblGearDown.Text = "Fixed";
									lblgdpitch.Text = "";
									gearFixed = true;
									// gearaltDown 100000 marks fixed gear for the later gear-down
									// checks.
									gearaltDown = 100000.0;
								}
								else
								{
									lblGearDown.Text = string.Format("{0:N0}", gearalt) + " Ft.    " + gearspeed + " Knt.";
									gearaltDown = gearalt;
									if (gearalt == 0.0)
									{
										lblGearDown.Text = "---";
									}
									lblgdpitch.Text = string.Format("{0:0.0}", pitchgear) + "°";
								}
							}
							if (simversion == "FS9" & !gearFixed)
							{
								lblGearDown.Text = string.Format("{0:N0}", gearalt) + " Ft.    " + gearspeed + " Knt.";
								gearaltDown = gearalt;
								if (gearalt == 0.0)
								{
									lblGearDown.Text = "---";
								}
								lblgdpitch.Text = string.Format("{0:0.0}", pitchgear) + "°";
							}
							if (simversion == "FS9" & gearFixed)
							{
								lblGearDown.Text = "Fixed";
								lblGearup.Text = "Fixed";
								lblgdpitch.Text = "-";
								gearaltDown = 100000.0;
							}
							lblAlt10000.Text = speed10000 + " Knt.      Vs :   " + vs10000 + " Ft/m";
							lblAlt5000.Text = speed5000 + " Knt.      Vs :   " + vs5000 + " Ft/m";
							lblAlt2500.Text = speed2500 + " Knt.      Vs :   " + vs2500 + " Ft/m";
							lblAlt1000.Text = speed1000 + " Knt.      Vs :   " + vs1000 + " Ft/m";
							lblwind10000.Text = string.Format("{0:000}", winddir10000) + "°  " + wind10000 + " Knt.";
							lblwind5000.Text = string.Format("{0:000}", winddir5000) + "°  " + wind5000 + " Knt.";
							lblwind2500.Text = string.Format("{0:000}", winddir2500) + "°  " + wind2500 + " Knt.";
							lblwind1000.Text = string.Format("{0:000}", winddir1000) + "°  " + wind1000 + " Knt.";
							lblDist10000.Text = Math.Round(dist10000) + " Nm.";
							lblDist5000.Text = Math.Round(dist5000) + " Nm.";
							lblDist2500.Text = Math.Round(dist2500) + " Nm.";
							lblDist1000.Text = Math.Round(dist1000) + " Nm.";
							// The spoiler label shows the arming height and speed. Otherwise it
							// shows "Not Equipped" or the No/Yes state.
							if (spoilerarmed == "Yes")
							{
								lblSpoilersArmed.Text = " at: " + string.Format("{0:N0}", spoilerfeet) + " Ft. " + spoilerspeed + " Knt.";
							}
							else
							{
								if (MainForm.spoilerEquip.Value == 0)
								{
									lblSpoilersArmed.Text = "Not Equipped";
								}
								else
								{
									lblSpoilersArmed.Text = spoilerarmed;
								}
							}
							if (simversion != "FS9")
							{
								if (MainForm.Retractablegear.Value == 0)
								{
									lblHdggear.Text = "";
									lblCrsgear.Text = "";
									lblwindgear.Text = "";
									lblDistgear.Text = "";
								}
								else
								{
									lblHdggear.Text = string.Format("{0:000}", hdggear) + "°";
									lblCrsgear.Text = string.Format("{0:000}", crsgear) + "°";
									lblwindgear.Text = string.Format("{0:000}", winddirgear) + "°  " + windgear + " Knt.";
									lblDistgear.Text = Math.Round(distgear) + " Nm.";
								}
							}
							lblHdg10000.Text = string.Format("{0:000}", hdg10000) + "°";
							lblHdg5000.Text = string.Format("{0:000}", hdg5000) + "°";
							lblHdg2500.Text = string.Format("{0:000}", hdg2500) + "°";
							lblHdg1000.Text = string.Format("{0:000}", hdg1000) + "°";
							lblCrs10000.Text = string.Format("{0:000}", crs10000) + "°";
							lblCrs5000.Text = string.Format("{0:000}", crs5000) + "°";
							lblCrs2500.Text = string.Format("{0:000}", crs2500) + "°";
							lblCrs1000.Text = string.Format("{0:000}", crs1000) + "°";
						}
						// The low-gate labels are refreshed only until the landing chart takes
						// over.
						if (galt < 1500.0 && descenttime != "" && !landingchart)
						{
							lblFlapsA.Text = flaps + "° ";
							lblAlt500.Text = speed500 + " Knt.      Vs :   " + vs500 + " Ft/m";
							lblAlt300.Text = speed300 + " Knt.      Vs :   " + vs300 + " Ft/m";
							lblAlt100.Text = speed100 + " Knt.      Vs :   " + vs100 + " Ft/m";
							lblAlt50.Text = speed50 + " Knt.      Vs :   " + vs50 + " Ft/m";
							lblTouch.Text = speedTD + " Knt. " + Math.Round(speedTD * 1.852) + " Km.  IAS";
							lblwind500.Text = string.Format("{0:000}", winddir500) + "°  " + wind500 + " Knt.";
							lblwind300.Text = string.Format("{0:000}", winddir300) + "°  " + wind300 + " Knt.";
							lblwind100.Text = string.Format("{0:000}", winddir100) + "°  " + wind100 + " Knt.";
							lblwind50.Text = string.Format("{0:000}", winddir50) + "°  " + wind50 + " Knt.";
							lblwindtd.Text = string.Format("{0:000}", winddirtd) + "°  " + windtd + " Knt.";
							lblwindidle.Text = string.Format("{0:000}", winddiridle) + "°  " + windidle + " Knt.";
							lblDist500.Text = string.Format("{0:0.00}", dist500) + " Nm.";
							lblDist300.Text = string.Format("{0:0.00}", dist300) + " Nm.";
							lblDist100.Text = string.Format("{0:0.00}", dist100) + " Nm.";
							lblDist50.Text = string.Format("{0:0.00}", dist50) + " Nm.";
							lblDistIdle.Text = string.Format("{0:0.00}", distIdle) + " Nm.";
							lblHdg500.Text = string.Format("{0:000}", hdg500) + "°";
							lblHdg300.Text = string.Format("{0:000}", hdg300) + "°";
							lblHdg100.Text = string.Format("{0:000}", hdg100) + "°";
							lblHdg50.Text = string.Format("{0:000}", hdg50) + "°";
							lblHdgidle.Text = string.Format("{0:000}", hdgidle) + "°";
							lblCrs500.Text = string.Format("{0:000}", crs500) + "°";
							lblCrs300.Text = string.Format("{0:000}", crs300) + "°";
							lblCrs100.Text = string.Format("{0:000}", crs100) + "°";
							lblCrs50.Text = string.Format("{0:000}", crs50) + "°";
							lblCrsidle.Text = string.Format("{0:000}", crsidle) + "°";
							lblHdgls.Text = string.Format("{0:000}", heading) + "°";
							lblCrsls.Text = string.Format("{0:000}", course) + "°";
							lblidlepitch.Text = string.Format("{0:0.0}", pitchidle) + "°";
							lbllandingpitch.Text = string.Format("{0:0.0}", Math.Round(MainForm.Pitch.Value, 1) * -1.0) + "°";
						}
						iasg = Math.Round(MainForm.Iasg.Value * 3600.0 / 1852.0);
						lblSpeedcur.Text = iasg + " Knt. GS";
						// nearest latches the first time the aircraft is within 6 nm of the
						// reference airport.
						if (!nearest && dist < 6.0)
						{
							nearest = true;
						}
						// Within 25 nm with a glideslope known, the distance shown is to the
						// localiser. It is taken from FormRecord while a landing is being recorded
						// there.
						if ((ilss || lblGlideslope.Text == "Glideslope detected" || lblGlideslope.Text == "Glideslope detected but not captured") && distnav < 25.0 && descenttimeSet)
						{
							if (FormRecord.landing)
							{
								distnav = FormRecord.distnav;
								if (distnav < 20.0 && distnav != 0.0)
								{
									lblDistcur.Text = string.Format("{0:0.00}", Math.Round(distnav, 2)) + " Nm.";
								}
								else
								{
									lblDistcur.Text = string.Format("{0:N0}", Math.Round(distnav)) + " Nm.";
								}
							}
							else if (distnav < 20.0)
							{
								lblDistcur.Text = string.Format("{0:0.00}", Math.Round(distnav, 2)) + " Nm.";
							}
							else
							{
								lblDistcur.Text = string.Format("{0:N0}", Math.Round(distnav)) + " Nm.";
							}
						}
						else if (dist < 25.0)
						{
							lblDistcur.Text = string.Format("{0:0.00}", Math.Round(dist, 2)) + " Nm.";
						}
						else
						{
							lblDistcur.Text = string.Format("{0:N0}", Math.Round(dist)) + " Nm.";
						}
						// Altitude is shown as MSL. Below 2100 ft over the field, or once the
						// runway is found, it is shown as height above the runway.
						if (MainForm.AltChart.Value * 3.2808399 > 18000.0 || ialt > 18000.0)
						{
							lblAltcur.Text = string.Format("{0:N0}", Convert.ToInt32(Math.Round(MainForm.AltChart.Value * 3.2808339))) + " Ft. MSL";
						}
						else if (ialt < 18000.0)
						{
							lblAltcur.Text = string.Format("{0:N0}", Convert.ToInt32(Math.Round(MainForm.AltChart.Value * 3.2808339))) + " Ft. MSL";
							if (MainForm.gpsAlt.Value * 3.2808399 - alternateElev < 2100.0 | rwf)
							{
								if (findnav)
								{
									lblAltcur.Text = string.Format("{0:N0}", Math.Round(MainForm.gpsAlt.Value * 3.2808399 - MainForm.Elevation.Value * 3.2808399)) + " Ft. AGL RW";
								}
								else
								{
									lblAltcur.Text = string.Format("{0:N0}", Math.Round(MainForm.gpsAlt.Value * 3.2808399 - alternateElev)) + " Ft. AGL RW";
								}
							}
						}
						lblVScurrent.Text = string.Format("{0:N0}", vsp) + " Ft/m.";
						fstimeLocal();
						lblTimefs.Text = currenttime;
						lblTemp.Text = MainForm.Temperature.Value / 256 + "°C";
						// The ETA and ETE labels show the hour and minute fields from the estimate
						// above, with two digits each.
						lblETA.Text = string.Format("{0:00}", ETAhour) + " : " + string.Format("{0:00}", ETAminut);
						lblETE.Text = string.Format("{0:00}", ETEhour) + " : " + string.Format("{0:00}", ETEminut);
						if (galt < 1500.0 && descenttime != "")
						{
							lbl_Idle.Text = string.Format("{0:N0}", speedidle) + " Knt.    " + string.Format("{0:N0}", altidle) + " Ft.";
							lblVerticalTouch.Text = string.Format("{0:N0}", vsp) + " Ft/m";
							vstB = vst;
							lblPitch.Text = string.Format("{0:0.0}", pitch * -1.0) + "°";
							lbllandingpitch.Text = string.Format("{0:0.0}", Math.Round(MainForm.Pitch.Value, 1) * -1.0) + "°";
							lblBank.Text = bank + "° ";
							lblFlaps.Text = flaps + "° ";
							landingflaps = flaps;
							totalwarrivel = Math.Round(MainForm.Payload.Value / 256 + MainForm.Fueltotal.Value * MainForm.fuelWpG);
							lblTotalwarrivel.Text = string.Format("{0:N0}", totalwarrivel) + " lbs. " + string.Format("{0:N0}", totalwarrivel * 0.45359237) + " kg.";
							// For example, a raw G of 624 gives 1000 / 1000, shown as 1.00.
							lblGforceTDR.Text = string.Format("{0:0.00}", Math.Round(MainForm.Gforce.Value / 6.24 * 10.0) / 1000.0, 2);
						}
						fstime();
						// The total duration runs from taxi-out to now. The remaining-fuel
						// estimate parses it back from this label.
						lblTotalDur.Text = (totalDur = timedur(taxiout, currenttime));
						if (taxiout != "" & takeofftime == "")
						{
							lblTaxioutDur.Text = timedur(taxiout, currenttime);
						}
						// getParameters and getLights take a phase index: 3 for climb, 4 for
						// cruise, and 5 or 6 in descent depending on altitude.
						if (takeofftime != "" & cruisetimereached == "")
						{
							if (!timerTakeOff.Enabled)
							{
								getParameters(3);
							}
							getLights(3);
							lblClimbDur.Text = timedur(takeofftime, currenttime);
						}
						if (cruisetimereached != "" & descenttime == "")
						{
							getParameters(4);
							lblCruisedurminuts.Text = timedur(cruisetimereached, currenttime);
						}
						if (descenttime != "")
						{
							lblDescentDur.Text = timedur(descenttime, currenttime);
						}
						lblCD.Text = lblClimbDur.Text;
						lblCruisedur.Text = lblCruisedurminuts.Text;
						lblDD.Text = lblDescentDur.Text;
						// Climb fuel is updated on every tick until cruise, and cruise fuel until
						// descent. Each phase subtracts the phases before it.
						if (taxiout != "" & galt > 1.0 & cruisetimereached == "")
						{
							fuelClimb = fuelstart - fuelTaxout - MainForm.Fueltotal.Value;
							fuelClimbLBS = fuelstartLBS - fuelTaxoutLBS - MainForm.FueltotalLBS.Value;
						}
						if (cruisetimereached != "" & descenttime == "")
						{
							fuelCruise = fuelstart - fuelTaxout - fuelClimb - MainForm.Fueltotal.Value;
							fuelCruiseLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - MainForm.FueltotalLBS.Value;
						}
						if (descenttime != "")
						{
							if (ialt > 11000.0)
							{
								getLights(5);
								getParameters(5);
							}
							else if (ialt >= 10000.0 & ialt <= 11000.0)
							{
								getParameters(5);
							}
							else if (ialt >= 9000.0 & ialt <= 10000.0)
							{
								getParameters(6);
							}
							else if (ialt < 9000.0 & MainForm.AltChart.Value * 3.2808399 - alternateElev > 1100.0)
							{
								getLights(6);
								getParameters(6);
							}
							fuelDescent = fuelstart - fuelTaxout - fuelClimb - fuelCruise - MainForm.Fueltotal.Value;
							fuelDescentLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - fuelCruiseLBS - MainForm.FueltotalLBS.Value;
						}
						// Each fuel label follows the selected unit: gallons, pounds or kilos,
						// with the one-decimal gallons rule below 10.
						if (rbGal.Checked)
						{
							if (fuelTaxout < 10.0 & MainForm.simversion != "FS9")
							{
								lblFueltaxout.Text = string.Format("{0:0.0}", Math.Round(fuelTaxoutLBS / MainForm.fuelWpG, 1)) + " Gal.";
							}
							else
							{
								lblFueltaxout.Text = string.Format("{0:N0}", fuelTaxout) + " Gal.";
							}
						}
						else if (rbLbs.Checked)
						{
							lblFueltaxout.Text = string.Format("{0:N0}", fuelTaxoutLBS) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblFueltaxout.Text = string.Format("{0:N0}", Math.Round(fuelTaxoutLBS * 0.453592)) + " Kilo";
						}
						if (rbGal.Checked)
						{
							if (fuelClimb < 10.0 & MainForm.simversion != "FS9")
							{
								lblFuelclimb.Text = string.Format("{0:0.0}", Math.Round(fuelClimbLBS / MainForm.fuelWpG, 1)) + " Gal.";
							}
							else
							{
								lblFuelclimb.Text = string.Format("{0:N0}", fuelClimb) + " Gal.";
							}
						}
						else if (rbLbs.Checked)
						{
							lblFuelclimb.Text = string.Format("{0:N0}", fuelClimbLBS) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblFuelclimb.Text = string.Format("{0:N0}", Math.Round(fuelClimbLBS * 0.453592)) + " Kilo";
						}
						if (rbGal.Checked)
						{
							if (fuelCruise < 10.0 & MainForm.simversion != "FS9")
							{
								lblFuelcruise.Text = string.Format("{0:0.0}", Math.Round(fuelCruiseLBS / MainForm.fuelWpG, 1)) + " Gal.";
							}
							else
							{
								lblFuelcruise.Text = string.Format("{0:N0}", fuelCruise) + " Gal.";
							}
						}
						else if (rbLbs.Checked)
						{
							lblFuelcruise.Text = string.Format("{0:N0}", fuelCruiseLBS) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblFuelcruise.Text = string.Format("{0:N0}", Math.Round(fuelCruiseLBS * 0.453592)) + " Kilo";
						}
						if (rbGal.Checked)
						{
							if (fuelDescent < 10.0 & MainForm.simversion != "FS9")
							{
								lblFueldescent.Text = string.Format("{0:0.0}", Math.Round(fuelDescentLBS / MainForm.fuelWpG, 1)) + " Gal.";
							}
							else
							{
								lblFueldescent.Text = string.Format("{0:N0}", fuelDescent) + " Gal.";
							}
						}
						else if (rbLbs.Checked)
						{
							lblFueldescent.Text = string.Format("{0:N0}", fuelDescentLBS) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblFueldescent.Text = string.Format("{0:N0}", Math.Round(fuelDescentLBS * 0.453592)) + " Kilo";
						}
						if (rbGal.Checked)
						{
							if (fuelstart - MainForm.Fueltotal.Value < 10.0 & MainForm.simversion != "FS9")
							{
								lblFueltotal.Text = string.Format("{0:0.0}", Math.Round((fuelstartLBS - MainForm.FueltotalLBS.Value) / MainForm.fuelWpG, 1)) + " Gal.";
							}
							else
							{
								lblFueltotal.Text = string.Format("{0:N0}", fuelstart - MainForm.Fueltotal.Value) + " Gal.";
							}
						}
						else if (rbLbs.Checked)
						{
							lblFueltotal.Text = string.Format("{0:N0}", fuelstartLBS - MainForm.FueltotalLBS.Value) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblFueltotal.Text = string.Format("{0:N0}", Math.Round((fuelstartLBS - MainForm.FueltotalLBS.Value) * 0.453592)) + " Kilo";
						}
						// The fuel on board is shown in the same unit as the burn figures.
						if (rbGal.Checked)
						{
							lblRemainF.Text = string.Format("{0:N0}", MainForm.Fueltotal.Value) + " Gal.";
						}
						else if (rbLbs.Checked)
						{
							lblRemainF.Text = string.Format("{0:N0}", MainForm.FueltotalLBS.Value) + " Lbs";
						}
						else if (rbKilo.Checked)
						{
							lblRemainF.Text = string.Format("{0:N0}", Math.Round(MainForm.FueltotalLBS.Value * 0.453592)) + " Kilo";
						}
						try
						{
							fstime();
							double minuterRemain = 0.0;
							double speedd = 0.0;
							double totalDur2 = 0.0;
							double taxiDur = 0.0;
							// speedd sums the airborne distances and is divided by the airborne
							// minutes to get a distance per minute. For example, 12,000 gal left
							// with 3,000 burnt over 60 minutes after taxi gives 12,000 / 50 = 240
							// minutes.
							speedd = distClimb + distCruis + distDesce;
							totalDur2 = Convert.ToDouble(lblTotalDur.Text.Remove(lblTotalDur.Text.Length - 5));
							taxiDur = Convert.ToDouble(lblTaxioutDur.Text.Remove(lblTaxioutDur.Text.Length - 5));
							// Remaining minutes are the fuel left divided by the fuel burnt per
							// minute since takeoff, with taxi excluded. The durations are parsed
							// from labels by dropping the 5-character " Min." suffix. A zero burn
							// or a bad parse is swallowed by the catch.
							minuterRemain = Math.Round(MainForm.Fueltotal.Value / ((fuelstart - MainForm.Fueltotal.Value - fuelTaxout) / (Convert.ToDouble(timedur2(taxiout, currenttime)) - taxiDur)));
							flownDist = distTaxiOut + distClimb + distCruis + distDesce + distTaxiIn;
							lblTotalDist.Text = string.Format("{0:N0}", flownDist) + " Nm.";
							// The remaining time and distance are refreshed only on a tick with a
							// gap over 3 s, or while the sim seconds are 0 to 2.
							if (acceleration > 3 || (MainForm.second.Value >= 0 && MainForm.second.Value <= 2))
							{
								lblRemainT.Text = minuterRemain + " Min.";
								lblRemainDist.Text = string.Format("{0:N0}", Math.Round(minuterRemain * (speedd / (totalDur2 - taxiDur)))) + " Nm.";
							}
							else if (MainForm.second.Value == 0)
							{
								lblRemainT.Text = minuterRemain + " Min.";
								lblRemainDist.Text = string.Format("{0:N0}", Math.Round(minuterRemain * (speedd / (totalDur2 - taxiDur)))) + " Nm.";
							}
						}
						catch (Exception)
						{
						}
					}
					double slopeRadians = 0.0;
					int elevationFeet = 0;
					// gforceMaxTD keeps the highest G read on any tick in this handler.
					if (gforceTD > gforceMaxTD)
					{
						gforceMaxTD = gforceTD;
					}
					// NAV1 holds its frequency as hex digits. For example, 0x1095 reads as "1095",
					// which gives 10.95 + 100 = 110.95.
					if (!ilss & galt > 1100.0 & MainForm.GsAlive.Value == 1 & lblGlideslope.Text != "Glideslope detected" & cruiseset & MainForm.FromTo.Value == 1)
					{
						FSUIPC.FSUIPCConnection.Process();
						string ilsfreqStr = Convert.ToString(MainForm.NavIls.Value);
						// int.Parse and ToString("X") turn the stored value into hex digits. For
						// example, 4245 is 0x1095, which reads as 110.95.
						int HexIn2 = int.Parse(ilsfreqStr);
						string ilsStr = HexIn2.ToString("X");
						ilsfreqPlane = Convert.ToDouble(ilsStr) / 100.0 + 100.0;
						lblilsAlive.Text = "NAV1 ILS detected, Freq: " + string.Format("{0:0.00}", ilsfreqPlane);
					}
					else
					{
						lblilsAlive.Text = "";
					}
					// Glideslope detection: NAV1 glideslope alive, inside 7 nm and closing,
					// localiser needle within ±90, descending faster than 100 ft/min, and more
					// than 1100 ft above the field.
					if (!ilss && MainForm.AltChart.Value * 3.2808399 - alternateElev > 1100.0 && MainForm.GsAlive.Value == 1 && descenttimeSet && !(alternateDist >= 7.0) && (MainForm.Locneedle.Value <= 90 && MainForm.Locneedle.Value >= -90) && !(alternateDist > 7.0) && MainForm.FromTo.Value == 1 && !navlat1set && vsp < -100.0 && alternateDist < distMem)
					{
						w = DateTime.Now.ToString("HH:mm:ss");
						File.AppendAllText("temp\\Log.txt", w + " * * * * * * * * * * * * * * *  " + Environment.NewLine);
						lblGlideslope.Text = "Glideslope detected";
						lblilsAlive.Text = "NAV1 ILS, Freq: " + string.Format("{0:0.00}", ilsfreqPlane);
						File.AppendAllText("temp\\Log.txt", w + " GS detected,  - Distance Airport: " + alternateIcao + ", " + Math.Round(alternateDist, 2) + " Nm. -  Heading: " + heading + "°  Altitude: " + Math.Round(MainForm.AltChart.Value * 3.2808399) + " Ft. (MSL)" + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Checking Localiser NAV1  - ILS Aircraft NAV1: " + ilsfreqPlane + " - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Localiser Needle: " + MainForm.Locneedle.Value + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Distance: " + alternateDist + " Distance Mem " + distMem + Environment.NewLine);
						// The NAV, APP and BCR hold states are stored and logged when the
						// glideslope is first detected.
						navhMem = MainForm.Navhold.Value;
						apphMem = MainForm.Apphold.Value;
						bcrhMem = MainForm.Bcrhold.Value;
						File.AppendAllText("temp\\Log.txt", w + " State NAV1 " + navhMem + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " State APP " + apphMem + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " State BCR " + bcrhMem + Environment.NewLine);
						FSUIPC.FSUIPCConnection.Process();
						// NavIlsMem keeps the NAV1 frequency so it can be restored after the timed
						// position search.
						NavIlsMem = MainForm.NavIls.Value;
						double responseLat = 0.0;
						double responseLon = 0.0;
						FSUIPC.FSUIPCConnection.Process();
						FSUIPC.FSUIPCConnection.Process();
						responseLat = MainForm.Navlat1.Value;
						// The localiser latitude and longitude are scaled as shown. For example,
						// 5000875 gives 45° latitude, and 2^31 gives 180° longitude.
						navlat1 = responseLat * 90.0 / 10001750.0;
						FSUIPC.FSUIPCConnection.Process();
						responseLon = MainForm.Navlon1.Value;
						navlon1 = responseLon * 360.0 / 4.294967296E+09;
						FSUIPC.FSUIPCConnection.Process();
						// The localiser position replaces whichever airport is nearer, departure
						// or destination.
						if (distdepart < dist)
						{
							latitDep = navlat1;
							longiDep = navlon1;
						}
						else
						{
							latitDes = navlat1;
							longiDes = navlon1;
						}
						// On FSX or FS9, or without SimConnect, the localiser position is found by
						// the timer. Otherwise it is requested from SimConnect.
						if (MainForm.simversion == "FSX" | MainForm.simversion == "FS9" || my_simconnect == null)
						{
							navlat1set = true;
							timerFindLatLon.Interval = 1000;
							timerFindLatLon.Start();
						}
						else
						{
							navlat1set = true;
							File.AppendAllText("temp\\Log.txt", w + " Take RW Localiser from simconnect " + Environment.NewLine);
							// This asks SimConnect for Struct1 data on the user aircraft. The
							// reply comes back as a window message to the handle the client was
							// created with.
							my_simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1, DEFINITIONS.Struct1, 0u, SIMCONNECT_SIMOBJECT_TYPE.USER);
							lblilsAlive.Text = "NAV1: " + icaoNav + " - RW: " + runwayname + " - ILS: " + ilsNav + " GS: " + slopedegrees;
							findnav = true;
							findnav2 = true;
							if (distdepart < dist)
							{
								latitDep = navlat1;
								longiDep = navlon1;
							}
							else
							{
								latitDes = navlat1;
								longiDes = navlon1;
							}
							File.AppendAllText("temp\\Log.txt", w + " Distance Localiser " + Distance(MainForm.lattitudeAircraft.Value, MainForm.longitudeAircraft.Value, navlat1, navlon1) + Environment.NewLine);
						}
						File.AppendAllText("temp\\Log.txt", w + " Localiser Info at: " + icaoNav + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Rw                 " + runwaySC + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " GS degree          " + slopedegrees + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Frequency          " + ilsfreq + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Aircraft Frequency " + ilsfreqPlane + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Latitude           " + navlat1 + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Longitude          " + navlon1 + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Altitude           " + altitudeGS * 3.2808399 + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " Altitude Fsuipc    " + MainForm.Elevation.Value * 3.2808399 + Environment.NewLine);
					}
					// toFrom is true while the distance to the reference airport is shrinking.
					if (alternateDist < distMem)
					{
						toFrom = true;
					}
					else
					{
						toFrom = false;
					}
					distMem = alternateDist;
					// After the timed search ends, NAV1 is set back to the saved frequency and the
					// counter is cleared.
					if (counterfindlat > 0 & !timerFindLatLon.Enabled)
					{
						FSUIPC.FSUIPCConnection.Process();
						MainForm.NavIls.Value = NavIlsMem;
						counterfindlat = 0;
					}
					// This runs only without SimConnect, below 6 nm and above 1,100 ft over the
					// localiser elevation. slopeCheck is set only when the zero-slope case is
					// logged.
					if (rwhdgfind && findnav && MainForm.AltChart.Value * 3.2808399 - MainForm.Elevation.Value * 3.2808399 > 1100.0 && !slopeCheck && !(distnav >= 6.0) && my_simconnect == null)
					{
						double altiS = 0.0;
						double altiGS2 = 0.0;
						double altitudeGS2 = 0.0;
						double altitudeGS3 = 0.0;
						double dist2 = 0.0;
						FSUIPC.FSUIPCConnection.Process();
						altitudeGS3 = MainForm.Elevation.Value;
						altitudeGS2 = MainForm.AltChart.Value - altitudeGS3;
						dist2 = distnav * 1852.0;
						// The slope is computed from the height above the localiser elevation over
						// the distance, both in metres. It is only logged when runways.xml gives
						// 0°.
						altiS = altitudeGS2 / dist2;
						slopeRadians = Math.Atan(altiS);
						degrees = Math.Round(slopeRadians * 57.29577951308232, 4);
						degrees = Math.Round(degrees, 4);
						if (slopedegrees == 0.0)
						{
							slopeCheck = true;
							File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Slope degree is zero in runways.xml ???" + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Simconnect is not connected see the readme file MSFS2020 and P3D" + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Glideneedle " + MainForm.Glideneedle.Value + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Altitude    " + altitudeGS2 + " M." + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Distance    " + dist2 + " M." + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Now calculating a slope degree of " + string.Format("{0:0.0000}", degrees) + " degrees" + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
						}
					}
					// distnav is recomputed on every tick from the current nav point, whether that
					// is the localiser or the threshold.
					distnav = Distance(lat, lon, navlat1, navlon1);
					// The runway search starts when the glideslope and localiser needles are both
					// alive and in range after cruise or descent. findrw runs at once, and
					// timerFindRw retries every 2 s.
					if (!ilss && (descenttimeSet || cruiseset) && ground == 0 && MainForm.Glideneedle.Value >= -119 && MainForm.Glideneedle.Value <= 119 && navlat1set && MainForm.GsAlive.Value == 1 && (MainForm.Locneedle.Value <= 90 && MainForm.Locneedle.Value >= -90) && !timerFindLatLon.Enabled)
					{
						if (!rwhdgfind)
						{
							if (!timerFindRw.Enabled)
							{
								File.AppendAllText("temp\\Log.txt", w + " Start search from 1 " + Environment.NewLine);
								if (icaoDes == "")
								{
									alternateIcao = icaoNav;
									File.AppendAllText("temp\\Log.txt", w + " No Destination found, take ICAO from Localiser: " + icaoNav + Environment.NewLine);
								}
								findrw();
								if (!rwhdgfind)
								{
									timerFindRw.Interval = 2000;
									timerFindRw.Start();
								}
							}
						}
					}
					if (!ilss)
					{
						// Convert.ToInt16 rounds alternateElev to whole feet, and tdElev is that
						// height in metres. For example, 328 ft gives 100 m.
						elevationFeet = Convert.ToInt16(alternateElev);
						tdElev = Math.Round((double)elevationFeet / 3.2808399);
					}
					// The ILS is latched once a runway has been found, the nav position is known
					// and the slope is non-zero. The chart images are reset at that moment.
					if (!ilss && rwhdgfind && navlat1set && !(runwayname == "unknown") && !(slopedegrees == 0.0))
					{
						ilss = true;
						lblGlideslope.Text = "";
						lblilsAlive.Text = "";
						timerFindRw.Stop();
						PBchart.Image = imgChartPB;
						pbHorizontalPath.Image = horizontalpathReset;
						lblRwlength.Visible = false;
						if (findnav2)
						{
							findnav = true;
						}
						// Without a localiser fix, the runway threshold (lattrs, lontrs) becomes
						// the nav point and navlat1set is cleared.
						if (!findnav)
						{
							distnavlat = lat;
							distnavlon = lon;
							navlat1 = lattrs;
							navlon1 = lontrs;
							distnavpoint = Distance(lat, lon, lattrs, lontrs);
							navlat1set = false;
							w = DateTime.Now.ToString("HH:mm:ss");
							gsdegree = string.Format("{0:0.00}", Math.Round(degrees, 2)) + "°";
							gsdegree = " fail " + runwayslope + "°";
							File.AppendAllText("temp\\Log.txt", w + " GS wrong, degree " + slopedegrees + Environment.NewLine);
							// rotglide is the slope times 2/3. For example, 3° gives 2.0, so the
							// chart below starts within 6.6 / 2.0 = 3.3 nm.
							rotglide = slopedegrees * 0.6666667;
							File.AppendAllText("temp\\Log.txt", w + " RG 3: " + rotglide + Environment.NewLine);
							Bitmap bitMap = new Bitmap(1250, 165);
							Graphics graph = Graphics.FromImage(bitMap);
							graph.DrawImage(PBchart.Image, new Point(0, 0));
							graph.DrawImage(PBlb.Image, new Point(616, 114));
							PBchart.Image = bitMap;
							using (Font fontGS = new Font("Calibri", 9f))
							{
								using (Graphics ge = Graphics.FromImage(bitMap))
								{
									ge.DrawString("GS: " + gsdegree + "      RW: " + runwayname, fontGS, Brushes.Black, 100f, 0f);
								}
							}
						}
						else
						{
							// tdElev takes the localiser elevation from the Elevation offset, in
							// metres, as logged.
							tdElev = MainForm.Elevation.Value;
							File.AppendAllText("temp\\Log.txt", w + " Elev Localizer: " + tdElev + " M." + Environment.NewLine);
							distnavlat = lat;
							distnavlon = lon;
							distnavpoint = Distance(lat, lon, navlat1, navlon1);
							w = DateTime.Now.ToString("HH:mm:ss");
							gsdegree = string.Format("{0:0.00}", Math.Round(degrees, 1)) + "°";
							gsdegree = runwayslope + "°";
							if (!(slopedegrees == 0.0))
							{
								slopedegrees = Math.Round(slopedegrees, 1);
								runwayslope = string.Format("{0:0.00}", slopedegrees);
								gsdegree = string.Format("{0:0.00}", slopedegrees) + "°";
							}
							else
							{
								File.AppendAllText("temp\\Log.txt", w + " GS Ok  - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
							}
							// getLights(7) samples the lights at the moment the approach runway is
							// confirmed.
							getLights(7);
							rotglide = slopedegrees * 0.6666667;
							File.AppendAllText("temp\\Log.txt", w + " RG 4: " + rotglide + Environment.NewLine);
							Bitmap bitMapG = new Bitmap(1250, 165);
							Graphics graphG = Graphics.FromImage(bitMapG);
							graphG.DrawImage(PBglideslope.Image, new Point(0, 0));
							graphG.DrawImage(PBchart.Image, new Point(0, 0));
							graphG.DrawImage(PBlb.Image, new Point(616, 114));
							PBchart.Image = bitMapG;
							using (Font fontRW = new Font("Calibri", 9f))
							{
								using (Graphics g2 = Graphics.FromImage(bitMapG))
								{
									g2.DrawString("GS: " + gsdegree + "      RW: " + runwayname, fontRW, Brushes.Black, 100f, 0f);
									lblApproaches.Text = "Runway confirmed, must now land on RW: " + runwayname;
									if (fsqcMessage)
									{
										MainForm.Message.Value = "Runway confirmed, must now land on RW: " + runwayname + "\n";
										MainForm.MessageTime.Value = tm;
										FSUIPC.FSUIPCConnection.Process("Message");
									}
								}
							}
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " Draw GS,  " + gsdegree + " - ILS: " + ilsfreq + " - ILS Aircraft NAV1: " + ilsfreqPlane + " - Distance -Airport: " + Math.Round(alternateDist, 2) + " Nm. -Localiser: " + Math.Round(distnavpoint, 2) + " Nm. " + Environment.NewLine);
							File.AppendAllText("temp\\Log.txt", w + " Runway: " + runwayname + " - Heading: " + rwhdg + " - " + Math.Round(MainForm.AltChart.Value * 3.2808399 - alternateElev) + " ft. (AGL Runway) - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
							// The runway picture follows the surface name: hard surfaces black,
							// grass green, sand, water, soft surfaces brown, and anything else
							// gray.
							if (surfaceRw == "Concrete" | surfaceRw == "Asphalt" | surfaceRw == "Bituminous" | surfaceRw == "Macadam" | surfaceRw == "Tarmac")
							{
								pbRunway.Image = rwBlack;
							}
							else if (surfaceRw == "Grass")
							{
								pbRunway.Image = rwGreen;
							}
							else if (surfaceRw == "Sand")
							{
								pbRunway.Image = rwSand;
							}
							else if (surfaceRw == "Water")
							{
								pbRunway.Image = rwWater;
							}
							else if (surfaceRw == "Clay" | surfaceRw == "Dirt" | surfaceRw == "Coral" | surfaceRw == "Gravel")
							{
								pbRunway.Image = rwBrown;
							}
							else
							{
								pbRunway.Image = rwGray;
							}
							pbRunway.Visible = true;
						}
						// These flags are cleared so their checks can run again for this approach.
						alt100 = false;
						alt95 = false;
						alt90 = false;
						alt80 = false;
						alt70 = false;
						alt60 = false;
						alt50 = false;
						speedchart25 = false;
					}
					if (landingattempt > 1)
					{
						label32.Text = "Leveling at :";
					}
					// The two halves differ only in failOccur. The chart check therefore runs
					// after descent, within 7 nm and below 2,205 ft over the field, with or
					// without a failure.
					if (!timerChart.Enabled && !timerChartNoILS.Enabled && descenttime != "" && (distnav < 7.0 || alternateDist < 7.0) && !MainForm.failOccur && MainForm.AltChart.Value * 3.2808399 - alternateElev < 2205.0 || (!timerChart.Enabled && !timerChartNoILS.Enabled && descenttime != "" && (distnav < 7.0 || alternateDist < 7.0) && MainForm.failOccur && MainForm.AltChart.Value * 3.2808399 - alternateElev < 2205.0))
					{
						int search2 = Array.BinarySearch(MainForm.countIcao, alternateIcao);
						// At an airport with fewer than 3 runways in countRw the search may start
						// from 1,500 ft.
						if (!ilss && vst < 0.0 && MainForm.AltChart.Value * 3.2808399 - alternateElev < 1500.0 && MainForm.countRw[search2] < 3 && vsp < -100.0 || (!ilss && vst < 0.0 && MainForm.AltChart.Value * 3.2808399 - alternateElev < 1050.0 && vsp < -100.0))
						{
							if (!rwhdgfind && MainForm.Ground.Value == 0 && !(MainForm.AltChart.Value * 3.2808399 - alternateElev <= 1050.0) && (distnav < 3.3 || alternateDist < 3.3))
							{
								if (!timerFindRw.Enabled)
								{
									File.AppendAllText("temp\\Log.txt", w + " Start search from 2 " + Environment.NewLine);
									findrw();
									timerFindRw.Interval = 2000;
									timerFindRw.Start();
								}
							}
							if (rwhdgfind & !rwf)
							{
								timerFindRw.Stop();
							}
						}
						else
						{
							timerFindRw.Stop();
						}
						// With the ILS latched, the chart starts once the aircraft is inside 6.6 /
						// rotglide nm and below 2,205 ft over the field.
						if (ilss)
						{
							if (MainForm.Ground.Value == 0 && distnav < 6.6 / rotglide && MainForm.AltChart.Value * 3.2808399 - alternateElev < 2205.0)
							{
								if (!timerChart.Enabled)
								{
									double alter = 0.0;
									double slopeFinal = 0.0;
									double rwlength = 0.0;
									double distAgl = 0.0;
									// A level of 0 means no level-off was recorded, so the
									// approach is labelled CDA.
									if (level == 0.0)
									{
										lblLevel.Text = "CDA               ";
										label32.Text = "No Leveling :";
										lblLevelDistance.Text = "";
									}
									slopeFinal = 0.0;
									if (findnav)
									{
										distnavlat = lat;
										distnavlon = lon;
										distnavpoint = Distance(lat, lon, navlat1, navlon1);
									}
									else
									{
										distnavlat = lat;
										distnavlon = lon;
										distnavpoint = Distance(lat, lon, lattrs, lontrs);
									}
									rwlength = 0.0;
									// The slope is converted to radians before Tan. For example,
									// 3° gives tan = 0.0524.
									slopeFinal = slopedegrees * (Math.PI / 180.0);
									alter = Math.Tan(slopeFinal);
									distAgl = MainForm.AltChart.Value * 3.2808399 - alternateElev;
									distnavlat = lat;
									distnavlon = lon;
									// Height in feet divided by tan(slope), times 0.000164578834
									// (feet to nm), gives the distance to the threshold. For
									// example, 1000 ft at 3° gives 19,081 ft, which is 3.14 nm.
									rwlength = distAgl / alter * 0.000164578834;
									timerAnalyzer.Interval = 250;
									timerChartNoILS.Stop();
									timerChart.Start();
									lblWheel.Text = "";
									lblNoseTD.Text = "";
									lblBouncing.Text = "";
									lblBounceDist.Text = "";
									noseAll = "";
									bounceAll = "";
									w = DateTime.Now.ToString("HH:mm:ss");
									File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
									if (findnav)
									{
										File.AppendAllText("temp\\Log.txt", w + " Ils chart start at Airport: " + alternateIcao + " Runway: " + runwayname + " - Heading: " + rwhdg + " - ILS: " + ilsfreq + " - ILS Aircraft NAV1: " + ilsfreqPlane + Environment.NewLine);
									}
									else
									{
										File.AppendAllText("temp\\Log.txt", w + " NO Ils chart start at Airport: " + alternateIcao + " Runway: " + runwayname + " - Heading: " + rwhdg + " - ILS: " + ilsfreq + " - ILS Aircraft NAV1: " + ilsfreqPlane + Environment.NewLine);
									}
									File.AppendAllText("temp\\Log.txt", w + " Distance -Airport: " + Math.Round(alternateDist, 2) + " Nm. -Localiser: " + Math.Round(distnavpoint, 2) + " Nm. Calculated distance: " + Math.Round(rwlength, 2) + " Nm. - AGL Runway: " + Math.Round(distAgl) + " Ft. " + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " Lat: " + lat + " Lon: " + lon + " - locnavlat1: " + navlat1 + " locnavlon1: " + navlon1 + " " + Environment.NewLine);
									// resetchart restarts the chart without counting a new landing
									// attempt.
									if (!resetchart)
									{
										// landingattempt counts approaches, so a go-around
										// followed by a new chart start adds one.
										landingattempt++;
										File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " (1) Landing number " + landingattempt + " initiated *********************" + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
										File.AppendAllText("temp\\Log.txt", w + " Framerates: " + 32768 / MainForm.FrameRate.Value + " - Simrate: " + MainForm.simrate.Value / 256 + Environment.NewLine);
										lblApproaches.Text = "PHASE : Landing number " + landingattempt + " Initiated";
										if (fsqcMessage)
										{
											MainForm.Message.Value = "Landing Initiated RW: " + runwayname + "\n";
											MainForm.MessageTime.Value = tm;
											FSUIPC.FSUIPCConnection.Process("Message");
										}
										maxDev = 0.0;
										FormRecord.landing = true;
										horizontalpathRight = false;
										touchAndGo = false;
										missedApproach = false;
										gearApproach = false;
										FormRecord.overShoot = false;
										verticalLineSet = false;
										noils = false;
										ilschartstart = true;
										pbChartTakeOffLeft.Visible = false;
										pbChartTakeOffRight.Visible = false;
										toolTip3.Active = true;
										toolTip2.Active = false;
										groupBox10.Text = "Landing Chart Vertical Path";
										groupBox11.Text = "Landing Chart Horizontal Path";
										vspPeak = 0;
										gsPeak = 0;
										intercept = false;
										interceptBelow = false;
										interceptAbove = false;
										apprInterceptAbove = false;
									}
									else
									{
										resetchart = false;
									}
									lblLandingAttempt.Text = landingattempt.ToString();
									// The chart speed scale is picked from IAS or groundspeed:
									// above 140, above 120, or slower.
									if (ias > 140 || MainForm.Iasg.Value > 140.0)
									{
										PBSpeedMedium.Visible = false;
										chartspeed = 1;
										Bitmap bitMap2 = new Bitmap(1250, 165);
										Graphics graph2 = Graphics.FromImage(bitMap2);
										graph2.DrawImage(PBchart.Image, new Point(0, 0));
										graph2.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
										graph2.DrawImage(pbFeet.Image, new Point(0, 0));
										PBchart.Image = bitMap2;
									}
									else if (ias > 120 || MainForm.Iasg.Value > 120.0)
									{
										PBSpeedMedium.Visible = false;
										chartspeed = 2;
										Bitmap bitMap3 = new Bitmap(1250, 165);
										Graphics graph3 = Graphics.FromImage(bitMap3);
										graph3.DrawImage(PBchart.Image, new Point(0, 0));
										graph3.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
										graph3.DrawImage(pbFeet.Image, new Point(0, 0));
										PBchart.Image = bitMap3;
									}
									else
									{
										PBSpeedMedium.Visible = false;
										chartspeed = 3;
										Bitmap bitMap4 = new Bitmap(1250, 165);
										Graphics graph4 = Graphics.FromImage(bitMap4);
										graph4.DrawImage(PBchart.Image, new Point(0, 0));
										graph4.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
										graph4.DrawImage(pbFeet.Image, new Point(0, 0));
										PBchart.Image = bitMap4;
									}
								}
							}
						}
						// Below 1,100 ft without an ILS, a found runway ends the search by setting
						// rwf. Otherwise findrw is tried, and timerFindRw retries every second.
						if (((!ilss && MainForm.AltChart.Value * 3.2808399 - alternateElev < 1100.0 && MainForm.Ground.Value == 0 && vst < -100.0 && !rwf) || (!ilss && MainForm.AltChart.Value * 3.2808399 - alternateElev < 1100.0 && MainForm.Ground.Value == 0 && MainForm.failOccur && !rwf)) && alternateDist < 7.0)
						{
							w = DateTime.Now.ToString("HH:mm:ss");
							if (rwhdgfind)
							{
								rwf = true;
								w = DateTime.Now.ToString("HH:mm:ss");
								timerFindRw.Stop();
							}
							else if (!timerFindRw.Enabled)
							{
								File.AppendAllText("temp\\Log.txt", w + " Under 1100 ft. AGL " + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " Start search from 3  Distance: " + Math.Round(alternateDist, 2) + " Nm.  Elevation AGL Airport: " + alternateElev + " Ft." + Environment.NewLine);
								File.AppendAllText("temp\\Log.txt", w + " State NAV1: " + MainForm.Navhold.Value + "  State APP: " + MainForm.Apphold.Value + "  State BCR: " + MainForm.Bcrhold.Value + Environment.NewLine);
								findrw();
								// No runway lined up below 1100 ft: the landing chart without ILS
								// and runway draws from here on (it ends the runway search).
								if (!rwhdgfind)
								{
									distnavlat = lat;
									distnavlon = lon;
									landingattempt++;
									timerChartNoILS.Start();
								}
								timerFindRw.Interval = 1000;
								timerFindRw.Start();
							}
						}
						// With a runway found but no ILS, the chart starts within 3.3 nm of the
						// threshold and uses the threshold as its nav point.
						if (!ilss && rwhdgfind && Distance(lat, lon, lattrs, lontrs) < 3.3)
						{
							distnavlat = lat;
							distnavlon = lon;
							distnavpoint = Distance(lat, lon, lattrs, lontrs) - 0.0;
							if ((MainForm.AltChart.Value * 3.2808399 - alternateElev < 1005.0 && MainForm.Ground.Value == 0) || distnavpoint < 3.3)
							{
								w = DateTime.Now.ToString("HH:mm:ss");
								if (lblGlideslope.Text == "Glideslope detected" || lblGlideslope.Text == "Glideslope detected but not captured")
								{
									File.AppendAllText("temp\\Log.txt", w + " GS detected but not captured, Runway: " + runwayname + " - Heading: " + rwhdg + " - Framerates: " + 32768 / MainForm.FrameRate.Value + " " + Environment.NewLine);
									lblGlideslope.Text = "Glideslope detected but not captured";
									lblilsAlive.Text = "";
								}
								else
								{
									File.AppendAllText("temp\\Log.txt", w + " No GS detection or Available, Runway: " + runwayname + " - Heading: " + rwhdg + " - ILS Aircraft NAV1: " + ilsfreqPlane + " - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
									lblGlideslope.Text = "No glideslope detected or available";
									lblilsAlive.Text = "";
									slopedegrees = 0.0;
								}
								// As on the ILS path, a level of 0 labels the approach as CDA.
								if (level == 0.0)
								{
									lblLevel.Text = "CDA               ";
									label32.Text = "No Leveling :";
									lblLevelDistance.Text = "";
								}
								if (rwhdgfind)
								{
									ilss = true;
									timerFindRw.Stop();
									w = DateTime.Now.ToString("HH:mm:ss");
									File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
									findnav = false;
									distnavlat = lat;
									distnavlon = lon;
									distnavpoint = Distance(lat, lon, lattrs, lontrs);
									getLights(7);
									// With no glideslope, rotglide comes from the final distance:
									// 10 / d times 2/3. For example, 5 nm gives 1.33.
									rotglide = 10.0 / distnavpoint * 0.66666667;
									File.AppendAllText("temp\\Log.txt", w + " RG 5: " + rotglide + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " Ils chart start at Airport: " + alternateIcao + ", No GS, Runway: " + runwayname + " - Heading: " + rwhdg + " - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " Calculated Descent degrees: " + Math.Round(10.0 / distnavpoint) + " - Final Distance RW: " + Math.Round(distnavpoint, 2) + " Nm.  Altitude: " + lblAltcur.Text + "  IAS: " + ias + Environment.NewLine);
									navlat1 = lattrs;
									navlon1 = lontrs;
									PBchart.Image = imgChartPB;
									pbHorizontalPath.Image = horizontalpathReset;
									lblRwlength.Visible = false;
									timerChartNoILS.Stop();
									timerChart.Start();
									timerAnalyzer.Interval = 250;
									lblWheel.Text = "";
									lblNoseTD.Text = "";
									lblBouncing.Text = "";
									lblBounceDist.Text = "";
									noseAll = "";
									bounceAll = "";
								}
								// This landing-attempt block repeats the reset done when the ILS
								// chart starts.
								if (!resetchart)
								{
									w = DateTime.Now.ToString("HH:mm:ss");
									landingattempt++;
									File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " (2) Landing number " + landingattempt + " initiated *********************" + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " ************************************************" + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " " + Environment.NewLine);
									File.AppendAllText("temp\\Log.txt", w + " Framerates: " + 32768 / MainForm.FrameRate.Value + " - Simrate: " + MainForm.simrate.Value / 256 + Environment.NewLine);
									lblApproaches.Text = "PHASE : Landing number " + landingattempt + " Initiated";
									if (fsqcMessage)
									{
										MainForm.Message.Value = "Landing Initiated RW: " + runwayname + "\n";
										MainForm.MessageTime.Value = tm;
										FSUIPC.FSUIPCConnection.Process("Message");
									}
									maxDev = 0.0;
									FormRecord.landing = true;
									horizontalpathRight = false;
									touchAndGo = false;
									missedApproach = false;
									gearApproach = false;
									FormRecord.overShoot = false;
									verticalLineSet = false;
									noils = false;
									ilschartstart = true;
									pbChartTakeOffLeft.Visible = false;
									pbChartTakeOffRight.Visible = false;
									toolTip3.Active = true;
									toolTip2.Active = false;
									groupBox10.Text = "Landing Chart Vertical Path";
									groupBox11.Text = "Landing Chart Horizontal Path";
									vspPeak = 0;
									gsPeak = 0;
									intercept = false;
									interceptBelow = false;
									interceptAbove = false;
									apprInterceptAbove = false;
								}
								else
								{
									resetchart = false;
								}
								lblLandingAttempt.Text = landingattempt.ToString();
								if (ias > 140 || MainForm.Iasg.Value > 140.0)
								{
									PBSpeedMedium.Visible = false;
									chartspeed = 1;
									Bitmap bitMap5 = new Bitmap(1250, 165);
									Graphics graph5 = Graphics.FromImage(bitMap5);
									graph5.DrawImage(PBchart.Image, new Point(0, 0));
									graph5.DrawImage(PBSpeedHigh.Image, new Point(1215, 0));
									graph5.DrawImage(pbFeet.Image, new Point(0, 0));
									PBchart.Image = bitMap5;
								}
								else if (ias > 120 || MainForm.Iasg.Value > 120.0)
								{
									PBSpeedMedium.Visible = false;
									chartspeed = 2;
									Bitmap bitMap6 = new Bitmap(1250, 165);
									Graphics graph6 = Graphics.FromImage(bitMap6);
									graph6.DrawImage(PBchart.Image, new Point(0, 0));
									graph6.DrawImage(PBSpeedMedium.Image, new Point(1215, 0));
									graph6.DrawImage(pbFeet.Image, new Point(0, 0));
									PBchart.Image = bitMap6;
								}
								else
								{
									PBSpeedMedium.Visible = false;
									chartspeed = 3;
									Bitmap bitMap7 = new Bitmap(1250, 165);
									Graphics graph7 = Graphics.FromImage(bitMap7);
									graph7.DrawImage(PBchart.Image, new Point(0, 0));
									graph7.DrawImage(PBSpeedSlow.Image, new Point(1215, 0));
									graph7.DrawImage(pbFeet.Image, new Point(0, 0));
									PBchart.Image = bitMap7;
								}
							}
						}
					}
					// latTD and lonTD follow the aircraft on every tick, so at touchdown they hold
					// the contact point.
					latTD = lat;
					lonTD = lon;
					// A crash in the air sets aircrash. Both crash branches force the local ground
					// to 1 and set departed, which lets the touchdown block below run.
					if (MainForm.Crash.Value == 1 && MainForm.Ground.Value == 0)
					{
						w = DateTime.Now.ToString("HH:mm:ss");
						aircrash = true;
						File.AppendAllText("temp\\Log.txt", w + " Crashed - (in the air)   - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
						WayPoint("Crashed");
						label30.Text = "Crashed at :";
						fstimeLocal();
						lblLanded.Text = currenttime;
						lblArrivel.Text = "crashed";
						ground = 1;
						departed = true;
					}
					else if (MainForm.Crash.Value == 1)
					{
						w = DateTime.Now.ToString("HH:mm:ss");
						aircrash = false;
						File.AppendAllText("temp\\Log.txt", w + " Crashed - (ground)   - Framerates: " + 32768 / MainForm.FrameRate.Value + Environment.NewLine);
						WayPoint("Crashed");
						label30.Text = "Crashed at :";
						fstimeLocal();
						lblLanded.Text = currenttime;
						lblArrivel.Text = "crashed";
						ground = 1;
						departed = true;
					}
					// On FS2020, SimConnect data is requested on every tick. The first failure
					// sets simconnectError, which stops further requests.
					if (simversion == "FS2020" && my_simconnect != null && !simconnectError)
					{
						try
						{
							my_simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1, DEFINITIONS.Struct1, 0u, SIMCONNECT_SIMOBJECT_TYPE.USER);
						}
						catch
						{
							simconnectError = true;
						}
					}
					if (ground == 0)
					{
						// pitchTd keeps the last airborne pitch, negated like the other displayed
						// pitches.
						pitchTd = Math.Round((double)MainForm.Pitch2.Value * (360.0 / constante), 1) * -1.0;
					}
					// Touchdown: on the ground after departure. FS2020 with a working SimConnect
					// also waits for its own Onground flag and takes the vertical speed and G from
					// SimConnect.
					if ((ground == 1 && departed && simversion != "FS2020") || (ground == 1 && departed && (!simconnected || simconnectError)) || (ground == 1 && Onground == 1.0 && departed && simversion == "FS2020" && !simconnectError))
					{
						if (simversion == "FS2020" && my_simconnect != null && !simconnectError && simconnected && Onground == 1.0)
						{
							// With SimConnect on the ground, the touchdown vertical speed and G
							// come from its Vspeed and Gforce values.
							VsTd = Vspeed;
							gforceMax = Gforce;
						}
						else
						{
							VsTd = Math.Round((double)MainForm.Vst.Value * 60.0 * 3.28084 / 256.0);
							// This G value is raw / 62.4, rounded, then divided by 10. For
							// example, 624 gives 1.0.
							gforceMax = Math.Round(MainForm.Gforce.Value / 62.4, 2) / 10.0;
						}
						// The analyzer stops at touchdown. It is started again only in the last
						// branch below, when neither a crash nor ground is read.
						timerAnalyzer.Stop();
						if (timerFindRw.Enabled)
						{
							timerFindRw.Stop();
							File.AppendAllText("temp\\Log.txt", w + " Searching RW stopped on ground " + Environment.NewLine);
						}
						if (!apset)
						{
							lblAp.Text = "On the Ground";
						}
						if (!throttleset)
						{
							lblAthrottle.Text = "On the Ground";
						}
						analyzer = false;
						hour = MainForm.zuluHour.Value;
						// The landing minute and second come from the local time fields, while
						// hour is read from UTC.
						minut = MainForm.LocalMinut.Value;
						second = MainForm.second.Value;
						landingminut = minut;
						landingsecond = second;
						fuelDescent = fuelstart - fuelTaxout - fuelClimb - fuelCruise - MainForm.Fueltotal.Value;
						fuelDescentLBS = fuelstartLBS - fuelTaxoutLBS - fuelClimbLBS - fuelCruiseLBS - MainForm.FueltotalLBS.Value;
						lblLanded.Text = string.Format("{0:00}", MainForm.LocalHour.Value) + " : " + string.Format("{0:00}", minut);
						double brng = Distance(lat, lon, latitDes, longiDes);
						roll = iasg;
						fstime();
						if (MainForm.Retractablegear.Value != 0)
						{
							// The gear and gate distances become distances from the recorded point
							// to touchdown. A gate latitude of 0 means the gate was never
							// recorded.
							distgear = Distance(latgear, longear, latTD, lonTD);
						}
						if (!(lat10000 == 0.0))
						{
							dist10000 = Distance(lat10000, lon10000, latTD, lonTD);
						}
						if (!(lat5000 == 0.0))
						{
							dist5000 = Distance(lat5000, lon5000, latTD, lonTD);
						}
						if (!(lat2500 == 0.0))
						{
							dist2500 = Distance(lat2500, lon2500, latTD, lonTD);
						}
						if (!(lat1000 == 0.0))
						{
							dist1000 = Distance(lat1000, lon1000, latTD, lonTD);
						}
						// Without an ILS, the low gate distances are recomputed as distances to
						// the touchdown point.
						if (!ilss)
						{
							if (!(lat500 == 0.0))
							{
								dist500 = Distance(lat500, lon500, latTD, lonTD);
							}
							if (!(lat400 == 0.0))
							{
								dist400 = Distance(lat400, lon400, latTD, lonTD);
							}
							if (!(lat300 == 0.0))
							{
								dist300 = Distance(lat300, lon300, latTD, lonTD);
							}
							if (!(lat200 == 0.0))
							{
								dist200 = Distance(lat200, lon200, latTD, lonTD);
							}
							dist100 = Distance(lat100, lon100, latTD, lonTD);
							dist50 = Distance(lat50, lon50, latTD, lonTD);
							distIdle = Distance(latidle, lonidle, latTD, lonTD);
						}
						// Without an ILS, the chart gate values take these touchdown distances,
						// rounded to 2 places.
						if (!ilss)
						{
							chart500 = Math.Round(dist500, 2);
							chart400 = Math.Round(dist400, 2);
							chart300 = Math.Round(dist300, 2);
							chart200 = Math.Round(dist200, 2);
							chart100 = Math.Round(dist100, 2);
							chart50 = Math.Round(dist50, 2);
						}
						if (MainForm.Retractablegear.Value != 0)
						{
							lblDistgear.Text = Math.Round(distgear) + " Nm.";
						}
						else
						{
							lblDistgear.Text = "";
						}
						w = DateTime.Now.ToString("HH:mm:ss");
						File.AppendAllText("temp\\Log.txt", w + " Calculate TD distance " + Environment.NewLine);
						lblDist10000.Text = Math.Round(dist10000) + " Nm.";
						lblDist5000.Text = Math.Round(dist5000) + " Nm.";
						lblDist2500.Text = Math.Round(dist2500) + " Nm.";
						lblDist1000.Text = Math.Round(dist1000) + " Nm.";
						if (!ilss)
						{
							lblDist500.Text = string.Format("{0:0.00}", dist500) + " Nm.";
							lblDist300.Text = string.Format("{0:0.00}", dist300) + " Nm.";
							lblDist100.Text = string.Format("{0:0.00}", dist100) + " Nm.";
							lblDist50.Text = string.Format("{0:0.00}", dist50) + " Nm.";
							lblDistIdle.Text = string.Format("{0:0.00}", distIdle) + " Nm.";
						}
						label28.Text = (label39.Text = "Distance to TD :");
						lblHdgls.Text = string.Format("{0:000}", heading) + "°";
						lblCrsls.Text = string.Format("{0:000}", course) + "°";
						lonStart = lon;
						latStart = lat;
						// The touchdown wind circle uses the wind, heading and course recorded at
						// the 50 ft gate.
						if (!landingchart)
						{
							img = RotateImage(PB1.Image, winddir50);
							img2 = RotateImage(PB2.Image, hdg50);
							img3 = RotateImage(PB3.Image, crs50);
							imgC = RotateImage(PB1.Image, Convert.ToInt16(crsWindAvg));
							imgC2 = RotateImage(PB2.Image, Convert.ToInt16(crsHeadingAvg));
							imgC3 = RotateImage(PB3.Image, Convert.ToInt16(crsCourseAvg));
							img = RotateImage(PB1.Image, winddir50);
							img2 = RotateImage(PB2.Image, Convert.ToInt16(hdg50));
							img3 = RotateImage(PB3.Image, Convert.ToInt16(crs50));
							imgBorder = PBborder.Image;
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " Draw wind circle on chart " + Environment.NewLine);
							Graphics graph8 = Graphics.FromImage(bit);
							graph8.SmoothingMode = SmoothingMode.AntiAlias;
							graph8.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
							graph8.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
							graph8.DrawImage(img, new Point(0, 0));
							graph8.DrawImage(img2, new Point(0, 0));
							graph8.DrawImage(img3, new Point(0, 0));
							graph8.DrawEllipse(blackPen, 1f, 1f, 147f, 146f);
						}
						// onrunway runs once per flight, since endFlight is set in the crash and
						// ground branches that follow.
						if (!endFlight)
						{
							onrunway();
						}
						w = DateTime.Now.ToString("HH:mm:ss");
						// Crash or ground end: the log is copied, sent and deleted, and the timers
						// are disposed so this handler stops running. If neither holds, the
						// analyzer is restarted.
						if (MainForm.Crash.Value == 1)
						{
							Checklanding(MainForm.OSversion);
							if (MainForm.simversion == "FS2020" && !MainForm.remote)
							{
								try
								{
									// Committed bytes are shown in GB. For example, 17,179,869,184
									// bytes gives 16.0 GB.
									PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Committed Bytes");
									double bytesInUse = 0.0;
									bytesInUse = Convert.ToDouble(ramCounter.RawValue);
									File.AppendAllText("temp\\Log.txt", w + " Memory in Use: " + Math.Round(bytesInUse / 1024.0 / 1024.0 / 1024.0, 1) + " GB from " + MainForm.totalMem + " GB " + Environment.NewLine);
								}
								catch
								{
								}
							}
							File.AppendAllText("temp\\Log.txt", w + " Ending Flight because of crash " + Environment.NewLine);
							endFlight = true;
							string timedate2 = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
							timedate2 = timedate2 + icaoDep + "-to-" + icaoDes;
							try
							{
								File.Copy("temp\\Log.txt", "temp\\Log" + timedate2 + ".txt");
								string fileOutput = "temp\\Log" + timedate2 + ".txt";
								sendfile(fileOutput);
								File.Delete(fileOutput);
							}
							catch
							{
							}
							timerAnalyzer.Stop();
							timerAnalyzer.Dispose();
						}
						else if (MainForm.Ground.Value == 1)
						{
							Checklanding(MainForm.OSversion);
							if (MainForm.simversion == "FS2020" && !MainForm.remote)
							{
								try
								{
									PerformanceCounter ramCounter2 = new PerformanceCounter("Memory", "Committed Bytes");
									double bytesInUse2 = 0.0;
									bytesInUse2 = Convert.ToDouble(ramCounter2.RawValue);
									File.AppendAllText("temp\\Log.txt", w + " Memory in Use: " + Math.Round(bytesInUse2 / 1024.0 / 1024.0 / 1024.0, 1) + " GB from " + MainForm.totalMem + " GB " + Environment.NewLine);
								}
								catch
								{
								}
							}
							File.AppendAllText("temp\\Log.txt", w + " End of Flight " + Environment.NewLine);
							endFlight = true;
							string timedate3 = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
							timedate3 = timedate3 + icaoDep + "-to-" + icaoDes;
							try
							{
								File.Copy("temp\\Log.txt", "temp\\Log" + timedate3 + ".txt");
								string fileOutput = "temp\\Log" + timedate3 + ".txt";
								sendfile(fileOutput);
								File.Delete(fileOutput);
							}
							catch
							{
							}
							timerAnalyzer.Stop();
							timerAnalyzer.Dispose();
							// The landing chart's timer runs on through the landing roll (roll-out,
							// end-of-roll mark, distance-remaining calls); the report stops it.
							timerChartNoILS.Stop();
							timerChartNoILS.Dispose();
							// flightchartfinished is cleared when the flight ends on the ground.
							flightchartfinished = false;
						}
						else
						{
							timerAnalyzer.Start();
						}
					}
					// A disabled hide button marks the analyzer as stopped.
					if (!hide.Enabled)
					{
						analyzerStop = true;
					}
				}
				catch (Exception ex)
				{
					w = DateTime.Now.ToString("HH:mm:ss");
					// Outside SimConnect errors, any exception stops the analyzer and is logged.
					// When SimConnect has failed and there is no client, one reconnect is tried
					// instead.
					if (!simconnectError)
					{
						// This branch clears MainForm.connectToFSUIPC, stops the timer and logs
						// the exception. If SimConnect has failed but a client exists, the
						// exception is dropped and the timer keeps ticking.
						MainForm.connectToFSUIPC = false;
						timerAnalyzer.Stop();
						File.AppendAllText("temp\\Log.txt", w + " Analysis error: " + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", w + " " + ex?.ToString() + Environment.NewLine);
						if (!MainForm.runwaysLoaded && FlightChart.formOpen)
						{
							Form form2 = new Form();
							form2.TopMost = true;
							MessageBox.Show(form2, "Flight Analysis has stopped!\nBecause runways.xml is missing\nSee the manual or readme.txt file\n\nOr you started FsQC to soon\nPlease start now the simulator!", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							analyzerError = true;
						}
					}
					else if (my_simconnect == null)
					{
						try
						{
							// A new SimConnect client is created on this window's handle, and then
							// initDataRequest2 runs. If it throws a COMException, my_simconnect
							// stays null, so the next caught exception tries again.
							my_simconnect = new Microsoft.FlightSimulator.SimConnect.SimConnect("Managed Data Request", base.Handle, WM_USER_SIMCONNECT, null, 0u);
							initDataRequest2();
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " Simconnect connected in Analysis " + Environment.NewLine);
							simconnectError = false;
						}
						catch (COMException)
						{
							w = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", w + " Simconnect NOT connected in Analysis" + Environment.NewLine);
						}
					}
				}
			}
		}
	}
}
