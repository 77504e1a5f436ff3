// The runway and taxi callouts, the waypoints, the screenshots, Google Earth and the flight chart:
// the LGAV-LGIR flight flown in this process with the callout options saved in analysis.ini (as the
// exit writes them), then the rules under these jobs on the parked sample.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;
using Timer = System.Windows.Forms.Timer;

namespace FlightAnalysis.Tests
{
    /// <summary>
    /// Shared by the flown-chart fixture and the tests that look at chart pictures.
    /// </summary>
    public static class ChartRun
    {
        /// The columns of a picture, from x0 on, that hold something drawn (not transparent, not white).
        public static int DrawnColumns(Image image, int x0, int x1)
        {
            // The image must be a Bitmap, or the cast throws.
            Bitmap b = (Bitmap)image;
            int n = 0;
            // Columns x0 to x1 - 1 are checked, and each is counted at most once: the inner loop
            // tests every third row and stops at the first pixel that is neither transparent nor
            // white. From 1 to a counter of 40, that is at most 39.
            for (int x = x0; x < x1; x++)
                for (int y = 0; y < b.Height; y += 3)
                {
                    Color c = b.GetPixel(x, y);
                    // ARGB values are compared because Color's == also compares whether a colour
                    // is named, so a white pixel read back would not equal Color.White.
                    if (c.A > 0 && c.ToArgb() != Color.White.ToArgb()) { n++; break; }
                }
            return n;
        }
    }

    /// Flies scenarios/flight-LGAV-LGIR.txt from the gate at LGAV to the gate at LGIR with every
    /// callout option on, looks at the live chart while cruising and answers "No" to the report.
    public sealed class ChartFlight : IDisposable
    {
        public readonly Form4 Analysis;
        public readonly FlightChart Chart;
        public readonly bool[] OptionsAtStart, RemainingCalled;
        public readonly string Log, Stem;
        public readonly bool LiveChartShown;
        public readonly int LiveFrames, LiveDrawn;
        public readonly string Placemark, PlacemarkAt;
        /// <summary>
        /// The analysis.ini content from before the flight, or null when there was none; Dispose
        /// puts it back.
        /// </summary>
        readonly string ini;

