using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;
using static FlightAnalysis.Tests.WindowsRun;

namespace FlightAnalysis.Tests
{
    public static class WindowsRun
    {
        /// Starts the main window as Program.Main does and pumps until ready(), by default until the
        /// analysis and its flight chart are open (Form4 opens once per process: MainForm.firstStart).
        public static MainForm Open(string scenario, Func<bool> ready = null)
        {
            Directory.SetCurrentDirectory(Dir);
            Directory.CreateDirectory("temp");
            Environment.SetEnvironmentVariable("FSUIPC_SIM", scenario);
            if (ready == null)
                MainForm.firstStart = false;
            MainForm form = new MainForm();
            form.Show();
            PumpUntil(ready ?? (() => Application.OpenForms.OfType<FlightChart>().Any()), 30000);
            return form;
        }

        /// Runs open(); once a T window is open, runs step on it (posted, as a click would be);
        /// answers the message boxes in turn with the answers (the last one repeats) and returns their texts.
        public static string Modal<T>(Action open, Action<T> step, params DialogResult[] answers) where T : Form
        {
            string seen = "";
            int n = 0;
            bool done = step == null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen += Field<string>(box, "msgbox_text") + "\n";
                    box.DialogResult = answers[Math.Min(n++, answers.Length - 1)];
                }
                T window = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (!done && window != null)
                {
                    done = true;
                    window.BeginInvoke(step, window);
                }
            };
            timer.Start();
            try { open(); Pump(300); } finally { timer.Dispose(); }
            return seen;
        }

        /// Stop(), after ending the recorder on its own thread (its own message loop, Form4), and
        /// forgets the simulator found, so that a next start in this process finds it again.
        public static void Close()
        {
            foreach (FormRecord recorder in Application.OpenForms.OfType<FormRecord>().ToList())
                recorder.Invoke(new Action(recorder.Close));
            Stop();
            MainForm.simversion = "FS";
        }

        public static string Log()
        {
            return File.ReadAllText("temp\\Log.txt");
        }
    }

    /// The parked sample with two nearest airports, one AI aircraft (TCAS tables) and the traffic
    /// densities, one flight report in the logbook, started once for the tests of this class.
    public class WindowsFixture : IDisposable
    {
        public const string Report = "Flight Reports\\2026-06-09__10-30__LGAV-to-LGIR.pdf";
        public MainForm Form;

        public WindowsFixture()
        {
            Environment.SetEnvironmentVariable("UPDATE_SERVER", null);
            File.WriteAllText(Path.Combine(Dir, Report), "");
            byte[] ai = new byte[40];
            BitConverter.GetBytes(1).CopyTo(ai, 0);
            BitConverter.GetBytes(37.95f).CopyTo(ai, 4);
            BitConverter.GetBytes(23.90f).CopyTo(ai, 8);
            BitConverter.GetBytes(3000f).CopyTo(ai, 12);
            BitConverter.GetBytes((short)250).CopyTo(ai, 18);
            System.Text.Encoding.ASCII.GetBytes("OAL123").CopyTo(ai, 22);
            Form = Open(Scenario("windows",
                "0 0x0658 string \"LGAV\"", "0 0x0668 float 0.95", "0 0x066C string \"LGIR\"", "0 0x067C float 148.2",
                "0 0xF080 byte[] " + BitConverter.ToString(ai).Replace("-", ""),
                "0 0xD840 byte[] " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("LGAVLGIR")).Replace("-", ""),
                "0 0x0250 byte 40", "0 0x0251 byte 30"));
        }

        public void Dispose()
        {
            Close();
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
            Type type = typeof(MainForm).Assembly.GetType("FsQC." + window);
            Invoke(form, click, null, EventArgs.Empty);
            Pump(300);
            Invoke(form, click, null, EventArgs.Empty);
            Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.GetType() == type).ToArray();
            Assert.Single(open);
            if (flag != null)
                Assert.True(PumpUntil(() => !Field<bool>(flag == "restore4" ? (object)form : open[0], flag), 3000));
            if (control != null)
                Assert.Contains(shows, Shown(open[0], control));
        }

        [Fact]
        public void LandingShotsShowsTheScreenshotsTaken()
        {
            using (Bitmap shot = new Bitmap(40, 30))
                shot.Save("temp//screenshot5.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            File.Delete("temp//screenshot1.jpg");
            Image at500 = null;
            string at100 = "";
            Modal<FormScreenShot>(() => Invoke(form, "btnLandingShots_Click", null, EventArgs.Empty), w =>
            {
                at500 = Field<PictureBox>(w, "pictureBox5").Image;
                at100 = Text(w, "label1");
                w.Close();
            });
            Assert.NotNull(at500);
            Assert.Equal("100 ft (no screenshot yet)", at100);
        }

        [Fact]
        public void SettingsAreSavedAndReadAgain()
        {
            string saved = File.ReadAllText("settings.ini");
            try
            {
                Modal<Form1>(() => Invoke(form, "fQCSettingsToolStripMenuItem_Click", null, EventArgs.Empty), w =>
                {
                    Field<RadioButton>(w, "rbLbs").Checked = true;
                    Field<CheckBox>(w, "chkThousend").Checked = false;
                    Field<CheckBox>(w, "chkSystemDate").Checked = true;
                    Field<Button>(w, "btnSave").PerformClick();
                });
                Assert.Equal(new[] { "weight=0", "thousend=0", "systemdate=1" }, File.ReadAllLines("settings.ini").Take(3));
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
            File.WriteAllText("settings.ini", saved.Replace("fsxcfg=", "fsxcfg=" + cfg));
            try
            {
                string shown = "";
                Modal<Form2>(() => Invoke(form, "fSSettingsToolStripMenuItem_Click", null, EventArgs.Empty), w =>
                {
                    shown = Text(w, "txtCfg");
                    Field<TextBox>(w, "txtCfg").Text = shown.Replace("1024", "4096");
                    Field<Button>(w, "btnSave").PerformClick();
                });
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
                Modal<Form3>(() => Invoke(form, "failureToolStripMenuItem_Click", null, EventArgs.Empty), w =>
                {
                    Field<CheckBox>(w, "chkAltimeter").Checked = true;
                    Field<NumericUpDown>(w, "numFailMin").Value = 5;
                    Field<NumericUpDown>(w, "numFailMax").Value = 20;
                    Field<Button>(w, "btnSave").PerformClick();
                });
                Assert.True(Field<bool>(form, "altimeter"));
                Assert.False(Field<bool>(form, "heading"));
                Assert.Equal(5, Field<short>(form, "failMinT"));
                Assert.Equal(20, Field<short>(form, "failMaxT"));
            }
            finally { File.Delete("failures.ini"); }
        }

        [Fact]
        public void ActivationOpensButNothingActivates()
        {
            string seen = Modal<Form5>(() => Invoke(form, "actvateToolStripMenuItem_Click", null, EventArgs.Empty), w =>
            {
                Field<Button>(w, "btnActivate").PerformClick();
                w.Close();
            }, DialogResult.OK);
            Assert.Contains("Could not activate", seen);
            Form4 analysis = Application.OpenForms.OfType<Form4>().Single();
            Assert.False(Field<bool>(analysis, "access"));
            Assert.False(Form4.program_access);
        }

        // The About text with the versions; the website and the manual are handed to the shell,
        // which has nothing to open them with here (caught).
        [Fact]
        public void AboutShowsTheVersionsAndHelpOpensTheManual()
        {
            string seen = Modal<Form>(() => Invoke(form, "aboutToolStripMenuItem_Click", null, EventArgs.Empty), null, DialogResult.Yes);
            Assert.Contains("Version 7.64\nDeveloped by AlveRix\n\nLoaded sim: FSX Acceleration \nFSUIPC version: 4.965\nWideFs: not active\n", seen);
            Invoke(form, "helpToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Matches(@"User: about\r?\n\d\d:\d\d:\d\d User: help\r?\n$", Log());
        }

        [Fact]
        public void ExitAnsweredNoKeepsTheProgramRunning()
        {
            string seen = Modal<Form>(() => form.Close(), null, DialogResult.No);
            Assert.Contains("Exit FsQC?", seen);
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);
            Assert.Contains("Cancel Exit", Log());
        }

        // No server here: the log sent when the analysis is ready fails, and that is only logged.
        [Fact]
        public void SendfileWithoutServerIsLoggedAsFailed()
        {
            Assert.Matches(@"Sending file failed: temp\\Log_SU_", Log());
        }
    }
}
