/*
 * Button handlers and background workers that keep the form in step with the simulator through
 * FSUIPC offsets. The button handlers write payload stations, time, date and flight files to the
 * simulator, and set the shared reload field: 1 for a flight reload, 2 for a flight load, 3 for a
 * time or date change outside FS2020, and 0 when nothing changed. bgwFindAirports parses
 * runways.xml into parallel count* arrays. Its completion sorts those arrays by ICAO code, logs a
 * summary and starts backgroundWorker2. backgroundWorker2 waits while statusFS goes nonzero and
 * back to 0, reporting a cycling progress value. Its completion re-reads the simulator data and
 * restarts it while timer1 runs, so the wait, re-read and restart cycle repeats.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using FSUIPC;
using System.Media;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing;
using System.Data.SQLite;
using System.Globalization;
using System.Threading;
namespace FsQC
{
    public partial class MainForm : Form
    {
        private void label20_Click(object sender, EventArgs e)
        {
        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        private void lblStation16_Click(object sender, EventArgs e)
        {

        }

        private void lblStation15_Click(object sender, EventArgs e)
        {

        }

        private void lblStation5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the station weights typed into txtStation1V to txtStation16V, checks them and the
        /// ground flag, and writes them to the valuestat offsets in pounds. timer1 is stopped for
        /// the whole edit and restarted at the end on every path, including the warning path. The
        /// log line opened here has no newline; the append at the end completes it with the new
        /// total and unit.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)                     // Set Payload

        {
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", dagtime + " Change Payload from " + lblTotaalPayload.Text);
            timer1.Stop();
            Buttonlog("setpayload");
            string okey = "";
            // Index 0 is never used; stations run from 1 to 16 to match the controls and the
            // offsets.
            double[] station = new double[17];
            int i = 1;
            double pman = 0;
            int m = 0;
            // Preloads the current offset values; on the success path all sixteen are overwritten
            // from the text boxes before anything is written back.
            station[1] = valuestat1.Value;
            station[2] = valuestat2.Value;
            station[3] = valuestat3.Value;
            station[4] = valuestat4.Value;
            station[5] = valuestat5.Value;
            station[6] = valuestat6.Value;
            station[7] = valuestat7.Value;
            station[8] = valuestat8.Value;
            station[9] = valuestat9.Value;
            station[10] = valuestat10.Value;
            station[11] = valuestat11.Value;
            station[12] = valuestat12.Value;
            station[13] = valuestat13.Value;
            station[14] = valuestat14.Value;
            station[15] = valuestat15.Value;
            station[16] = valuestat16.Value;

            // Only direct children of the form are visited, so text boxes inside group boxes or
            // panels are not filled here. A txtIcao holding 0 is cleared each time an empty box is
            // filled, so an empty ICAO field stays empty.
            foreach (Control c in this.Controls)                                    //check all fields
            {
                if (c is TextBox)
                {
                    TextBox s = c as TextBox;
                    if (s.Text == string.Empty)
                    {
                        s.Text = "0";
                        if (txtIcao.Text == "0") { txtIcao.Text = ""; }
                    }
                }
            }
            // As grouped, the message is set when any of stations 1 to 15 holds a character other
            // than 0 to 9, or when station 16 does, so all sixteen fields are checked. A decimal
            // point, minus sign or space counts as a bad character; an empty field passes, as it
            // has no characters at all.
            if (!(!(Regex.IsMatch(txtStation1V.Text, @"[^0-9]")) &&                                     // test if it are only numbers
                          !(Regex.IsMatch(txtStation2V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation3V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation4V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation5V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation6V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation7V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation8V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation9V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation10V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation11V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation12V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation13V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation14V.Text, @"[^0-9]")) &&
                          !(Regex.IsMatch(txtStation15V.Text, @"[^0-9]"))) ||
                         (Regex.IsMatch(txtStation16V.Text, @"[^0-9]")))
            {
                okey = foutNumbers;
            }
            if (txtStation1V.Text == "") { txtStation1V.Text = "0"; }
            if (txtStation2V.Text == "") { txtStation2V.Text = "0"; }
            if (txtStation3V.Text == "") { txtStation3V.Text = "0"; }
            if (txtStation4V.Text == "") { txtStation4V.Text = "0"; }
            if (txtStation5V.Text == "") { txtStation5V.Text = "0"; }
            if (txtStation6V.Text == "") { txtStation6V.Text = "0"; }
            if (txtStation7V.Text == "") { txtStation7V.Text = "0"; }
            if (txtStation8V.Text == "") { txtStation8V.Text = "0"; }
            if (txtStation9V.Text == "") { txtStation9V.Text = "0"; }
            if (txtStation10V.Text == "") { txtStation10V.Text = "0"; }
            if (txtStation11V.Text == "") { txtStation11V.Text = "0"; }
            if (txtStation12V.Text == "") { txtStation12V.Text = "0"; }
            if (txtStation13V.Text == "") { txtStation13V.Text = "0"; }
            if (txtStation14V.Text == "") { txtStation14V.Text = "0"; }
            if (txtStation15V.Text == "") { txtStation15V.Text = "0"; }
            if (txtStation16V.Text == "") { txtStation16V.Text = "0"; }
            m = Ground.Value;
            // Checked after the digit test, so the airborne message replaces the number message
            // when both apply and only one message is shown.
            if (m == 0) { okey = foutAirbornload; }                                                        // not on the ground
            if (okey != "")
            {
                MessageBox.Show("Payload: \n\n" + okey, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Every field now holds only digits, so each one parses as a whole number.
                station[1] = Convert.ToDouble(txtStation1V.Text);
                station[2] = Convert.ToDouble(txtStation2V.Text);
                station[3] = Convert.ToDouble(txtStation3V.Text);
                station[4] = Convert.ToDouble(txtStation4V.Text);
                station[5] = Convert.ToDouble(txtStation5V.Text);
                station[6] = Convert.ToDouble(txtStation6V.Text);
                station[7] = Convert.ToDouble(txtStation7V.Text);
                station[8] = Convert.ToDouble(txtStation8V.Text);
                station[9] = Convert.ToDouble(txtStation9V.Text);
                station[10] = Convert.ToDouble(txtStation10V.Text);
                station[11] = Convert.ToDouble(txtStation11V.Text);
                station[12] = Convert.ToDouble(txtStation12V.Text);
                station[13] = Convert.ToDouble(txtStation13V.Text);
                station[14] = Convert.ToDouble(txtStation14V.Text);
                station[15] = Convert.ToDouble(txtStation15V.Text);
                station[16] = Convert.ToDouble(txtStation16V.Text);
                // Sums stations 1 to howManyStat in the unit the user typed and passes the running
                // total through SetPoint for the label on each pass. In kilo mode each station is
                // turned into pounds only after it was added. The label therefore stays in kilos
                // while the offset gets pounds: 100 kg adds 100 to the total and the station
                // becomes Math.Round(220.4622) = 220. Stations above howManyStat are neither
                // summed nor converted.
                while (i < howManyStat + 1)
                {                                                                   // calculate totaal weight           
                    pman = station[i] + pman;
                    lblTotaalPayload.Text = Convert.ToString(pman);
                    lblTotaalPayload.Text = SetPoint(lblTotaalPayload.Text);
                    if (rbKilo.Checked)
                    {
                        station[i] = Math.Round(station[i] * 2.204622);
                    }
                    i++;
                }
                // All sixteen offsets are set, including stations above howManyStat, which keep
                // the value typed in their field.
                valuestat1.Value = station[1];
                valuestat2.Value = station[2];
                valuestat3.Value = station[3];
                valuestat4.Value = station[4];
                valuestat5.Value = station[5];
                valuestat6.Value = station[6];
                valuestat7.Value = station[7];
                valuestat8.Value = station[8];
                valuestat9.Value = station[9];
                valuestat10.Value = station[10];
                valuestat11.Value = station[11];
                valuestat12.Value = station[12];
                valuestat13.Value = station[13];
                valuestat14.Value = station[14];
                valuestat15.Value = station[15];
                valuestat16.Value = station[16];
            }
            // Restarted on both paths. On the warning path the label is unchanged, so the log line
            // shows the same total before and after.
            timer1.Start();
            string lbskilo = " Lbs";
            if (rbKilo.Checked)
            {
                lbskilo = " kilo";
            }
            File.AppendAllText("temp\\Log.txt", " to " + lblTotaalPayload.Text + lbskilo + Environment.NewLine);
        }

        private void txtStation1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requests backgroundWorker2 to stop, clears reload and runs StartFsQC and
        /// callCurrentAircraft again. CancelAsync throws when the worker does not support
        /// cancellation. That error, or any failure of the restart, is written to the log as a
        /// Rabbit error and is not shown to the user.
        /// </summary>
        public void button1_Click_3(object sender, EventArgs e)                  // rabbit                                       
        {
            this.progressBar1.Value = 0;
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", dagtime + "  User clicked Rabbit " + Environment.NewLine);
            try
            {
                backgroundWorker2.CancelAsync();
                Buttonlog("rabbit");
                reload = 0;
                StartFsQC();
                callCurrentAircraft();
            }
            catch
            {
                File.AppendAllText("temp\\Log.txt", dagtime + " Rabbit error " + Environment.NewLine);
            }
        }

        /// <summary>
        /// Sets the simulator clock to the PC's hours and minutes. The form's own DialogResult
        /// property holds the answer. It is set to Yes first, and the user is asked only when Form4
        /// has a taxi-out value but no taxi-in value. A No here is still in DialogResult when
        /// button5_Click checks it.
        /// </summary>
        private void btnSystemTime_Click(object sender, EventArgs e)           // Set to System local time
        {
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", dagtime + " Change Time to Systemtime " + Environment.NewLine);
            this.Buttonlog("setsystemtime");
            string aa = "";
            string hour = "";
            string min = "";
            DialogResult = DialogResult.Yes;
            if (Form4.taxiout != "" & Form4.taxiinlocal == "")
            {
                DialogResult = MessageBox.Show(new Form() { TopMost = true }, "Are you sure?" + "\n"
                + "Flight Analysis detected that you already start taxiing." + "\n\n"
                + "You must restart Flight Analysis when you change the time!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            if (DialogResult == DialogResult.Yes)
            {
                // TimeSpan.ToString gives hh:mm:ss with two-digit hours, so characters 0 and 1 are
                // the hour and 3 and 4 the minutes: 09:05:41.25 gives 09 and 05.
                aa = Convert.ToString(DateTime.Now.TimeOfDay);
                hour = aa.Substring(0, 2);
                min = aa.Substring(3, 2);
                // When the fields already show the PC time, nothing is sent and reload is cleared.
                // Otherwise, for every simulator but FS2020, reload becomes 3, the value that
                // backgroundWorker2's last polling loop repeats on.
                if (txtSetHour.Text == hour & txtSetMinut.Text == min)
                {
                    reload = 0;
                }
                else
                {
                    if (simversion != "FS2020") { reload = 3; }
                    this.txtSetHour.Text = hour;
                    this.txtSetMinut.Text = min;
                    lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                    this.lblProgres.ForeColor = System.Drawing.Color.Blue;
                    lblProgres.Text = messageProgres = "Changing Time to System Time : " + hour + ":" + min;
                    // FS9 has its own setter; every other simulator goes through SetTime.
                    if (simversion == "FS9")
                    {
                        Set_fs9_Time();
                    }
                    else { SetTime(); }
                }
            }
        }
        /// <summary>
        /// Sets the simulator date to the PC date. DayYear gets the day of the year, and the year,
        /// month and day fields are filled before SetDate is called. As with the time button,
        /// matching fields only clear reload, and a change sets reload to 3 except for FS2020.
        /// </summary>
        private void btnSetSystemDate_Click(object sender, EventArgs e)          // Set to System local date
        {
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", dagtime + " Change Date to Systemdate " + Environment.NewLine);
            this.Buttonlog("setsystemdate");
            string aa = "";
            string year = "";
            string month = "";
            string day = "";

            aa = "";
            // The fixed substrings at 0 to 3, 5 to 6 and 8 to 9 hold while the current culture's
            // date separator, which replaces the slash in a custom format, is one character.
            aa = DateTime.Now.ToString("yyyy/MM/dd");
            DayYear.Value = Convert.ToInt16(DateTime.Now.DayOfYear);
            year = aa.Substring(0, 4);
            month = aa.Substring(5, 2);
            day = aa.Substring(8, 2);
            txtResults1.Text = " T " + day;
            if (this.txtYear.Text == year & this.txtMonth.Text == month & this.txtDay.Text == day)
            {
                reload = 0;
            }
            else
            {
                // The longer weekday format is used only for the progress text.
                aa = DateTime.Now.ToString("ddd dd MMM yyyy");
                this.lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                this.lblProgres.ForeColor = System.Drawing.Color.Blue;
                lblProgres.Text = messageProgres = "Changing Date to System Date : " + aa;
                if (simversion != "FS2020") { reload = 3; }
                this.txtYear.Text = year;
                this.txtMonth.Text = month;
                this.txtDay.Text = day;
                SetDate();
            }
        }
        /// <summary>
        /// Shows the Lbs. unit label, clears weight and then calls callPayLoad.
        /// </summary>
        public void radioButton1_CheckedChanged(object sender, EventArgs e)                // LBS
        {
            lblKiloLBS.Text = "Lbs.";
            weight = "";
            callPayLoad();
        }

        /// <summary>
        /// Shows the Kg. unit label, clears weight and then calls callPayLoad.
        /// </summary>
        public void radioButton2_CheckedChanged(object sender, EventArgs e)             // KILO
        {
            lblKiloLBS.Text = "Kg.";
            weight = "";
            callPayLoad();
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        private void n2ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void txtResults2_TextChanged(object sender, EventArgs e)
        {

        }

        private void label36_Click(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)           // call weather
        {
            callweather();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }


        private void label38_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click_2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Zeroes the four runway fields and the eight matching offsets; FSUIPC sends offset values
        /// to the simulator at a later Process call.
        /// </summary>
        private void button2_Click_3(object sender, EventArgs e)
        {
            this.drw1 = 0; this.drw2 = 0; this.arw1 = 0; this.arw2 = 0;
            dpRunway1.Value = 0; dpRunwayD1.Value = 0; dpRunway2.Value = 0; dpRunwayD2.Value = 0;
            arRunway1.Value = 0; arRunwayD1.Value = 0; arRunway2.Value = 0; arRunwayD2.Value = 0;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Asks the simulator for the flight it has loaded and sends that same name back. It then
        /// shows the file name without folder or extension. reload 1 marks the pending reload for
        /// backgroundWorker2. Any FSUIPC failure is swallowed, so nothing visible happens when the
        /// connection is not open.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)                  // ReLoad Flight

        {
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", dagtime + "  ReLoad Flight " + Environment.NewLine);

            this.Buttonlog("reloadflight");
            // Runs unless the last question (btnSystemTime_Click and others keep their answer in
            // the form's DialogResult) was answered No.
            if (DialogResult != DialogResult.No)
            {
                messageProgres = "";
                try
                {
                    int count = 0;
                    int i = 0;
                    int sss = 0;
                    string pok = "";
                    // Processing the Loadflight group on its own reads the current flight path
                    // into Loadflight.
                    FSUIPC.FSUIPCConnection.Process("Loadflight");
                    nameFlight = Loadflight.Value;
                    if (nameFlight != "")
                    {
                        reload = 1;
                        // The name is written back unchanged through its own group before
                        // Loadingflight is cleared in the default group, the same order
                        // loadFlightToolStripMenuItem_Click uses.
                        Loadflight.Value = nameFlight;
                        FSUIPC.FSUIPCConnection.Process("Loadflight");
                        Loadingflight.Value = 0;
                        FSUIPC.FSUIPCConnection.Process();
                        // remove path and extension

                        count = nameFlight.Length;
                        // Keeps the text after the last backslash. For C:\Flights\my.FLT the last
                        // backslash is at 10, count becomes 17 - 10 - 1 = 6, and Substring(11, 6)
                        // gives my.FLT.
                        if (count > 0)
                        {
                            i = 0;
                            while (i < count)
                            {
                                pok = nameFlight.Substring(i, 1);
                                if (pok == "\\")
                                {
                                    sss = i;
                                }
                                i++;
                            }
                            count = count - sss - 1;
                            nameFlight = nameFlight.Substring(sss + 1, count);
                        }
                        count = nameFlight.Length;
                        i = 0;
                        // Cuts at the last dot, so my.FLT becomes my and a.b.FLT becomes a.b.
                        while (i < count)
                        {
                            pok = nameFlight.Substring(i, 1);
                            if (pok == ".")
                            {
                                sss = i;
                            }
                            i++;
                        }
                        nameFlight = nameFlight.Substring(0, sss);
                        lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                        lblProgres.ForeColor = System.Drawing.Color.Blue;
                        lblProgres.Text = "Reloading Flight :  " + nameFlight;
                        messageProgres = "Reloading Flight :  " + nameFlight;

                    }
                }
                catch  {  }
            }
        }

        public void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            
        }

        /// <summary>
        /// The bar moves only after the airport list has loaded; before that, progress reports are
        /// ignored.
        /// </summary>
        private void backgroundWorker1_ProgressChanged_1(object sender, ProgressChangedEventArgs e)
        {
            if (runwaysLoaded)
            {
                this.progressBar1.Value = e.ProgressPercentage;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Waits while statusFS goes nonzero and back to 0, then returns so RunWorkerCompleted can
        /// re-read the data. It does nothing when the label already shows the analysis as finished.
        /// The label is read through Invoke because this code runs off the UI thread.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            if ((string)this.Invoke(new Func<string>(() => lblProgres.Text)) != "Flight Analysis is Finished!")
            {
                int count = 0;
                int count2 = 0;
                // First wait: sleeps while statusFS is 0 and no reload was requested. It never
                // calls Process, so the value changes only when other code processes the
                // connection.
                do
                {
                    System.Threading.Thread.Sleep(500);
                    status = statusFS.Value;
                } while ((status == 0) & (reload == 0));
                // Second wait: polls every 300 ms and reports count as progress. count climbs from
                // 0; while status stays nonzero it goes from 99 to 100 and is reset to 5, so the
                // bar cycles from 5 to 99. Once status reads 0 after more than 10 polls, the loop
                // breaks.
                do
                {
                    FSUIPC.FSUIPCConnection.Process();
                    status = statusFS.Value;
                    System.Threading.Thread.Sleep(300);
                    backgroundWorker2.ReportProgress(count);
                    count++;
                    if ((status != 0)&(count == 100))
                    {
                        count = 5;
                    }
                    if (count > 100)
                    {
                        count = 5;
                    }
                    
                    if (status == 0 & count > 10) { break; }
                    // UI updates go through Invoke because this is the worker thread. menuOpen
                    // makes the not-ready message go to the log once per waiting period: it is set
                    // after logging and cleared in the last branch, when the normal progress text
                    // is shown again. For FS2020 that first log also sets wasInMenu and clears
                    // flightplanMem.
                    this.Invoke((MethodInvoker)delegate
                    {
                        lblProgres.ForeColor = System.Drawing.Color.Blue;
                        if (Form4.analyzerFinished)
                        {
                            lblProgres.Text = "To Continue Restart Flight Analysis!";
                        }
                        else if (reload == 0)
                        { 
                            if (simversion == "FS2020")
                            {
                                lblProgres.Text = "FsQC is waiting ......... " + simversion + " is in Main Menu.";
                            }
                            else 
                            { 
                                lblProgres.Text = "FsQC is waiting ......... " + simversion + " is not ready."; 
                            }
                            string dagtime = DateTime.Now.ToString("HH:mm:ss");
                            if (!menuOpen)
                            {
                                    erroroccur = true;
                                if (simversion == "FS2020")
                                {
                                    wasInMenu = true;                                
                                    File.AppendAllText("temp\\Log.txt", dagtime + "  Sim not Ready, sim in Main Menu" + Environment.NewLine);
                                    flightplanMem = "";
                                }
                                    else
                                { 
                                    File.AppendAllText("temp\\Log.txt", dagtime + "  Sim not Ready, sim is Loading or in Main Menu" + Environment.NewLine);
                                }
                                menuOpen = true;
                            }
                        }                    
                        else if (statusFS2020.Value == 1)
                        {
                            if (simversion == "FS2020")
                            {
                                wasInMenu = true;
                                lblProgres.ForeColor =System.Drawing.Color.Blue;
                                lblProgres.Text = "FsQC is waiting ......... " + simversion + " is in Main Menu.";
                            }
                        }
                        else
                        {
                            lblProgres.Text = messageProgres;
                            string dagtime = DateTime.Now.ToString("HH:mm:ss");
                            erroroccur = true;
                            menuOpen = false;
                        }
                    });
                    // A stop request from Form4 is honoured only after more than 20 polls, at
                    // least six seconds at 300 ms each. It then runs button7_Click on the UI
                    // thread and leaves the loop.
                    if ((Form4.analyzerStop) & (count > 20))
                    {
                        this.Invoke((MethodInvoker)delegate { this.button7_Click(new object(), new EventArgs()); });
                        break;
                    }
                }
                while (((status > 0) | (count < 100) | (LoadingstatusFS.Value != 0)));
                // Third wait: the same polling, repeated while reload is 3 after a time or date
                // change. count carries over from the loop above and is already past 10, so a
                // status of 0 ends this loop at its first pass.
                do
                {
                    FSUIPC.FSUIPCConnection.Process();
                    status = statusFS.Value;
                    System.Threading.Thread.Sleep(300);
                    backgroundWorker2.ReportProgress(count);
                    count++;
                    if ((status != 0) & (count == 100))
                    {
                        count = 5;
                    }
                    if (count > 100)
                    {
                        count = 5;
                    }

                    if (status == 0 & count > 10) { break; }
                }                
                while (reload == 3);
            }
        }

        /// <summary>
        /// RunWorkerAsync throws while the worker is still running, so a second call during loading
        /// is ignored.
        /// </summary>
        private void FindAllAirports()
        {
            if (!bgwFindAirports.IsBusy)
            {
                bgwFindAirports.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reads every airport of runways.xml (one element per line, as the other readers expect)
        /// into the count* arrays, sized to the number of airports: ICAO, name, city, state, the
        /// country from findcountry, position, elevation, magnetic variation, runways, longest
        /// runway, hard (asphalt or concrete) runways and ILS runways. A missing name becomes the
        /// ICAO code and a missing city the airport name. AirportNames.sqlite then gives the names
        /// through findAirportNames. runwaysfile is the file used, "FsQC folder" for the working
        /// folder.
        /// </summary>
        private void bgwFindAirports_DoWork(object sender, DoWorkEventArgs e)
        {
            // A runways.xml in the working folder wins over both. Otherwise pathfsexe is used, or
            // Pathexe plus runways.xml when pathfsexe is missing.
            string path = runwaysfile = pathfsexe;
            if (!File.Exists(path))
            {
                path = runwaysfile = Pathexe.Value + "runways.xml";
            }
            if (File.Exists("runways.xml"))
            {
                path = "runways.xml";
                runwaysfile = "FsQC folder";
            }
            // Cleared before parsing, so the progress handlers leave the bar alone and a load that
            // fails stays false.
            runwaysLoaded = false;
            if (!File.Exists(path))
            {
                return;
            }
            // A first pass counts lines containing <ICAO to size every array, and the second pass
            // fills them. An airport element must therefore start on its own line to be counted
            // and parsed.
            int n = File.ReadLines(path).Count(text => text.Contains("<ICAO "));
            countIcao = new string[n]; countName = new string[n]; countCity = new string[n]; countCtry = new string[n];
            countStat = new string[n]; countCtryCity = new string[n];
            countLat = new double[n]; countLon = new double[n]; countMagv = new double[n];
            countElev = new int[n]; countRw = new int[n]; countLen = new int[n]; countSur = new int[n]; countIls = new int[n];
            distance = new double[n]; cIcao = new string[n]; cCity = new string[n];
            countUnknownCountries = countNoName = countNoCity = countCityRenamed = countNoRw = 0;
            // Numbers in the file are parsed with en-GB, so the dot is the decimal separator
            // whatever the PC culture is.
            CultureInfo ci = CultureInfo.CreateSpecificCulture("en-GB");
            // xxx is the index of the airport being filled. -1 means no ICAO element has been seen
            // yet, so lines before the first one are skipped.
            xxx = -1;
            foreach (string raw in File.ReadLines(path))
            {
                string line = raw.Trim();
                // The tag is the text between the first character and the first >, and the value
                // is the text between that > and the last </. For <Len>3500</Len>, close is 4 and
                // end is 9, so the tag is Len and the value is Substring(5, 4) = 3500. A closing
                // line such as </ICAO> has end 0, so its tag is /ICAO and its value is empty.
                int close = line.IndexOf('>');
                int end = line.LastIndexOf("</");
                string tag = close > 1 ? line.Substring(1, close - 1) : "";
                string value = end > close ? line.Substring(close + 1, end - close - 1) : "";
                // A line that fails to parse, such as one with a bad number, is skipped and leaves
                // that field at its default.
                try
                {
                    if (tag.StartsWith("ICAO "))
                    {
                        xxx++;
                        // The code is the first quoted attribute value on the ICAO line. The text
                        // fields are reset to empty so the /ICAO case can find the missing ones.
                        countIcao[xxx] = line.Split('"')[1];
                        countName[xxx] = countCity[xxx] = countStat[xxx] = countCtry[xxx] = "";
                        findcountry(countIcao[xxx]);
                    }
                    else if (xxx >= 0)
                    {
                        switch (tag)
                        {
                            case "ICAOName": countName[xxx] = value; break;
                            case "City": countCity[xxx] = value; break;
                            case "State": countStat[xxx] = value; break;
                            case "Latitude": countLat[xxx] = Convert.ToDouble(value, ci); break;
                            case "Longitude": countLon[xxx] = Convert.ToDouble(value, ci); break;
                            case "Altitude": countElev[xxx] = Convert.ToInt32(Convert.ToDouble(value, ci)); break;
                            case "MagVar": countMagv[xxx] = Convert.ToDouble(value, ci); break;
                            // Only the longest runway length is kept. Every Asphalt or Concrete
                            // Def line and every ILSFreq line adds one to that airport's counts.
                            case "Len": countLen[xxx] = Math.Max(countLen[xxx], Convert.ToInt32(Convert.ToDouble(value, ci))); break;
                            case "Def": if (value == "Asphalt" || value == "Concrete") { countSur[xxx]++; } break;
                            case "ILSFreq": countIls[xxx]++; break;
                            // At the end of each airport, an empty name takes the ICAO code and an
                            // empty city takes the name, which may itself have just become the
                            // ICAO code. Both are counted for the log.
                            case "/ICAO":
                                if (countName[xxx] == "") { countName[xxx] = countIcao[xxx]; countNoName++; }
                                if (countCity[xxx] == "") { countCity[xxx] = countName[xxx]; countCityRenamed++; countNoCity++; }
                                if (countRw[xxx] == 0) { countNoRw++; }
                                break;
                        }
                        if (tag.StartsWith("Runway "))
                        {
                            countRw[xxx]++;
                        }
                    }
                }
                catch
                {
                }
            }
            // Turns the last index into a count: a last airport at index 4 gives 5 airports.
            // runwaysLoaded is true only when at least one airport was read.
            xxx++;
            allAirports = xxx;
            runwaysLoaded = xxx > 0;
            if (File.Exists(Path.Combine(currentPath, "AirportNames.sqlite")))
            {
                findAirportNames();
            }
        }

        /// <summary>
        /// Runs on the UI thread after the airport parse. It checks for missing names and sorts the
        /// arrays. It then either logs the result and starts the simulator watch, or calls
        /// openFSUIPC.
        /// </summary>
        private void bgwFindAirports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            // error
            if (countIcao[1] == countName[1] & runwaysLoaded & connectToFSUIPC)
            {
                File.AppendAllText("temp\\Log.txt", dagtime + " DialogBox missing names in runways.xml file" + Environment.NewLine);
                MessageBox.Show(new Form() { TopMost = true }, "The Airport and City names are missing." + "\n"
                    + "Please build the names in the settings menu:" + "\n\n"
                    + "Goto settings, choose options and failures and click on the button Build' ",  "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.CenterScreen;
            Form8.count = 100;                                 // start label count in Form8 with 100%
            backgroundWorker1.ReportProgress(99);
            // These assign references, not copies, so countNameA and countIcaoA are the same
            // arrays and end up sorted as well.
            countNameA = countName;
            countIcaoA = countIcao;
            // Each call sorts one parallel array using a fresh copy of countIcao as keys, so
            // countIcao itself stays in file order until it is sorted last. If countIcao were
            // sorted first, the later arrays would stay in file order and no longer line up with
            // it.
            Array.Sort(countIcao.ToArray(), countName);
            Array.Sort(countIcao.ToArray(), countCtry);
            Array.Sort(countIcao.ToArray(), countStat);
            Array.Sort(countIcao.ToArray(), countCity);
            Array.Sort(countIcao.ToArray(), countCtryCity);
            Array.Sort(countIcao.ToArray(), countLon);
            Array.Sort(countIcao.ToArray(), countLat);
            Array.Sort(countIcao.ToArray(), countElev);
            Array.Sort(countIcao.ToArray(), countMagv);
            Array.Sort(countIcao.ToArray(), countRw);
            Array.Sort(countIcao.ToArray(), countLen);           
            Array.Sort(countIcao.ToArray(), countSur);
            Array.Sort(countIcao.ToArray(), countIls);
            Array.Sort(countIcao);
            if (runwaysLoaded)
            {
                // From here on the UI thread uses en-GB, so later parsing and formatting on it
                // uses the dot as decimal separator.
                CultureInfo ci = new CultureInfo("en-GB");
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
                dagtime = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText("temp\\Log.txt", dagtime + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", "********************************************************************* " + Environment.NewLine);
                // runwaysfile holds a real path or the text FsQC folder; anything else goes to the
                // log as not found.
                if (File.Exists(runwaysfile))
                {
                    File.AppendAllText("temp\\Log.txt", "Runways.xml found in : " + runwaysfile + Environment.NewLine);
                }
                else if (runwaysfile == "FsQC folder")
                {
                    File.AppendAllText("temp\\Log.txt", "Runways.xml found in : " + runwaysfile + Environment.NewLine);
                }
                else
                {
                    File.AppendAllText("temp\\Log.txt", "Runways.xml found in : Not Found" + Environment.NewLine);
                }
                File.AppendAllText("temp\\Log.txt", "               Found : " + xxx.ToString() + " Airports ");
                // The breakdown lines are written only when some country or city was unknown.
                if (countUnknownCountries > 0 | countNoCity > 0)
                {
                    File.AppendAllText("temp\\Log.txt", "with " + countUnknownCountries.ToString() + " unknown Countries and " + countCityRenamed.ToString() + " unknown Cities and " + countNoName.ToString() + " unknown Airport names." + Environment.NewLine);
                    File.AppendAllText("temp\\Log.txt", "                     : " + countNoName.ToString() + " unknown Airport names are Renamed after their ICAO name.  " + (countCityRenamed - countNoName).ToString() + " unknown Cities are Renamed after their Airport name." + Environment.NewLine);
                    File.AppendAllText("temp\\Log.txt", "               Found : " + (countNoRw - countPoi).ToString() + " Airports without Runways (Heliports) and " + countPoi.ToString() + " POI's (their Country Names will be POI)" + Environment.NewLine);
                }
                File.AppendAllText("temp\\Log.txt", "********************************************************************** " + Environment.NewLine);
                // Regular work starts only after a good load: timer1, the Form8 flags,
                // backgroundWorker2 if it is idle, and the menu.
                checkSystemDPI();
                timer1.Start();
                Form8.fsqcloaded = true;
                bgwstarted = false;
                lblProgres.Text = "Loading finished ";                
                if (!backgroundWorker2.IsBusy) { backgroundWorker2.RunWorkerAsync(); }
                menuStrip1.Enabled = true;
                // A label that is already red gets the not-connected text instead.
                if (lblProgres.ForeColor == System.Drawing.Color.Red)
                {
                    lblProgres.Text = "Loading finished, NOT connected to FS";
                }
            }
            else
            {                
                // With no airports loaded, the failure is logged as FSUIPC not ready and
                // openFSUIPC is called.
                dagtime = DateTime.Now.ToString("HH:mm:ss");
                lblProgres.Text = "Try to connect";
                runwaysLoaded = false;
                File.AppendAllText("temp\\Log.txt", dagtime + " Loading Airports Failed, FSUIPC not ready" + Environment.NewLine);
                openFSUIPC();
            }
        }

        /// <summary>
        /// Runs on the UI thread when backgroundWorker2 has seen statusFS return to 0. Unless Form4
        /// asked to stop, it shows Job Done. It then re-reads traffic, payload, time, weather, fuel
        /// and date. If any of those reads throws, the worker is restarted to wait again.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Form4.analyzerStop)
            {                
                try
                {
                    FSUIPCConnection.Process();
                    lblProgres.ForeColor =System.Drawing.Color.Green;
                    lblProgres.Text = "Job Done!";
                    progressBar1.Value = 0;
                }
                catch {  }
            }
            try
            {
                callTraffic();
                callPayLoad();
                callTime();
                callweather();
                callFuel();
                if (simversion == "FS9")
                {
                    call_fs9_Date();
                }
                else
                {
                    callDate();
                }
            }
            catch
            {
                if (!backgroundWorker2.IsBusy & runwaysLoaded) { backgroundWorker2.RunWorkerAsync(); }
            }
            string dagtime = DateTime.Now.ToString("HH:mm:ss");
            txtResults2.Text = " TES " + reload.ToString() + "  status    " + status.ToString() + "2e nul " + nul.ToString();
            // A stopped timer1 is taken as a lost connection: the worker is not restarted and the
            // label turns red.
            if (!timer1.Enabled)
            {
                lblProgres.ForeColor = System.Drawing.Color.Red;
                lblProgres.Text = "Lost the Connection with " + simversion;
                if (!File.Exists("temp\\Log.txt")) { MakeLog(); }
            }
            else
            {
                // IsBusy is already false inside this handler, so the worker restarts here and the
                // wait, re-read and restart cycle continues. The check also prevents a second
                // start when the catch above has already started it.
                if (!backgroundWorker2.IsBusy & runwaysLoaded) { backgroundWorker2.RunWorkerAsync(); }

                lblProgres.Text = " ";
                reload = 0;
                if (!File.Exists("temp\\Log.txt")) { MakeLog(); }
                File.AppendAllText("temp\\Log.txt", dagtime + " Sim is ready, Status: pause " + PauseR.Value.ToString() + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", dagtime + " ************************** " + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", dagtime + " FsQC has reloaded the data " + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", dagtime + " ************************** " + Environment.NewLine);
                File.AppendAllText("temp\\Log.txt", dagtime + " " + Environment.NewLine);
                // Resets the progress bar through backgroundWorker1's progress handler.
                backgroundWorker1.ReportProgress(0);
            }
        }

        private void button8_Click(object sender, EventArgs e)
        {
            
        }

        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (runwaysLoaded)
            {
                this.progressBar1.Value = e.ProgressPercentage;
            }
        }       

        /// <summary>
        /// Lets the user pick a flight file and sends its file name, without folder, to the
        /// simulator through the Loadflight group. It then calls button7_Click whether or not a
        /// file was chosen. Any exception, for example before FSUIPC is connected, ends in the
        /// not-loaded message.
        /// </summary>
        private void loadFlightToolStripMenuItem_Click(object sender, EventArgs e)

        {
            this.Buttonlog("loadflight");
            try             
            {
                FSUIPC.FSUIPCConnection.Process();
                messageProgres = "";
                lblProgres.Text = "";
                string dagtime = DateTime.Now.ToString("HH:mm:ss");
                
                string abc = ""; int count = 0; int i = 0; int r = 0;

                if (simversion == "P3D")
                {
                    openFileDialog1.Filter = "Flight files(*.fxml)|*.fxml|All files(*.*)|*.*";
                }
                    // The dialog starts in pathfsfl, or in pathfsf9 for FS9, which also overwrites
                    // pathfsfl. A missing folder leaves the start folder empty, and only FS9 tells
                    // the user.
                    nameFlight = ""; openFileDialog1.FileName = "";

                    File.AppendAllText("temp\\Log.txt", dagtime + "  Load flight, Looking in  : " + pathfsfl + Environment.NewLine);                 
                    FolderBrowserDialog fbd = new FolderBrowserDialog();

                    if (simversion == "FS9"){pathfsfl = pathfsf9;}  
                    
                    fbd.SelectedPath = pathfsfl;
                    if (!Directory.Exists(fbd.SelectedPath))
                    {
                        if (simversion == "FS9")
                        {
                            MessageBox.Show(new Form() { TopMost = true }, "Can't find your Flight Files" + "\n" 
                                + "Please locate your Flight Files in the Menu/settings/FsQC.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            File.AppendAllText("temp\\Log.txt", dagtime + " Can't find Flight files " + Environment.NewLine);                            
                        }
                        fbd.SelectedPath = "";
                        openFileDialog1.InitialDirectory = fbd.SelectedPath;
                    }
                    else { openFileDialog1.InitialDirectory = fbd.SelectedPath; }
                                        
                    // A cancelled dialog leaves FileName empty, which skips the load and writes a
                    // cancel line to the log.
                    DialogResult dr = openFileDialog1.ShowDialog();
                    nameFlight = openFileDialog1.FileName;
               
                count = nameFlight.Length;
                
                if (count > 0 & nameFlight != "")
                {
                   
                    i = 0;
                    // reload 2 marks a load chosen here and is set as soon as a name exists.
                    reload = 2;  // to support fs9
                    // Keeps the text after the last backslash or forward slash, so only the bare
                    // file name is sent to the simulator.
                    while (i < count)
                    {
                        abc = nameFlight.Substring(i, 1);
                        if (abc == "\\" | abc == "/")
                        {
                            r = i;

                        }
                        i++;
                    }
                    count = count - r - 1;
                    nameFlight = nameFlight.Substring(r + 1, count);
                }
                this.textBox1.Text = "load   " + nameFlight;
                if (nameFlight != "")
                {
                    Loadflight.Value = nameFlight;
                    FSUIPC.FSUIPCConnection.Process("Loadflight");
                    Loadingflight.Value = 0;
                    FSUIPC.FSUIPCConnection.Process();
                    // remove path and extension

                    count = nameFlight.Length ;
                     i = 0;
                    // The extension is cut only for the label and the log; Loadflight has already
                    // received the full file name.
                    while (i < count)
                    {
                        abc = nameFlight.Substring(i, 1);
                        if (abc == ".")
                        {
                            r = i;

                        }
                        i++;
                    }
                    nameFlight = nameFlight.Substring(0, r);
                    lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                    this.lblProgres.ForeColor = System.Drawing.Color.Blue;
                    this.lblProgres.Text = "Loading Flight :  " + nameFlight;
                    messageProgres = "Loading Flight :  " + nameFlight;
                    File.AppendAllText("temp\\Log.txt", dagtime + " Load flight : " + nameFlight + Environment.NewLine);
                }
                else
                {
                    dagtime = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", dagtime + "  Cancel Load Flight " + Environment.NewLine);

                }
                this.button7_Click(new object(), new EventArgs());
            }
            catch { MessageBox.Show("Only avaialable when FsQC is completely loaded", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }
    }
}
