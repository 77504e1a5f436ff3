using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    public class UpdateExitTests : IDisposable
    {
        readonly string sent = Path.Combine(Dir, "sent");
        HttpListener server;

        /// Starts the update server stand-in with the given latest version and points the program at it.
        void Serve(string latest)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            File.WriteAllText(Path.Combine(Dir, "FlightAnalysis.zip"), "new version");
            if (Directory.Exists(sent))
                Directory.Delete(sent, true);
            server = UpdateServer.Program.Start(port, latest, Path.Combine(Dir, "FlightAnalysis.zip"), sent);
            Environment.SetEnvironmentVariable("UPDATE_SERVER", "http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            Stop();
            server?.Close();
            Environment.SetEnvironmentVariable("UPDATE_SERVER", null);
        }

        static void StartChecked()
        {
            File.Delete(Path.Combine(Dir, "temp\\Log.txt"));
            Start(Scenario("update"));
            PumpUntil(() => Log().Contains("Checking for update"));
        }

        // The check at start: no server (the code's own failure path), an older and the same version.
        [Theory]
        [InlineData(null, "could not check for update! ", "")]
        [InlineData("764", "no update available ", "")]
        [InlineData("765", "update is available and user has NOT downloaded ", "Update available.\nDo you want to download:\n\nversion 765   ?\n\nRelease notes of version 765")]
        public void CheckForUpdateAtStart(string latest, string logged, string asked)
        {
            if (latest != null)
                Serve(latest);
            string seen = Answer(DialogResult.No, StartChecked);
            Assert.Contains("Checking for update  : " + logged, Log());
            Assert.Contains(asked, seen);
        }

        // A reply too short to hold the status (the stand-in's "ok" for a page it does not know) is no update.
        [Fact]
        public void ShortReplyToTheUpdateCheckIsNoUpdate()
        {
            Serve("765");
            Environment.SetEnvironmentVariable("UPDATE_SERVER", Environment.GetEnvironmentVariable("UPDATE_SERVER") + "old/");
            Answer(DialogResult.No, StartChecked);
            Assert.Contains("Checking for update  : no update available ", Log());
        }

        // Yes to the update: the file lands in updates\ beside the program, or, without that folder,
        // the code's own error message.
        [Theory]
        [InlineData(true, "user has downloaded ", "Name of the file is: FlightAnalysis.zip")]
        [InlineData(false, "and the update was not successful", "There is something wrong.")]
        public void DownloadTheUpdate(bool updatesFolder, string logged, string said)
        {
            Serve("765");
            string updates = Path.Combine(Dir, "updates");
            if (Directory.Exists(updates))
                Directory.Delete(updates, true);
            if (updatesFolder)
                Directory.CreateDirectory(updates);
            string seen = Answer(DialogResult.Yes, StartChecked, 200, DialogResult.No);
            Assert.Contains(logged, Log());
            Assert.Contains(said, seen);
            Assert.Equal(updatesFolder, File.Exists(Path.Combine(updates, "FlightAnalysis.zip")));
        }

        // Exit answered Yes ends the process: run in a child process (ExitDriver below).
        [Fact]
        public void ExitWritesTheAnalysisOptionsSendsTheLogRestoresTheTrafficAndEnds()
        {
            Serve("764");
            string scenario = Scenario("exit", "0 0x0250 byte 40", "0 0x0251 byte 30", "4 0x0250 byte 10", "4 0x0251 byte 5");
            using (ChildRun child = new ChildRun(Path.GetFileName(scenario), "FlightAnalysis.Tests.exe"))
            {
                Assert.Equal(1, child.Exit(60000));
                Assert.Contains("Exit FsQC?", child.Output);
                Assert.Contains("traffic 40 30", child.Output);
                Assert.Equal(new[] { "kilo", "raas", "taxi", "gate", "taxia" }, File.ReadAllLines(child.Folder + "analysis.ini"));
                Assert.Empty(Directory.GetFiles(child.Folder, "temp\\LogClose_*"));
            }
            string log = Directory.GetFiles(sent, "temp\\LogClose_*").Single();
            Assert.Contains("User confirm Exit", File.ReadAllText(log));
        }
    }

    /// The child process of the exit test: starts the program as Program.Main does (FSUIPC_SIM
    /// names the scenario), waits until the simulator has lowered the traffic, closes the main
    /// window answering Yes and, when the process ends, prints the question and the traffic
    /// densities the simulator then holds.
    public static class ExitDriver
    {
        public static void Main(string[] args)
        {
            MainForm form = Start(Environment.GetEnvironmentVariable("FSUIPC_SIM"));
            PumpUntil(() => MainForm.airlin.Value == 10);
            Form4.fuel = "kilo";
            Form4.raaas = "raas";
            Form4.taxi = "taxi";
            Form4.gateRaas = "gate";
            Form4.taxiApp = "taxia";
            string seen = "";
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                FSUIPC.FSUIPCConnection.Process();
                Console.WriteLine(seen + "traffic " + MainForm.airlin.Value + " " + MainForm.genera.Value);
            };
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen += Field<string>(box, "msgbox_text") + "\n";
                    box.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            form.Close();
        }
    }
}
