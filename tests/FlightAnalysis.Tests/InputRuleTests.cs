/*
 * Checks that the main window refuses bad fuel, payload, traffic and time input with its message
 * and writes nothing to the simulator. One parked window is shared by every case through a class
 * fixture. Each case therefore restores the box it typed into whatever the outcome, so the next
 * case starts from the sample text. A separate test starts an airborne scenario and checks that
 * fuel and payload are refused there and that automatic traffic lowers the densities.
 */
using System;
using System.Windows.Forms;
using FsQC;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// The parked main window, started once for the input rule cases (none of them writes).
    public sealed class ParkedWindow : IDisposable
    {
        /// <summary>
        /// Started once when xUnit builds the fixture, before the first case of the class, and
        /// stopped by Dispose after the last one.
        /// </summary>
        public readonly MainForm Form = Start(Scenario("rules"));

        public void Dispose()
        {
            Stop();
        }
    }

    /// The refusals the fuel, payload, traffic and time jobs rest on.
    public class InputRuleTests : IClassFixture<ParkedWindow>
    {
        readonly MainForm form;

        public InputRuleTests(ParkedWindow window)
        {
            form = window.Form;
        }

        /// <summary>
        /// The kept values are the sample's: 4194304 is the 50 % tank level (50 * 128 * 65536 /
        /// 100), then 340 lbs on station 1, airline traffic 60, hour 10 and day of year 160. "5O"
        /// and "1O" hold a letter O, and "-5" is refused as not a number rather than by the range
        /// check.
        /// </summary>
        [Theory]
        [InlineData("txtFuelL", "", "txtSetFuel_Click", "Noting filled in!", "FuelL", 4194304)]
        [InlineData("txtFuelL", "5O", "txtSetFuel_Click", "Only numbers allowed!", "FuelL", 4194304)]
        [InlineData("txtFuelL", "101", "txtSetFuel_Click", "Not lower then 0 or higher then 100!", "FuelL", 4194304)]
        [InlineData("txtStation1V", "1a", "button1_Click_2", "Only numbers allowed!", "valuestat1", 340)]
        [InlineData("txtAirline", "-5", "button6_Click", "Only numbers allowed!", "airlin", 60)]
        [InlineData("txtAirline", "101", "button6_Click", "Not lower then 0 or higher then 100!", "airlin", 60)]
        [InlineData("txtSetHour", "24", "SetHour_Click", "Time is not correct filled in!", "LocalHour", 10)]
        [InlineData("txtSetHour", "1O", "SetHour_Click", "Wrong time or date input!", "LocalHour", 10)]
        [InlineData("txtMonth", "13", "SetHour_Click", "Wrong time or date input!", "DayYear", 160)]
        public void BadInputIsRefusedWithItsMessageAndNothingIsWritten(string box, string text, string handler, string message, string offset, double kept)
        {
            TextBox input = Field<TextBox>(form, box);
            string before = input.Text;
            try
            {
                input.Text = text;
                // The message box is answered OK and its text returned, so the handler runs to its
                // end before the value is read back.
                Assert.Contains(message, Answer(DialogResult.OK, () => Invoke(form, handler, null, EventArgs.Empty)));
                Assert.Equal(new[] { kept }, Offsets(form, offset));
            }
            finally { input.Text = before; }
        }
    }

    public class AirborneTests
    {
        [Fact]
        public void AirborneFuelAndPayloadAreRefusedAndAutoTrafficLowersTheDensityAtLowFrameRate()
        {
            // Two extra scenario lines set simulator values on top of the sample for this case
            // only.
            var form = Start(Scenario("airborne", "0 0x0366 short 0", "0 0x0274 short 2730"));
            try
            {
                Field<TextBox>(form, "txtFuelL").Text = "80";
                Assert.Contains("You can't refueling in the air!!!", Answer(DialogResult.OK, () => Field<Button>(form, "SetFuel").PerformClick()));
                Field<TextBox>(form, "txtStation1V").Text = "100";
                Assert.Contains("in the air!!!", Answer(DialogResult.OK, () => Field<Button>(form, "btnSetPayload").PerformClick()));
                // Neither refusal writes anything: the left tank keeps 4194304 and station 1 keeps
                // 340.
                Assert.Equal(new[] { 4194304.0, 340 }, Offsets(form, "FuelL", "valuestat1"));

                Field<CheckBox>(form, "cbAutoTraffic").Checked = true;
                // Automatic traffic acts in the status loop, so the test pumps until the airline
                // box shows 55 rather than checking right after the click.
                Assert.True(PumpUntil(() => Text(form, "txtAirline") == "55"));
                // Both densities are written: airline goes from 60 to 55 and general aviation to
                // 25.
                Assert.Equal(new[] { 55.0, 25 }, Offsets(form, "airlin", "genera"));
            }
            finally { Stop(); }
        }
    }
}
