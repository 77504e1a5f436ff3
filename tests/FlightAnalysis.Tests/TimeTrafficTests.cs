/*
 * Writes time, date and traffic densities through the main window's handlers and reads them back
 * as simulator values. It also checks the freeze toggle and the weather labels. Each test starts
 * its own window and stops it in finally.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// Time and date, AI traffic and the weather display of the main window.
    public class TimeTrafficTests
    {
        [Fact]
        public void TypedTimeAndDateThenSystemTimeAndDateAreWrittenAndFreezeToggles()
        {
            var form = Start(Scenario("time"));
            try
            {
                string[] boxes = { "txtSetHour", "txtSetMinut", "txtDay", "txtMonth", "txtYear" };
                string[] typed = { "14", "45", "20", "07", "2026" };
                for (int i = 0; i < boxes.Length; i++)
                    Field<TextBox>(form, boxes[i]).Text = typed[i];
                // Enter in the year box sends all five boxes at once, time and date together.
                Enter(form, "txtSetHour_KeyDown", "txtYear");
                // The typed day and month become day of year 201: the six months before hold 181
                // days, plus 20.
                Assert.Equal(new[] { 14.0, 45, 201, 2026 }, Offsets(form, "LocalHour", "LocalMinut", "DayYear", "Year"));
                // The clock label follows on the next status tick, not at the write.
                Pump(1200);
                Assert.Equal("14 : 45 : 00", Text(form, "label57"));
                Field<TextBox>(form, "txtMonth").Text = "13";
                Assert.Contains("Date is not correct filled in!", Answer(DialogResult.OK, () => Field<Button>(form, "button14").PerformClick()));
                // A month of 13 is refused, and day of year and year keep the values just written.
                Assert.Equal(new[] { 201.0, 2026 }, Offsets(form, "DayYear", "Year"));

                Invoke(form, "btnSystemTime_Click", null, EventArgs.Empty);
                Invoke(form, "btnSetSystemDate_Click", null, EventArgs.Empty);
                DateTime now = DateTime.Now;
                // Both buttons write the computer's clock, and only hour, day of year and year are
                // compared, not minutes.
                Assert.Equal(new double[] { now.Hour, now.DayOfYear, now.Year }, Offsets(form, "LocalHour", "DayYear", "Year"));

                Field<Button>(form, "btnFreeze").PerformClick();
                // Each click flips the freeze timer: on after the first, off after the second.
                Assert.True(Field<Timer>(form, "timerFreezeFs").Enabled);
                Field<Button>(form, "btnFreeze").PerformClick();
                Assert.False(Field<Timer>(form, "timerFreezeFs").Enabled);
            }
            finally { Stop(); }
        }

        [Fact]
        public void TrafficIsSetByEnterAndWeatherIsReadByItsButton()
        {
            var form = Start(Scenario("traffic"));
            try
            {
                Assert.Equal(new[] { "60", "30", "20" }, Texts(form, "txtAirline", "txtGeneral", "txtShip"));
                Field<TextBox>(form, "txtAirline").Text = "80";
                Field<TextBox>(form, "txtGeneral").Text = "45";
                // Enter in one traffic box sends the airline and general densities together.
                Enter(form, "txtTraffic_KeyDown", "txtGeneral");
                Assert.Equal(new[] { 80.0, 45 }, Offsets(form, "airlin", "genera"));

                // The byte written into the running scenario is taken up by the weather read that
                // the button makes.
                SimWrite<byte>(0x255, 2);
                Field<Button>(form, "button4").PerformClick();
                Assert.Equal(new[] { "2", "3", "2" }, Texts(form, "lblCloudDetail", "lblCloudDensity", "lblThermal"));
            }
            finally { Stop(); }
        }
    }
}
