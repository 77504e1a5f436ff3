/*
 * Polls the simulator through FSUIPC and SimConnect on every timer1 tick, and handles several
 * buttons and menu items of the main form. Each tick exchanges FSUIPC offsets and keeps the
 * SimConnect link alive. It reacts to aircraft, flight-plan, GPS and pause changes by calling the
 * aircraft, fuel and payload routines, adjusts AI traffic density from the frame rate, rewrites
 * the status label, and runs the pause-near-destination feature. Fields such as aircraftMem,
 * secondMem, pausSet and pause5 remember what the last tick saw, so each change is acted on or
 * logged once. Any exception in a tick is logged to temp\\Log.txt; one whose text mentions FSUIPC
 * also stops timer1 and starts timerFSUIPC at 2500 ms. Menu handlers open modal dialogs and reload
 * the affected settings after they close.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Net.Mail;
using System.Media;
using FSUIPC;
using System.Drawing;
using System.ComponentModel;
using Microsoft.FlightSimulator.SimConnect;
using System.Runtime.InteropServices.ComTypes;
using static FSUIPC.FSUIPCConnection;
using System.Linq;
using static FsQC.Form4;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class MainForm : Form
    {
        // FSUIPC timer
        private void timer1_Tick(object sender, EventArgs e)
        {

            // Runs once per timer1 interval, which this tick sets to 1000 ms. Everything sits
            // inside one try, so any failure, including a lost FSUIPC link, falls to the catch at
            // the end. connectToFSUIPC is set true only when the whole tick completes.
            string time = DateTime.Now.ToString("HH:mm:ss");

            try
            {
                // Exchanges all registered offsets in one call, so every offset value used later
                // in the tick reflects this exchange. If it throws, control goes straight to the
                // outer catch, which checks for a lost link.
                FSUIPCConnection.Process();

                // onTop is a one-shot request: the window is restored and raised once, then the
                // flag is cleared so later ticks leave the window alone.
                if (onTop == true)
                {
                    WindowState = FormWindowState.Normal;
                    BringToFront();
                    onTop = false;
                }
                
               
                // Only FS2020 and P3D use SimConnect here. While simconnecterror is true, this
                // data request is skipped.
                if (simconnect != null && simconnecterror == false && (simversion == "FS2020" || simversion == "P3D"))
                {
                    try
                    {
                        // Radius 0 with object type USER limits the request to the user aircraft.
                        // The data arrives later through SimConnect messages, not as a return
                        // value.
                        simconnect.RequestDataOnSimObjectType(DATA_REQUESTS.REQUEST_1, DEFINITIONS.Struct1, 0, SIMCONNECT_SIMOBJECT_TYPE.USER);
                        simconnecterror = false;

                        // For local sessions, a successful request resets the outage stopwatch, so
                        // reconnect timing starts from zero after the next failure.
                        if (swSimconnect.ElapsedMilliseconds != 0 && remote == false)
                        {
                            swSimconnect.Stop();
                            swSimconnect.Reset();
                        }
                    }
                    catch
                    {
                        // A failed request starts swSimconnect, which times the outage for the
                        // reconnect cadence below, and marks SimConnect as failed. The log line
                        // records the current pause value.
                        swSimconnect.Start();
                        simconnecterror = true;
                        time = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", time + "  Sim status: pause " + PauseR.Value.ToString() + Environment.NewLine);
                    }
                }
                // The on image and plain label are shown only when connected and the last request
                // did not fail. Otherwise, for SimConnect sims, the branch below shows the off
                // state and may try to reconnect.
                if(simconnected == true && simconnecterror == false && (simversion == "FS2020" || simversion == "P3D"))
                {
                    pbSimC.Image = greenOn;
                    lblSimC.Text = "SimConnect";
                }
                else if(simversion == "FS2020" || simversion == "P3D")
                {

                    pbSimC.Image = greenOff;
                    lblSimC.Text = "SimConnect Not connected";

                    if (remote == false)
                    {
                        try
                        {
                            // Reconnects on any tick where the outage length in whole seconds is a
                            // multiple of five: 10,400 ms gives 10 and reconnects, 7,000 ms gives
                            // 7 and waits. If swSimconnect was never started, elapsed time is 0,
                            // so a reconnect is tried on every tick. The image switches to the on
                            // image just before the attempt.
                            long result = swSimconnect.ElapsedMilliseconds / 1000;

                            if (remote == false && result % 5 == 0)
                            {
                                pbSimC.Image = greenOn;
                                reconnectSimconnect();
                            }
                        }
                        catch
                        {
                        }
                    }
                 
                }

                // The raw altitude offset is scaled down by 65536 and multiplied by the
                // metre-to-feet factor 3.2808399. For example, a raw 655360 gives 10, which
                // becomes about 33 after rounding.
                galt = Math.Round(Galt4.Value / 65536 * 3.2808399);

                if (galt < 25 && Ground.Value == 0)
                {
                    timer1.Interval = 1000;
                }
                else
                {
                    timer1.Interval = 1000;
                }

                // counterstart value 2 raises the form once and is then set to 1, so the raise is
                // not repeated.
                if (counterstart == 2)
                {
                    BringToFront();
                    counterstart = 1;
                }
              
                //Read and write over FSUIPC
                #region FSUIPC

                //Get all runways from airports
                try
                {
                    // The runway lookup runs on every tick. Any failure is ignored so the rest of
                    // the tick still runs.
                    callRunways();
                }
                catch
                {
                }

                //Teleport when Traffic form is calling
                if (Form7.teleportAircraft == true)
                {
                    // A teleport request forces a fresh current-aircraft call without autoplan.
                    // Form7.teleportAircraft is not cleared here, so the call repeats on each tick
                    // while that flag stays true.
                    autoplan = false;
                    callCurrentAircraft();
                }

                //Only load aircraft data when the sim second has changed
                if (secondMem != second.Value)
                {
                    // secondMem holds the sim second from the previous tick, so loadAircraft is
                    // true only on ticks where the sim second has changed. Several reload checks
                    // below require it.
                    loadAircraft = true;
                }
                else
                {
                    loadAircraft = false;
                }
                secondMem = second.Value;

              
                //Run new flightplan aircraft when flightplan is changed
                if (flightpla.Value != flightplanMem && firstStart == true && Form4.form4open == true
                    && nameAircraft != "Loading" && PauseR.Value == 0 && loadAircraft == true)
                {
                    // A reload needs all of these: a changed plan value, firstStart set, the
                    // analysis form open, a real aircraft name, the sim unpaused, and a new sim
                    // second. An empty plan value is skipped.
                    if(flightpla.Value != "")
                    {
                        autoplan = false;
                        callCurrentAircraft();
                    }
                }

                //when all startup's are done
                if (nameAircraft == "Loading" && Form4.form4open == true && PauseR.Value < 1
                    && loadAircraft == true)
                {
                    // "Loading" is the placeholder aircraft name. Once the analysis form is open,
                    // PauseR is below 1 and the sim second changes, the first real aircraft call
                    // is made.
                    autoplan = false;
                    callCurrentAircraft();
                }

                //Change aircraft when another gps destination is loaded
                if (simversion == "FS9")
                {
                    // For FS9, a change of GPS destination ICAO triggers a reload. icaoGpsMem is
                    // compared here but not updated in this block.
                    if (icaoGpsMem != IcaoGpsDes.Value)
                    {
                        autoplan = false;
                        callCurrentAircraft();
                    }
                }

                //Start autoplan when in subform is clicked 
                if (Form4.autoplan == true)
                {
                    // Form4.autoplan is a one-shot request: it is copied into the local autoplan
                    // flag and cleared before the call, so one request causes one autoplan run.
                    autoplan = true;
                    Form4.autoplan = false;
                    callCurrentAircraft();
                }

                //When aircraft is changed run this code
                if (simversion == "FS2020" && simconnect != null)
                {
                    // On FS2020 the aircraft name comes from nameAircraft, not the aircraftName
                    // offset, and the check is gated on pause and a new sim second. aircraftMem is
                    // updated first so the block runs once per change. Then picture, fuel, payload
                    // and engine count are refreshed in that order, and both current fuel totals
                    // are stored in Form4 as the starting fuel. A change away from "Loading" is
                    // not logged.
                    if (aircraftMem != nameAircraft && Form4.form4open == true
                        && nameAircraft != "" && PauseR.Value < 1 && loadAircraft == true)
                    {
                        if(aircraftMem != "Loading")
                        {
                            File.AppendAllText("temp\\Log.txt", time + " Aircraft changed " + Environment.NewLine);
                        }

                        aircraftMem = nameAircraft;
                        callaircraftpicture();
                        callFuel();
                        callPayLoad();
                        numEngines();
                        Form4.fuelstartLBS = FueltotalLBS.Value;
                        Form4.fuelstart = Fueltotal.Value;
                        File.AppendAllText("temp\\Log.txt", time + " Fuel Weight per Gallon " + fuelWpG.ToString() + " Lbs" + Environment.NewLine);
                    }
                }
                else
                {
                    // Other sims read the name from the aircraftName offset, with no pause or
                    // new-second gate. The name is copied into both nameAircraft and aircraftMem,
                    // then the same refresh sequence runs.
                    if (aircraftMem != aircraftName.Value && Form4.form4open == true)
                    {
                        if (aircraftMem != "Loading")
                        {
                            File.AppendAllText("temp\\Log.txt", time + " Aircraft changed " + Environment.NewLine);
                        }

                        nameAircraft = aircraftMem = aircraftName.Value;
                        callaircraftpicture();
                        callFuel();
                        callPayLoad();
                        numEngines();
                        Form4.fuelstartLBS = FueltotalLBS.Value;
                        Form4.fuelstart = Fueltotal.Value;
                        File.AppendAllText("temp\\Log.txt", time + " Fuel Weight per Gallon " + fuelWpG.ToString() + " Lbs" + Environment.NewLine);
                    }
                }

                //Start first flightanalysis call
                if (Form4.form4open == true && callcurrentaircraft == false && nameAircraft != "")
                {
                    // This block runs once: callcurrentaircraft is set true after the call, so it
                    // does not run again while that flag stays true.
                    File.AppendAllText("temp\\Log.txt", time + " Start call current aircraft " + Environment.NewLine);
                    callCurrentAircraft();
                    callcurrentaircraft = true;
                    callaircraftpicture();
                    callFuel();
                    callPayLoad();
                    numEngines();
                }
   
                datefs = txtGetDate.Text;
                // crsAlt is shown with the current culture's group separators, for example 35000
                // as 35,000.
                lblCruiseAlt.Text = String.Format("{0:N0}", crsAlt);

                //-----------Framerate-----------     
                int frameRt = 0;

                if(FrameRate.Value > 0)
                {
                    // The frame rate is found by dividing 32768 by the raw FrameRate value with
                    // integer division: a raw 1024 gives 32, and 2048 gives 16. A raw value of 0
                    // or below leaves frameRt at 0, and a raw value above 32768 gives 0; the clamp
                    // below raises either to 1.
                    frameRt = 32768 / FrameRate.Value;
                }                
               
                if(frameRt < 1)
                {
                    frameRt = 1;
                }
                //- Framerate is less than 14 fps
                if(frameRt < 14)
                {
                    // Below 14 the rate is shown in bold red, from 14 to 18 in bold dark orange,
                    // and from 19 up in regular black.
                    txtFrame.ForeColor = Color.Red;
                    txtFrame.Font = new System.Drawing.Font(txtFrame.Font, FontStyle.Bold);
                }
                else if(frameRt < 19)
                {
                    txtFrame.ForeColor = Color.DarkOrange;
                    txtFrame.Font = new System.Drawing.Font(txtFrame.Font, FontStyle.Bold);
                }
                else
                {
                    txtFrame.ForeColor = Color.Black;
                    txtFrame.Font = new System.Drawing.Font(txtFrame.Font, FontStyle.Regular);
                }

                // With autotraffic on and Ground.Value 0, a rate below 19 lowers both airline and
                // general traffic by 5, bottoming at 0: 23 becomes 18, and anything under 6
                // becomes 0. The stopwatch is reset only after a step, so steps come at most once
                // per 5 seconds.
                if (frameRt < 19)
                {
                    if (autotraffic == true && Ground.Value == 0)
                    {
                        swAutotraffic.Start();

                        if (swAutotraffic.ElapsedMilliseconds > 5000 && (airlin.Value > 1 || genera.Value > 1))
                        {
                            byte airl = 0;
                            byte diff = 5;
                            airl = airlin.Value;

                            if (airl < 6)
                            {
                                airl = 0;
                            }
                            else
                            {
                                airl = Convert.ToByte(airl - diff);
                            }

                            airlin.Value = airl;
                            txtAirline.Text = airl.ToString();

                            airl = genera.Value;

                            if (airl < 6)
                            {
                                airl = 0;
                            }
                            else
                            {
                                airl = Convert.ToByte(airl - diff);
                            }

                            genera.Value = airl;
                            txtGeneral.Text = airl.ToString();

                            swAutotraffic.Stop();
                            swAutotraffic.Reset();
                        }
                    }
                }
                // Above 30 the same two values rise by 5 per 5-second step, capped at 100: 92
                // becomes 97, and anything above 94 becomes 100. From 19 to 30 neither branch
                // runs, so the values and the stopwatch are left as they are.
                if (frameRt > 30)
                {
                    if (autotraffic == true && Ground.Value == 0)
                    {
                        swAutotraffic.Start();

                        if (swAutotraffic.ElapsedMilliseconds > 5000 && (airlin.Value < 96 || genera.Value < 96))
                        {
                            byte airl = 0;
                            byte diff = 5;
                            airl = airlin.Value;

                            if (airl > 94)
                            {
                                airl = 100;
                            }
                            else
                            {
                                airl = Convert.ToByte(airl + diff);
                            }

                            airlin.Value = airl;
                            txtAirline.Text = airl.ToString();

                            airl = genera.Value;

                            if (airl > 94)
                            {
                                airl = 100;
                            }
                            else
                            {
                                airl = Convert.ToByte(airl + diff);
                            }

                            genera.Value = airl;
                            txtGeneral.Text = airl.ToString();

                            swAutotraffic.Stop();
                            swAutotraffic.Reset();
                        }
                    }
                }

                txtFrame.Text = frameRt.ToString();
                //-------------------------------            
                if (PauseR.Value > 0 && pausSet == false)
                {
                    // pausSet latches a pause so it is logged once. Values above 1 are logged as a
                    // menu pause, and on FS2020 they also clear menuOpen; a value of 1 is logged
                    // as a plain pause. The latch is released when PauseR returns to 0.
                    time = DateTime.Now.ToString("HH:mm:ss");
                    pausSet = true;
                    if (PauseR.Value > 1)
                    {
                        File.AppendAllText("temp\\Log.txt", time + "  Sim status: menu pause " + PauseR.Value.ToString() + Environment.NewLine);

                        if (simversion == "FS2020")
                        {
                            menuOpen = false;
                        }
                    }
                        
                        
                    else File.AppendAllText("temp\\Log.txt", time + "  Sim status: pause " + PauseR.Value.ToString() + Environment.NewLine);
                }

                if (PauseR.Value == 5 && pause5 == false)
                {
                    // Value 5 has its own latch, pause5, which is cleared as soon as PauseR leaves
                    // 5. So a move to 5 is logged even while pausSet is already set.
                    time = DateTime.Now.ToString("HH:mm:ss");
                    pause5 = true;
                    File.AppendAllText("temp\\Log.txt", time + "  Sim status: menu pause " + PauseR.Value.ToString() + Environment.NewLine);
                }

                if(PauseR.Value != 5)
                {
                    pause5 = false;
                }

                if (PauseR.Value == 0 && pausSet == true)
                {
                    time = DateTime.Now.ToString("HH:mm:ss");
                    pausSet = false;

                    File.AppendAllText("temp\\Log.txt", time + "  Sim status: ready " + PauseR.Value.ToString() + Environment.NewLine);
                }

                // access1 mirrors Form4.access4 on each tick.
                access1 = Form4.access4;

                // The catch below starts timerFSUIPC after a lost connection. Reaching this point
                // means the exchange worked, so that timer is stopped.
                timerFSUIPC.Stop();

                // A second exchange, so the status values read below are current after the offset
                // writes made earlier in this tick.
                FSUIPCConnection.Process();
                //Update the status when FS reports status 0
                if (statusFS.Value == 0 && reload == 0 && runwaysLoaded == true)
                {
                    // The status block runs only while statusFS is 0, reload is 0 and runways are
                    // loaded. Progress 0 is reported to backgroundWorker1 first.
                    backgroundWorker1.ReportProgress(0);

                    if (Form4.taxiout == "")
                    {
                        lblProgres.ForeColor = System.Drawing.Color.Black;
                        lblProgres.Font = new System.Drawing.Font(lblProgres.Font.FontFamily, 8.25f);
                    }

                    // timee and connpau are filled only while the sim is paused. pauset tells
                    // whether the analysis itself is paused or on standby.
                    string timee = "";
                    string pauset = " Standby";
                    string connpau = "";
                    if (Form4.analyzerPaus == true)
                    {
                        pauset = " Paused";
                    }

                    if (PauseR.Value > 0)
                    {
                        timee = " (paused)";
                        connpau = simversion + " is Paused  ";
                    }

                    // There are three cases: analysis finished with a taxi-out recorded, analysis
                    // under way (taxiout set), or no taxi-out yet. On finish, the values saved in
                    // memAirline and memGeneral are written back to the traffic offsets and text
                    // boxes.
                    if (Form4.analyzerFinished == true && Form4.taxiout != "")
                    {
                        lblProgres.Font = new System.Drawing.Font(lblProgres.Font.FontFamily, 8.25f, System.Drawing.FontStyle.Regular);
                        lblProgres.ForeColor = System.Drawing.Color.Blue;
                        lblProgres.Text = "Flight Analysis is Finished!";

                        airlin.Value = memAirline;
                        genera.Value = memGeneral;

                        txtAirline.Text = airlin.Value.ToString();
                        txtGeneral.Text = genera.Value.ToString();
                    }
                    else if (Form4.taxiout != "")
                    {
                        lblProgres.Font = new System.Drawing.Font(lblProgres.Font.FontFamily, 8.25f, System.Drawing.FontStyle.Bold);

                        if (Form4.analyzerPaus == true)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.DarkOrange;
                        }
                        else
                        {
                            lblProgres.ForeColor = System.Drawing.Color.Green;
                        }

                        // The checks run in order: a stopped analysis wins over the not-activated
                        // message, which in turn requires Ground.Value 0, and both win over the
                        // paused and started texts.
                        if (Form4.analyzerStop == true)
                        {
                            lblProgres.Text = timee + "Flight Analysis has Stopped! (FsQC is not activated)";
                        }
                        else if (Form4.access4 == false && Ground.Value == 0 && Form4.analyzerStop == false)
                        {
                            lblProgres.Text = timee + "Flight Analysis is active! (FsQC is not activated)";
                        }
                        else if (pauset == " Paused")
                        {

                            lblProgres.Text = connpau + "Flight Analysis ppppppppppparted and" + pauset;
                        }
                        else if (pauset == " Standby")
                        {
                            lblProgres.Text = connpau + "Flight Analysis has Started";
                        }
                        else
                        {
                            lblProgres.Text = connpau + "Flight Analysis has Started";
                        }
                    }
                    else
                    {
                        if (Form4.analyzerPaus == true)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.DarkOrange;
                        }

                        if (PauseR.Value > 0)
                        {

                            lblProgres.Font = new System.Drawing.Font(lblProgres.Font.FontFamily, 7, System.Drawing.FontStyle.Regular);
                        }

                        // Text containing "No Flight Plan Loaded" is replaced with the parked
                        // message once a flight plan is available. The branches below can still
                        // overwrite it in the same tick.
                        if(lblProgres.Text.Contains("No Flight Plan Loaded") == true)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.Black;
                            lblProgres.Text = "Connected to " + simversion + timee + "  Aircraft Parked, Flight Analysis is" + pauset;
                        }
                        
                        // The checks run in priority order: analysis error, missing SimConnect on
                        // a local FS2020 sim, missing departure or destination, FS2020 main menu,
                        // then parked. Most require timerFSUIPC to be disabled, which holds after
                        // the Stop earlier in this tick unless something restarted it.
                        if (Form4.analyzerError == true && timerFSUIPC.Enabled == false)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.Red;
                            lblProgres.Text = "Connected to " + simversion + ", Flight Analysis has Stopped";
                        }
                        else if (simconnected == false && simversion == "FS2020" && remote == false && timerFSUIPC.Enabled == false && runwaysLoaded == true)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.Red;

                            // Fsversion 13 and 14 label the sim as FS2020 or FS2024. Any other
                            // value leaves the previous text unchanged, while the colour still
                            // turns red.
                            if (simversion == "FS2020" && Fsversion.Value == 13)
                            {
                                lblProgres.Text = "Connected to FSUIPC, NOT Connected to FS2020";
                            }
                            else if (simversion == "FS2020" && Fsversion.Value == 14)
                            {
                                lblProgres.Text = "Connected to FSUIPC, NOT Connected to FS2024";
                            }
                        }
                        else if ((icaoDep == "" || icaoDes == "") && statusFS.Value == 0 && lblProgres.Text != "Not Connected to FS" && timerFSUIPC.Enabled == false && runwaysLoaded == true)
                        {
                            // The flight plan hint is not written when flightplanMem is exactly
                            // ".PLN".
                            if(flightplanMem != ".PLN")
                            {
                              lblFlightplan.Text = "No Flightplan Loaded, please load or make a flightplan.";
                            }
                            
                            lblProgres.ForeColor = System.Drawing.Color.Red;
                            lblProgres.Text = "No Flight Plan Loaded or Flight Plan not Compatible";
                            menuOpen = false;
                        }
                        else if (statusFS2020.Value == 1 && simversion == "FS2020")
                        {
                            // wasInMenu records that the main menu was seen.
                            wasInMenu = true;
                            lblProgres.ForeColor = System.Drawing.Color.Blue;

                            if (simversion == "FS2020" && Fsversion.Value == 13)
                            {
                                lblProgres.Text = "FsQC is waiting ......... FS2020 is in Main Menu.";
                            }
                            else if (simversion == "FS2020" && Fsversion.Value == 14)
                            {
                                lblProgres.Text = "FsQC is waiting ......... FS2024 is in Main Menu.";
                            }
                        }
                        else if (timerFSUIPC.Enabled == false)
                        {
                            lblProgres.ForeColor = System.Drawing.Color.Black;

                            if (simversion == "FS2020" && Fsversion.Value == 13)
                            {
                                lblProgres.Text = "Connected to FS2020" + timee + "  Aircraft Parked, Flight Analysis is" + pauset;
                                
                            }
                            else if (simversion == "FS2020" && Fsversion.Value == 14)
                            {
                                lblProgres.Text = "Connected to FS2024" + timee + "  Aircraft Parked, Flight Analysis is" + pauset;
                                
                            }
                        }
                    }

                   // Fuel and payload readouts and the sim time are refreshed only inside this
                   // status block. Failures in fstime are ignored.
                   callFuelTIMER();
                   callPayLoadTIMER();

                    try
                    {
                        fstime();
                    }
                    catch (Exception)
                    {
                    }                    
                }
                #endregion

                //Pause FS when...
                short statuss = 0;
                // difference holds the distance to the destination. statusSim starts at 1, the
                // value written to PauseW to request a pause.
                double difference = 0;
                short statusSim = 1;

                time = DateTime.Now.ToString("HH:mm:ss");

                if (simversion == "FS202s0")
                {
                    if (button11.Text == "Pause FS when" && PauseR.Value == 1 && swPause.ElapsedMilliseconds / 1000 % 31 == 0)
                    {
                        swPause.Start();
                        userPause = true;
                        FSUIPCConnection.Process();
                        Message.Value = "FS is Paused";
                        FSUIPCConnection.Process("Message");
                    }
                    else if (button11.Text == "Pause FS when" && PauseR.Value == 0 && userPause == true)
                    {
                        userPause = false;
                        FSUIPCConnection.Process();
                        Message.Value = "FS is UnPaused";
                        short timetime = 15;
                        MessageTime.Value = timetime;
                        FSUIPCConnection.Process("Message");
                        swPause.Stop();
                        swPause.Reset();
                    }
                }


                #region pause
                //Pause FS when obtain value to destination, Start
                if (button11.Text == "Stop Pause FS")
                {
                    // button11's caption doubles as the state of the pause feature: "Pause FS
                    // when" is idle, "Stop Pause FS" is armed, and "UnPause FS" means the sim was
                    // paused by it. txtPauseDest must hold a whole number in Int16 range; anything
                    // else throws here and is logged by the outer catch.
                    FSUIPCConnection.Process();
                    statuss = System.Convert.ToInt16(txtPauseDest.Text);
                                        
                    lon = longitudeAircraft.Value;
                    lat = lattitudeAircraft.Value;
                    // The distance from the aircraft position to latitDes/longiDes is compared
                    // directly with the txtPauseDest threshold. The messages report it in Nm.
                    difference = Distance(lat, lon, latitDes, longiDes);

                    // Up to five attempts are made, one per tick while closer than the threshold.
                    // Each attempt writes PauseW twice with Process calls around the writes, then
                    // reads PauseR back into statusSim. A read of 1 confirms the pause: the
                    // caption changes, a message with the rounded distance is sent, and the
                    // counter resets to 0. Otherwise the count climbs; at 5 the failure message is
                    // sent, and because the count stays at 5 no further attempts are made.
                    if (difference < statuss && countWritePause < 5)
                    {
                        countWritePause++;
                        FSUIPCConnection.Process();
                        PauseW.Value = (short)statusSim;

                        FSUIPCConnection.Process();
                        txtPauseDest.Enabled = true;
                        txtPauseDest.ReadOnly = false;

                        FSUIPCConnection.Process();
                        PauseW.Value = (short)statusSim;
                        FSUIPCConnection.Process();
                        statusSim = PauseR.Value;

                        File.AppendAllText("temp\\Log.txt", time + " Try to pause, attempt " + countWritePause.ToString() + Environment.NewLine);

                        if (PauseR.Value == 1)
                        {
                            button11.Text = "UnPause FS";
                            File.AppendAllText("temp\\Log.txt", time + " As requested FS is Paused when " + txtPauseDest.Text + " Nm. from Destination. Current distance from Destination: " + Math.Round(difference).ToString() + " Nm." + Environment.NewLine);

                            FSUIPCConnection.Process();
                            Message.Value = "At your request FS is Paused\n You are " + Math.Round(difference).ToString() + " Nm. from destination";
                            short timetime = 0;
                            MessageTime.Value = timetime;
                            FSUIPCConnection.Process("Message");
                            countWritePause = 0;
                        }

                        File.AppendAllText("temp\\Log.txt", time + " Value Pause Data: " + PauseR.Value.ToString() + Environment.NewLine);

                        if(countWritePause > 4)
                        {
                            File.AppendAllText("temp\\Log.txt", time + " Try to pause failed, attempt " + countWritePause.ToString() + Environment.NewLine);

                            Message.Value = "Couldn't set the sim in pause ";
                            short timetime = 10;
                            MessageTime.Value = timetime;
                            FSUIPCConnection.Process("Message");
                        }
                    }

                    // Apart from distance, a stall or overspeed indication pauses the sim and sets
                    // delay five sim seconds ahead, wrapped into 0 to 59. For example, at second
                    // 57 delay becomes 62, then 2. A new stall or overspeed pause is written only
                    // once the sim second reaches delay.
                    if(delay <= second.Value)
                    {
                        if (Stall.Value == 1 || Overspeed.Value == 1)
                        {
                            PauseW.Value = 1;
                            delay = second.Value + 5;

                            if (delay > 59)
                            {
                                delay = delay - 60;
                            }
                        }
                    }

                    // While PauseW holds 0, delay is cleared, so the next stall or overspeed can
                    // pause at once.
                    if(PauseW.Value == 0)
                    {
                        delay = 0;
                    }
                }
                //Pause FS when obtain value to destination, Stop

                if (button11.Text == "UnPause FS" && PauseR.Value == 0)
                {
                    // Once PauseR reads 0 after a feature pause, the distance is announced, the
                    // attempt counter is reset and the caption returns to idle, which disarms the
                    // feature.
                    lon = longitudeAircraft.Value;
                    lat = lattitudeAircraft.Value;
                    difference = Distance(lat, lon, latitDes, longiDes);

                    Message.Value = "At your request FS is UnPaused\n You are " + Math.Round(difference).ToString() + " Nm. from destination";
                    short timetime = 10;
                    MessageTime.Value = timetime;
                    FSUIPCConnection.Process("Message");
                    countWritePause = 0;
                    button11.Text = "Pause FS when";
                }
                #endregion pause

                // Reached only when no step above threw.
                connectToFSUIPC = true;

            }
            catch (Exception ex)
            {
                // If the exception text, message or stack trace, contains "FSUIPC", it is treated
                // as a lost link. LostConnection.wav is played if it exists, timer1 stops, and the
                // label turns red. Then swConnectFail is restarted, timerFSUIPC starts at 2500 ms,
                // and backgroundWorker2 is asked to cancel. Every exception, lost link or not, is
                // then logged in full.
                String stex = Convert.ToString(ex);
                time = DateTime.Now.ToString("HH:mm:ss");

                if (stex.Contains("FSUIPC") == true)
                {
                    if (File.Exists("LostConnection.wav"))
                    {
                        SoundPlayer simpleSound = new SoundPlayer("LostConnection.wav");
                        simpleSound.Play();
                    }
                    
                    messagebox_open_1 = true;

                    connectToFSUIPC = false;
                    timer1.Stop();

                    File.AppendAllText("temp\\Log.txt", time + " Lost the Connection with " + simversion + Environment.NewLine);
                    lblProgres.Font = new System.Drawing.Font(lblProgres.Font.FontFamily, 8.25f, System.Drawing.FontStyle.Regular);
                    lblProgres.ForeColor = System.Drawing.Color.Red;
                    lblProgres.Text = "Lost the connection with " + simversion;

                    swConnectFail.Restart();
                    swConnectFail.Start();

                    timerFSUIPC.Interval = 2500;
                    timerFSUIPC.Start();

                    backgroundWorker2.CancelAsync();
                }

                File.AppendAllText("temp\\Log.txt", time + " Error: " + ex + Environment.NewLine);
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {

        }

        //Generate button, validate the ICAO code and load it
        private void button12_Click_2(object sender, EventArgs e)
        {
            // Checks run in this order: empty input, any character other than ASCII letters and
            // digits, and a length other than 4, each with its own message. The raw text is
            // tested, and the upper-cased copy is stored in ICAO. "eham" passes as EHAM, "EH-M"
            // fails the character test, and "EGL" fails the length test.
            string icao = "";
            string fout = "";
            int length = txtIcao.Text.Length;

            if (txtIcao.Text != "")
            {
                icao = txtIcao.Text;
                icao = icao.ToUpper();
            }

            // textBox1 shows the entered code even when validation then fails.
            textBox1.Text = "icao : " + icao;

            ICAO = icao;

            if (ICAO == "")
            {
                fout = foutNothing;
            }

           
            else if (Regex.IsMatch(txtIcao.Text, @"[^0-9A-Za-z]"))
            {
                fout = foutNumberLetter;
            }
           
            else if (length > 4 || length < 4)
            {
                fout = fout4digits;
            }


            if (fout != "")
            {
                MessageBox.Show(fout, "FsQC", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                // On success, button2_Click_3 is called directly as the load step, then the box is
                // rewritten in upper case.
                button2_Click_3(new object(), new EventArgs());
                txtIcao.Text = ICAO;
            }

        }

        private void button13_Click(object sender, EventArgs e)
        {
        }

        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {

        }

        //Generate button, set time, date, fuel and payload for manual assignments
        private void button14_Click(object sender, EventArgs e)
        {
            // Applies the manual entries in a fixed order: date, time and fuel first, then the
            // button6 and button1 handlers are called directly as if clicked.
            SetDate();
            SetTime();
            callSetFuel();
            button6_Click(new object(), new EventArgs());
            button1_Click_2(new object(), new EventArgs());
        }

        /*###################################################################################################################################*/
        #region Menu items code
        // menu item 'Tools'
        public void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens Form2 modally; the Settings > FS Settings item opens the same dialog.
            Form2 form2 = new Form2();
            form2.ShowDialog();
        }

        // menu items 'Help' -> 'About'
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sim name is picked in priority order. Fsversion 9 is reported as ESP whatever
            // simversion says; after that simversion decides, with Fsversion 13 and 14 telling
            // MSFS2020 from MSFS2024. Anything else is "unknown".
            Buttonlog("about");

            string fsversion = "";
            string widefscon = "";

            if (Fsversion.Value == 9)
            {
                fsversion = "ESP";
            }
            else if (simversion == "FSX")
            {
                fsversion = "FSX";
            }
            else if (simversion == "P3D")
            {
                fsversion = "P3D";
            }
            else if (simversion == "FS9")
            {
                fsversion = "FS2004";
            }
            else if (simversion == "FS2020" && Fsversion.Value == 13)
            {
                fsversion = "MSFS2020";
            }
            else if (simversion == "FS2020" && Fsversion.Value == 14)
            {
                fsversion = "MSFS2024";
            }
            else
            {
                fsversion = "unknown";
            }

            // "NO" and "YES" map to WideFS labels; any other value shows nothing.
            if (widefs == "NO")
            {
                widefscon = "not active";
            }
            else if (widefs == "YES")
            {
                widefscon = "registered";
            }
            else
            {
                widefscon = "";
            }

            // The runways.xml path is resolved in order: the configured pathfsexe, then the file
            // in the Pathexe folder if pathfsexe does not exist. A runways.xml in the working
            // directory overrides both. If the final path does not exist, a warning line is added
            // to the about text.
            string pathfsx = pathfsexe;

            if (File.Exists(pathfsx) == false)
            {
                pathfsx = Pathexe.Value + "runways.xml";
            }
            if (File.Exists("runways.xml") == true)
            {
                pathfsx = "runways.xml";
            }

            string errorr = "";

            if (File.Exists(pathfsx) == false)
            {
                errorr = "File 'runways.xml' NOT found, read the readme.txt file\n";
            }

            // The answer is kept in the form's DialogResult property. Yes opens the project
            // website in the default browser, and any failure to start it is ignored.
            DialogResult = MessageBox.Show("© 2017 FsQC\nVersion " + FsQCversion + "\nDeveloped by AlveRix\n\nLoaded sim: " + fsversion + vn + " " + VN + "\nFSUIPC version: " + fsuipc
                + "\nWideFs: " + widefscon + "\n" + errorr + "\nFsQC Uses the FSUIPC Client DLL by Tom Brook\nIcons used from www.icons8.com" +
                "\n\nDo you want to visit the FsQC website?", "FsQC", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);

            if (DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    System.Diagnostics.Process.Start("https://www.sim-tools.example");
                }
                catch
                {
                }
            }
        }

        //menu items 'Help' -> 'Help'
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        //---------------------------------------------------------------------------
        //menu items 'Settings' -> 'FsQC Settings'
        #region FsQC settings

        // Reloads the settings when the 'Settings' window is closed.
        private void fQCSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the modal settings dialog closes, settings.ini is read again and payload, fuel
            // and the current aircraft are recalculated with the new settings.
            Form1 form1 = new Form1();
            form1.ShowDialog();

            FindSet("settings.ini");
            callPayLoad();
            callFuel();
            callCurrentAircraft();
        }

        #endregion FsQC Settings
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        //menu items 'Settings' -> 'FS Settings'
        #region FS Settings

        private void fSSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form2 form2 = new Form2();
            form2.ShowDialog();
        }

        #endregion FS Settings
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        #region Settings > Failure
        private void failureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Failure settings are reloaded only after the modal Form3 closes.
            Form3 form3 = new Form3();

            form3.ShowDialog();
            FindFailureSettings();
        }

        #endregion Settings > Failure
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        #region Tools > Flightanalysis
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Logs the click and sets restore4; this handler opens no window itself.
            Buttonlog("flightanalysis");
            restore4 = true;
        }
        #endregion
        //---------------------------------------------------------------------------
        #endregion FsQC Menu items code
        /*###################################################################################################################################*/

        //Freezetimer
        private void timerFreezeFs_Tick(object sender, EventArgs e)
        {
            // While stop is false, writes 1 to the sim second offset at wall-clock seconds 18 and
            // 48. TimeOfDay formats as hh:mm:ss plus fractions, so Substring(6, 2) is the seconds:
            // "14:05:48.1234567" gives 48. The offset value goes out with the next FSUIPC Process
            // call, and write errors are ignored.
            string secon = "";
            byte reset = 1;
            byte regtime = 1;

            if (stop == false)
            {
                secon = System.Convert.ToString(DateTime.Now.TimeOfDay);
                secon = secon.Substring(6, 2);
                reset = System.Convert.ToByte(secon);
                if (reset == 18 || reset == 48)
                {
                    try
                    {
                        second.Value = regtime;
                    }
                    catch
                    {
                    }
                }
            }
        }

        //FsQC stop analysis button
        private void button14_Click_1(object sender, EventArgs e)
        {
            // Stops and disposes timer1, which ends the per-tick polling, then runs one last
            // Process.
            timer1.Stop();
            timer1.Dispose();
            textBox2.Text = restart.ToString() + "analyzing has ssstopped";
            FSUIPCConnection.Process();
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Sets all three tank boxes to 100 and applies them with callSetFuel. If a taxi-out is
            // recorded and no taxi-in yet, the user must first confirm in a topmost dialog, since
            // flight analysis then needs a restart; declining leaves the tanks unchanged.
            // callSetFuel errors are ignored.
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Tanks Full " + Environment.NewLine);
            Buttonlog("setfuel100");
            if (Form4.taxiout != "" && Form4.taxiinlocal == "")
            {
                DialogResult = MessageBox.Show(new Form() { TopMost = true }, "Are you sure?\nFlight Analysis detected that you already start taxiing.\n\nYou must restart Flight analysis when you change the fuel!", "FsQC",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
                if (DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    txtFuelL.Text = "100";
                    txtFuelC.Text = "100";
                    txtFuelR.Text = "100";

                    try
                    {
                        callSetFuel();
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                txtFuelL.Text = "100";
                txtFuelC.Text = "100";
                txtFuelR.Text = "100";

                try
                {
                    callSetFuel();
                }
                catch
                {
                }
            }
        }

        

        

        private void actvateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Buttonlog("activation");
            try
            {
                // Process is called first: any exception, from it or from opening Form5, shows the
                // not-loaded notice instead of the activation dialog.
                FSUIPCConnection.Process();

                Form5 form5 = new Form5();
                form5.ShowDialog();
            }
            catch
            {
                MessageBox.Show("Only avaialable when FsQC is completely loaded", "FsQC",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void lblRwInUseDp_Click(object sender, EventArgs e)
        {

        }
    }
}