        public ChartFlight()
        {
            // Makes the relative paths here and in the tests (temp, GE, Flight Reports,
            // analysis.ini) resolve in Dir.
            Directory.SetCurrentDirectory(Dir);
            // Old reports, temp files and GE files are removed, so the Single() lookups and file
            // checks find only this flight's files.
            foreach (string f in Directory.GetFiles(Dir, "Flight Reports*").Concat(Directory.GetFiles(Dir, "temp\\*")).Concat(Directory.GetFiles(Dir, "GE\\*")))
                File.Delete(f);
            File.Delete("temp/screenshot1.jpg");
            File.Delete("temp/screenshot5.jpg");
            ini = File.Exists("analysis.ini") ? File.ReadAllText("analysis.ini") : null;
            // A blank first line, then the four values the callout boxes keep when checked, so all
            // four come up checked when the program reads the file.
            File.WriteAllLines("analysis.ini", new[] { "", "raas", "taxi", "gate", "taxia" });
            try
            {
                Start(Path.Combine(Dir, "scenarios", "flight-LGAV-LGIR.txt"));
                // Single() requires exactly one analysis window and one chart window.
                Analysis = Application.OpenForms.OfType<Form4>().Single();
                Chart = Application.OpenForms.OfType<FlightChart>().Single();
                OptionsAtStart = new[] { "cbRaas", "cbTaxi", "cbGate", "cbTaxiApp" }.Select(c => ((CheckBox)Field<Control>(Analysis, c)).Checked).ToArray();

                // The result is not asserted: if cruise is never logged, the chart is looked at
                // anyway and the later asserts fail.
                PumpUntil(() => ProgramRun.Log().Contains("Cruise at"), 200000);
                // The chart image object is kept to check that the picture box shows this same
                // object.
                Image chart = Field<Image>(Chart, "imagechart");
                int counter = 0;
                // counter is assigned inside the poll, so the last value read is used after it:
                // once counter passes 1 and var has caught up, the picture box must show that
                // image at the top, lblFrame must show its number and PBline must stand at that
                // column. With 40 frames, that means "40" and a Left of 40.
                LiveChartShown = PumpUntil(() => (counter = Field<int>(Chart, "counter")) > 1 && Field<int>(Chart, "var") == counter)
                    && Chart.PBFlightChart.Image == chart && Chart.PBFlightChart.Top == 0 && Text(Chart, "lblFrame") == counter.ToString()
                    && Field<Control>(Chart, "PBline").Left == counter;
                LiveFrames = counter;
                // The number of columns from 1 to counter - 1 of the live image that hold a drawn
                // pixel.
                LiveDrawn = ChartRun.DrawnColumns(chart, 1, counter);
                // The analysis window's button writes the placemark file read next; PlacemarkAt
                // records Form4's position right after, longitude then latitude, in the current
                // culture's number format.
                Invoke(Analysis, "btnGoogleEarth_Click", null, EventArgs.Empty);
                Placemark = File.ReadAllText("temp\\FsQC-Aircraft.kml");
                PlacemarkAt = Form4.lon + "," + Form4.lat;

                // the distance-remaining calls made on the landing roll (taxiing in clears them)
                PumpUntil(() => ProgramRun.Log().Contains("Landing Roll runway"), 300000);
                // Read at the landing roll, before taxiing in clears them.
                RemainingCalled = new[] { "raas2000", "raas1500", "raas1000" }.Select(f => Field<bool>(Analysis, f)).ToArray();
                bool ended = false;
                // The report question is answered No while waiting for the end of the flight.
                Answer(DialogResult.No, () => ended = PumpUntil(() => ProgramRun.Log().Contains("Auto FlightPlan"), 300000));
                Assert.True(ended, ProgramRun.Log());
                Log = ProgramRun.Log();
                Stem = Path.GetFileName(Directory.GetFiles(Dir, "Flight Reports\\*.pdf").Single()).Substring("Flight Reports\\".Length);
                Stem = Stem.Substring(0, Stem.Length - 4);
            }
            catch
            {
                // No Dispose runs for a fixture whose constructor throws, so the program is
                // stopped here before rethrowing.
                Stop();
                throw;
            }
        }

        public void Dispose()
        {
            Stop();
            // Reports are removed for the logbook tests, and analysis.ini is restored, or deleted
            // when there was none before.
            foreach (string f in Directory.GetFiles(Dir, "Flight Reports*"))
                File.Delete(f);
            if (ini == null)
                File.Delete("analysis.ini");
            else
                File.WriteAllText("analysis.ini", ini);
        }
    }

    public class FlightChartTests : IClassFixture<ChartFlight>
    {
        readonly ChartFlight run;
        public FlightChartTests(ChartFlight run) { this.run = run; }

        [Fact]
        public void RunwayAndTaxiCalloutsFollowTheOptionsRestoredFromAnalysisIni()
        {
            // All four boxes came up checked from the analysis.ini written before the start.
            Assert.Equal(new[] { true, true, true, true }, run.OptionsAtStart);
            // InOrder needs these lines in order: taxiways and runway at LGAV, the touchdown, then
            // the taxiways and runway clearing at LGIR.
            InOrder(run.Log, "LGAV Contains: 5 Taxiways", "Found Taxi Way Appr 2: D", "Sound taxiways: A", "Find RW: 03L", "Take off RW: 03L",
                "Touchdown on runway 27", "Taxi In:", "LGIR Contains: 5 Taxiways", "RW cleared Destination");
            Assert.Equal("4", Field<string>(run.Analysis, "gnameMem"));   // the gate called on the way in at LGIR
            Assert.Equal(new[] { true, true, true }, run.RemainingCalled);   // 2000, 1500 and 1000 m remaining, on the landing roll
            Assert.False(Field<System.ComponentModel.BackgroundWorker>(run.Analysis, "bgwSound").IsBusy);   // the calls have been played
        }

