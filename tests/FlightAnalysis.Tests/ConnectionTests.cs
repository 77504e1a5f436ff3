/*
 * Drives the main window's connection handling one started window per test, each on its own named
 * scenario. A test changes what the simulator reports by writing offsets or by moving the scenario
 * file away and back. It then pumps messages until the labels, log or timers respond. Each test
 * stops its window in finally, so the next one starts fresh.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static FlightAnalysis.Tests.ProgramRun;

namespace FlightAnalysis.Tests
{
    /// Connection and status loop of the main window: status line, sim clock, frame rate and
    /// aircraft labels; the lost link and the reconnect; the wait-until-ready worker.
    public class ConnectionTests
    {
        [Fact]
        public void StatusLoopShowsSimClockFrameRateAndAircraftAndTheLoadedPlan()
        {
            // The empty plan path at 0x0130 makes the status line first report that no compatible
            // plan is loaded.
            var form = Start(Scenario("status", "0 0x0274 short 2730", "0 0x0130 string \"\""));
            try
            {
                Assert.True(PumpUntil(() => Text(form, "lblProgres") == "No Flight Plan Loaded or Flight Plan not Compatible"));
                // The user loads the plan in the simulator and its clock goes on a second.
                SimWrite(0x130, "sim/flights/LGAV-LGIR.PLN", 256);
                SimWrite<byte>(0x23A, 1);
                PumpUntil(() => Text(form, "lblProgres") != "No Flight Plan Loaded or Flight Plan not Compatible");
                Assert.Equal("Connected to FSX  Aircraft Parked, Flight Analysis is Standby", Text(form, "lblProgres"));
                Assert.Equal("10 : 30 : 01", Text(form, "label57"));
                Assert.Equal("12", Text(form, "txtFrame"));
                Assert.Equal(new[] { "Olympic", "SX-OAB", "OA1234" }, Texts(form, "lblAirline", "lblTail", "lblAircraftFlightNumber"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void LostLinkIsReportedAndTheProgramReconnectsWhenTheSimIsBack()
        {
            string scenario = Scenario("lostlink");
            var form = Start(scenario);
            try
            {
                // With the scenario file gone, every FSUIPC call throws as if no simulator ran.
                // The program answers by enabling timerFSUIPC and reporting the lost link.
                File.Move(scenario, scenario + ".off");
                Assert.True(PumpUntil(() => Field<Timer>(form, "timerFSUIPC").Enabled));
                Assert.Equal("Lost the connection with FSX", Text(form, "lblProgres"));
                // Once the file is back the reconnect succeeds, timerFSUIPC stops and timer1 runs
                // again.
                File.Move(scenario + ".off", scenario);
                Assert.True(PumpUntil(() => Log().Contains("(Re)Connected after")));
                Assert.False(Field<Timer>(form, "timerFSUIPC").Enabled);
                Assert.True(Field<Timer>(form, "timer1").Enabled);
            }
            finally
            {
                // The finally block moves the file back, so a failed assertion does not leave it
                // renamed.
                if (File.Exists(scenario + ".off")) File.Move(scenario + ".off", scenario);
                Stop();
            }
        }

        [Fact]
        public void ReadyWorkerReloadsTheValuesOnceTheSimHasLoaded()
        {
            var form = Start(Scenario("reload"));
            try
            {
                // The simulator loads a flight (status 1) with other traffic, time and clouds.
                SimWrite<byte>(0x3365, 1);
                SimWrite<byte>(0x250, 40);
                SimWrite<byte>(0x238, 14);
                SimWrite<byte>(0x255, 2);
                // The loading status is held for 1.5 s and then dropped to 0. The worker's reload
                // after that must show the values written while loading.
                Pump(1500);
                SimWrite<byte>(0x3365, 0);
                Assert.True(PumpUntil(() => Log().Contains("FsQC has reloaded the data")));
                Assert.Equal("40", Text(form, "txtAirline"));
                Assert.Equal("14", Text(form, "txtSetHour"));
                Assert.Equal("2", Text(form, "lblCloudDetail"));
            }
            finally { Stop(); }
        }
    }
}
