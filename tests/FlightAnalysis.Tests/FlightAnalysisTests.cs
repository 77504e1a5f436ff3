// The flight analysis (Form4) from the program's start: the LGAV-LGIR flight with an ILS approach
// flown once in this process (IlsFlight), the approach without ILS and the flight out of the trial
// zone as the built program in a child process (the zone ends the process), and the rules the
// jobs rest on (scoring, runway matching) on a parked aircraft.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// Flies scenarios/flight-LGAV-LGIR.txt from the gate at LGAV to the gate at LGIR, answering
    /// "No" to the question to open the PDF, and keeps the windows for the tests to read.
    public class IlsFlight : IDisposable
    {
        public MainForm Main;
        public Form Analysis;
        public string Question = "";
        public string Log;
        public string Stem;

        public IlsFlight()
        {
            Directory.SetCurrentDirectory(Dir);
            foreach (string f in Directory.GetFiles(Dir, "Flight Reports*").Concat(Directory.GetFiles(Dir, "temp\\*")))
                File.Delete(f);
            Main = Start(Path.Combine(Dir, "scenarios", "flight-LGAV-LGIR.txt"));
            Analysis = Application.OpenForms.Cast<Form>().First(f => f is Form4);
            Question = Answer(DialogResult.No, () => PumpUntil(() => Read().Contains("Auto FlightPlan"), 360000));
            Pump(1000);
            Log = Read();
            Stem = Path.GetFileNameWithoutExtension(Directory.GetFiles(Dir, "Flight Reports\\*.pdf").Single()).Substring("Flight Reports\\".Length);
        }

        static string Read()
        {
            using (var s = new FileStream("temp\\Log.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd();
        }

        public void Dispose() { Stop(); }
    }

    public class FlightAnalysisTests : IClassFixture<IlsFlight>
    {
        readonly IlsFlight run;
        public FlightAnalysisTests(IlsFlight run) { this.run = run; }

        static void InOrder(string log, params string[] lines)
        {
            int at = 0;
            foreach (string l in lines)
            {
                at = log.IndexOf(l, at, StringComparison.Ordinal);
                Assert.True(at >= 0, "missing or out of order: " + l);
            }
        }

        [Fact]
        public void PhasesFuelTimesLightsAndRunwaysAreFollowed()
        {
            InOrder(run.Log, "Engine started", "Gate found in Flight Plan: B12", "Taxi Out: 10 : 30", "Find RW: 03L",
                "Take off RW: 03L", "Airborn", "Above 500 Ft.", "Cruise at:", "Descent", "GS detected",
                "Found RW Ils: 27", "Landing number 1 initiated", "Touchdown on runway 27", "Taxi In:", "At the Gate:");
            Assert.Equal("03L", Text(run.Analysis, "lblCrsdepart"));
            Assert.Equal("27", Field<string>(run.Analysis, "runwayname"));
            foreach (string fuel in new[] { "lblFueltaxout", "lblFuelclimb", "lblFuelcruise", "lblFueldescent", "lblFueltaxin", "lblFueltotal" })
                Assert.Matches(@"^[1-9][\d,]* Lbs$", Text(run.Analysis, fuel));
            Assert.Matches(@"^\d\d : \d\d$", Text(run.Analysis, "lblETA"));
            Assert.Matches(@"^\d\d : \d\d$", Text(run.Analysis, "lblETE"));
            string[] light = Field<string[]>(run.Analysis, "light");
            Assert.Contains("Taxi", light[1]);
            Assert.Contains("Strobe", light[2]);
            Assert.Equal("GATE 4", Text(run.Analysis, "lblGateDes"));
        }

        [Fact]
        public void IlsLandingChartTouchdownRollOutAndBounceAreDrawn()
        {
            InOrder(run.Log, "Ils chart start at Airport: LGIR Runway: 27", "500 Ft.", "100 Ft.", "zero point:",
                "Touchdown on runway 27: -150 Ft/m  1.25 G", "Bouncing: Yes", "Landing Roll runway:");
            Assert.StartsWith("Yes - ", Text(run.Analysis, "lblBounceDist"));
            Assert.Matches(@"^[\d,]+ M\. ", Text(run.Analysis, "lblLandingroll"));
            Assert.StartsWith("-150 Ft/m", Text(run.Analysis, "lblVerticalTouch"));
            Assert.True(Drawn(((PictureBox)Field<Control>(run.Analysis, "PBchart")).Image) > 2000);
            Assert.True(Drawn(((PictureBox)Field<Control>(run.Analysis, "pbHorizontalPath")).Image) > 2000);
        }

        [Fact]
        public void RecorderGpxCsvAndAtcLogAreWritten()
        {
            Assert.True(File.ReadAllLines("temp\\flightchart.csv").Length > 300);
            Assert.True(File.ReadAllLines("Flight Reports\\" + run.Stem + ".csv").Length > 300);
            string gpx = File.ReadAllText("Flight Reports\\Gpx\\" + run.Stem + ".gpx");
            Assert.True(gpx.Split(new[] { "<trkpt" }, StringSplitOptions.None).Length > 100);
            InOrder(gpx, "<name>Departure</name>", "<name>Cruise</name>", "<name>Descent</name>");
            Assert.Contains("cleared to Heraklion as filed", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_dep.txt"));
            Assert.Contains("MESSAGE 3:", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_enr.txt"));
            Assert.Contains("cleared to land", File.ReadAllText("Flight Reports\\Atc\\" + run.Stem + "_app.txt"));
        }

        [Fact]
        public void PdfDebriefIsWrittenScoredAndOffered()
        {
            Assert.Contains("Do you want to see the report?", run.Question);
            string pdf = "Flight Reports\\" + run.Stem + ".pdf";
            Assert.Equal(5, PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.True(File.Exists("Flight Reports\\Pictures\\" + run.Stem + "_LP.png"));
            int score = Field<int>(run.Analysis, "score");
            Assert.InRange(score, 60, 99);
            Assert.DoesNotContain("Analysis error", run.Log);
            Assert.DoesNotContain("report error", run.Log);
            Assert.DoesNotContain("chart error", run.Log);
        }

        /// The pixels of a chart that are not its background colour.
        static int Drawn(Image image)
        {
            Bitmap b = new Bitmap(image);
            Color back = b.GetPixel(1, b.Height - 2);
            int n = 0;
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                    if (b.GetPixel(x, y) != back)
                        n++;
            return n;
        }
    }

    /// The built program in a child process, in a copy of the output folder, fed by a scenario.
    public sealed class ChildRun : IDisposable
    {
        public readonly string Folder;
        readonly Process process;

        public ChildRun(string scenario)
        {
            Folder = Path.Combine(Path.GetTempPath(), "fa-" + Path.GetFileNameWithoutExtension(scenario) + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            foreach (string d in Directory.GetDirectories(Dir, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(d.Replace(Dir, Folder + "/"));
            foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories).Where(f => !Path.GetFileName(f).StartsWith("temp\\") && !Path.GetFileName(f).StartsWith("Flight Reports")))
                File.Copy(f, f.Replace(Dir, Folder + "/"));
            Directory.CreateDirectory(Path.Combine(Folder, "temp"));
            var start = new ProcessStartInfo("mono", "FlightAnalysis.exe") { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["FSUIPC_SIM"] = Path.Combine(Folder, "scenarios", scenario);
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Log
        {
            get
            {
                string path = Path.Combine(Folder, "temp\\Log.txt");
                if (!File.Exists(path))
                    return "";
                using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return new StreamReader(s).ReadToEnd();
            }
        }

        /// Waits until the log holds the text (or the process ended), at most ms.
        public bool WaitFor(string text, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms && !process.HasExited)
            {
                if (Log.Contains(text))
                    return true;
                System.Threading.Thread.Sleep(250);
            }
            return Log.Contains(text);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            try { Directory.Delete(Folder, true); } catch { }
        }
    }

    public class FlightAnalysisChildTests
    {
        [Fact]
        public void ApproachWithoutIlsDrawsTheNoIlsChartThenTheVisualOne()
        {
            using (var run = new ChildRun("flight-LGIR-noils.txt"))
            {
                Assert.True(run.WaitFor("Touchdown on runway 27", 300000), run.Log);
                string log = run.Log;
                int a = log.IndexOf("Searching RW stopped in NoIls Chart");
                int b = log.IndexOf("Missed Approach point Landing Chart", a);
                int c = log.IndexOf("End No Ils chart", b);
                int d = log.IndexOf("No GS, Runway: 27", c);
                Assert.True(a > 0 && b > a && c > b && d > c, log);
                Assert.True(File.Exists(Path.Combine(run.Folder, "temp\\landingattempt1.png")));
                Assert.DoesNotContain("Analysis error", log);
            }
        }

        [Fact]
        public void FlyingBeyondTheTrialZoneStopsTheAnalysis()
        {
            using (var run = new ChildRun("flight-beyond-zone.txt"))
            {
                Assert.True(run.WaitFor("Analyzer stopped, not registered 2", 150000), run.Log);
                Assert.Contains("Analyzer stopped, not registered 1", run.Log);
            }
        }
    }
}
