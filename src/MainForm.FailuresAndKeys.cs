/*
 * Injects random failures into the simulator through FSUIPC offset values and wires up assorted
 * buttons, menus, Enter-key shortcuts and timers on the main form. FindFailureSettings reads which
 * kinds may fail, the failure window and the failure budget. checkFailureMax draws the next kind
 * (numfail 1 to 10) and its minute (timefail). timerFailure_Tick counts minutes in minutfail,
 * switches on the drawn kind's static flag when its minute comes, and keeps writing each active
 * failure into its offset value on every tick. The enable flags such as heading or gearr also mark
 * a kind as not yet reported, and clearing one removes that kind from later draws.
 */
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
		/// <summary>
		/// Target of the Enter shortcut in txtSetHour_KeyDown, which runs SetHour_Click and then
		/// moves focus to this button.
		/// </summary>
		private Button SetHour;

		/// <summary>
		/// Runs the failure engine once per tick: it applies every active failure, steps the fuel
		/// leak, counts minutes, fires the scheduled failure when its minute is reached, and writes
		/// a debug line to txtTest. Any exception is caught and only logged, so the handler returns
		/// normally.
		/// </summary>
		private void timerFailure_Tick(object sender, EventArgs e)
		{
			string time = DateTime.Now.ToString("HH:mm:ss");
			try
			{
				// button9 is enabled only while the on-ground value reads 1.
				if (MainForm.Ground.Value == 1)
				{
					this.button9.Enabled = true;
				}
				else
				{
					this.button9.Enabled = false;
				}
				// At the last minute of the window, minutfail jumps 10 past failMaxT and the
				// budget is zeroed, so checkFailureMax's failmax > 0 test fails and nothing more
				// is scheduled.
				if (this.minutfail == (double)this.failMaxT)
				{
					this.minutfail += 10.0;
					this.failmax = 0;
				}
				// TimeOfDay formats as hh:mm:ss.fffffff, so the two characters from index 6 are
				// the seconds; at 14:05:37 seconde becomes 37.
				this.time = Convert.ToString(DateTime.Now.TimeOfDay);
				this.time = this.time.Substring(6, 2);
				this.seconde = Convert.ToInt16(this.time);
				// Each failure block has the same shape. While the static flag is set, it writes
				// 1, or an engine bit, on every tick. Only the first time, while the enable flag
				// is still true, it builds the report text, clears the enable flag and calls
				// checkFailureMax. Clearing the flag before that call keeps this kind out of the
				// next draw.
				if (MainForm.headingfail)
				{
					MainForm.failOccur = true;
					MainForm.HDgF.Value = 1;
					if (this.heading)
					{
						// The report text holds the altitude scaled by the metres-to-feet factor
						// (1000 gives 3281 Ft), the alternate ICAO, its distance to one decimal
						// and the scheduled minute.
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
						this.heading = false;
						MainForm.headingfail = true;
						this.checkFailureMax();
					}
				}
				if (MainForm.airspeedfail)
				{
					MainForm.failOccur = true;
					MainForm.Asi.Value = 1;
					if (this.airspeed)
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
				if (MainForm.altimeterfail)
				{
					MainForm.failOccur = true;
					MainForm.Alt.Value = 1;
					if (this.altimeter)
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
				if (MainForm.attitudefail)
				{
					MainForm.failOccur = true;
					MainForm.Att.Value = 1;
					if (this.attitude)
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
				if (MainForm.verticalfail)
				{
					MainForm.failOccur = true;
					MainForm.Vsi.Value = 1;
					if (this.verticalspeed)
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
				if (MainForm.pitotfail)
				{
					MainForm.failOccur = true;
					MainForm.Pit.Value = 1;
					if (this.pitot)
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
				if (MainForm.enginefail)
				{
					MainForm.failOccur = true;
					// wichEngine 1 to 4 becomes a single bit, 1, 2, 4 or 8, so engine 3 is written
					// as 4. Any other value leaves Eng unchanged.
					if (MainForm.wichEngine == 1.0)
					{
						MainForm.Eng.Value = 1;
					}
					if (MainForm.wichEngine == 2.0)
					{
						MainForm.Eng.Value = 2;
					}
					if (MainForm.wichEngine == 3.0)
					{
						MainForm.Eng.Value = 4;
					}
					if (MainForm.wichEngine == 4.0)
					{
						MainForm.Eng.Value = 8;
					}
					if (this.engine)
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
				if (MainForm.fuelleak)
				{
					MainForm.failOccur = true;
					// The leak only steps when seconde reaches buf, which is then moved 3 seconds
					// on below, so a step comes roughly every 3 seconds.
					if (this.buf == this.seconde)
					{
						// wichTank 1, 2 and 3 select the left, centre and right tank; any other
						// value drains nothing.
						if (MainForm.wichTank == 1.0)
						{
							// One hundredth of the current quantity is removed each step, so the
							// loss shrinks as the tank empties: 5000 loses 50 and leaves 4950. A
							// result below 1 is forced to 0.
							this.dumpvalue = this.FuelL.Value / 100;
							this.FuelL.Value -= this.dumpvalue;
							if (this.FuelL.Value < 1)
							{
								this.FuelL.Value = 0;
							}
						}
						if (MainForm.wichTank == 2.0)
						{
							this.dumpvalue = this.FuelC.Value / 100;
							this.FuelC.Value -= this.dumpvalue;
							if (this.FuelC.Value < 1)
							{
								this.FuelC.Value = 0;
							}
						}
						if (MainForm.wichTank == 3.0)
						{
							this.dumpvalue = this.FuelR.Value / 100;
							this.FuelR.Value -= this.dumpvalue;
							if (this.FuelR.Value < 1)
							{
								this.FuelR.Value = 0;
							}
						}
						time = DateTime.Now.ToString("HH:mm:ss");
					}
					if (this.fuel)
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
				// buf must wrap because seconds never exceed 59. At second 58 buf is set to 61,
				// the next tick resets it to 1, and the leak next steps at second 1.
				if (this.buf >= 60)
				{
					this.buf = 1;
				}
				// Moving buf on right after a match means further ticks within the same second
				// cannot step the leak again.
				if (this.buf == this.seconde)
				{
					this.buf = this.seconde + 3;
				}
				if (MainForm.flapfail)
				{
					MainForm.failOccur = true;
					// fl latches the flap position at the moment of failure. Every later tick
					// writes that value back to both flaps, so any flap movement is undone.
					if (!this.fl)
					{
						this.fl = true;
						this.fflap = MainForm.FlapsL.Value;
					}
					MainForm.FlapsR.Value = (MainForm.FlapsL.Value = this.fflap);
					if (this.flap)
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
				if (MainForm.gearfail)
				{
					MainForm.failOccur = true;
					// ge latches the gear positions once and picks which gear sticks:
					// randomnumber(1,5) gives 1 (all), 2 (nose), 3 (right) or 4 (left).
					if (!this.ge)
					{
						this.ge = true;
						this.gear = MainForm.Gear.Value;
						this.gearN = MainForm.GearN.Value;
						this.gearR = MainForm.GearR.Value;
						this.gearL = MainForm.GearL.Value;
						MainForm.wichgear = this.randomnumber(1, 5);
					}
					// Bank and pitch are divided by 10^7 before they are compared with the
					// thresholds below.
					this.bank = (double)MainForm.Bankf.Value / 1E+07;
					this.pitch = MainForm.Pitchf.Value / 10000000;
					if (MainForm.wichgear == 1.0)
					{
						// gearup records whether the captured value was 0 or 16383; any value in
						// between leaves gearup as it was.
						if (this.gear == 0)
						{
							this.gearup = true;
						}
						if (this.gear == 16383)
						{
							this.gearup = false;
						}
						MainForm.GearN.Value = this.gear;
						MainForm.GearR.Value = this.gear;
						MainForm.GearL.Value = this.gear;
						// The failure clears when pitch passes 30 in the direction that matches
						// gearup. Zeroing numfail also drops any kind checkFailureMax had queued.
						if (this.pitch < -30.0 && this.gearup)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
						if (this.pitch > 30.0 && !this.gearup)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					if (MainForm.wichgear == 2.0)
					{
						// Only the nose gear is held here. The same pitch rule clears it, using
						// whatever value gearup holds.
						MainForm.GearN.Value = this.gear;
						if (this.pitch < -30.0 && this.gearup)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
						if (this.pitch > 30.0 && !this.gearup)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					if (MainForm.wichgear == 3.0)
					{
						// Only the right gear is held; a bank below -50 clears it.
						MainForm.GearR.Value = this.gear;
						if (this.bank < -50.0)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					if (MainForm.wichgear == 4.0)
					{
						// Only the left gear is held; a bank above 50 clears it.
						MainForm.GearL.Value = this.gear;
						if (this.bank > 50.0)
						{
							MainForm.gearfail = false;
							this.numfail = 0;
						}
					}
					// Reported and logged once with the chosen gear number, which is why the
					// numfail 10 branch below writes no log line of its own.
					if (this.gearr)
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
				// wait makes minutfail grow once per minute. It is cleared in any second other
				// than the one in zero and set when the count happens, so several ticks during
				// that second add only one minute.
				if (this.seconde != this.zero)
				{
					this.wait = false;
				}
				if (this.seconde == this.zero & !this.wait)
				{
					this.minutfail += 1.0;
					this.wait = true;
					// When the counted minute equals timefail, numfail switches on that failure's
					// static flag. The numbers run 1 heading to 10 gear, the same order as
					// checkFailureMax's list, and the blocks above apply the failure from the next
					// tick.
					if (this.timefail == this.minutfail)
					{
						if (this.numfail == 1)
						{
							MainForm.headingfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Heading fail " + Environment.NewLine);
						}
						if (this.numfail == 2)
						{
							MainForm.airspeedfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Airspeed fail " + Environment.NewLine);
						}
						if (this.numfail == 3)
						{
							MainForm.altimeterfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Altimeter fail " + Environment.NewLine);
						}
						if (this.numfail == 4)
						{
							MainForm.attitudefail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Attitude fail " + Environment.NewLine);
						}
						if (this.numfail == 5)
						{
							MainForm.verticalfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Vspeed fail " + Environment.NewLine);
						}
						if (this.numfail == 6)
						{
							MainForm.pitotfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Pitot fail " + Environment.NewLine);
						}
						if (this.numfail == 7)
						{
							MainForm.enginefail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Engine fail " + MainForm.wichEngine.ToString() + Environment.NewLine);
						}
						if (this.numfail == 8)
						{
							MainForm.fuelleak = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Fuel leak " + MainForm.wichTank.ToString() + Environment.NewLine);
						}
						if (this.numfail == 9)
						{
							MainForm.flapfail = true;
							MainForm.failOccur = true;
							time = DateTime.Now.ToString("HH:mm:ss");
							File.AppendAllText("temp\\Log.txt", time + " Flap fail " + Environment.NewLine);
						}
						if (this.numfail == 10)
						{
							MainForm.gearfail = true;
							MainForm.failOccur = true;
						}
					}
				}
				this.bank = (double)MainForm.Bankf.Value / 1E+07;
				this.randomtime = (double)this.random.Next();
				// Debug readout of the scheduler state and simulator values.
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
			// All kinds start disabled and the budget at zero, so a missing file or missing keys
			// leave no failure possible.
			this.heading = this.airspeed = this.altimeter = this.attitude = this.verticalspeed = false;
			this.pitot = this.engine = this.fuel = this.flap = this.gearr = false;
			this.failmax = 0;
			if (!File.Exists("failures.ini"))
			{
				return;
			}
			foreach (string line in File.ReadAllLines("failures.ini"))
			{
				// Each line is split at the first '=' only. A line without one gives an empty
				// value, and only an exact "1" enables a kind. Unknown keys are ignored, and a
				// repeated key keeps its last value.
				string[] parts = line.Split(new char[] { '=' }, 2);
				string value = parts.Length > 1 ? parts[1].Trim() : "";
				bool on = value == "1";
				switch (parts[0].Trim())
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
					// A value that does not parse sets the short to 0, since TryParse writes 0 on
					// failure.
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
			// The budget is spent first. numfail is cleared, so nothing stays queued unless a new
			// kind is drawn below.
			this.failmax--;
			this.numfail = 0;
			// Collects the kinds whose enable flag is still true, numbered 1 to 10. A kind that
			// has just fired had its flag cleared before this call, so it cannot be drawn again.
			bool[] enabled = { this.heading, this.airspeed, this.altimeter, this.attitude, this.verticalspeed, this.pitot, this.engine, this.fuel, this.flap, this.gearr };
			int[] kinds = Enumerable.Range(1, 10).Where(kind => enabled[kind - 1]).ToArray();
			// Requiring minutfail below failMaxT keeps the minute range non-empty.
			if (this.failmax > 0 && kinds.Length > 0 && this.minutfail < (double)this.failMaxT)
			{
				this.numfail = kinds[this.randomnumber(0, kinds.Length)];
				// The minute is drawn from the next minute up to failMaxT inclusive: with
				// minutfail 12 and failMaxT 20, randomnumber(13, 21) yields 13 to 20.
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
			// Random.Next excludes max and throws when min is greater than max; equal bounds
			// return min.
			return this.random.Next(min, max);
		}
		
		private void lblKiloLBS_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The pause-at-distance control keeps its state in button11's text. "Pause FS when"
		/// validates the box and arms the control as "Stop Pause FS". "Stop Pause FS" disarms it,
		/// and "UnPause FS" resumes the simulator. Every click logs the pause value read back.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			this.Buttonlog("pausefs");
			FSUIPCConnection.Process();
			short pauseValue = 0;
			MainForm.PauseW.Value = pauseValue;
			short pauseDistance = 0;
			string time = DateTime.Now.ToString("HH:mm:ss");
			double distance = 0.0;
			// This parse is only a best effort. Input is validated in the set branch below, and a
			// failed parse leaves pauseDistance at 0.
			short.TryParse(this.txtPauseDest.Text, out pauseDistance);
			this.lon = MainForm.longitudeAircraft.Value;
			this.lat = MainForm.lattitudeAircraft.Value;
			
			// The distance from the aircraft to the stored destination coordinates is logged in
			// Nm.
			distance = Distance(this.lat, this.lon, this.latitDes, this.longiDes);

			if (this.button11.Text == "Stop Pause FS")
			{
				File.AppendAllText("temp\\Log.txt", time + " User cancel Pause FS when " + this.txtPauseDest.Text + " Nm. from Destination. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
				// Disarming resets countWritePause and unlocks the box for a new distance.
				this.countWritePause = 0;
				this.button11.Text = "Pause FS when";
				this.txtPauseDest.Enabled = true;
				this.txtPauseDest.ReadOnly = false;
			}
			else
			{
				if (this.button11.Text == "Pause FS when")
				{
					File.AppendAllText("temp\\Log.txt", time + " User set Pause FS when " + this.txtPauseDest.Text + " Nm. from Destination. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
					string error = "";
					// Checks run in order: empty text, any non-digit character, then the short
					// range and the 900 limit. "1200" parses but exceeds 900. "40000" overflows a
					// short, so TryParse fails and the same message appears. Allowing digits only
					// keeps out signs and spaces.
					if (this.txtPauseDest.Text == "")
					{
						error = this.foutNothing;
					}
					else
					{
						if (Regex.IsMatch(this.txtPauseDest.Text, "[^0-9]"))
						{
							error = this.foutNumbers;
						}
					}
					if (error == "")
					{
						if (!short.TryParse(this.txtPauseDest.Text, out pauseDistance) || pauseDistance > 900)
						{
							error = "Maximum is 900";
						}
					}
					// Only valid input arms the pause and locks the box; on error the button text
					// stays as it was.
					if (error != "")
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
			// This is checked apart from the branches above, so it acts only when the text already
			// read "UnPause FS". Process runs before and after the 0 is written, and the button
			// returns to "Pause FS when" only once PauseR reads 0.
			if (this.button11.Text == "UnPause FS")
			{
				pauseValue = 0;
				FSUIPCConnection.Process();
				MainForm.PauseW.Value = pauseValue;
				FSUIPCConnection.Process();
				pauseValue = MainForm.PauseR.Value;
				File.AppendAllText("temp\\Log.txt", time + " User UnPause FS. Current distance from Destination: " + Math.Round(distance).ToString() + " Nm." + Environment.NewLine);
				this.txtPauseDest.Enabled = true;
				this.txtPauseDest.ReadOnly = false;
				if (MainForm.PauseR.Value == 0)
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
				// Any failure to start the manual page is ignored.
				Process.Start("https://manual.example/manual2.html");
			}
			catch
			{
			}
		}

		private void btnLogbook_Click(object sender, EventArgs e)
		{
			// The logbook opens modally here; the menu entry below opens it modeless.
			Form6 logbook = new Form6();
			logbook.ShowDialog();
		}

		private void logbookToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Buttonlog("logbook");
			string time = DateTime.Now.ToString("HH:mm:ss");
			// Keeps to one logbook window: when Form6 reports itself open, formTop is set instead
			// of opening a second one.
			if (!Form6.formOpen)
			{
				Form6 logbook = new Form6();
				logbook.Show();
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
			// A new airport window is created only when none is open, with Visits.FormVisits
			// cleared first. formTop7 is set in both cases.
			if (!Form7.formOpen)
			{
				this.Buttonlog("airport");
				Visits.FormVisits = false;
				Form7 airport = new Form7();
				airport.Show();
			}
			Form7.formTop7 = true;
		}

		private void txtPayload_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in each of these boxes runs the matching button's handler and then moves focus
			// to a button, so the key acts like a click.
			if (e.KeyCode == Keys.Return)
			{
				this.button1_Click_2(sender, e);
				this.btnSetPayload.Focus();
			}
		}

		private void txtFuelAll_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.button16_Click(sender, e);
				this.SetFuel.Focus();
			}
		}

		private void txtSetHour_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.SetHour_Click(sender, e);
				this.SetHour.Focus();
			}
		}

		private void txtPauseDest_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.button11_Click(sender, e);
				this.button11.Focus();
			}
		}

		private void txtFuelc_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtSetFuel_Click(sender, e);
				this.SetFuel.Focus();
			}
		}

		private void txtTraffic_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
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
			// A recorded taxi-out with no taxi-in means the flight is under way, so the change
			// needs a Yes first; otherwise it goes straight through. Either path copies the one
			// value to left, centre and right and calls callSetFuel, ignoring any exception from
			// it.
			if (Form4.taxiout != "" & Form4.taxiinlocal == "")
			{
				this.DialogResult = MessageBox.Show(new Form
				{
					TopMost = true
				}, "Are you sure?\nFlight Analysis detect that you already start taxiing.\n\nYou must restart Flight Analysis when you change the fuel!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
				if (this.DialogResult == DialogResult.Yes)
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
				// timer1 is stopped while the modal planner is open and restarted after the try,
				// so it restarts even when the block throws.
				this.timer1.Stop();
				this.Buttonlog("flightplanner");
				string time = DateTime.Now.ToString("HH:mm:ss");
				
				Form10 planner = new Form10();
				planner.ShowDialog();
				// The aircraft and plan are reloaded, with autoplan off, when the plan was altered
				// or the label shows no plan or a deletion in progress.
				if (this.alterFlightplan || this.lblFlightplan.Text == "No Flight Plan Loaded " || this.lblFlightplan.Text == "Deleting.......")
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
		/// Retries the FSUIPC link on each tick. On success the timer stops and start-up runs.
		/// While bgwstarted is set, it also shows the loading window and starts the background
		/// airport search. On failure the bar advances and the timer restarts.
		/// </summary>
		private void timerFSUIPC_Tick(object sender, EventArgs e)
		{
			try
			{
				// Closing first means Open always starts from a closed connection.
				FSUIPCConnection.Close();
				FSUIPCConnection.Open();
				FSUIPCConnection.Process();
				this.connectionFSUIPC = true;
				this.permissiontostart = true;
				this.timerFSUIPC.Stop();
				MainForm.connectToFSUIPC = true;
				if (MainForm.bgwstarted)
				{
					this.lblProgres.ForeColor = Color.Blue;
					this.lblProgres.Text = "Loading V" + MainForm.FsQCversion;
					Form8 loading = new Form8();
					loading.Show();
					// Clearing bgwstarted makes later reconnects skip the loading window and
					// airport search and only rerun MakeLog and StartFsQC.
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
                string secondText = DateTime.Now.ToString("ss");
				int currentSecond = Convert.ToInt16(secondText);
				// Progress climbs by 10 per failed try and wraps from 110 back to 10, so the bar
				// keeps cycling while waiting.
				this.progres += 10;
				if (this.progres > 100)
				{
					this.progres = 10;
				}
				this.backgroundWorker1.ReportProgress(this.progres);
				// A lost connection is logged only when the log file exists, the link was up
				// before this failure and the current second is a multiple of 5. connectionFSUIPC
				// is cleared right after, so a run of failures logs at most once until the next
				// success.
				if (File.Exists("temp\\Log.txt") & this.connectionFSUIPC)
				{
					if (currentSecond % 5 == 0)
					{
						string exceptionText = Convert.ToString(ex);
						File.AppendAllText("temp\\Log.txt", time + " Connection lost, trying connecting again " + exceptionText + Environment.NewLine);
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
			// Keeps to one nearest-airports window: when one is open, formTop is set instead.
			if (!FormNear.formOpen)
			{
				FormNear nearestAirports = new FormNear();
				nearestAirports.Show();
			}
			else
			{
				FormNear.formTop = true;
			}
		}

		private void timerAllAirports_Tick(object sender, EventArgs e)
		{
			// The timer serves as a one-shot delay: the work runs on the first tick and the timer
			// then stops.
			this.FindAllAirports();
			this.timerAllAirports.Stop();
		}

		private void callCurAircraft_Tick(object sender, EventArgs e)
		{
		}

		private void timerCallCurrAir_Tick(object sender, EventArgs e)
		{
			// Same one-shot pattern, here for reloading the current aircraft.
			this.callCurrentAircraft();
			this.timerCallCurrAir.Stop();
		}
	}
}
