/*
 * Starts the main window once with the sample scenario and once with a scenario path that does not
 * exist. It checks the status line, the aircraft and nearest-airport labels and the log, and that
 * the connect timer keeps running when nothing is found.
 */
using System.IO;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartWithSimulatorConnectsAndShowsItsValues()
        {
            var form = Start(Scenario("start"));
            try
            {
                // The status loop's steady line once the start's own messages have passed.
                Assert.True(PumpUntil(() => Text(form, "lblProgres") == "Connected to FSX  Aircraft Parked, Flight Analysis is Standby"), Text(form, "lblProgres"));
                Assert.Equal("Boeing 737-800 Sample", Text(form, "lblAircraft"));
                Assert.Contains("LGAV", Text(form, "lblIcaoNear"));
                Assert.Contains("Connected to FSUIPC and FSX", Log());
            }
            finally { Stop(); }
        }

        [Fact]
        public void StartWithoutSimulatorSaysNotConnectedAndRetries()
        {
            // A scenario file that does not exist gives the program nothing to connect to.
            var form = Start(Path.Combine(Dir, "no-such-scenario.sim"));
            try
            {
                Assert.True(PumpUntil(() => Text(form, "lblProgres") == "Not Connected to FS, trying to connect"), Text(form, "lblProgres"));
                // The timer staying enabled is what makes connecting be tried again.
                Assert.True(Field<System.Windows.Forms.Timer>(form, "timerFSUIPC").Enabled);
            }
            finally { Stop(); }
        }
    }
}
