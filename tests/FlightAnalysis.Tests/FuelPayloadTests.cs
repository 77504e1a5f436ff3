/*
 * Drives the main window's fuel and payload handlers by name against a started sample, then checks
 * labels, text boxes and the simulator values read back by name. Each test starts its own window
 * from a named scenario and stops it in finally, so a failing assertion still leaves no window
 * running for the next test. Writes happen on Enter or a click. Labels fed from the simulator
 * change only once the status loop has ticked, which is why some tests pump messages before
 * reading a label.
 */
using System;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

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
            var form = Start(Scenario("fuel"));
            try
            {
                Invoke(form, "GetFuel_Click", null, EventArgs.Empty);
                // Each main tank at 50 % of 1288 gal holds 644 gal, and 644 * 6.70 = 4314.8 lbs,
                // which is shown rounded with a thousands separator as 4,315.
                Assert.Equal(new[] { "644", "1,957", "4,315", "2,438", "50" }, Texts(form, "lblFuelL", "lblKiloL", "lblLBSL", "lblLiterL", "txtFuelL"));
                Assert.Equal(new[] { "1,075", "3,267", "7,202", "4,069", "25" }, Texts(form, "lblFuelC", "lblKiloC", "lblLBSC", "lblLiterC", "txtFuelC"));
                // Totals add the tanks (644 + 644 + 1075 = 2363 gal). The expected 42 % equals the
                // rounded mean of 50, 50 and 25, not the share of the 6875 gal capacity, which
                // would be about 34 %.
                Assert.Equal(new[] { "2,363", "7,181", "15,832", "8,945", "42" }, Texts(form, "lblTotaalGallon", "lblTotaalKilo", "lblTotaalLBS", "lblTotaalLiter", "txtTotalprocent"));
                // Gross weight is empty plus payload plus fuel: 91,300 + 20,000 + 15,832 = 127,132
                // lbs, and the payload is the sum of the four stations.
                Assert.Equal(new[] { "174,200", "91,300", "20,000", "15,832", "127,132" }, Texts(form, "lblMaxGrossweight", "lblEmptyweight", "lblPayLoad", "lblFuelWeight", "lblGrossWeight"));
                Assert.Equal(new[] { "79,016", "41,413", "9,072", "7,181", "57,666" }, Texts(form, "lblMaxGrossKilo", "lblEmptyKilo", "lblPayLoadKilo", "lblFuelWeightKilo", "lblGrossWeightKilo"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void FuelPerTankIsSetByEnterAndShownOnTheNextTick()
        {
            var form = Start(Scenario("fuelset"));
            try
            {
                Field<TextBox>(form, "txtFuelL").Text = "80";
                Enter(form, "txtFuelc_KeyDown", "txtFuelL");
                // Level divides as integers before it becomes a double, so 80 % gives 6710886 and
                // not 6710886.4. Only the left tank changes; centre and right keep the sample's 25
                // and 50 %.
                Assert.Equal(new[] { Level(80), Level(25), Level(50) }, Offsets(form, "FuelL", "FuelC", "FuelR"));
                // The label is refreshed by the status loop, not by the Enter handler, so a tick
                // must pass first: 80 % of 1288 gal is 1030.4, shown as 1,030.
                Pump(1200);
                Assert.Equal("1,030", Text(form, "lblFuelL"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void AllTanksAreSetToOnePercentByEnterAndFilledByTanksFull()
        {
            var form = Start(Scenario("fuelall"));
            try
            {
                Field<TextBox>(form, "txtFuelAll").Text = "30";
                Enter(form, "txtFuelAll_KeyDown", "txtFuelAll");
                Assert.Equal(new[] { Level(30), Level(30), Level(30) }, Offsets(form, "FuelL", "FuelC", "FuelR"));
                // One click of button15 sets all three tanks to 100 %, overriding the 30 % just
                // entered.
                Field<Button>(form, "button15").PerformClick();
                Assert.Equal(new[] { Level(100), Level(100), Level(100) }, Offsets(form, "FuelL", "FuelC", "FuelR"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void AfterTaxiOutFuelAndTimeWaitForTheConfirmation()
        {
            var form = Start(Scenario("taxi"));
            try
            {
                Form4.taxiout = "10 : 30";
                Field<TextBox>(form, "txtFuelL").Text = "70";
                // With a taxi-out time set, a fuel change asks first, and answering No must leave
                // the left tank at the sample's 50 %.
                Assert.Contains("change the fuel", Answer(DialogResult.No, () => Enter(form, "txtFuelc_KeyDown", "txtFuelL")));
                Assert.Equal(new[] { Level(50) }, Offsets(form, "FuelL"));
                Field<TextBox>(form, "txtSetHour").Text = "14";
                Assert.Contains("change the time", Answer(DialogResult.No, () => Enter(form, "txtSetHour_KeyDown", "txtSetHour")));
                // The time change is refused the same way, and the hour stays at the sample's 10.
                Assert.Equal(new[] { 10.0 }, Offsets(form, "LocalHour"));
                // The box stays open over a tick of the status loop, which must not undo the 70.
                Field<TextBox>(form, "txtFuelL").Text = "70";
                Assert.Contains("change the fuel", Answer(DialogResult.Yes, () => Enter(form, "txtFuelc_KeyDown", "txtFuelL"), 1500));
                Assert.Equal(new[] { Level(70) }, Offsets(form, "FuelL"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void PayloadStationsAreShownAndSetInKgAndShownInLbs()
        {
            var form = Start(Scenario("payload"));
            try
            {
                // Station values are shown in kg as the settings ask: 340 lbs is 154 kg, 2660 lbs
                // is 1207 kg, and the 20,000 lbs total is 9,072 kg.
                Assert.Equal(new[] { "Crew", "154", "Cargo", "1207", "9,072", "Kg." }, Texts(form, "lblStation1", "txtStation1V", "lblStation4", "txtStation4V", "lblTotaalPayload", "lblKiloLBS"));
                Field<TextBox>(form, "txtStation1V").Text = "100";
                Enter(form, "txtPayload_KeyDown", "txtStation1V");
                // A value typed in kg is written in lbs: 100 kg becomes 220.
                Assert.Equal(new[] { 220.0 }, Offsets(form, "valuestat1"));
                Field<RadioButton>(form, "rbLbs").Checked = true;
                // Switching to lbs converts the shown kg back, so station 4 goes 2660 lbs to 1207
                // kg and back to 2661 lbs through the rounding.
                Assert.Equal(new[] { "220", "2661", "19,881", "Lbs." }, Texts(form, "txtStation1V", "txtStation4V", "lblTotaalPayload", "lblKiloLBS"));
            }
            finally { Stop(); }
        }
    }
}