        [Fact]
        public void WaypointsAndMarkersAreFollowedAndShownInTheChartsWaypointBox()
        {
            // Each waypoint is changed, delivered and drawn in turn, followed by the distance and
            // the three markers from outer to inner.
            InOrder(run.Log, "Waypoint changed to: KEA", "Deliver distance (from Analysis) first time to : KEA", "Waypoint changed to: MIL",
                "Waypoint FlightPlan delivered: KEA", "Draw wayPoint from FlightPlan: KEA", "Waypoint changed to: LGIR",
                "Waypoint FlightPlan delivered: MIL", "Draw wayPoint from FlightPlan: MIL", "Draw distance first time",
                "Deliver Outer marker", "Draw Outer marker", "Deliver Middle marker", "Draw Middle marker", "Deliver Inner marker", "Draw Inner marker");
            // The box must start with "MIL", one or more spaces, then "--->> LGIR ".
            Assert.Matches(@"^MIL +--->> LGIR ", Text(run.Chart, "txtWaypoint"));
            Assert.Equal("4", Text(run.Chart, "txtWp"));
        }

        [Fact]
        public void ScreenshotsAtThe500And100FtGatesAreShown()
        {
            // Both screenshots must be on disk in temp.
            Assert.True(File.Exists("temp/screenshot5.jpg") && File.Exists("temp/screenshot1.jpg"));
            Size at500 = Size.Empty, at100 = Size.Empty;
            // The callback reads the two picture boxes of the window that btnScreenShot_Click
            // opens, taking Size.Empty where no image is set, and then closes it.
            When<FormScreenShot>(w =>
            {
                at500 = Field<PictureBox>(w, "pictureBox5").Image?.Size ?? Size.Empty;
                at100 = Field<PictureBox>(w, "pictureBox1").Image?.Size ?? Size.Empty;
                w.Close();
            }, () => Invoke(run.Analysis, "btnScreenShot_Click", null, EventArgs.Empty));
            // Each screenshot must have the size of the whole primary screen.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, at500);
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, at100);
        }

        [Fact]
        public void GoogleEarthPlacemarkIsWrittenWhereTheAircraftIs()
        {
            // Carriage returns are removed so the file matches with either line ending; the
            // coordinates hold longitude, then latitude.
            Assert.Contains("<coordinates>\n" + run.PlacemarkAt + "\n</coordinates>", run.Placemark.Replace("\r", ""));
            // The heading must be from 150 to 169.
            Assert.Matches("<heading>1[56]\\d</heading>", run.Placemark);
        }

        [Fact]
        public void LiveChartDrawsEveryFrameAndLeavesItsPicturesForTheReport()
        {
            Assert.True(run.LiveChartShown);
            // At most three of the frames shown live may lack a drawn column.
            Assert.InRange(run.LiveDrawn, run.LiveFrames - 3, run.LiveFrames);
            InOrder(run.Log, "Start recording flight chart", "Start drawing TakeOff box", "Draw Light Panel", "Start drawing landing box",
                "Flight chart has stopped the recording", "Generating Flight Chart for Logbook", "Draw Full flight chart in page", "Saving Flight Chart for logbook");
            // The using block disposes the image, so the file is not left locked.
            using (Image saved = Image.FromFile("temp\\imagechart.png"))
            {
                // The saved chart is 1400 by 825 whatever the number of frames.
                Assert.Equal(new Size(1400, 825), saved.Size);
                // It must have at least as many drawn columns as there were live frames.
                Assert.InRange(ChartRun.DrawnColumns(saved, 1, 1400), run.LiveFrames, 1400);
            }
            Assert.True(File.Exists("Flight Reports\\" + run.Stem + ".png"));
        }

        [Fact]
        public void ChartLogOpensTheChartOfTheFinishedFlight()
        {
            // The chart's button opens the chart log of the finished flight, and Single() requires
            // exactly one such window.
            Invoke(run.Chart, "button9_Click", null, EventArgs.Empty);
            FlightChartLog log = Application.OpenForms.OfType<FlightChartLog>().Single();
            try
            {
                Assert.EndsWith(run.Stem + ".png", log.Text);
                // The static open flag is set while the chart log is shown.
                Assert.True(FlightChartLog.open);
            }
            finally { log.Close(); }
        }

