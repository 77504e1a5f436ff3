/*
 * Writes the simulated aircraft's position and heading into two KML files under a relative GE
 * folder on each tick of timerGE. Each tick redraws the tilt and range labels from the track bars
 * and refreshes the FSUIPC offsets. It then rebuilds GE\AircraftH.kml and GE\AircraftN.kml with
 * two icon placemarks and a LookAt camera. The two files differ only in the camera heading: the
 * first turns with the aircraft, the second stays at 0. The tick can stop its own timer when
 * FlightChartLog.GEactive is set.
 */
using System;
using System.Windows.Forms;
using FSUIPC;
using System.Diagnostics;
using System.Globalization;

namespace FsQC
{
    public partial class FlightChart : Form
    {
        /// <summary>
        /// Runs once per timerGE interval, so the tick interval sets how often both KML files are
        /// rewritten.
        /// </summary>
        private void timerGE_Tick(object sender, EventArgs e)
        {
            // Any exception ends the tick silently in the empty catch. A failure partway through
            // leaves the current file cut off at the last appended line until the next successful
            // tick rewrites it.
            try
            {
                double rng = 6000;

                int tlt = 65;
                // The track bar value is used directly as the KML tilt in degrees, and the same
                // number is echoed to the label.
                tlt = tbTilt.Value;
                lblTilt.Text = tbTilt.Value.ToString() + "°";
                // Range grows with the fifth power of the track bar value so a small slider spans
                // a wide distance range. For example, 10 gives 100000 - 10000 = 90000, then 90
                // after the division below. A value of 20 gives 3040000 / 1000 = 3040, and 0 or 1
                // give 0.
                rng = Math.Pow(tbRange.Value, 5) - Math.Pow(tbRange.Value, 4);
                rng = rng / 1000;
                // N0 formats with group separators and no decimals in the current culture. This
                // text is only for display; the KML value below uses the invariant culture.
                lblRange.Text = string.Format("{0:N0}", rng) + " M.";

                // Must run before the MainForm offset values are read, so heading and position
                // come from the same refresh.
                FSUIPCConnection.Process();

                // Multiplying by 180/π turns radians into degrees. For example, 1.5708 gives about
                // 90.0002, which Convert.ToInt16 rounds to 90. A result outside the Int16 range
                // throws and ends the tick through the catch.
                double dblHeading = Convert.ToInt16(MainForm.Heading.Value * 57.2957795);

                // A relative path, so the file lands in a GE folder under the process's current
                // directory. The icon hrefs below are built from MainForm.FsQcPath instead.
                string tmppath = "GE\\AircraftH.kml";

                // WriteAllText creates or truncates the file, so it must come first; every later
                // AppendAllText opens the file, adds one line and closes it.
                System.IO.File.WriteAllText(tmppath, @"<?xml version=""1.0"" encoding=""UTF-8""?>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<kml xmlns=""http://www.opengis.net/kml/2.2""" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"xmlns:gx=""http://www.google.com/kml/ext/2.2"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Document>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<name>FsQC Aircraft</name>" + Environment.NewLine);

                // Style referenced as #style by the first placemark: the plane.png icon at scale
                // 1.1, rotated to the aircraft heading.
                System.IO.File.AppendAllText(tmppath, @"<Style id=""style"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<scale>1.1</scale>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<heading>" + dblHeading.ToString() + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<href>" + MainForm.FsQcPath + "\\GE\\plane.png</href>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Style>" + Environment.NewLine);

                // KML orders coordinates as longitude, latitude, altitude. InvariantCulture keeps
                // the decimal point from clashing with the comma separators. With absolute mode
                // the icon sits at the GPS altitude rather than on the terrain.
                System.IO.File.AppendAllText(tmppath, @"<Placemark>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<coordinates>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.gpsAlt.Value.ToString(CultureInfo.InvariantCulture) + "</coordinates>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<altitudeMode>absolute</altitudeMode>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<styleUrl>#style</styleUrl>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Placemark>" + Environment.NewLine);

                // The camera targets the aircraft position at the computed range and slider tilt.
                // Its heading here is the aircraft heading, so the view turns with the plane.
                System.IO.File.AppendAllText(tmppath, @"<LookAt>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<longitude>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</longitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<latitude>" + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</latitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<altitude>" + MainForm.gpsAlt.Value.ToString(CultureInfo.InvariantCulture) + "</altitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<range>" + rng.ToString(CultureInfo.InvariantCulture) + "</range>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<altitudeMode>absolute</altitudeMode>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<heading>" + dblHeading.ToString() + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<tilt>" + tlt.ToString() + "</tilt>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</LookAt>" + Environment.NewLine);

                // Second style, used as #styleGround: the black icon at the smaller scale 0.8 with
                // the same heading rotation.
                System.IO.File.AppendAllText(tmppath, @"<Style id=""styleGround"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<scale>0.8</scale>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<heading>" + dblHeading.ToString() + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<href>" + MainForm.FsQcPath + "\\GE\\planeblack.png</href>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Style>" + Environment.NewLine);

                // Coordinates carry no altitude and the Point has no altitudeMode, so under the
                // KML default this marker is clamped to the ground below the aircraft.
                System.IO.File.AppendAllText(tmppath, @"<Placemark>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<coordinates>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</coordinates>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<styleUrl>#styleGround</styleUrl>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Placemark>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"</Document>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</kml>" + Environment.NewLine);

                // The same structure is rebuilt into a second file, reusing the heading, range and
                // tilt computed above, so both files describe the same moment.
                tmppath = "GE\\AircraftN.kml";

                System.IO.File.WriteAllText(tmppath, @"<?xml version=""1.0"" encoding=""UTF-8""?>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<kml xmlns=""http://www.opengis.net/kml/2.2""" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"xmlns:gx=""http://www.google.com/kml/ext/2.2"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Document>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<name>FsQC Aircraft</name>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"<Style id=""style"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<scale>1.1</scale>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<heading>" + dblHeading.ToString() + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<href>" + MainForm.FsQcPath + "\\GE\\plane.png</href>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Style>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"<Placemark>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<coordinates>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.gpsAlt.Value.ToString(CultureInfo.InvariantCulture) + "</coordinates>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<altitudeMode>absolute</altitudeMode>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<styleUrl>#style</styleUrl>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Placemark>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"<LookAt>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<longitude>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</longitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<latitude>" + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</latitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<altitude>" + MainForm.gpsAlt.Value.ToString(CultureInfo.InvariantCulture) + "</altitude>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<range>" + rng.ToString(CultureInfo.InvariantCulture) + "</range>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<altitudeMode>absolute</altitudeMode>" + Environment.NewLine);
                // The heading is fixed at 0 instead of the aircraft heading, so this file's camera
                // always faces north while the icons still rotate.
                System.IO.File.AppendAllText(tmppath, @"<heading>" + "0" + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<tilt>" + tlt.ToString() + "</tilt>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</LookAt>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"<Style id=""styleGround"">" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<scale>0.8</scale>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<heading>" + dblHeading.ToString() + "</heading>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<href>" + MainForm.FsQcPath + "\\GE\\planeblack.png</href>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Icon>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</IconStyle>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Style>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"<Placemark>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, "<coordinates>" + MainForm.longitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "," + MainForm.lattitudeAircraft.Value.ToString(CultureInfo.InvariantCulture) + "</coordinates>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Point>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"<styleUrl>#styleGround</styleUrl>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</Placemark>" + Environment.NewLine);

                System.IO.File.AppendAllText(tmppath, @"</Document>" + Environment.NewLine);
                System.IO.File.AppendAllText(tmppath, @"</kml>" + Environment.NewLine);

                // Only after both files are written does this check stop the timer, so at least
                // one full update is produced on the tick that sees the flag. Resetting the button
                // text puts the control back in its not-following state.
                if (FlightChartLog.GEactive == true)
                {
                    timerGE.Stop();
                    btnGoogleEarth.Text = "Follow Plane in Google Earth";
                    GEactive = false;
                }
            }
            catch
            {

            }
        }
        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Standard WinForms disposal: the components container is released only when called with
        /// disposing true, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
