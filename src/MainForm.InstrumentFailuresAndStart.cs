/*
 * Drives the simulated engine and instrument failures and the form's start-up sequence. Each
 * engine or instrument button toggles between a fail caption and a repair caption. For engines the
 * caption is the state that timerEngineFail_Tick reads every second to schedule, fire or clear a
 * failure, while instrument buttons write their fail value at once. timerLoad_Tick runs once at
 * start: it clears old logs, checks the internet connection, starts the log and the airport
 * worker, and calls StartFsQC. bgwMakingAirports and bgwAircraftPicture do file work and leave
 * results in fields for their completion handlers, which log them and update the form.
 */
using FSUIPC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FsQC
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// Runs the engine-failure schedule from the button captions. First, every engine whose
		/// button reads EngineN (disarmed) has its bit in Eng cleared and its start and fail flags
		/// reset. Then, only while Ground.Value is 0, each armed engine (RepairN) gets a deadline
		/// on its first such tick, and once Absotime reaches it the engine's bit is set and the
		/// failure is recorded.
		/// </summary>
		private void timerEngineFail_Tick(object sender, EventArgs e)
		{
			int engineBits = 0;
			double absoluteTime = 0.0;
			// Set again on every tick, so after the first tick the schedule is checked once a
			// second whatever interval the timer started with.
			timerEngineFail.Interval = 1000;
			if (button21.Text == "Engine1")
			{
				x = 0;
				startE1 = false;
				failE1 = false;
				engineBits = Eng.Value;
				// Clearing a bit (engineBits &= ~(1 << x)) marks engine x as running again. Resetting
				// startE/failE means the next failure gets a fresh deadline. Example: Eng = 0b0101
				// with x = 0 gives 0b0100.
				engineBits = (engineBits &= ~(1 << x));
				// Only bits 0 to 3 are ever set or cleared here, so a value that fits a byte stays
				// within Convert.ToByte's 0 to 255 range.
				Eng.Value = Convert.ToByte(engineBits);
			}
			if (button22.Text == "Engine2")
			{
				x = 1;
				startE2 = false;
				failE2 = false;
				engineBits = Eng.Value;
				engineBits = (engineBits &= ~(1 << x));
				Eng.Value = Convert.ToByte(engineBits);
			}
			if (button23.Text == "Engine3")
			{
				x = 2;
				startE3 = false;
				failE3 = false;
				engineBits = Eng.Value;
				engineBits = (engineBits &= ~(1 << x));
				Eng.Value = Convert.ToByte(engineBits);
			}
			if (button24.Text == "Engine4")
			{
				x = 3;
				startE4 = false;
				failE4 = false;
				engineBits = Eng.Value;
				engineBits = (engineBits &= ~(1 << x));
				Eng.Value = Convert.ToByte(engineBits);
			}
			// Read once, so every engine in this tick compares against the same time.
			absoluteTime = Absotime.Value;
			// While Ground.Value is not 0 an armed engine keeps waiting, and its deadline is not
			// set until the first tick with Ground.Value 0.
			if (Ground.Value == 0)
			{
				if (button21.Text == "Repair1")
				{
					x = 0;
					// startE1 makes the deadline be set once per arming. With Absotime 5000.0 and
					// failsecE1 120, failtimeE1 becomes 5120.0, and the failure fires on the first
					// tick whose Absotime is 5120.0 or more.
					if (!startE1)
					{
						failtimeE1 = absoluteTime + (double)failsecE1;
						startE1 = true;
					}
					// failE1 stops the failure from firing again on later ticks, so the info text
					// and the bit are written once per arming.
					if (failtimeE1 <= absoluteTime && !failE1)
					{
						// Snapshot of the moment of failure. AltChart.Value times 3.2808399
						// converts metres to feet and is rounded (1000 gives 3281 Ft.), followed
						// by Form4.alternateIcao, its distance to one decimal and Form4.totalDur.
						enginefailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
						engineBits = Eng.Value;
						// Sets this engine's bit without touching the others: for engine 1 (bit
						// 0), 0b0100 becomes 0b0101.
						engineBits |= 1 << x;
						Eng.Value = Convert.ToByte(engineBits);
						failE1 = true;
						failOccur = true;
						enginefail = true;
						// wichEngine keeps the number of the last engine failed in this tick. If
						// engines 2 and 4 fire on the same tick, it ends as 4.0 because the
						// engines are checked in order.
						wichEngine = 1.0;
						engine = false;
					}
				}
				if (button22.Text == "Repair2")
				{
					x = 1;
					if (!startE2)
					{
						failtimeE2 = absoluteTime + (double)failsecE2;
						startE2 = true;
					}
					if (failtimeE2 <= absoluteTime && !failE2)
					{
						enginefailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
						engineBits = Eng.Value;
						engineBits |= 1 << x;
						Eng.Value = Convert.ToByte(engineBits);
						failE2 = true;
						failOccur = true;
						enginefail = true;
						wichEngine = 2.0;
						engine = false;
					}
				}
				if (button23.Text == "Repair3")
				{
					x = 2;
					if (!startE3)
					{
						failtimeE3 = absoluteTime + (double)failsecE3;
						startE3 = true;
					}
					if (failtimeE3 <= absoluteTime && !failE3)
					{
						enginefailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
						engineBits = Eng.Value;
						engineBits |= 1 << x;
						Eng.Value = Convert.ToByte(engineBits);
						failE3 = true;
						failOccur = true;
						enginefail = true;
						wichEngine = 3.0;
						engine = false;
					}
				}
				if (button24.Text == "Repair4")
				{
					x = 3;
					if (!startE4)
					{
						failtimeE4 = absoluteTime + (double)failsecE4;
						startE4 = true;
					}
					if (failtimeE4 <= absoluteTime && !failE4)
					{
						enginefailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
						engineBits = Eng.Value;
						engineBits |= 1 << x;
						Eng.Value = Convert.ToByte(engineBits);
						failE4 = true;
						failOccur = true;
						enginefail = true;
						wichEngine = 4.0;
						engine = false;
					}
				}
			}
			// Instrument handlers disable their button when a failure is set in the air. Here they
			// are enabled again once Ground.Value is 1, so an instrument failed in flight waits
			// for this before it can be repaired.
			if (Ground.Value == 1)
			{
				btnAlt.Enabled = true;
				btnAtt.Enabled = true;
				btnSpd.Enabled = true;
				btnHdg.Enabled = true;
				btnVsp.Enabled = true;
				btnPit.Enabled = true;
			}
		}
		/// <summary>
		/// Each engine keeps its own failsecEN. armEngine hands back the old value when the input
		/// is rejected or the engine is repaired, so the stored delay is not lost.
		/// </summary>
		private void button21_Click(object sender, EventArgs e)
		{
			failsecE1 = armEngine(button21, txtE1, 1, failsecE1);
		}
		private void button22_Click(object sender, EventArgs e)
		{
			failsecE2 = armEngine(button22, txtE2, 2, failsecE2);
		}
		private void button23_Click(object sender, EventArgs e)
		{
			failsecE3 = armEngine(button23, txtE3, 3, failsecE3);
		}
		private void button24_Click(object sender, EventArgs e)
		{
			failsecE4 = armEngine(button24, txtE4, 4, failsecE4);
		}
		/// <summary>
		/// "EngineN" arms the failure of engine N, to fire the seconds in its box after take-off,
		/// and the caption becomes "RepairN". "RepairN" disarms it; timerEngineFail_Tick then
		/// clears the engine's fail bit. Returns the delay in seconds.
		/// </summary>
		private int armEngine(Button button, TextBox box, int engineNumber, int failsec)
		{
			// One timestamp serves both the arm and the repair log lines.
			string str = DateTime.Now.ToString("HH:mm:ss");
			if (button.Text == "Engine" + engineNumber)
			{
				// NumberStyles.None accepts digits only: "90" passes, while "-5", " 90", "9.5" or
				// a value beyond int range fail. An empty box gets the foutNothing message and
				// anything else gets foutNumbers.
				if (!int.TryParse(box.Text, System.Globalization.NumberStyles.None, null, out int seconds))
				{
					MessageBox.Show("Engine " + engineNumber + ": \n\n" + (box.Text == "" ? foutNothing : foutNumbers), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return failsec;
				}
				// The path is relative to the working directory, so the temp folder must exist or
				// File.AppendAllText throws.
				File.AppendAllText("temp\\Log.txt", str + " User set Engine" + engineNumber + " fail after " + seconds + " sec." + Environment.NewLine);
				// The caption change is what arms the engine: timerEngineFail_Tick sets the
				// deadline on its next tick with Ground.Value 0.
				button.Text = "Repair" + engineNumber;
				return seconds;
			}
			File.AppendAllText("temp\\Log.txt", str + " User repair Engine" + engineNumber + Environment.NewLine);
			button.Text = "Engine" + engineNumber;
			// Repair clears only the shared failure flags. The engine's bit and its start and fail
			// flags are reset by timerEngineFail_Tick once it sees the EngineN caption again.
			enginefail = false;
			failOccur = false;
			return failsec;
		}
		/// <summary>
		/// Toggles the altimeter failure by caption. Failing writes 1 to Alt, sets the fail flags
		/// and stores the altitude and alternate snapshot; repairing writes 0 and clears the flags.
		/// The attitude, vertical-speed, heading, speed and pitot handlers follow the same pattern
		/// with their own values.
		/// </summary>
		private void btnAlt_Click(object sender, EventArgs e)
		{
			if (btnAlt.Text != "Repair Alt")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set Altimeter fail" + Environment.NewLine);
				failOccur = true;
				altimeterfail = true;
				btnAlt.Text = "Repair Alt";
				Alt.Value = 1;
				altimeter = false;
				altimeterfailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				// In the air the button is disabled, so the failure stays until
				// timerEngineFail_Tick re-enables the button on the ground.
				if (Ground.Value == 0)
				{
					btnAlt.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User repair Altimeter" + Environment.NewLine);
				altimeterfail = false;
				btnAlt.Text = "Altimeter";
				Alt.Value = 0;
				failOccur = false;
			}
		}
		/// <summary>
		/// Same toggle as btnAlt_Click, writing to Att.
		/// </summary>
		private void btnAtt_Click(object sender, EventArgs e)
		{
			if (btnAtt.Text != "Repair Att")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set Attituder fail" + Environment.NewLine);
				failOccur = true;
				attitudefail = true;
				btnAtt.Text = "Repair Att";
				Att.Value = 1;
				attitude = false;
				attitudefailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				if (Ground.Value == 0)
				{
					btnAtt.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User repair Attitude" + Environment.NewLine);
				attitudefail = false;
				btnAtt.Text = "Attitude";
				Att.Value = 0;
				failOccur = false;
			}
		}
		/// <summary>
		/// Same toggle, writing to Vsi.
		/// </summary>
		private void btnVsp_Click(object sender, EventArgs e)
		{
			if (btnVsp.Text != "Repair Vsp")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set V-speed fail" + Environment.NewLine);
				failOccur = true;
				verticalfail = true;
				btnVsp.Text = "Repair Vsp";
				Vsi.Value = 1;
				verticalspeed = false;
				verticalfailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				if (Ground.Value == 0)
				{
					btnVsp.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User repair V-speed" + Environment.NewLine);
				verticalfail = false;
				btnVsp.Text = "V-speed";
				Vsi.Value = 0;
				failOccur = false;
			}
		}
		/// <summary>
		/// Same toggle, writing to HDgF.
		/// </summary>
		private void btnHdg_Click(object sender, EventArgs e)
		{
			if (btnHdg.Text != "Repair Hdg")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set Heading fail" + Environment.NewLine);
				failOccur = true;
				headingfail = true;
				btnHdg.Text = "Repair Hdg";
				HDgF.Value = 1;
				heading = false;
				headingfailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				if (Ground.Value == 0)
				{
					btnHdg.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User repair Heading" + Environment.NewLine);
				headingfail = false;
				btnHdg.Text = "Heading";
				HDgF.Value = 0;
				failOccur = false;
			}
		}
		/// <summary>
		/// Same toggle, writing to Asi.
		/// </summary>
		private void btnSpd_Click(object sender, EventArgs e)
		{
			if (btnSpd.Text != "Repair Spd")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set Speed fail" + Environment.NewLine);
				failOccur = true;
				airspeedfail = true;
				btnSpd.Text = "Repair Spd";
				Asi.Value = 1;
				airspeed = false;
				airspeedfailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				if (Ground.Value == 0)
				{
					btnSpd.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User repair Speed fail" + Environment.NewLine);
				airspeedfail = false;
				btnSpd.Text = "Speed";
				Asi.Value = 0;
				failOccur = false;
			}
		}
		/// <summary>
		/// Same toggle, writing to Pit.
		/// </summary>
		private void btnPit_Click(object sender, EventArgs e)
		{
			if (btnPit.Text != "Repair Pitot")
			{
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " User set Pitot fail" + Environment.NewLine);
				failOccur = true;
				pitotfail = true;
				btnPit.Text = "Repair Pitot";
				Pit.Value = 1;
				pitot = false;
				pitotfailInfo = "at: " + Math.Round((double)AltChart.Value * 3.2808399).ToString() + " Ft.  " + Form4.alternateIcao + ": " + string.Format("{0:0.0}", (object)Math.Round(Form4.alternateDist, 1)) + " Nm. " + Form4.totalDur;
				if (Ground.Value == 0)
				{
					btnPit.Enabled = false;
				}
			}
			else
			{
				string str2 = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str2 + " User set Repair fail" + Environment.NewLine);
				pitotfail = false;
				btnPit.Text = "Pitot";
				Pit.Value = 0;
				failOccur = false;
			}
		}
		private void timerPathExe_Tick(object sender, EventArgs e)
		{
			// Each tick runs one FSUIPCConnection.Process exchange with the simulator.
			FSUIPCConnection.Process();
		}
		private void openFileDialog2_FileOk(object sender, CancelEventArgs e)
		{
		}
		private void cbAutoTraffic_CheckedChanged(object sender, EventArgs e)
		{
			if (cbAutoTraffic.Checked)
			{
				autotraffic = true;
			}
			else
			{
				autotraffic = false;
			}
		}
		private void label17_Click(object sender, EventArgs e)
		{
		}
		private void label15_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Runs as a BackgroundWorker, so it only sets fields and writes files. Its progress
		/// messages are held in startAirport, makeDep and makeDes, and the completion handler logs
		/// them. runwayCount is reset here and counts only the destination's runways.
		/// </summary>
		private void bgwMakingAirports_DoWork(object sender, DoWorkEventArgs e)
		{
			runwayCount = 0;
			string str = DateTime.Now.ToString("HH:mm:ss");
			startAirport = str + " Making airports Started ";
			// Path choice: pathfsexe if that file exists, otherwise runways.xml under
			// Pathexe.Value. A runways.xml in the working directory overrides both.
			string path = pathfsexe;
			bool inAirport = false;
			string line = "";
			if (!File.Exists(path))
			{
				path = Pathexe.Value + "runways.xml";
			}
			if (File.Exists("runways.xml"))
			{
				path = "runways.xml";
			}
			// Copies from the first line where a double quote is directly followed by icaoDep,
			// through the next line containing </ICAO>, inclusive. Because this is a substring
			// test, a line holding "ABCD would also start the copy for icaoDep ABC.
			if (File.Exists(path))
			{
				str = DateTime.Now.ToString("HH:mm:ss");
				makeDep = str + " Making airport   departure, " + icaoDep;
				using (StreamReader streamReader = new StreamReader(path))
				{
					while (!streamReader.EndOfStream)
					{
						line = streamReader.ReadLine();
						if (line.Contains("\"" + icaoDep) && !inAirport)
						{
							inAirport = true;
						}
						if (inAirport)
						{
							// Appended, not overwritten: the departure and destination blocks end
							// up one after the other in temp\airport.xml, after whatever the file
							// already held.
							File.AppendAllText("temp\\airport.xml", line + Environment.NewLine);
						}
						if (line.Contains("</ICAO>") && inAirport)
						{
							break;
						}
					}
				}
			}
			else
			{
				// With no source file, the departure text fields are blanked; the destination pass
				// below does the same for its fields.
				File.AppendAllText("temp\\Log.txt", " File not  exist  " + path + Environment.NewLine);
				DepCity = "";
				DepCountry = "";
				DepName = "";
			}
			// Reset so that the second pass starts outside any airport block.
			inAirport = false;
			line = "";
			if (File.Exists(path))
			{
				str = DateTime.Now.ToString("HH:mm:ss");
				makeDes = str + " Making airport destination, " + icaoDes;
				using (StreamReader streamReader2 = new StreamReader(path))
				{
					while (!streamReader2.EndOfStream)
					{
						line = streamReader2.ReadLine();
						if (line.Contains("\"" + icaoDes) && !inAirport)
						{
							inAirport = true;
						}
						if (inAirport)
						{
							File.AppendAllText("temp\\airport.xml", line + Environment.NewLine);
							// Each copied line containing Runway id adds one, so a block with four
							// runway entries leaves runwayCount at 4. The completion handler logs
							// a message when the count stays 0.
							if (line.Contains("Runway id"))
							{
								runwayCount++;
							}
						}
						if (line.Contains("</ICAO>") && inAirport)
						{
							break;
						}
					}
				}
			}
			else
			{
				File.AppendAllText("temp\\Log.txt", " File not  exist  " + path + Environment.NewLine);
				DesCity = "";
				DesCountry = "";
				DesName = "";
			}
		}
		/// <summary>
		/// Writes the messages the worker stored, then brackets FindWayPoint(flightpla.Value) with
		/// two Process calls and saves countWayPoint as memcountWaypoint.
		/// </summary>
		private void bgwMakingAirports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string str = DateTime.Now.ToString("HH:mm:ss");
			File.AppendAllText("temp\\Log.txt", startAirport + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", makeDep + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", makeDes + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", str + " Making airports Completed " + Environment.NewLine);
			FSUIPCConnection.Process();
			FindWayPoint(flightpla.Value);
			FSUIPCConnection.Process();
			memcountWaypoint = countWayPoint;
			// The seven-dot placeholder caption makes the handler run button7_Click itself.
			if (lblFlightplan.Text == ".......")
			{
				button7_Click(new object(), new EventArgs());
			}
			if (runwayCount == 0)
			{
				File.AppendAllText("temp\\Log.txt", str + " There are no runways at " + icaoDes + Environment.NewLine);
			}
		}
		/// <summary>
		/// One-shot start-up: the timer stops itself first, so the sequence runs once. It removes
		/// old files, loads settings, sets the thread culture, exits without an internet
		/// connection, starts a fresh log and the airport worker, and hands over to StartFsQC.
		/// </summary>
		private void timerLoad_Tick(object sender, EventArgs e)
		{
			timerLoad.Stop();
			string str = DateTime.Now.ToString("HH:mm:ss");
			toolTip1.ShowAlways = true;
			toolTip1.InitialDelay = 50;
			toolTip1.ReshowDelay = 50;
			string path = "temp";
			// Deletes every temp file matching Log.* and Close*.*. This runs before any try block,
			// so a missing temp folder makes Directory.GetFiles throw.
			string[] files = Directory.GetFiles(path, "Log.*");
			foreach (string path2 in files)
			{
				File.Delete(path2);
			}
			files = Directory.GetFiles(path, "Close*.*");
			foreach (string path3 in files)
			{
				File.Delete(path3);
			}
			phase.Value = 0;
			FindSet("settings.ini");
			label34.Text = "Detailed Clouds :";
			label39.Text = "Cloud Density :";
			label40.Text = "Thermal Visualization :";
			// en-GB fixes number formats for this thread: string.Format("{0:0.0}", 12.34) gives
			// 12.3 with a dot whatever the system locale. FindSet above still runs under the
			// system culture.
			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-GB");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
			lblProgres.ForeColor = Color.Blue;
			lblProgres.Text = "Loading..... please wait a few seconds";
			// A false result or any exception from CheckConnect ends the process with exit code 0
			// after the message is shown.
			try
			{
				if (!CheckConnect())
				{
					str = DateTime.Now.ToString("HH:mm:ss");
					File.AppendAllText("temp\\Log.txt", str + " Program closed: no internet connection " + Environment.NewLine);
					Form form = new Form();
					form.TopMost = true;
					MessageBox.Show(form, "FsQC requires an internet connection!\nCheck your CONNECTION and try again.\nAlso a Firewall can blocking it, give permission in firewall to FsQC", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Environment.Exit(0);
				}
			}
			catch
			{
				str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " Program closed: no internet or blocking by anti virus " + Environment.NewLine);
				Form form2 = new Form();
				form2.TopMost = true;
				MessageBox.Show(form2, "FsQC requires an internet connection!\nCheck your CONNECTION and try again.\nAlso a Firewall can blocking it, give permission in firewall to FsQC", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Environment.Exit(0);
			}
			try
			{
				// This first connection attempt only decides whether Form8 is shown. Any failure
				// here is ignored and loading continues.
				try
				{
					FSUIPCConnection.Open();
					new Form8().Show();
					FSUIPCConnection.Close();
				}
				catch
				{
				}
				lblProgres.ForeColor = Color.Blue;
				lblProgres.Text = "Loading V" + FsQCversion;
				string str2 = DateTime.Now.ToString("yyyy-MM-dd__HH:mm:ss");
				// WriteAllText truncates Log.txt, so the log begins with this header.
				File.WriteAllText("temp\\Log.txt", "********************* " + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", "Start Making Log at  : " + str2 + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", updateMessage + Environment.NewLine);
				str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " Loading options        " + Environment.NewLine);
				FindFailureSettings();
				try
				{
					FSUIPCConnection.Open();
					// MakeLog takes the flights folder (pathfsfl) from Pathfs, read by this Process.
					FSUIPCConnection.Process();
					FSUIPCConnection.Close();
					// The airport worker is started before MakeLog and StartFsQC, so it runs
					// alongside them.
					bgwFindAirports.RunWorkerAsync();
					permissiontostart = true;
					bgwstarted = true;
					MakeLog();
					StartFsQC();
				}
				catch
				{
					bgwstarted = true;
					StartFsQC();
				}
			}
			catch (Exception ex)
			{
				File.AppendAllText("temp\\Log.txt", str + " Airports Loading Error " + ((ex != null) ? ex.ToString() : null) + Environment.NewLine);
			}
			ActiveControl = button8;
			button8.Focus();
		}
		/// <summary>
		/// Walks aircraft.cfg files until one matches nameAircraft, then leaves the thumbnail path
		/// in aircraftpicture and fileAircraftPic for the completion handler. countAircrafts counts
		/// the files checked before the match.
		/// </summary>
		private void bgwAircraftPicture_DoWork(object sender, DoWorkEventArgs e)
		{
			string str = DateTime.Now.ToString("HH:mm:ss");
			bool aircraftFound = false;
			foundFile = "";
			aircraftpicture = "";
			fileAircraftPic = "";
			countAircrafts = 0;
			File.AppendAllText("temp\\Log.txt", str + " New Aircraft found " + nameAircraft + Environment.NewLine);
			string line = "";
			// The full recursive search always runs. For simversion values other than FS2020 and
			// FS9 its result is replaced by a search of SimObjects\Airplanes\, and for FS9 by a
			// search of Aircraft\.
			string[] files = Directory.GetFiles(Pathexe.Value, "aircraft.cfg", SearchOption.AllDirectories);
			if (simversion != "FS2020" && simversion != "FS9")
			{
				files = Directory.GetFiles(Pathexe.Value + "SimObjects\\Airplanes\\", "aircraft.cfg", SearchOption.AllDirectories);
			}
			if (simversion == "FS9")
			{
				files = Directory.GetFiles(Pathexe.Value + "Aircraft\\", "aircraft.cfg", SearchOption.AllDirectories);
			}
			foreach (string cfgFile in files)
			{
				// countdir is not reset in this method, so it keeps adding across runs.
				countdir++;
				str = DateTime.Now.ToString("HH:mm:ss");
				using (StreamReader streamReader = new StreamReader(cfgFile))
				{
					while (!streamReader.EndOfStream)
					{
						line = streamReader.ReadLine();
						// For FS2020 only the first line containing title is examined. If it holds
						// nameAircraft the folder is kept, and reading this file stops either way.
						if (simversion == "FS2020" && line.Contains("title"))
						{
							if (line.Contains(nameAircraft))
							{
								// Removing 12 characters strips aircraft.cfg and keeps the
								// trailing backslash: X\A\aircraft.cfg gives X\A\.
								foundFile = cfgFile.Remove(cfgFile.Length - 12);
							}
							break;
						}
						if ((simversion == "P3D" || simversion == "FSX" || simversion == "FS9") && (cfgFile.Contains("Aircraft") || cfgFile.Contains("SimObjects")))
						{
							if (line.Contains(nameAircraft) && !aircraftFound)
							{
								str = DateTime.Now.ToString("HH:mm:ss");
								File.AppendAllText("temp\\Log.txt", str + " found file " + cfgFile + Environment.NewLine);
								foundFile = cfgFile.Remove(cfgFile.Length - 12);
								aircraftFound = true;
							}
							// After a name match, the first texture line builds the path. Removing
							// 8 characters drops texture=, so texture=blue under X\A\ gives
							// X\A\texture.blue\thumbnail.jpg. If that file is missing, the match
							// is dropped and this file is abandoned.
							if (aircraftFound && (line.Contains("texture=") || line.Contains("Texture=")))
							{
								line = line.Remove(0, 8);
								foundFile = foundFile + "texture." + line + "\\thumbnail.jpg";
								if (File.Exists(foundFile))
								{
									File.AppendAllText("temp\\Log.txt", str + " Found file " + foundFile + Environment.NewLine);
								}
								else
								{
									aircraftFound = false;
									foundFile = "";
								}
								break;
							}
						}
					}
				}
				// A non-empty foundFile ends the search; otherwise the file counts as checked.
				if (foundFile != "")
				{
					break;
				}
				countAircrafts++;
			}
			// For FS2020 the found folder is searched again for thumbnail.jpg, and the last file
			// returned wins.
			if (simversion == "FS2020")
			{
				foreach (string thumbnail in Directory.GetFiles(foundFile, "thumbnail.jpg", SearchOption.AllDirectories))
				{
					aircraftpicture = thumbnail;
					fileAircraftPic = aircraftpicture;
				}
			}
			if (simversion == "P3D" || simversion == "FSX" || simversion == "FS9")
			{
				// For these versions foundFile already ends in thumbnail.jpg, or is empty when
				// nothing matched.
				fileAircraftPic = foundFile;
				aircraftpicture = foundFile;
			}
		}
		/// <summary>
		/// Shows the worker's picture and keeps a copy under
		/// AircraftPic\simversion\nameAircraft\thumbnail.jpg. An empty or unreadable
		/// aircraftpicture makes Image.FromFile throw, which leads to the fallback in the outer
		/// catch.
		/// </summary>
		private void bgwAircraftPicture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string str = DateTime.Now.ToString("HH:mm:ss");
			try
			{
				str = DateTime.Now.ToString("HH:mm:ss");
				pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
				pBoxAircraft.Image = Image.FromFile(aircraftpicture);
				File.AppendAllText("temp\\Log.txt", str + " Checked " + countAircrafts.ToString() + " Aircrafts before found in " + countdir.ToString() + " folders" + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", str + " Picture found in: " + aircraftpicture + Environment.NewLine);
				try
				{
					Directory.CreateDirectory("AircraftPic\\" + simversion + "\\" + nameAircraft);
					// File.Copy does not overwrite, so an existing cached copy makes it throw, and
					// only the log line below results.
					File.Copy(fileAircraftPic, "AircraftPic\\" + simversion + "\\" + nameAircraft + "\\thumbnail.jpg");
				}
				catch (Exception ex)
				{
					File.AppendAllText("temp\\Log.txt", str + " Couldn't copy Picture\n\n " + ((ex != null) ? ex.ToString() : null) + Environment.NewLine);
				}
			}
			catch (Exception ex2)
			{
				str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " Checked " + countAircrafts.ToString() + " Aircrafts" + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", str + " Picture not found in: " + aircraftpicture + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", str + " " + ((ex2 != null) ? ex2.ToString() : null) + Environment.NewLine);
				File.AppendAllText("temp\\Log.txt", str + " No Aircraft picture found, See FAQ nr. 23 on www.simtool-help.example" + Environment.NewLine);
				// Bundled fallback images are tried only for FS9; other versions just log the
				// miss.
				if (simversion == "FS9")
				{
					File.AppendAllText("temp\\Log.txt", str + " Try now in FS9 folder in FsQC " + Environment.NewLine);
					// Each matching test overwrites the previous choice, so the last match wins: a
					// name containing 208B matches both 208 and 208B and ends with 208B.jpg.
					if (aircraftName.Value.Contains("172"))
					{
						aircraftpicture = "FS9\\172.jpg";
					}
					if (aircraftName.Value.Contains("182"))
					{
						aircraftpicture = "FS9\\182.jpg";
					}
					if (aircraftName.Value.Contains("kin"))
					{
						aircraftpicture = "FS9\\Kin.jpg";
					}
					if (aircraftName.Value.Contains("Baron"))
					{
						aircraftpicture = "FS9\\Baron.jpg";
					}
					if (aircraftName.Value.Contains("Bell"))
					{
						aircraftpicture = "FS9\\Bell.jpg";
					}
					if (aircraftName.Value.Contains("737"))
					{
						aircraftpicture = "FS9\\737.jpg";
					}
					if (aircraftName.Value.Contains("747"))
					{
						aircraftpicture = "FS9\\747.jpg";
					}
					if (aircraftName.Value.Contains("777"))
					{
						aircraftpicture = "FS9\\777.jpg";
					}
					if (aircraftName.Value.Contains("Lear"))
					{
						aircraftpicture = "FS9\\Lear.jpg";
					}
					if (aircraftName.Value.Contains("208"))
					{
						aircraftpicture = "FS9\\208.jpg";
					}
					if (aircraftName.Value.Contains("208B"))
					{
						aircraftpicture = "FS9\\208B.jpg";
					}
					if (aircraftName.Value.Contains("Cur"))
					{
						aircraftpicture = "FS9\\Cur.jpg";
					}
					if (aircraftName.Value.Contains("Hav"))
					{
						aircraftpicture = "FS9\\Hav.jpg";
					}
					if (aircraftName.Value.Contains("Dou"))
					{
						aircraftpicture = "FS9\\Dou.jpg";
					}
					if (aircraftName.Value.Contains("Ext"))
					{
						aircraftpicture = "FS9\\Ext.jpg";
					}
					if (aircraftName.Value.Contains("For"))
					{
						aircraftpicture = "FS9\\For.jpg";
					}
					if (aircraftName.Value.Contains("Vega 5B"))
					{
						aircraftpicture = "FS9\\Vega 5B.jpg";
					}
					if (aircraftName.Value.Contains("Vega 5C"))
					{
						aircraftpicture = "FS9\\Vega 5C.jpg";
					}
					if (aircraftName.Value.Contains("Bra"))
					{
						aircraftpicture = "FS9\\Bra.jpg";
					}
					if (aircraftName.Value.Contains("Pip"))
					{
						aircraftpicture = "FS9\\Pip.jpg";
					}
					if (aircraftName.Value.Contains("Rob"))
					{
						aircraftpicture = "FS9\\Rob.jpg";
					}
					if (aircraftName.Value.Contains("Rya"))
					{
						aircraftpicture = "FS9\\Rya2.jpg";
					}
					if (aircraftName.Value.Contains("Sch"))
					{
						aircraftpicture = "FS9\\Sch.jpg";
					}
					if (aircraftName.Value.Contains("Vic"))
					{
						aircraftpicture = "FS9\\Vic.jpg";
					}
					if (aircraftName.Value.Contains("Wri"))
					{
						aircraftpicture = "FS9\\Wri.jpg";
					}
					// A missing bundled file, or no match at all, lands in the catch and is logged
					// there.
					try
					{
						str = DateTime.Now.ToString("HH:mm:ss");
						if (simversion == "FS2020")
						{
							pBoxAircraft.Size = new Size(140, 60);
							pBoxAircraft.Location = new Point(6, 31);
						}
						pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
						pBoxAircraft.Image = Image.FromFile(aircraftpicture);
						File.AppendAllText("temp\\Log.txt", str + " Picture found in: " + aircraftpicture + Environment.NewLine);
					}
					catch (Exception ex3)
					{
						File.AppendAllText("temp\\Log.txt", str + " Picture not found in: " + aircraftpicture + Environment.NewLine);
						File.AppendAllText("temp\\Log.txt", str + " " + ((ex3 != null) ? ex3.ToString() : null) + Environment.NewLine);
					}
				}
			}
		}
		/// <summary>
		/// Drops the connection reference, marks it disconnected and updates the status icon and
		/// label. When simconnect is already null nothing happens, so a second call does nothing.
		/// </summary>
		private void closeConnection()
		{
			if (!(simconnect == null))
			{
				simconnect = null;
				string str = DateTime.Now.ToString("HH:mm:ss");
				File.AppendAllText("temp\\Log.txt", str + " Simconnect Closed in MainForm " + Environment.NewLine);
				simconnected = false;
				pbSimC.Image = greenOff;
				lblSimC.Text = "Simconnect Not connected";
			}
		}
		/// <summary>
		/// Messages whose id is WM_USER_SIMCONNECT go to simconnect.ReceiveMessage instead of the
		/// default handler; every other message is passed on to base. Exceptions from either path
		/// are swallowed, so they never leave this method.
		/// </summary>
		protected override void DefWndProc(ref Message m)
		{
			try
			{
				if (m.Msg == WM_USER_SIMCONNECT)
				{
					if (simconnect != null)
					{
						simconnect.ReceiveMessage();
					}
				}
				else
				{
					base.DefWndProc(ref m);
				}
			}
			catch
			{
			}
		}
	}
}
