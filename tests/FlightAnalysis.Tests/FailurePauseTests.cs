// Jobs of the main window, part 2: random and manual failures, and the pause at N miles from the
// destination. One started window serves the tests of this class.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// <summary>
    /// Shared by every test in FailurePauseTests through IClassFixture, so all of them run against
    /// one started main window and each must put back what it changes.
    /// </summary>
    public class FailureWindow : IDisposable
    {
        /// <summary>
        /// Started on the "failures" scenario when the fixture is built; the tests reach the
        /// window's fields and buttons by name through Field, SetField and Invoke.
        /// </summary>
        public readonly MainForm Form = Start(Scenario("failures"));

        public void Dispose()
        {
            // A sound simulator, running, for the tests after these.
            try
            {
                // Every byte offset that a test below sets to 1 is written back to 0 here, so a
                // test that failed before its own cleanup leaves no instrument, engine or warning
                // byte set.
                foreach (int address in new[] { 0xB65, 0xB66, 0xB67, 0xB69, 0xB6B, 0xB6E, 0xB71, 0x36C, 0x36D })
                    SimWrite<byte>(address, 0);
                // The two short offsets the pause tests write are cleared as well; those tests
                // read 0x262 as 1 while paused. Stop runs in finally, so the window is stopped
                // even if a write throws.
                SimWrite<short>(0x262, 0);
                SimWrite<short>(0x264, 0);
            }
            finally { Stop(); }
        }
    }

    public class FailurePauseTests : IClassFixture<FailureWindow>
    {
        /// <summary>
        /// The fixture's window, which every helper below acts on.
        /// </summary>
        readonly MainForm form;

        public FailurePauseTests(FailureWindow w)
        {
            form = w.Form;
        }

        void Set(string name, object value)
        {
            SetField(form, name, value);
        }

        Button Button(string name)
        {
            return Field<Button>(form, name);
        }

        /// The failure options as Form3 saves them, then read by the program.
        void Settings(string enabled, int min, int max, int count)
        {
            // One "kind=1" or "kind=0" line per kind, 1 when the kind is in the comma-separated
            // list: "heading,pitot" gives heading=1 and pitot=1 and the other eight 0. An empty
            // list splits into one empty entry, so every kind gets 0.
            string[] kinds = { "heading", "airspeed", "altimeter", "attitude", "verticalspeed", "pitot", "engine", "fuel", "flap", "gear" };
            // The three numbers follow the kinds; the file goes to the current directory, where
            // FindFailureSettings then reads it.
            File.WriteAllLines("failures.ini", kinds.Select(k => k + "=" + (enabled.Split(',').Contains(k) ? "1" : "0"))
                .Concat(new[] { "failmin=" + min, "failmax=" + max, "maxfailures=" + count }));
            // Called directly, so the settings take effect without opening the options window
            // (Form3).
            Invoke(form, "FindFailureSettings");
        }

        /// Lets the minute the drawn failure (heading, pitot...) waits for come now, until it fired.
        void FireDrawnFailure(string kind)
        {
            // minutfail is put one under timefail (a timefail of 2.4 gives 1.4) and wait is
            // cleared before the pumping starts.
            Set("minutfail", Field<double>(form, "timefail") - 1);
            Set("wait", false);
            // zero is set to the current second on every poll, before the flag named kind + "fail"
            // is read; for "pitot" that is pitotfail. The result is asserted, so a flag that never
            // comes up fails the test.
            Assert.True(PumpUntil(() => { Set("zero", DateTime.Now.Second); return Field<bool>(form, kind + "fail"); }));
            // A second wait follows, until the field named by the kind alone (pitot) reads false.
            Assert.True(PumpUntil(() => !Field<bool>(form, kind)));
        }

        void StopFailures()
        {
            // Clicks only while the caption is not "Start Failures": a click in that state would
            // start the failures instead of stopping them.
            if (Button("button9").Text != "Start Failures")
                Button("button9").PerformClick();
        }

        /// <summary>
        /// Each row names a button, its caption while sound, its caption while failed, and the byte
        /// offset the button sets to 1 and back to 0.
        /// </summary>
        [Theory]
        [InlineData("btnAlt", "Altimeter", "Repair Alt", 0xB66)]
        [InlineData("btnAtt", "Attitude", "Repair Att", 0xB67)]
        [InlineData("btnVsp", "V-speed", "Repair Vsp", 0xB6E)]
        [InlineData("btnHdg", "Heading", "Repair Hdg", 0xB69)]
        [InlineData("btnSpd", "Speed", "Repair Spd", 0xB65)]
        [InlineData("btnPit", "Pitot", "Repair Pitot", 0xB71)]
        public void EachInstrumentButtonFailsAndRepairsItsOwnFailureByte(string button, string sound, string failed, int address)
        {
            // Cleared first, so the 1 asserted next can only come from the click.
            SimWrite<byte>(address, 0);
            Button(button).PerformClick();
            Assert.Equal(failed, Button(button).Text);
            Assert.Equal(1, SimRead<byte>(address));
            Assert.NotEqual(1.0, SimRead<double>(0x6038));
            // A second click on the same button puts back both its caption and the byte.
            Button(button).PerformClick();
            Assert.Equal(sound, Button(button).Text);
            Assert.Equal(0, SimRead<byte>(address));
        }

        /// <summary>
        /// Each row gives the delay text, the caption after the click, the low bit expected at
        /// 0xB6B after one timer check, and the message expected ("" for none): "0" arms the
        /// failure and shows Repair1, while an empty or non-numeric delay is refused and the
        /// caption stays Engine1.
        /// </summary>
        [Theory]
        [InlineData("0", "Repair1", 1, "")]
        [InlineData("", "Engine1", 0, "Noting filled in!")]
        [InlineData("12s", "Engine1", 0, "Only numbers allowed!")]
        public void EngineButtonArmsItsFailureForAfterTakeOff(string delay, string caption, int failed, string refusal)
        {
            SimWrite<byte>(0xB6B, 0);
            Field<TextBox>(form, "txtE1").Text = delay;
            // Answer clicks OK on any message box and returns its text, so the accepted row
            // expects an empty string.
            string seen = Answer(DialogResult.OK, () => Button("button21").PerformClick());
            Assert.Equal(caption, Button("button21").Text);
            if (refusal == "")
                Assert.Equal("", seen);
            else
                Assert.Contains(refusal, seen);
            // Airborne for one check of the engine timer.
            SimWrite<short>(0x366, 0);
            // The engine timer's tick is called directly, once, between writing 0 and 1 at 0x366,
            // so 0x366 is left at 1 for the tests after.
            Invoke(form, "timerEngineFail_Tick", null, EventArgs.Empty);
            SimWrite<short>(0x366, 1);
            // Only the low bit of the byte is compared.
            Assert.Equal(failed, SimRead<byte>(0xB6B) & 1);
            if (failed == 1)
            {
                // A second click repairs the armed engine; the byte is then polled with PumpUntil
                // rather than read once.
                Button("button21").PerformClick();
                Assert.Equal("Engine1", Button("button21").Text);
                Assert.True(PumpUntil(() => SimRead<byte>(0xB6B) == 0));
            }
        }

        [Fact]
        public void RandomFailureIsDrawnFromTheSettingsAndForcedAtItsMinute()
        {
            // Cleared, so the 2048 asserted after the start can only come from starting the
            // failures.
            SimWrite<int>(0x32F0, 0);
            SimWrite<byte>(0xB71, 0);
            // The callback runs on the options window that failureToolStripMenuItem_Click opens:
            // only pitot ticked, a failure drawn between minutes 1 and 3, at most one, saved
            // through btnSave_Click.
            When<Form3>(f =>
            {
                foreach (string box in new[] { "chkHeading", "chkAirspeed", "chkAltimeter", "chkAttitude", "chkVerticalspeed", "chkPitot", "chkEngine", "chkFuel", "chkFlap", "chkGear" })
                    Field<CheckBox>(f, box).Checked = box == "chkPitot";
                Field<NumericUpDown>(f, "numFailMin").Value = 1;
                Field<NumericUpDown>(f, "numFailMax").Value = 3;
                Field<NumericUpDown>(f, "numMaxFailures").Value = 1;
                Invoke(f, "btnSave_Click", null, EventArgs.Empty);
            }, () => Invoke(form, "failureToolStripMenuItem_Click", null, EventArgs.Empty));
            try
            {
                Button("button9").PerformClick();
                Assert.Equal("Stop Failures", Button("button9").Text);
                // With pitot the only kind, the drawn number is 6; the theory further down has
                // heading as 1.
                Assert.Equal(6, Field<int>(form, "numfail"));
                // For minutes 1 to 3 the minute falls between 2 and 3, the min + 1 to max range
                // checked by FailureMinuteIsDrawnAfterTheFirstAndUpToTheLastMinute.
                Assert.InRange(Field<double>(form, "timefail"), 2, 3);
                // The options menu stays disabled while failures run; stopping enables it again.
                Assert.False(Field<ToolStripMenuItem>(form, "failureToolStripMenuItem").Enabled);
                Assert.Equal(2048, SimRead<int>(0x32F0));

                FireDrawnFailure("pitot");
                Assert.Equal(1, SimRead<byte>(0xB71));
                Assert.StartsWith("at: ", Field<string>(form, "pitotfailInfo"));
                // Max failures 1: no other failure is drawn.
                Assert.Equal(0, Field<int>(form, "numfail"));

                // Stopping also clears the pitotfail flag and the failure timer, not just the
                // caption.
                Button("button9").PerformClick();
                Assert.Equal("Start Failures", Button("button9").Text);
                Assert.False(Field<bool>(form, "pitotfail"));
                Assert.False(Field<Timer>(form, "timerFailure").Enabled);
                Assert.True(Field<ToolStripMenuItem>(form, "failureToolStripMenuItem").Enabled);
            }
            finally { StopFailures(); }
        }

        [Fact]
        public void StartFailuresWithNoneSetIsRefused()
        {
            // An empty list writes 0 for every kind.
            Settings("", 1, 60, 1);
            string seen = Answer(DialogResult.OK, () => Button("button9").PerformClick());
            Assert.Contains("There are no failures been set.", seen);
            Assert.False(Field<Timer>(form, "timerFailure").Enabled);
            // Stops the failures in case the click started them after all.
            StopFailures();
        }

        /// <summary>
        /// The minute lies from min + 1 to max: 1 and 2 allow only 2, 5 and 6 only 6, and 3 and 40
        /// anything from 4 to 40.
        /// </summary>
        [Theory]
        [InlineData(1, 2)]
        [InlineData(5, 6)]
        [InlineData(3, 40)]
        public void FailureMinuteIsDrawnAfterTheFirstAndUpToTheLastMinute(int min, int max)
        {
            Settings("pitot", min, max, 1);
            Button("button9").PerformClick();
            try
            {
                Assert.InRange(Field<double>(form, "timefail"), min + 1, max);
            }
            finally { StopFailures(); }
        }

        /// <summary>
        /// With both kinds enabled either may be drawn first; once it fires, a limit of 2 draws the
        /// other and a limit of 1 leaves numfail at 0.
        /// </summary>
        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void AfterAFailureTheNextKindIsDrawnWhileMaxFailuresAllows(int count, bool next)
        {
            Settings("heading,pitot", 1, 30, count);
            Button("button9").PerformClick();
            try
            {
                int first = Field<int>(form, "numfail");
                FireDrawnFailure(first == 1 ? "heading" : "pitot");
                // Heading is number 1 and pitot 6, so 7 - first is the other kind: a first of 1
                // expects 6, a first of 6 expects 1.
                Assert.Equal(next ? 7 - first : 0, Field<int>(form, "numfail"));
            }
            finally { StopFailures(); }
        }

        /// <summary>
        /// Gear 3 is freed by a bank of -60 and gear 4 by +60; banking the other way leaves it
        /// stuck.
        /// </summary>
        [Theory]
        [InlineData(3, -60, true)]
        [InlineData(3, 60, false)]
        [InlineData(4, 60, true)]
        [InlineData(4, -60, false)]
        public void StuckSideGearIsFreedByBankingAwayFromIt(int gear, int bank, bool freed)
        {
            // The bank goes in scaled by 10,000,000, so -60 is written as -600,000,000, still
            // inside int range.
            SimWrite(0x57C, bank * 10000000);
            Set("gearfail", true);
            Set("ge", true);
            Set("wichgear", (double)gear);
            try
            {
                // A single tick, called directly, decides it: freed means gearfail came back
                // false.
                Invoke(form, "timerFailure_Tick", null, EventArgs.Empty);
                Assert.Equal(freed, !Field<bool>(form, "gearfail"));
            }
            finally
            {
                // Put back even when an assert fails, so the following tests start with no gear
                // failure and level wings.
                Set("gearfail", false);
                Set("ge", false);
                SimWrite(0x57C, 0);
            }
        }

        [Fact]
        public void SimulatorIsPausedNearTheDestinationAndUnpaused()
        {
            // Cleared first, so the 1 read later comes from this pause.
            SimWrite<short>(0x262, 0);
            Field<TextBox>(form, "txtPauseDest").Text = "200";
            // The caption "Stop Pause FS" shows the pause is armed but not yet taken.
            Button("button11").PerformClick();
            Assert.Equal("Stop Pause FS", Button("button11").Text);
            // 166 Nm from LGIR: the pause is written, and the simulator pauses.
            Assert.True(PumpUntil(() => Button("button11").Text == "UnPause FS"));
            Assert.Equal(1, SimRead<short>(0x262));
            // The message at 0x3380 is read as up to 128 characters.
            Assert.StartsWith("At your request FS is Paused", SimRead<string>(0x3380, 128));

            // A click while paused unpauses: the caption goes back and 0x262 returns to 0.
            Button("button11").PerformClick();
            Assert.Equal("Pause FS when", Button("button11").Text);
            Assert.Equal(0, SimRead<short>(0x262));

            // Paused again, then unpaused in the simulator itself: the button follows it.
            Button("button11").PerformClick();
            Assert.True(PumpUntil(() => Button("button11").Text == "UnPause FS"));
            SimWrite<short>(0x264, 0);
            // Only the caption is polled; the message at 0x3380 is then checked to say UnPaused.
            Assert.True(PumpUntil(() => Button("button11").Text == "Pause FS when"));
            Assert.StartsWith("At your request FS is UnPaused", SimRead<string>(0x3380, 128));
        }

        [Theory]
        [InlineData(0x36C)]
        [InlineData(0x36D)]
        public void StallOrOverspeedPausesWhileThePauseIsSet(int warning)
        {
            // 100 miles is below the 166 from LGIR, so the distance alone does not pause; the 0
            // asserted next shows this, and the pause that follows comes from the warning byte.
            Field<TextBox>(form, "txtPauseDest").Text = "100";
            Button("button11").PerformClick();
            try
            {
                Assert.Equal(0, SimRead<short>(0x262));
                SimWrite<byte>(warning, 1);
                Assert.True(PumpUntil(() => SimRead<short>(0x262) == 1));
            }
            finally
            {
                // The warning is cleared before the click that disarms the pause, then 0x262 is
                // put back to 0.
                SimWrite<byte>(warning, 0);
                Button("button11").PerformClick();
                SimWrite<short>(0x262, 0);
            }
        }

        /// <summary>
        /// Empty, non-numeric and over-900 distances are each refused with their own message, and
        /// the caption staying "Pause FS when" shows nothing was armed.
        /// </summary>
        [Theory]
        [InlineData("", "Noting filled in!")]
        [InlineData("12a", "Only numbers allowed!")]
        [InlineData("901", "Maximum is 900")]
        public void PauseDistanceIsRefusedUnlessAWholeNumberUpTo900(string miles, string refusal)
        {
            Field<TextBox>(form, "txtPauseDest").Text = miles;
            string seen = Answer(DialogResult.OK, () => Button("button11").PerformClick());
            Assert.Contains(refusal, seen);
            Assert.Equal("Pause FS when", Button("button11").Text);
        }
    }
}
