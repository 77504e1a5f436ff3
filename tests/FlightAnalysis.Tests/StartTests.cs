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
                Assert.StartsWith("Connected to FSX", Text(form, "lblProgres"));
                Assert.Equal("Boeing 737-800 Sample", Text(form, "lblAircraft"));
                Assert.Contains("LGAV", Text(form, "lblIcaoNear"));
                Assert.Contains("Connected to FSUIPC and FSX", File.ReadAllText("temp\\Log.txt"));
            }
            finally { Stop(); }
        }

        [Fact]
        public void StartWithoutSimulatorSaysNotConnectedAndRetries()
        {
            var form = Start(Path.Combine(Dir, "no-such-scenario.sim"));
            try
            {
                Assert.StartsWith("Not Connected", Text(form, "lblProgres"));
                Assert.True(Field<System.Windows.Forms.Timer>(form, "timerFSUIPC").Enabled);
            }
            finally { Stop(); }
        }
    }
}
