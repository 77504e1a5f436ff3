using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;
using static FlightAnalysis.Tests.SimHelp;

namespace FlightAnalysis.Tests
{
    /// Fuel and payload of the main window against the parked sample: 50 % in both main tanks of
    /// 1288 gal, 25 % of a 4299 gal centre tank, 6.70 lbs per gallon; four stations (340, 2000,
    /// 15000, 2660 lbs), shown in kg as settings.ini asks.
    public class FuelPayloadTests
    {
        /// A tank level as the simulator holds it: percent * 128 * 65536 / 100.
        static double Level(int percent) => percent * 128 * 65536 / 100;

        [Fact]
        public void GetFuelShowsEachTankInEveryUnitAndTheWeights()
        {
            var form = Ready(Scenario("fuel"));
            try
            {
                Invoke(form, "GetFuel_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "644", "1,957", "4,315", "2,438", "50" }, Texts(form, "lblFuelL", "lblKiloL", "lblLBSL", "lblLiterL", "txtFuelL"));
                Assert.Equal(new[] { "1,075", "3,267", "7,202", "4,069", "25" }, Texts(form, "lblFuelC", "lblKiloC", "lblLBSC", "lblLiterC", "txtFuelC"));
                Assert.Equal(new[] { "2,363", "7,181", "15,832", "8,945", "42" }, Texts(form, "lblTotaalGallon", "lblTotaalKilo", "lblTotaalLBS", "lblTotaalLiter", "txtTotalprocent"));
                Assert.Equal(new[] { "174,200", "91,300", "20,000", "15,832", "127,132" }, Texts(form, "lblMaxGrossweight", "lblEmptyweight", "lblPayLoad", "lblFuelWeight", "lblGrossWeight"));
                Assert.Equal(new[] { "79,016", "41,413", "9,072", "7,246", "57,731" }, Texts(form, "lblMaxGrossKilo", "lblEmptyKilo", "lblPayLoadKilo", "lblFuelWeightKilo", "lblGrossWeightKilo"));
            }
            finally { StopFresh(); }
        }

        [Fact]
        public void FuelPerTankIsSetByEnterAndShownOnTheNextTick()
        {
            var form = Ready(Scenario("fuelset"));
            try
            {
                Field<TextBox>(form, "txtFuelL").Text = "80";
                Enter(form, "txtFuelc_KeyDown", "txtFuelL");
                Assert.Equal(new[] { Level(80), Level(25), Level(50) }, Sim(form, "FuelL", "FuelC", "FuelR"));
                Pump(1200);
                Assert.Equal("1,030", Text(form, "lblFuelL"));
            }
            finally { StopFresh(); }
        }

        [Fact]
        public void AllTanksAreSetToOnePercentByEnterAndFilledByTanksFull()
        {
            var form = Ready(Scenario("fuelall"));
            try
            {
                Field<TextBox>(form, "txtFuelAll").Text = "30";
                Enter(form, "txtFuelAll_KeyDown", "txtFuelAll");
                Assert.Equal(new[] { Level(30), Level(30), Level(30) }, Sim(form, "FuelL", "FuelC", "FuelR"));
                Field<Button>(form, "button15").PerformClick();
                Assert.Equal(new[] { Level(100), Level(100), Level(100) }, Sim(form, "FuelL", "FuelC", "FuelR"));
            }
            finally { StopFresh(); }
        }

        [Fact]
        public void AfterTaxiOutFuelAndTimeWaitForTheConfirmation()
        {
            var form = Ready(Scenario("taxi"));
            try
            {
                Form4.taxiout = "10 : 30";
                Field<TextBox>(form, "txtFuelL").Text = "70";
                Assert.Contains("change the fuel", Reply(DialogResult.No, () => Enter(form, "txtFuelc_KeyDown", "txtFuelL")));
                Assert.Equal(new[] { Level(50) }, Sim(form, "FuelL"));
                Field<TextBox>(form, "txtSetHour").Text = "14";
                Assert.Contains("change the time", Reply(DialogResult.No, () => Enter(form, "txtSetHour_KeyDown", "txtSetHour")));
                Assert.Equal(new[] { 10.0 }, Sim(form, "LocalHour"));
                // The box stays open over a tick of the status loop, which must not undo the 70.
                Field<TextBox>(form, "txtFuelL").Text = "70";
                Assert.Contains("change the fuel", Reply(DialogResult.Yes, () => Enter(form, "txtFuelc_KeyDown", "txtFuelL"), 1500));
                Assert.Equal(new[] { Level(70) }, Sim(form, "FuelL"));
            }
            finally { StopFresh(); }
        }

        [Fact]
        public void PayloadStationsAreShownAndSetInKgAndShownInLbs()
        {
            var form = Ready(Scenario("payload"));
            try
            {
                Assert.Equal(new[] { "Crew", "154", "Cargo", "1207", "9,072", "Kg." }, Texts(form, "lblStation1", "txtStation1V", "lblStation4", "txtStation4V", "lblTotaalPayload", "lblKiloLBS"));
                Field<TextBox>(form, "txtStation1V").Text = "100";
                Enter(form, "txtPayload_KeyDown", "txtStation1V");
                Assert.Equal(new[] { 220.0 }, Sim(form, "valuestat1"));
                Field<RadioButton>(form, "rbLbs").Checked = true;
                Assert.Equal(new[] { "220", "2661", "19,881", "Lbs." }, Texts(form, "txtStation1V", "txtStation4V", "lblTotaalPayload", "lblKiloLBS"));
            }
            finally { StopFresh(); }
        }
    }