        // Load Data reads the frames the recorder kept beside the report (.flg) back into the chart.
        [Fact]
        public void LoadDataRedrawsTheFramesKeptWithTheReport()
        {
            // One line per recorded frame.
            int frames = File.ReadAllLines("Flight Reports\\" + run.Stem + ".flg").Length;
            Invoke(run.Chart, "button3_Click", null, EventArgs.Empty);
            Image chart = Field<Image>(run.Chart, "imagechart");
            // The frame counter, the chart's width and the picture box all follow the loaded file:
            // 900 lines give 900 frames, a chart 900 pixels wide, and the same image object in the
            // box.
            Assert.Equal(frames, Form4.counterFlightChart);
            Assert.Equal(frames, chart.Width);
            Assert.Same(chart, run.Chart.PBFlightChart.Image);
            // Columns 11 to frames - 1 are counted, so at most frames - 11; with 900 frames, at
            // least 886 must be drawn.
            Assert.InRange(ChartRun.DrawnColumns(chart, 11, frames), frames - 14, frames);
        }
    }

    /// The parked sample, started once for the rules of this class.
    public sealed class ParkedChart : IDisposable
    {
        public readonly Form4 Analysis;
        public readonly FlightChart Chart;
        public ParkedChart()
        {
            // The scenario's two lines set what the placemark test reads: 94 appears as the
            // altitude in the coordinates, and the heading as 215.
            Start(Scenario("chart-rules", "0 0x6038 double 3.75245789", "0 0x6020 double 94"));   // heading 215, 308 ft
            Analysis = Application.OpenForms.OfType<Form4>().Single();
            Chart = Application.OpenForms.OfType<FlightChart>().Single();
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class FlightChartRuleTests : IClassFixture<ParkedChart>
    {
        readonly ParkedChart run;
        public FlightChartRuleTests(ParkedChart run) { this.run = run; }

        // The analysis writes a placemark looking at the aircraft (while flying); the chart's follow
        // writes the document with the flight plan and the two views, then each view every 200 ms
        // until stopped. No program opens .kml here: the shell's refusal is logged.
        [Fact]
        public void GoogleEarthFilesAreWrittenAndTheFollowStops()
        {
            // Cleared, so the files checked below are written by this follow.
            foreach (string f in Directory.GetFiles(Dir, "GE\\*"))
                File.Delete(f);
            Invoke(run.Chart, "btnGoogleEarth_Click", null, EventArgs.Empty);
            // AircraftN.kml is waited for, then a further 300 ms, more than one 200 ms period,
            // before the caption and files are read.
            Assert.True(PumpUntil(() => File.Exists("GE\\AircraftN.kml")));
            Pump(300);
            Assert.Equal("Stop Follow Plane", Text(run.Chart, "btnGoogleEarth"));
            string doc = File.ReadAllText("GE\\FsQC-Aircraft.kml");
            // The document links the flight plan file in the GE folder and holds both views.
            Assert.Contains("\\GE\\FlightPlan.kml</href>", doc);
            Assert.Contains("<name>Heading Up</name>", doc);
            Assert.Contains("<name>North Up</name>", doc);
            string headingUp = File.ReadAllText("GE\\AircraftH.kml"), northUp = File.ReadAllText("GE\\AircraftN.kml");
            // Longitude, latitude, then the 94 from the scenario.
            Assert.Contains("<coordinates>23.94,37.921,94</coordinates>", headingUp);
            Assert.Contains("<heading>215</heading>\n<tilt>65</tilt>", headingUp.Replace("\r", ""));
            // The north-up file is the heading-up file with the heading set to 0 and nothing else
            // changed.
            Assert.Equal(headingUp.Replace("<heading>215</heading>\n<tilt>", "<heading>0</heading>\n<tilt>"), northUp);
            // The refusal to open the file is logged, and the follow still runs.
            Assert.Contains("Google Earth not opened", ProgramRun.Log());

            // The second click stops the follow; AircraftH.kml is deleted and must not be written
            // again within 600 ms, three periods.
            Invoke(run.Chart, "btnGoogleEarth_Click", null, EventArgs.Empty);
            File.Delete("GE\\AircraftH.kml");
            Pump(600);
            Assert.False(File.Exists("GE\\AircraftH.kml"));
            Assert.Equal("Follow Plane in Google Earth", Text(run.Chart, "btnGoogleEarth"));
            Assert.False(FlightChart.GEactive);
        }

        // 4 frames a second, 3 with the 1.5 hours option; above 10,000 ft 4 frames in 3 seconds,
        // 1 a second with the 4 hours option; 1 a second on the ground below 25 kt.
        [Theory]
        [InlineData(null, 0, 5000, 250)]
        [InlineData("chkBox15", 0, 5000, 333)]
        [InlineData("chkBox8", 0, 5000, 250)]
        [InlineData(null, 0, 20000, 750)]
        [InlineData("chkBox8", 0, 20000, 1000)]
        [InlineData("chkBox15", 0, 20000, 750)]
        [InlineData("chkBox15", 1, 308, 1000)]
        public void RecordingRateFollowsTheChartsOptions(string option, short ground, int feet, int interval)
        {
            // No box is ticked for the rows without an option.
            CheckBox box = option == null ? null : (CheckBox)Field<Control>(run.Chart, option);
            try
            {
                if (box != null)
                    box.Checked = true;
                MainForm.Ground.Value = ground;
                // Feet become metres by dividing by 3.2808399 feet per metre and truncating: 20000
                // ft is 6096 m, and 308 ft is 93 m.
                MainForm.AltChart.Value = (int)(feet / 3.2808399);
                FSUIPC.FSUIPCConnection.Process();
                // The tick, called directly, sets the interval checked next; for example, 20000 ft
                // with chkBox8 gives 1000 ms.
                Invoke(run.Analysis, "timerFlightChart_Tick", null, EventArgs.Empty);
                Assert.Equal(interval, Field<Timer>(run.Analysis, "timerFlightChart").Interval);
            }
            finally
            {
                // The option is unticked again so it does not carry into the next row.
                if (box != null)
                    box.Checked = false;
            }
        }

        // A clearance or a marker beacon is delivered to the chart once while it lasts, and again
        // after it went off.
        [Theory]
        [InlineData("atcClearLand", "ALC", "counterAtc", " Deliver Landing Clearence")]
        [InlineData("atcClearTake", "ATC", "counterAtc", " Deliver TakeOff Clearence")]
        [InlineData("OmarkerActive", "Outer", "counterMarker", " Deliver Outer marker")]
        public void ClearancesAndMarkersAreDeliveredOncePerSignal(string signal, string mark, string counter, string logged)
        {
            // The outer marker goes through MainForm.OmarkerActive and Process; a clearance is set
            // as a double on the analysis field.
            Action<int> set = v =>
            {
                if (signal == "OmarkerActive")
                {
                    MainForm.OmarkerActive.Value = (short)v;
                    FSUIPC.FSUIPCConnection.Process();
                }
                else
                    SetField(run.Analysis, signal, (double)v);
            };
            // Counts occurrences of the logged text: splitting gives one piece more than there are
            // matches.
            Func<int> delivered = () => ProgramRun.Log().Split(new[] { logged }, StringSplitOptions.None).Length - 1;
            int before = delivered();
            // The frame counter is set to 77 so the delivery can be traced to that frame through
            // the counter field.
            Form4.counterFlightChart = 77;
            set(1);
            Invoke(run.Analysis, "timerWayPoint_Tick", null, EventArgs.Empty);
            // Two ticks with the signal on give one delivery.
            Invoke(run.Analysis, "timerWayPoint_Tick", null, EventArgs.Empty);
            Assert.Equal(before + 1, delivered());
            Assert.Equal(mark, Form4.nameMarker);
            // The delivery stored the frame counter, 77.
            Assert.Equal(77, Field<int>(run.Analysis, counter));
            set(0);
            // With the signal off, a tick at frame 120 passes; once the signal is on again, the
            // next tick delivers a second time.
            Form4.counterFlightChart = 120;
            Invoke(run.Analysis, "timerWayPoint_Tick", null, EventArgs.Empty);
            set(1);
            Invoke(run.Analysis, "timerWayPoint_Tick", null, EventArgs.Empty);
            Assert.Equal(before + 2, delivered());
            set(0);
            // The frame counter is put back to 0 for the tests after.
            Form4.counterFlightChart = 0;
        }

        // Taxi calls on the taxiways of the airport (t5.csv): 25 and 30 kt, too fast above 35 and
        // 50 kt; each call is made once until the speed falls below its limit.
        [Theory]
        [InlineData(20, false, false, false, false)]
        [InlineData(27, true, false, false, false)]
        [InlineData(33, true, true, false, false)]
        [InlineData(40, true, true, true, false)]
        [InlineData(55, true, true, true, true)]
        public void TaxiSpeedCallsByLimit(double knots, bool at25, bool at30, bool tooFast, bool tooFast50)
        {
            CheckBox taxi = (CheckBox)Field<Control>(run.Analysis, "cbTaxi");
            // Taxi callouts are switched on before Raas is called.
            taxi.Checked = true;
            try
            {
                // The taxiways of LGAV are loaded by calling findRunwayWidth and the worker's
                // DoWork directly, with no background thread.
                Invoke(run.Analysis, "findRunwayWidth", "LGAV");
                Invoke(run.Analysis, "bgwTaxi_DoWork", null, null);
                // iasg is the speed that Raas compares against the limits.
                SetField(run.Analysis, "iasg", knots);
                Invoke(run.Analysis, "Raas");
                // The four flags, in the order 25, 30, 35 and 50 kt: 33 kt sets only speed25 and
                // speed30, and 40 kt adds toofast.
                Assert.Equal(new[] { at25, at30, tooFast, tooFast50 }, new[] { "speed25", "speed30", "toofast", "toofast50" }.Select(f => Field<bool>(run.Analysis, f)));
            }
            finally
            {
                taxi.Checked = false;
                // Waits for the sound worker to finish, so a call still playing does not overlap
                // the next row.
                PumpUntil(() => !Field<System.ComponentModel.BackgroundWorker>(run.Analysis, "bgwSound").IsBusy);
            }
        }

        // Each option box sets the value the exit keeps in analysis.ini ("" when off).
        [Theory]
        [InlineData("cbRaas", "raaas", "raas")]
        [InlineData("cbTaxi", "taxi", "taxi")]
        [InlineData("cbGate", "gateRaas", "gate")]
        [InlineData("cbTaxiApp", "taxiApp", "taxia")]
        public void CalloutOptionsGiveTheValuesKeptInAnalysisIni(string box, string value, string kept)
        {
            // While the box is ticked, its value field ("raaas" for cbRaas) holds the text that is
            // kept.
            CheckBox option = (CheckBox)Field<Control>(run.Analysis, box);
            option.Checked = true;
            Assert.Equal(kept, Field<string>(run.Analysis, value));
            option.Checked = false;
            // Unticking empties it.
            Assert.Equal("", Field<string>(run.Analysis, value));
        }

        // The Auto Start GE box is kept in flightchart.ini: the chart window loaded next has it
        // ticked and follows the aircraft at once.
        [Fact]
        public void AutoStartGeIsKeptAndFollowsAtTheNextLoad()
        {
            // Cleared, so the file checked below can only come from the new window.
            foreach (string f in Directory.GetFiles(Dir, "GE\\*"))
                File.Delete(f);
            CheckBox auto = (CheckBox)Field<Control>(run.Chart, "ckbAutoStart");
            // The new window is created before the box is ticked but shown only after, so its load
            // finds the ticked state kept.
            FlightChart next = new FlightChart();
            try
            {
                auto.Checked = true;
                next.Show();
                Assert.True(((CheckBox)Field<Control>(next, "ckbAutoStart")).Checked);
                // The new window follows at once: its heading-up file appears and its caption
                // changes.
                Assert.True(PumpUntil(() => File.Exists("GE\\AircraftH.kml")));
                Assert.Equal("Stop Follow Plane", Text(next, "btnGoogleEarth"));
            }
            finally
            {
                // The new window is disposed, the box unticked and flightchart.ini deleted, so
                // later chart windows load without auto start.
                next.Dispose();
                auto.Checked = false;
                File.Delete("flightchart.ini");
            }
        }

        [Fact]
        public void ChartLogNeedsAFinishedFlight()
        {
            // With no flight chart file name set, the button must refuse.
            Form4.filenameFC = "";
            string seen = Answer(DialogResult.OK, () => Invoke(run.Chart, "button9_Click", null, EventArgs.Empty));
            Assert.NotEmpty(seen);   // "Only avalable when flight is finished"
            // No chart log window may be open after the refusal.
            Assert.Empty(Application.OpenForms.OfType<FlightChartLog>());
        }
    }
}
