/*
 * Keeps the fuel, payload, weight, traffic, weather, date, time and aircraft-picture panels of the
 * form in step with the simulator values exposed by fields such as FuelL, DayYear and LocalHour,
 * and writes fuel levels, time and date typed by the user back into them. callPayLoad sums the
 * stations into payloadGAL and payloadKILO, and callFuel adds those to the empty weight and fuel
 * weight for the gross weight, so its totals are as fresh as the last payload refresh. The TIMER
 * methods wrap callFuel and callPayLoad and skip a refresh while the user is typing in a box. The
 * Set methods check the text boxes in sequence; on bad input they show a message box, set reload
 * to 0 where shown, and write nothing. Events are logged to temp\Log.txt.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Microsoft.FlightSimulator.SimConnect;
using System.Management;
using System.Windows.Forms;

namespace FsQC {
    public partial class MainForm {
        /// <summary>
        /// Turns raw tank levels and capacities into per-side gallons, kilograms, pounds and
        /// litres, tank percentages, and the max, empty, payload, fuel and gross weights. It reads
        /// payloadGAL and payloadKILO from callPayLoad and writes the fuelWpG and payLoad fields;
        /// payLoad ends the method holding the station total in pounds.
        /// </summary>
        public void callFuel() {
            // Capacities, read from the max* values below, act as gallons: percentage times
            // capacity/100 is later multiplied by pounds per gallon and by 3.785411 litres per
            // gallon.
            Double L = 0, LT = 0, LAUX = 0, C = 0, C2 = 0, R = 0, RT = 0, RAUX = 0;
            // Raw tank levels first, then overwritten in place with percentages of a full tank.
            Double FL = 0, FT = 0, FAUXL = 0, FC = 0, FC2 = 0, FR = 0, FRT = 0, FAUXR = 0;
            // Whole gallons per tank, then reused as per-side sums.
            Double FL2 = 0, FT2 = 0, FAUXL2 = 0, FC2c = 0, FC22 = 0, FR2 = 0, FRT2 = 0, FAUXR2 = 0;
            Double Total = 0;
            Double payLoadKilo;
            Double Max, Empty, maxGW, emptyW, EmptyWkilo = 0, maxWkilo = 0;

            // The raw value divided by 256 gives pounds per gallon to two decimals, e.g. raw 1536
            // gives 6.00.
            fuelWpG = FuelWpG.Value;
            fuelWpG = Math.Round(fuelWpG / 256, 2);
            lblFuelWpG.Text = String.Format("{0:0.00}", fuelWpG);
            // Pounds per gallon times 0.453592 gives kilograms per gallon: 6.00 gives 2.72.
            lblFuelWpK.Text = String.Format("{0:0.00}", fuelWpG * 0.453592);
            // The tooltip uses the unformatted product, so it can show every digit, e.g. 2.721552
            // rather than 2.72.
            toolTip1.SetToolTip(this.lblFuelWpK, "One Gallon is: " + Convert.ToString((fuelWpG * 0.453592)) + " Kg");
            L = maxL.Value;
            LT = maxLT.Value;
            LAUX = maxLaux.Value;
            C = maxC.Value;
            C2 = maxC2.Value;
            R = maxR.Value;
            RT = maxRT.Value;
            RAUX = maxRaux.Value;
            FL = FuelL.Value;
            FT = FuelLT.Value;
            FAUXL = FuelLaux.Value;
            FC = FuelC.Value;
            FC2 = FuelC2.Value;
            FR = FuelR.Value;
            FRT = FuelRT.Value;
            FAUXR = FuelRaux.Value;

            // Max and Empty are raw weights, divided by 256 further down to get pounds.
            Max = MaxGrossW.Value;
            Empty = EmptyW.Value;
            payLoad = Payload.Value;

            // The non-short-circuit | still gives the same result as ||. When every level is 0 the
            // else branch runs and all fuel and weight labels keep their last text.
            if (FL > 0 | FT > 0 | FAUXL > 0 | FC > 0 | FC2 > 0 | FR > 0 | FRT > 0 | FAUXR > 0) {
                // A full tank reads 128 * 65536 = 8388608, so 4194304 gives 50 and 8388608 gives
                // 100.
                FL = FL / 128 / 65536 * 100;
                FT = FT / 128 / 65536 * 100;
                FAUXL = FAUXL / 128 / 65536 * 100;
                FC = FC / 128 / 65536 * 100;
                FC2 = FC2 / 128 / 65536 * 100;
                FR = FR / 128 / 65536 * 100;
                FRT = FRT / 128 / 65536 * 100;
                FAUXR = FAUXR / 128 / 65536 * 100;
                // Percentage times capacity/100, rounded: 50 % of a 40-gallon tank gives 20
                // gallons.
                FL2 = Math.Round(FL * (L / 100));
                FT2 = Math.Round(FT * (LT / 100));
                FAUXL2 = Math.Round(FAUXL * (LAUX / 100));
                FC2c = Math.Round(FC * (C / 100));
                FC22 = Math.Round(FC2 * (C2 / 100));
                FR2 = Math.Round(FR * (R / 100));
                FRT2 = Math.Round(FRT * (RT / 100));
                FAUXR2 = Math.Round(FAUXR * (RAUX / 100));
                // Tanks are grouped into left, centre and right sums. FC2 can be reused for the
                // centre sum because its percentage was already used for FC22.
                FL2 = FL2 + FT2 + FAUXL2;
                FC2 = FC2c + FC22;
                FR2 = FR2 + FRT2 + FAUXR2;
                lblFuelL.Text = SetPoint(Convert.ToString(FL2));
                lblFuelC.Text = SetPoint(Convert.ToString(FC2));
                lblFuelR.Text = SetPoint(Convert.ToString(FR2));
                // Total gallons over all eight tanks; every weight and volume total below derives
                // from it.
                Total = FL2 + FC2 + FR2;
                lblTotaalGallon.Text = SetPoint(Convert.ToString(Total));
                // Gallons times pounds per gallon times 0.453592 gives kilograms, e.g. 20 gallons
                // at 6.00 is 120 lbs and 54 kg.
                lblKiloL.Text = SetPoint(Convert.ToString(Math.Round((FL2 * fuelWpG) * 0.453592)));
                lblKiloC.Text = SetPoint(Convert.ToString(Math.Round((FC2 * fuelWpG) * 0.453592)));
                lblKiloR.Text = SetPoint(Convert.ToString(Math.Round((FR2 * fuelWpG) * 0.453592)));
                lblTotaalKilo.Text = SetPoint(Convert.ToString(Math.Round((Total * fuelWpG) * 0.453592)));
                lblLBSL.Text = SetPoint(Convert.ToString(Math.Round(FL2 * fuelWpG)));
                lblLBSC.Text = SetPoint(Convert.ToString(Math.Round(FC2 * fuelWpG)));
                lblLBSR.Text = SetPoint(Convert.ToString(Math.Round(FR2 * fuelWpG)));
                lblTotaalLBS.Text = SetPoint(Convert.ToString(Math.Round(Total * fuelWpG)));
                // Gallons times 3.785411 gives litres, so 20 gallons shows as 76.
                lblLiterL.Text = SetPoint(Convert.ToString(Math.Round(FL2 * 3.785411)));
                lblLiterC.Text = SetPoint(Convert.ToString(Math.Round(FC2 * 3.785411)));
                lblLiterR.Text = SetPoint(Convert.ToString(Math.Round(FR2 * 3.785411)));
                lblTotaalLiter.Text = SetPoint(Convert.ToString(Math.Round(Total * 3.785411)));
                // The boxes show the rounded percentage of the first tank in each group; the other
                // tanks of a group do not enter these values.
                FL = Math.Round(FL, 0);
                FC = Math.Round(FC, 0);
                FR = Math.Round(FR, 0);
                txtFuelL.Text = Convert.ToString(FL);
                txtFuelC.Text = Convert.ToString(FC);
                txtFuelR.Text = Convert.ToString(FR);



                // The overall percentage is averaged over the groups whose capacity is set, e.g.
                // 60, 40 and 50 give 50 with both set. When both capacities are 0 no branch runs
                // and txtTotalprocent keeps its old text.
                if (tankCenterCapacity.Value > 0 & tankLeftCapacity.Value > 0)  //five tanks
                {
                    txtTotalprocent.Text = Convert.ToString(Math.Round((FL + FC + FR) / 3, 0));

                }
                if (tankCenterCapacity.Value == 0 & tankLeftCapacity.Value > 0) {
                    //four tanks
                    txtTotalprocent.Text = Convert.ToString(Math.Round((FL + FR) / 2, 0));
                }
                if (tankCenterCapacity.Value > 0 & tankLeftCapacity.Value == 0) {
                    //three tanks
                    txtTotalprocent.Text = Convert.ToString(Math.Round((FC / 1), 0));
                }
                // txtFuelAll mirrors the overall percentage; callFuelTIMER puts its earlier text
                // back afterwards.
                txtFuelAll.Text = txtTotalprocent.Text;


                // Raw max gross weight divided by 256 gives pounds: raw 640000 gives 2500 lbs,
                // then 1134 kg.
                maxGW = Max;
                maxGW = Math.Round(maxGW / 256);
                maxWkilo = Math.Round(maxGW * 0.45359237);

                emptyW = Empty;
                // With simversion "FS9" the empty weight is taken as 0, so the gross weight leaves
                // it out and the empty labels show 0.
                if (simversion == "FS9") {
                    emptyW = 0;
                }
                emptyW = Math.Round(emptyW / 256);
                EmptyWkilo = Math.Round(emptyW * 0.45359237);

                // payLoad briefly holds station pounds plus empty weight, so the gross weight
                // below needs only the fuel added.
                payLoad = payloadGAL + emptyW;
                payLoadKilo = payloadKILO + EmptyWkilo;

                // Gross pounds = stations + empty + fuel, e.g. 360 + 1500 + 20 gallons at 6.00
                // gives 1980.
                Double GrossWeight = Math.Round((payLoad + (Total * fuelWpG)));
                // fuelWpG * 0.453592 gives kilograms per gallon, so the kilogram gross follows the
                // density the sim reports, as the pound gross does.
                Double GrossWeightKilo = Math.Round((payLoadKilo + (Total * fuelWpG * 0.453592)));

                // Colouring is skipped for "FS9", so those labels keep whatever colour they had.
                // Otherwise the kilogram gross is compared with the kilogram maximum; when maxGW
                // is 0 any positive gross turns both labels red.
                if (simversion != "FS9") {
                    if (GrossWeightKilo > maxWkilo) {
                        lblGrossWeightKilo.ForeColor = System.Drawing.Color.Red;
                        lblGrossWeight.ForeColor = System.Drawing.Color.Red;
                    } else {
                        lblGrossWeightKilo.ForeColor = System.Drawing.Color.Black;
                        lblGrossWeight.ForeColor = System.Drawing.Color.Black;
                    }
                }
                // A zero maximum blanks the maximum labels and label20, and the empty-weight
                // labels below are then left unchanged.
                if (maxGW > 0) {
                    lblMaxGrossweight.Text = SetPoint(Convert.ToString(maxGW));
                    lblMaxGrossKilo.Text = SetPoint(Convert.ToString(maxWkilo));
                } else {
                    lblMaxGrossweight.Text = "";
                    lblMaxGrossKilo.Text = "";
                    label20.Text = "";
                }
                if (maxGW > 0) {
                    lblEmptyweight.Text = SetPoint(Convert.ToString(emptyW));
                    lblEmptyKilo.Text = SetPoint(Convert.ToString(EmptyWkilo));
                }
                // Taking the empty weight back out leaves payLoad and payLoadKilo as the station
                // totals only, which is what the payload labels show.
                payLoad = payLoad - emptyW;
                payLoadKilo = payLoadKilo - EmptyWkilo;

                lblPayLoad.Text = SetPoint(Convert.ToString(Math.Round(payLoad)));
                // Not rounded again because payloadKILO and EmptyWkilo are both already whole
                // numbers.
                lblPayLoadKilo.Text = SetPoint(Convert.ToString(payLoadKilo));
                lblGrossWeight.Text = SetPoint(Convert.ToString(GrossWeight));
                lblGrossWeightKilo.Text = SetPoint(Convert.ToString(GrossWeightKilo));
                lblFuelWeight.Text = SetPoint(Convert.ToString(Math.Round((Total * fuelWpG))));
                lblFuelWeightKilo.Text = SetPoint(Convert.ToString(Math.Round((Total * fuelWpG * 0.453592))));
            } else {
                // Runs only when every tank is empty; it writes a fixed text to txtResults2 and
                // nothing else.
                txtResults2.Text = "qqqqqqqqqqqqqqqqqqqqqqqqq";
            }
        }

        /// <summary>
        /// The per-second fuel refresh. It waits while a percentage box has the focus and leaves
        /// the boxes as they are, so a value being typed or waiting for the taxi confirmation is
        /// not overwritten.
        /// </summary>
        public void callFuelTIMER() {
            // callFuel rewrites these four boxes, so their saved text is put back afterwards. The
            // labels and txtTotalprocent keep the fresh values.
            if (!(txtFuelL.Focused || txtFuelC.Focused || txtFuelR.Focused || txtFuelAll.Focused)) {
                string[] typed = { txtFuelL.Text, txtFuelC.Text, txtFuelR.Text, txtFuelAll.Text };
                callFuel();
                txtFuelL.Text = typed[0];
                txtFuelC.Text = typed[1];
                txtFuelR.Text = typed[2];
                txtFuelAll.Text = typed[3];
            }
        }

        /// <summary>
        /// Fills the tanks to the percentages in txtFuelL/C/R, grouped as callFuel shows them: left
        /// with its tip and auxiliary tank, both centre tanks, right with its tip and auxiliary
        /// tank. A full tank is 128 * 65536.
        /// </summary>
        public void callSetFuel() {
            // & rather than && runs all three parses, so left, centre and right are all assigned
            // before the range check uses them. NumberStyles.None accepts only digits, so "-5", "
            // 5" or "5.0" fail and give foutNumbers.
            bool numbers = int.TryParse(txtFuelL.Text, NumberStyles.None, null, out int left)
                & int.TryParse(txtFuelC.Text, NumberStyles.None, null, out int centre)
                & int.TryParse(txtFuelR.Text, NumberStyles.None, null, out int right);
            string error = "";
            // Only one message is kept: an empty box wins over non-numeric text, which wins over a
            // value above 100.
            if (txtFuelL.Text == "" || txtFuelC.Text == "" || txtFuelR.Text == "") {
                error = foutNothing;
            } else if (!numbers) {
                error = foutNumbers;
            } else if (left > 100 || centre > 100 || right > 100) {
                error = foutHighLow;
            }
            // Checked after the others, so when Ground.Value is 0 the foutAirbornfuel message
            // replaces any earlier one.
            if (Ground.Value == 0) {
                error = foutAirbornfuel;
            }
            // On any error nothing is written to the tanks.
            if (error != "") {
                MessageBox.Show("Fuel: \n\n" + error, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Percent times a full tank over 100: 50 gives 4194304, and 100 gives 838860800 / 100
            // = 8388608. The product stays within int range for input up to 100. Each of a side's
            // tanks gets the same level.
            FuelL.Value = FuelLT.Value = FuelLaux.Value = left * 128 * 65536 / 100;
            FuelC.Value = FuelC2.Value = centre * 128 * 65536 / 100;
            FuelR.Value = FuelRT.Value = FuelRaux.Value = right * 128 * 65536 / 100;
            string time = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", time + " Fuel set to L " + left + "% C " + centre + "% R " + right + "%" + Environment.NewLine);
        }

        /// <summary>
        /// Returns the 16 station boxes in station order, so index n is station n + 1; a new array
        /// is built on each call.
        /// </summary>
        TextBox[] stationBoxes() {
            return new TextBox[] { txtStation1V, txtStation2V, txtStation3V, txtStation4V, txtStation5V, txtStation6V, txtStation7V, txtStation8V,
                txtStation9V, txtStation10V, txtStation11V, txtStation12V, txtStation13V, txtStation14V, txtStation15V, txtStation16V };
        }

        /// <summary>
        /// Shows the 16 payload stations in pounds, or in kilograms when rbKilo is checked, and the
        /// total of stations 1 to howManyStat (payloadGAL in pounds, payloadKILO). The names come
        /// from FSUIPC unless SimConnect feeds them. A weight setting left by FindSet first picks
        /// the unit (1 = kilograms).
        /// </summary>
        public void callPayLoad() {
            // The weight setting is used once and then cleared, so later refreshes keep the radio
            // button the user picked. "1" selects kilograms and any other non-empty value pounds.
            if (weight != "") {
                string unit = weight;
                weight = "";
                (unit == "1" ? rbKilo : rbLbs).Checked = true;
            }
            // The four arrays line up by index, so entry n of each belongs to the same station.
            TextBox[] boxes = stationBoxes();
            Label[] labels = { lblStation1, lblStation2, lblStation3, lblStation4, lblStation5, lblStation6, lblStation7, lblStation8,
                lblStation9, lblStation10, lblStation11, lblStation12, lblStation13, lblStation14, lblStation15, lblStation16 };
            FSUIPC.Offset<string>[] names = { namestat1, namestat2, namestat3, namestat4, namestat5, namestat6, namestat7, namestat8,
                namestat9, namestat10, namestat11, namestat12, namestat13, namestat14, namestat15, namestat16 };
            FSUIPC.Offset<double>[] values = { valuestat1, valuestat2, valuestat3, valuestat4, valuestat5, valuestat6, valuestat7, valuestat8,
                valuestat9, valuestat10, valuestat11, valuestat12, valuestat13, valuestat14, valuestat15, valuestat16 };
            // Stations at or beyond howManyStat are still shown but are left out of the total.
            howManyStat = howManySta.Value;
            payloadGAL = 0;
            for (int n = 0; n < 16; n++) {
                if (n < howManyStat) {
                    payloadGAL += values[n].Value;
                }
                // Each box is rounded on its own, so the box values may not add up exactly to the
                // rounded total. 170 lbs shows as 77 in kilograms.
                boxes[n].Text = Convert.ToString(Math.Round(rbKilo.Checked ? values[n].Value * 0.453592 : values[n].Value));
                // Station names are taken from the FSUIPC offsets only while there is no
                // SimConnect session.
                if (simconnect == null) {
                    labels[n].Text = names[n].Value;
                }
            }
            // E.g. stations of 170 and 190 lbs give payloadGAL 360 and payloadKILO round(163.29) =
            // 163.
            payloadKILO = Math.Round(payloadGAL * 0.453592);
            lblTotaalPayload.Text = SetPoint(Convert.ToString(rbKilo.Checked ? payloadKILO : Math.Round(payloadGAL)));
        }

        /// <summary>
        /// The per-second payload refresh. It waits while a station box has the focus.
        /// </summary>
        public void callPayLoadTIMER() {
            if (!Array.Exists(stationBoxes(), box => box.Focused)) {
                callPayLoad();
            }
        }

        /// <summary>
        /// Groups thousands when the thousend setting is 1, e.g. "12345" gives "12,345" in the
        /// current culture. Other text is returned as it is.
        /// </summary>
        public string SetPoint(string number) {
            // Parses with the current culture, matching the Convert.ToString output its callers
            // pass in. "#,0.##" keeps at most two decimals, so "1234.567" gives "1,234.57" under
            // an English culture.
            if (thousend == "1" && double.TryParse(number, out double value)) {
                return value.ToString("#,0.##");
            }
            return number;
        }

        /// <summary>
        /// Copies the three traffic values into their boxes as text.
        /// </summary>
        public void callTraffic() {
            txtAirline.Text = Convert.ToString(airlin.Value);
            txtGeneral.Text = Convert.ToString(genera.Value);
            txtShip.Text = Convert.ToString(ships.Value);
        }

        /// <summary>
        /// Shows the cloud detail, cloud density and thermal values as text.
        /// </summary>
        public void callweather() {
            lblCloudDetail.Text = Convert.ToString(DetailClouds.Value);
            lblCloudDensity.Text = Convert.ToString(CloudDens.Value);
            lblThermal.Text = Convert.ToString(Thermal.Value);
        }

        public void callTimerDate()
        {
            int day = 0, Year2 = 0;

            // DayYear counts from 1, so AddDays(day - 1) from the first of January gives the date:
            // day 60 is the 29th of February in a leap year and the 1st of March otherwise. Day 0
            // goes back to the last day of the year before.
            day = DayYear.Value;
            Year2 = Year.Value;
            // A Year value outside 1 to 9999 makes the DateTime constructor throw, and nothing
            // here catches it.
            DateTime date = new DateTime(Year2, 1, 1).AddDays(day - 1);
            // Formatted in the current culture, so day and month names follow the machine
            // settings.
            string getDate = date.ToString("ddd dd MMM yyyy");
            txtGetDate.Text = Convert.ToString(getDate);
        }

        public void callTimer_fs9_Date()
        {
            // Same steps and output as callTimerDate.
            int day = 0, Year2 = 0;

            day = DayYear.Value;
            Year2 = Year.Value;
            DateTime date = new DateTime(Year2, 1, 1).AddDays(day - 1);
            string getDate = date.ToString("ddd dd MMM yyyy");
            txtGetDate.Text = Convert.ToString(getDate);


        }
        public void callTime() {
            int hour;
            int minut;

            // Any exception while reading or formatting is logged in full and reported in
            // txtResults2 through the error field; the boxes keep their old text.
            try {
                hour = LocalHour.Value;
                minut = LocalMinut.Value;
                // The "00" format pads, so 7 shows as "07".
                txtSetHour.Text = string.Format("{0:00}", hour);
                txtSetMinut.Text = string.Format("{0:00}", minut);
            } catch (Exception e) {
                string actTime = DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText(@"temp\Log.txt", actTime + " " + e + System.Environment.NewLine);
                error = "wrong output time, null exception";
                txtResults2.Text = error;
            }
        }

        // datum bijwerken
        public void callDate() {
            // Same date arithmetic as callTimerDate. The en-GB culture makes the day and month
            // names independent of the machine culture. It also fills txtYear, txtMonth and
            // txtDay, which SetDate reads back.
            int day, Year2;
            day = DayYear.Value;
            Year2 = Year.Value;
            DateTime date = new DateTime(Year2, 1, 1).AddDays(day - 1);
            string getDate = date.ToString("ddd dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
            txtGetDate.Text = Convert.ToString(getDate);
            this.txtYear.Text = Year2.ToString();
            // "MM" and "dd" give two digits, e.g. "03".
            this.txtMonth.Text = date.ToString("MM");
            this.txtDay.Text = date.ToString("dd");
        }
        public void call_fs9_Date() {
            // Same steps and output as callDate.
            int day, Year2;
            day = DayYear.Value;
            Year2 = Year.Value;
            DateTime date = new DateTime(Year2, 1, 1).AddDays(day - 1);
            string getDate = date.ToString("ddd dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-GB"));
            txtGetDate.Text = Convert.ToString(getDate);
            this.txtYear.Text = Year2.ToString();
            this.txtMonth.Text = date.ToString("MM");
            this.txtDay.Text = date.ToString("dd");

        }

        /// <summary>
        /// Checks the hour and minute boxes and writes them to LocalHour and LocalMinut. A later
        /// check replaces the message of an earlier one.
        /// </summary>
        public void SetTime() {
            byte hour = 0;
            byte minut = 0;
            string probleem = "";

            // An empty box passes the length and digit checks below, so foutNothing stays as the
            // message.
            if (txtSetHour.Text == "" || txtSetMinut.Text == "") {
                probleem = foutNothing;
            }
            // Together with the digit checks, this limits Convert.ToByte below to one or two
            // digits, 0 to 99, which always fits a byte.
            if (txtSetHour.Text.Length > 2 || txtSetMinut.Text.Length > 2) {
                probleem = foutHours;
            }
            // Shows the length of the hour text in txtResults2.
            txtResults2.Text = Convert.ToString(txtSetHour.Text.Length);
            if (System.Text.RegularExpressions.Regex.IsMatch(txtSetHour.Text, "[^0-9]")) {
                probleem = foutNumbers;
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(txtSetMinut.Text, "[^0-9]")) {
                probleem = foutNumbers;
            }
            // The boxes are reformatted before the range check, so "7" becomes "07" even if the
            // minute is then rejected.
            if (probleem == "") {
                hour = Convert.ToByte(txtSetHour.Text);
                minut = Convert.ToByte(txtSetMinut.Text);
                txtSetHour.Text = String.Format("{0:00}", hour);
                txtSetMinut.Text = String.Format("{0:00}", minut);
            }
            // E.g. hour "24" or minute "60" gives foutHours, and nothing is written.
            if (probleem == "" && (hour < 0 || hour > 23 || minut < 0 || minut > 59)) {
                probleem = foutHours;
            }
            if (probleem == "") {
                LocalHour.Value = hour;
                LocalMinut.Value = minut;
            }
            // On error reload is set to 0 and the message box is shown.
            if (probleem != "") {
                reload = 0;
                MessageBox.Show("Time: \n\n" + probleem, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void Set_fs9_Time() {
            // Sets the time by moving the zulu hour by the input hour plus the current
            // zulu-to-local difference; the minute goes to both minute values.
            byte hour = 0, minut = 0;
            Int32 zuluTime = 0;
            byte zuluHours = 0, localHour = 0;
            string probleem = "";

            // The same text checks as SetTime, in the same order, with later messages replacing
            // earlier ones.
            if (txtSetHour.Text == "" || txtSetMinut.Text == "") {
                probleem = foutNothing;
            }
            if (txtSetHour.Text.Length > 2 || txtSetMinut.Text.Length > 2) {
                probleem = foutHours;
            }
            txtResults2.Text = Convert.ToString(txtSetHour.Text.Length);
            if (System.Text.RegularExpressions.Regex.IsMatch(txtSetHour.Text, "[^0-9]")) {
                probleem = foutNumbers;
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(txtSetMinut.Text, "[^0-9]")) {
                probleem = foutNumbers;
            }
            // The range check is done inside this block, right after conversion; the boxes are not
            // reformatted here.
            if (probleem == "") {
                hour = Convert.ToByte(txtSetHour.Text);
                minut = Convert.ToByte(txtSetMinut.Text);
                if (probleem == "" && (hour < 0 || hour > 23 || minut < 0 || minut > 59)) {
                    probleem = foutHours;
                }
            }
            if (probleem == "") {
                zuluHours = zuluHour.Value;
                localHour = LocalHour.Value;
                // The difference is taken from the current values: zulu 14 and local 16 give -2,
                // so an input hour of 1 gives zulu -1.
                int MyTime = zuluHours - localHour;
                zuluTime = Convert.ToInt32(hour + MyTime);
                // The result is wrapped into 0 to 23: -1 becomes 23 and 22 + 3 = 25 becomes 1. The
                // three ranges do not overlap, so exactly one test sets zuluHours.
                if (zuluTime > 23) {
                    zuluHours = Convert.ToByte(zuluTime - 24);
                }
                if (zuluTime < 0) {
                    zuluHours = Convert.ToByte(zuluTime + 24);
                }
                if (zuluTime > -1 & zuluTime < 24) {
                    zuluHours = Convert.ToByte(zuluTime);
                }
                // zuluHour, zuluMinut and LocalMinut are written; LocalHour is not written by this
                // method.
                zuluHour.Value = zuluHours;
                zuluMinut.Value = minut;
                LocalMinut.Value = minut;
            }
            if (probleem != "") {
                reload = 0;
                MessageBox.Show("Time: \n\n" + probleem, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void SetDate() {
            Int16 year = 0;
            Int32 month = 0, day = 0;
            string probleem = "";

            // Only one message is kept: an empty box, then too many digits (year over 4, month or
            // day over 2), then a non-digit.
            if (txtYear.Text == "" || txtMonth.Text == "" || txtDay.Text == "") {
                probleem = foutNothing;
            }
            if (txtYear.Text.Length > 4 || txtMonth.Text.Length > 2 || txtDay.Text.Length > 2) {
                probleem =  foutDate;
            }
            // Shows the length of the month text in txtResults2.
            txtResults2.Text = Convert.ToString(txtMonth.Text.Length);
            if (System.Text.RegularExpressions.Regex.IsMatch(txtYear.Text, "[^0-9]") | System.Text.RegularExpressions.Regex.IsMatch(txtMonth.Text, "[^0-9]") | System.Text.RegularExpressions.Regex.IsMatch(txtDay.Text, "[^0-9]")) {
                probleem = foutNumbers;
            }
            if (probleem == "") {
                // A four-digit year always fits Int16. Month and day pass only the digit check, so
                // values like month 13 or day 31 in a short month throw in the DateTime
                // constructor below, which is caught and reported as foutDate.
                year = Convert.ToInt16(txtYear.Text);
                month = Convert.ToInt16(txtMonth.Text);
                day = Convert.ToByte(txtDay.Text);
            }
            // Checks pass, so a real calendar date is turned into a day of the year, e.g. the 1st
            // of March is day 61 in a leap year. Year 0 also throws here and gives foutDate.
            if (probleem == "") {
                try {
                    DateTime date;
                    date = new DateTime(year, month, day);
                    DayYear.Value = Convert.ToInt16(date.DayOfYear);
                    Year.Value = year;
                } catch (ArgumentOutOfRangeException) {
                    probleem = foutDate;
                }
            }
            // The message box is shown before reload is set to 0.
            if (probleem != "") {
                MessageBox.Show("Date: \n\n" + probleem, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                reload = 0;
            }
            // callDate runs in every case and refills the boxes from DayYear and Year, so after an
            // error they show those values instead of the rejected input.
            callDate();
        }

        /// <summary>
        /// Shows a thumbnail for the current aircraft in pBoxAircraft, starting with the image of
        /// pBoxAircraftMain. When simversion is not "1" it looks in a local AircraftPic folder and
        /// otherwise starts a background worker. When simversion is "1" it reads the aircraft's cfg
        /// file to find the texture folder and description, then loads the thumbnail from that
        /// folder or picks a bundled picture by name. Each step is logged, and the aircraftpicture
        /// field keeps its earlier path when no new one is found.
        /// </summary>
        public void callaircraftpicture() {
            pBoxAircraft.Image = pBoxAircraftMain.Image;
            string date = DateTime.Now.ToString("HH:mm:ss");
            System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Loading Aircraft picture " + System.Environment.NewLine);
            string aircraftpicturepath = "";
            string aircraftpicturepath2 = "";
            string fs2000picturepath = "";
            string airpicture = "";
            // count starts at -1 so that, when the loop stops, it holds the number of characters
            // after the last backslash.
            int count = -1;
            bool found = false;
            // Walks PathAircraft backwards from its last character. For "A\B\aircraft.cfg" it
            // stops at the backslash before "aircraft.cfg", with count 12.
            cl = PathAircraft.Value.Length;
            if (cl > 1) {
                while (cl > 0) {
                    cl--;
                    count++;
                    aircraftpicturepath = PathAircraft.Value.Substring(cl, 1);
                    if (aircraftpicturepath == "\\") {
                        // Cuts off the file name but keeps the trailing backslash, giving "A\B\".
                        // Without a backslash, or with a path of length 0 or 1, the folder stays
                        // "".
                        aircraftpicturepath2 = PathAircraft.Value.Remove(PathAircraft.Value.Length - count, count);
                        break;
                    }
                }
            }
            if (simversion != "1") {
                // While a SimConnect session is up for "FS2020", the name is taken from
                // nameAircraft as set elsewhere. In every other case it comes from the
                // aircraftName offset and is copied into nameAircraft.
                if (simversion == "FS2020" && simconnected == true)       //get current aircraft
                {
                    aircraftMem = nameAircraft;
                } else {
                    aircraftMem = aircraftName.Value;
                    nameAircraft = aircraftName.Value;
                }
                // The path is relative to the working directory:
                // AircraftPic\<simversion>\<aircraft name>\thumbnail.jpg.
                if (System.IO.File.Exists("AircraftPic\\" + simversion + "\\" + nameAircraft + "\\thumbnail.jpg")) {
                    aircraftpicture = "AircraftPic\\" + simversion + "\\" + nameAircraft + "\\thumbnail.jpg";
                    if (simversion == "FS2020") {
                        // Only for "FS2020" is the picture box resized and moved before the
                        // picture is loaded.
                        pBoxAircraft.Size = new System.Drawing.Size(140, 60);
                        pBoxAircraft.Location = new System.Drawing.Point(6, 31);
                    }
                    pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                    pBoxAircraft.Image = Image.FromFile(aircraftpicture);
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture found in: " + aircraftpicture + System.Environment.NewLine);
                } else if (!bgwAircraftPicture.IsBusy) {
                    bgwAircraftPicture.RunWorkerAsync();
                }
            } else
              {
                // Four places are tried in order, and the first existing file is used:
                // aircraft.cfg in the folder, then with Pathexe in front, then sim.cfg in the
                // folder, then sim.cfg with Pathexe in front.
                if (File.Exists(aircraftpicturepath2 + "aircraft.cfg"))        // not in the official folder
                  {
                    using (StreamReader reader = new StreamReader(aircraftpicturepath2 + "aircraft.cfg")) {
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Path 2 : " + aircraftpicturepath2 + System.Environment.NewLine);
                        while (!reader.EndOfStream) {
                            string line = reader.ReadLine();    // find the aircraft in aircraft.cfg
                            // found latches at the first line containing the aircraft name, as a
                            // case-sensitive substring. Earlier lines are ignored, and the
                            // matching line itself is checked for the keys below.
                            if (line.Contains(nameAircraft)) {
                                found = true;
                            }
                            if (found == true) {
                                // "texture=" is eight characters, so removing them leaves the
                                // value: "texture=blue" gives the folder "texture.blue", and a
                                // bare "texture=" gives "texture".
                                if (line.Contains("texture=") | line.Contains("Texture=")) {
                                    line = line.Trim();
                                    line = line.Remove(0, 8);
                                    if (line == "") {
                                        aircraftpicturepath2 = aircraftpicturepath2 + "texture";
                                    } else {
                                        aircraftpicturepath2 = aircraftpicturepath2 + "texture." + line;
                                    }
                                }
                                // The trimmed line minus its first 13 characters becomes the
                                // tooltip of the picture and of the label. The break ends reading
                                // at the first description after the match, so texture lines after
                                // it are not seen.
                                if (line.Contains("description=") | line.Contains("Description=")) {
                                    line = line.Trim();
                                    line = line.Remove(0, 13);
                                    toolTip1.SetToolTip(this.pBoxAircraft, line);
                                    toolTip1.SetToolTip(this.lblAircraft, line);
                                    break;
                                }
                            }
                        }
                        // E.g. "A\B\" with "texture=blue" gives "A\B\texture.blue\thumbnail.jpg".
                        // If no texture line was found, the path is the cfg folder followed by
                        // "\thumbnail.jpg".
                        aircraftpicture = aircraftpicturepath2 + "\\thumbnail.jpg";
                    }
                } else if (File.Exists(Pathexe.Value + aircraftpicturepath2 + "aircraft.cfg")) {                                // For MSFS FS2020 official aircraft
                  {
                        // Pathexe.Value is put in front of the folder before the file is read, and
                        // the log line shows the combined path.
                        aircraftpicturepath2 = Pathexe.Value + aircraftpicturepath2;
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Path 3 : " + aircraftpicturepath2 + System.Environment.NewLine);
                        using (StreamReader reader = new StreamReader(aircraftpicturepath2 + "aircraft.cfg")) {
                            while (!reader.EndOfStream) {
                                string line = reader.ReadLine();    // find the aircraft in aircraft.cfg
                                if (line.Contains(nameAircraft)) {
                                    found = true;
                                }
                                if (found == true) {
                                    if (line.Contains("texture=") | line.Contains("Texture=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 8);
                                        if (line == "") {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture";
                                        } else {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture." + line;
                                        }
                                    }
                                    if (line.Contains("description=") | line.Contains("Description=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 13);
                                        toolTip1.SetToolTip(this.pBoxAircraft, line);
                                        toolTip1.SetToolTip(this.lblAircraft, line);
                                        break;
                                    }
                                }
                            }
                        }
                        aircraftpicture = aircraftpicturepath2 + "\\thumbnail.jpg";
                    }
                } else if (File.Exists(aircraftpicturepath2 + "sim.cfg")) {                                     // for old freeware aircraft
                  {
                        // The same name, texture and description scan, here on sim.cfg in the
                        // folder itself.
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Path 4 : " + aircraftpicturepath2 + System.Environment.NewLine);
                        using (StreamReader reader = new StreamReader(aircraftpicturepath2 + "sim.cfg")) {
                            while (!reader.EndOfStream) {
                                string line = reader.ReadLine();    // find the aircraft in sim.cfg
                                if (line.Contains(nameAircraft)) {
                                    found = true;
                                }
                                if (found == true) {
                                    if (line.Contains("texture=") | line.Contains("Texture=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 8);
                                        if (line == "") {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture";
                                        } else {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture." + line;
                                        }
                                    }
                                    if (line.Contains("description=") | line.Contains("Description=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 13);
                                        toolTip1.SetToolTip(this.pBoxAircraft, line);
                                        toolTip1.SetToolTip(this.lblAircraft, line);
                                        break;
                                    }
                                }
                            }
                        }
                        aircraftpicture = aircraftpicturepath2 + "\\thumbnail.jpg";
                    }
                } else if (File.Exists(Pathexe.Value + aircraftpicturepath2 + "sim.cfg")) {
                  {
                        // This log line shows the folder before Pathexe.Value is put in front of
                        // it.
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Path 5 : " + aircraftpicturepath2 + System.Environment.NewLine);
                        aircraftpicturepath2 = Pathexe.Value + aircraftpicturepath2;
                        using (StreamReader reader = new StreamReader(aircraftpicturepath2 + "sim.cfg")) {
                            while (!reader.EndOfStream) {
                                string line = reader.ReadLine();    // find the aircraft in sim.cfg
                                if (line.Contains(nameAircraft)) {
                                    found = true;
                                }
                                if (found == true) {
                                    if (line.Contains("texture=") | line.Contains("Texture=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 8);
                                        if (line == "") {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture";
                                        } else {
                                            aircraftpicturepath2 = aircraftpicturepath2 + "texture." + line;
                                        }
                                    }
                                    if (line.Contains("description=") | line.Contains("Description=")) {
                                        line = line.Trim();
                                        line = line.Remove(0, 13);
                                        toolTip1.SetToolTip(this.pBoxAircraft, line);
                                        toolTip1.SetToolTip(this.lblAircraft, line);
                                        break;
                                    }
                                }
                            }
                        }
                        aircraftpicture = aircraftpicturepath2 + "\\thumbnail.jpg";
                    }
                } else {
                    // With no cfg file found, aircraftpicture keeps its earlier value and the
                    // display step below tries that path.
                    toolTip1.SetToolTip(this.pBoxAircraft, "No Info Found.");
                    toolTip1.SetToolTip(this.lblAircraft, "No Info Found.");
                }
                // Image.FromFile throws when the file is missing or the path is empty, which sends
                // control to the fallback catch below.
                try {
                    //////////display //////////////////////////////////////////
                    pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                    pBoxAircraft.Image = Image.FromFile(aircraftpicture);
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture path and name    : " + aircraftpicture + System.Environment.NewLine);
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture found in         : " + aircraftpicturepath2 + System.Environment.NewLine);
                } catch {
                    // Logs the failed folder and then tries a second way to find the picture.
                    pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " No Aircraft picture found " + System.Environment.NewLine);
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Was looking in           : " + aircraftpicturepath2 + System.Environment.NewLine);
                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Trying in other location " + System.Environment.NewLine);
                    try {
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Path 6 : " + aircraftpicturepath2 + System.Environment.NewLine);
                        if (simversion == "FS2020") {
                            count = 0;
                            int index = 0;
                            aircraftpicturepath = "";
                            index = PathAircraft.Value.Length;
                            if (index > 1) {
                                while (index > 0) {
                                    index--;
                                    count++;
                                    aircraftpicturepath = PathAircraft.Value.Substring(index, 1);
                                    if (aircraftpicturepath == "\\") {
                                        aircraftpicturepath2 = PathAircraft.Value.Remove(PathAircraft.Value.Length - count, count);
                                        break;
                                    }
                                }
                            }
                            index = 0;
                            count = 0;
                            while (index < aircraftpicturepath2.Length - 1) {
                                index++;
                                aircraftpicturepath = aircraftpicturepath2.Substring(index, 1);
                                if (aircraftpicturepath == "\\") {
                                    count = index;
                                }
                            }
                            index = 0;
                            fs2000picturepath = aircraftpicturepath2.Remove(0, count);
                            fs2000picturepath = fs2000picturepath.ToLower();
                            count = 0;
                            while (index < fs2000picturepath.Length - 1) {
                                index++;
                                aircraftpicturepath = fs2000picturepath.Substring(index, 1);
                                if (aircraftpicturepath == "_") {
                                    if (count < 1) {
                                        airpicture = airpicture + fs2000picturepath.Substring(count, index) + "-aircraft-";
                                        count++;
                                    }
                                }
                            }
                            string aircraftpictureName = fs2000picturepath.Remove(0, 7);
                            airpicture += aircraftpictureName;
                            airpicture = airpicture.Replace("_", "-");
                            System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Folder Path 6 : " + airpicture + "  " + aircraftpicturepath2 + System.Environment.NewLine);
                        } else   // FS9
                          {
                            // Contains is case-sensitive, and every test runs, so the last match
                            // wins: a name with "208B" also matches "208" but ends on 208B.jpg.
                            // With no match, aircraftpicture keeps its earlier value. The files
                            // are looked up relative to the working directory.
                            if (aircraftName.Value.Contains("172")) {
                                aircraftpicture = "FS9\\C72.jpg";
                            }
                            if (aircraftName.Value.Contains("182")) {
                                aircraftpicture = "FS9\\C82.jpg";
                            }
                            if (aircraftName.Value.Contains("kin")) {
                                aircraftpicture = "FS9\\Kin.jpg";
                            }
                            if (aircraftName.Value.Contains("Baron")) {
                                aircraftpicture = "FS9\\Baron.jpg";
                            }
                            if (aircraftName.Value.Contains("Bell")) {
                                aircraftpicture = "FS9\\Bell.jpg";
                            }
                            if (aircraftName.Value.Contains("737")) {
                                aircraftpicture = "FS9\\737.jpg";
                            }
                            if (aircraftName.Value.Contains("747")) {
                                aircraftpicture = "FS9\\747.jpg";
                            }
                            if (aircraftName.Value.Contains("777")) {
                                aircraftpicture = "FS9\\777.jpg";
                            }
                            if (aircraftName.Value.Contains("Lear")) {
                                aircraftpicture = "FS9\\Lear.jpg";
                            }
                            if (aircraftName.Value.Contains("208")) {
                                aircraftpicture = "FS9\\208.jpg";
                            }
                            if (aircraftName.Value.Contains("208B")) {
                                aircraftpicture = "FS9\\208B.jpg";
                            }
                            if (aircraftName.Value.Contains("Cur")) {
                                aircraftpicture = "FS9\\Cur.jpg";
                            }
                            if (aircraftName.Value.Contains("Hav")) {
                                aircraftpicture = "FS9\\Hav.jpg";
                            }
                            if (aircraftName.Value.Contains("Dou")) {
                                aircraftpicture = "FS9\\Dou.jpg";
                            }
                            if (aircraftName.Value.Contains("Ext")) {
                                aircraftpicture = "FS9\\Ext.jpg";
                            }
                            if (aircraftName.Value.Contains("For")) {
                                aircraftpicture = "FS9\\For.jpg";
                            }
                            if (aircraftName.Value.Contains("Vega 5B")) {
                                aircraftpicture = "FS9\\Vega 5B.jpg";
                            }
                            if (aircraftName.Value.Contains("Vega 5C")) {
                                aircraftpicture = "FS9\\Vega 5C.jpg";
                            }
                            if (aircraftName.Value.Contains("Bra")) {
                                aircraftpicture = "FS9\\Bra.jpg";
                            }
                            if (aircraftName.Value.Contains("Pip")) {
                                aircraftpicture = "FS9\\Pip.jpg";
                            }
                            if (aircraftName.Value.Contains("Rob")) {
                                aircraftpicture = "FS9\\Rob.jpg";
                            }
                            if (aircraftName.Value.Contains("Rya")) {
                                aircraftpicture = "FS9\\Rya2.jpg";
                            }
                            if (aircraftName.Value.Contains("Sch")) {
                                aircraftpicture = "FS9\\Sch.jpg";
                            }
                            if (aircraftName.Value.Contains("Vic")) {
                                aircraftpicture = "FS9\\Vic.jpg";
                            }
                            if (aircraftName.Value.Contains("Wri")) {
                                aircraftpicture = "FS9\\Wri.jpg";
                            }

                        }
                        /////////the last and best place of all is for FS2020
                        if (simversion == "FS2020")
                          {
                            try {
                                aircraftpicture = Pathexe.Value + "Official\\OneStore" + airpicture + "\\" + aircraftpicturepath2 + "\\TEXTURE\\thumbnail.JPG";
                                pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                                pBoxAircraft.Image = Image.FromFile(aircraftpicture);
                                System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture found in         : " + aircraftpicture + System.Environment.NewLine);
                            } catch {
                                try {
                                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Again not found in       : " + aircraftpicture + System.Environment.NewLine);
                                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Trying in other location " + System.Environment.NewLine);
                                    aircraftpicture = Pathexe.Value + "Official\\OneStore" + airpicture + "\\TEXTURE\\thumbnail.JPG";
                                    pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                                    pBoxAircraft.Image = Image.FromFile(aircraftpicture);
                                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture found in         : " + aircraftpicture + System.Environment.NewLine);
                                } catch {
                                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture not found in     : " + aircraftpicture + System.Environment.NewLine);
                                    System.IO.File.AppendAllText((@"temp\Log.txt"), date + " No Aircraft picture found, See FAQ nr. 23 on www.flightaddon.example" + System.Environment.NewLine);
                                }
                            }
                        } else {
                            // Loads the bundled picture chosen above; if that fails too, the outer
                            // catch only writes a log line.
                            pBoxAircraft.SizeMode = PictureBoxSizeMode.StretchImage;
                            pBoxAircraft.Image = Image.FromFile(aircraftpicture);
                            System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Picture found in         : FsQC folder FS9" + System.Environment.NewLine);
                            if (simversion != "FS9") {
                                System.IO.File.AppendAllText((@"temp\Log.txt"), date + " Is picture wrong: See FAQ nr. 23 on www.flightaddon.example" + System.Environment.NewLine);

                            }
                        }
                    } catch {
                        // Any failure in the fallback ends here, with a log line and the picture
                        // box left as it was.
                        System.IO.File.AppendAllText((@"temp\Log.txt"), date + " No Aircraft picture found, See FAQ nr. 23 on www.flightaddon.example" + System.Environment.NewLine);
                    }
                }
            }

        }
    }
}
