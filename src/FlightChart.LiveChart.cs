using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Drawing.Drawing2D;
using FSUIPC;

namespace FsQC
{
	public partial class FlightChart : System.Windows.Forms.Form
	{
		/// <summary>
		/// Timer handler that catches the chart up to Form4.counterFlightChart, drawing one pixel
		/// column per recorded frame; counter persists between ticks, so each frame is drawn
		/// exactly once and a tick with no new frames draws nothing.
		/// </summary>
		private void timerChart2_Tick(System.Object sender, System.EventArgs e)
		{
			// today is an HH:mm:ss stamp that prefixes every log line written by this handler; it
			// is refreshed after each frame and at the start of the box and end-of-flight blocks,
			// so stamps written late in a long catch-up pass stay close to the real time.
			today = DateTime.Now.ToString ("HH:mm:ss");
            try
            {
                // The interval is reset to 1000 ms on every tick, so from the first tick onward
                // the handler runs about once a second, whatever interval the timer was started
                // with; frames that arrive in between are caught up in one pass by the loop below.
                timerChart2.Interval = 1000;
                // startpoint is the horizontal offset added to every x coordinate on the canvas.
                // It is set to 0 at the start of each tick, so every frame is drawn in the column
                // whose x equals its frame number.
                startpoint = 0;
                // A selects the first recorded frame as the source of the seed points below. Frame
                // 1 is also the reference for the fuel-used calculation, which measures everything
                // against FUEL[1].
                A = 1;
                // Seeds the "previous point" of every series from frame A = 1 before the first
                // frame is drawn, so the first segment does not start at the origin. counter < 2
                // makes this happen only on the first ticks.
                if (counter < 2)
                {
                    // Altitude scale: 16.67 ft per pixel below altpoint. When that would put the
                    // point above y = 129 the scale switches to 250 ft per pixel with the top
                    // fixed near y = 169, so high altitudes stay on the chart.
                    alt = altpoint - Convert.ToInt32(Form4.ALT[A] / 16.6666666);
                    if (alt < 129)
                    {
                        altvar = 250;
                        // Worked example on the coarse scale: ALT 12000 gives 12000 / 250 = 48, so
                        // alt = 129 - 48 + 40 = 121. At 250 ft per pixel even 40000 ft only lifts
                        // the point 160 px, keeping it inside the upper part of the canvas.
                        alt = 129  - Convert.ToInt32(Form4.ALT[A] / altvar) + 40;
                    }
                    else
                    {
                        // On the fine scale the point is recomputed with the same 16.67
                        // ft-per-pixel factor. altvar only remembers which scale was used last,
                        // and the terrain block below overwrites it again.
                        altvar = 16.666666;
                        alt = altpoint - Convert.ToInt32(Form4.ALT[A] / altvar);
                    }
                    // This seed uses GALT[counter] while the other seeds use frame A, and terrain
                    // is computed again from GALT[A] further down, which overwrites this value.
                    terrain = terrainpoint - Convert.ToInt32(Form4.GALT[counter] / 16.666666);
                    // Terrain uses the same rule as altitude: 16.67 ft per pixel below
                    // terrainpoint, switching to 250 ft per pixel with the top anchored at 169
                    // when the point would rise above y = 129.
                    if (terrain < 129)
                    {
                        altvar = 250;
                        terrain = 129 - Convert.ToInt32(Form4.GALT[counter] / altvar) + 40;
                    }
                    else
                    {
                        altvar = 16.666666;
                    }
                    // IAS and ground speed are both drawn at 2.5 units per pixel above their
                    // baselines. Example: IAS 250 gives 250 / 2.5 = 100, so the point sits 100 px
                    // above IASpoint.
                    ias = IASpoint - Convert.ToInt32(Form4.IAS[A] / 2.5);
                    gsp = GSPpoint - Convert.ToInt32(Form4.GSP[A] / 2.5);
                    // Thrust is subtracted before the conversion here, so Convert.ToInt32 rounds
                    // the whole expression rather than the quotient. Example: THRUST 100 gives
                    // thrustpoint - 40.
                    thrust = Convert.ToInt32(thrustpoint - Form4.THRUST[A] / 2.5);
                    // Elevator and elevator trim are drawn at 1.25 units per pixel. They share
                    // vsppoint as their reference, and trim is offset 40 px higher so the two
                    // lines stay apart.
                    elev = Convert.ToInt32(vsppoint - Form4.ELEV[A] / 1.25);
                    elevtrim = Convert.ToInt32(vsppoint - 40 - Form4.ELEVTRIM[A] / 1.25);
                    // Aileron shares bankpoint with the bank line but uses 1.25 units per pixel,
                    // while bank uses one unit per pixel.
                    aileron = Convert.ToInt32(bankpoint - Form4.AILERON[A] / 1.25);
                    // Pitch is the only series here that adds its value to the baseline. Because
                    // GDI+ y grows downward, positive pitch is drawn below pitchpoint, while the
                    // series that subtract are drawn above their baselines.
                    pitch = pitchpoint + Convert.ToInt32(Form4.PITCH[A] / 2.5);
                    // Vertical speed is drawn at 50 units per pixel. Example: VSP 1000 gives 20,
                    // so the point sits 20 px above vsppoint, and -1500 puts it 30 px below.
                    vsp = vsppoint - Form4.VSP[A] / 50;
                    terrain = Convert.ToInt32(terrainpoint - Form4.GALT[A] / 16.666666);
                    // The raw flap value is added in pixels, one unit per pixel, so larger flap
                    // settings move the line further down from flappoint.
                    flap = flappoint + Form4.FLAP[A];
                    spoil = Convert.ToInt32(spoilpoint - Form4.SPOIL[A] / 2.5);
                    aoa = Convert.ToInt32(aoapoint - Form4.AOA[A] / 2.5);
                    // The seed uses a different g-force formula from the per-frame one (times
                    // 1.6666 /10 + 14 here, /5 + 20 in the loop), so the first segment can jump.
                    gforce = Convert.ToInt32(gforcepoint - Math.Round(Form4.GFORCE[A] * 1.6666)/10 + 14);
                    // Bank, wind and temperature are plotted one unit per pixel above their
                    // baselines. Example: BANK 25 gives bankpoint - 25.
                    bank = Convert.ToInt32(bankpoint - Form4.BANK[A]);
                    rud = Convert.ToInt32(rudpoint - Form4.RUD[A] / 2.5);
                    wind = Convert.ToInt32(windpoint - Form4.WIND[A]);
                    // winddir, crs and heading are angles, not y positions; they are used only to
                    // rotate the arrow images later. crs is taken from Form4.HDG and heading from
                    // Form4.CRS, and the later code uses them under those names.
                    winddir = Convert.ToInt32(Form4.WINDDIR[A]);
                    crs = Convert.ToInt32(Form4.HDG[A]);
                    heading = Convert.ToInt32(Form4.CRS[A]);
                    temp = Convert.ToInt32(tempoint - Form4.TMP[A]);
                    // Visibility in metres / 1.852 / 100 is plotted in units of 0.1 Nm per pixel,
                    // and the clamp below caps the line 60 px above its baseline. Example: 11112 m
                    // = 6 Nm = 60 px, which is exactly the cap.
                    visib = Convert.ToInt32(visibpoint - Form4.VIS[A] / 1.852 / 100);
                    // The fuel-flow seed is the baseline itself, so the first fuel-flow segment
                    // starts from zero flow at fuelpoint.
                    fuel = Convert.ToInt32(fuelpoint);
                    if (visib < visibpoint - 60)
                    {
                        visib = visibpoint - 60;
                    }
                    // Every "2" point is the previous point for its series. The per-frame code
                    // copies it into the "1" point before building the new "2" point, so seeding
                    // these at x = startpoint makes the first drawn segment start at the left edge
                    // at the frame-1 value.
                    ias2 = new Point(startpoint, ias);
                    gsp2 = new Point(startpoint, gsp);
                    thrust2 = new Point(startpoint, thrust);
                    pitch2 = new Point(startpoint, pitch);
                    vsp2 = new Point(startpoint, vsp);
                    aileron2 = new Point(startpoint, aileron);
                    elev2 = new Point(startpoint, elev);
                    elevTrim2 = new Point(startpoint, elevtrim);
                    alt2 = new Point(startpoint, alt);
                    terrain2 = new Point(startpoint, terrain);
                    flap2 = new Point(startpoint, flap);
                    spoil2 = new Point(startpoint, spoil);
                    aoa2 = new Point(startpoint, aoa);
                    gforce2 = new Point(startpoint, gforce);
                    bank2 = new Point(startpoint, bank);
                    rud2 = new Point(startpoint, rud);
                    wind2 = new Point(startpoint, wind);
                    temp2 = new Point(startpoint, temp);
                    visib2 = new Point(startpoint, visib);
                }
                // Each recorded frame becomes one x pixel (x = counter + startpoint), so the
                // canvas width limits how many frames can be charted.
                while (counter < Form4.counterFlightChart) //  frames
                {
                    // counter is incremented before use, so the frames read are counter + 1
                    // through Form4.counterFlightChart inclusive. The loop exits as soon as it
                    // reaches the recorded count, leaving counter ready for the next tick.
                    counter++;
                    // mycounter is kept equal to counter after each step.
                    mycounter = counter;

                    // The labels and text boxes are rewritten for every frame caught up in this
                    // pass, so after the tick they show only the values of the last frame drawn.
                    lblFrame.Text = counter.ToString();
                    lblGsp.Text = Convert.ToInt32(Form4.GSP[counter]).ToString();
                    lblIas.Text = Convert.ToInt32(Form4.IAS[counter]).ToString();
                    lblAlt.Text = Convert.ToInt32(Form4.ALT[counter]).ToString();
                    // 32768 divided by the raw FrameRate offset value gives frames per second; a
                    // zero value throws here, which the outer catch logs.
                    txtFrameRates.Text = ((32768 / MainForm.FrameRate.Value)).ToString();
                    // The distance shown next to the waypoint text comes from Distance on the
                    // previous and current waypoint coordinates read from MainForm's live offsets,
                    // rounded to one decimal place.
                    double distance2next = Math.Round(Distance(MainForm.latPrevWayP.Value, MainForm.lonPrevWayP.Value, MainForm.latWayP.Value, MainForm.lonWayP.Value), 1);
                    // Above 99 the decimal is dropped to keep the text short. Example: 123.4
                    // becomes 123, while 45.67 stays 45.7.
                    if (distance2next > 99)
                    {
                        distance2next = Math.Round(distance2next);
                    }
                    txtWaypoint.Text = Form4.wayPointInfo + "    " + distance2next.ToString() + " Nm";
                    
                    txtWp.Text = MainForm.countWayPoint.ToString();
                    // Distances under 20 are shown with exactly two decimals through the format
                    // string. Example: 3.456 shows "3.46" and 2.5 shows "2.50". At 20 or more a
                    // whole number is shown, so 25.7 shows "26".
                    if (Math.Round(Form4.DIST[counter], 2) < 20)
                    {
                        lblDist.Text = string.Format("{0:0.00}", (Math.Round(Form4.DIST[counter], 2)));
                    }
                    else
                    {
                        lblDist.Text = Math.Round(Form4.DIST[counter]).ToString();
                    }
                    lblVsp.Text = Convert.ToInt32(Form4.VSP[counter]).ToString();
                    // Latches the first touchdown frame into Form4.tdInfo; TD stays true
                    // afterwards, so later touchdowns (bounces, touch-and-go) never move it.
                    if (Form4.TDown[counter] == true & TD == false)
                    {
                        TD = true;
                        // The touchdown pen is set to black here; later blocks recolour the same
                        // pen, so each drawing block sets its own colour before use.
                        tdPen.Color = Color.Black;
                        Form4.tdInfo = counter;
                    }
                    //alt
                    alt = altpoint - Convert.ToInt32(Form4.ALT[counter] / 16.666666);
                    // Same two-scale rule as the seed: 16.67 ft/px, falling back to 250 ft/px with
                    // the top anchored at 169 when the point would rise above y = 129.
                    if (alt < 129)
                    {
                        altvar = 250;
                        alt = 129 - Convert.ToInt32(Form4.ALT[counter] / altvar) + 40;
                    }
                    else
                    {
                        altvar = 16.666666;
                    }
                    // Terrain for the current frame follows the same two-scale rule, and its
                    // altvar assignment replaces the one made for altitude.
                    terrain = terrainpoint - Convert.ToInt32(Form4.GALT[counter] / 16.666666);
                    if (terrain < 129)
                    {
                        altvar = 250;
                        terrain = 129 - Convert.ToInt32(Form4.GALT[counter] / altvar) + 40;
                    }
                    else
                    {
                        altvar = 16.666666;
                    }
                     // Current-frame IAS at 2.5 per pixel; the line is drawn later from ias1 to
                     // ias2, where the pen colour is set from the OSP flag.
                     ias = Convert.ToInt32(IASpoint - Form4.IAS[counter] / 2.5);
                     // Both branches set DodgerBlue, so this test has no effect; the pen is set
                     // again before the IAS line is drawn.
                     if (Form4.ALT[counter] < 9990 & Form4.IAS[counter] > 250)
                     {
                        iasPen.Color = Color.DodgerBlue;
                    }
                    else
                    {
                        iasPen.Color = Color.DodgerBlue;
                    }
                    // Ground speed and thrust mirror the seed formulas for the current frame, at
                    // 2.5 per pixel.
                    gsp = Convert.ToInt32(GSPpoint - Form4.GSP[counter] / 2.5);
                    thrust = Convert.ToInt32(thrustpoint - Form4.THRUST[counter] / 2.5);
                    // Pitch is rounded with Math.Round before conversion, unlike the seed, which
                    // converts the quotient directly; both round to the nearest integer, with ties
                    // handled by banker's rounding in each case.
                    pitch = pitchpoint + Convert.ToInt32(Math.Round(Form4.PITCH[counter] / 2.5));
                    vsp = vsppoint - Form4.VSP[counter] / 50;
                    elev = Convert.ToInt32(vsppoint - Form4.ELEV[counter] / 1.25);
                    elevtrim = Convert.ToInt32(vsppoint - 40 - Form4.ELEVTRIM[counter] / 1.25);
                    aileron = Convert.ToInt32(bankpoint - Form4.AILERON[counter] / 1.25);
                    flap = flappoint + Form4.FLAP[counter];
                    spoil = Convert.ToInt32(spoilpoint - Form4.SPOIL[counter] / 2.5);
                    // Angle of attack gets an extra 1 px downward shift that the seed does not
                    // have.
                    aoa = Convert.ToInt32(aoapoint - Form4.AOA[counter] / 2.5) +1;
                    // G-force is rounded, divided by 5, and the result is shifted 20 px down.
                    // Example: a raw value of 10 gives gforcepoint - 2 + 20 = gforcepoint + 18.
                    gforce = Convert.ToInt32(gforcepoint - Math.Round(Form4.GFORCE[counter]) / 5 + 20);
                    bank = Convert.ToInt32(bankpoint - Form4.BANK[counter]);
                    rud = Convert.ToInt32(rudpoint - Form4.RUD[counter] / 2.5);
                    wind = Convert.ToInt32(windpoint - Form4.WIND[counter]);
                    winddir = Convert.ToInt32(Form4.WINDDIR[counter]);
                    crs = Convert.ToInt32(Form4.HDG[counter]);
                    heading = Convert.ToInt32(Form4.CRS[counter]);
                    temp = Convert.ToInt32(tempoint - Form4.TMP[counter]);
                    // Visibility is converted with the same scale and clamp as the seed.
                    visib = Convert.ToInt32(visibpoint - Form4.VIS[counter] / 1.852 / 100);
                    if (visib < visibpoint - 60)
                    {
                        visib = visibpoint - 60;
                    }
                    // numfuel and denfuel are rebuilt from scratch for every frame, so no state
                    // from the previous frame leaks into the fuel-used value.
                    Int32 numfuel = 0;
                    double denfuel = 0;
                    // Fuel used since frame 1, per thousandth of the starting fuel, drawn at 2.78
                    // per pixel. Example: starting fuel 10000 and 5000 used gives 500 per
                    // thousandth, 180 px above fuelpoint. The zero check skips the update when
                    // starting fuel is below 1000 in integer terms or zero.
                    numfuel = Convert.ToInt32(Form4.FUEL[1] - Form4.FUEL[counter]);
                    // denfuel is the starting fuel expressed in thousandths; dividing the fuel
                    // used by it later gives fuel used per thousandth of the start amount.
                    denfuel = (Form4.FUEL[1] / 1000);
                    if (denfuel != 0)
                    {
                        denfuel = (numfuel) / denfuel;
                        // fuelB is changed only inside this check, so when the guard fails it
                        // keeps the value from the previous frame and the fuel-used line simply
                        // does not move.
                        fuelB = Convert.ToInt32(fuelpoint - Math.Round((denfuel / 2.77777)));
                    }
                    double numfuelflow = 0;
                    double denfuelflow = 0;
                    // Fuel flow is plotted as a percentage of Form4.fuelConstante at 1.67 % per
                    // pixel; a fuelConstante of zero gives an infinite or NaN value, which makes
                    // Convert.ToInt32 throw.
                    numfuelflow = Form4.fuelConstante / 100;
                    denfuelflow = Form4.FUELFLOW[counter] / numfuelflow;
                    // Worked example: fuelConstante 5000 gives numfuelflow 50; FUELFLOW 2500 is
                    // then 2500 / 50 = 50 percent, and 50 / 1.666666 = 30 px above fuelpoint.
                    fuel = Convert.ToInt32(fuelpoint - Math.Round((denfuelflow / 1.666666)));

                    // The font and all Graphics objects are created per frame inside using blocks
                    // and disposed at the end of that frame's drawing, so nothing from one frame's
                    // GDI+ state carries over to the next.
                    using (Font arialFont = new Font("Calibri", 9))
                    {
                        using (Graphics gi = Graphics.FromImage(imgInfo))
                        using (Graphics gii = Graphics.FromImage(imgLine))
                        {
                            using (Graphics gra = Graphics.FromImage(imagechart))
                            {
                                // Anti-aliasing applies to every line and string drawn through
                                // gra; all chart drawing below goes to imagechart through this
                                // object.
                                gra.SmoothingMode = SmoothingMode.AntiAlias;
                                int surface1 = 0;
                                
                                // The terrain colour comes from the live simulator surface value
                                // at draw time, not from a per-frame recorded array. A catch-up
                                // pass therefore colours all its frames with the current surface.
                                surface1 = MainForm.Surface.Value;
                                // Terrain pen is chosen from the simulator surface-type code; 2
                                // draws a thin light-blue line and turns off the altpoint baseline
                                // and the brown ground fill below.
                                if (MainForm.Surface.Value == 2)
                                { terrainPen.Color = Color.LightBlue; terrainPen.Width = 1; }
                                else if (surface1 == 1 | surface1 == 3 | surface1 == 5 | surface1 == 6)
                                { terrainPen.Color = Color.DarkGreen; terrainPen.Width = 3; }
                                else if (surface1 == 0 | surface1 == 4 | surface1 == 17 | surface1 == 23)
                                { terrainPen.Color = Color.Black; terrainPen.Width = 3; }
                                else if (surface1 == 10)
                                { terrainPen.Color = Color.Gray; terrainPen.Width = 5; }
                                else if (surface1 == 21)
                                { terrainPen.Color = Color.Beige; terrainPen.Width = 3; }
                                else
                                { terrainPen.Width = 3; terrainPen.Color = Color.SaddleBrown; }

                                terrain1 = terrain2;
                                // terrain2 holds the current terrain point; the fill code below
                                // reuses and resets it.
                                terrain2 = new Point(counter + startpoint, terrain);                        
                                terrain3 = terrain4;
                                // The surface line is drawn one step behind, 2 px to the left,
                                // using the terrain3/terrain4 pair, so the width-5 pen does not
                                // cover the current column.
                                terrain4 = new Point(counter + startpoint - 2, terrain);

                                // A round dash cap keeps the ends of each short segment from
                                // showing gaps where consecutive segments meet.
                                terrainPen.DashCap = DashCap.Round;
                                gra.DrawLine(terrainPen, terrain3, terrain4);
                                //Bottom terrain line
                                if (MainForm.Surface.Value == 2 & terrain < 728)
                                {
                                    terrain1 = new Point(counter + startpoint, terrain + 40);
                                    terrain2 = new Point(counter + startpoint, terrain + 2);
                                }
                                else
                                {
                                    // Ground fill runs from the terrain line down to a lower
                                    // baseline that itself rises at one fifth of the terrain scale
                                    // (799 - px/5).
                                    terrain1 = new Point(counter + startpoint, 799 - Convert.ToInt32(Form4.GALT[counter] / 16.6666666)/5);
                                    terrain2 = new Point(counter + startpoint, terrain + 2);
                                }
                                // The pen is recoloured for the fill after the surface line has
                                // been drawn with the surface-specific colour, so the fill is
                                // always burlywood, or light blue on surface 2.
                                if(MainForm.Surface.Value == 2) { terrainPen.Color = Color.LightBlue; terrainPen.Width = 1; }
                                else {
                                terrainPen.Width = 3; terrainPen.Color = Color.BurlyWood;
                                }
                                gra.DrawLine(terrainPen, terrain1, terrain2);
                                //fill terrain under water
                                if (MainForm.Surface.Value == 2 & terrain < 728)
                                {
                                    // On surface 2 the second stroke reaches from the lower
                                    // baseline up to 41 px below the terrain point, picking up
                                    // where the short light-blue stroke ended at 40 px below.
                                    terrain1 = new Point(counter + startpoint, 799 - Convert.ToInt32(Form4.GALT[counter] / 16.6666666) / 5);
                                    terrain2 = new Point(counter + startpoint, terrain + 41);
                                    terrainPen.Color = Color.BurlyWood; terrainPen.Width = 1;
                                }
                                // For non-water frames this draws the fill a second time; terrain2
                                // is then reset to the terrain point because the next tick's
                                // terrain1 is taken from it.
                                gra.DrawLine(terrainPen, terrain1, terrain2);
                                terrain2 = new Point(counter + startpoint, terrain + 2);
                                //RW info
                                if (runwayDep != "" & runwayDp == false & runwayDes != "unknown")
                                {
                                    FontFamily fontfamilystd = new FontFamily("Calibri");
                                    Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                                    runwayDp = true;
                                    int height4txt = -40;
                                    // The label goes 40 px above altpoint, or 29 px below it when
                                    // the terrain point is above altpoint (smaller y), so that it
                                    // does not collide with the ground drawing. After the extra
                                    // -20 that is altpoint - 60 or altpoint + 9.
                                    if(terrain < altpoint) { height4txt = 29; }
                                    gra.DrawString(Form4.icaoDep + " RW " + runwayDep, fontstd, Brushes.Blue, counter + startpoint - 90, altpoint + height4txt - 20);
                                }

                                //chart flight path
                                line01 = line02;
                                line02 = new Point(counter + startpoint, altpoint + 1);
                                line11 = line12;
                                line12 = new Point(counter + startpoint, visibpoint);
                                line21 = line22;
                                line22 = new Point(counter + startpoint, tempoint);
                                line31 = line32;
                                line32 = new Point(counter + startpoint, gforcepoint);
                                line41 = line42;
                                line42 = new Point(counter + startpoint, aoapoint);
                                line51 = line52;
                                line52 = new Point(counter + startpoint, spoilpoint);
                                line61 = line62;
                                line62 = new Point(counter + startpoint, flappoint);
                                line71 = line72;
                                line72 = new Point(counter + startpoint, thrustpoint);
                                line81 = line82;
                                line82 = new Point(counter + startpoint, IASpoint);
                                line91 = line92;
                                line92 = new Point(counter + startpoint, IASpoint - 40);
                                line101 = line102;
                                line102 = new Point(counter + startpoint, IASpoint - 80);
                                line111 = line112;
                                line112 = new Point(counter + startpoint, IASpoint - 120);
                                line121 = line122;
                                line122 = new Point(counter + startpoint, rudpoint);
                                line131 = line132;
                                line132 = new Point(counter + startpoint, bankpoint);
                                line141 = line142;
                                line142 = new Point(counter + startpoint, pitchpoint);
                                line151 = line152;
                                line152 = new Point(counter + startpoint, pitchpoint - 40);
                                
                                // The altitude baseline guide is left out on surface 2, where the
                                // light-blue surface drawing takes its place.
                                if(MainForm.Surface.Value != 2) {
                                gra.DrawLine(line0Pen, line01, line02); }
                                gra.DrawLine(line1Pen, line11, line12);
                                gra.DrawLine(line2Pen, line21, line22);
                                gra.DrawLine(line3Pen, line31, line32);
                                gra.DrawLine(line4Pen, line41, line42);
                                gra.DrawLine(line5Pen, line51, line52);
                                gra.DrawLine(line6Pen, line61, line62);
                                gra.DrawLine(line7Pen, line71, line72);
                                gra.DrawLine(line8Pen, line81, line82);
                                gra.DrawLine(line9Pen, line91, line92);
                                gra.DrawLine(line10Pen, line101, line102);
                                gra.DrawLine(line11Pen, line111, line112);
                                gra.DrawLine(line12Pen, line121, line122);
                                gra.DrawLine(line13Pen, line131, line132);
                                gra.DrawLine(line14Pen, line141, line142);
                                gra.DrawLine(line15Pen, line151, line152);
                                //draw fuel
                                if(fuelBmem != fuelB && fuelB !=0) {
                                fuelB1 = fuelB2;
                                fuelB2 = new Point(counter + startpoint, fuelB);
                                fuelPen.DashCap = DashCap.Round;
                                fuelPen.Width = 1; gra.DrawLine(fuelPen, fuelB1, fuelB2); }
                                    // fuelBmem is updated on every frame, whether or not a segment
                                    // was drawn.
                                    fuelBmem = fuelB;
                               // The first time this runs on the ground before departure, the
                               // whole fuel-flow history up to the current frame is drawn in one
                               // pass; drawTaxiout stops it from running again.
                               if (MainForm.Ground.Value == 0 && Form4.departed == false && drawTaxiout == false)
                                  {
                                    // The catch-up loop redraws fuel flow for frames 1 to counter
                                    // at x = frame number. It leaves fuel holding the current
                                    // frame's value, and fuel2 at the current column, so the
                                    // per-frame draw below continues from there.
                                    int counterTaxout = 1;
                                    drawTaxiout = true;
                                    numfuelflow = Form4.fuelConstante / 100;
                                    while (counterTaxout <= counter)
                                    {
                                        denfuelflow = Form4.FUELFLOW[counterTaxout] / numfuelflow;
                                        // The value is rounded twice here, the inner Math.Round on
                                        // the pixel offset and the outer one on the result, which
                                        // gives the same pixel as the per-frame formula.
                                        fuel = Convert.ToInt32(Math.Round(fuelpoint - Math.Round((denfuelflow / 1.666666))));
                                        fuel1 = fuel2;
                                        fuel2 = new Point(counterTaxout + startpoint, fuel);
                                        fuelPen.DashCap = DashCap.Round;
                                        fuelPen.Width = 2; gra.DrawLine(fuelPen, fuel1, fuel2);
                                          counterTaxout++;
                                    }
                                  }
                               // Per-frame fuel flow is skipped only while on the ground before
                               // departure.
                               if (!(MainForm.Ground.Value == 1 && Form4.departed == false))
                                  {
                                     // fuel1 takes the previous column and fuel2 the current one,
                                     // making each fuel-flow segment one frame wide.
                                     fuel1 = fuel2;
                                     fuel2 = new Point(counter + startpoint, fuel);
                                     fuelPen.DashCap = DashCap.Round;
                                     fuelPen.Width = 2; gra.DrawLine(fuelPen, fuel1, fuel2);
                                  }
                                // The IAS segment runs from the previous frame's point to this
                                // one; its colour is chosen per frame from the OSP flag.
                                ias1 = ias2;
                                ias2 = new Point(counter + startpoint, ias);
                                
                                // When Form4.OSP is set for the frame, that IAS segment is drawn
                                // navy instead of dodger blue.
                                if (Form4.OSP[counter] == true)
                                {
                                    iasPen.Width = 2;
                                    iasPen.Color = Color.Navy;
                                }
                                else
                                {
                                    iasPen.Width = 2;
                                    iasPen.Color = Color.DodgerBlue;
                                }
                                iasPen.DashCap = DashCap.Round;
                                gra.DrawLine(iasPen, ias1, ias2);
                                // Pink marker from y = 307 up to the IAS point when IAS is over
                                // 250 below 9990 ft.
                                if (Form4.ALT[counter] < 9990 & Form4.IAS[counter] > 250)
                                {
                                    iasPen.Color = Color.Pink;
                                    ias3 = new Point(counter + startpoint, ias +2);
                                    // The marker starts at the fixed y = 307 and reaches 2 px
                                    // below the IAS point, drawn with the same pen recoloured
                                    // pink. The pen keeps that colour until the next frame resets
                                    // it.
                                    ias1 = new Point(counter + startpoint, 307);
                                    gra.DrawLine(iasPen, ias1, ias3);
                                }
                                gsp1 = gsp2;
                                gsp2 = new Point(counter + startpoint, gsp);
                                gspPen.DashCap = DashCap.Round;
                                gra.DrawLine(gspPen, gsp1, gsp2);
                                thrust1 = thrust2;
                                thrust2 = new Point(counter + startpoint, thrust);
                                // Thrust is drawn black while Form4.AS is set for the frame and
                                // gray otherwise.
                                if (Form4.AS[counter] == true)
                                {
                                    thrustPen.Width = 2;
                                    thrustPen.Color = Color.Black;
                                }
                                else
                                {
                                    thrustPen.Width = 2;
                                    thrustPen.Color = Color.Gray;
                                }
                                thrustPen.DashCap = DashCap.Round;
                                gra.DrawLine(thrustPen, thrust1, thrust2);
                                // Pink marker from y = 95 down to the altitude point when QNH is
                                // not set to standard above 18000 ft; the check treats anything
                                // outside 1013 to 1014 as non-standard.
                                if (Form4.QNH[counter] > 1014 || Form4.QNH[counter] < 1013)
                                    {
                                    if (Form4.ALT[counter] > 18000)
                                    {
                                        altPen.Color = Color.Pink;
                                        // The pink stroke runs from y = 95 down to 2 px below the
                                        // altitude point. altPen is recoloured before the altitude
                                        // line itself is drawn later in the frame.
                                        alt3 = new Point(counter + startpoint, alt+2);
                                        alt1 = new Point(counter + startpoint, 95);
                                        gra.DrawLine(altPen, alt1, alt3);
                                    }
                                    
                                }
                                
                                // Pitch, elevator trim, elevator, vertical speed and flap each
                                // draw one segment per frame, from the previous point to the
                                // current one, with fixed pens.
                                pitch1 = pitch2;
                                pitch2 = new Point(counter + startpoint, pitch);
                                pitchPen.DashCap = DashCap.Round;
                                gra.DrawLine(pitchPen, pitch1, pitch2);
                                elevTrim1 = elevTrim2;
                                elevTrim2 = new Point(counter + startpoint, elevtrim);
                                elevTrimPen.DashCap = DashCap.Round;
                                gra.DrawLine(elevTrimPen, elevTrim1, elevTrim2);
                                elev1 = elev2;
                                elev2 = new Point(counter + startpoint, elev);
                                elevPen.DashCap = DashCap.Round;
                                gra.DrawLine(elevPen, elev1, elev2);
                                vsp1 = vsp2;
                                vsp2 = new Point(counter + startpoint, vsp);
                                vspPen.DashCap = DashCap.Round;
                                gra.DrawLine(vspPen, vsp1, vsp2);
                                flap1 = flap2;
                                flap2 = new Point(counter + startpoint, flap);
                                flapPen.DashCap = DashCap.Round;
                                gra.DrawLine(flapPen, flap1, flap2);
                                aoa1 = aoa2;
                                aoa2 = new Point(counter + startpoint, aoa);
                                 aoaPen.DashCap = DashCap.Round;
                                // The AOA pen is reset to blue on every frame before the stall
                                // test, so red marks only the frames where Form4.STA is 1.
                                aoaPen.Color = Color.Blue;
                                
                                if (Form4.STA[counter] == 1)
                                {
                                    aoaPen.Color = Color.Red;
                                }
                                
                                gra.DrawLine(aoaPen, aoa1, aoa2);
                                spoil1 = spoil2;
                                spoil2 = new Point(counter + startpoint, spoil);
                                spoilPen.DashCap = DashCap.Round;
                                // Spoiler segments are lime green while Form4.SPA is set for the
                                // frame and orange otherwise.
                                if (Form4.SPA[counter] == true)
                                {
                                    spoilPen.Color = Color.LimeGreen;
                                }
                                else
                                {
                                    spoilPen.Color = Color.Orange;
                                }
                                gra.DrawLine(spoilPen, spoil1, spoil2);
                                // G-force, aileron and bank follow the same previous-to-current
                                // pattern with fixed pens.
                                gforce1 = gforce2;
                                gforce2 = new Point(counter + startpoint, gforce);
                                gforcePen.DashCap = DashCap.Round;
                                gra.DrawLine(gforcePen, gforce1, gforce2);
                                aileron1 = aileron2;
                                aileron2 = new Point(counter + startpoint, aileron);
                                aileronPen.DashCap = DashCap.Round;
                                gra.DrawLine(aileronPen, aileron1, aileron2);
                                bank1 = bank2;
                                bank2 = new Point(counter + startpoint, bank);
                                bankPen.DashCap = DashCap.Round;
                                gra.DrawLine(bankPen, bank1, bank2);
                                rud1 = rud2;
                                rud2 = new Point(counter + startpoint, rud);
                                rudPen.DashCap = DashCap.Round;
                                // The rudder line doubles as a gear indicator: pink while
                                // Form4.GEAR is set for the frame, dark orchid otherwise.
                                if (Form4.GEAR[counter] == true)
                                {
                                    rudPen.Width = 2;
                                    rudPen.Color = Color.Pink;
                                }
                                else
                                {
                                    rudPen.Width = 2;
                                    rudPen.Color = Color.DarkOrchid;
                                }
                                gra.DrawLine(rudPen, rud1, rud2);
                                // Wind speed and temperature are drawn the same way.
                                wind1 = wind2;
                                wind2 = new Point(counter + startpoint, wind);
                                windPen.DashCap = DashCap.Round;
                                gra.DrawLine(windPen, wind1, wind2);
                                temp1 = temp2;
                                temp2 = new Point(counter + startpoint, temp);
                                temPen.DashCap = DashCap.Round;
                                gra.DrawLine(temPen, temp1, temp2);
                                
                                visib1 = visib2;
                                visib2 = new Point(counter + startpoint, visib);

                                visibPen.DashCap = DashCap.Round;
                                // At or below 11112 the visibility line is drawn 2 px wide in
                                // dodger blue; above it, where the value is clamped to the cap, it
                                // is drawn 1 px wide in blue.
                                if (Form4.VIS[counter] > 11112)
                                {
                                    visibPen.Width = 1; visibPen.Color = Color.Blue;
                                    
                                }
                                else
                                {
                                    visibPen.Width = 2;
                                    visibPen.Color = Color.DodgerBlue; 
                                }
                                // Precipitation icons are drawn only every 40 frames. Their x is
                                // counter - 30 without startpoint, which matches counter +
                                // startpoint only while startpoint is 0.
                                if (counter % 40 == 0)
                                {
                                    int fsupipRain = 0;
                                    int fsupipRainCond = 0;
                                  
                                    // On this path precipitation comes from the per-frame arrays
                                    // PRRATE and PRECIP, so the icon reflects the recorded frame
                                    // being drawn.
                                    if (MainForm.simversion == "FS2020" && MainForm.simconnected == true)
                                    {
                                        fsupipRain = Form4.PRRATE[counter];
                                        fsupipRainCond = Form4.PRECIP[counter];

                                        if (fsupipRain > 0)
                                        {
                                            // FS2020 precipitation rates are sorted into five icon
                                            // levels (1, 2, 3, 6, 9). Condition codes 4 or 2 draw
                                            // rain and 8 draws snow; since && binds tighter than
                                            // |, the second test reads (4) or (2 and rate > 0).
                                            if (fsupipRain >= 100) { fsupipRain = 9; }
                                            else if (fsupipRain >= 40 && fsupipRain < 100) { fsupipRain = 6; }
                                            else if (fsupipRain > 20 && fsupipRain < 40) { fsupipRain = 3; }
                                            else if (fsupipRain >= 5 && fsupipRain <= 20) { fsupipRain = 2; }
                                            else if (fsupipRain > 0 && fsupipRain < 5) { fsupipRain = 1; }
                                            // Icons are shifted 30 px to the left of the current
                                            // column and placed with their top-left corner at the
                                            // AOA baseline.
                                            int hrain = 30;
                                            if (fsupipRainCond == 4 | fsupipRainCond == 2 && fsupipRain > 0)
                                            {
                                                // Only one level matches after the mapping above, so
                                                // at most one rain image is drawn per 40-frame step.
                                                if (fsupipRain == 9) { gra.DrawImage(pbRain9.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 6) { gra.DrawImage(pbRain6.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 3) { gra.DrawImage(pbRain3.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 2) { gra.DrawImage(pbRain2.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 1) { gra.DrawImage(pbRain1.Image, new Point(counter - hrain, aoapoint)); }
                                            }
                                            else if (fsupipRainCond == 8)
                                            {
                                                if (fsupipRain == 9) { gra.DrawImage(pbSnow13.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 6) { gra.DrawImage(pbSnow6.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 3) { gra.DrawImage(pbSnow3.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 2) { gra.DrawImage(pbSnow2.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 1) { gra.DrawImage(pbSnow1.Image, new Point(counter - hrain, aoapoint)); }
                                            }
                                        }

                                    }

                                    else
                                    {
                                        // On the FSUIPC path the offsets are refreshed here in the
                                        // middle of drawing so the PrecipRate and PrecipCond
                                        // values are current. Levels 1 to 5 are mapped onto the
                                        // same icon levels.
                                        FSUIPC.FSUIPCConnection.Process();

                                        // On the FSUIPC path the rate is the live offset value,
                                        // not a recorded one, so during a catch-up pass every icon
                                        // shows the current precipitation.
                                        fsupipRain = MainForm.PrecipRate.Value;
                                        
                                        if (fsupipRain > 0)
                                        {
                                            // Levels 1 to 5 map to icon levels 1, 2, 3, 6 and 9.
                                            // Values above 5 stay unchanged and then match no
                                            // icon, so nothing is drawn for them.
                                            if (fsupipRain == 5) { fsupipRain = 9; }
                                            else if (fsupipRain == 4) { fsupipRain = 6; }
                                            else if (fsupipRain == 3) { fsupipRain = 3; }
                                            else if (fsupipRain == 2) { fsupipRain = 2; }
                                            else if (fsupipRain == 1) { fsupipRain = 1; }
                                            int hrain = 30;
                                            // PrecipCond 1 selects the rain images and 2 the snow
                                            // images; any other value draws nothing even when the
                                            // rate is non-zero.
                                            if (MainForm.PrecipCond.Value == 1)
                                            {
                                                if (fsupipRain == 9) { gra.DrawImage(pbRain9.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 6) { gra.DrawImage(pbRain6.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 3) { gra.DrawImage(pbRain3.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 2) { gra.DrawImage(pbRain2.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 1) { gra.DrawImage(pbRain1.Image, new Point(counter - hrain, aoapoint)); }
                                            }
                                            else if (MainForm.PrecipCond.Value == 2)
                                            {
                                                if (fsupipRain == 9) { gra.DrawImage(pbSnow13.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 6) { gra.DrawImage(pbSnow6.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 3) { gra.DrawImage(pbSnow3.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 2) { gra.DrawImage(pbSnow2.Image, new Point(counter - hrain, aoapoint)); }
                                                if (fsupipRain == 1) { gra.DrawImage(pbSnow1.Image, new Point(counter - hrain, aoapoint)); }
                                            }
                                        }
                                    }
                                    
                                }
                                // The visibility segment is drawn after the precipitation icons,
                                // so the line stays visible on top of any icon placed in its
                                // column.
                                gra.DrawLine(visibPen, visib1, visib2);
                                alt1 = alt2;
                                alt2 = new Point(counter + startpoint, alt);
                                // Altitude is dark red while the autopilot flag is set for the
                                // frame and red otherwise.
                                if (Form4.AP[counter] == true)
                                {
                                    altPen.Width = 2;
                                    altPen.Color = Color.DarkRed;
                                }
                                else
                                {
                                    altPen.Width = 2;
                                    altPen.Color = Color.Red;
                                }
                                // Green (brakes on while on the ground) overrides the autopilot
                                // colouring because it is applied last.
                                if (Form4.BRAKES[counter] == true & MainForm.Ground.Value == 1)
                                {
                                    altPen.Width = 2;
                                    altPen.Color = Color.Green;
                                }
                                gra.DrawLine(altPen, alt1, alt2);
                                // The first arrow uses the raw wind direction. The second uses
                                // direction + course + 90, wrapped into the range 1 to 360.
                                // Example: 350 + 100 + 90 = 540, which becomes 180.
                                PBarrow.Image = RotateImage(imgArrow, winddir);
                                winddir = winddir  + crs + 90;
                                if (winddir <= 0)
                                {
                                    winddir = winddir + 360;
                                }
                                if (winddir > 360)
                                {
                                    winddir = winddir - 360;
                                }
                                PBarrowCrs.Image = RotateImage(imgArrowCrs, winddir);
                                // The heading arrow is rotated by the heading value alone. All
                                // three rotated images are written to their picture boxes on every
                                // frame, but they are only stamped onto the chart every 40 frames.
                                PBarrowHdg.Image = RotateImage(imgArrowHdg, heading);
                                if (counter == 5)
                                {
                                    // "Nm" is written once, at frame 5, on the distance row at y =
                                    // 812 under the tick marks.
                                    gra.DrawString("Nm", arialFont, Brushes.Black,counter + startpoint , 812);
                                }
                                if (counter % 40 == 0)
                                {
                                    // Every 40 frames the wind arrow is stamped above the IAS
                                    // area, the two course and heading arrows near the rudder
                                    // baseline, and a "|" tick on the distance row at y = 800.
                                    gra.DrawImage(PBarrow.Image, new Point(counter + startpoint - 15, IASpoint - 39));
                                    gra.DrawImage(PBarrowCrs.Image, new Point(counter + startpoint - 20, rudpoint - 12));
                                    gra.DrawImage(PBarrowHdg.Image, new Point(counter + startpoint - 15, rudpoint - 7));
                                    gra.DrawString("|", arialFont, Brushes.Black,counter - 4 + startpoint,800);
                                }
                                // && binds tighter than |, so every 200th frame is labelled even
                                // during landing; the landing test only applies to frame 40.
                                if (counter % 200 == 0 |counter == 40 && FormRecord.landing == false)
                                {
                                    // The x offset shrinks with the number of digits so the label
                                    // stays roughly centred on its tick.
                                    if (Form4.dist >= 1000)
                                    {
                                        gra.DrawString(Math.Round(Form4.dist).ToString(), arialFont, Brushes.Black,counter + startpoint - 14,812);
                                    }
                                    else if (Form4.dist >= 100)
                                    {
                                        gra.DrawString(Math.Round(Form4.dist).ToString(), arialFont, Brushes.Black,counter + startpoint - 9,812);
                                    }
                                    else if (Form4.dist >= 10)
                                    {
                                        gra.DrawString(Math.Round(Form4.dist).ToString(), arialFont, Brushes.Black,counter + startpoint - 7,812);
                                    }
                                    else
                                    {
                                        // Below 10 the label is the per-frame DIST value with two
                                        // decimals, and it is written only outside the landing
                                        // phase and before the ILS box has started.
                                        if ((FormRecord.landing == false) && (Form4.ilschartstart == false))
                                        {
                                            gra.DrawString(string.Format("{0:0.00}",(Math.Round(Form4.DIST[counter], 2))), arialFont, Brushes.Black,counter + startpoint - 14,812);
                                        }
                                    }
                                }
                                // Within 4 of the nav2 distance during landing, labels go every 40
                                // frames until the landing roll flag is set, then every 200
                                // frames. The ILS-chart branch labels every 40 frames while the
                                // landing roll flag is clear.
                                if (Form4.distnav2 <= 4 && counter % 40 == 0 && FormRecord.landing == true && Form4.landingrollSet == false)
                                {
                                    gra.DrawString(string.Format("{0:0.00}", (Math.Round(Form4.DIST[counter], 2))), arialFont, Brushes.Black, counter + startpoint - 14, 812);
                                }
                                else if (Form4.distnav2 <= 4 && counter % 40 == 0 && Form4.ilschartstart == true && Form4.landingrollSet == false)
                                {
                                    gra.DrawString(string.Format("{0:0.00}", (Math.Round(Form4.DIST[counter], 2))), arialFont, Brushes.Black, counter + startpoint - 14, 812);
                                }
                                else if (Form4.distnav2 <= 4 && counter % 200 == 0 && FormRecord.landing == true && Form4.landingrollSet == true)
                                {
                                    gra.DrawString(string.Format("{0:0.00}", (Math.Round(Form4.DIST[counter], 2))), arialFont, Brushes.Black, counter + startpoint - 14, 812);
                                }
                                // Marks the frame where the distance crosses zero with a green
                                // tick; ten frames later it adds the "0" label and re-arms the
                                // check.
                                if (Form4.DIST[counter] < 0.006 && Form4.DIST[counter] > -0.006 && zero == false)
                                {
                                    gra.DrawString("|", arialFont, Brushes.Green, counter - 4 + startpoint, 800);
                                    zero = true; zeroMem = counter;
                                }
                                if (counter == zeroMem + 10)
                                {
                                    zero = false;
                                    gra.DrawString("0", arialFont, Brushes.Green, counter - 4 -10 + startpoint, 790);
                                }

                                // Draw RW Off and On

                                if (Form4.counterOffRunway + 10 == counter)
                                {
                                    File.AppendAllText("temp\\Log.txt", today + " Draw RW cleared " + Environment.NewLine);

                                    gra.DrawImage(pbOffRw.Image, new Point(counter + startpoint - 7 - 10, terrain + 15));
                                }
                                // The runway-entry icon uses the same 10-frame delay and offset,
                                // drawn 10 px higher than the exit icon.
                                if (Form4.counterOnRunway + 10 == counter)
                                {
                                    File.AppendAllText("temp\\Log.txt", today + " Draw RW entered " + Environment.NewLine);

                                    gra.DrawImage(pbOnRw.Image, new Point(counter + startpoint - 7 - 10, terrain + 5));
                                }
                                //Draw light panel
                                if (Form4.counterLights + 1 == counter)
                                {
                                    File.AppendAllText("temp\\Log.txt", today + " Draw Light Panel at Frame:" + counter.ToString() + Environment.NewLine);
                           
					                int move2left = 0;
                                    // Operator precedence groups this as (departed & engine off) |
                                    // (touchdown frame & not yet found). In either case the light
                                    // panel box is moved 40 px left.
                                    if (Form4.departed & MainForm.Engine1Start.Value == 0 | Form4.tdInfo == counter & foundTD == false)
                                      { move2left = 40; }
                                    // Four 2 px blue lines form a box 40 px wide from y = 9 to y =
                                    // 47; move2left shifts its whole outline 40 px left.
                                    tdPen.Width = 2;
                                    tdPen.Color = Color.Blue;
                                    TD1 = new Point(counter - move2left + startpoint, 9);
                                    TD2 = new Point(counter- move2left + startpoint, 47);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - move2left + startpoint, 9);
                                    TD2 = new Point(counter - move2left + 40 + startpoint, 9);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - move2left + startpoint, 47);
                                    TD2 = new Point(counter - move2left+ 40 + startpoint, 47);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - move2left + 40 + startpoint, 9);
                                    TD2 = new Point(counter - move2left + 40 + startpoint, 47);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    int movedots = 1;
                                    // movedots runs from 2 to 37, drawing 36 one-pixel dodger-blue
                                    // fill lines. The start y runs from 11 to 46 and the end y
                                    // from 10 to 45, so each line rises 1 px from left to right
                                    // across the box.
                                    while (movedots < 37)
                                    {
                                        movedots++;
                                        tdPen.Width = 1;
                                        tdPen.Color = Color.DodgerBlue;
                                        TD1 = new Point(counter -move2left + startpoint + 2, 9 + movedots);
                                        TD2 = new Point(counter- move2left + 38 + startpoint, 8 + movedots);
                                        gra.DrawLine(tdPen, TD1, TD2);
                                    }
                                }
                                // Forty frames after the box is drawn, the light labels are
                                // written into it; the label positions are offset 40 px left so
                                // they fall inside the box.
                                if (Form4.counterLights + 41 == counter)
                                {
                                    // engineshut is latched true when the labels are written after
                                    // departure with engine 1 not running.
                                    if(Form4.departed & MainForm.Engine1Start.Value == 0)
                                    { engineshut = true;  }
                                    int move2left = 40;
                                    FontFamily fontfamilystd = new FontFamily("Calibri");
                                    Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                                    // Form4.lights is cleared as soon as the labels are written.
                                    Form4.lights = false;
                                    File.AppendAllText("temp\\Log.txt", today);
                                    // correct = 2 - 40 = -38, so the first label column starts 38
                                    // px left of the current column and the second 20 px further
                                    // right, placing them inside the box drawn 40 frames earlier.
                                    int correct = 2 - move2left;
                                    // Bit numbers follow the FSUIPC lights word as used here: 1
                                    // nav, 2 beacon, 3 landing, 4 taxi, 5 strobe, 8 wing.
                                    if (GetBit(MainForm.lights.Value, 5) == false)
                                    {
                                        // Each light gets a two-letter label, gray when its bit is
                                        // clear and cyan when set, on three rows at y = 10, 22 and
                                        // 34. The matching log text is appended to a single log
                                        // line.
                                        gra.DrawString("ST", fontstd, Brushes.Gray, counter + startpoint + correct, 10);
                                        File.AppendAllText("temp\\Log.txt", " Draw at Frame: " + counter.ToString() + "  Strobe off,");
                                    }
                                    else
                                    {
                                        gra.DrawString("ST", fontstd, Brushes.Cyan, counter + startpoint + correct, 10);
                                        File.AppendAllText("temp\\Log.txt", " Draw at Frame: " + counter.ToString() + "  Strobe on,");
                                    }
                                    if (GetBit(MainForm.lights.Value, 2) == false)
                                    {
                                        gra.DrawString("BE", fontstd, Brushes.Gray, counter + startpoint + 20 + correct, 10);
                                        File.AppendAllText("temp\\Log.txt", " Beacon off,");
                                    }
                                    else
                                    {
                                        gra.DrawString("BE", fontstd, Brushes.Cyan, counter + startpoint + 20 + correct, 10);
                                        File.AppendAllText("temp\\Log.txt", " Beacon on,");
                                    }
                                    if (GetBit(MainForm.lights.Value, 3) == false)
                                    {
                                        gra.DrawString("LA", fontstd, Brushes.Gray, counter + startpoint + correct, 22);
                                        File.AppendAllText("temp\\Log.txt", " Landing off,");
                                    }
                                    else
                                    {
                                        gra.DrawString("LA", fontstd, Brushes.Cyan, counter + startpoint + correct, 22);
                                        File.AppendAllText("temp\\Log.txt", " Landing on,");
                                    }
                                    if (GetBit(MainForm.lights.Value, 4) == false)
                                    {
                                        gra.DrawString("TA", fontstd, Brushes.Gray, counter + startpoint + 20 + correct, 22);
                                        File.AppendAllText("temp\\Log.txt", " Taxi off,");
                                    }
                                    else
                                    {
                                        gra.DrawString("TA", fontstd, Brushes.Cyan, counter + startpoint + 20 + correct, 22);
                                        File.AppendAllText("temp\\Log.txt", " Taxi on,");
                                    }
                                    if (GetBit(MainForm.lights.Value, 1) == false)
                                    {
                                        gra.DrawString("NA", fontstd, Brushes.Gray, counter + startpoint + correct, 34);
                                        File.AppendAllText("temp\\Log.txt", " Nav off,");
                                    }
                                    else
                                    {
                                        gra.DrawString("NA", fontstd, Brushes.Cyan, counter + startpoint + correct, 34);
                                        File.AppendAllText("temp\\Log.txt", " Nav on,");
                                    }
                                    if (GetBit(MainForm.lights.Value, 8) == false)
                                    {
                                        gra.DrawString("WI", fontstd, Brushes.Gray, counter + startpoint + 20 + correct, 34);
                                        File.AppendAllText("temp\\Log.txt", " Wing off " + Environment.NewLine);
                                    }
                                    else
                                    {
                                        gra.DrawString("WI", fontstd, Brushes.Cyan, counter + startpoint + 20 + correct, 34);
                                        File.AppendAllText("temp\\Log.txt", " Wing on " + Environment.NewLine);
                                    }
                                }
                                // Draw ATC Clearence give on time
                                if(Form4.counterAtc + 10 == counter)
                                {
                                   
                                    // The clearance icon goes 60 px above altpoint, or 9 px below
                                    // it when the terrain point is above altpoint, minus 20 more
                                    // for the icon height. It is drawn 10 frames after counterAtc.
                                    int height4txt = -60;
                                    if (terrain < altpoint) { height4txt = 9; }
                                    // The clearance block reads the same Form4.nameMarker as the
                                    // marker block: "ALC" draws the landing clearance icon and
                                    // "ATC" the takeoff one; any other value draws nothing here.
                                    if (Form4.nameMarker == "ALC")
                                    {
                                        gra.DrawImage(pbAtcLanding.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                        File.AppendAllText("temp\\Log.txt", today + " Draw Landing Clearence " + Environment.NewLine);
                                    } 
                                     if (Form4.nameMarker == "ATC")
                                    {
                                        gra.DrawImage(pbAtcTakeoff.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                        File.AppendAllText("temp\\Log.txt", today + " Draw Takeoff Clearence " + Environment.NewLine);
                                    }
                                }
                                //Draw marker give on time
                                if (Form4.counterMarker + 10 == counter)
                                {

                                    int height4txt = -60;
                                    if (terrain < altpoint) { height4txt = 9; }
                                    // The marker icon is drawn 10 frames after counterMarker, and
                                    // nameMarker chooses among the inner, middle and outer images.
                                    if (Form4.nameMarker == "Inner")
                                    {
                                        gra.DrawImage(pbImarker.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                        File.AppendAllText("temp\\Log.txt", today + " Draw Inner marker " + Environment.NewLine);
                                    }
                                    else if (Form4.nameMarker == "Middle")
                                    {
                                        gra.DrawImage(pbMmarker.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                        File.AppendAllText("temp\\Log.txt", today + " Draw Middle marker " + Environment.NewLine);
                                    }
                                    else if (Form4.nameMarker == "Outer")
                                    {
                                        gra.DrawImage(pbOmarker.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                        File.AppendAllText("temp\\Log.txt", today + " Draw Outer marker " + Environment.NewLine);
                                    }
                                }
                                //Distance Approach Waypoint
                                int distWayPointCounter = 40; int distWayPointForAlt = 10; 
                                if (MainForm.Ialt.Value >= 10000) { distWayPointForAlt = 40; }
                                if (Form4.dis2WayPoint > 2 * distWayPointForAlt) { distWayPointCounter = 100; }
                                // The label is drawn distWayPointCounter frames after
                                // counterWayPointPlace2time, and shifted back by the same number
                                // of pixels, so it sits over the column where the event was
                                // recorded.
                                if (Form4.counterWayPointPlace2time + distWayPointCounter == counter)
                                {
                                    int height4txt = -40; 
                                    if (terrain < altpoint) { height4txt = 29; }
                                    FontFamily fontfamilystd = new FontFamily("Calibri");
                                    Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
									File.AppendAllText("temp\\Log.txt", today + " ***** Draw distance second time: " + Form4.dis2WayPoint.ToString() + "  Waypoint: " + MainForm.NameWayPoint.Value + Environment.NewLine);
                                    // The second-time distance text is drawn only when a previous
                                    // waypoint name is present; otherwise only the log line is
                                    // written.
                                    if (MainForm.PrevNameWayPoint.Value != "")
                                    {
                                        gra.DrawString(Form4.DistanceWayPoint, fontstd, Brushes.Blue, counter + startpoint - distWayPointCounter, altpoint + height4txt - 20);
                                    }
                                    else { File.AppendAllText("temp\\Log.txt", today + " ***** Draw distance second time supressed Previous Waypoint = empty " + MainForm.NameWayPoint.Value + Environment.NewLine); }
                                    // DistanceWayPoint is cleared whether or not it was drawn, so
                                    // a later draw that reuses the string writes nothing.
                                    Form4.DistanceWayPoint = "";
                                }
                                //Distance Next Waypoint 
                                int distWayPoint = 40;
                                if (Form4.dis2WayPoint > 2 * distWayPointForAlt)
                                { distWayPoint = 100; }
                                // Runway waypoints use a 70-frame offset.
                                if (MainForm.NameWayPoint.Value.Contains("RW")) { distWayPoint = 70; }
                                // All three parts must hold: the delay has elapsed since
                                // counterWayDisPointPlace, Form4.distanceDelivered is set, and the
                                // current waypoint is not the departure airport. Non-short-circuit
                                // & evaluates every part.
                                if (Form4.counterWayDisPointPlace + distWayPoint == counter & Form4.distanceDelivered & MainForm.NameWayPoint.Value != Form4.icaoDep)
                                {
                                    int height4txt = -40; 
                                    if (terrain < altpoint) { height4txt = 29; }
                                    FontFamily fontfamilystd = new FontFamily("Calibri");
                                    Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                                    // Form4.drawDis is raised whenever this block runs, even when
                                    // the last-waypoint branch suppresses the text.
                                    Form4.drawDis = true;
                                    if (Form4.lastWayPoint == false)
                                    {
                                        // distanceDelivered is cleared before drawing, so this
                                        // label is drawn at most once per delivery.
                                        Form4.distanceDelivered = false;
                                        File.AppendAllText("temp\\Log.txt", today + " ********** Draw distance first time: " + Form4.dis2WayPoint.ToString() + "  Waypoint: " + MainForm.NameWayPoint.Value + Environment.NewLine);
                                        gra.DrawString(Form4.DistanceWayPoint, fontstd, Brushes.Blue, counter + startpoint - distWayPoint, altpoint + height4txt - 20);
                                    }
                                    else
                                    {
                                        File.AppendAllText("temp\\Log.txt", today + " ********** Draw surpressed Last Waypoint:  " + Form4.dis2WayPoint.ToString() + "  Waypoint: " + MainForm.NameWayPoint.Value + Environment.NewLine);
                                    }

                                    // Clearing the delivery counter and the text stops the
                                    // first-distance label from being drawn again.
                                    Form4.counterWayDisPointPlace = 0; Form4.DistanceWayPoint = "";
                                }

                                //Write the WayPoint to the flight chart
                                if (Form4.drawWayPoint == true & Form4.counterWayPointPlace + 10 == counter & MainForm.NameWayPoint.Value != Form4.icaoDep)
                                {
                                    // Waypoint names sit 40 px above altpoint, or 29 px below it
                                    // when the terrain point is above altpoint; the icon for the
                                    // same waypoint is drawn 20 px higher than the text.
                                    int height4txt = -40; 
                                    if (terrain < altpoint) { height4txt = 29;}
                                    File.AppendAllText("temp\\Log.txt", today + " Draw wayPoint from ");
                                    FontFamily fontfamilystd = new FontFamily("Calibri");
                                    Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);

                                    Form4.drawWayPoint = true;
                                    // The log line records whether the waypoint came from the
                                    // flight plan or from the GPS, together with its name and
                                    // type.
                                    if (Form4.wayPointFPActive == true)
                                    {
                                        File.AppendAllText("temp\\Log.txt", "FlightPlan: " + Form4.NameWayPoint + "  Type: " + Form4.TypeWayPoint + Environment.NewLine);
                                    }
                                    else { File.AppendAllText("temp\\Log.txt", "GPS: " + Form4.NameWayPoint + "  Type: " + Form4.TypeWayPoint + Environment.NewLine); }
                                    
                                    //draw the WayPoint type
                                    int fontstring = 7;
                                    // About 7 px per character, used to right-align the name
                                    // against the marker: for a 5-letter name, 5*7 - 5 = 30 px.
                                    fontstring = Form4.NameWayPoint.Length;
                                    // fontstring is computed before any USER renaming, so it uses
                                    // the original name length.
                                    fontstring = fontstring * 7 - 5;
                                    // USER waypoints are renamed to IVN and their name is blanked
                                    // before firsttwochar is taken, so they fall into the
                                    // suppressed branch below.
                                    if (Form4.TypeWayPoint == "USER") { Form4.TypeWayPoint = "IVN"; Form4.NameWayPoint = ""; }
                                    // firsttwochar holds up to the first two characters of the
                                    // name, fewer for shorter names. Intersections starting with
                                    // "RW" are left undrawn by the checks below.
                                    string firsttwochar = new string(Form4.NameWayPoint.Take(2).ToArray());
                                    
                                    // Text colour encodes the waypoint type: dark cyan
                                    // intersection, dark green VOR, dark red NDB, magenta VOR-NDB,
                                    // red OTHER, blue airport, saddle brown custom. Airports
                                    // matching the departure or destination ICAO are left
                                    // unlabelled.
                                    if (Form4.TypeWayPoint == "Intersection" & firsttwochar != "RW") // Intersections 
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.DarkCyan, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "VOR") //VOR
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.DarkGreen, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "NDB") //NDB
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.DarkRed, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "VORNDB") //VORNDB
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.Magenta, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "OTHER")
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.Red, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "Airport" & (MainForm.NameWayPoint.Value != Form4.icaoDep & MainForm.NameWayPoint.Value != Form4.icaoDes)) //Airport
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.Blue, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "custom") // custom waypoint
                                    {
                                        gra.DrawString(Form4.NameWayPoint, fontstd, Brushes.SaddleBrown, counter + startpoint - fontstring, altpoint + height4txt);
                                    }
                                    else if (Form4.TypeWayPoint == "Airport" | Form4.TypeWayPoint == "runway" | Form4.TypeWayPoint == "unknown" | Form4.TypeWayPoint == "time" | Form4.TypeWayPoint == "IVN")
                                    {
                                        // In the suppressed branch the pending distance text is
                                        // cleared for every type except IVN, so a renamed USER
                                        // waypoint keeps its distance text for the later distance
                                        // label.
                                        if (Form4.TypeWayPoint != "IVN") { Form4.DistanceWayPoint = "" ;  }
                                        File.AppendAllText("temp\\Log.txt", today + " Draw suppressed 1, wayPoint type: " + Form4.TypeWayPoint + "  Name: " + Form4.NameWayPoint + Environment.NewLine);
                                    }
                                    else
                                    {
                                        File.AppendAllText("temp\\Log.txt", today + " Draw suppressed 2, wayPoint type: " + Form4.TypeWayPoint + "  Name: " + Form4.NameWayPoint + Environment.NewLine);

                                    }
                                    // draw an icon 
                                    if (Form4.TypeWayPoint == "Intersection" & firsttwochar != "RW") // Intersections 
                                    {
                                        gra.DrawImage(pbIntersection.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "VOR") //VOR
                                    {
                                        gra.DrawImage(pbVor.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "NDB") //NDB
                                    {
                                        gra.DrawImage(pbNdb.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "VORNDB") //VORNDB
                                    {
                                        gra.DrawImage(pbVorNdb.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "OTHER")
                                    {
                                        gra.DrawImage(pbOther.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "Airport" & (MainForm.NameWayPoint.Value != Form4.icaoDep & MainForm.NameWayPoint.Value != Form4.icaoDes)) //Airport
                                    {
                                        gra.DrawImage(pbAirport.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    if (Form4.TypeWayPoint == "custom") // custom waypoint
                                    {
                                        gra.DrawImage(pbCustom.Image, new Point(counter + startpoint - 7 - 10, altpoint + height4txt - 20));
                                    }
                                    //to deliver the 1st distance
                                    if  (MainForm.PrevNameWayPoint.Value != Form4.icaoDep) {
                                        Form4.counterWayDisPointPlace = counter;
                                        File.AppendAllText("temp\\Log.txt", today + " Deliver distance (from Flight Chart) first time to : " + MainForm.NameWayPoint.Value + " " + Form4.dis2WayPoint.ToString() + Environment.NewLine);
                                    }
                                }
                                //TD infos
                                if (Form4.tdInfo == counter & foundTD == false)
                                {
                                    // The TD label is placed like the other labels, 40 px above
                                    // altpoint or 29 px below it when the terrain point is above
                                    // altpoint; only the destination runway text uses that offset.
                                    int height4txt = -40; 
                                    if (terrain < altpoint) { height4txt = 29; }
                                    tdPen.Color = Color.Black;
                                    // counter - (counter - tdInfo) is simply tdInfo; here it
                                    // equals counter, because this block runs only when tdInfo ==
                                    // counter.
                                    TD1 = new Point(counter- (counter - Form4.tdInfo) + 1 + startpoint, 9);
                                    TD2 = new Point(counter- (counter - Form4.tdInfo) + 1 + startpoint, terrain);
                                    // "TD" is written at the top of the chart and a black line
                                    // runs from y = 9 down to the terrain point, one column right
                                    // of the touchdown frame.
                                    gra.DrawString("TD", arialFont, Brushes.Black, counter- (counter - Form4.tdInfo) + startpoint, 10);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                        tdPen.Color = Color.LightGray;
                                        TD1 = new Point(counter + startpoint, 9);
                                        TD2 = new Point(counter + startpoint, terrain);
                                    // The destination runway label uses Form4.alternateIcao and is
                                    // written 90 px left of the touchdown column. Clearing
                                    // runwayDes afterwards stops it from being written again at a
                                    // later touchdown or at the end of the landing box.
                                    if (runwayDes != "" & runwayDs == false & runwayDes != "unknown")
                                    {
                                        FontFamily fontfamilystd = new FontFamily("Calibri");
                                        Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                                        gra.DrawString(Form4.alternateIcao + " RW " + runwayDes, fontstd, Brushes.Blue, counter + startpoint - 90, altpoint +height4txt - 20);
                                        runwayDes = "";
                                    }
                                    
                                        // foundTD stops this block from running again on the
                                        // following frames while the aircraft is still on the
                                        // ground.
                                        foundTD = true;
                                }
                                // foundTD is re-armed as soon as the aircraft is airborne again.
                                if (Form4.TDown[counter] == false)
                                {
                                    foundTD = false;
                                }
                                // draw RW altitude
                                string alt1txt = "";
                                if (runwayDep != "")
                                {
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint - 30, 20);
                                }
                                //radio altitude 500,1000,1500,2500,5000
                                if (Form4.Feet5000[counter] == true)
                                {
                                    tdPen.Color = Color.LightGreen;
                                    TD1 = new Point(counter - 1 + startpoint, 9);
                                    // Radio-altitude gates draw a line from the top of the chart
                                    // down to the destination elevation level (729 minus elevation
                                    // at 16.67 ft/px), with a short black tick at that level.
                                    TD2 = new Point(counter - 1 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawString("AGL RW   5000", arialFont, Brushes.Black, counter + startpoint - 50, 10);
                                    // The MSL figure is the gate height plus the destination
                                    // elevation. Example: 5000 + 430 gives "MSL   5430".
                                    alt1txt = "MSL   " + Convert.ToString(5000 + Form4.alternateElev);
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint - 30, 20);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - 6 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    tdPen.Color = Color.Black;
                                    gra.DrawLine(tdPen, TD1, TD2);
                                }
                                if (Form4.Feet2500[counter] == true)
                                {
                                    tdPen.Color = Color.LightGreen;
                                    TD1 = new Point(counter - 1 + startpoint, 9);
                                    TD2 = new Point(counter - 1 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawString("AGL RW   2500", arialFont, Brushes.Black, counter + startpoint - 50, 10);
                                    alt1txt = "MSL   " + Convert.ToString(2500 + Form4.alternateElev);
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint - 30, 20);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - 6 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    tdPen.Color = Color.Black;
                                    gra.DrawLine(tdPen, TD1, TD2);
                                }
                                if (Form4.Feet1500[counter] == true)
                                {
                                    tdPen.Color = Color.LightGreen;
                                    TD1 = new Point(counter - 1 + startpoint, 9);
                                    TD2 = new Point(counter - 1 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawString("AGL RW   1500", arialFont, Brushes.Black, counter + startpoint - 50, 10);
                                    alt1txt = "MSL   " + Convert.ToString(1500 + Form4.alternateElev);
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint - 30, 20);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - 6 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    tdPen.Color = Color.Black;
                                    gra.DrawLine(tdPen, TD1, TD2);
                                }
                                if (Form4.Feet1000[counter] == true)
                                {
                                    tdPen.Color = Color.LightGreen;
                                    TD1 = new Point(counter - 1 + startpoint, 9);
                                    TD2 = new Point(counter - 1 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    // The 1000 and 500 gates print plain numbers starting at the
                                    // current column, while the 5000, 2500 and 1500 gates print
                                    // longer "AGL RW" and "MSL" texts shifted 50 and 30 px to the
                                    // left.
                                    gra.DrawString("1000", arialFont, Brushes.Black, counter + startpoint, 10);
                                    alt1txt = Convert.ToString(1000 + Form4.alternateElev);
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint, 20);
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - 6 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    tdPen.Color = Color.Black;
                                    gra.DrawLine(tdPen, TD1, TD2);
                                }
                                if (Form4.Feet500[counter] == true)
                                {
                                    tdPen.Color = Color.LightGreen;
                                    TD1 = new Point(counter - 1 + startpoint, 9);
                                    TD2 = new Point(counter - 1 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawString("500", arialFont, Brushes.Black, counter + startpoint, 10);
                                    alt1txt = Convert.ToString(500 + Form4.alternateElev);
                                    gra.DrawString(alt1txt, arialFont, Brushes.Black, counter + startpoint, 20); 
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    TD1 = new Point(counter - 6 + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter + startpoint, 729 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    tdPen.Color = Color.Black;
                                    gra.DrawLine(tdPen, TD1, TD2);

                                    
                                }
                                //draw TAKE Off box 
                                if (Form4.takeOffActive == true)
                                {
                                    // The takeoff box starts at Form4.vertical rather than
                                    // counter, and that start frame is stored as frameTakeoff for
                                    // the climb crop. TDD2 and Gfeet2 seed the top and bottom
                                    // edges, which are extended every frame while takeOffActive is
                                    // set.
                                    if (Form4.vTakeoff == true)
                                    {
                                        Form4.vTakeoff = false;
                                        tdPen.Width = 1;
                                        tdPen.Color = Color.Magenta;
                                        TD1 = new Point(Form4.vertical + startpoint, 609 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                        TD2 = new Point(Form4.vertical + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                        gra.DrawLine(tdPen, TD1, TD2);
                                        Form4.frameTakeoff = Form4.vertical;
                                        TDD2 = TD1;
                                        Gfeet2 = TD2;
                                        File.AppendAllText("temp\\Log.txt", today + " Start drawing TakeOff box at frame vertical: " + Form4.vertical.ToString() + "  counter flightchart: " + Form4.counterFlightChart.ToString() + "  var: " + counter.ToString() +  Environment.NewLine);
                                    }
                                    // When vTakeoffEnd is set, the closing edge is drawn at the
                                    // previous column and both flags are cleared. That frame still
                                    // extends the top and bottom edges below before the block
                                    // stops.
                                    if (Form4.vTakeoffEnd == true)
                                    {
                                        tdPen.Width = 1;
                                        tdPen.Color = Color.Magenta;
                                        TD1 = new Point(counter - 1 + startpoint, 609 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                        TD2 = new Point(counter - 1 + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                        gra.DrawLine(tdPen, TD1, TD2);
                                        Form4.vTakeoffEnd = false;
                                        Form4.takeOffActive = false;
                                        
                                    }
                                    // The top edge is at 609 and the bottom at 738, both shifted
                                    // up by the destination elevation. The box is 129 px tall,
                                    // about 2150 ft at 16.67 ft per pixel.
                                    feetPen.Color = Color.Magenta;
                                    feetPen.Width = 1;
                                    TDD1 = TDD2;
                                    TDD2 = new Point(counter - 1 + startpoint, 609 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(feetPen, TDD1, TDD2);
                                    groundfeetPen.Color = Color.Magenta;
                                    groundfeetPen.Width = 1;
                                    Gfeet1 = Gfeet2;
                                    Gfeet2 = new Point(counter - 1 + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(groundfeetPen, Gfeet1, Gfeet2);
                                   
                                }
                                //draw LANDING ILS box 
                               
                                if (Form4.ilschartstart == true && ilsStart == false )
                                {
                                    tdPen.Width = 1;
                                    tdPen.Color = Color.Magenta;
                                    // The landing box runs from 657 to 738 minus the elevation
                                    // offset, 81 px tall, about 1350 ft at 16.67 ft per pixel.
                                    TD1 = new Point(counter - 1 + startpoint, 657 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter - 1 + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    ilsStart = true;
                                    TDD2 = TD1;
                                    Gfeet2 = TD2;
                                    tdPen.Width = 1;
                                    today = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", today + " Start drawing landing box at frame: " + counter.ToString() + Environment.NewLine);
                                }
                                // While ilsStart is set, the top and bottom edges grow by one
                                // column per frame, from TDD2 and Gfeet2 to the current column.
                                if(ilsStart == true)
                                {
                                    feetPen.Color = Color.Magenta;
                                    feetPen.Width = 1;
                                    TDD1 = TDD2;
                                    TDD2 = new Point(counter + startpoint, 657 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(feetPen, TDD1, TDD2);
                                    groundfeetPen.Color = Color.Magenta;
                                    groundfeetPen.Width = 1;
                                    Gfeet1 = Gfeet2;
                                    Gfeet2 = new Point(counter + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(groundfeetPen, Gfeet1, Gfeet2);
                                }
                                // The landing box closes when verticalLineSet and departed are
                                // both set. Clearing ilsStart and Form4.ilschartstart lets a later
                                // approach open a new box.
                                if (Form4.verticalLineSet == true & Form4.departed == true)
                                {
                                    tdPen.Width = 1;
                                    tdPen.Color = Color.Magenta;
                                    TD1 = new Point(counter - 1 + startpoint, 657 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    TD2 = new Point(counter - 1 + startpoint, 738 - Convert.ToInt32(Form4.alternateElev / 16.6666));
                                    gra.DrawLine(tdPen, TD1, TD2);
                                    tdPen.Width = 1;
                                    Form4.verticalLineSet = false;
                                    Form4.ilschartstart = false;
                                    ilsStart = false;
                                    today = DateTime.Now.ToString("HH:mm:ss");
                                    File.AppendAllText("temp\\Log.txt", today + " Drawing landing box finished at frame: " + counter.ToString() + Environment.NewLine);
            
                                    // After a missed approach the destination runway label is
                                    // written at the closing edge, 40 px above altpoint, or 29 px
                                    // below it when the terrain point is at or below altpoint.
                                    // Clearing runwayDes makes it a one-time label.
                                    if (runwayDes != "" & runwayDs == false & runwayDes != "unknown" & Form4.missedApproach == true)
                                    {                                        
                                        FontFamily fontfamilystd = new FontFamily("Calibri");
                                        Font fontstd = new Font(fontfamilystd, 12, FontStyle.Bold, GraphicsUnit.Pixel);
                                        if (terrain > altpoint)
                                        {gra.DrawString("RW " + runwayDes, fontstd, Brushes.Blue, counter + startpoint - 45, altpoint - 40); }
                                        else { gra.DrawString("RW " + runwayDes, fontstd, Brushes.Blue, counter + startpoint - 45, altpoint + 29); }
                                        runwayDes = "";

                                    }
                                }
                            }
                          

                        }
                    }
                    today = DateTime.Now.ToString("HH:mm:ss");
                    // The start message is logged when frame 2 is drawn.
                    if (counter == 2)
                    { File.AppendAllText("temp\\Log.txt", today + " Start recording flight chart " + Environment.NewLine); }
                    // Every 500 frames a progress line is logged. Altitude is converted to feet
                    // when the unit setting is 2 (metres), and ground speed is converted from m/s
                    // to knots by multiplying by 3600 and dividing by 1852.
                    if (counter % 500 == 0)
                    {
                        int altInFt = 0;
                        // A unit setting of 2 means the altitude is in metres here, so it is
                        // multiplied by 3.2808399 to get feet. Any other value is taken as feet
                        // already.
                        if (MainForm.UnitMtrOrFt.Value != 2) { altInFt = MainForm.Ialt.Value; }
                        else { altInFt = (int)(MainForm.Ialt.Value * 3.2808399); }
                        // The log line divides by the frame-rate offset, so a zero value throws.
                        // The empty catch drops only that progress line and keeps the drawing loop
                        // going.
                        try
                        {

                            File.AppendAllText("temp\\Log.txt", today + " Progress flight chart, recorded frames: " + counter.ToString() + "  Framerates: " + (32768 / MainForm.FrameRate.Value).ToString() + "  Simrate: " + (MainForm.simrate.Value / 256).ToString() + "  Altitude: " + altInFt.ToString() + " ft.(MSL) -   G-speed: " + Math.Round(MainForm.Iasg.Value * 3600 / 1852).ToString() + "  Distance: " + Math.Round(Form4.dist, 2).ToString() + Environment.NewLine);
                        }
                        catch { }
                    }
                }
                // The end of flight is handled only after the catch-up loop, so the last frames
                // are already on the canvas when the images are saved.
                if (Form4.endflightchart == true)
                {
                    // The follow timer is stopped, its button caption reset and GEactive cleared
                    // before the chart timer stops, so both end together with the flight.
                    timerGE.Stop();
                    btnGoogleEarth.Text = "Follow Plane in Google Earth";
                    GEactive = false;
                    // drawlights runs before the canvas is saved, so whatever it draws is part of
                    // the saved images.
                    drawlights();
                    timerChart2.Stop(); 
                    today = DateTime.Now.ToString ("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", today + " Flight chart has stopped the recording " + Environment.NewLine);
                    // This first save holds the full canvas; the cropped dst1 overwrites the same
                    // file further down on both branches.
                    imagechart.Save("temp\\imagechart.png", System.Drawing.Imaging.ImageFormat.Png);
                    // cropwidth starts at the number of drawn frames, which equals the drawn width
                    // because one column is drawn per frame from x = 0.
                    int cropstart = 0; int crop2top = 0; int cropwidth = counter;
                    int cropwidth2 = 825;
                    // Example: a 900-frame flight is saved 1400 px wide, with the columns after
                    // 900 as they were on the canvas, while a 3000-frame flight is saved 3000 px
                    // wide.
                    if (cropwidth <= 1400) { cropwidth = 1400; }
                    // imagechart is copied at its own width (a 65000-wide copy is left blank under
                    // Mono) and then cut to the drawn width; cropwidth is raised to at least 1400
                    // so short flights still get a full-width image.
                    Bitmap src1 = new Bitmap(imagechart, imagechart.Width, 825);
                    // dst1 is the cropped full-flight image. The source and destination rectangles
                    // are the same size, so the pixels are copied one to one without scaling.
                    Bitmap dst1 = new Bitmap(cropwidth, 825);
                    using (src1)
                    using (Graphics grDest = Graphics.FromImage(dst1))
                        grDest.DrawImage(src1, new Rectangle(0, 0, cropwidth, 825), new Rectangle(0, 0, cropwidth, 825), GraphicsUnit.Pixel);

                        // Climb and approach crops are 1320 px wide, so they are only cut when
                        // more than 1400 frames were drawn; shorter flights save just the padded
                        // overall image.
                        if (counter > 1400)
                    {
                        today = DateTime.Now.ToString("HH:mm:ss");
                        File.AppendAllText("temp\\Log.txt", today + " Generating Flight   Chart for Logbook, frames: " + counter.ToString() + Environment.NewLine);
                        // Only on this branch are the approach and climb crops also produced; both
                        // are cut from dst1, not from the full canvas.
                        dst1.Save("temp\\imagechart.png", System.Drawing.Imaging.ImageFormat.Png);

                        today = DateTime.Now.ToString("HH:mm:ss");

                        File.AppendAllText("temp\\Log.txt", today + " Generating Approach Chart, frames: " + counter.ToString() + " - Frames TD: " + Form4.frameTouchdown.ToString() + Environment.NewLine);
                        // The approach crop ends 180 frames after touchdown so taxi-in is cut off;
                        // when fewer than 180 frames follow touchdown it ends at the last frame
                        // instead. Example: touchdown at 5000 and counter 6000 gives cropstart
                        // 5180 - 1320 = 3860.
                        if ((Form4.frameTouchdown + 180) > counter)
                        { cropstart = counter - 1320; }
                        else
                        {
                            // A touchdown earlier than frame 1140 makes cropstart negative; Clone
                            // then throws, and the catch below only logs that the approach chart
                            // failed.
                            cropstart = Form4.frameTouchdown + 180 - 1320;
                            File.AppendAllText("temp\\Log.txt", today + " Cutting " + (counter - (Form4.frameTouchdown + 180)).ToString() + " Taxi-In Frames " + Environment.NewLine);
                        }                      
                        try
                        {
                            // The approach crop is 1320 by 825. A fresh Bitmap copy of dst1 is
                            // taken first, and Clone cuts the rectangle from that copy.
                            crop2top = 0; cropwidth = 1320; cropwidth2 = 825;
                            src1 = new System.Drawing.Bitmap(dst1);
                            // src1 is replaced here without the earlier copy being disposed; only
                            // the last assignment is freed by the Dispose further down.
                            imagechartlife = src1.Clone(new System.Drawing.Rectangle(cropstart, crop2top, cropwidth, cropwidth2), src1.PixelFormat);
                            // The approach image is written to its own file, separate from the
                            // overall chart image.
                            imagechartlife.Save("temp\\imgFChartDescent.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        catch (Exception exm)
                        {
                            string typeError = System.Convert.ToString(exm);
                            File.AppendAllText("temp\\Log.txt", today + " Generating Approach Chart Fail, frames: " + counter.ToString() + " - Frames TD: " + Form4.frameTouchdown.ToString() + Environment.NewLine);
                            File.AppendAllText("temp\\Log.txt", today + " " + typeError + Environment.NewLine);
                        }

                        today = DateTime.Now.ToString("HH:mm:ss");

                        File.AppendAllText("temp\\Log.txt", today + " Generating TakeOff  Chart, frames: " + counter.ToString() + " - Frames TakeOff: " + Form4.frameTakeoff.ToString() + Environment.NewLine);
                        // cropstart is reset to 0 so the climb crop defaults to the left edge when
                        // takeoff came within the first 180 frames.
                        cropstart = 0;
                        // The climb crop starts 180 frames before takeoff, or at 0 when takeoff
                        // came earlier, and is 1320 wide; dst1 is at least 1400 wide, so the width
                        // fits only if cropstart plus 1320 stays within counter.
                        if (Form4.frameTakeoff > 180)
                        {
                            cropstart = Form4.frameTakeoff - 180;
                            // Example: takeoff at frame 400 gives cropstart 220, so the climb
                            // image covers columns 220 to 1539 and the 220 taxi-out frames are
                            // cut.
                            File.AppendAllText("temp\\Log.txt", today + " Cutting " + cropstart.ToString() + " Taxi-Out Frames " + Environment.NewLine);
                        }
                        try
                        {
                            crop2top = 0; cropwidth = 1320; cropwidth2 = 825;
                            // As with the approach crop, a fresh copy of dst1 is made and the
                            // climb rectangle is cloned from it.
                            src1 = new System.Drawing.Bitmap(dst1);
                            imagechartlife = src1.Clone(new System.Drawing.Rectangle(cropstart, crop2top, cropwidth, cropwidth2), src1.PixelFormat);
                            imagechartlife.Save("temp\\imgFChartClimb.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        catch (Exception exm)
                        {
                            string typeError = System.Convert.ToString(exm);
                            File.AppendAllText("temp\\Log.txt", today + " Generating TakeOff Chart Fail, frames: " + counter.ToString() + " - Frames TakeOff: " + Form4.frameTakeoff.ToString() + Environment.NewLine);
                            File.AppendAllText("temp\\Log.txt", today + " " + typeError + Environment.NewLine);
                        }
                    }
                    else
                    {
                        today = DateTime.Now.ToString ("HH:mm:ss");
                        
                        File.AppendAllText("temp\\Log.txt", today + " Generating Flight Chart for Logbook, frames: " + counter.ToString() + Environment.NewLine);
                        dst1.Save("temp\\imagechart.png", System.Drawing.Imaging.ImageFormat.Png);
                    }
                    // The bitmaps are disposed after all saves have finished, since every file is
                    // written from them.
                    src1.Dispose();
                    dst1.Dispose();
                    imagechartlife.Dispose();
                    // A full garbage collection is forced after the large bitmaps are released.
                    GC.Collect();
                    // flightchartfinished is the last step, so code waiting on it sees the saved
                    // files already written.
                    Form4.flightchartfinished = true;
                }
            }
            catch (Exception ex)
            {
                // Even when drawing fails, flightchartfinished is still set once the flight has
                // ended, so anything waiting on that flag is not left hanging by an exception.
                if (Form4.endflightchart)
                { Form4.flightchartfinished = true; }
                // This local today shadows the form field inside the catch, and
                // MainForm.erroroccur is raised so the error is recorded outside this form as
                // well.
                string today = DateTime.Now.ToString ("HH:mm:ss"); MainForm.erroroccur = true;
                var typeError = System.Convert.ToString(ex);
                // The full exception text is logged with the frame reached, which is the frame the
                // loop was drawing when it failed.
                File.AppendAllText("temp\\Log.txt", today + " FlightChart, frames: " + counter.ToString() + "    " + typeError + Environment.NewLine);
                // imagechartlife is only assigned in the end-of-flight crop code; an exception
                // thrown before that point reaches this Dispose with whatever the field already
                // holds.
                imagechartlife.Dispose();
                
            }
            

        }
	}
}
