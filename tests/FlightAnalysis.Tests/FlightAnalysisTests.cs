// The flight analysis (Form4) from the program's start: the LGAV-LGIR flight with an ILS approach
// flown in this process, while the approach without ILS and the flight out of the trial zone run
// as the built program in child processes beside it (the zone ends its process); then the rules
// the jobs rest on (scoring, runway matching) on an aircraft standing where each case puts it.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// Flies scenarios/flight-LGAV-LGIR.txt in this process from the gate at LGAV to the gate at
    /// LGIR, answering "No" to the question to open the PDF, and keeps the windows for the tests;
    /// the other two flights run meanwhile in their child processes.
    public sealed class Flights : IDisposable
    {
        public readonly ChildRun NoIls, Beyond;
        public readonly Form Analysis;
        public readonly string Question, Log, Stem;

        public Flights()
        {
            // Both child runs are created before this process starts its own flight, so all three
            // flights run at the same time; the tests later wait on the children's logs rather
            // than starting them.
            NoIls = new ChildRun("scenarios/flight-LGIR-noils.txt");
            Beyond = new ChildRun("scenarios/flight-beyond-zone.txt");
            // Old reports are removed first so that the single PDF search below finds exactly this
            // flight's report; Single throws if it finds none or more than one.
            DeleteReports();
            // If anything fails after the child runs have started, Dispose stops this program and
            // both children before the exception is rethrown, so xUnit reports the fixture as
            // failed.
            try
            {
                Start(Path.Combine(Dir, "scenarios", "flight-LGAV-LGIR.txt"));
                // First throws if the program has not opened a Form4 by the time Start returns.
                Analysis = Application.OpenForms.OfType<Form4>().First();
                bool ended = false;
                // The wait ends when the log shows "Auto FlightPlan" or when the 600000 limit
                // passes; ended records which of the two happened, and Question keeps what Answer
                // returns for the report-prompt test.
                Question = Answer(DialogResult.No, () => ended = PumpUntil(() => ProgramRun.Log().Contains("Auto FlightPlan"), 600000));
                // The whole log is the failure message, so a timeout shows how far the flight got.
                Assert.True(ended, ProgramRun.Log());
                // Pumping continues a little after the marker before the log is copied once for
                // every test.
                Pump(1000);
                Log = ProgramRun.Log();
                // The name the search returns still begins with the folder prefix; the next line
                // strips it.
                Stem = Directory.GetFiles(Dir, "Flight Reports\\*.pdf").Select(f => Path.GetFileName(f)).Single();
                // Drops the 15-character prefix and the 4-character extension, so "Flight
                // Reports\X.pdf" leaves "X"; the CSV, GPX, ATC and picture tests build their paths
                // from this stem.
                Stem = Stem.Substring("Flight Reports\\".Length, Stem.Length - "Flight Reports\\".Length - 4);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // This process's program is stopped before the child runs are disposed.
            Stop();
            NoIls.Dispose();
            Beyond.Dispose();
            DeleteReports(); // the logbook tests count the reports
        }

        static void DeleteReports()
        {
            // Matches both the report files directly in Dir whose names begin with "Flight
            // Reports" and the files in temp; directories are left in place.
            foreach (string f in Directory.GetFiles(Dir, "Flight Reports*").Concat(Directory.GetFiles(Dir, "temp\\*")))
                File.Delete(f);
        }
    }

    /// <summary>
    /// xUnit builds one Flights for the whole class, so the flight is flown once and every fact
    /// below reads the same finished windows and files; a fact that changed them would affect the
    /// others.
    /// </summary>
    public class FlightAnalysisTests : IClassFixture<Flights>
    {
        readonly Flights run;
        public FlightAnalysisTests(Flights run) { this.run = run; }

        [Fact]
        public void PhasesFuelTimesLightsAndRunwaysAreFollowed()
        {
            // The markers are given in the order the flight should log them, from taxi-out at LGAV
            // to the gate at LGIR.
            InOrder(run.Log, "Taxi Out: 10 : 30", "Find RW: 03L",
                "Take off RW: 03L", "Airborn", "Above 500 Ft.", "Cruise at:", "Descent", "GS detected",
                "Found RW Ils: 27", "Landing number 1 initiated", "Touchdown on runway 27", "Taxi In:", "At the Gate:");
            Assert.EndsWith("12", Text(run.Analysis, "lblGateDep"));
            Assert.Equal("03L", Text(run.Analysis, "lblCrsdepart"));
            Assert.Equal("27", Field<string>(run.Analysis, "runwayname"));
            foreach (string fuel in new[] { "lblFueltaxout", "lblFuelclimb", "lblFuelcruise", "lblFueldescent", "lblFueltaxin", "lblFueltotal" })
                Assert.Matches(@"^[1-9][\d,]* Lbs$", Text(run.Analysis, fuel));
            Assert.Matches(@"^\d\d : \d\d$", Text(run.Analysis, "lblETA"));
            Assert.Matches(@"^\d\d : \d\d$", Text(run.Analysis, "lblETE"));
            string[] light = Field<string[]>(run.Analysis, "light");
            Assert.Contains("Taxi", light[1]);
            Assert.Contains("Strobe", light[2]);
            // Index 1 is checked against 10 to 20 and index 2 against 150 to 210.
            Assert.InRange(Field<double[]>(run.Analysis, "maxGspeed")[1], 10, 20);
            Assert.InRange(Field<double[]>(run.Analysis, "maxGspeed")[2], 150, 210);
            Assert.Equal("GATE 4", Text(run.Analysis, "lblGateDes"));
            Assert.DoesNotContain("Analyzer stopped", run.Log);
        }

        [Fact]
        public void IlsLandingChartTouchdownRollOutAndBounceAreDrawn()
        {
            InOrder(run.Log, "Ils chart start at Airport: LGIR Runway: 27", "500 Ft.", "100 Ft.",
                "Touchdown on runway 27: -150 Ft/m  1.2", "Bouncing: Yes", "Landing Roll runway:");
            Assert.StartsWith("Yes - ", Text(run.Analysis, "lblBounceDist"));
            Assert.Matches(@"^[\d,]+ M\. ", Text(run.Analysis, "lblLandingroll"));
            Assert.StartsWith("-150 Ft/m", Text(run.Analysis, "lblVerticalTouch"));
            Assert.StartsWith(" at: ", Text(run.Analysis, "lblSpoilersArmed"));
            // At least 500 of the sampled pixels must differ from the blank image, which shows
            // that the chart was drawn over it.
            Assert.InRange(Drawn(run.Analysis, "PBchart", "imgChartPB"), 500, int.MaxValue);
            Assert.InRange(Drawn(run.Analysis, "pbHorizontalPath", "horizontalpathReset"), 500, int.MaxValue);
        }

        [Fact]
        public void RecorderGpxCsvAndAtcLogAreWritten()
        {
            // The flight chart recording must hold more than 300 lines, both in temp and in the
            // saved report copy.
            Assert.True(File.ReadAllLines("temp\\flightchart.csv").Length > 300);
            Assert.True(File.ReadAllLines("Flight Reports\\" + run.Stem + ".csv").Length > 300);
            string gpx = File.ReadAllText("Flight Reports\\Gpx\\" + run.Stem + ".gpx");
            // Splitting on "<trkpt" gives one part more than there are track points, so more than
            // 100 parts means at least 100 points.
            Assert.True(gpx.Split(new[] { "<trkpt" }, StringSplitOptions.None).Length > 100);
            InOrder(gpx, "<name>Departure</name>", "<name>Cruise</name>", "<name>Descent</name>");
            Assert.Contains("cleared to Heraklion as filed", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_dep.txt"));
            Assert.Contains("MESSAGE 3:", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_enr.txt"));
            Assert.Contains("cleared to land", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_app.txt"));
        }

        [Fact]
        public void PdfDebriefIsWrittenScoredAndOffered()
        {
            Assert.Contains("Do you wan to see the report?", run.Question);
            InOrder(run.Log, "Saving PDF Report", "Dialogbox Analysis Finished", "User dont want to see the report", "Saving CSV file");
            string pdf = "Flight Reports\\" + run.Stem + ".pdf";
            // Import mode is enough to read the page count; the report must have exactly 5 pages.
            Assert.Equal(5, PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.True(File.Exists("Flight Reports\\Pictures\\" + run.Stem + "_LP.png"));
            Assert.InRange(Field<int>(run.Analysis, "score"), 90, 100);
            Assert.DoesNotContain("Analysis error", run.Log);
            Assert.DoesNotContain("report error", run.Log);
            Assert.DoesNotContain("chart error", run.Log);
        }

        [Fact]
        public void EndOfFlightValuesAreMeasuredOnThisFlight()
        {
            // the G-force extremes are placed from the lift-off point on 03L at LGAV, not from 0°N 0°E
            Assert.InRange(Field<double>(run.Analysis, "latEnd"), 37.9, 38.0);
            Assert.InRange(Field<double>(run.Analysis, "lonEnd"), 23.9, 24.0);
            Assert.InRange(Field<double>(run.Analysis, "distairbornmax"), 0.01, 200);
            Assert.InRange(Field<double>(run.Analysis, "flownDist"), 150, 250);
            // The label must be flownDist formatted with N0 plus " Nm.", so 187.6 is shown as "188
            // Nm.".
            Assert.Equal(string.Format("{0:N0}", Field<double>(run.Analysis, "flownDist")) + " Nm.", Text(run.Analysis, "lblTotalDist"));
            Assert.Equal(new[] { "12.0° ", "0.0° " }, Texts(run.Analysis, "lblPitchmax", "lblPitchmin"));
            Assert.True(File.Exists("Flight Reports\\Pictures\\" + run.Stem + "_SC1.jpg"));
            Assert.True(File.Exists("Flight Reports\\Pictures\\" + run.Stem + "_SC5.jpg"));
        }

        [Fact]
        public void ApproachWithoutIlsDrawsTheChartWithoutRunwayThenTheVisualOne()
        {
            // The child gets up to 600000 to reach the landing roll; on failure the message holds
            // both its log and its console output.
            Assert.True(run.NoIls.WaitFor("Landing Roll runway", 600000), run.NoIls.Log + run.NoIls.Output);
            InOrder(run.NoIls.Log, "Runway NOT found", "Searching RW stopped in NoIls Chart", "Missed Approach point Landing Chart",
                "Generating chart Missed Approach 1", "Reprocessing finished", "End No Ils chart", "Found RW NoIls: (2)  27",
                "No GS, Runway: 27", "(2) Landing number 2 initiated", "Touchdown on runway 27");
            Assert.True(File.Exists(run.NoIls.Folder + "temp\\landingattempt1.png"));
            Assert.DoesNotContain("Analysis error", run.NoIls.Log);
        }

        [Fact]
        public void FlyingBeyondTheTrialZoneStopsTheAnalysis()
        {
            // Both stop messages are expected; the wait is for the second one, and the first must
            // already be in the log by then.
            Assert.True(run.Beyond.WaitFor("Analyzer stopped, not registered 2", 150000), run.Beyond.Log + run.Beyond.Output);
            Assert.Contains("Analyzer stopped, not registered 1", run.Beyond.Log);
        }

        /// The pixels (every second one) in which a chart on show differs from its blank start.
        static int Drawn(Form f4, string box, string blank)
        {
            // Both images are copied into Bitmaps so their pixels can be read.
            Bitmap a = new Bitmap(((PictureBox)Field<Control>(f4, box)).Image), b = new Bitmap(Field<Image>(f4, blank));
            int n = 0;
            // Stepping by 2 on both axes samples one pixel in four, and only over the area the two
            // images share.
            for (int x = 0; x < Math.Min(a.Width, b.Width); x += 2)
                for (int y = 0; y < Math.Min(a.Height, b.Height); y += 2)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        n++;
            // A count of 0 means the chart still looks like its blank start.
            return n;
        }
    }

    /// The rules under the jobs, on an aircraft standing where the case puts it (parked sample
    /// plus the case's lines), through the analysis window the program opened.
    public class FlightAnalysisRuleTests
    {
        /// <summary>
        /// Each case starts a fresh program from the parked sample plus its own lines, and the
        /// finally stops it even when an assertion fails, so the next case does not find the last
        /// one's windows.
        /// </summary>
        static void WithAnalysis(string[] lines, Action<Form> test)
        {
            try
            {
                Start(Scenario("rules", lines));
                test(Application.OpenForms.OfType<Form4>().First());
            }
            finally { Stop(); }
        }

        [Fact]
        public void FuelUnitChosenIsKeptForAnalysisIni()
        {
            WithAnalysis(new string[0], f4 =>
            {
                // Each pair is a radio button and the value the fuel field must hold after that
                // button is clicked.
                foreach (var unit in new[] { new[] { "rbKilo", "kilo" }, new[] { "rbGal", "gal" }, new[] { "rbLbs", "lbs" } })
                {
                    ((RadioButton)Field<Control>(f4, unit[0])).PerformClick();
                    Assert.Equal(unit[1], Field<string>(f4, "fuel"));
                }
            });
        }

        [Fact]
        public void LandingLightsSwitchedOnBelow9000FtAreNotedWithTheirHeight()
        {
            // Both lines apply at time 0, so the aircraft is at the given height from the first
            // update.
            WithAnalysis(new[] { "0 0x3324 int 5000", "0 0x0D0C int 3" }, f4 =>
            {
                // The analysis must first have read 5000 into ialt; otherwise the height noted
                // below would come from the parked sample.
                Assert.True(PumpUntil(() => Field<double>(f4, "ialt") == 5000));
                // getParameters(6) runs once with the lights as the scenario set them and twice
                // after the change to 7, so the switch-on is seen while the height reads 5000.
                Invoke(f4, "getParameters", 6);
                MainForm.lights.Value = 7;
                FSUIPC.FSUIPCConnection.Process();
                Invoke(f4, "getParameters", 6);
                Invoke(f4, "getParameters", 6);
                Assert.True(Field<bool[]>(f4, "lightUnder")[6]);
                Assert.Equal(5000, Field<double[]>(f4, "altLandingLightUnder")[6]);
            });
        }

        [Fact]
        public void AircraftWithoutFlapDetentsIsFollowedOnTheGround()
        {
            // The scenario writes 0 as a short at 0x3BFA.
            WithAnalysis(new[] { "0 0x3BFA short 0" }, f4 =>
            {
                // The wait ends on either outcome, so an analysis error fails the next assertion
                // at once instead of running until the timeout.
                Assert.True(PumpUntil(() => Text(f4, "lblAltcur").Contains("AGL") || Log().Contains("Analysis error")));
                Assert.DoesNotContain("Analysis error", Log());
            });
        }

        [Fact]
        public void RedrawnApproachMarksTheDefaultDecisionHeight()
        {
            WithAnalysis(new string[0], f4 =>
            {
                // An unusual colour is chosen so that counting its pixels measures only copies of
                // the dot image.
                Color mark = Color.FromArgb(12, 34, 56);
                Bitmap dot = new Bitmap(3, 10);
                using (Graphics g = Graphics.FromImage(dot))
                    g.Clear(mark);
                ((PictureBox)Field<Control>(f4, "PBdotlong")).Image = dot;
                for (int i = 0; i < 400; i++)
                    Form4.ALT[i] = Math.Max(0, 1500 - 5 * i); // 1,000 ft at sample 100, on the ground from 300
                // The counters say that 400 samples were recorded and that touchdown was at sample
                // 300, matching the heights filled in above.
                Form4.counterFlightChart = 400;
                Form4.tdInfo = 300;
                SetField(f4, "touchDown", 300);
                Invoke(f4, "NoIls");
                Bitmap chart = new Bitmap(Field<Image>(f4, "imagechartNoILS"));
                int marked = 0;
                for (int x = 0; x < chart.Width; x++)
                    for (int y = 0; y < chart.Height; y++)
                        if (chart.GetPixel(x, y).ToArgb() == mark.ToArgb())
                            marked++;
                // Between 5 and 30 pixels of the dot's colour must appear in the redrawn chart.
                Assert.InRange(marked, 5, 30);
            });
        }

        [Theory]
        [InlineData("0x036C byte 1", 16, "Stall IAS")]
        [InlineData("0x036D byte 1", 7, "Overspeed IAS")]
        [InlineData("0x0B4F byte 1", 5, "Gear Speed Exceeded")]
        [InlineData("0x0B4E byte 1", 5, "Speed Exceeded, IAS")]
        public void WarningsCostTheirPercentOncePerEvent(string warning, int cost, string remark)
        {
            // All four warning bytes are cleared and then the case's own byte is set, all at time
            // 0; Advance applies lines in file order, so for 0x036C the later "byte 1" wins over
            // the "byte 0" before it.
            WithAnalysis(new[] { "0 0x31E4 int 19660800", "0 0x036C byte 0", "0 0x036D byte 0", "0 0x0B4E byte 0", "0 0x0B4F byte 0", "0 " + warning }, f4 =>
            {
                // The case waits until galt is above 12 before reading the starting score.
                Assert.True(PumpUntil(() => Field<double>(f4, "galt") > 12));
                int score = Field<int>(f4, "score");
                // getParameters(5) runs twice while the warning stays set, yet the score may drop
                // by the cost only once; for a stall that is score minus 16, not minus 32.
                Invoke(f4, "getParameters", 5);
                Invoke(f4, "getParameters", 5);
                Assert.Equal(score - cost, Field<int>(f4, "score"));
                Assert.Contains(remark, Field<string[]>(f4, "remarks")[5]);
            });
        }

        /// <summary>
        /// Each row gives a position, a course in degrees, the NAV1 value, whether the localiser
        /// counts as read, and the log text expected from findrw, or null when no runway may be
        /// found.
        /// </summary>
        [Theory]
        [InlineData(35.34407, 25.29675, 266.8, 4144, true, "Found RW Ils: 27")]         // 5 NM east of 27, NAV1 on its ILS 110.30, localiser read
        [InlineData(35.34407, 25.29675, 266.8, 4144, false, "Found RW NoIls: (2)  27")] // the same before the localiser is read
        [InlineData(35.34407, 25.29675, 266.8, 5008, true, "Found RW NoIls: (2)  27")]  // NAV1 on 113.90
        [InlineData(35.33435, 25.08341, 86.8, 5008, false, "Found RW NoIls: (1)  09")]  // 4 NM west of 09, heading east
        [InlineData(35.40612, 25.19474, 180.0, 5008, false, null)]                      // 4 NM north, heading south
        public void DestinationRunwayIsMatchedByIlsThenByLineUp(double lat, double lon, double course, int nav1, bool localiser, string found)
        {
            var c = System.Globalization.CultureInfo.InvariantCulture;
            // The position is written both as doubles and as scaled 64-bit integers computed from
            // the same latitude and longitude; the course goes to two offsets in radians, so 266.8
            // becomes about 4.6565.
            string[] lines = { "0 0x6010 double " + lat.ToString(c), "0 0x6018 double " + lon.ToString(c),
                "0 0x0560 long " + (long)(lat * 10001750.0 * 65536 * 65536 / 90), "0 0x0568 long " + (long)(lon * 65536.0 * 65536 * 65536 * 65536 / 360),
                "0 0x6040 double " + (course * Math.PI / 180).ToString(c), "0 0x6038 double " + (course * Math.PI / 180).ToString(c), "0 0x0350 short " + nav1 };
            WithAnalysis(lines, f4 =>
            {
                // findrw is called only after the program has LGIR as its alternateIcao.
                Assert.True(PumpUntil(() => Field<string>(f4, "alternateIcao") == "LGIR"));
                // The localiser flag is set directly, so the same position can be tested with and
                // without a localiser reading.
                SetField(f4, "navlat1set", localiser);
                Invoke(f4, "findrw");
                string log = Log();
                // rwhdgfind must be true exactly when a runway is expected, and false for the
                // heading-south case.
                Assert.Equal(found != null, Field<bool>(f4, "rwhdgfind"));
                if (found != null)
                    Assert.Contains(found, log);
                else
                    Assert.Contains("Runway NOT found", log);
            });
        }
    }
}