    /// Helpers of these tests: a ready start and a fresh stop, the Enter key in a box, the
    /// simulator memory written as the simulator does and read back as the program does, and the
    /// message boxes answered.
    static class SimHelp
    {
        /// Starts the main window as Start does, from the static state of a new process, and waits
        /// until it is ready for the user: the airports are loaded, the analysis window is open and
        /// the status loop has ticked (the status line of an FSX start does not always say
        /// "Connected").
        public static MainForm Ready(string scenario)
        {
            Fresh();
            Directory.SetCurrentDirectory(Dir);
            Directory.CreateDirectory("temp");
            Environment.SetEnvironmentVariable("FSUIPC_SIM", scenario);
            MainForm form = new MainForm();
            form.Show();
            PumpUntil(() => MainForm.runwaysLoaded && Form4.form4open && Field<Timer>(form, "timer1").Enabled, 20000);
            Pump(1100);
            return form;
        }

        /// Disposes the windows and leaves the static state of a new process to the next test.
        public static void StopFresh()
        {
            Stop();
            Fresh();
        }

        /// The program keeps much of its state in statics (the sim version, the analysis window
        /// opened once per process, its flags): they are set back as a new process has them
        /// (flags, numbers and texts cleared, then the static initializers run again).
        static void Fresh()
        {
            foreach (Type type in new[] { typeof(MainForm), typeof(Form4) })
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && (field.FieldType.IsValueType || field.FieldType == typeof(string)))
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                type.TypeInitializer.Invoke(null, null);
            }
        }

        public static void Enter(object form, string handler, string box)
        {
            Invoke(form, handler, Field<Control>(form, box), new KeyEventArgs(Keys.Return));
        }

        public static string[] Texts(object form, params string[] controls)
        {
            return controls.Select(c => Text(form, c)).ToArray();
        }

        /// Writes a value into the simulator memory, as the simulator itself changes it.
        public static void SimWrite<T>(int address, T value)
        {
            new FSUIPC.Offset<T>(address, typeof(T) == typeof(string) ? 256 : 0).Value = value;
            FSUIPC.FSUIPCConnection.Process();
        }

        /// Processes the link, then reads the named offsets of the form.
        public static double[] Sim(object form, params string[] offsets)
        {
            FSUIPC.FSUIPCConnection.Process();
            return offsets.Select(o => { object f = Field<object>(form, o); return Convert.ToDouble(f.GetType().GetProperty("Value").GetValue(f)); }).ToArray();
        }

        /// Answers every message box that opens with the given button after the given time and
        /// returns the texts the boxes showed.
        public static string Reply(DialogResult answer, Action action, int ms = 200)
        {
            string seen = "";
            Timer timer = new Timer { Interval = ms };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen += Field<string>(box, "msgbox_text") + "\n";
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return seen;
        }
    }
}
