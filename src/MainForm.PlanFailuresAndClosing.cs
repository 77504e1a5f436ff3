/*
 * Loads or reloads a flight plan and passes its path to the simulator through the flightpla
 * offset. It also opens the traffic window, confirms exit, arms or clears random failures, and
 * searches runway data. The plan handlers stop timer1 while they work and start it again
 * afterwards. When they have a path, they write it to flightpla and call callCurrentAircraft. On
 * exit, the Form4 analysis values are written to analysis.ini, a copy of the log is sent, and the
 * saved traffic values are written back before the process ends. Failure start draws a category,
 * gear, tank, engine, minute and second, then runs timerFailure.
 */
#nullable disable
namespace FsQC;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FSUIPC;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using static FsQC.Form4;

public partial class MainForm : Form
{
    /// <summary>
    /// Does nothing but show a message while bgwMakingAirports is busy. Otherwise the file picked
    /// in openFileDialog2 becomes flightplan and flightplanCompatible, its bare file name becomes
    /// FlightPlan, and the full path is sent through flightpla.
    /// </summary>
    private void loadFlightPlanToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (bgwMakingAirports.IsBusy)
        {
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Dialog plan in process " + Environment.NewLine);
            MessageBox.Show(new Form() { TopMost = true }, "A Flight Plan is currently being processed.\nPlease try again later. ", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            // The test uses non-short-circuit & and |. It passes when an aircraft name is known
            // (not empty and not "Loading") and either simconnect is set or remote is true. It
            // also passes for any simversion other than "FS2020". Example: with simversion "FS9"
            // it passes even while nameAircraft is empty.
            if ((nameAircraft != "" & simconnect != null & nameAircraft != "Loading") | (nameAircraft != "" & remote & nameAircraft != "Loading") | simversion != "FS2020")
            {
                try
                {
                    // timer1 is stopped so it does not tick while the modal dialog is open. It is
                    // started again after the try/catch, whether or not anything threw.
                    this.timer1.Stop();
                    Buttonlog("loadflightplan");
                    string time = DateTime.Now.ToString("HH:mm:ss");
                    string pathChar = "";
                    int length = 0;
                    int index = 0;
                    int lastSeparator = 0;
                    openFileDialog2.FileName = "";
                    // Any exception from here on, including one from Process or from the log
                    // writes, lands in the catch below, and no plan is sent.
                    FSUIPCConnection.Process();
                    // This FolderBrowserDialog is not shown here. It only holds the starting
                    // folder while that folder is checked and copied into
                    // openFileDialog2.InitialDirectory.
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                    File.AppendAllText("temp\\Log.txt", time + "  Open Load plan, Looking in    : " + pathfsfl + Environment.NewLine);
                    // For FS9, the field pathfsfl is overwritten with pathfsf9 and keeps that
                    // value after this call. The log line above records the value from before the
                    // swap.
                    if (simversion == "FS9")
                    {
                        pathfsfl = pathfsf9;
                    }
                    folderBrowserDialog.SelectedPath = pathfsfl;
                    // When the folder does not exist, the dialog opens with an empty
                    // InitialDirectory. Only FS9 users are told to set the folder in the settings.
                    if (!Directory.Exists(folderBrowserDialog.SelectedPath))
                    {
                        if (simversion == "FS9")
                        {
                            MessageBox.Show(new Form() { TopMost = true }, "Can't find your Flight Plan Files\nPlease locate your Flight Files in the Menu/settings/FsQC.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            File.AppendAllText("temp\\Log.txt", time + " Can't find plan " + Environment.NewLine);
                        }
                        folderBrowserDialog.SelectedPath = "";
                        openFileDialog2.InitialDirectory = folderBrowserDialog.SelectedPath;
                    }
                    else
                    {
                        openFileDialog2.InitialDirectory = folderBrowserDialog.SelectedPath;
                    }
                    // A cancel is detected through FileName, which was cleared above and stays
                    // empty when nothing is chosen. The returned dialog result is not used for
                    // this.
                    DialogResult dialogResult = openFileDialog2.ShowDialog();
                    flightplan = openFileDialog2.FileName;
                    flightplanCompatible = flightplan;
                    // This keeps only the text after the last backslash. Example:
                    // "C:\Plans\EGLL.PLN" has its last backslash at index 8 and length 17, so length
                    // = 17 - 8 - 1 = 8 and FlightPlan = "EGLL.PLN".
                    length = flightplan.Length;
                    // On cancel the length is 0, so FlightPlan keeps whatever name it held before.
                    if (length > 0)
                    {
                        index = 0;
                        while (index < length)
                        {
                            pathChar = flightplan.Substring(index, 1);
                            if (pathChar == "\\" | pathChar == "/")
                            {
                                lastSeparator = index;
                            }
                            index++;
                        }
                        length = length - lastSeparator - 1;
                        FlightPlan = flightplan.Substring(lastSeparator + 1, length);
                    }
                    if (flightplan != "")
                    {
                        time = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", time + "  User Load Plan         : " + FlightPlan + Environment.NewLine);
                        File.AppendAllText("temp\\Log.txt", time + "  Flightplan in simulator: " + flightplan + Environment.NewLine);
                        // Clearing autoplan and alterFlightplan marks the plan as user-chosen. The
                        // reload handler's copy step runs only while alterFlightplan is false.
                        autoplan = false;
                        alterFlightplan = false;
                        FSUIPCConnection.Process();
                        // Assigning flightpla.Value sets the offset value that a later Process
                        // call writes to the simulator. callCurrentAircraft then runs the
                        // follow-up work for the new plan.
                        flightpla.Value = flightplan;
                        callCurrentAircraft();
                    }
                    else
                    {
                        time = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", time + "  User Cancel Load Plan " + Environment.NewLine);
                    }
                }
                catch
                {
                    // Every failure in the block ends here with one generic message, whatever its
                    // cause.
                    MessageBox.Show("Only avaialable when FsQC is completely loaded", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                this.timer1.Start();
            }
            else
            {
                MessageBox.Show("Flight Simulator is not loaded\nTry again when Simulator is loaded", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
    }

    /// <summary>
    /// Sends the plan path currently read from flightpla back to the simulator. If that path is
    /// empty, the plan is not an altered one, and lblFlightplan shows a loaded plan, a UTF-8 copy
    /// of flightplanCompatible is written into pathfsfl and its path is sent instead.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
        this.timer1.Stop();
        string time = DateTime.Now.ToString("HH:mm:ss");
        File.AppendAllText("temp\\Log.txt", time + " ReLoad Plan " + Environment.NewLine);
        this.lblProgres.Font = new Font(this.lblProgres.Font.FontFamily, 8.25f);
        try
        {
            Buttonlog("reloadflightplan");
            string planPath = "";
            FSUIPCConnection.Process();
            // planPath is read right after Process, so it holds the value just received. Writing
            // the same value back and calling callCurrentAircraft loads that plan again.
            planPath = flightpla.Value;
            if (planPath != "")
            {
                FSUIPCConnection.Process();
                flightpla.Value = planPath;
                callCurrentAircraft();
            }
            // This test compares lblFlightplan against its exact "no plan" text. Any other label
            // text counts as a plan being shown.
            if (flightpla.Value == "" & !alterFlightplan & this.lblFlightplan.Text != "No Flightplan Loaded, please load or make a flightplan.")
            {
                string copyPath = this.pathfsfl + "\\" + FlightPlan;
                string extension = Path.GetExtension(copyPath);
                // For .pfpx, the last four characters "pfpx" are removed and "PLN" is added.
                // Example: pathfsfl + "\EGLL.pfpx" becomes pathfsfl + "\EGLL.PLN". The compare is
                // case-sensitive, so ".Pfpx" takes the other branch.
                if (extension == ".pfpx" | extension == ".PFPX")
                {
                    copyPath = copyPath.Remove(copyPath.Length - 4);
                    copyPath += "PLN";
                    // The text is read with Encoding.Default and written back as UTF-8. Only the
                    // encoding changes; the text itself does not.
                    string contents = File.ReadAllText(flightplanCompatible, Encoding.Default);
                    File.WriteAllText(copyPath, contents, Encoding.UTF8);
                    flightpla.Value = copyPath;
                    callCurrentAircraft();
                    Thread.Sleep(1000);
                }
                else
                {
                    // Other names lose their last four characters and gain " - FsQC.PLN". Example:
                    // "EGLL.PLN" becomes "EGLL - FsQC.PLN". WriteAllText replaces any existing
                    // file with that name.
                    copyPath = copyPath.Remove(copyPath.Length - 4);
                    copyPath += " - FsQC.PLN";
                    string contents2 = File.ReadAllText(flightplanCompatible, Encoding.Default);
                    File.WriteAllText(copyPath, contents2, Encoding.UTF8);
                    flightpla.Value = copyPath;
                    callCurrentAircraft();
                    Thread.Sleep(1000);
                }
                // After either branch, callCurrentAircraft runs a second time, and each call is
                // followed by a one-second pause on the UI thread.
                callCurrentAircraft();
                Thread.Sleep(1000);
                autoplan = false;
            }
            // The same test is repeated after the copy step. If it still holds, the user is told
            // the plan is not compatible with the current simversion.
            if (flightpla.Value == "" & !alterFlightplan & this.lblFlightplan.Text != "No Flightplan Loaded, please load or make a flightplan.")
            {
                MessageBox.Show(new Form() { TopMost = true }, "This flightplan is not compatible with " + simversion + "!", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        catch (Exception ex)
        {
            // time is the variable declared before the try, refreshed here for the log line. The
            // message box appears only while flightpla still holds a path.
            time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Error in flight plan " + ex?.ToString() + Environment.NewLine);
            if (flightpla.Value != "")
            {
                MessageBox.Show(new Form() { TopMost = true }, "ERROR in Flightplan.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        this.timer1.Start();
    }

    private void button8_Click_1(object sender, EventArgs e)
    {
        // Traffic.formOpen is a static flag. While it is set, no second Traffic window is created
        // and Traffic.formTop is set instead.
        if (!Traffic.formOpen)
        {
            Traffic traffic = new Traffic();
            traffic.Show();
        }
        else
        {
            Traffic.formTop = true;
        }
    }

    private void label43_Click(object sender, EventArgs e)
    {
    }

    private void lblRwInUseAr_Click(object sender, EventArgs e)
    {
    }

    private void label44_Click(object sender, EventArgs e)
    {
    }

    private void txtIcao_KeyDown(object sender, KeyEventArgs e)
    {
        // Pressing Return in the ICAO box runs the same handler as button2_Click_3, with this form
        // as sender.
        if (e.KeyCode == Keys.Return)
        {
            button2_Click_3(this, new EventArgs());
        }
    }

    /// <summary>
    /// Writes the saved memAirline and memGeneral values into the airlin and genera offsets. They
    /// reach the simulator on the next Process call, which the exit path makes right after calling
    /// this.
    /// </summary>
    private void TestConsoleFormClosed(object sender, FormClosedEventArgs e)
    {
        airlin.Value = memAirline;
        genera.Value = memGeneral;
    }

    private void CloseShutDown(object sender, EventArgs e)
    {
        // Exit code 1 ends the process without running the normal closing steps of the form.
        Environment.Exit(1);
    }

    private void TestConsoleForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        string time = DateTime.Now.ToString("HH:mm:ss");
        // The window is restored and made topmost so the confirm box can be seen. TopMost is
        // switched off again only when the user answers No.
        base.WindowState = FormWindowState.Normal;
        base.TopMost = true;
        switch (MessageBox.Show("Exit FsQC?", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
        {
            case DialogResult.No:
                base.WindowState = FormWindowState.Normal;
                e.Cancel = true;
                File.AppendAllText("temp\\Log.txt", time + " Cancel Exit " + Environment.NewLine);
                base.TopMost = false;
                break;
            case DialogResult.Yes:
                File.AppendAllText("temp\\Log.txt", time + " User confirm Exit " + Environment.NewLine);
                // analysis.ini receives five lines in a fixed order: fuel, raaas, taxi, gateRaas,
                // taxiApp. WriteAllText replaces the old file with the first line and the other
                // four are appended, so any reader must use the same order.
                File.WriteAllText("analysis.ini", Form4.fuel + Environment.NewLine);
                File.AppendAllText("analysis.ini", Form4.raaas + Environment.NewLine);
                File.AppendAllText("analysis.ini", Form4.taxi + Environment.NewLine);
                File.AppendAllText("analysis.ini", Form4.gateRaas + Environment.NewLine);
                File.AppendAllText("analysis.ini", Form4.taxiApp + Environment.NewLine);
                try
                {
                    // File.Copy throws if a LogClose file for this datelog already exists. In that
                    // case sending and deleting are skipped, and the empty catch lets the exit go
                    // ahead.
                    File.Copy("temp\\Log.txt", "temp\\LogClose_" + datelog + ".txt");
                    string filename = "temp\\LogClose_" + datelog + ".txt";
                    sendfile(filename);
                    File.Delete(filename);
                }
                catch
                {
                }
                // FormClosed never comes after Environment.Exit: the traffic densities are put back here.
                try
                {
                    TestConsoleFormClosed(this, null);
                    FSUIPCConnection.Process();
                }
                catch
                {
                }
                Environment.Exit(1);
                break;
        }
    }

    private void txtIcao_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Works as a toggle based on button9.Text. "Start Failures" arms a random failure and starts
    /// timerFailure at a 100 ms interval; any other text stops the timer and resets every failure
    /// flag.
    /// </summary>
    private void button9_Click_1(object sender, EventArgs e)
    {
        Buttonlog("startfailures");
        string time = DateTime.Now.ToString("HH:mm:ss");
        string secondText = "";
        string randomDigits = "";
        string pickedDigits = "";
        int currentSecond = 1;
        double fraction = 0.0;
        int num3 = 0;
        int giveUpSecond = 0;
        int num5 = 0;
        int checksPassed = 0;
        int digitCount = 0;
        int oldMenuaccess = 254;
        FSUIPCConnection.Process();
        // The starting value 254 is always replaced by the value read from the simulator by the
        // Process call above.
        oldMenuaccess = Menuaccess.Value;
        // The value read into oldMenuaccess is kept before Menuaccess is set to 2048. Both are shown in
        // txtIcao.
        Menuaccess.Value = 2048;
        Random random = new Random(DateTime.Now.Millisecond);
        txtIcao.Text = oldMenuaccess.ToString() + " Q " + Menuaccess.Value.ToString();

       
        // TimeOfDay formats as "hh:mm:ss.fffffff", so Substring(6, 2) is the current second. giveUpSecond
        // is two seconds later, wrapping at 60. Example: 59 gives 1.
        secondText = Convert.ToString(DateTime.Now.TimeOfDay);
        secondText = secondText.Substring(6, 2);
        currentSecond = Convert.ToInt16(secondText);
        giveUpSecond = (currentSecond + 2) % 60;
        // numfail starts at 11, the "nothing chosen yet" value that keeps the loop below running.
        numfail = 11;
        if (button9.Text == "Start Failures")
        {
            time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Start Failures " + Environment.NewLine);
            // Categories are drawn until one whose setting is on is found. If none turns up before
            // the clock reaches giveUpSecond, numfail becomes 0, so the search gives up after about two
            // seconds.
            while (numfail == 11)
            {
                // checksPassed counts the checks passed on the last draw. A value of 10 means no enabled
                // category matched.
                checksPassed = 0;
                // Each check pairs one numfail value with its setting, from 1 heading to 10 gearr.
                // A draw that matches no enabled setting falls through all ten checks, leaves
                // checksPassed at 10, and sets numfail back to 11 for the next draw.
                numfail = randomnumber(1, 11);
                if(numfail == 1 & heading)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 2 & airspeed)
                {
                    break;

                }
                checksPassed++;
                if(numfail == 3 & altimeter)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 4 & attitude)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 5 & verticalspeed)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 6 & pitot)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 7 & engine)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 8 & fuel)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 9 & flap)
                {
                    break;
                }
                checksPassed++;
                if(numfail == 10 & gearr)
                {
                    break;
                }
                checksPassed++;
                numfail = 11;
                secondText = Convert.ToString(DateTime.Now.TimeOfDay);
                secondText = secondText.Substring(6, 2);
                currentSecond = Convert.ToInt16(secondText);
                // The time check comes after the ten checks, so a match in the same pass wins.
                // Example: started at second 58, giveUpSecond is 0, and the loop stops on the
                // first pass that reads second 0.
                if (currentSecond == giveUpSecond)
                {
                    numfail = 0;
                    break;
                }

            }
            File.AppendAllText("temp\\Log.txt", time + " Kind of failure: " + numfail.ToString() + Environment.NewLine);
            // Three cases stop the start: the search timed out while minutfail is 0, the last draw
            // matched nothing while timefail is 0, or timefail and failmax are both 0. The button
            // then reads "Stop" without timerFailure starting, so the next click runs the reset
            // branch.
            if ((numfail == 0 & minutfail == 0.0) || (checksPassed == 10 & timefail == 0.0) || (timefail == 0.0 & failmax == 0))
            {
                MessageBox.Show("There are no failures been set.\n\nCheck the failure settings.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                minutfail = 0.0;
                button9.Text = "Stop";
                stop3 = false;
                return;
            }
            Random digitGenerator = new Random();
            // randomDigits is the decimal text of a non-negative Random.Next value. Its last
            // digits, taken in different orders, drive the gear, tank and engine picks below.
            fraction = digitGenerator.Next();
            randomDigits = Convert.ToString(fraction);
            digitCount = randomDigits.Length;
            // The digits are taken second-last, last, third-last, fourth-last. Example: 1234567
            // gives "6754", so fraction is 0.6754. Then (0.6754 + 0.5) * 3 = 3.5262, which rounds
            // to wichgear 4. Fractions from 0 to 0.9999 give results from 1.5 to about 4.5 before
            // rounding.
            pickedDigits = randomDigits.Substring(digitCount - 2, 1) + randomDigits.Substring(digitCount - 1, 1) + randomDigits.Substring(digitCount - 3, 1) + randomDigits.Substring(digitCount - 4, 1);
            fraction = Convert.ToDouble(pickedDigits);
            fraction /= 10000.0;
            wichgear = Math.Round((fraction + 0.5) * 3.0);
            if (!fuelleak)
            {
                // The four digits before the last one are used. Example: 1234567 gives "3456", so
                // fraction is 0.3456. Then (0.3456 + 0.5) * 2 = 1.6912, which rounds to wichTank
                // 2.
                pickedDigits = randomDigits.Substring(digitCount - 5, 4);
                fraction = Convert.ToDouble(pickedDigits);
                fraction /= 10000.0;
                wichTank = Math.Round((fraction + 0.5) * 2.0);
            }
            if (!enginefail)
            {
                // Five trailing digits are used. Example: 1234567 gives "34567", so fraction is
                // 0.34567. With NumEng at 4 this is 1.38268, whose floor is 1, giving wichEngine
                // 2.
                pickedDigits = randomDigits.Substring(digitCount - 5, 5);
                fraction = Convert.ToDouble(pickedDigits);
                fraction /= 100000.0;
                // Example with four engines: x * 4 spans 0 to 3.99, so the floor plus 1 gives
                // engine 1 to 4. A single engine is forced to engine 1.
                wichEngine = Math.Floor(fraction * (double)NumEng.Value) + 1.0;
                if (NumEng.Value == 1)
                {
                    wichEngine = 1.0;
                }
            }
            time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Tank: " + wichTank.ToString() + " - Engine: " + wichEngine.ToString() + Environment.NewLine);
            pickedDigits = randomDigits.Substring(digitCount - 1, 1) + randomDigits.Substring(digitCount - 2, 1) + randomDigits.Substring(digitCount - 3, 1) + randomDigits.Substring(digitCount - 4, 1);
            fraction = Convert.ToDouble(pickedDigits);
            fraction /= 10000.0;
            num3 = randomnumber(1, 8);
            timefail = randomnumber(failMinT, failMaxT);
            timefail = failMaxT - failMinT;
            fraction *= timefail;
            timefail = Math.Round(fraction);
            timefail += failMinT;
            num3 = randomnumber(1, 8);
            // The value set here, randomnumber(failMinT, failMaxT) plus one, is the timefail
            // written to the log as the minutes to fail.
            timefail = randomnumber(failMinT, failMaxT) + 1;
            textBox1.Text = failMinT.ToString() + " " + failMaxT.ToString();
            File.AppendAllText("temp\\Log.txt", time + " Minut to fail: " + timefail.ToString() + Environment.NewLine);
            button9.Text = "Stop Failures";
            stop3 = false;
            // zero comes from randomnumber(1, 60), and a result of 60 is mapped to 0.
            zero = randomnumber(1, 60);
            if (zero == 60)
            {
                zero = 0;
            }
            // button9 is disabled only while Ground.Value is 0. The failure menu is disabled in
            // every case until the failures are stopped.
            if (Ground.Value == 0)
            {
                button9.Enabled = false;
            }
            failureToolStripMenuItem.Enabled = false;
            timerFailure.Interval = 100;
            timerFailure.Start();
        }
        else
        {
            time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Stop Failures " + Environment.NewLine);
            button9.Text = "Start Failures";
            // Besides the active failure flags, the gearr, flap and fuelleak settings are cleared
            // and failMinT goes back to 1. FindFailureSettings runs after this reset, so whatever
            // it sets is applied on top of the cleared values.
            stop3 = true;
            txtResults1.Text = " ";
            fl = false;
            minutfail = 0.0;
            timefail = 0.0;
            failMinT = 1;
            gearr = false;
            flap = false;
            fuelleak = false;
            gearfail = false;
            flapfail = false;
            enginefail = false;
            headingfail = false;
            altimeterfail = false;
            verticalfail = false;
            attitudefail = false;
            airspeedfail = false;
            pitotfail = false;
            FindFailureSettings();
            failureToolStripMenuItem.Enabled = true;
            timerFailure.Stop();
        }
    }

    private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Buttonlog("settings");
    }

    /// <summary>
    /// First shows the departure fields. Then it reads a runways.xml file line by line, looking for
    /// a runway of the destination icaoDes whose heading is within 5 degrees of the course. The
    /// bearing from the aircraft to that runway, relative to the aircraft heading, must fall in the
    /// same window.
    /// </summary>
    private void button10_Click(object sender, EventArgs e)
    {
        MessageBox.Show("Test icao " + icaoDep + " DCo " + DepCountry + " DCi " + DepCity, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        // pathfsexe is used if it exists, otherwise Pathexe.Value + "runways.xml". A runways.xml
        // in the working folder overrides both.
        string path = pathfsexe;
        if (!File.Exists(path))
        {
            path = Pathexe.Value + "runways.xml";
        }
        if (File.Exists("runways.xml"))
        {
            path = "runways.xml";
        }
        string navValue = "";
        double runwayHeading = 0.0;
        double ilsFrequency = 0.0;
        double navFrequency = 0.0;
        bool airportFound = false;
        bool inRunway = false;
        bool runwayFound = false;
        bool searchDone = false;
        double num4 = 0.0;
        double runwayLat = 0.0;
        double runwayLon = 0.0;
        double aircraftHeading = 0.0;
        double magneticCourse = 0.0;
        double bearing = 0.0;
        string line = "";
        int runwayLength = 0;
        string rwi = "";
        int patternAltitude = 0;
        // 57.2957795 is degrees per radian, so Course.Value is turned into whole degrees.
        magneticCourse = Convert.ToInt16(Math.Round(Course.Value * 57.2957795));
        navValue = Convert.ToString(NavIls.Value);
        // The NAV value is formatted as hexadecimal, and those hex digits are read as a decimal
        // number. Example: 4240 is 0x1090, which gives "1090"; 10.90 + 100 = 110.90.
        string navDigits = int.Parse(navValue).ToString("X");
        navFrequency = Convert.ToDouble(navDigits) / 100.0 + 100.0;
        double windowStart = 1.0;
        double windowEnd = 17.0;
        lon = longitudeAircraft.Value;
        lat = lattitudeAircraft.Value;
        if (File.Exists(path))
        {
            using StreamReader streamReader = new StreamReader(path);
            while (!streamReader.EndOfStream && !searchDone)
            {
                line = streamReader.ReadLine();
                // The first line containing icaoDes anywhere starts the airport. After that, the
                // first "<Runway" line opens a candidate runway block.
                if (line.Contains(icaoDes) && !airportFound)
                {
                    airportFound = true;
                }
                if (airportFound && !inRunway && line.Contains("<Runway"))
                {
                    inRunway = true;
                    line = line.Trim();
                    // The runway name is what remains of the trimmed line after removing its first
                    // 12 and last 2 characters.
                    line = line.Remove(0, 12);
                    runwayname = line.Remove(line.Length - 2);
                }
                if (inRunway && !runwayFound)
                {
                    try
                    {
                        // Each tag's value is cut out by fixed counts: the opening tag's length
                        // from the front and the closing tag's from the back. Example:
                        // "<Len>3000</Len>" loses 5 and 6 characters, leaving "3000". A value that
                        // fails to parse throws, the empty catch swallows it, and scanning goes
                        // on.
                        if (line.Contains("<Len>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 5);
                            line = line.Remove(line.Length - 6);
                            runwayLength = Convert.ToInt16(line);
                        }
                        if (line.Contains("<Hdg>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 5);
                            line = line.Remove(line.Length - 6);
                            // The en-GB culture makes a dot the decimal separator whatever the
                            // system culture is.
                            runwayHeading = Convert.ToDouble(line, CultureInfo.CreateSpecificCulture("en-GB"));
                            base.DialogResult = MessageBox.Show("TEST hdg " + ilsFrequency.ToString() + " plane " + navFrequency.ToString() + " rwhdg " + runwayHeading.ToString(), "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        if (line.Contains("<ILSFreq>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 9);
                            line = line.Substring(0, 6);
                            ilsFrequency = Convert.ToDouble(line) / 100.0;
                        }
                        if (line.Contains("<ILSid>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 7);
                            line = line.Remove(line.Length - 8);
                            rwi = line;
                        }
                        if (line.Contains("<ILSFreq>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 9);
                            line = line.Substring(0, 6);
                            ilsFrequency = Convert.ToDouble(line) / 100.0;
                        }
                        if (line.Contains("<Lat>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 5);
                            line = line.Remove(line.Length - 6);
                            runwayLat = Convert.ToDouble(line, CultureInfo.CreateSpecificCulture("en-GB"));
                        }
                        if (line.Contains("<Lon>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 5);
                            line = line.Remove(line.Length - 6);
                            runwayLon = Convert.ToDouble(line, CultureInfo.CreateSpecificCulture("en-GB"));
                            // The window is runway heading ±5, wrapped into 0–360. Example:
                            // heading 358 gives a start of 353 and an end of 363 - 360 = 3.
                            // Because the start is above the end, the "or" test applies, so course
                            // 1 passes and course 10 does not.
                            windowStart = runwayHeading - 5.0;
                            if (windowStart < 0.0)
                            {
                                windowStart += 360.0;
                            }
                            windowEnd = runwayHeading + 5.0;
                            if (windowEnd > 360.0)
                            {
                                windowEnd -= 360.0;
                            }
                            if (windowStart < windowEnd ? (magneticCourse < windowEnd && magneticCourse > windowStart) : (magneticCourse < windowEnd || magneticCourse > windowStart))
                            {
                                bearing = CalCourse(lat, lon, runwayLat, runwayLon);
                                // Mheading is scaled from 65536 units per turn to degrees. The
                                // bearing minus this heading is moved into 0–360 and then tested
                                // against the same window as the course.
                                aircraftHeading = Mheading.Value * 360 / 65536;
                                bearing = Math.Round(bearing - aircraftHeading);
                                if (bearing < 0.0)
                                {
                                    bearing += 360.0;
                                }
                                if (bearing > 360.0)
                                {
                                    bearing -= 360.0;
                                }
                                if (windowStart < windowEnd ? (bearing < windowEnd && bearing > windowStart) : (bearing < windowEnd || bearing > windowStart))
                                {
                                    runwayFound = true;
                                }
                            }
                        }
                        // A PatternAltitude line ends the search only when a runway has already
                        // matched in the current block.
                        if (line.Contains("<PatternAltitude>"))
                        {
                            line = line.Trim();
                            line = line.Remove(0, 17);
                            line = line.Substring(0, 18);
                            patternAltitude = Convert.ToInt16(line);
                            if (runwayFound)
                            {
                                searchDone = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // A block that did not match clears inRunway, so the next "<Runway" line
                    // starts a new candidate. Values read from the earlier block stay in their
                    // variables until they are overwritten.
                    if (line.Contains("</Runway>") && !runwayFound)
                    {
                        inRunway = false;
                    }
                }
                // A "</ICAO>" line after the airport match ends the scan, so only runways of the
                // first matching airport are checked.
                if (line.Contains("</ICAO>") & airportFound)
                {
                    break;
                }
            }
        }
        // Reports whether a runway matched, its name, the relative bearing, the NAV frequency, the
        // runway coordinates and the course in degrees.
        base.DialogResult = MessageBox.Show("TEST rwfind " + runwayFound.ToString() + " RW " + runwayname + " course trs " + bearing.ToString() + " NavIls " + navFrequency.ToString() + " lattrs " + runwayLat.ToString() + "\n " + runwayLon.ToString() + " cp " + magneticCourse.ToString(), "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Shows a notice, reloads the settings from settings.ini through FindSet, writes to textBox1,
    /// and then calls callFuel.
    /// </summary>
    public void MyrefeshMethod()
    {
        MessageBox.Show("refreshed");
        FindSet("settings.ini");
        textBox1.Text = "ja";
        callFuel();
    }
    private void Departure_Click(object sender, EventArgs e)
    {
    }

    private void lblRwInUseAr2_Click(object sender, EventArgs e)
    {
    }

    private void lblRwInUseDp2_Click(object sender, EventArgs e)
    {
    }
}
