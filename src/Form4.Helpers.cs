/*
 * Geometry helpers and simulator links for the analysis form. DistanceD gives haversine distances
 * in metres, and distDeviation combines three of them to find a point's sideways offset from the
 * line between latRw/lonRw and extEndLat/extEndLon. It stores that offset in distDev and raises
 * maxDev. Simconnect opens one SimConnect session tied to this window, and atcfile asks the
 * simulator through FSUIPC to save the flight. Both record what happened in temp\Log.txt.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.FlightSimulator.SimConnect;

namespace FsQC
{
    public partial class Form4 : Form
    {
        private void lblTouchD_Click(object sender, EventArgs e)
        {

        }

        private void lblPitch_Click(object sender, EventArgs e)
        {

        }
//------------------------------------------------------
        public double DistanceD(double Latitude1, double Longitude1, double Latitude2, double Longitude2)
        //Compute Distance in metres
        {
            //Given four points(latitude and longitudinal), compute great-circle distance between twopoints, in metres
            double R = 6376.5;
            double dLat = ToRad(Latitude2 - Latitude1);
            double dLon = ToRad(Longitude2 - Longitude1);
            double L = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(ToRad(Latitude1)) *
              Math.Cos(ToRad(Latitude2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // Math.Min keeps rounding error from pushing Asin's argument above 1. Example: a
            // latitude change of 1 degree gives C ≈ 0.017453 and d ≈ 111.29 km.
            double C = 2 * Math.Asin(Math.Min(1, Math.Sqrt(L)));
            double d = R * C;  //in kilometres
            //Metres is needed for threshold computation
            d = d * 1000;
            return d;
        }

        public double distDeviation(double latd, double lond)
        {
            double A = 0;
            double B = 0;
            double C = 0;
            double D = 0;
            A = DistanceD(latd, lond, extEndLat, extEndLon);
            B = DistanceD(latRw, lonRw, latd, lond);
            C = DistanceD(latRw, lonRw, extEndLat, extEndLon);
            // Law of cosines: D is how far along the runway line the point lies, measured from
            // latRw/lonRw. Example: B=100, C=1000 and A²=890000 give D=60.
            D = ((B * B) + (C * C) - (A * A)) / (2 * C);
            distDev = (B * B) - (D * D);
            // Perpendicular offset is sqrt(B² − D²), so the example gives sqrt(10000 − 3600) = 80
            // m.
            distDev = Math.Sqrt(distDev); //Distance from centre line (metres)
            // maxDev only grows while Ground.Value is 1 and speedchart25 is false. The single &
            // evaluates both operands.
            if (MainForm.Ground.Value == 1 & !speedchart25)
            {
                if (distDev > maxDev) { maxDev = distDev; }
            }
            return Math.Abs(distDev);
        }

        private static double DegreeBearing(double lat1, double lon1, double lat2, double lon2)
        {
            var dLon = ToRad(lon2 - lon1);
            // dPhi is the difference of Mercator-projected latitudes, so the result is a
            // constant-heading (rhumb line) bearing.
            var dPhi = Math.Log(Math.Tan(ToRad(lat2) / 2 + Math.PI / 4) / Math.Tan(ToRad(lat1) / 2 + Math.PI / 4));
            // Wraps a longitude gap larger than 180° the short way across the antimeridian.
            // Example: 170° to −170° becomes +20°, not −340°.
            if (Math.Abs(dLon) > Math.PI)
                dLon = dLon > 0 ? -(2 * Math.PI - dLon) : (2 * Math.PI + dLon);
            return ToBearing(Math.Atan2(dLon, dPhi));
        }

        public static double ToRad(double degrees)
        {
            return degrees * (Math.PI / 180);
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        public static double DegreesToRadians(double angle)
        {
            return (Math.PI * angle / 180.0);
        }

        public static double ToBearing(double radians)
        {
            // Atan2 gives −180..180 degrees. Adding 360 and taking the remainder maps this to
            // 0..360, so −90 becomes 270.
            return (ToDegrees(radians) + 360) % 360;
        }

        public void Simconnect()
        {
            string timeLog = DateTime.Now.ToString("HH:mm:ss");

            // Acts only when no session exists yet and the main form reports a connection.
            // Otherwise it returns without change.
            if (my_simconnect == null & MainForm.simconnected)
            {
                try
                {
                    // The window handle and WM_USER_SIMCONNECT let the simulator deliver its
                    // messages to this form's message loop.
                    my_simconnect = new SimConnect("Managed Data Request", Handle, WM_USER_SIMCONNECT, null, 0);
                    initDataRequest2();
                    timeLog = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", timeLog + " Simconnect connected in Analysis " + Environment.NewLine);
                    simconnected = true;
                }
                catch (COMException)
                {
                    // A failed open is logged and clears simconnected rather than propagating.
                    timeLog = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText("temp\\Log.txt", timeLog + " Simconnect NOT connected in Analysis" + Environment.NewLine);
                    simconnected = false;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Has the simulator save the flight as "FsQC Atc" + leg (dep, enr, app) in its flights
        /// folder. The saved .FLT holds the ATC messages of the leg, which ATC() collects.
        /// </summary>
        public void atcfile(string leg)
        {
            string timeLog = DateTime.Now.ToString("HH:mm:ss");
            try
            {
                // Writing the name into the Saveflight offset and then processing the "Saveflight"
                // group sends the save request. Any failure is logged with the leg and not
                // rethrown.
                MainForm.Saveflight.Value = "FsQC Atc" + leg;
                FSUIPC.FSUIPCConnection.Process("Saveflight");
                File.AppendAllText("temp\\Log.txt", timeLog + " ATC saved: FsQC Atc" + leg + Environment.NewLine);
            }
            catch (Exception ex)
            {
                File.AppendAllText("temp\\Log.txt", timeLog + " ATC save error: " + leg + " " + ex.Message + Environment.NewLine);
            }
        }
    }
}
