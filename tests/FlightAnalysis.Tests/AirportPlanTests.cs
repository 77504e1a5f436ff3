// Jobs of the main window, part 2: airport database, nearest airport and runways in use, flight
// plans (dialog, reload, converted copy, planner, ICAO entry), saved flights and the ATC clearance,
// aircraft picture, taxi ribbons. One started window serves the tests of this class.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FsQC;
using FSUIPC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// <summary>
    /// xUnit builds one PlanWindow for all tests of AirportPlanTests and disposes it after the last
    /// one. Every test there therefore drives the same started window, and the tests put back what
    /// they change.
    /// </summary>
    public class PlanWindow : IDisposable
    {
        /// <summary>
        /// The lines give LGAV the arrival runways 03L and 03R and the departure runway 03R, and
        /// give LGIR the arrival runway 27. AITrafficServices hands these out by upper-cased ICAO
        /// and kind.
        /// </summary>
        public readonly MainForm Form = Start(Scenario("plans",
            "0 runways LGAV arrival 03L 03R", "0 runways LGAV departure 03R", "0 runways LGIR arrival 27"));

        public void Dispose()
        {
            Stop();
        }
    }

    public class AirportPlanTests : IClassFixture<PlanWindow>
    {
        readonly MainForm form;

        public AirportPlanTests(PlanWindow w)
        {
            form = w.Form;
        }

        /// Picks the file in the program's file dialog (its name box and Open button), again on
        /// each tick while the dialog is still open (a click while it fills its list is lost).
        static void Pick(FileDialog dialog, string file, Action action)
        {
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            // A Windows Forms timer ticks on the UI thread. While action shows the modal dialog,
            // the dialog's own message loop keeps delivering the ticks, so the clicks happen
            // inside that call.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The dialog's form, name box and Open handler are non-public members of
                // FileDialog, so they are reached by reflection under these exact names.
                Form f = (Form)typeof(FileDialog).GetField("form", bf).GetValue(dialog);
                // Before the dialog's form exists, or while it is hidden, the tick does nothing,
                // and the next tick 300 ms later tries again.
                if (f == null || !f.Visible)
                    return;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(dialog)).Text = file;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", bf).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            // Disposing in finally stops the ticks once the dialog has closed or action has
            // thrown, so no click reaches a later dialog.
            try { action(); } finally { timer.Dispose(); }
        }

        void LoadPlan(string file)
        {
            // The wait comes before the load as well as after it, so what the caller reads
            // afterwards comes from this load and not from an earlier run still finishing.
            AirportsMade();
            Pick(Field<OpenFileDialog>(form, "openFileDialog2"), Path.Combine(Dir, file),
                () => Invoke(form, "loadFlightPlanToolStripMenuItem_Click", null, EventArgs.Empty));
            AirportsMade();
        }

        /// Waits until bgwMakingAirports has copied the airports and written the plan's KML.
        void AirportsMade()
        {
            // The worker's completion reaches the UI thread as a message, so the wait has to pump.
            PumpUntil(() => !Field<System.ComponentModel.BackgroundWorker>(form, "bgwMakingAirports").IsBusy);
            Pump(200);
        }

        [Fact]
        public void AllAirportsLoadWithTheirNamesAndTheNearestShowsItsRunwaysInUse()
        {
            // LGAV is at index 0 and LGIR at index 1, and the name and city arrays below use the
            // same indexes.
            Assert.Equal(new[] { "LGAV", "LGIR" }, Field<string[]>(form, "countIcao"));
            Assert.Equal("Athens Eleftherios Venizelos", Field<string[]>(form, "countName")[0]);
            // The names database lies beside the program (the test host here): the same lookup from this folder.
            SetField(form, "connectionstring", "Data Source=" + Path.Combine(Dir, "AirportNames.sqlite") + "; Version =3;");
            Invoke(form, "findAirportNames");
            Assert.Equal("Heraklion International Nikos Kazantzakis Airport", Field<string[]>(form, "countName")[1]);
            Assert.Equal("Heraklion", Field<string[]>(form, "countCity")[1]);
            Assert.Equal("LGAV", Text(form, "lblIcaoNear"));
            Assert.Equal("0.95 Nm. Athens", Text(form, "lblCC"));
            // The labels are in the order arrival 1, arrival 2, departure 1, departure 2. LGAV has
            // two arrival runways but only one departure runway, so the second departure label
            // keeps "....".
            Assert.Equal("03L 03R 03R ....", string.Join(" ", new[] { "lblrwa1", "lblrwa2", "lblrwd1", "lblrwd2" }.Select(l => Text(form, l))));
            try
            {
                // Nearer to the destination: its runways are shown.
                SimWrite(0x6010, 35.5);
                SimWrite(0x6018, 25.0);
                // The window's own loop fills these labels, so the test pumps until lblicao names
                // LGIR. LGIR has only arrival runway 27 and no departure runway, so lblrwd1 shows
                // "....".
                Assert.True(PumpUntil(() => Text(form, "lblicao") == "LGIR"));
                Assert.Equal("27", Text(form, "lblrwa1"));
                Assert.Equal("....", Text(form, "lblrwd1"));
            }
            finally
            {
                // This runs in finally, so even after a failed assertion the position is put back
                // before other tests use the shared window.
                SimWrite(0x6010, 37.921);
                SimWrite(0x6018, 23.94);
            }
        }

        /// <summary>
        /// Each row names a plan, its departure and destination, and the expected label (departure
        /// city-ICAO -- destination city-ICAO - cruise feet, then the file name). It also gives the
        /// distance in nm and in km.
        /// </summary>
        [Theory]
        [InlineData("sim/flights/LGIR-LGAV.PLN", "LGIR", "LGAV", "Heraklion-LGIR -- Athens-LGAV - 23000Ft (LGIR-LGAV.PLN)", "167", "309")]
        [InlineData("sim/flights/LGAV-LGIR.PLN", "LGAV", "LGIR", "Athens-LGAV -- Heraklion-LGIR - 24000Ft (LGAV-LGIR.PLN)", "166", "308")]
        public void PlanPickedInTheDialogIsLoadedIntoTheSimulatorInBothForms(string plan, string dep, string des, string label, string nm, string km)
        {
            // The KML is removed first, so finding it afterwards shows that this load wrote it.
            // File.Delete does nothing when the file is absent.
            File.Delete("GE\\flightplan.kml");
            LoadPlan(plan);
            // Offset 0x130 must hold the full path picked in the dialog.
            Assert.Equal(Path.Combine(Dir, plan), SimRead<string>(0x130, 256));
            Assert.Equal(dep, Text(form, "lblDeparticao"));
            Assert.Equal(des, Text(form, "lblDestAirport"));
            Assert.Equal(label, Text(form, "lblFlightplan"));
            Assert.Equal(nm + " " + km, Text(form, "lblDist") + " " + Text(form, "lblDistkm"));
            // The departure's ICAO block comes before the destination's, whichever way the plan
            // runs.
            string blocks = File.ReadAllText("temp\\airport.xml");
            Assert.True(blocks.IndexOf("<ICAO id=\"" + dep + "\">") < blocks.IndexOf("<ICAO id=\"" + des + "\">"));
            string kml = File.ReadAllText("GE\\flightplan.kml");
            Assert.Contains("MIL", kml);
            Assert.Contains("KEA", kml);
        }

        /// <summary>
        /// A .PLN plan comes back as a copy named with " - FsQC" added, and a .pfpx plan as a copy
        /// with the .PLN extension. Both land in the folder that pathfsfl names.
        /// </summary>
        [Theory]
        [InlineData("LGIR-LGAV.PLN", "LGIR-LGAV - FsQC.PLN")]
        [InlineData("LGIR-LGAV.pfpx", "LGIR-LGAV.PLN")]
        public void PlanTheSimulatorRejectsIsReloadedAsAConvertedCopy(string plan, string copy)
        {
            File.Copy(Path.Combine(Dir, "sim", "flights", "LGIR-LGAV.PLN"), Path.Combine(Dir, plan), true);
            string converted = Field<string>(form, "pathfsfl") + "\\" + copy;
            // The copy is deleted first, so finding it afterwards proves this reload made it.
            File.Delete(converted);
            LoadPlan(plan);
            // Emptying 0x130 after the load makes the plan look dropped by the simulator, and
            // button7_Click must then load the converted copy.
            SimWrite(0x130, "", 256);
            Invoke(form, "button7_Click", null, EventArgs.Empty);
            AirportsMade();
            Assert.Equal(converted, SimRead<string>(0x130, 256));
            // The copy has the same text as its source.
            Assert.Equal(File.ReadAllText(Path.Combine(Dir, plan)), File.ReadAllText(converted));
            Assert.Equal("LGAV", Text(form, "lblDestAirport"));
        }

        [Fact]
        public void PlannerMakesADirectPlanAndLoadsIt()
        {
            // Written in the simulator's flight plan folder, where the parked sample's plan lies.
            string plan = "sim/flights/LGAV-LGIR - FsQC.PLN";
            File.Delete(plan);
            // The planner menu item opens Form10, and the first action fills it. The lower-case
            // "lgav" comes out as LGAV in the label below.
            When<Form10>(f =>
            {
                Field<TextBox>(f, "txtDep").Text = "lgav";
                Field<TextBox>(f, "txtDes").Text = "LGIR";
                Field<TextBox>(f, "txtAlt").Text = "21000";
                Invoke(f, "btnMake_Click", null, EventArgs.Empty);
            }, () => Invoke(form, "flghtPlannerToolStripMenuItem_Click", null, EventArgs.Empty));
            // The planner loads what it wrote, so 0x130 holds the same relative path as plan.
            Assert.Equal(plan, SimRead<string>(0x130, 256));
            Assert.Contains("<CruisingAlt>21000</CruisingAlt>", File.ReadAllText(plan));
            Assert.Equal("Athens-LGAV -- Heraklion-LGIR - 21000Ft (LGAV-LGIR - FsQC.PLN)", Text(form, "lblFlightplan"));
            // The sample plan is loaded again before the made file is deleted, so the shared
            // window does not keep a plan whose file is gone.
            LoadPlan("sim/flights/LGAV-LGIR.PLN");
            File.Delete(plan);
        }

        [Theory]
        [InlineData("lgav", "")]
        [InlineData("LGA", "Only 4 digits are allowed!")]
        [InlineData("LG-V", "Only numbers and letters are allowed!")]
        [InlineData("", "Noting filled in!")]
        public void IcaoEntryTakesFourLettersOrDigits(string icao, string refusal)
        {
            // Both offsets start with the marker 0x01010101. An accepted ICAO leaves 0 in them,
            // and a refusal leaves the marker, showing that nothing was written.
            SimWrite(0xD00C, 0x01010101);
            SimWrite(0xD010, 0x01010101);
            Field<TextBox>(form, "txtIcao").Text = icao;
            // Answer presses OK on the message box and returns its text. For the accepted entry
            // that text is empty.
            string seen = Answer(DialogResult.OK, () => Invoke(form, "button12_Click_2", null, EventArgs.Empty));
            if (refusal == "")
                Assert.Equal("", seen);
            else
                Assert.Contains(refusal, seen);
            Assert.Equal(refusal == "" ? 0 : 0x01010101, SimRead<int>(0xD00C));
            Assert.Equal(refusal == "" ? 0 : 0x01010101, SimRead<int>(0xD010));
            if (refusal == "")
                Assert.Equal("LGAV", Text(form, "txtIcao"));
        }

        [Fact]
        public void AtcClearanceIsReadBesideTheCurrentFlight()
        {
            // The path is relative and mixes '/' and '\\'. The clearance is read from the flight's
            // folder and routes via KEA MIL to Heraklion.
            SimWrite(0x3F04, "sim/flights\\LGAV-parked.FLT", 256);
            string seen = Answer(DialogResult.OK, () => Invoke(form, "button2_Click_1", null, EventArgs.Empty));
            Assert.Contains("cleared to Heraklion via KEA MIL", seen);

            // After the program's own Load Flight: a bare file name, no folder.
            SimWrite(0x3F04, "LGAV-parked.FLT", 256);
            Invoke(form, "button2_Click_1", null, EventArgs.Empty);
            // With a bare file name the clearance is not found, and the program's last log line
            // names FsQC.cfg.
            Assert.EndsWith(" ATC clearance not found: FsQC.cfg" + Environment.NewLine, Log());
        }

        [Fact]
        public void SavedFlightPickedInTheDialogIsLoadedAndReloaded()
        {
            // The test uses its own offset in a separate group, so processing it only reads 0x3F04
            // back and writes none of the program's offsets.
            Offset<string> flight = new Offset<string>("Loadflight", 0x3F04, 252);
            // Setting 1 before each load means that reading 0 afterwards shows the program wrote
            // it.
            SimWrite<short>(0x3F00, 1);
            Pick(Field<OpenFileDialog>(form, "openFileDialog1"), Path.Combine(Dir, "sim/flights/LGAV-parked.FLT"),
                () => Invoke(form, "loadFlightToolStripMenuItem_Click", null, EventArgs.Empty));
            FSUIPCConnection.Process("Loadflight");
            // The dialog gave a full path, but the simulator receives only the file name.
            Assert.Equal("LGAV-parked.FLT", flight.Value);
            Assert.Equal(0, SimRead<short>(0x3F00));
            Assert.Contains("Load flight : LGAV-parked", Log());

            SimWrite<short>(0x3F00, 1);
            Invoke(form, "button5_Click", null, EventArgs.Empty);
            Assert.StartsWith("Reloading Flight", Text(form, "lblProgres"));
            Assert.Equal(0, SimRead<short>(0x3F00));
        }
    }

    public class AircraftPictureTests
    {
        [Fact]
        public void AircraftPictureIsFoundInTheSimulatorFolderThenKeptElseTheDefault()
        {
            // The kept path is relative, so the current folder must be Dir before it is deleted
            // and checked.
            Directory.SetCurrentDirectory(Dir);
            string kept = "AircraftPic\\FSX\\Boeing 737-800 Sample\\thumbnail.jpg";
            // Without a kept copy, the search at start has to go to the simulator folder.
            File.Delete(kept);
            var form = Start(Scenario("picture"));
            try
            {
                PictureBox picture = Field<PictureBox>(form, "pBoxAircraft");
                System.Drawing.Image standard = Field<PictureBox>(form, "pBoxAircraftMain").Image;
                System.ComponentModel.BackgroundWorker search = Field<System.ComponentModel.BackgroundWorker>(form, "bgwAircraftPicture");
                Assert.True(PumpUntil(() => File.Exists(kept)));
                string log = Log();
                Assert.Contains("Picture found in: sim/SimObjects\\Airplanes\\/B738/texture.1\\thumbnail.jpg", log);
                Assert.DoesNotContain("Exception", log);
                // pBoxAircraftMain's image is the default, and after a find pBoxAircraft shows a
                // different image.
                Assert.NotSame(standard, picture.Image);

                SimWrite(0x3D00, "Unknown Jet", 256);
                // Waiting until the search is idle, plus 300 ms, lets it finish before the image
                // is compared with the default instance.
                Assert.True(PumpUntil(() => Text(form, "lblAircraft") == "Unknown Jet" && !search.IsBusy));
                Pump(300);
                Assert.Same(standard, picture.Image);

                SimWrite(0x3D00, "Boeing 737-800 Sample", 256);
                Assert.True(PumpUntil(() => picture.Image != standard));
                // Only the log after the last "Loading Aircraft picture" counts: this second
                // search must take the kept copy, not the simulator folder.
                Assert.Contains("Picture found in: " + kept + Environment.NewLine, Log().Split(new[] { "Loading Aircraft picture" }, StringSplitOptions.None).Last());
            }
            finally
            {
                // The title is put back even on failure, before the window stops.
                SimWrite(0x3D00, "Boeing 737-800 Sample", 256);
                Stop();
            }
        }
    }

    public class TaxiRibbonTests
    {
        [Fact]
        public void RibbonsAreSwitchedOnAndOffInFs2020()
        {
            // The simulator is detected while simversion is "FS", as at a first start (Stop puts it back).
            var form = Start(Scenario("ribbons", File.ReadAllLines(Path.Combine(Dir, "scenarios", "fs2020-ribbons.txt"))));
            try
            {
                Button ribbons = Field<Button>(form, "btnTaxRib");
                Assert.Equal("Set Taxi Ribbons On", ribbons.Text);
                ribbons.PerformClick();
                // The caption follows the value the simulator reports back.
                Assert.True(PumpUntil(() => ribbons.Text == "Set Taxi Ribbons Off"));
                ribbons.PerformClick();
                // A fixed wait is used here, since the expected caption is the starting one.
                Pump(1200);
                Assert.Equal("Set Taxi Ribbons On", ribbons.Text);
            }
            finally { Stop(); }
        }
    }

    public class AirportNameTests
    {
        [Fact]
        public void MissingAirportNamesAreReported()
        {
            // runways.xml without names, and no names database beside the program (the test host).
            Directory.SetCurrentDirectory(Dir);
            // runways.xml is backed up and then rewritten without its <ICAOName> lines. The
            // finally block copies it back after the window stops, even when Start or an assertion
            // fails.
            File.Copy("runways.xml", "runways.xml.bak", true);
            try
            {
                File.WriteAllLines("runways.xml", File.ReadAllLines("runways.xml.bak").Where(l => !l.Contains("<ICAOName>")));
                MainForm form = null;
                // The message box appears during Start itself, so Answer wraps the start and form
                // is set inside the lambda.
                string seen = Answer(DialogResult.OK, () => form = Start(Scenario("names")));
                Assert.Contains("The Airport and City names are missing.", seen);
                // Without names, the name array holds the ICAO code.
                Assert.Equal("LGAV", Field<string[]>(form, "countName")[0]);
            }
            finally
            {
                Stop();
                File.Copy("runways.xml.bak", "runways.xml", true);
            }
        }
    }
}
