/*
 * Samples the simulator once per call through FSUIPC and folds the readings into per-phase records
 * indexed by q: minimum and maximum speeds, vertical speed, pitch, bank and G, plus glideslope
 * intercept state, exceedance events and light usage. Exceedances use one-shot flags, so each
 * onset deducts from score and appends to remarks[q] once, and its end clears the flag so a later
 * onset counts again. getLights builds a separate per-phase list of lit lights from the same
 * lights bitfield. Both methods read only what the latest Process call fetched.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using static FsQC.FlightChart;

namespace FsQC
{
    public partial class Form4 : System.Windows.Forms.Form
    {
        public void getParameters(int q)
        {

            try
            {
                // Every offset value below comes from this refresh, so calling this method without
                // it would re-score the previous sample.
                FSUIPCConnection.Process(); //this is necessary to get data from FSUIPC/WPoffset getters

                // AltChart times 3.2808399 converts metres to feet before subtracting
                // alternateElev; e.g. 500 m gives 1640.4 ft, and with an elevation of 700 the
                // height is 940.4, under 1050. Setting intercept makes this a one-time capture of
                // the needle position, and a needle between -50 and 50 leaves both below and above
                // false.
                if ((((MainForm.AltChart.Value * 3.2808399) - alternateElev) < 1050) & navlat1set & !interceptAbove & !intercept)
                {
                    if (MainForm.Glideneedle.Value < -50)
                    {
                        interceptBelow = true;
                    }
                    if (MainForm.Glideneedle.Value > 50)
                    {
                        interceptAbove = true;
                    }
                    intercept = true;
                }
                // Latches apprInterceptAbove in phase 6 only when well above the glideslope
                // (needle over 115) while the localizer sits within ±25, the to/from flag reads 1
                // and the glideslope signal is alive.
                if ((q == 6) & !apprInterceptAbove & (((MainForm.AltChart.Value * 3.2808399) - alternateElev) > 1050))
                {
                    if (MainForm.Glideneedle.Value > 115 & MainForm.Locneedle.Value < 25
                        & MainForm.Locneedle.Value > -25 & MainForm.FromTo.Value == 1 & MainForm.GsAlive.Value == 1)
                    {
                        apprInterceptAbove = true;
                    }
                }

                // Clears the latch when the localizer drifts past ±75 while still above 1050 ft,
                // so a later centred pass can latch it again.
                if ((q == 6) & apprInterceptAbove & (((MainForm.AltChart.Value * 3.2808399) - alternateElev) > 1050) & (MainForm.Locneedle.Value > 75 | MainForm.Locneedle.Value < -75))
                {
                    apprInterceptAbove = false;
                }
                // Each min/max pair compares the current value to the phase's record and replaces
                // it, so the arrays must start at values the first sample will pass.
                if (iasg > maxGspeed[q])
                {
                    maxGspeed[q] = iasg;
                }
                if (iasg < minGspeed[q])
                {
                    minGspeed[q] = iasg;
                }

                // The remarks label Ias divided by 128 as knots; integer division drops the
                // fraction.
                if ((MainForm.Ias.Value / 128) > maxIaspeed[q])
                {
                    maxIaspeed[q] = (MainForm.Ias.Value / 128);
                }

                if ((MainForm.Ias.Value / 128) < minIaspeed[q])
                {
                    minIaspeed[q] = (MainForm.Ias.Value / 128);
                }


                // Converts Vsp to feet per minute: times 60 and 3.28084, divided by 256, rounded;
                // e.g. 256 yields 197.
                if (Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256) > maxVspeed[q])
                {
                    maxVspeed[q] = Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256); ;
                }

                if (Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256) < minVspeed[q])
                {
                    minVspeed[q] = Math.Round((MainForm.Vsp.Value * 60 * 3.28084) / 256);
                }



                // The product is negated before comparison, so the sign of the stored pitch is the
                // reverse of Pitch2's.
                if (Math.Round(MainForm.Pitch2.Value * (360 / constante)) * -1 > maxPitc[q])
                {
                    maxPitc[q] = Math.Round(MainForm.Pitch2.Value * (360 / constante)) * -1;
                }
                if (Math.Round(MainForm.Pitch2.Value * (360 / constante)) * -1 < minPitc[q])
                {
                    minPitc[q] = Math.Round(MainForm.Pitch2.Value * (360 / constante)) * -1;
                }
                if (Math.Abs(bank) > maxBanking[q])

                {
                    maxBanking[q] = Math.Abs(bank);
                }


                if (Math.Round((MainForm.Gforce.Value / 6.24) * 100 / 10000, 2) > maxGforce[q])
                {
                    // gforce is assigned only when a new extreme is set, so between extremes it
                    // keeps the last record rather than the current reading.
                    maxGforce[q] = gforce = Math.Round((MainForm.Gforce.Value / 6.24) * 100 / 10000, 2);
                }

                if (Math.Round((MainForm.Gforce.Value / 6.24) * 100 / 10000, 2) < minGforce[q])
                {
                    minGforce[q] = gforce = Math.Round((MainForm.Gforce.Value / 6.24) * 100 / 10000, 2);
                }

                // Phase 1 keeps overwriting flap[1] while on the ground, leaving the last ground
                // setting.
                if (q == 1 & MainForm.Ground.Value == 1)
                {
                    flap[q] = flaps;
                }

                // stallOcur makes the 16-point deduction and the count happen once per stall, not
                // once per sample.
                if (MainForm.Stall.Value == 1 & !stallOcur & galt > 12)
                {
                    seriousIssues = true;
                    score = score - 16;
                    stallOcur = true;
                    // fstime is called before curtime is read into the remark.
                    fstime();

                    countStall[q]++;
                    remarks[q] = remarks[q] + "Stall" +
                                " IAS: " + (MainForm.Ias.Value / 128).ToString() + " knt. UTC: " + curtime + " (-16%). ";
                }
                // Logs the recovery time and rearms the check, so a second stall deducts again.
                if (MainForm.Stall.Value == 0 & stallOcur)
                {
                    stallOcur = false;
                    fstime();
                    remarks[q] = remarks[q] + "Recover: " + curtime + ". ";
                }

                // Same one-shot pattern as the stall, with 7 points.
                if (MainForm.Overspeed.Value == 1 & !overSpdOcur)
                {
                    seriousIssues = true;
                    score = score - 7;
                    overSpdOcur = true;
                    fstime();

                    countOverspeed[q]++;
                    remarks[q] = remarks[q] + "Overspeed" +
                                " IAS: " + (MainForm.Ias.Value / 128).ToString() + " knt. UTC:" + curtime + " (-7%). ";
                }
                if (MainForm.Overspeed.Value == 0 & overSpdOcur)
                {
                    overSpdOcur = false;
                    fstime();
                    remarks[q] = remarks[q] + "Recover: " + curtime + ". ";
                }


                if (MainForm.GearSpeedExceed.Value == 1 & !gearExceed)

                {
                    seriousIssues = true;
                    score = score - 5;
                    gearExceed = true;
                    // Unlike the other events this uses fstimeLocal, and the remark says Local
                    // Time instead of UTC.
                    fstimeLocal();
                    remarks[q] = remarks[q] + "Gear Speed Exceeded" +
                                " IAS: " + (MainForm.Ias.Value / 128).ToString() + " knt. Local Time: " + curtime + " (-5%). ";

                }

                // Clearing the gear and flap flags adds no remark, unlike stall and overspeed
                // recovery.
                if (MainForm.GearSpeedExceed.Value == 0 & gearExceed)
                {
                    gearExceed = false;
                }

                if (MainForm.FlapSpeedExceed.Value == 1 & !flapExceed)

                {
                    seriousIssues = true;
                    score = score - 5;
                    flapExceed = true;
                    fstime();
                    remarks[q] = remarks[q] + "Flap " + flaps.ToString() + "° " + "Speed Exceeded, IAS: " + (MainForm.Ias.Value / 128).ToString() + " knt. UTC: "
                                            + curtime + " (-5%). ";

                }

                if (MainForm.FlapSpeedExceed.Value == 0 & flapExceed)
                {
                    flapExceed = false;
                }

                int alt_under = 9000;
                int alt_above = 11000;

                // In phase 4 with both crsAlt and ialt below 11000, the altitude-band checks are
                // skipped for that sample.
                if (q == 4 & crsAlt < alt_above & ialt < alt_above)
                {
                    lightAbove[q] = false;
                }
                else
                {
                    // Below 9000 ft lightUnder records that landing lights (bit 3) were off; once
                    // they come back on, lightunder latches and keeps the altitude of that first
                    // switch-on.
                    if (ialt < alt_under)
                    {
                        if (!GetBit(MainForm.lights.Value, 3))

                        {


                            lightUnder[q] = true;
                        }
                        if (!lightunder[q] & lightUnder[q] & GetBit(MainForm.lights.Value, 3))
                        {
                            lightunder[q] = true;
                            altLandingLightUnder[q] = ialt;
                        }
                    }

                    if (ialt > alt_above)
                    {

                        // Above 11000 ft the mirror case: lightAbove records landing lights on,
                        // and the first switch-off after that latches lightabove with its
                        // altitude.
                        if (GetBit(MainForm.lights.Value, 3))
                        {
                            lightAbove[q] = true;
                        }
                        if (!lightabove[q] & lightAbove[q] & !GetBit(MainForm.lights.Value, 3))
                        {
                            lightabove[q] = true;
                            altLandingLightAbove[q] = ialt;
                        }

                        if (GetBit(MainForm.lights.Value, 4) & ialt > 11000)
                        {
                            taxilightAbove[q] = true;
                        }
                    }
                }

                if (MainForm.timeofday.Value != 1 | true)  //true its always night
                {
                    timeofday[q] = true;
                    // The first sample decides the path: strobes already on set strobeLights with
                    // no altitude, strobes off set strobeLightsOn, and a later switch-on then
                    // records altStrobeLight. E.g. off at the first sample and on at 1200 ft
                    // stores 1200.
                    if (!strobeLightsOn[q] & !strobeLights[q] & GetBit(MainForm.lights.Value, 5))
                    {
                        strobeLights[q] = true;


                    }
                    else if (!strobeLightsOn[q] & !strobeLights[q] & !GetBit(MainForm.lights.Value, 5))
                    {
                        strobeLightsOn[q] = true;
                    }


                    if (!strobeLights[q] & strobeLightsOn[q] & GetBit(MainForm.lights.Value, 5))
                    {
                        strobeLights[q] = true;
                        altStrobeLight[q] = ialt;
                    }

                    // Nav lights (bit 1) follow the same first-sample rule as the strobes,
                    // recording altNavLight only if they start off.
                    if (!navLightsOn[q] & !navLights[q] & GetBit(MainForm.lights.Value, 1))
                    {
                        navLights[q] = true;

                    }

                    else if (!navLightsOn[q] & !navLights[q] & !GetBit(MainForm.lights.Value, 1))
                    {
                        navLightsOn[q] = true;
                    }



                    if (!navLights[q] & navLightsOn[q] & GetBit(MainForm.lights.Value, 1))
                    {
                        navLights[q] = true;
                        altNavLight[q] = ialt;
                    }

                    // Phase 6 tracks the highest ias at any altitude, while other phases only
                    // track it when the condition below holds.
                    if (q == 6)
                    {
                        if (maxSpeedUnder[q] < ias)
                        {
                            maxSpeedUnder[q] = ias;

                        }
                    }

                    // Above 255 below 9500 ft marks speedUnder for the phase and raises
                    // maxSpeedUnder.
                    if (ias > 255 & ialt < 9500)
                    {
                        if (maxSpeedUnder[q] < ias)
                        {
                            maxSpeedUnder[q] = ias;
                        }
                        speedUnder[q] = true;
                    }



                }




              
            }
            catch
            {
            }
        }

        /// <summary>
        /// Notes the lights on in phase q (1 taxi out ... 7 landing, 8 taxi in, 9 at the gate) in
        /// light[q], which the PDF shows as "Lights On". Phase 2 (take-off) also marks where the
        /// taxi-out part of the light samples ends (startCheckLights). In taxi in, each light seen
        /// in its right state is flagged for the debrief: taxi and nav on, landing and strobe off.
        /// </summary>
        public void getLights(int q)
        {
            // bits and names are parallel arrays: bits[i] is the position passed to GetBit for
            // names[i].
            int[] bits = { 1, 2, 3, 4, 5, 8 };
            string[] names = { "Nav", "Beacon", "Landing", "Taxi", "Strobe", "Wing" };
            for (int i = 0; i < bits.Length; i++)
            {
                // The Contains test keeps each name once per phase no matter how many samples see
                // the light on.
                if (GetBit(MainForm.lights.Value, bits[i]) && (light[q] == null || !light[q].Contains(names[i])))
                {
                    // Trim drops the leading space when light[q] is still null, so the first light
                    // becomes "Nav" rather than " Nav".
                    light[q] = (light[q] + " " + names[i]).Trim();
                }
            }
            // Zero serves as "not yet set", so only the first take-off sample stores
            // counterFlightChart.
            if (q == 2 && startCheckLights == 0)
            {
                startCheckLights = counterFlightChart;
            }
            if (q == 8)
            {
                // These flags are only ever set, never cleared here, so one sample in the right
                // state during taxi in is enough.
                if (GetBit(MainForm.lights.Value, 4)) taxiLights[q] = true;
                if (!GetBit(MainForm.lights.Value, 3)) landingLights[q] = true;
                if (!GetBit(MainForm.lights.Value, 5)) strobeLights[q] = true;
                if (GetBit(MainForm.lights.Value, 1)) navLights[q] = true;
            }
        }
    }
}
