/*
 * Opens the main window's secondary windows through its click handlers and checks what each shows.
 * It also checks the settings, failure, activation, about, exit and log behaviour, all against one
 * window shared through a class fixture. The fixture prepares an empty flight report and a
 * scenario with two airports, one AI traffic record and traffic densities, so the logbook,
 * traffic, nearest-airport and statistics windows have rows to show. Tests that change
 * settings.ini or write files restore or delete them in finally, because later tests read the same
 * files from the working directory.
 */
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
    /// The parked sample with two nearest airports, one AI aircraft (TCAS tables) and the traffic
    /// densities, one flight report in the logbook, started once for the tests of this class.
    public class WindowsFixture : IDisposable
    {
        /// <summary>
        /// The logbook row's date, time and airports in the theory below come from this file name.
        /// </summary>
        public const string Report = "Flight Reports\\2026-06-09__10-30__LGAV-to-LGIR.pdf";
        public MainForm Form;

        public WindowsFixture()
        {
            // Setting the variable to null removes it from the process environment before the
            // window starts, so no server is named.
            Environment.SetEnvironmentVariable("UPDATE_SERVER", null);
            File.WriteAllText(Path.Combine(Dir, Report), "");
            // One 40-byte traffic record: an int at 0, floats at 4, 8 and 12, a short at 18 and
            // the callsign from 22. The float at 12 and the short appear in the traffic list as
            // 3000 ft and 250 kt.
            byte[] ai = new byte[40];
            BitConverter.GetBytes(1).CopyTo(ai, 0);
            BitConverter.GetBytes(37.95f).CopyTo(ai, 4);
            BitConverter.GetBytes(23.90f).CopyTo(ai, 8);
            BitConverter.GetBytes(3000f).CopyTo(ai, 12);
            BitConverter.GetBytes((short)250).CopyTo(ai, 18);
            System.Text.Encoding.ASCII.GetBytes("OAL123").CopyTo(ai, 22);
            // Scenario lines take a byte array as bare hex digits, which is why the dashes from
            // BitConverter.ToString are removed.
            Form = Start(Scenario("windows",
                "0 0x0658 string \"LGAV\"", "0 0x0668 float 0.95", "0 0x066C string \"LGIR\"", "0 0x067C float 148.2",
                "0 0xF080 byte[] " + BitConverter.ToString(ai).Replace("-", ""),
                "0 0xD840 byte[] " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("LGAVLGIR")).Replace("-", ""),
                "0 0x0250 byte 40", "0 0x0251 byte 30"));
        }

        /// <summary>
        /// Runs after the last test of the class: the shared window is stopped, then the report is
        /// removed.
        /// </summary>
        public void Dispose()
        {
            Stop();
            File.Delete(Path.Combine(Dir, Report));
        }
    }

    public class WindowsTests : IClassFixture<WindowsFixture>
    {
        readonly MainForm form;

        public WindowsTests(WindowsFixture fixture)
        {
            form = fixture.Form;
        }

        /// <summary>
        /// Flattens a control into text for Contains: list view rows as their subitems joined by
        /// spaces, one row per line; list box items one per line; any other control as its Text.
        /// </summary>
        static string Shown(Form window, string control)
        {
            Control c = Field<Control>(window, control);
            if (c is ListView view)
                return string.Join("\n", view.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            if (c is ListBox list)
                return string.Join("\n", list.Items.Cast<object>());
            return c.Text;
        }

        // Each window opens once; a second click asks the open one to the front through its flag,
        // which the window clears.
        [Theory]
        [InlineData("btnLogbook_Click_1", "Form6", "formTop", "listView1", "2026-06-09 10:30 LGAV LGIR")]
        [InlineData("logbookToolStripMenuItem_Click", "Form6", "formTop", "listView1", "LGAV")]
        [InlineData("button8_Click_1", "Traffic", "formTop", "listBox1", "OAL123         LGAV  LGIR  Air         3000 ft  250 kt")]
        [InlineData("button17_Click", "FormNear", "formTop", "listBox1", "LGIR     148.2 Nm   Heraklion")]
        [InlineData("statisticsToolStripMenuItem_Click", "Visits", null, "listView1", "LGAV Athens Eleftherios Venizelos Athens Greece 1 0\nLGIR Heraklion Nikos Kazantzakis Heraklion Greece 0 1")]
        [InlineData("pictureBox2_Click", "Form7", null, "lblInfo", "LGAV  Athens Eleftherios")]
        [InlineData("btnAnlysis_Click", "Form4", "restore4", null, null)]
        [InlineData("toolStripMenuItem3_Click", "Form4", "restore4", null, null)]
        [InlineData("btnFlightChart_Click", "FlightChart", "formTop", null, null)]
        public void WindowOpensOnceAndComesToTheFront(string click, string window, string flag, string control, string shows)
        {
            // The window type is looked up by name in the program's assembly, in the FsQC
            // namespace.
            Type type = typeof(MainForm).Assembly.GetType("FsQC." + window);
            Invoke(form, click, null, EventArgs.Empty);
            Pump(300);
            // The second click must not open a second window of that type; the pump in between
            // lets the first one finish opening.
            Invoke(form, click, null, EventArgs.Empty);
            Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.GetType() == type).ToArray();
            Assert.Single(open);
            if (flag != null)
                Assert.True(PumpUntil(() => !Field<bool>(flag == "restore4" ? (object)form : open[0], flag)));
            if (control != null)
                Assert.Contains(shows, Shown(open[0], control));
        }

        // A double-click on a flight opens its chart as the chart window's Chart Log does for the last
        // flight (its pictures are not there: each is reported).
        [Fact]
        public void LogbookDoubleClickOpensTheChartOfThatFlight()
        {
            // Cutting "pdf" keeps the dot, so the stem takes png, csv or flg directly.
            string stem = WindowsFixture.Report.Substring(0, WindowsFixture.Report.Length - 3);
            // The chart picture of the flight is written next to its report, so the chart log has
            // a file to open.
            using (Bitmap chart = new Bitmap(60, 20))
                chart.Save(stem + "png", System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                Invoke(form, "btnLogbook_Click_1", null, EventArgs.Empty);
                ListView list = Field<ListView>(Application.OpenForms.OfType<Form6>().Single(), "listView1");
                list.Items[0].Selected = true;
                // The double-click is raised through the list view's protected OnDoubleClick. The
                // message for the missing picture is answered OK and its text returned.
                string seen = Answer(DialogResult.OK, () => Invoke(list, "OnDoubleClick", EventArgs.Empty));
                FlightChartLog log = Application.OpenForms.OfType<FlightChartLog>().Single();
                // Closed before the asserts, so a failing one leaves no chart log open for later
                // tests.
                log.Close();
                Assert.EndsWith("2026-06-09__10-30__LGAV-to-LGIR.png", log.Text);
                // The double-click also sets the data and chart file paths on Form6, built from
                // the same stem.
                Assert.Equal(new[] { stem + "csv", stem + "flg" }, new[] { Form6.datacsvfile, Form6.flightchartfile });
                Assert.Contains("Can't find the file: Flight Reports\\Pictures\\2026-06-09__10-30__LGAV-to-LGIR_LP.png", seen);
            }
            finally { File.Delete(stem + "png"); }
        }

        [Fact]
        public void LandingShotsShowsTheScreenshotsTaken()
        {
            // Only the 500 ft screenshot exists and the 100 ft one is removed, so one slot shows a
            // picture and the other its empty text.
            using (Bitmap shot = new Bitmap(40, 30))
                shot.Save("temp//screenshot5.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            File.Delete("temp//screenshot1.jpg");
            Image at500 = null;
            string at100 = "";
            // The click handler is the second argument. The first works on the screenshot window
            // that the click opens, copying out the image and the label before closing it.
            When<FormScreenShot>(w =>
            {
                at500 = Field<PictureBox>(w, "pictureBox5").Image;
                at100 = Text(w, "label1");
                w.Close();
            }, () => Invoke(form, "btnLandingShots_Click", null, EventArgs.Empty));
            Assert.NotNull(at500);
            Assert.Equal("100 ft (no screenshot yet)", at100);
        }

        [Fact]
        public void SettingsAreSavedAndReadAgain()
        {
            // settings.ini is shared with every other test in the process, so its text is kept
            // here and written back in finally.
            string saved = File.ReadAllText("settings.ini");
            try
            {
                When<Form1>(w =>
                {
                    Field<RadioButton>(w, "rbLbs").Checked = true;
                    Field<CheckBox>(w, "chkThousend").Checked = false;
                    Field<CheckBox>(w, "chkSystemDate").Checked = true;
                    Field<Button>(w, "btnSave").PerformClick();
                }, () => Invoke(form, "fQCSettingsToolStripMenuItem_Click", null, EventArgs.Empty));
                // The first three lines hold weight, thousands and system date: lbs is saved as 0,
                // and the two check boxes as 0 and 1.
                Assert.Equal(new[] { "weight=0", "thousend=0", "systemdate=1" }, File.ReadAllLines("settings.ini").Take(3));
                // Saving updates the main window at once, without a restart.
                Assert.True(Field<RadioButton>(form, "rbLbs").Checked);
                Assert.Equal("Lbs.", Text(form, "lblKiloLBS"));
                Assert.Equal("0", Field<string>(form, "thousend"));
                Assert.Equal("1", Field<string>(form, "systemDate"));
            }
            finally { File.WriteAllText("settings.ini", saved); }
        }

        [Fact]
        public void FsSettingsEditTheSimulatorCfgFileNamedInTheSettings()
        {
            string saved = File.ReadAllText("settings.ini");
            string cfg = Path.Combine(Dir, "fsx-test.cfg");
            File.WriteAllText(cfg, "[DISPLAY]\r\nTEXTURE_MAX_LOAD=1024\r\n");
            // The saved settings carry an empty fsxcfg value, so the replace points it at this
            // test's cfg file.
            File.WriteAllText("settings.ini", saved.Replace("fsxcfg=", "fsxcfg=" + cfg));
            try
            {
                string shown = "";
                When<Form2>(w =>
                {
                    shown = Text(w, "txtCfg");
                    // Only the texture value is changed in the shown text before saving, so the
                    // file must then carry 4096.
                    Field<TextBox>(w, "txtCfg").Text = shown.Replace("1024", "4096");
                    Field<Button>(w, "btnSave").PerformClick();
                }, () => Invoke(form, "fSSettingsToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Contains("TEXTURE_MAX_LOAD=1024", shown);
                Assert.Contains("TEXTURE_MAX_LOAD=4096", File.ReadAllText(cfg));
            }
            finally { File.WriteAllText("settings.ini", saved); File.Delete(cfg); }
        }

        [Fact]
        public void FailureSettingsAreSavedAndReadAgain()
        {
            try
            {
                When<Form3>(w =>
                {
                    Field<CheckBox>(w, "chkAltimeter").Checked = true;
                    Field<NumericUpDown>(w, "numFailMin").Value = 5;
                    Field<NumericUpDown>(w, "numFailMax").Value = 20;
                    Field<Button>(w, "btnSave").PerformClick();
                }, () => Invoke(form, "failureToolStripMenuItem_Click", null, EventArgs.Empty));
                // The saved failure settings reach the main window's fields: only the altimeter is
                // on, and the failure time range is 5 to 20.
                Assert.True(Field<bool>(form, "altimeter"));
                Assert.False(Field<bool>(form, "heading"));
                // Field reads must name the field's own type, which is short for failMinT and
                // failMaxT.
                Assert.Equal(5, Field<short>(form, "failMinT"));
                Assert.Equal(20, Field<short>(form, "failMaxT"));
            }
            finally { File.Delete("failures.ini"); }
        }

        [Fact]
        public void ActivationOpensButNothingActivates()
        {
            // The activate click raises a message box, which is answered OK; its text is what is
            // checked.
            string seen = Answer(DialogResult.OK, () => When<Form5>(w =>
            {
                Field<Button>(w, "btnActivate").PerformClick();
                w.Close();
            }, () => Invoke(form, "actvateToolStripMenuItem_Click", null, EventArgs.Empty)));
            Assert.Contains("Could not activate", seen);
            // Exactly one analysis window must be open, and neither its access flag nor the static
            // program_access is set.
            Form4 analysis = Application.OpenForms.OfType<Form4>().Single();
            Assert.False(Field<bool>(analysis, "access"));
            Assert.False(Form4.program_access);
        }

        // The About text with the versions; the website and the manual are handed to the shell,
        // which has nothing to open them with here (caught).
        [Fact]
        public void AboutShowsTheVersionsAndHelpOpensTheManual()
        {
            string seen = Answer(DialogResult.Yes, () => Invoke(form, "aboutToolStripMenuItem_Click", null, EventArgs.Empty));
            // The expected text lists the program version, the loaded simulator, the connection
            // version and the network link state, as the scenario reports them.
            Assert.Contains("Version 7.64\nDeveloped by AlveRix\n\nLoaded sim: FSX Acceleration \nFSUIPC version: 4.965\nWideFs: not active\n", seen);
            // The regex requires the help entry, with its time, to be the last line of the log,
            // and the about entry to come anywhere before it.
            Invoke(form, "helpToolStripMenuItem_Click", null, EventArgs.Empty);
            // (the worker a test before may have started still writes its lines in between)
            Assert.Matches(@"(?s)User: about\r?\n.*\d\d:\d\d:\d\d User: help\r?\n$", Log());
        }

        [Fact]
        public void ExitAnsweredNoKeepsTheProgramRunning()
        {
            // Answering No cancels the close, so the shared window stays open for the other tests
            // and the log records the cancel.
            string seen = Answer(DialogResult.No, form.Close);
            Assert.Contains("Exit FsQC?", seen);
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);
            Assert.Contains("Cancel Exit", Log());
        }

        // No server here: the log sent when the analysis is ready fails, and that is only logged.
        [Fact]
        public void SendfileWithoutServerIsLoggedAsFailed()
        {
            // Only the log is read, and the regex matches the failure line anywhere in it.
            Assert.Matches(@"Sending file failed: temp\\Log_SU_", Log());
        }
    }
}
