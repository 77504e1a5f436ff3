using FSUIPC;
using Microsoft.FlightSimulator.SimConnect;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static FsQC.FlightChart;

namespace FsQC
{
	public partial class MainForm : Form
	{
		private Button SetHour;

		/// <summary>
		/// Runs once per timer tick. It applies and holds any active failures, then advances the
		/// failure clock once per minute, at the second stored in zero. When minutfail reaches
		/// timefail, the failure selected by numfail is armed. Any exception is swallowed and only
		/// logged, so a failing offset read or log write never stops the timer.
		/// </summary>
		private void timerFailure_Tick(object sender, EventArgs e)
		{
			string time = DateTime.Now.ToString("HH:mm:ss");
			try
			{
				// The button is enabled only while the Ground offset reads 1 and is re-evaluated
				// every tick.
				bool flag = MainForm.Ground.Value == 1;
				if (flag)
				{
					this.button9.Enabled = true;
				}
				else
				{
					this.button9.Enabled = false;
				}
				// Once the minute counter hits failMaxT it jumps 10 past it. After that it can no
				// longer equal a timefail inside the window, so no new failure fires.
				bool flag2 = this.minutfail == (double)this.failMaxT;
				if (flag2)
				{
					this.minutfail += 10.0;
					this.failmax = 0;
				}
				// TimeOfDay formats as "hh:mm:ss.fffffff". Characters 6 and 7 are the seconds, so
				// "14:05:37.1234567" gives 37.
				this.time = Convert.ToString(DateTime.Now.TimeOfDay);
				this.time = this.time.Substring(6, 2);
				this.seconde = Convert.ToInt16(this.time);
				// Each active failure rewrites its offset on every tick, so anything the simulator
				// resets is forced back. The info text is built once, on the tick where the
				// one-shot flag (here heading) is still true.
				bool heading = MainForm.headingfail;
				if (heading)
				{
					MainForm.failOccur = true;
					MainForm.HDgF.Value = 1;
					bool heading2 = this.heading;
					if (heading2)
					{
						// AltChart is multiplied by 3.2808399 to give feet, treating it as metres.
						// For example 1000 gives 3281 Ft. Distance is to the alternate, at one
						// decimal.
						MainForm.headingfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						// Clearing the one-shot flag keeps the info text and checkFailureMax from
						// running again while the failure stays active.
						this.heading = false;
						MainForm.headingfail = true;
						this.checkFailureMax();
					}
				}
				bool airspeedfail = MainForm.airspeedfail;
				if (airspeedfail)
				{
					MainForm.failOccur = true;
					MainForm.Asi.Value = 1;
					bool airspeed = this.airspeed;
					if (airspeed)
					{
						MainForm.airspeedfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						this.airspeed = false;
						MainForm.airspeedfail = true;
						this.checkFailureMax();
					}
				}
				bool altimeterfail = MainForm.altimeterfail;
				if (altimeterfail)
				{
					MainForm.failOccur = true;
					MainForm.Alt.Value = 1;
					bool altimeter = this.altimeter;
					if (altimeter)
					{
						MainForm.altimeterfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						this.altimeter = false;
						MainForm.altimeterfail = true;
						this.checkFailureMax();
					}
				}
				bool attitudefail = MainForm.attitudefail;
				if (attitudefail)
				{
					MainForm.failOccur = true;
					MainForm.Att.Value = 1;
					bool attitude = this.attitude;
					if (attitude)
					{
						MainForm.attitudefailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.attitudefail = true;
						this.attitude = false;
						this.checkFailureMax();
					}
				}
				bool verticalfail = MainForm.verticalfail;
				if (verticalfail)
				{
					MainForm.failOccur = true;
					MainForm.Vsi.Value = 1;
					bool verticalspeed = this.verticalspeed;
					if (verticalspeed)
					{
						MainForm.verticalfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.verticalfail = true;
						this.verticalspeed = false;
						this.checkFailureMax();
					}
				}
				bool pitotfail = MainForm.pitotfail;
				if (pitotfail)
				{
					MainForm.failOccur = true;
					MainForm.Pit.Value = 1;
					bool pitot = this.pitot;
					if (pitot)
					{
						MainForm.pitotfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.pitotfail = true;
						this.pitot = false;
						this.checkFailureMax();
					}
				}
				bool enginefail = MainForm.enginefail;
				if (enginefail)
				{
					MainForm.failOccur = true;
					// wichEngine 1 to 4 maps to bit values 1, 2, 4 and 8, so Eng.Value holds a
					// single-engine bit mask. Any other wichEngine leaves Eng untouched.
					bool flag3 = MainForm.wichEngine == 1.0;
					if (flag3)
					{
						MainForm.Eng.Value = 1;
					}
					bool flag4 = MainForm.wichEngine == 2.0;
					if (flag4)
					{
						MainForm.Eng.Value = 2;
					}
					bool flag5 = MainForm.wichEngine == 3.0;
					if (flag5)
					{
						MainForm.Eng.Value = 4;
					}
					bool flag6 = MainForm.wichEngine == 4.0;
					if (flag6)
					{
						MainForm.Eng.Value = 8;
					}
					bool engine = this.engine;
					if (engine)
					{
						MainForm.enginefailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.enginefail = true;
						this.engine = false;
						this.checkFailureMax();
					}
				}
				bool fuelleak = MainForm.fuelleak;
				if (fuelleak)
				{
					MainForm.failOccur = true;
					// The leak only drains when buf equals the current second. buf is then moved 3
					// seconds on below, so about one drain happens every 3 seconds rather than
					// every tick.
					bool flag7 = this.buf == this.seconde;
					if (flag7)
					{
						bool flag8 = MainForm.wichTank == 1.0;
						if (flag8)
						{
							// Each drain removes 1% of the current quantity using integer
							// division, so the drain shrinks as the tank empties. A value under
							// 100 removes nothing, which is why anything under 1 is clamped to 0
							// separately.
							this.dumpvalue = this.FuelL.Value / 100;
							this.FuelL.Value -= this.dumpvalue;
							bool flag9 = this.FuelL.Value < 1;
							if (flag9)
							{
								this.FuelL.Value = 0;
							}
						}
						bool flag10 = MainForm.wichTank == 2.0;
						if (flag10)
						{
							this.dumpvalue = this.FuelC.Value / 100;
							this.FuelC.Value -= this.dumpvalue;
							bool flag11 = this.FuelC.Value < 1;
							if (flag11)
							{
								this.FuelC.Value = 0;
							}
						}
						bool flag12 = MainForm.wichTank == 3.0;
						if (flag12)
						{
							this.dumpvalue = this.FuelR.Value / 100;
							this.FuelR.Value -= this.dumpvalue;
							bool flag13 = this.FuelR.Value < 1;
							if (flag13)
							{
								this.FuelR.Value = 0;
							}
						}
						// This assigns the local time string, not the field this.time.
						time = DateTime.Now.ToString("HH:mm:ss");
					}
					bool fuel = this.fuel;
					if (fuel)
					{
						MainForm.fuelleakInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.fuelleak = true;
						this.fuel = false;
						this.checkFailureMax();
						File.AppendAllText("temp\\Log.txt", time + " Fuel leak " + MainForm.wichTank.ToString() + Environment.NewLine);
					}
				}
				// buf wraps back to 1 once it reaches 60, because seconde never exceeds 59. For
				// example, buf 59 becomes 62 after a match, and on the next tick it resets to 1.
				bool flag14 = this.buf >= 60;
				if (flag14)
				{
					this.buf = 1;
				}
				// This check must follow the fuel block. Moving buf forward before the drain check
				// would stop the drain from ever matching.
				bool flag15 = this.buf == this.seconde;
				if (flag15)
				{
					this.buf = this.seconde + 3;
				}
				bool flapfail = MainForm.flapfail;
				if (flapfail)
				{
					MainForm.failOccur = true;
					// Flap position is captured once when the failure starts. Both sides are then
					// held at it every tick.
					bool flag16 = !this.fl;
					if (flag16)
					{
						this.fl = true;
						this.fflap = MainForm.FlapsL.Value;
					}
					MainForm.FlapsR.Value = (MainForm.FlapsL.Value = this.fflap);
					bool flap = this.flap;
					if (flap)
					{
						MainForm.flapfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.flapfail = true;
						this.flap = false;
						this.checkFailureMax();
					}
				}
				bool gearfail = MainForm.gearfail;
				if (gearfail)
				{
					MainForm.failOccur = true;
					// Gear state and the failed gear are captured only on the first tick of the
					// failure. randomnumber(1, 5) sets wichgear, and 1 to 4 each select a branch
					// below.
					bool flag17 = !this.ge;
					if (flag17)
					{
						this.ge = true;
						this.gear = MainForm.Gear.Value;
						this.gearN = MainForm.GearN.Value;
						this.gearR = MainForm.GearR.Value;
						this.gearL = MainForm.GearL.Value;
						MainForm.wichgear = this.randomnumber(1, 5);
					}
					// Bank and pitch are divided by 1e7 before the degree comparisons below. Pitch
					// uses integer division before it is stored as a double, so the fraction is
					// dropped.
					this.bank = (double)MainForm.Bankf.Value / 1E+07;
					this.pitch = MainForm.Pitchf.Value / 10000000;
					bool flag18 = MainForm.wichgear == 1.0;
					if (flag18)
					{
						// Raw gear 0 counts as up and 16383 as down. Any value in between leaves
						// gearup unchanged from an earlier tick.
						bool flag19 = this.gear == 0;
						if (flag19)
						{
							this.gearup = true;
						}
						bool flag20 = this.gear == 16383;
						if (flag20)
						{
							this.gearup = false;
						}
						MainForm.GearN.Value = this.gear;
						MainForm.GearR.Value = this.gear;
						MainForm.GearL.Value = this.gear;
						// A pitch beyond ±30 in the direction matching the gear state clears the
						// failure. This freeing rule applies to wichgear 1 and 2. numfail 0 keeps
						// it from being re-armed at the next trigger minute.
						bool flag21 = this.pitch < -30.0 && this.gearup;
						if (flag21)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
						bool flag22 = this.pitch > 30.0 && !this.gearup;
						if (flag22)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					bool flag23 = MainForm.wichgear == 2.0;
					if (flag23)
					{
						MainForm.GearN.Value = this.gear;
						bool flag24 = this.pitch < -30.0 && this.gearup;
						if (flag24)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
						bool flag25 = this.pitch > 30.0 && !this.gearup;
						if (flag25)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					bool flag26 = MainForm.wichgear == 3.0;
					if (flag26)
					{
						MainForm.GearR.Value = this.gear;
						// A side gear (3 right, 4 left) is freed by banking past 50 towards the
						// side opposite the stuck leg.
						bool flag27 = this.bank < -50.0;
						if (flag27)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					bool flag28 = MainForm.wichgear == 4.0;
					if (flag28)
					{
						MainForm.GearL.Value = this.gear;
						bool flag29 = this.bank > 50.0;
						if (flag29)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					bool gearr = this.gearr;
					if (gearr)
					{
						MainForm.gearfailInfo = string.Concat(new string[]
						{
							"at: ",
							Math.Round(MainForm.AltChart.Value * 3.2808399).ToString(),
							" Ft.  ",
							Form4.alternateIcao,
							": ",
							string.Format("{0:0.0}", Math.Round(Form4.alternateDist, 1)),
							" Nm. ",
							this.timefail.ToString(),
							" min "
						});
						MainForm.gearfail = true;
						this.gearr = false;
						this.checkFailureMax();
						File.AppendAllText("temp\\Log.txt", time + " Gear " + MainForm.wichgear.ToString() + Environment.NewLine);
					}
				}
				// wait blocks a second count within the same second. It clears as soon as the
				// clock leaves the zero second, allowing exactly one increment per minute even
				// with several ticks per second.
				bool flag30 = this.seconde != this.zero;
				if (flag30)
				{
					this.wait = false;
				}
				bool flag31 = this.seconde == this.zero & !this.wait;
				if (flag31)
				{
					this.minutfail += 1.0;
					this.wait = true;
					// Only the single failure matching numfail is armed when the minute matches.
					// numfail 10 arms gear without logging here; its log line is written inside
					// the gear block instead.
					bool flag32 = this.timefail == this.minutfail;
					if (flag32)
					{
						bool flag33 = this.numfail == 1;
						if (flag33)
						{
							MainForm.headingfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Heading fail " + Environment.NewLine);
						}
						bool flag34 = this.numfail == 2;
						if (flag34)
						{
							MainForm.airspeedfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Airspeed fail " + Environment.NewLine);
						}
						bool flag35 = this.numfail == 3;
						if (flag35)
						{
							MainForm.altimeterfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Altimeter fail " + Environment.NewLine);
						}
						bool flag36 = this.numfail == 4;
						if (flag36)
						{
							MainForm.attitudefail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Attitude fail " + Environment.NewLine);
						}
						bool flag37 = this.numfail == 5;
						if (flag37)
						{
							MainForm.verticalfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Vspeed fail " + Environment.NewLine);
						}
						bool flag38 = this.numfail == 6;
						if (flag38)
						{
							MainForm.pitotfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Pitot fail " + Environment.NewLine);
						}
						bool flag39 = this.numfail == 7;
						if (flag39)
						{
							MainForm.enginefail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Engine fail " + MainForm.wichEngine.ToString() + Environment.NewLine);
						}
						bool flag40 = this.numfail == 8;
						if (flag40)
						{
							MainForm.fuelleak = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Fuel leak " + MainForm.wichTank.ToString() + Environment.NewLine);
						}
						bool flag41 = this.numfail == 9;
						if (flag41)
						{
							MainForm.flapfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Flap fail " + Environment.NewLine);
						}
						bool flag42 = this.numfail == 10;
						if (flag42)
						{
							MainForm.gearfail = true;
							MainForm.failOccur = true;
						}
					}
				}
				this.bank = (double)MainForm.Bankf.Value / 1E+07;
				// The result is not used in this method.
				this.randomtime = (double)this.random.Next();
				this.txtTest.Text = string.Concat(new string[]
				{
					"zero:",
					this.zero.ToString(),
					" mf:",
					this.minutfail.ToString(),
					" tf: ",
					this.timefail.ToString(),
					" sec: ",
					this.seconde.ToString(),
					" nf: ",
					this.numfail.ToString(),
					" wt: ",
					MainForm.wichTank.ToString(),
					" we: ",
					MainForm.wichEngine.ToString(),
					" ne: ",
					MainForm.NumEng.Value.ToString(),
					" fuelQ: ",
					this.FuelL.Value.ToString(),
					" wg: ",
					MainForm.wichgear.ToString(),
					" try:  gear value:  ",
					MainForm.GearN.Value.ToString(),
					"Fl value ",
					MainForm.FlapsL.Value.ToString(),
					" tim: fm: ",
					this.failmax.ToString(),
					" ",
					this.failMinT.ToString(),
					" ",
					this.failMaxT.ToString()
				});
			}
			catch
			{
				time = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", time + " Error failures " + Environment.NewLine);
			}
		}

		/// <summary>
		/// Loads the random failure options Form3 saves in failures.ini, key=value lines: heading,
		/// airspeed, altimeter, attitude, verticalspeed, pitot, engine, fuel, flap, gear (1 = may
		/// fail), failmin and failmax (the minutes after the start between which failures fire)
		/// and maxfailures (how many fire in one run). Without the file no failure is set.
		/// </summary>
		private void FindFailureSettings()
		{
			this.heading = this.airspeed = this.altimeter = this.attitude = this.verticalspeed = false;
			this.pitot = this.engine = this.fuel = this.flap = this.gearr = false;
			this.failmax = 0;
			bool flag = !File.Exists("failures.ini");
			if (flag)
			{
				return;
			}
			foreach (string line in File.ReadAllLines("failures.ini"))
			{
				string[] array = line.Split(new char[] { '=' }, 2);
				string value = array.Length > 1 ? array[1].Trim() : "";
				bool on = value == "1";
				switch (array[0].Trim())
				{
					case "heading": this.heading = on; break;
					case "airspeed": this.airspeed = on; break;
					case "altimeter": this.altimeter = on; break;
					case "attitude": this.attitude = on; break;
					case "verticalspeed": this.verticalspeed = on; break;
					case "pitot": this.pitot = on; break;
					case "engine": this.engine = on; break;
					case "fuel": this.fuel = on; break;
					case "flap": this.flap = on; break;
					case "gear": this.gearr = on; break;
					case "failmin": this.failMin = value; short.TryParse(value, out this.failMinT); break;
					case "failmax": this.failMax = value; short.TryParse(value, out this.failMaxT); break;
					case "maxfailures": int.TryParse(value, out this.failmax); break;
				}
			}
		}

		/// <summary>
		/// Counts a failure that has just fired. While maxfailures allows more and the failmax
		/// minute has not come, the next kind (enabled and not fired yet) and its minute are drawn.
		/// </summary>
		private void checkFailureMax()
		{
			this.failmax--;
			this.numfail = 0;
			bool[] enabled = { this.heading, this.airspeed, this.altimeter, this.attitude, this.verticalspeed, this.pitot, this.engine, this.fuel, this.flap, this.gearr };
			int[] kinds = Enumerable.Range(1, 10).Where(kind => enabled[kind - 1]).ToArray();
			bool flag = this.failmax > 0 && kinds.Length > 0 && this.minutfail < (double)this.failMaxT;
			if (flag)
			{
				this.numfail = kinds[this.randomnumber(0, kinds.Length)];
				this.timefail = (double)this.randomnumber((int)this.minutfail + 1, this.failMaxT + 1);
				string time = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", time + " Next failure: " + this.numfail.ToString() + " at minute " + this.timefail.ToString() + Environment.NewLine);
			}
		}

		/// <summary>
		/// A whole number from min up to max - 1.
		/// </summary>
		private int randomnumber(int min, int max)
		{
			return this.random.Next(min, max);
		}
		
		private void lblKiloLBS_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The button cycles through "Pause FS when", "Stop Pause FS" and "UnPause FS". Any click
		/// first writes 0 to PauseW and measures the distance from the current position to the
		/// destination for the log lines.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			this.Buttonlog("pausefs");
			FSUIPCConnection.Process();
			short off = 0;
			MainForm.PauseW.Value = off;
			short off2 = 0;
			string time = DateTime.Now.ToString("HH:mm:ss");
			double distance = 0.0;
			// This parse is only a best effort. Input is validated in the set branch below, and a
			// failed parse leaves off2 at 0.
			short.TryParse(this.txtPauseDest.Text, out off2);
			this.lon = MainForm.longitudeAircraft.Value;
			this.lat = MainForm.lattitudeAircraft.Value;
			
			distance = Distance(this.lat, this.lon, this.latitDes, this.longiDes);

			bool flag = this.button11.Text == "Stop Pause FS";
			if (flag)
			{
				File.AppendAllText("temp\\Log.txt", time + " User cancel Pause FS when " + this.txtPauseDest.Text + " Nm. from Destination. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
				this.countWritePause = 0;
				this.button11.Text = "Pause FS when";
				this.txtPauseDest.Enabled = true;
				this.txtPauseDest.ReadOnly = false;
			}
			else
			{
				bool flag2 = this.button11.Text == "Pause FS when";
				if (flag2)
				{
					File.AppendAllText("temp\\Log.txt", time + " User set Pause FS when " + this.txtPauseDest.Text + " Nm. from Destination. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
					string error = "";
					bool flag3 = this.txtPauseDest.Text == "";
					if (flag3)
					{
						error = this.foutNothing;
					}
					else
					{
						// Any non-digit is rejected, so signs and decimals are refused before the
						// short parse. Digits that overflow short also fail TryParse and report
						// the 900 limit.
						bool flag4 = Regex.IsMatch(this.txtPauseDest.Text, "[^0-9]");
						if (flag4)
						{
							error = this.foutNumbers;
						}
					}
					bool flag5 = error == "";
					if (flag5)
					{
						bool flag6 = !short.TryParse(this.txtPauseDest.Text, out off2) || off2 > 900;
						if (flag6)
						{
							error = "Maximum is 900";
						}
					}
					bool flag7 = error != "";
					if (flag7)
					{
						MessageBox.Show("Attention: \n\n" + error, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						this.button11.Text = "Stop Pause FS";
						this.txtPauseDest.Enabled = false;
						this.txtPauseDest.ReadOnly = true;
					}
				}
			}
			// The text "UnPause FS" is set elsewhere. Here the label only returns to "Pause FS
			// when" if the read-back PauseR confirms the simulator is unpaused; otherwise the
			// button keeps offering UnPause.
			bool flag8 = this.button11.Text == "UnPause FS";
			if (flag8)
			{
				off = 0;
				FSUIPCConnection.Process();
				MainForm.PauseW.Value = off;
				FSUIPCConnection.Process();
				off = MainForm.PauseR.Value;
				File.AppendAllText("temp\\Log.txt", time + " User UnPause FS. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
				this.txtPauseDest.Enabled = true;
				this.txtPauseDest.ReadOnly = false;
				bool flag9 = MainForm.PauseR.Value == 0;
				if (flag9)
				{
					this.button11.Text = "Pause FS when";
					this.countWritePause = 0;
				}
			}
			File.AppendAllText("temp\\Log.txt", time + " Value Pause Data: " + MainForm.PauseR.Value.ToString() + Environment.NewLine);
		}

		private void helpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Buttonlog("help");
			try
			{
				Process.Start("https://manual.example/manual2.html");
			}
			catch
			{
			}
		}

		private void btnLogbook_Click(object sender, EventArgs e)
		{
			Form6 Form6 = new Form6();
			Form6.ShowDialog();
		}

		private void logbookToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Buttonlog("logbook");
			string time = DateTime.Now.ToString("HH:mm:ss");
			// Only one logbook window is created. If it is already open, formTop asks the open one
			// to come to the front.
			bool flag = !Form6.formOpen;
			if (flag)
			{
				Form6 Form6 = new Form6();
				Form6.Show();
			}
			else
			{
				Form6.formTop = true;
			}
		}

		private void label47_Click(object sender, EventArgs e)
		{
		}
		
		private void button12_Click_3(object sender, EventArgs e)
		{
			bool flag = !Form7.formOpen;
			if (flag)
			{
				this.Buttonlog("airport");
				Visits.FormVisits = false;
				Form7 Form7 = new Form7();
				Form7.Show();
			}
			// formTop7 is set even when a new form was just created.
			Form7.formTop7 = true;
		}

		private void txtPayload_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.button1_Click_2(sender, e);
				this.btnSetPayload.Focus();
			}
		}

		private void txtFuelAll_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.button16_Click(sender, e);
				this.SetFuel.Focus();
			}
		}

		private void txtSetHour_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.SetHour_Click(sender, e);
				this.SetHour.Focus();
			}
		}

		private void txtPauseDest_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.button11_Click(sender, e);
				this.button11.Focus();
			}
		}

		private void txtFuelc_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.txtSetFuel_Click(sender, e);
				this.SetFuel.Focus();
			}
		}

		private void txtTraffic_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.KeyCode == Keys.Return;
			if (flag)
			{
				this.button6_Click(sender, e);
				this.button6.Focus();
			}
		}

		private void txtFuelAll_TextChanged(object sender, EventArgs e)
		{
		}

		private void button16_Click(object sender, EventArgs e)
		{
			// The user is asked for confirmation when taxi-out is recorded but taxi-in is not,
			// meaning a flight is in progress. Both paths copy the single value into all three
			// tank fields before setting fuel.
			bool flag = Form4.taxiout != "" & Form4.taxiinlocal == "";
			if (flag)
			{
				// The throwaway TopMost form as owner keeps the message box above the simulator
				// window.
				this.DialogResult = MessageBox.Show(new Form
				{
					TopMost = true
				}, "Are you sure?\nFlight Analysis detect that you already start taxiing.\n\nYou must restart Flight Analysis when you change the fuel!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				bool flag2 = this.DialogResult == DialogResult.Yes;
				if (flag2)
				{
					this.txtFuelL.Text = this.txtFuelAll.Text;
					this.txtFuelC.Text = this.txtFuelAll.Text;
					this.txtFuelR.Text = this.txtFuelAll.Text;
					try
					{
						this.callSetFuel();
					}
					catch
					{
					}
				}
			}
			else
			{
				this.txtFuelL.Text = this.txtFuelAll.Text;
				this.txtFuelC.Text = this.txtFuelAll.Text;
				this.txtFuelR.Text = this.txtFuelAll.Text;
				try
				{
					this.callSetFuel();
				}
				catch
				{
				}
			}
		}

		private void lblDepName_Click(object sender, EventArgs e)
		{
		}

		private void flghtPlannerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				FSUIPCConnection.Process();
				// timer1 is stopped while the modal planner is open and restarted after it, even
				// on failure. This keeps its ticks from running against a plan that is being
				// changed.
				this.timer1.Stop();
				this.Buttonlog("flightplanner");
				string time = DateTime.Now.ToString("HH:mm:ss");
				
				Form10 Form10 = new Form10();
				Form10.ShowDialog();
				// The aircraft and plan are only reloaded when the planner changed the plan or
				// none is loaded.
				bool flag2 = this.alterFlightplan || this.lblFlightplan.Text == "No Flight Plan Loaded " || this.lblFlightplan.Text == "Deleting.......";
				if (flag2)
				{
					this.autoplan = false;
					this.callCurrentAircraft();
				}
			}
			catch
			{
				MessageBox.Show("Only avaialable when FsQC is completely loaded", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			this.timer1.Start();
		}

		private void label56_Click(object sender, EventArgs e)
		{
		}

		private void txtFuelAll_TextChanged_1(object sender, EventArgs e)
		{
		}

		private void lblCourse_Click(object sender, EventArgs e)
		{
		}

		private void txtSetHour_TextChanged_1(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// This is the reconnect loop. Each tick closes and reopens the FSUIPC link; on success the
		/// timer stops and startup runs. The full loading path, with the airport worker, runs only
		/// on the first connect, when bgwstarted is true.
		/// </summary>
		private void timerFSUIPC_Tick(object sender, EventArgs e)
		{
			try
			{
				FSUIPCConnection.Close();
				FSUIPCConnection.Open();
				FSUIPCConnection.Process();
				this.connectionFSUIPC = true;
				this.permissiontostart = true;
				this.timerFSUIPC.Stop();
				MainForm.connectToFSUIPC = true;
				bool flag = MainForm.bgwstarted;
				if (flag)
				{
					this.lblProgres.ForeColor = Color.Blue;
					this.lblProgres.Text = "Loading V" + MainForm.FsQCversion;
					Form8 Form8 = new Form8();
					Form8.Show();
					MainForm.bgwstarted = false;
					this.bgwFindAirports.RunWorkerAsync();
					this.MakeLog();
					this.StartFsQC();
				}
				else
				{
					this.MakeLog();
					this.StartFsQC();
				}
				this.backgroundWorker1.ReportProgress(0);
			}
			catch (Exception ex)
			{
				this.timer1.Stop();
                string time = DateTime.Now.ToString("HH:mm:ss");
                string time2 = DateTime.Now.ToString("ss");
				int num = Convert.ToInt16(time2);
				// Progress cycles through 10 to 100 while the link is down, to show activity.
				this.progres += 10;
				bool flag2 = this.progres > 100;
				if (flag2)
				{
					this.progres = 10;
				}
				this.backgroundWorker1.ReportProgress(this.progres);
				bool flag3 = File.Exists("temp\\Log.txt") & this.connectionFSUIPC;
				if (flag3)
				{
					// A lost connection is logged only in seconds divisible by 5, and only after a
					// connection has existed and the log file exists. This limits log growth
					// during a long outage.
					bool flag4 = num % 5 == 0;
					if (flag4)
					{
						string text = Convert.ToString(ex);
						File.AppendAllText("temp\\Log.txt", time + " Connection lost, trying connecting again " + text + Environment.NewLine);
						MainForm.erroroccur = true;
					}
				}
				this.connectionFSUIPC = false;
				this.timerFSUIPC.Start();
			}
		}

		private void timerLoadform4_Tick(object sender, EventArgs e)
		{
		}

		private void button17_Click(object sender, EventArgs e)
		{
			bool flag = !FormNear.formOpen;
			if (flag)
			{
				FormNear FormNear = new FormNear();
				FormNear.Show();
			}
			else
			{
				FormNear.formTop = true;
			}
		}

		/// <summary>
		/// The timer is used as a one-shot delay. It stops after the first tick.
		/// </summary>
		private void timerAllAirports_Tick(object sender, EventArgs e)
		{
			this.FindAllAirports();
			this.timerAllAirports.Stop();
		}

		private void callCurAircraft_Tick(object sender, EventArgs e)
		{
		}

		private void timerCallCurrAir_Tick(object sender, EventArgs e)
		{
			this.callCurrentAircraft();
			this.timerCallCurrAir.Stop();
		}
	}
}
