/*
 * Turns the flight data the analyzer collected into a multi-page PDF debrief with a score, then
 * copies the flight's pictures, tracks, recording and logs into the Flight Reports folder.
 * PDFreport draws page 1 from form labels and page 2 from per-phase arrays, where a loop over
 * phase slots lowers score and builds remark texts. It then lays out landscape chart pages from
 * PNG files that were written to temp earlier, and st trims form captions for the PDF. Every
 * output file shares one time stem plus the departure and destination codes, and icaoDes can
 * change partway through, so the step that names the files depends on that order. The method reads
 * and writes shared fields on MainForm and Form6, and it stops and disposes timers and images, so
 * it runs once per finished flight.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;         // For StructLayout and MarshalAs attributes
using System.Windows.Forms;

using Microsoft.FlightSimulator.SimConnect;          // Interface to FSX/P3D via SimConnect

using Microsoft.Win32;                   // Needed for access to the Registry

using FSUIPC;                // Simple wrapper access to FSUIPC
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;
using static FsQC.MainForm;
using static FsQC.Form3;
using System.Management;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using static FsQC.Form4;
using static FsQC.Form6;
using OperatingSystem = System.OperatingSystem;
using FsQC;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp;
namespace FsQC
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Builds the multi-page PDF debrief from the analyzer's labels and fields, scores the
        /// flight, then saves the PDF, pictures, GPS tracks, KML, recording and CSV copies under
        /// "Flight Reports". It reads and also changes shared state on MainForm (DepName, DesName,
        /// icaoDes and others), so call it once, after the flight has ended.
        /// </summary>
        public void PDFreport()
        {
            // This timestamp only prefixes log lines. It is refreshed before later log writes so
            // each entry shows when it happened.
            string tijd = DateTime.Now.ToString("HH:mm:ss");

            // The flight number is read before the placeholder checks below, so an empty value
            // becomes "(unknown)" in both the summary sentence and the page-1 header.
            nameAircraftFlight = MainForm.nameAircraftFligh.Value;

            // Placeholders keep the summary sentence readable when no ATC time, flight number or
            // take-off time was recorded.
            if (atccleartimetaxi == "") atccleartimetaxi = "(unknown)";
            if (nameAircraftFlight == "") nameAircraftFlight = "(unknown)";
            // Assigning to lblEngineStart.Text changes the form's label as well. The placeholder
            // therefore also shows on screen and in the page-1 engine start column, which reads
            // this same label.
            if (lblEngineStart.Text == "") lblEngineStart.Text = "(unknown)";
            // takeOffTimeDebrief is printed again on page 2 as "Take Off at", so the placeholder
            // carries over to that line as well.
            if (takeOffTimeDebrief == "") takeOffTimeDebrief ="(unknown)";

            // Each city part ends in a comma and a space so it can sit between the airport name
            // and the country. Left empty, the sentence reads "name, country" with no gap left
            // behind.
            string depcity2 = "";
            string descity2 = "";
            // The city is named only when it differs from the airport name, so "Paris, Paris"
            // style repeats do not appear.
            if (MainForm.DepCity != MainForm.DepName) depcity2 = MainForm.DepCity + ", ";
            if (MainForm.DesCity != MainForm.DesName) descity2 = MainForm.DesCity + ", ";
            string depreport = "";
            // The text is built here from the departure data before the destination fields are
            // changed further down. The landing and result sentences are appended to it later.
            depreport = "Aircraft " + MainForm.nameAircraft + " with Flight Number " + nameAircraftFlight +
               " ready at Gate " + lblGateDep.Text + " on Airport " + MainForm.DepName + ", " + depcity2 + MainForm.DepCountry + ", recieved taxi clearance at " + atccleartimetaxi + " local time for runway " + runwaynameDep + ". " +
               "The engines were started at " + lblEngineStart.Text.Replace(" ", "") + ", the aircraft arrived after " + lblTaxioutDur.Text.Replace(".", "") + "utes at runway " + runwaynameDep + ". " +
               "TakeOff clearance was given at " + atccleartimetakeoff + " and the aircraft took off at " + takeOffTimeDebrief +
               " with Destination " + MainForm.DesName + ", " + descity2 + MainForm.DesCountry + ".  Distance " + Math.Round(distDest).ToString() + " Nm. Cruise Altitude " + string.Format("{0:N0}", crsAlt) + " Ft." + "\n";

            // Refreshes airline, flight number, tail and loaded flight from MainForm so the header
            // shows the values current at report time.
            airline = MainForm.airlineName.Value; nameAircraftFlight = MainForm.nameAircraftFligh.Value; tail = MainForm.aircraftTail.Value;
            // flight feeds the "Loaded Flight" header row. That row takes its text from this
            // field, while the "Loaded Flightplan" row takes it from MainForm's lblFlightplan
            // label.
            flight = MainForm.flight; flightplan = MainForm.flightplan;
            

            // Stops and disposes the analyzer and chart timers so no chart keeps redrawing while
            // its image is saved below. After Dispose these timers cannot be restarted by this
            // form.
            timerAnalyzer.Stop();
            // The flag goes up here, before any page is drawn, and is set again after the closing
            // dialog. Both places mark the analysis as over.
            analyzerFinished = true;
            timerChart.Stop();
            timerChart.Dispose();

            timerChartNoILS.Stop();
            timerChartNoILS.Dispose();

            int Page = 0;
            // Position_Y is the baseline of the header block. The header rows are drawn 110 to 50
            // points above it, so they land at Y 60 to 120.
            int Position_Y = 170;
            int Position_X = 0;
            // Offset_X is the left margin. Every page-1 and page-2 column X is written as a fixed
            // amount plus this margin, so changing it moves all of those columns together.
            int Offset_X = 60;

            // The document exists only in memory until document.Save near the end. Every page is
            // added to it before that call.
            PdfDocument document = new PdfDocument();
            // This fills the title in the PDF metadata only. The file name is set separately when
            // the document is saved.
            document.Info.Title = "Created with FsQC";

            // Create an empty page in A4
            PdfPage page1 = document.AddPage();
            // Page 1 and page 2 are portrait. Pages 3 and up switch to landscape by swapping width
            // and height.
            page1.Orientation = PdfSharp.PageOrientation.Portrait;
            // 8.3 by 11.7 inches is A4: about 597.6 by 842.4 points, the units every DrawString
            // and DrawImage position below uses.
            page1.Width = XUnit.FromInch(8.3);
            page1.Height = XUnit.FromInch(11.7);
            // Rotate 0 keeps the page unrotated in viewers, so the X and Y values used for drawing
            // map directly to what is shown.
            page1.Rotate = 0;

            // Get an XGraphics object for drawing
            XGraphics gfx1 = XGraphics.FromPdfPage(document.Pages[0]);
            // This path is relative to the working directory, so the program has to run from its
            // install folder for the logo to load.
            XImage imageDebrief1 = XImage.FromFile(@"RR.jpg");
            // The logo is drawn 20 by 20 points at X 550. That keeps it inside the right edge of
            // the roughly 598-point-wide portrait page.
            gfx1.DrawImage(imageDebrief1, 550, 15, 20, 20);

            // width and height size the chart images on the landscape pages. Drawn at X 40, a
            // 780-wide image ends at 820, inside the 842-point landscape width.
            int width = 780;
            // The horizontal-path charts use height minus 20, so they are drawn 80 points tall
            // under the 100-point vertical charts.
            int height = 100;
            // File.AppendAllText creates Log.txt when it is missing, but it does not create the
            // temp folder. That folder must already exist for every log write in this method.
            File.AppendAllText(@"temp\Log.txt", (tijd) + " Generating Page 1 " + Environment.NewLine);
            // groupBox4's caption doubles as a progress line and is updated at the start of each
            // page.
            groupBox4.Text = "Generate page 1";
            // imgage is one shared field that is reused for every image save. After each Save it
            // is simply pointed at the next image.
            imgage = PBchart.Image;
            // Each on-screen chart is written to a fixed PNG in temp and read back as an XImage
            // for PdfSharp. Every run overwrites the same files.
            imgage.Save(@"temp\imgfsqc1.png", System.Drawing.Imaging.ImageFormat.Png);
            // Nothing around these saves catches errors. Each picture box and chart image used
            // here must hold an image by now, or the report stops at this point.
            XImage imagesfQC1 = XImage.FromFile(@"temp\imgfsqc1.png");
            // The horizontal path picture becomes imagesfQCPath, drawn under the landing vertical
            // chart on page 3.
            imgage = pbHorizontalPath.Image;
            imgage.Save(@"temp\imgfsqcPath.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCPath = XImage.FromFile(@"temp\imgfsqcPath.png");
            // PBcrs becomes imagesfQC2, drawn on page 1 next to the "Avg. wind at cruise" caption.
            imgage = PBcrs.Image;
            imgage.Save(@"temp\imgfsqc2.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQC2 = XImage.FromFile(@"temp\imgfsqc2.png");
            // PBland becomes imagesfQC3, drawn on page 3 next to the "Wind at TD" caption.
            imgage = PBland.Image;    
            imgage.Save(@"temp\imgfsqc3.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQC3 = XImage.FromFile(@"temp\imgfsqc3.png");            
            // pb50 becomes imagesfQC50, drawn on page 1 beside "Wind at 50 Ft.".
            imgage = pb50.Image;
            imgage.Save(@"temp\imgfsqc50.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQC50 = XImage.FromFile(@"temp\imgfsqc50.png");
            // PBrw becomes imagesfQC4, drawn on page 1 and page 4 beside "Wind at RW".
            imgage = PBrw.Image;            
            imgage.Save(@"temp\imgfsqc4.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQC4 = XImage.FromFile(@"temp\imgfsqc4.png");

            // FChart is written to temp\imgFChart.png. Page 7 later checks that this same file
            // exists before drawing imagesfQCFChart.
            imgage = FChart;
            imgage.Save(@"temp\imgFChart.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCFChart = XImage.FromFile(@"temp\imgFChart.png");

            // FChart2 becomes imagesfQCFChart2, the background every flight-chart page draws
            // first, with the data image laid on top.
            imgage = FChart2;
            imgage.Save(@"temp\imgFChart2.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCFChart2 = XImage.FromFile(@"temp\imgFChart2.png");

            imgage = imgPrecipTakeOff;
            imgage.Save(@"temp\imgfsqcPTO.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCPTO = XImage.FromFile(@"temp\imgfsqcPTO.png");

            imgage = imgPrecipTD;
            imgage.Save(@"temp\imgfsqcPTD.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCPTD = XImage.FromFile(@"temp\imgfsqcPTD.png");

            // The aircraft picture box image is the fallback picture for page 3 when the
            // simulator's own aircraft picture cannot be loaded.
            imgage = pBoxAircraft.Image;
            imgage.Save(@"temp\imgblueplane.png", System.Drawing.Imaging.ImageFormat.Png);
            XImage imagesfQCPlanet = XImage.FromFile(@"temp\imgblueplane.png");

            // tijd is not refreshed here, so this entry carries the time taken at the start of the
            // method.
            File.AppendAllText(@"temp\Log.txt", (tijd) + " Generating TakeOff and Landing Chart " + Environment.NewLine);

            // The Verdana and Lucida Console sizes below set how many characters fit the fixed
            // columns. The monospace fonts are the ones used with PadLeft to align values.
            XPdfFontOptions pdfOptions = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);
            // font10 is the 5-point Verdana used for the file name, the version lines and small
            // image captions.
            XFont font10 = new XFont("Verdana", 5, XFontStyle.Regular);
            // font12 is bold 8-point Verdana. It is used for the captions on the left of each row.
            XFont font12 = new XFont("Verdana", 8, XFontStyle.Bold);
            // font8 is regular 8-point Verdana. It is used for most value columns.
            XFont font8 = new XFont("Verdana", 8, XFontStyle.Regular);
            // font14 is underlined Calibri. It is used for section titles such as Departure and
            // Landing.
            XFont font14 = new XFont("Calibri", 16, XFontStyle.Bold | XFontStyle.Underline);
            // font16 draws the page titles "Flight Analysis Report" and "Flight Debrief".
            XFont font16 = new XFont("Verdana", 18, XFontStyle.Bold);
            XFont font9 = new XFont("Lucida Console", 8, XFontStyle.Regular);
            // dg1 is bold 8-point Lucida Console. Being monospace, it keeps the "Label      :
            // value" lines on page 2 aligned by their spaces.
            XFont dg1 = new XFont("Lucida Console", 8, XFontStyle.Bold);            
            XFont fontdev = new XFont("Consolas", 8, XFontStyle.Regular);
            // "FsQC" sits under the logo, at Y 35, just below the image's bottom edge at Y 35
            // minus the text height.
            gfx1.DrawString("FsQC", font10, XBrushes.Black, 570, 35);
            string documentName = "";
            string Datum = "";
            // This stem (date, two underscores, hour and minute) names every output file of this
            // flight, so all copies can be matched to the PDF. It has minute resolution, so two
            // reports for the same route in the same minute get the same name.
            time = DateTime.Now.ToString("yyyy-MM-dd__HH-mm");
            // Datum is the readable form of the report time, shown in the "Date and Time" header
            // row.
            Datum = DateTime.Now.ToString("yyyy-MM-dd - HH:mm");
            // This is header text for the top-left corner. The same words are rebuilt later as the
            // real file path, after icaoDes may have been changed.
            documentName = "Filename Document: " + time + "__" + icaoDep + "-to-" + icaoDes + ".pdf";
            string simI = "";
            // simI starts as MainForm's full version string. It is replaced only for the two
            // FS2020 cases below.
            simI = MainForm.simversionfull;
            // Both FS2020 simulators report "FS2020". Fsversion 13 or 14 tells them apart for the
            // header.
            if (simversion == "FS2020" && MainForm.Fsversion.Value == 13) simI = "MSFS2020";
            if (simversion == "FS2020" && MainForm.Fsversion.Value == 14) simI = "MSFS2024";
            // These four header lines are 5 points apart, matching the 5-point font10, so they
            // stack without gaps.
            gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
            gfx1.DrawString("FS Version: " + simI, font10, XBrushes.Black, 15, 20);
            gfx1.DrawString("FsQC Version: " + MainForm.FsQCversion, font10, XBrushes.Black, 15, 25);
            gfx1.DrawString("FSUIPC Version: " + MainForm.fsuipc, font10, XBrushes.Black, 15, 30);
            // The report title is drawn at X 190 in 18-point bold across the top of page 1.
            gfx1.DrawString("Flight Analysis Report", font16, XBrushes.Black, 190, 30);
            Position_X = Offset_X;
            // The seven header captions step down 10 points each, from Y 60 to Y 120.
            gfx1.DrawString("Aircraft", font8, XBrushes.Black, Position_X, (Position_Y - 110));
            gfx1.DrawString("Tail Number", font8, XBrushes.Black, Position_X, (Position_Y - 100));
            gfx1.DrawString("Airport ICAO Departure", font8, XBrushes.Black, Position_X, (Position_Y - 90));
            gfx1.DrawString("Date and Time", font8, XBrushes.Black, Position_X, (Position_Y - 80));
            gfx1.DrawString("FS Date and Time", font8, XBrushes.Black, Position_X, (Position_Y - 70));
            gfx1.DrawString("Loaded Flight", font8, XBrushes.Black, Position_X, (Position_Y - 60));
            gfx1.DrawString("Loaded Flightplan", font8, XBrushes.Black, Position_X, (Position_Y - 50));

            // The value column starts at X 170, 110 points right of the captions. Each value
            // begins with ": " so the colons line up.
            Position_X = 110 + Offset_X;
            try
            {
                // A failure reading the simulator time or date is only logged. fsdateP then keeps
                // whatever value it had before.
                fstime();
                fsDate();
            }
            catch (Exception ex)
            {
                // The timestamp is refreshed so the error entry shows when the failure happened.
                tijd = DateTime.Now.ToString("HH:mm:ss");
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Time Date error:   " + ex + Environment.NewLine);
            }
            // Only a copy is shortened. MainForm.nameAircraft stays whole for the summary sentence
            // and the page-3 "Aircraft" line.
            string nameAircraftPDF= MainForm.nameAircraft;
            try
            {
                // Substring throws when the name is shorter than 27 characters, and the catch then
                // keeps it whole. Names of 27 characters or more are cut to 27 and get "..." so
                // they fit the column.
                nameAircraftPDF = nameAircraftPDF.Substring(0, 27);
                nameAircraftPDF = nameAircraftPDF + "...";
            }
            catch { }
            // The aircraft name is printed in dg1 because the header values use the monospace bold
            // font.
            gfx1.DrawString(": " + nameAircraftPDF , dg1, XBrushes.Black, Position_X, (Position_Y - 110));
            gfx1.DrawString(": " + tail, dg1, XBrushes.Black, Position_X, (Position_Y - 100));

            // The shortened copy is used only in this header row. Page 3 and the summary sentence
            // print MainForm.DepName in full.
            string DepNamePDF = MainForm.DepName;
           
            int lenDep = DepNamePDF.Length;
            try
            {
                // Same trick without an ellipsis: airport names longer than 23 characters are cut
                // to 23, and shorter names stay as they are.
                DepNamePDF = DepNamePDF.Substring(0, 23);
            }
            catch { }
            // The ICAO code comes first, so it stays visible even when the airport name is cut to
            // 23 characters.
            gfx1.DrawString(": " + icaoDep + " - " + DepNamePDF, dg1, XBrushes.Black, Position_X, (Position_Y - 90));
            gfx1.DrawString(": " + Datum, dg1, XBrushes.Black, Position_X, (Position_Y - 80));
            gfx1.DrawString(": " + fsdateP, dg1, XBrushes.Black, Position_X, (Position_Y - 70));
            gfx1.DrawString(": " + flight, dg1, XBrushes.Black, Position_X, (Position_Y - 60));
            // f must refer to the MainForm instance, because the cast throws for any other form
            // type.
            gfx1.DrawString(": " + ((MainForm)f).lblFlightplan.Text, dg1, XBrushes.Black, Position_X, (Position_Y - 50));

            // The right-hand caption column starts at X 330 and reuses the same five Y rows as the
            // left block.
            Position_X = 270 + Offset_X;
            gfx1.DrawString("Airline", font8, XBrushes.Black, Position_X, (Position_Y - 110));
            gfx1.DrawString("Flight Number", font8, XBrushes.Black, Position_X, (Position_Y - 100));
            gfx1.DrawString("Airport ICAO Destination", font8, XBrushes.Black, Position_X, (Position_Y - 90));
            gfx1.DrawString("Distance Destination Airport", font8, XBrushes.Black, Position_X, (Position_Y - 80));
            gfx1.DrawString("Cruise Altitude Flightplan", font8, XBrushes.Black, Position_X, (Position_Y - 70));



            // The right-hand value column is at X 450. The metric values follow 50 points further
            // right.
            Position_X = 390 + Offset_X;
            gfx1.DrawString(": " + airline, dg1, XBrushes.Black, Position_X, (Position_Y - 110));
            gfx1.DrawString(": " + nameAircraftFlight, dg1, XBrushes.Black, Position_X, (Position_Y - 100));

            
            // Unlike the departure name, the destination name is not shortened, so a long name can
            // run toward the page edge.
            gfx1.DrawString(": " + icaoDes + " - " + MainForm.DesName, dg1, XBrushes.Black, Position_X, (Position_Y - 90));

            
            // Cruise altitude is reread from MainForm. The summary above was built with the
            // earlier crsAlt value.
            crsAlt = ((MainForm)f).crsAlt;
            string testc = "";
            
            // {0:N0} rounds to a whole number and adds group separators for the current culture.
            // For example, 1234.6 prints as "1,235" under an English culture.
            testc = string.Format("{0:N0}", distDest);
            gfx1.DrawString(": " + testc + " Nm.", dg1, XBrushes.Black, Position_X, (Position_Y - 80));
            testc = string.Format("{0:N0}", crsAlt);
            gfx1.DrawString(": " + testc + " Ft.  ", dg1, XBrushes.Black, Position_X, (Position_Y - 70));


            // The metric equivalents start at X 500, on the same rows as the nautical-mile and
            // feet values.
            Position_X = 440 + Offset_X;
            int distmet = 0;
            // 1 Nm = 1.852 km. Example: 500 Nm gives 926 km. Convert.ToInt16 throws above 32,767
            // km, about 17,690 Nm.
            distmet =  Convert.ToInt16(Math.Round(distDest * 1.852));
            testc = string.Format("{0:N0}", distmet);
            
            // PadLeft(10) in the monospace dg1 font right-aligns the kilometre and metre figures
            // on one edge.
            gfx1.DrawString(testc.PadLeft(10, ' ') + " Km." , dg1, XBrushes.Black, Position_X, (Position_Y - 80));
            // Feet to metres. Example: 35,000 Ft / 3.28084 gives 10,668 M.
            testc = string.Format("{0:N0}", crsAlt / 3.28084);
            
            gfx1.DrawString(testc.PadLeft(10, ' ') + " M."  , dg1, XBrushes.Black, Position_X, (Position_Y - 70));


            Position_X = Offset_X;
            // The section title sits 20 points above Position_Y 170, at Y 150, with its rows
            // starting at Y 170.
            gfx1.DrawString("Departure", font14, XBrushes.Black, Position_X, (Position_Y - 20));
            // The runway wind picture is 40 points square at X 255. Its caption is drawn 40 points
            // to its right.
            gfx1.DrawImage(imagesfQC4, 255, (Position_Y - 40), 40, 40);
            gfx1.DrawString("Wind at RW", font10, XBrushes.Black, 295, (Position_Y - 35));
            // The captions come from the form's own labels, so renaming a label on the form also
            // changes the PDF text.
            gfx1.DrawString(st(label96.Text), font12, XBrushes.Black, Position_X, (Position_Y));
            gfx1.DrawString(st(label69.Text), font12, XBrushes.Black, Position_X, (Position_Y + 10));
            gfx1.DrawString(st(label37.Text), font12, XBrushes.Black, Position_X, (Position_Y + 20));
            gfx1.DrawString(st(label44.Text), font12, XBrushes.Black, Position_X, (Position_Y + 30));
            gfx1.DrawString(st(label36.Text), font12, XBrushes.Black, Position_X, (Position_Y + 40));
            // Runway wind and runway info sit to the right of their captions at fixed X offsets,
            // not in the colon column.
            gfx1.DrawString(lbl100.Text, font12, XBrushes.Black, Position_X + 186, (Position_Y + 40));
            // Runway info in lbl101 is drawn 180 points right of the caption, on the same Y as
            // label19.
            gfx1.DrawString(st(label19.Text), font12, XBrushes.Black, Position_X, (Position_Y + 50));

            // This exact text on lbl101 marks a missing runway database. The PDF shows a short
            // marker instead.
            if (lbl101.Text != "runways.xml is missing")
            {
                gfx1.DrawString(lbl101.Text, font12, XBrushes.Black, Position_X + 180, (Position_Y + 50));
            }
            else
            {
                gfx1.DrawString("RW Error", font12, XBrushes.Black, Position_X + 180, (Position_Y + 50));
            }
            gfx1.DrawString(st(label24.Text), font12, XBrushes.Black, Position_X, (Position_Y + 60));
            gfx1.DrawString(st(label86.Text), font12, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(st(label84.Text), font12, XBrushes.Black, Position_X, (Position_Y + 80));
            gfx1.DrawString(st(label26.Text), font12, XBrushes.Black, Position_X, (Position_Y + 90));
            gfx1.DrawString(st(label21.Text), font12, XBrushes.Black, Position_X, (Position_Y + 100));
            gfx1.DrawString(st(label22.Text), font12, XBrushes.Black, Position_X, (Position_Y + 110));
            gfx1.DrawString(st(label31.Text), font12, XBrushes.Black, Position_X, (Position_Y + 120));

            Position_X = 110 + Offset_X;
            // Spaces are removed from the engine start text so the time prints compactly after the
            // colon.
            gfx1.DrawString(": " + lblEngineStart.Text.Replace(" ", ""), font8, XBrushes.Black, Position_X, (Position_Y));
            // The gate caption and the gate value share the taxi-out row, at 75 and 105 points
            // right of the value column.
            gfx1.DrawString(label100.Text, font12, XBrushes.Black, Position_X + 75, (Position_Y + 10));
            gfx1.DrawString(lblGateDep.Text, font8, XBrushes.Black, Position_X + 105, (Position_Y + 10));
            gfx1.DrawString(": " + lblTaxiout.Text.Replace(" ", ""), font8, XBrushes.Black, Position_X, (Position_Y + 10));
            gfx1.DrawString(": " + lblWindrunway.Text, font8, XBrushes.Black, Position_X, (Position_Y + 20));
            gfx1.DrawString(": " + lblflap.Text, font8, XBrushes.Black, Position_X, (Position_Y + 30));
            gfx1.DrawString(": " + lblThrust.Text.Replace(" ", ""), font8, XBrushes.Black, Position_X, (Position_Y + 40));
            // The thrust percentage sits 115 points right on the thrust row, after the compacted
            // thrust text.
            gfx1.DrawString(lblThrustPr.Text, font8, XBrushes.Black, Position_X + 115, (Position_Y + 40));
            gfx1.DrawString(": " + lblStartroll.Text.Replace(" ", ""), font8, XBrushes.Black, Position_X, (Position_Y + 50));
            gfx1.DrawString(lblCrsdepart.Text, font8, XBrushes.Black, Position_X + 115, (Position_Y + 50));

            string longtime2 = "";
            // takeofpdf and longtime2 are scratch strings reused for every split label below.
            // longtime2 must be cleared before each use, or an earlier prefix would leak into the
            // next line.
            string takeofpdf = lblTakeoff2.Text;
            // Only the first 12 characters, the time part, lose their spaces. The rest of the
            // label is kept as it is. Texts of 12 characters or fewer are printed whole.
            if (takeofpdf.Length > 12)            
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            // For a 20-character text, the first 12 characters lose their spaces and the last 8
            // follow unchanged. For 12 characters or fewer, longtime2 stays empty and the text
            // prints whole.
            gfx1.DrawString(": " + longtime2 + takeofpdf , font8, XBrushes.Black, Position_X, (Position_Y + 60));
            gfx1.DrawString(": " + lblTakeoffW.Text, font8, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(": " + lblTakeoffroll.Text + lblDevTakeOff.Text, font8, XBrushes.Black, Position_X, (Position_Y + 80));

            longtime2 = "";
            takeofpdf = lblGearup.Text;
            // Gear texts containing "Fix" (fixed gear) are printed unchanged instead of being
            // split.
            if (takeofpdf.Length > 12 && !takeofpdf.Contains("Fix"))
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 90));

            longtime2 = "";
            takeofpdf = lblFlapup.Text;
            // Only flap texts holding a time (a ':') are split. Other texts print as they are.
            if (takeofpdf.Length > 12 && takeofpdf.Contains(":"))
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 100));

            // The autopilot and lblAt rows get the same 12-character split as the take-off row,
            // with no extra content test.
            longtime2 = "";
            takeofpdf = lblApon.Text;
            if (takeofpdf.Length > 12)
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 110));

            longtime2 = "";
            takeofpdf = lblAt.Text;
            if (takeofpdf.Length > 12)
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 120));

            // Climb, Cruise and Descent form the right half of the departure band, at X 330,
            // sharing its Y rows.
            Position_X = 270 + Offset_X;
            gfx1.DrawString("Climb, Cruise & Descent", font14, XBrushes.Black, Position_X, (Position_Y - 10));
            // The cruise wind picture is placed at X 500, Y 120, above the section's top-right
            // corner.
            gfx1.DrawImage(imagesfQC2, 500, (Position_Y - 50), 40, 40);
            gfx1.DrawString("Avg. wind at cruise", font10, XBrushes.Black, 535, (Position_Y - 10));
            gfx1.DrawString(st(label83.Text), font12, XBrushes.Black, Position_X, (Position_Y + 10));
            gfx1.DrawString(st(label33.Text), font12, XBrushes.Black, Position_X, (Position_Y + 20));
            gfx1.DrawString(st(label94.Text), font12, XBrushes.Black, Position_X, (Position_Y + 30));
            gfx1.DrawString(st(label60.Text), font12, XBrushes.Black, Position_X, (Position_Y + 40));
            gfx1.DrawString(st(label64.Text), font12, XBrushes.Black, Position_X, (Position_Y + 50));
            gfx1.DrawString(st(label40.Text), font12, XBrushes.Black, Position_X, (Position_Y + 60));
            gfx1.DrawString(st(label88.Text), font12, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(st(label79.Text), font12, XBrushes.Black, Position_X, (Position_Y + 80));
            gfx1.DrawString(st(label89.Text), font12, XBrushes.Black, Position_X, (Position_Y + 90));
            gfx1.DrawString(st(lbl50.Text), font12, XBrushes.Black, Position_X, (Position_Y + 100));
            gfx1.DrawString(st(label67.Text), font12, XBrushes.Black, Position_X, (Position_Y + 110));
            gfx1.DrawString(st(label32.Text), font12, XBrushes.Black, Position_X, (Position_Y + 120));

            // The values for this section start at X 450, 120 points right of their captions.
            Position_X = 390 + Offset_X;
            gfx1.DrawString(": " + lblCrsAlt.Text, font8, XBrushes.Black, Position_X, (Position_Y + 10));
            gfx1.DrawString(": " + lblWindcruise.Text, font8, XBrushes.Black, Position_X, (Position_Y + 20));
            gfx1.DrawString(": " + lblHeadingCourse.Text, font8, XBrushes.Black, Position_X, (Position_Y + 30));
            gfx1.DrawString(": " + lblCD.Text, font8, XBrushes.Black, Position_X, (Position_Y + 40));
            gfx1.DrawString(": " + lblCruisedur.Text, font8, XBrushes.Black, Position_X, (Position_Y + 50));
            gfx1.DrawString(": " + lblDD.Text, font8, XBrushes.Black, Position_X, (Position_Y + 60));
            gfx1.DrawString(": " + lblClimbspeed.Text, font8, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(": " + lblCruisespeed.Text, font8, XBrushes.Black, Position_X, (Position_Y + 80));
            gfx1.DrawString(": " + lblDescentspeed.Text, font8, XBrushes.Black, Position_X, (Position_Y + 90));


            longtime2 = "";
            takeofpdf = lblCruisereached.Text;
            // Cruise and descent labels carry a shorter 7-character time prefix, so they are split
            // at 7 instead of 12.
            if (takeofpdf.Length > 7)
            {
                longtime2 = takeofpdf.Substring(0, 7);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(7, (takeofpdf.Length - 7));
            }
            // The cruise-reached row is the tenth line, matching lbl50's caption at +100.
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 100));

            longtime2 = "";
            takeofpdf = lblDescentstart.Text;
            if (takeofpdf.Length > 7)
            {
                longtime2 = takeofpdf.Substring(0, 7);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(7, (takeofpdf.Length - 7));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, (Position_Y + 110));
            // The level-off distance is appended only when one was recorded.
            if (lblLevelDistance.Text == "")
                gfx1.DrawString(": " + lblLevel.Text, font8, XBrushes.Black, Position_X, (Position_Y + 120));
            else
                gfx1.DrawString(": " + lblLevel.Text + "  -  " + lblLevelDistance.Text, font8, XBrushes.Black, Position_X, (Position_Y + 120));
            

            // Position_Y is set back to an absolute 330 for the Approach block, below the
            // departure band, which ends at Y 290.
            Position_X = Offset_X;
            Position_Y = 330;
            // The title sits 10 points above the block's first row, at Y 320.
            gfx1.DrawString("Approach", font14, XBrushes.Black, Position_X, (Position_Y - 10));
            gfx1.DrawString(st(lblf1.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(lblf2.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(lblf3.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(st(lblf4.Text), font12, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(st(label53.Text), font12, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(st(label54.Text), font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(st(label20.Text), font12, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(st(label50.Text), font12, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(st(label49.Text), font12, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(st(label48.Text), font12, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(st(label1.Text), font12, XBrushes.Black, Position_X, Position_Y + 110);

            Position_X = 110 + Offset_X;
            Position_Y = 330;
            // The four colons are drawn on their own because the flap values that follow are
            // padded Lucida Console text, drawn over the same X.
            gfx1.DrawString(":", font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(":", font8, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(":", font8, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(":", font8, XBrushes.Black, Position_X, Position_Y + 40);
            // PadLeft(28) right-aligns the flap values, which works only because font9 is
            // monospace.
            gfx1.DrawString(lblFlap1.Text.PadLeft(28, ' '), font9, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(lblFlap2.Text.PadLeft(28, ' '), font9, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(lblFlap3.Text.PadLeft(28, ' '), font9, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(lblFlap4.Text.PadLeft(28, ' '), font9, XBrushes.Black, Position_X, Position_Y + 40);
            // From the autopilot row on, the values go back to the ": " plus font8 style.
            gfx1.DrawString(": " + lblAp.Text, font8, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(": " + lblAthrottle.Text, font8, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(": " + lblGearDown.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(": " + lblAlt10000.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(": " + lblAlt5000.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(": " + lblAlt2500.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(": " + lblAlt1000.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);

            Position_X = 270 + Offset_X;
            Position_Y = 330;           
            // The second flap column's captions are drawn as-is, without st, so any trailing colon
            // in these labels stays.
            gfx1.DrawString(lblf5.Text, font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(lblf6.Text, font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(lblf7.Text, font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(lblf8.Text, font12, XBrushes.Black, Position_X, Position_Y + 40);

            Position_X = 350 + Offset_X;
            Position_Y = 330;
            // The extra point of X keeps the values from touching the captions drawn at X 410.
            gfx1.DrawString(lblFlap5.Text, font9, XBrushes.Black, Position_X + 1, Position_Y + 10);
            gfx1.DrawString(lblFlap6.Text, font9, XBrushes.Black, Position_X + 1, Position_Y + 20);
            gfx1.DrawString(lblFlap7.Text, font9, XBrushes.Black, Position_X + 1, Position_Y + 30);
            gfx1.DrawString(lblFlap8.Text, font9, XBrushes.Black, Position_X + 1, Position_Y + 40);

            Position_X = 270 + Offset_X;
            Position_Y = 330;
            // Each detail column lines up row by row with the left block: +70 is the gear-down
            // row, and +80 to +110 the lblAlt10000 to lblAlt1000 rows.
            gfx1.DrawString(label45.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblgdpitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lbl10000pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lbl5000pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lbl2500pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lbl1000pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);

            Position_X = 308 + Offset_X;
            Position_Y = 330;
            gfx1.DrawString(label92.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            // Heading and course share one cell, separated by five spaces, under label92's
            // caption.
            gfx1.DrawString(lblHdggear.Text + "     " + lblCrsgear.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblHdg10000.Text + "     " + lblCrs10000.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblHdg5000.Text + "     " + lblCrs5000.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblHdg2500.Text + "     " + lblCrs2500.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblHdg1000.Text + "     " + lblCrs1000.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            
            Position_X = 372 + Offset_X;
            Position_Y = 330;
            // The wind column is at X 432. Its rows align with the pitch and heading rows to its
            // left.
            gfx1.DrawString(label27.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblwindgear.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblwind10000.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblwind5000.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblwind2500.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblwind1000.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            
            Position_X = 440 + Offset_X;
            Position_Y = 330;
            // The distance column is the rightmost detail column, at X 500.
            gfx1.DrawString(label28.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblDistgear.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblDist10000.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblDist5000.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblDist2500.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblDist1000.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);

            // Fuel Consumption sits in the right half at Y 590, level with "On The Runway" on the
            // left.
            Position_X = 270 + Offset_X;
            Position_Y = 590;
            gfx1.DrawString("Fuel Consumption", font14, XBrushes.Black, Position_X, (Position_Y - 10));

            gfx1.DrawString(st(label68.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label73.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label65.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(st(label77.Text), font12, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(st(label74.Text), font12, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(st(label78.Text), font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(st(label91.Text), font12, XBrushes.Black, Position_X, Position_Y + 70);

            // The fuel values start at X 390. The duration column follows at X 460 and the
            // distance column at X 530.
            Position_X = 330 + Offset_X;
            Position_Y = 590;
            // Fuel, duration and distance values are right-padded to 11 or 10 characters in Lucida
            // Console, so the three columns line up.
            gfx1.DrawString(": " + (lblFueltaxout.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + (lblFuelclimb.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(": " + (lblFuelcruise.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(": " + (lblFueldescent.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(": " + (lblFueltaxin.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(": " + (lblFueltotal.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(": " + (lblRemainF.Text.PadLeft(11, ' ')), font9, XBrushes.Black, Position_X, Position_Y + 70);

            Position_X = 400 + Offset_X;
            Position_Y = 590;
            // The "in:" prefix reads each row as fuel used in a duration. The last row uses "and"
            // for the remaining fuel and time.
            gfx1.DrawString("in:" + lblTaxioutDur.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString("in:" + lblClimbDur.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString("in:" + lblCruisedurminuts.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString("in:" + lblDescentDur.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString("in:" + lblTaxiinDur.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString("in:" + lblTotalDur.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString("and" + lblRemainT.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 70);

            Position_X = 470 + Offset_X;
            Position_Y = 590;
            // The distances are padded to 10 characters and share the rows of the fuel and
            // duration columns.
            gfx1.DrawString(lblTaxioutDist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(lblCldist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(lblCrdist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(lblDedist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(lblTaxiInDist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(lblTotalDist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblRemainDist.Text.PadLeft(10, ' '), font9, XBrushes.Black, Position_X, Position_Y + 70);

            // Forces & Controls starts at Y 700 in the right half, below the fuel block, which
            // ends at Y 660.
            Position_X = 270 + Offset_X;
            Position_Y = 700;
            gfx1.DrawString("Forces & Controls", font14, XBrushes.Black, Position_X, (Position_Y - 10));

            gfx1.DrawString(st(label66.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label57.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label43.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(st(label38.Text), font12, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(st(label61.Text), font12, XBrushes.Black, Position_X, Position_Y + 50);
            // lblForcemax and lblForcemin are drawn in the caption column in regular font8, even
            // though they go through st.
            gfx1.DrawString(st(lblForcemax.Text), font8, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(st(label72.Text), font12, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(st(lblForcemin.Text), font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(st(label59.Text), font12, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(st(label42.Text), font12, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(st(label62.Text), font12, XBrushes.Black, Position_X, Position_Y + 120);

            Position_X = 340 + Offset_X;
            Position_Y = 700;
            // The bank value and the bank speed text are joined with no separator.
            gfx1.DrawString(": " + lblBankmax.Text + lblBankspeed.Text, font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + lblPitchmin.Text, font8, XBrushes.Black, Position_X, Position_Y + 20);
            // The vertical-speed maximum and minimum sit 90 points right on the pitch rows. Their
            // captions are drawn 40 points right, between the two values.
            gfx1.DrawString(": " + lblVerticalmax.Text, font8, XBrushes.Black, Position_X + 90, Position_Y + 20);
            gfx1.DrawString(st(label75.Text), font12, XBrushes.Black, Position_X + 40, Position_Y + 20);
            gfx1.DrawString(": " + lblPitchmax.Text, font8, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(": " + lblVerticalmin.Text, font8, XBrushes.Black, Position_X + 90, Position_Y + 30);
            gfx1.DrawString(st(label76.Text), font12, XBrushes.Black, Position_X + 40, Position_Y + 30);
            gfx1.DrawString(": " + lblAOA.Text, font8, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(": " + lblGforce.Text, font8, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(": " + lblGforceMin.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            // The overspeed, stall and landing-attempt values are shifted 20 points right of the
            // usual value column.
            gfx1.DrawString(": " + lblOverspeed.Text, font8, XBrushes.Black, Position_X + 20, Position_Y + 100);
            gfx1.DrawString(": " + lblStall.Text, font8, XBrushes.Black, Position_X + 20, Position_Y + 110);
            gfx1.DrawString(": " + lblLandingAttempt.Text, font8, XBrushes.Black, Position_X + 20, Position_Y + 120);


            // The page-1 sections are not drawn top to bottom. Position_Y is set absolutely for
            // each block, so moving one block needs only its own numbers changed.
            Position_X = Offset_X;
            Position_Y = 480;
            gfx1.DrawString("Landing", font14, XBrushes.Black, Position_X, (Position_Y - 10));
            gfx1.DrawString(st(label52.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label2.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label3.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(st(lpl100pitch.Text), font12, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(st(label5.Text), font12, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(st(label18.Text), font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(st(label6.Text), font12, XBrushes.Black, Position_X, Position_Y + 70);

            // The landing values use the standard column at X 170 with the same 10-point rows as
            // the captions.
            Position_X = 110 + Offset_X;
            Position_Y = 480;
            gfx1.DrawString(": " + lblFlapsA.Text, font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + lblAlt500.Text, font8, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(": " + lblAlt300.Text, font8, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(": " + lblAlt100.Text, font8, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(": " + lblAlt50.Text, font8, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(": " + lbl_Idle.Text, font8, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(": " + lblTouch.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);

            // The landing detail columns start 50 points above the Landing section, at Y 430,
            // because their values are drawn at offset +70 to +120.
            Position_X = 270 + Offset_X;
            Position_Y = 430;
            // label45 is reused as the pitch caption. At base Y 430, it lands at Y 490, the first
            // row after the Landing title.
            gfx1.DrawString(label45.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            // The rows run through 500, 300, 100 and 50 Ft, idle, and landing, matching lblAlt500
            // down to lblTouch on the left.
            gfx1.DrawString(lbl500pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lbl300pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lbl100pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lbl50pitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblidlepitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(lbllandingpitch.Text, font8, XBrushes.Black, Position_X, Position_Y + 120);

            // The heading and course cells for the landing rows reuse the X of the approach block
            // above.
            Position_X = 308 + Offset_X;
            Position_Y = 430;
            gfx1.DrawString(label93.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblHdg500.Text + "     " + lblCrs500.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblHdg300.Text + "     " + lblCrs300.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblHdg100.Text + "     " + lblCrs100.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblHdg50.Text + "     " + lblCrs50.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblHdgidle.Text + "     " + lblCrsidle.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(lblHdgls.Text + "     " + lblCrsls.Text, font8, XBrushes.Black, Position_X, Position_Y + 120);


            Position_X = 372 + Offset_X;
            Position_Y = 430;
            gfx1.DrawString(label23.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblwind500.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblwind300.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblwind100.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblwind50.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblwindidle.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(lblwindtd.Text, font8, XBrushes.Black, Position_X, Position_Y + 120);


            Position_X = 440 + Offset_X;
            Position_Y = 430;
            gfx1.DrawString(label39.Text, font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(lblDist500.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(lblDist300.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(lblDist100.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(lblDist50.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(lblDistIdle.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);


            // "On The Runway" starts at Y 590 on the left and runs to Y 750, the longest block on
            // page 1.
            Position_X = Offset_X;
            Position_Y = 590;
            gfx1.DrawString("On The Runway", font14, XBrushes.Black, Position_X, (Position_Y - 10));
            // The 50 Ft wind picture sits at X 280, Y 550. Its caption is drawn 45 points to its
            // left.
            gfx1.DrawImage(imagesfQC50, 280, (Position_Y - 40), 40, 40);
            gfx1.DrawString("Wind at 50 Ft.", font10, XBrushes.Black, 235, (Position_Y - 25));
            gfx1.DrawString(st(label7.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label8.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label13.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString(st(label9.Text), font12, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(st(label87.Text), font12, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(st(label10.Text), font12, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(st(label17.Text), font12, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(st(label14.Text), font12, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(st(label11.Text), font12, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(st(label16.Text), font12, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(st(label15.Text), font12, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(st(label85.Text), font12, XBrushes.Black, Position_X, Position_Y + 120);
            gfx1.DrawString(st(label82.Text), font12, XBrushes.Black, Position_X, Position_Y + 130);
            gfx1.DrawString(st(label70.Text), font12, XBrushes.Black, Position_X, Position_Y + 140);
            gfx1.DrawString(st(label71.Text), font12, XBrushes.Black, Position_X, Position_Y + 150);
            gfx1.DrawString(st(label97.Text), font12, XBrushes.Black, Position_X, Position_Y + 160);

            Position_X = 110 + Offset_X;
            Position_Y = 590;
            // The touchdown vertical-speed value is the first row, at Y 600.
            gfx1.DrawString(": " + lblVerticalTouch.Text, font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + lblGforceTDR.Text, font8, XBrushes.Black, Position_X, Position_Y + 20);
            // "Pitch:" and the pitch value are squeezed into the G-force row, 40 and 70 points
            // right of the value column.
            gfx1.DrawString("Pitch: ", font9, XBrushes.Black, Position_X + 40, Position_Y + 20);
            gfx1.DrawString(lblPitch.Text, font8, XBrushes.Black, Position_X + 70, Position_Y + 20);
            gfx1.DrawString(": " + lblBank.Text + wheel, font8, XBrushes.Black, Position_X, Position_Y + 30);

            // The Bouncing caption shares the G-force row, and its value is drawn one row lower,
            // beside the bank value.
            gfx1.DrawString("Bouncing:", font9, XBrushes.Black, Position_X + 100, Position_Y + 20);
            gfx1.DrawString(lblBouncing.Text, font8, XBrushes.Black, Position_X + 130, Position_Y + 30);
            // The nose-down value follows the bank row, and the rest continue at 10-point steps
            // down to +140.
            gfx1.DrawString(": " + lblNoseTD.Text, font8, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString(": " + lblTotalwarrivel.Text, font8, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString(": " + lblReverser.Text, font8, XBrushes.Black, Position_X, Position_Y + 60);
            gfx1.DrawString(": " + lblCancelRevers.Text, font8, XBrushes.Black, Position_X, Position_Y + 70);
            gfx1.DrawString(": " + lblSpoilersArmed.Text, font8, XBrushes.Black, Position_X, Position_Y + 80);
            gfx1.DrawString(": " + lblSpoilers.Text, font8, XBrushes.Black, Position_X, Position_Y + 90);
            gfx1.DrawString(": " + lblFlaps.Text, font8, XBrushes.Black, Position_X, Position_Y + 100);
            gfx1.DrawString(": " + lblManualBrakes.Text, font8, XBrushes.Black, Position_X, Position_Y + 110);
            gfx1.DrawString(": " + lblLandingroll.Text, font8, XBrushes.Black, Position_X, Position_Y + 120);
            gfx1.DrawString(": " + lblFlapsup.Text, font8, XBrushes.Black, Position_X, Position_Y + 130);
            gfx1.DrawString(": " + lblSpoilersin.Text, font8, XBrushes.Black, Position_X, Position_Y + 140);


            // The taxi-in time gets the same 12-character compaction as the take-off rows.
            longtime2 = "";
            takeofpdf = lblTaxiin.Text;
            if (takeofpdf.Length > 12)
            {
                longtime2 = takeofpdf.Substring(0, 12);
                longtime2 = longtime2.Replace(" ", "");
                takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
            }
            gfx1.DrawString(": " + longtime2 + takeofpdf, font8, XBrushes.Black, Position_X, Position_Y + 150);
            // Spaces are removed so the shutdown time prints as one compact token.
            gfx1.DrawString(": " + lblEngine1Shut.Text.Replace(" ", ""), font8, XBrushes.Black, Position_X, Position_Y + 160);
            
            // The destination gate caption and value use the same 75 and 105 offsets as the
            // departure gate row.
            gfx1.DrawString(label99.Text, font12, XBrushes.Black, Position_X + 75, Position_Y + 160);
            gfx1.DrawString(lblGateDes.Text, font8, XBrushes.Black, Position_X + 105, Position_Y + 160);


            // Schedule sits at Y 790, and its last row at Y 820 stays inside the roughly 842-point
            // page height.
            Position_X = Offset_X;
            Position_Y = 790;
            gfx1.DrawString("Schedule", font14, XBrushes.Black, Position_X, (Position_Y - 10));
            gfx1.DrawString(st(label29.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label41.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label35.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);

            // The schedule values are only 25 points right of their captions, at X 145, to leave
            // room for a second pair.
            Position_X = 85 + Offset_X;
            Position_Y = 790;
            gfx1.DrawString(": " + lblDeparture.Text, font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + lblETA.Text, font8, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(": " + lblETE.Text, font8, XBrushes.Black, Position_X, Position_Y + 30);

            // The second caption column starts at X 195.
            Position_X = 135 + Offset_X;
            Position_Y = 790;
            gfx1.DrawString(st(label34.Text), font12, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(st(label30.Text), font12, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(st(label63.Text), font12, XBrushes.Black, Position_X, Position_Y + 30);

            // The second value column starts at X 265.
            Position_X = 205 + Offset_X;
            Position_Y = 790;
            gfx1.DrawString(": " + lblArrivel.Text, font8, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString(": " + lblLanded.Text, font8, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString(": " + lblFlightduration.Text, font8, XBrushes.Black, Position_X, Position_Y + 30);

            // fontLeg labels the summary box on page 2.
            XFont fontLeg = new XFont("Calibri", 12, XFontStyle.Bold);

            // Create an empty page2 in A4
            PdfPage page2 = new PdfPage();
            page2.Orientation = PdfSharp.PageOrientation.Portrait;
            page2.Width = XUnit.FromInch(8.3);
            page2.Height = XUnit.FromInch(11.7);
            page2.Rotate = 0;
            // Pages are numbered by the order they are added, so this becomes page 2.
            document.Pages.Add(page2);

            // The log line and the progress caption are updated before any page-2 drawing starts.
            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 2 " + Environment.NewLine);
            groupBox4.Text = "Generate page 2";
            // icaoDes has not been changed yet at this point, so this text still matches the
            // page-1 header.
            documentName = "Filename Document: " + time + "__" + icaoDep + "-to-" + icaoDes + ".pdf";
            // gfx1 is reassigned for each page. Anything drawn after this goes on page 2.
            gfx1 = XGraphics.FromPdfPage(page2);
            // Each page repeats the file name header, the logo and the tag in the same corners.
            gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
            // The logo is loaded from disk again for each page, from the same working-directory
            // file.
            imageDebrief1 = XImage.FromFile(@"RR.jpg");
            gfx1.DrawImage(imageDebrief1, 550, 15, 20, 20);
            gfx1.DrawString("Flight Debrief", font16, XBrushes.Black, 250, 30);


            // These two peak counts decide the "unstable landing" penalty in the landing phase
            // below.
            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Glideslope peaks: " + gsPeak.ToString() + ", Verticalspeed peaks: " + vspPeak.ToString() + Environment.NewLine);


            // Position_Y goes back to 170 so the summary box can be placed relative to it, 130
            // points higher.
            Position_Y = 170;
            Position_X = 0;
            Position_X = Offset_X;
            // An XTextFormatter wraps text inside a rectangle and draws through the XGraphics it
            // was built with. It has to be rebuilt whenever gfx1 moves to another page, as pages 3
            // and 4 do.
            XTextFormatter tf = new XTextFormatter(gfx1);

            // define a rectangle in which the text should be formatted
            XRect rect = new XRect(Position_X, (Position_Y - 130), 534, 65);

            // Flight Info holds depreport, extended with the landing sentence and the overall
            // verdict below.
            gfx1.DrawString("Flight Info:", fontLeg, XBrushes.Black, Position_X, (Position_Y - 135));

            // The landing sentence is added before scoring. The verdict sentence is appended only
            // after the loop, so the summary ends with it.
            depreport = depreport + "At " + atccleartimelanding.Replace(" ", "") + " landing clearance was given, and the aircraft landed at " +
            lblLanded.Text.Replace(" ", "") + " on runway " + runwayname +
            " at " + MainForm.DesName + ", and was parked at gate ";
            // A gate of "?" means no destination gate was found.
            if (lblGateDes.Text == "?") depreport = depreport + "(unkown).         * ";
            else depreport = depreport + lblGateDes.Text.Replace(" ", "") + ".         * ";

            // dev walks the phase slots 1 to 11. Slot 1 is taxi out, 2 take-off, 3 climb, 4
            // cruise, 5 descent, 6 approach, 7 landing, 8 taxi in and 9 at the gate. The per-phase
            // arrays and remarks must hold at least 12 entries. Every deduction lowers score and
            // adds text to that phase's remark.
            int dev = 1;

            // Slots 10 and 11 have no named phase, but they still pass through the speed, G-force,
            // bank and vertical-speed checks, so any values stored there are scored too.
            while (dev < 12)
            {
                // Light, flap and gear checks run only for phases 1 to 8. The speed, G-force, bank
                // and vertical-speed checks after this block run for every slot.
                if (dev < 9 && dev > 0)
                {
                    // The take-off centre-line deviation is converted to feet. deviationEai is the
                    // 15 Ft allowance subtracted in the message. Example: 40 Ft lands in the ">
                    // 35" band (-3%) and is reported as 25 Ft outside the limit.
                    double deviationTO = Math.Round(deviationTOMax * 3.2808399);
                    // This allowance exists only inside the taxi-out slot. The landing deviation
                    // further down uses its own value of 20.
                    double deviationEai = 15;
                    // taxilightAbove is checked in every slot from 1 to 8, so each phase where the
                    // taxi light was above FL100 costs 1%.
                    if (taxilightAbove[dev])
                    {
                        // Deductions subtract whole points from score, and the percent shown in
                        // each message is that same number.
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Taxi Lights were on above FL100 (-1%). ";
                    }
                    // This label text is the flag for a flight that started in the air. Taxi-out
                    // checks are skipped then.
                    if (dev == 1 && vertical > 10 && label69.Text != "Started in the air at :") // Taxi out
                    {
                        // The engine-start message follows the engine count: more than one engine
                        // gives the plural wording.
                        if (beaconoff)
                        {
                            score = score - 5;
                            if (MainForm.NumEng.Value > 1) remarks[dev] = remarks[dev] + "Engines started when Beacon Lights were off (-5%). ";
                            else remarks[dev] = remarks[dev] + "Engine started when Beacon Lights were off (-5%). ";
                        }
                        // A taxi-out ground speed of 36 knots or more costs 1%, and the measured
                        // speed is printed in the remark.
                        if (maxGspeed[1] > 35)
                        {
                            score = score - 1;
                            remarks[1] = remarks[1] + "Taxispeed was too high: " + maxGspeed[1].ToString() + " Knt. (-1%). ";
                        }
                        // Light samples are scanned from index 5 up to 60 before startCheckLights,
                        // leaving out the first and last samples of the taxi. At 65 or less the
                        // loops do nothing. Each light is penalised at most once, because of the
                        // break.
                        if (startCheckLights < 3600)
                        {
                            // Example: with startCheckLights at 200, the landing lights are tested
                            // at indexes 5 to 139.
                            for (int x = 5; x < startCheckLights - 60; x++)
                            {
                                // LND and STR must hold at least startCheckLights minus 60
                                // entries, which is under 3540 because of the guard above.
                                if (LND[x])
                                {
                                    score = score - 1;
                                    remarks[1] = remarks[1] + "Landing Lights were on during taxi (-1%). ";
                                    break;
                                }
                            }
                            // The strobe scan uses the same index range and stops at the first
                            // sample with the strobes on.
                            for (int x = 5; x < startCheckLights - 60; x++)
                            {

                                if (STR[x])
                                {
                                    score = score - 1;
                                    remarks[1] = remarks[1] + "Strobe Lights were on during taxi (-1%). ";
                                    break;
                                }
                            }
                        }

                        // Aircraft with no flap positions skip the "No Flaps" check.
                        if (MainForm.Numberflaps.Value > 0)
                        {
                            // The flap setting read in the taxi-out slot is judged as a take-off
                            // fault, so the remark goes to dev + 1, the take-off slot. Aircraft
                            // whose maximum IAS stays at 190 or below are not checked.
                            if (flap[dev] == 0 && maxIas > 190)
                            {
                                score = score - 5;
                                remarks[dev + 1] = remarks[dev + 1] + "No Flaps set at TakeOff (-5%). ";
                            }
                        }
                        // Only the worst matching deviation band counts.
                        if (deviationTO > 50)
                        {
                            // Deviations over 50 Ft cost 5%. The printed amount is the deviation
                            // minus the 15 Ft allowance.
                            score = score - 5;
                            remarks[dev] = remarks[dev] + "Deviation from center line was very far outside the limit: " + (deviationTO - deviationEai).ToString() + " Ft. (-5%). ";
                        }
                        else if (deviationTO > 35)
                        {
                            score = score - 3;
                            remarks[dev] = remarks[dev] + "Deviation from center line was far outside the limit: " + (deviationTO - deviationEai).ToString() + " Ft. (-3%). ";
                        }
                        else if (deviationTO > 25)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Deviation from center line considerably outside the limit: " + (deviationTO - deviationEai).ToString() + " Ft. (-2%). ";
                        }
                        else if (deviationTO > 15)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Deviation from center line was " + (deviationTO - deviationEai).ToString() + " Ft. outside the limit (-1%). ";
                        }
                        // A light turned on during taxi (the D-checked flag) is only a warning. A
                        // light that was never on when taxi began costs 1%.
                        if (taxilightDchecked == true && taxilightchecked == true)
                        {
                            // warn counts warnings only. Its total appears in the verdict sentence
                            // and never changes score.
                            warn = warn + 1;
                            remarks[dev] = remarks[dev] + "Warning: Taxi lights turned on during Taxi. ";
                        }
                        else
                            if (taxilightchecked == false)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Taxi lights were off when start Taxi (-1%). ";
                        }

                        // Navigation lights follow the same rule: switched on during taxi gives a
                        // warning, never on when taxi began costs 1%.
                        if (navlightDchecked == true && navlightchecked == true)
                        {
                            warn = warn + 1;
                            remarks[dev] = remarks[dev] + "Warning: Navigation Lights turned on during Taxi. ";
                        }
                        else
                            if (navlightchecked == false)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Navigation Lights were off when start Taxi (-1%). ";
                        }
                    }
                    // Gear limits depend on aircraft speed. Above 240 Kt maximum IAS the bands are
                    // 1000, 1500 and 2000 Ft. Slower aircraft get 750, 1250 and 2000 Ft. Fixed
                    // gear skips the check.
                    if (dev == 2 && label69.Text != "Started in the air at :" && gearFixed == false)
                    {
                        // Both speed classes share the 2000 Ft top band. Only the lower two
                        // thresholds differ.
                        if (maxIas > 240)
                        {
                            // Example: gear up at 1,800 Ft with a maximum IAS of 250 Kt falls in
                            // the 1500 band and costs 2%.
                            if (gearupalt > 2000)
                            {
                                score = score - 4;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear way too late " + Math.Round(gearupalt).ToString() + " Ft. (-4%). ";
                            }
                            else
                               if (gearupalt > 1500)
                            {
                                score = score - 2;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear very late " + Math.Round(gearupalt).ToString() + " Ft. (-2%). ";
                            }
                            else
                               if (gearupalt > 1000)
                            {
                                score = score - 1;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear late " + Math.Round(gearupalt).ToString() + " Ft. (-1%). ";
                            }

                            // An altimeter setting more than 2 off the ATC value on either side
                            // costs 1%.
                            if (QNHatcT - QNHtake > 2 || QNHatcT - QNHtake < -2)
                            {
                                score = score - 1;
                                remarks[dev] = remarks[dev] + "Altimeter was incorrect (-1%). ";
                            }
                        }
                        else
                        {
                            if (gearupalt > 2000)
                            {
                                score = score - 4;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear way too late " + Math.Round(gearupalt).ToString() + " Ft. (-4%). ";
                            }
                            else
                               if (gearupalt > 1250)
                            {
                                score = score - 2;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear very late " + Math.Round(gearupalt).ToString() + " Ft. (-2%). ";
                            }
                            else
                               if (gearupalt > 750)
                            {
                                score = score - 1;
                                remarks[dev] = remarks[2] + "You retracted the Landing Gear late " + Math.Round(gearupalt).ToString() + " Ft. (-1%). ";
                            }
                            // Example: ATC 1013 and altimeter 1016 differ by 3 and cost 1%, while
                            // 1015 differs by 2 and passes.
                            if (QNHatcT - QNHtake > 2 || QNHatcT - QNHtake < -2)
                            {
                                score = score - 1;
                                remarks[dev] = remarks[dev] + "Altimeter was incorrect (-1%). ";
                            }
                        }
                    }
                    if (dev == 7)// Landing
                    {
                        // Example: 5° landing flaps costs 3%. Any nonzero setting of 10° or more
                        // passes.
                        if (landingflaps == 0)
                        {
                            // A landing flap angle of 0 costs 5%, replacing the 3% check for low
                            // flaps.
                            score = score - 5;
                            remarks[dev] = remarks[dev] + "No Flaps set at Landing (-5%). ";
                        }
                        else if (landingflaps < 10)
                        {
                            score = score - 3;
                            remarks[dev] = remarks[dev] + "Low Flaps set at Landing " + landingflaps.ToString() + "° (-3%). ";
                        }
                    }
                    if (dev == 4)// Cruise
                    {
                        if (lblCruisereached.Text == "Not Reached")
                        {
                            // This replaces any earlier cruise remark rather than appending to it.
                            remarks[dev] = "Cruise Altitude (" + string.Format("{0:N0}", crsAlt) + " Feet) not reached (-1%). Maximum altitude was: " + string.Format("{0:N0}", Math.Round(maxIalt)) + " Feet (-1%).";
                            score = score - 1;
                        }

                    }
                    // && binds tighter than ||, so this reads as dev 2, or (dev 3 with a recorded
                    // climb ground speed), or dev 4. The climb slot is judged only when a climb
                    // phase was logged.
                    if (dev == 2 || dev == 3 && maxGspeed[3] > 0 || dev == 4)// TakeOff,Climb,Cruise,
                    {
                        // An altitude of 0 means the light never changed in this phase (it stayed
                        // off or on throughout), which costs 2%. A nonzero altitude, where it
                        // changed at the wrong height, costs 1%.
                        if (lightUnder[dev] && altLandingLightUnder[dev] > 0)
                        {
                            // Each light direction is judged on its own, so a phase can lose
                            // points for both the under and above cases.
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Landing Lights turned on at: " + string.Format("{0:N0}", Math.Round(altLandingLightUnder[dev])) + " Feet (-1%). ";
                        }
                        if (lightUnder[dev] && altLandingLightUnder[dev] == 0)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Landing Lights were off (-2%). ";
                        }
                        if (lightAbove[dev] && altLandingLightAbove[dev] > 0)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Landing Lights turned off at: " + string.Format("{0:N0}", Math.Round(altLandingLightAbove[dev])) + " Feet (-1%). ";
                        }
                        if (lightAbove[dev] && altLandingLightAbove[dev] == 0)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Landing Lights were on (-2%). ";
                        }
                    }
                    // Read as (descent and the aircraft went above 10,000 Ft) or approach or
                    // landing. Descent light rules apply only after flying above FL100.
                    if (dev == 5 && maxIalt > 10000 || dev == 6 || dev == 7)// Descent,Approach,Landing
                    {
                        // These are the same four landing-light tests as in the climb group, run
                        // in the opposite order for the descent phases.
                        if (lightAbove[dev] && altLandingLightAbove[dev] > 0)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Landing Lights turned off at: " + string.Format("{0:N0}", Math.Round(altLandingLightAbove[dev])) + " Feet (-1%). ";
                        }
                        if (lightAbove[dev] && altLandingLightAbove[dev] == 0)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Landing Lights were on (-2%). ";
                        }
                        if (lightUnder[dev] && altLandingLightUnder[dev] > 0)
                        {
                            score = score - 1;
                            remarks[dev] = remarks[dev] + "Landing Lights turned on at: " + string.Format("{0:N0}", Math.Round(altLandingLightUnder[dev])) + " Feet (-1%). ";
                        }
                        if (lightUnder[dev] && altLandingLightUnder[dev] == 0)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Landing Lights were off (-2%). ";
                        }
                    }
                    // Strobe and navigation checks skip both taxi slots and apply only when
                    // timeofday is set for the phase.
                    if (strobeLightsOn[dev] && strobeLights[dev] && altStrobeLight[dev] != 0 && timeofday[dev] && dev != 1 && dev != 8) // Strobelights left in air
                    {
                        // A nonzero altStrobeLight means the strobes were switched on at that
                        // altitude during the phase, and that altitude is printed.
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Strobe Lights turned on at: " + string.Format("{0:N0}", Math.Round(altStrobeLight[dev])) + " Feet (-1%). ";
                    }
                    else if (strobeLights[dev] == false && timeofday[dev] && dev != 1 && dev != 8) // On Taxiout & -In at Day time
                    {
                        // The "off" check uses else-if, so a phase is never charged for both the
                        // strobe cases.
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Strobe Lights were off (-1%). ";
                    }

                    // Navigation lights mirror the strobe pair: switched on at an altitude costs
                    // 1%, off for the phase costs 1%.
                    if (navLightsOn[dev] && navLights[dev] && altNavLight[dev] != 0 && timeofday[dev] && dev != 1 && dev != 8) // Navlights left in air
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Navigation Lights turned on at: " + string.Format("{0:N0}", Math.Round(altNavLight[dev])) + " Feet (-1%). ";
                    }
                    else if (navLights[dev] == false && timeofday[dev] && dev != 1 && dev != 8) // On Taxiout & -In at Day time
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Navigation Lights were off (-1%). ";
                    }
                }

                // A late gear extension between 1000 and 1199 Ft in the approach slot is only a
                // warning. Below 1000 Ft it is judged in the landing slot.
                if (dev == 6)
                {
                    // For gear-down timing, a maximum IAS of 211 Kt or more puts the aircraft in
                    // the fast class. Fixed gear is never judged.
                    if (maxIas > 210 && gearFixed == false)
                    {
                        if (gearaltDown < 1200 && gearaltDown >= 1000)
                        {
                            warn = warn + 1;
                            remarks[dev] = remarks[dev] + "Warning: Landing Gear Down was late " + Math.Round(gearaltDown).ToString() + " Ft. ";
                        }
                    }
                    // Intercepting the glideslope from above costs 2%, recorded in the approach
                    // slot.
                    if (apprInterceptAbove)
                    {
                        score = score - 2;
                        remarks[dev] = remarks[dev] + "Intercepting Glideslope from above (-2%). ";
                    }
                }
                if (dev == 7)// Landing 
                {
                    // Aircraft faster than 210 Kt lose 2% for gear down below 1000 Ft. Slower
                    // aircraft lose 1% below 400 Ft and get a warning between 400 and 699 Ft.
                    if (maxIas > 210 && gearFixed == false)
                    {
                        // In the fast class, any extension below 1000 Ft costs 2% and gives no
                        // warning band.
                        if (gearaltDown < 1000)
                        {
                            score = score - 2;
                            remarks[dev] = remarks[dev] + "Landing Gear Down was too late " + Math.Round(gearaltDown).ToString() + " Ft. (-2%). ";
                        }
                    }
                    else
                    {
                        if (gearFixed == false)
                        {
                            // In the slow class, an extension below 400 Ft costs 1%. One between
                            // 400 and 699 Ft is a warning.
                            if (gearaltDown < 400)
                            {
                                score = score - 1;
                                remarks[dev] = remarks[dev] + "Landing Gear Down was too  late " + Math.Round(gearaltDown).ToString() + " Ft. (-1%). ";
                            }
                            else if (gearaltDown < 700)
                            {
                                warn = warn + 1;
                                remarks[dev] = remarks[dev] + "Warning: Landing Gear Down was late " + Math.Round(gearaltDown).ToString() + " Ft. ";
                            }
                        }
                    }
                    // These two flags come from the glideslope position at 1000 Ft AGL, and each
                    // costs 1%.
                    if (interceptBelow)
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Considerable Below the Glideslope at 1000 feet AGL (1%). ";
                    }
                    if (interceptAbove)
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Considerable Above the Glideslope at 1000 feet AGL (-1%). ";
                    }
                }
                if (dev == 8)//Taxi In
                {
                    // timeofday is forced on for taxi in, so the strobe and navigation checks
                    // below always apply there.
                    timeofday[dev] = true;

                    // Taxi-in speed uses the same 35-knot limit as taxi out and is recorded in
                    // slot 8.
                    if (maxGspeed[dev] > 35)
                    {
                        score = score - 1;
                        remarks[8] = remarks[8] + "Taxispeed was too high: " + maxGspeed[8].ToString() + " Knt. (-1%). ";
                    }
                    // The taxiLights and landingLights flags for this slot are read as "state was
                    // right when taxi began". Turning a light on or off later is only a warning.
                    if (taxilightLchecked == true && taxiLights[dev] == true)
                    {
                        warn = warn + 1;
                        remarks[8] = remarks[8] + "Warning: Taxi lights turned on during Taxi. ";
                    }
                    // A taxi light that was off at the start of taxi in costs 1%, whether or not
                    // the warning above was also given.
                    if (taxiLights[dev] == false)
                    {
                        score = score - 1;
                        remarks[8] = remarks[8] + "Taxi lights were off when start Taxi (-1%). ";
                    }
                    if (landinglightLchecked == true && landingLights[dev] == true)
                    {
                        warn = warn + 1;
                        remarks[8] = remarks[8] + "Warning: Landing lights turned off during Taxi. ";
                    }
                    if (landingLights[dev] == false)
                    {
                        score = score - 1;
                        remarks[8] = remarks[8] + "Landing lights were on when start Taxi (-1%). ";
                    }

                    // Strobes and navigation lights at taxi in cost 1% each when their slot-8 flag
                    // is false. timeofday was forced on just above, so both checks always apply.
                    if (strobelightLchecked == true && strobeLights[dev] == true)
                    {
                        warn = warn + 1;
                        remarks[8] = remarks[8] + "Warning: Strobe lights turned off during Taxi. ";
                    }
                    if (strobeLights[dev] == false && timeofday[dev] == true)
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Strobe Lights were on when start taxi (-1%). ";
                    }

                    if (navLights[dev] == false && timeofday[dev] == true)
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Navigation Lights were off when start taxi (-1%). ";
                    }
                }
                // Bands for the speed limit under FL100: above 255 Kt is a warning, above 260 Kt
                // costs 2%, above 275 Kt costs 5%. Only the highest band counts.
                if (speedUnder[dev] && maxSpeedUnder[dev] > 275)
                {
                    // Example: 265 Kt under FL100 costs 2%, and 256 Kt is only a warning.
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Violate Speed Restriction: " + maxSpeedUnder[dev].ToString() + " Knt. (-5%). ";
                }
                else if (speedUnder[dev] && maxSpeedUnder[dev] > 260)
                {
                    score = score - 2;
                    remarks[dev] = remarks[dev] + "Violate Speed Restriction: " + maxSpeedUnder[dev].ToString() + " Knt. (-2%). ";
                }
                else if (speedUnder[dev] && maxSpeedUnder[dev] > 255)
                {
                    warn = warn + 1;
                    remarks[dev] = remarks[dev] + "Violate Speed Restriction warning: " + maxSpeedUnder[dev].ToString() + " Knt. ";
                }
                // G-force bands on each side. Above 1.6 G or below 0.45 G costs 11% and marks the
                // flight as having serious issues, which changes the verdict wording below.
                if (maxGforce[dev] > 1.6)
                {
                    // Example: 1.5 G falls in the "> 1.45" band and costs 3%. The flag is not set
                    // then, because only the 11% bands set seriousIssues.
                    seriousIssues = true;
                    score = score - 11;
                    remarks[dev] = remarks[dev] + "Excessive High G-Force: " + maxGforce[dev].ToString() + " G. (-11%). ";
                }
                else if (maxGforce[dev] > 1.45)
                {
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "Too High G-Force: " + maxGforce[dev].ToString() + " G. (-3%). ";
                }
                else if (maxGforce[dev] > 1.35)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "G-force was a bit High: " + maxGforce[dev].ToString() + " G. (-1%). ";
                }
                else if (maxGforce[dev] > 1.3)
                {
                    warn = warn + 1;
                    remarks[dev] = remarks[dev] + "G-force warning: " + maxGforce[dev].ToString() + " G. ";
                }
                // Example: a minimum of 0.5 G costs 3%, and 0.68 G is only a warning.
                if (minGforce[dev] < 0.45)
                {
                    seriousIssues = true;
                    score = score - 11;
                    remarks[dev] = remarks[dev] + "Excessive Low G-Force: " + minGforce[dev].ToString() + " G. (-11%). ";
                }
                else if (minGforce[dev] < 0.55)
                {
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "Too Low G-Force: " + minGforce[dev].ToString() + " G. (-3%). ";
                }
                else if (minGforce[dev] < 0.65)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "G-force was a bit Low: " + minGforce[dev].ToString() + " G. (-1%). ";
                }
                else if (minGforce[dev] < 0.7)
                {
                    warn = warn + 1;
                    remarks[dev] = remarks[dev] + "G-force warning: " + minGforce[dev].ToString() + " G. ";
                }
                // Math.Abs makes left and right bank count the same. Example: -47° costs 5%, and
                // 42° is a warning.
                if (Math.Abs(maxBanking[dev]) > 45)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Excessive Banking: " + Math.Round(maxBanking[dev]).ToString() + "° (-5%). ";
                }
                else if (Math.Abs(maxBanking[dev]) > 40)
                {
                    warn = warn + 1;
                    remarks[dev] = remarks[dev] + "Warning Banking: " + Math.Round(maxBanking[dev]).ToString() + "°. ";
                }
                // Vertical-speed limits scale with the aircraft's top IAS: under 150 Kt the limit
                // is ±2000 Ft/m, under 200 Kt ±3000 Ft/m, otherwise ±7000 Ft/m.
                int vsmax = 7000;
                int vsmin = -7000;
                // Example: a maximum IAS of 180 Kt sets the limit to ±3000 Ft/m, so a 3,200 Ft/m
                // climb costs 5%.
                if (maxIas < 150)
                {
                    vsmax = 2000;
                    vsmin = -2000;
                }
                else if (maxIas < 200)
                {
                    vsmax = 3000;
                    vsmin = -3000;
                }
                // A phase can lose 5% for the climb limit and 5% for the descent limit, since the
                // two tests are independent.
                if (maxVspeed[dev] > vsmax)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Excessive Vertical speed: " + Math.Round(maxVspeed[dev]).ToString() + " Ft/m. (-5%). ";
                }
                if (minVspeed[dev] < vsmin)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Excessive Vertical speed: " + Math.Round(minVspeed[dev]).ToString() + " Ft/m. (-5%). ";
                }
                if (dev == 7)
                {
                    // Glideslope peaks above 3 or vertical-speed peaks above 4 mark the landing as
                    // unstable.
                    if (gsPeak > 3 || vspPeak > 4)
                    {
                        score = score - 5;
                        remarks[dev] = remarks[dev] + "The Landing was Unstable (-5%). ";
                    }
                    // The landing-roll deviation is used without conversion, unlike the take-off
                    // value, and is printed in feet.
                    double deviationMf = deviationLandingRoll;
                    // The landing-roll allowance is 20 Ft. Example: 45 Ft deviation is in the ">
                    // 40" band (-3%) and is reported as 25 Ft outside the limit.
                    double deviationEai = 20;
                    if (deviationMf > 50)
                    {
                        score = score - 5;
                        remarks[dev] = remarks[dev] + "Deviation from center line was very far outside the limit: " + (deviationMf - deviationEai).ToString() + " Ft. (-5%). ";
                    }
                    else if (deviationMf > 40)
                    {
                        score = score - 3;
                        remarks[dev] = remarks[dev] + "Deviation from center line was far outside the limit: " + (deviationMf - deviationEai).ToString() + " Ft. (-3%). ";
                    }
                    else if (deviationMf > 30)
                    {
                        score = score - 2;
                        remarks[dev] = remarks[dev] + "Deviation from center line considerably outside the limit: " + (deviationMf - deviationEai).ToString() + " Ft. (-2%). ";
                    }
                    else if (deviationMf > 20)
                    {
                        score = score - 1;
                        remarks[dev] = remarks[dev] + "Deviation from center line was " + (deviationMf - deviationEai).ToString() + " Ft. outside the limit (-1%). ";
                    }
                }
                // After slot 11 the loop ends, leaving dev at 12 until it is set back below.
                dev ++;
            }
            // From here on dev stays 7, so touchdown and hard-landing remarks go to the Landing
            // slot.
            dev = 7; // Landing
            // factLandingSpeed gathers the touchdown rating, and, in the second placement branch,
            // the aiming-point text as well.
            string factLandingSpeed = "";
            // factLanding holds the aiming-point text from the first placement branch. It is
            // printed after the touchdown rating.
            string factLanding = "";
            // The sign of vstB is kept for display, so a descent rate prints as negative while it
            // is graded by size.
            double vstdIasSpeed = 0;
            // Only the size of the touchdown rate is graded. The printed value keeps vstB's sign.
            vstdIasSpeed = Math.Abs(vstB);


            // The same tijd as the earlier log line is used, since it was last refreshed before
            // the scoring loop.
            File.AppendAllText(@"temp\Log.txt", (tijd) + " TDinfo zeropoint: " + zeroTdPoint.ToString() + ", tdpoint: " + tdPoint.ToString() + Environment.NewLine);
            // A zeroTdPoint of 1000 marks "no aiming point known", and touchdown placement is then
            // not judged. Offsets are in nautical miles, positive meaning before the aiming point.
            // The outer bands are tested first, so the ±1% bands only catch smaller offsets.
            // Example: 0.20 Nm early is 370 M (about 1,215 Ft) and costs 1%.
            if (navlat1set == false && zeroTdPoint != 1000)
            {
                // Example: zeroTdPoint 0.50 and tdPoint 0.75 are 0.25 Nm early, past the 0.22
                // limit. That costs 3% and is printed as 463 M and about 1,519 Ft.
                if (tdPoint > zeroTdPoint + 0.22)
                {
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "The Landing was way before the TouchDown Zone, ~" + (Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852)))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-3%). ";
                }
                else if (tdPoint < zeroTdPoint - 0.35)
                {
                    // Landing past the aiming point makes tdPoint smaller. A drop of more than
                    // 0.35 Nm, about 648 M, costs 3%.
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "The landing was well beyond the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-3%). ";
                }
                else if (tdPoint > zeroTdPoint + 0.18)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "The Landing was before the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-1%). ";
                }
                else if (tdPoint < zeroTdPoint - 0.24)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "The landing was beyond the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-1%). ";
                }
                else if (tdPoint >= zeroTdPoint - 0.03 && tdPoint <= zeroTdPoint + 0.03)
                {
                    // Within ±0.03 Nm, about 56 M, the landing counts as at the aiming point and
                    // costs nothing.
                    factLanding = "The landing took place at the Aiming Point, ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852))).ToString() + " M. ~ " + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point. ";
                }
                else
                {
                    // Offsets between the aiming-point window and the penalty bands are described
                    // as in the touchdown zone, with no deduction.
                    factLanding = "The Landing was in the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint - zeroTdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round((((tdPoint - zeroTdPoint) * 1852) * 3.2808399))) + " Ft. from Aiming point. ";
                }

                // The landing altimeter check runs only in this branch.
                if (QNHatcL - QNHlanding > 2 || QNHatcL - QNHlanding < -2)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "Altimeter was incorrect (-1%). ";
                }
            }
            else if (zeroTdPoint != 1000)
            {
                // In this branch tdPoint is already the offset from the aiming point, so no zero
                // point is subtracted. Beyond 0.35 Nm late or 0.22 Nm early costs 3%.
                if (tdPoint < -0.35)
                {
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "The landing was well beyond the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-3%). ";
                }
                else if (tdPoint > 0.22)
                {
                    score = score - 3;
                    remarks[dev] = remarks[dev] + "The Landing was way before the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-3%). ";
                }
                else if (tdPoint < -0.24)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "The landing was beyond the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-1%). ";
                }
                else if (tdPoint > 0.18)
                {
                    score = score - 1;
                    remarks[dev] = remarks[dev] + "The Landing was before the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint) * 1852) * 3.2808399)) + " Ft. from Aiming point (-1%). ";
                }
                else if (tdPoint >= -0.03 && tdPoint <= 0.03)
                {
                    // Here the placement text goes into factLandingSpeed, so the touchdown rating
                    // below is appended after it instead of before.
                    factLandingSpeed = "Excellent, the landing took place at the Aiming Point, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round(((tdPoint) * 1852) * 3.2808399)) + " Ft. ";
                }
                else
                {
                    factLandingSpeed = "The Landing was in the TouchDown Zone, ~" + Math.Abs(Math.Round(((tdPoint) * 1852))).ToString() + " M.  ~" + Math.Abs(Math.Round((((tdPoint) * 1852) * 3.2808399))) + " Ft. from Aiming point. ";
                }
            }

            // Hard-landing bands loosen with aircraft speed (maximum IAS above 200, above 160,
            // above 130, otherwise). Example: at 180 Kt maximum IAS, 420 Ft/m is "firm", 460 Ft/m
            // costs 2% and above 550 Ft/m costs 5%.
            if (maxIas > 200)
            {
                // For the fastest class: above 600 Ft/m costs 5%, above 500 costs 2%, and 500 or
                // less gets a rating from firm to very gentle.
                if (vstdIasSpeed > 600)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Landing was very hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + "G (-5%). ";
                }
                else
                if (vstdIasSpeed > 500)
                {
                    score = score - 2;
                    remarks[dev] = remarks[dev] + "Landing was too hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + "G (-2%). ";
                }
                else
                if (vstdIasSpeed > 400)
                {
                    // The ratings firm, good, soft and very gentle do not affect score. They only
                    // feed the result text.
                    factLandingSpeed = factLandingSpeed + "TouchDown was firm " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 300)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was good " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 200)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was soft " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed <= 200)
                {
                    // This final test catches every remaining rate, so one rating is always chosen
                    // when no penalty was given.
                    factLandingSpeed = factLandingSpeed + "TouchDown was very gentle " + vstB.ToString() + " Ft/m. ";
                }

                // The G value is added to the fact text only when no penalty was given, since the
                // penalty remark already includes it.
                if (vstdIasSpeed <= 500) factLandingSpeed = factLandingSpeed + Math.Round((Double)gforceMax, 2).ToString() + " G. ";
            }
            else if (maxIas > 160)
            {
                // For aircraft with a maximum IAS of 161 to 200 Kt, each band is 50 Ft/m lower
                // than in the fastest class.
                if (vstdIasSpeed > 550)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Landing was very hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + "G. (-5%). ";
                }
                else
                if (vstdIasSpeed > 450)
                {
                    score = score - 2;
                    remarks[dev] = remarks[dev] + "Landing was too hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + "G. (-2%). ";
                }
                else
                if (vstdIasSpeed > 350)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was firm " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 250)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was good " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 150)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was soft " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed <= 150)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was very gentle " + vstB.ToString() + " Ft/m. ";
                }

                // The G value is added only when no penalty was given, matching the 450 Ft/m
                // penalty threshold of this class.
                if (vstdIasSpeed <= 450) factLandingSpeed = factLandingSpeed + Math.Round((Double)gforceMax, 2).ToString() + " G. ";
            }
            else if (maxIas > 130)
            {
                // For a maximum IAS of 131 to 160 Kt, the penalty bands start at 400 and 500 Ft/m.
                if (vstdIasSpeed > 500)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Landing was very hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + " G. (-5%). ";
                }
                else
                if (vstdIasSpeed > 400)
                {
                    score = score - 2;
                    remarks[dev] = remarks[dev] + "Landing was too hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + " G. (-2%). ";
                }
                else
                if (vstdIasSpeed > 300)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was firm " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 200)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was good " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 100)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was soft " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed <= 100)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was very gentle " + vstB.ToString() + " Ft/m. ";
                }
                if (vstdIasSpeed <= 400) factLandingSpeed = factLandingSpeed + Math.Round((Double)gforceMax, 2).ToString() + " G. ";
            }
            else
            {
                // The slowest class, 130 Kt or less, uses the tightest bands: 350 and 450 Ft/m.
                if (vstdIasSpeed > 450)
                {
                    score = score - 5;
                    remarks[dev] = remarks[dev] + "Landing was very hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + " G. (-5%). ";
                }
                else
                if (vstdIasSpeed > 350)
                {
                    score = score - 2;
                    remarks[dev] = remarks[dev] + "Landing was too hard " + vstB.ToString() + " Ft/m. " + Math.Round((Double)gforceMax, 2).ToString() + " G. (-2%). ";
                }
                else
                if (vstdIasSpeed > 250)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was firm " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 150)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was good " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed > 50)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was soft " + vstB.ToString() + " Ft/m. ";
                }
                else if (vstdIasSpeed <= 50)
                {
                    factLandingSpeed = factLandingSpeed + "TouchDown was very gentle " + vstB.ToString() + " Ft/m. ";
                }
                if (vstdIasSpeed <= 350) factLandingSpeed = factLandingSpeed + Math.Round((Double)gforceMax, 2).ToString() + " G. ";
            }
            // timeTD collects the schedule sentence, which is added to the end of the result box.
            string timeTD = "";
            // The schedule and end-of-flight checks are skipped for a return to the departure
            // airport. The duration labels are parsed as times of day, and a parse failure is only
            // logged. Being early counts as on schedule. Lateness of 16 to 29 minutes is "slightly
            // behind", 30 to 50 minutes "behind", and more than 50 minutes costs 1%.
            if (icaoDep != icaoDes)
            {
                try
                {

                    // Both labels must parse as times of day once spaces are removed. The
                    // difference is the actual flight time minus the planned one.
                    TimeSpan difTime = Convert.ToDateTime(lblFlightduration.Text.Replace(" ", "")) - Convert.ToDateTime(lblETE.Text.Replace(" ", ""));
                    // The cast to int drops the fraction, so 15.9 minutes becomes 15 and still
                    // counts as on schedule.
                    int timeOff = (int)difTime.TotalMinutes;
                    if (timeOff < 16)
                    {
                        timeTD = timeTD + "\nThe flight was on Schedule. ";
                    }
                    else
                   if (timeOff > 50)
                    {
                        score = score - 1;
                        // The schedule penalty is recorded in slot 9, so it shows in the At the
                        // Gate box.
                        remarks[9] = remarks[9] + "The flight was " + timeOff.ToString() + " minutes behind Schedule (-1%). ";
                    }
                    else
                   if (timeOff > 29)
                    {
                        timeTD = timeTD + "\nThe flight was " + timeOff.ToString() + " minutes behind Schedule. ";
                    }
                    else
                   if (timeOff > 15)
                    {
                        timeTD = timeTD + "\nThe flight was slightly behind Schedule: " + timeOff.ToString() + " minutes. ";
                    }
                }
                catch
                {
                    // Parse failures leave timeTD empty, so the result box just omits the schedule
                    // sentence.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " On Schedule error " + Environment.NewLine);
                }

                // This checks the label wording: "Not" in the spoilers or flaps text means they
                // were left extended at the gate.
                if (lblSpoilersin.Text.Contains("Not"))
                {
                    // Both gate checks sit inside the departure-differs test, so a flight back to
                    // its own airport skips them.
                    score = score - 1;
                    remarks[9] = remarks[9] + "Spoilers not Retracted (-1%). ";
                }
                if (lblFlapsup.Text.Contains("Not"))
                {
                    score = score - 1;
                    remarks[9] = remarks[9] + "Flaps not Retracted (-1%). ";
                }
            }

            // remarkAlright stays true unless the issues branch below clears it.
            bool remarkAlright = true;
            // Empty remarks become "None". Every later colour and verdict test compares against
            // this exact text.
            for (dev = 0; dev < 12; dev++)
            {
                // Slot 0 is filled as well, although no box on page 2 draws it.
                if (remarks[dev] == null) remarks[dev] = "None";
            }
            // tstr ends the verdict sentence: ". " without warnings, otherwise a clause counting
            // them.
            string tstr = ". ";
            if (warn == 1)
            {
                tstr = " and jou have 1 Warning";
            }
            else if (warn > 1)
            {
                tstr = " and you have " + warn.ToString() + " Warnings";
            }

            // Issues only in taxi out, taxi in or the gate (or a landing remark starting "Tou")
            // count as minor. Any other phase remark leads to the "Issues" wording.
            if ((remarks[1] != "None" || remarks[8] != "None" || remarks[9] != "None") && remarks[2] == "None" &&
                remarks[3] == "None" && remarks[4] == "None" && remarks[5] == "None" && remarks[6] == "None" 
                && (remarks[7] == "None" || remarks[7].Substring(0, 3) == "Tou"))
            {
                // When the crash value is neither 0 nor 1 and aircrash is false, no verdict is
                // added in this branch.
                if (MainForm.Crash.Value == 0)
                {
                    depreport = depreport + "Except Minor Issues the Flight was Uneventful" + tstr;
                }
                else if (aircrash)
                {
                    depreport = depreport + "You crashed the Plane in the air and you're dead. ";
                }
                else if (MainForm.Crash.Value == 1)
                {
                    depreport = depreport + "You crashed the Aircraft. ";
                }
            }
            else if (remarks[2] != "None" || remarks[3] != "None" || remarks[4] != "None" || remarks[5] != "None" || remarks[6] != "None" || (remarks[7] != "None" && remarks[7].Substring(0, 3) != "Tou"))
            {
                // The || chain tests remarks[7] for "None" first, so Substring only runs on a real
                // remark of at least three characters.
                remarkAlright = false;
                if (aircrash)
                {
                    depreport = depreport + "You crashed the Plane in the air and you're dead. ";
                }
                else if (MainForm.Crash.Value == 1)
                {
                    depreport = depreport + "You crashed the Aircraft. ";
                }
                else if (!seriousIssues)
                {
                    depreport = depreport + "The Flight had some Issues" + tstr;
                }
                else
                {
                    depreport = depreport + "The Flight had some Serious Issues" + tstr;
                }

            }
            else if (remarkAlright)
            {
                // This branch is reached only when slots 1 to 9 hold no remark other than a
                // landing remark starting "Tou". It adds no crash wording.
                depreport = depreport + "The Flight was Uneventful" + tstr;
            }

            // The summary box is filled before the text, so the wrapped sentence is drawn on top
            // of the light blue background.
            gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            // Set some additional properties
            tf.DrawString(depreport, font8, XBrushes.Black, rect, XStringFormats.TopLeft);


            
            // pageNum1 is the phase slot shown by the current box. It indexes light, remarks and
            // the per-phase speed arrays.
            int pageNum1 = 1;
            // The first phase box starts at Y 130, just under the summary box, which ends at Y
            // 105.
            Position_X = Offset_X;
            Position_Y = 130;
            // width1 is the X of the remarks column, 325 points from the left edge. The boxes are
            // 270 wide, so they end at X 595.
            int width1 = 325;
            // A phase with no recorded lights shows "All off".
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";

            // For an air start, taxi out shows NA and remarks 1 and 2 are replaced outright. Any
            // penalties already added for those slots stay in score, and 1% more is taken.
            if (label69.Text == "Started in the air at :")
            {
                // "NA" replaces the light text so the row shows that no taxi happened.
                light[pageNum1] = "NA";
                gfx1.DrawString("Started in the air", font14, XBrushes.Black, Position_X, (Position_Y - 5));
                remarks[1] = "You started in the air (-1%). ";
                remarks[2] = "You started in the air. ";

                // This extra point comes on top of any taxi-out deductions already counted for
                // slots 1 and 2.
                score = score - 1;
            }
            else
            {
                // Only the title differs between the two cases. The lights row below is drawn
                // either way.
                gfx1.DrawString("Taxi Out", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            }
            // The padded labels in dg1 keep the colons in one column, because every label is
            // filled to the same width.
            gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
            if (label69.Text == "Started in the air at :")
                gfx1.DrawString("Started in the air at      : " + lblTaxiout.Text.Replace(" ", ""), dg1, XBrushes.Black, Position_X, Position_Y + 20);
            else
            {
                // enginestartPark chooses "Taxi Out at" when true and "Push Back at" otherwise.
                if (enginestartPark == true)
                    gfx1.DrawString("Taxi Out at                : " + lblTaxiout.Text.Replace(" ", ""), dg1, XBrushes.Black, Position_X, Position_Y + 20);
                else
                    gfx1.DrawString("Push Back at               : " + lblTaxiout.Text.Replace(" ", ""), dg1, XBrushes.Black, Position_X, Position_Y + 20);

                // The maximum taxi speed row is drawn only for a ground start.
                gfx1.DrawString("Maximum Taxi Speed         : " + maxGspeed[pageNum1].ToString() + " Knt. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);
            }

            // fonln matches fontLeg and is used for every "Remarks:" caption on page 2.
            XFont fonln = new XFont("Calibri", 12, XFontStyle.Bold);
            // The caption sits on the same line as the phase title, 5 points above the box top.
            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));

            // Create string formatter
            tf = new XTextFormatter(gfx1);

            // define a rectangle in which the text should be formatted
            rect = new XRect(width1, (Position_Y + 2), 270, 30);

            // Light blue means no remarks for the phase. Pink means at least one.
            if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            // Position_Y moves down by each box's height plus a gap, so changing a box height
            // means changing the next step too.
            pageNum1 = 2;               
            Position_X = Offset_X;
            // Position_Y steps by 60 here because the taxi-out box is 30 high and is followed by a
            // 30-point gap.
            Position_Y = Position_Y + 60;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";

            // For an air start the TakeOff title still shows, with "No Info" below it.
            gfx1.DrawString("TakeOff", font14, XBrushes.Black, Position_X, (Position_Y - 5));

            // Air starts skip all take-off details, and remarks[2] was already set to the
            // air-start text above.
            if (label69.Text != "Started in the air at :")
            {
                gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
                gfx1.DrawString("Take Off at                : " + takeOffTimeDebrief, dg1, XBrushes.Black, Position_X, Position_Y + 20);

                // The same flap and gear splits as page 1 are repeated here for the take-off box.
                longtime2 = "";
                takeofpdf = lblFlapup.Text;
                if (takeofpdf.Length > 12 && takeofpdf.Contains(":"))
                {
                    longtime2 = takeofpdf.Substring(0, 12);
                    longtime2 = longtime2.Replace(" ", "");
                    takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
                }
                gfx1.DrawString("Flaps Up at                : " + longtime2 + takeofpdf, dg1, XBrushes.Black, Position_X, Position_Y + 30);

                longtime2 = "";
                takeofpdf = lblGearup.Text;
                if (takeofpdf.Length > 12 && !takeofpdf.Contains("Fix"))
                {
                    longtime2 = takeofpdf.Substring(0, 12);
                    longtime2 = longtime2.Replace(" ", "");
                    takeofpdf = takeofpdf.Substring(12, (takeofpdf.Length - 12));
                }
                gfx1.DrawString("Gear Up at                 : " + longtime2 + takeofpdf, dg1, XBrushes.Black, Position_X, Position_Y + 40);

                // Each speed row prints ground speed maximum and minimum, then IAS maximum and
                // minimum, for this slot.
                gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                    minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 50);

                gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                    minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 60);

                // Pitch uses maxPitc and minPitc as stored. Bank is rounded to whole degrees.
                gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                     maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 70);



            }
            else
            {
                gfx1.DrawString("No Info", dg1, XBrushes.Black, Position_X, Position_Y + 10);
            }

            // The take-off remark box is 70 high, taller than the others, because it can hold
            // flap, gear, light and deviation remarks together.
            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));

           

            // rect is reused for each box. Only X, Y and height change between phases.
            rect = new XRect(width1, (Position_Y + 2), 270, 70);

            // The box colour depends only on whether the remark is still exactly "None".
            if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            pageNum1 = 3;
            Position_X = Offset_X;
            // The step of 100 covers the 70-high take-off box plus a 30-point gap.
            Position_Y = Position_Y + 100;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            // The climb title is drawn even when no climb box follows.
            gfx1.DrawString("Climb Out", font14, XBrushes.Black, Position_X, (Position_Y - 5));

            // Below 10,000 Ft the climb lights line shows this text instead of lights.
            if (maxIalt < 10000) light[pageNum1] = "Plane was not above FL100";

            // A zero maximum ground speed in the climb slot means no separate climb was logged, so
            // no climb box is drawn.
            if (maxGspeed[pageNum1] > 0)
            {
                // For a climb that stayed below 10,000 Ft, this row shows the text set just above
                // instead of a light list.
                gfx1.DrawString("Lights On Above FL100      : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
                gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                    minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 20);
                gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                    minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);
                gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                     maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 40);

                gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
                rect = new XRect(width1, (Position_Y + 2), 270, 40);

                if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
                else gfx1.DrawRectangle(XBrushes.Pink, rect);

                // Set some additional properties
                tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);
            }
            else 
            {
                // The blue note takes the climb box's place. Position_Y still advances by 70
                // below.
                gfx1.DrawString("Due to a low cruising altitude Climb Out was in TakeOff phase. ", dg1, XBrushes.Blue, Position_X, Position_Y + 10);
            }
            pageNum1 = 4;              
            Position_X = Offset_X;
            // Cruise starts 70 below the climb row, whether or not the climb box was drawn.
            Position_Y = Position_Y + 70;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";

            // Without a reached cruise, the box prints NA and is always pink, holding the "not
            // reached" remark set above.
            if (lblCruisereached.Text != "Not Reached" && lblCruisereached.Text != "")
            {
                // The cruise box is drawn when the cruise label holds a time, meaning neither "Not
                // Reached" nor empty.
                gfx1.DrawString("Cruise", font14, XBrushes.Black, Position_X, (Position_Y - 5));

                gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
                gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                    minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 20);
                gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                    minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);
                gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                     maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 40);

                gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
                rect = new XRect(width1, (Position_Y + 2), 270, 40);

                // remarks[4] is the same slot as pageNum1 here.
                if (remarks[4] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
                else gfx1.DrawRectangle(XBrushes.Pink, rect);

                // Set some additional properties
                tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);
            }
            else
            {
                // When cruise was not reached, every detail row prints NA.
                gfx1.DrawString("Cruise", font14, XBrushes.Black, Position_X, (Position_Y - 5));
                gfx1.DrawString("Lights On                  : NA", dg1, XBrushes.Black, Position_X, Position_Y + 10);
                gfx1.DrawString("Speed Max, Min             : NA", dg1, XBrushes.Black, Position_X, Position_Y + 20);
                gfx1.DrawString("Vertical Speed Max, Min    : NA", dg1, XBrushes.Black, Position_X, Position_Y + 30);
                gfx1.DrawString("Pitch, Bank and G Max, Min : NA", dg1, XBrushes.Black, Position_X, Position_Y + 40);

                gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
                rect = new XRect(width1, (Position_Y + 2), 270, 40);

                // The box is pink here without a test, because this branch implies the "not
                // reached" remark.
                gfx1.DrawRectangle(XBrushes.Pink, rect);

                // Set some additional properties
                tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);
            }

            pageNum1 = 5;              
            Position_X = Offset_X;
            // Descent starts 70 below cruise.
            Position_Y = Position_Y + 70;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            gfx1.DrawString("Descent", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            // Descent details appear only for flights that went above 10,000 Ft, the same
            // condition the descent light checks use.
            if (maxIalt > 10000)
            {
                gfx1.DrawString("Lights On Above FL100      : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
                gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                    minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 20);
                gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                    minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);
                gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                     maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 40);

                gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
                rect = new XRect(width1, (Position_Y + 2), 270, 40);

                if (remarks[5] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
                else gfx1.DrawRectangle(XBrushes.Pink, rect);

                // Set some additional properties
                tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);
            }
            else
            {
                // Below FL100 the maximum altitude is shown in blue, rounded and with group
                // separators.
                gfx1.DrawString("Aircraft altitude was not above FL100, Maximum altitude was: "
                    + string.Format("{0:N0}", Math.Round(maxIalt)) + " Feet.", dg1, XBrushes.Blue, Position_X, Position_Y + 10);
            }
            pageNum1 = 6;               
            Position_X = Offset_X;
            // The approach box is always drawn, with eight rows and a 70-high remark box.
            Position_Y = Position_Y + 70;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            gfx1.DrawString("Approach", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            // The subtitle is padded with spaces so it starts to the right of the Approach title
            // on the same line.
            gfx1.DrawString("                             (Below FL100)", dg1, XBrushes.Black, Position_X, (Position_Y - 5));
            gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
            // maxSpeedUnder holds the highest IAS under FL100 for this slot, the same value the
            // speed-restriction bands test.
            gfx1.DrawString("Maximum Speed              : " + maxSpeedUnder[pageNum1].ToString() + " Knt. IAS", dg1, XBrushes.Black,
                Position_X, Position_Y + 20);
            // The gear-down time is the same label text as on page 1.
            gfx1.DrawString("Gear Down                  : " + lblGearDown.Text, dg1, XBrushes.Black,
                Position_X, Position_Y + 30);
            gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 40);
            gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 50);
            gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                 maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 60);
            // The landing clearance time is printed as stored, with its spaces kept.
            gfx1.DrawString("Cleared for Landing at     : " + atccleartimelanding, dg1, XBrushes.Black,
                Position_X, Position_Y + 70);

            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
            rect = new XRect(width1, (Position_Y + 2), 270, 70);

            if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            pageNum1 = 7;               
            Position_X = Offset_X;
            // The step of 100 again covers a 70-high box plus gap.
            Position_Y = Position_Y + 100;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            gfx1.DrawString("Landing", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
            gfx1.DrawString("Speed Max, Min             : " + "Gsp " + maxGspeed[pageNum1].ToString() + " " +
                minGspeed[pageNum1].ToString() + " Ias " + maxIaspeed[pageNum1].ToString() + " " + minIaspeed[pageNum1].ToString(), dg1, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString("Vertical Speed Max, Min    : " + maxVspeed[pageNum1].ToString() + " " +
                minVspeed[pageNum1].ToString() + " Ft/m. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);
            gfx1.DrawString("Pitch, Bank and G Max, Min : " + maxPitc[pageNum1].ToString() + "° " + minPitc[pageNum1].ToString() + "° " + Math.Round(maxBanking[pageNum1]).ToString() + "° " +
                 maxGforce[pageNum1].ToString() + "G " + minGforce[pageNum1].ToString() + "G", dg1, XBrushes.Black, Position_X, Position_Y + 40);

            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
            rect = new XRect(width1, (Position_Y + 2), 270, 40);

            if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            pageNum1 = 8;               
            Position_X = Offset_X;
            // Taxi In starts 70 below Landing, whose remark box is 40 high.
            Position_Y = Position_Y + 70;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            gfx1.DrawString("Taxi In", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            gfx1.DrawString("Lights On                  : " + light[pageNum1], dg1, XBrushes.Black, Position_X, Position_Y + 10);
            // taxiinlocal is printed as stored, unlike the page-1 taxi-in time.
            gfx1.DrawString("Taxi In at                 : " + taxiinlocal, dg1, XBrushes.Black, Position_X,Position_Y + 20);
            // The taxi-in maximum speed is the same value the 35-knot check used.
            gfx1.DrawString("Maximum Taxi Speed         : " + maxGspeed[pageNum1].ToString() + " Knt. ", dg1, XBrushes.Black, Position_X, Position_Y + 30);

            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
            rect = new XRect(width1, (Position_Y + 2), 270, 30);

            if (remarks[8] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            pageNum1 = 9;                
            Position_X = Offset_X;
            // At the Gate follows 60 below Taxi In, since both boxes are 30 high.
            Position_Y = Position_Y + 60;
            if (light[pageNum1] == null || light[pageNum1] == "") light[pageNum1] = "All off";
            gfx1.DrawString("At the Gate", font14, XBrushes.Black, Position_X, (Position_Y - 5));
            // light[9] is the same slot as pageNum1 here.
            gfx1.DrawString("Lights On                  : " + light[9], dg1, XBrushes.Black, Position_X, Position_Y + 10);
            // atTheGate is printed as stored.
            gfx1.DrawString("At the gate                : " + atTheGate, dg1, XBrushes.Black, Position_X, Position_Y + 20);
            gfx1.DrawString("Engines Shut Down at       : " + lblEngine1Shut.Text.Replace(" ", ""), dg1, XBrushes.Black, Position_X, Position_Y + 30);

            gfx1.DrawString("Remarks:", fonln, XBrushes.Black, width1, (Position_Y - 5));
            rect = new XRect(width1, (Position_Y + 2), 270, 30);

            if (remarks[pageNum1] == "None") gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            else gfx1.DrawRectangle(XBrushes.Pink, rect);

            // Set some additional properties
            tf.DrawString(remarks[pageNum1], font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            // The Flight Result box starts at Y 790 and ends at 840, just inside the 842-point
            // page.
            Position_Y = Position_Y + 60;
            // The result box spans 534 points, the same width as the summary box at the top.
            rect = new XRect(Position_X, Position_Y, 534, 50);

            // The "Flight Result:" caption sits 5 points above the box.
            gfx1.DrawString("Flight Result:", fonln, XBrushes.Black, Position_X, Position_Y - 5);
            gfx1.DrawRectangle(XBrushes.LightBlue, rect);
            // finalDebrief is built from the verdict band, then the landing facts, the schedule
            // text and the score.
            string finalDebrief = "";
            // "dead" has to be tested first, because that message also contains "crash". Either
            // one forces the score to 0.
            if (depreport.Contains("dead"))
            {
                // A crash sets the score to 0 before the bands, so the score line always reads 0%.
                score = 0;
                finalDebrief = "You crashed the plane! Condolences to the relatives. ";
            }
            else
            if (depreport.Contains("crash"))
            {
                // "crash" matches both crash verdicts, but the "dead" text is caught first by the
                // test above.
                score = 0;
                finalDebrief = "You crashed the plane! You need to find a new job. ";
            }
            else
            if (score < 50)
            {
                // Below 50 the message grounds the pilot for a month, which also covers negative
                // scores, since clamping happens after this.
                finalDebrief = "What a Terrible Performance! You are grounded for one month. ";
            }
            else if (score < 60)
            {
                finalDebrief = "What a Very Poor Performance! You are grounded for two weeks. ";
            }
            else if (score < 70)
            {
                finalDebrief = "What a Poor Performance! You are grounded for one week. ";
            }
            else if (score < 75)
            {
                finalDebrief = "The performance of this Flight was below Minimum. ";
            }
            else if (score < 80)
            {
                // Example: a score of 78 falls in the 75 to 79 band, "Minimum".
                finalDebrief = "The performance of this Flight was Minimum. ";
            }
            else if (score < 85)
            {
                finalDebrief = "The performance of this Flight was below Average. ";
            }
            else if (score < 90)
            {
                finalDebrief = "The performance of this Flight was Avarage. ";
            }
            else if (score < 95)
            {
                // Example: a score of 92 is "above Average".
                finalDebrief = "Well done. The performance of this Flight was above Average. ";
            }
            else if (score < 97)
            {
                finalDebrief = "You did a splendid job. The performance of this Flight was Good. ";
            }
            else if (score < 99)
            {
                finalDebrief = "You did a Fantastic job. The performance of this Flight was Very Good. ";
            }
            else if (score < 100)
            {
                finalDebrief = "You did a Fantastic job. The performance of this Flight was almost Perfect. ";
            }
            else if (score < 101)
            {
                // This band holds exactly 100. Scores above 100 match no band and leave
                // finalDebrief empty before the facts are added.
                finalDebrief = "You did an absolutely Fantastic job. The performance of this Flight was Excelent. ";
            }
            // The score is clamped after the message is chosen, so a negative score still falls in
            // the "< 50" band.
            if (score < 0) score = 0;
            if (factLandingSpeed.Contains("Tou") || factLandingSpeed.Contains("Excelent"))
            {
                finalDebrief = finalDebrief + " \n" + factLandingSpeed + factLanding + timeTD;
            }
            else 
                finalDebrief = finalDebrief + " \n" + factLandingSpeed + factLanding + timeTD;
            
            // The score is printed after clamping, so a negative total prints as 0%.
            finalDebrief = finalDebrief + "\n\nYour score for this flight is: " + score.ToString() + "%. ";
            // tf still belongs to page 2's gfx1 here, so the result text wraps inside the result
            // box.
            tf.DrawString(finalDebrief, font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            // Create an empty page
            PdfPage page3 = new PdfPage();
            // Pages 3 and up are landscape, about 842 by 598 points.
            page3.Orientation = PdfSharp.PageOrientation.Landscape;
            // The width and height are swapped from page 1, so the landscape size does not depend
            // on the Orientation setting alone.
            page3.Width = XUnit.FromInch(11.7);
            page3.Height = XUnit.FromInch(8.3);
            page3.Rotate = 0;
            document.Pages.Add(page3);

            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 3 " + Environment.NewLine);
            groupBox4.Text = "Generate page 3";
            // From here on gfx1 draws on page 3. tf is left bound to page 2 until it is rebuilt
            // for the METAR box.
            gfx1 = XGraphics.FromPdfPage(page3);
            gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
            imageDebrief1 = XImage.FromFile(@"RR.jpg");
            // On the wider page the logo moves to X 790 and the tag to X 810.
            gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
            gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);
            // Page 3 content starts at X 40, Y 40.
            Position_X = 40;
            Position_Y = 40;
            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw landing Chart in page " + Environment.NewLine);
            // font9a (6 pt) is used for the chart legends and the detail lines on pages 3 and 4.
            XFont font9a = new XFont("Lucida Console", 6, XFontStyle.Regular);
            XFont font9b = new XFont("Lucida Console", 6, XFontStyle.Bold);

            // The trailing spaces extend the underline of font14 across the page width.
            gfx1.DrawString("Landing Chart Vertical Path                                                                                                                                                                       ", font14, XBrushes.Black, Position_X, Position_Y);
            // The yellow rectangle is drawn first, at the same size, so it sits behind the chart
            // image.
            XRect rectimg = new XRect(Position_X, (Position_Y + 15), width, height);
            gfx1.DrawRectangle(XBrushes.LightYellow, rectimg);
            // The landing vertical chart fills 780 by 100 points at Y 55.
            gfx1.DrawImage(imagesfQC1, Position_X, (Position_Y + 15), width, height);
            gfx1.DrawString("Landing Chart Horizontal Path                                                                                                                                                                  ", font14, XBrushes.Black, Position_X, (Position_Y + 130));
            // The horizontal path frame and image are 80 points high at Y 185.
            rectimg = new XRect(Position_X, (Position_Y + 145), width, (height - 20));
            gfx1.DrawRectangle(XBrushes.LightYellow, rectimg);
            gfx1.DrawImage(imagesfQCPath, Position_X, (Position_Y + 145), width, (height - 20));
            // Position_Y is moved to 10 only to place the "Landing Chart" caption at Y 288, then
            // set back to 40.
            Position_Y = 10;
            gfx1.DrawString("Landing Chart", font14, XBrushes.Black, Position_X, (Position_Y + 278));
            Position_Y = 40;
            // The legend rows are 7 points apart, which suits the 6-point font9a.
            gfx1.DrawString("Green line                     : Brakes and Vertical speed in Ft/m, 1000 Ft. line =   0 Ft/m  --- 800 Ft. line = -1000 Ft/m", font9a, XBrushes.Black, Position_X, (Position_Y + 265));
            gfx1.DrawString("Black line                     : Power in percent,                   800 Ft. line = 100%      --- 600 Ft. line =     0%", font9a, XBrushes.Black, Position_X, (Position_Y + 272));
            gfx1.DrawString("Magenta line                   : Pitch in degrees,                   600 Ft. line =  10°      --- 400 Ft. line =     0°", font9a, XBrushes.Black, Position_X, (Position_Y + 279));
            gfx1.DrawString("Red line                       : Altitude in feet AGL (RW), MSL in Flight Chart & Deviation Centre Line in feet (Horizontal Path)", font9a, XBrushes.Black, Position_X, (Position_Y + 286));
            gfx1.DrawString("Blue line                      : Indicated Air Speed in Knots & Elevator Light blue in % (Horizontal Path & Flight Chart)", font9a, XBrushes.Black, Position_X, (Position_Y + 293));
            gfx1.DrawString("Orange line                    : Groundspeed in Knots & Aileron in % (Horizontal Path & Flight Chart)", font9a, XBrushes.Black, Position_X, (Position_Y + 300));
            gfx1.DrawString("Pink line                      : Reverse thrust set & Rudder in %, 100 Ft. line = 100% (Horizontal Path)", font9a, XBrushes.Black, Position_X, (Position_Y + 307));
            // Terrain has no line swatch of its own. Its colour patch is the stacked BurlyWood
            // underscores drawn later.
            gfx1.DrawString("Brown                          : Terrain height", font9a, XBrushes.Black, Position_X, (Position_Y + 314));
            gfx1.DrawString("Green vertical line (long)     : Altitude in feet AGL (Runway) and Deviation Centre Line in feet", font9a, XBrushes.Black, Position_X, (Position_Y + 321));
            gfx1.DrawString("Green vertical line (short)    : Aiming touchdownpoint or Start of Threshhold & end of landingroll (< 25 Knt.)", font9a, XBrushes.Black, Position_X, (Position_Y + 328));
            gfx1.DrawString("Black vertical line (short)    : Decision height and idle", font9a, XBrushes.Black, Position_X, (Position_Y + 335));
            gfx1.DrawString("Green V                        : Autopilot- and Autospeed Hold- OFF", font9a, XBrushes.Black, Position_X, (Position_Y + 342));
            gfx1.DrawString("Magenta V                      : Autopilot- and Autospeed Hold- ON", font9a, XBrushes.Black, Position_X, (Position_Y + 349));

            // The Flight Chart legend column starts at X 520, beside the landing chart legend.
            Position_X = 520;
            Position_Y = 10;
            // This caption sits at Y 288, level with "Landing Chart" on the left.
            gfx1.DrawString("Flight Chart", font14, XBrushes.Black, Position_X, (Position_Y + 278));
            gfx1.DrawString("Dark Thrust line              : Auto Speed on    |   Pink Arrow  : Course ", font9a, XBrushes.Black, Position_X, (Position_Y + 293));
            gfx1.DrawString("Dark Blue IAS line            : Overspeed        |   arrow up = North     ", font9a, XBrushes.Black, Position_X, (Position_Y + 300));
            gfx1.DrawString("Dark Red Altitude line        : Auto Pilot On    |   Black Arrow : Wind   ", font9a, XBrushes.Black, Position_X, (Position_Y + 307));
            gfx1.DrawString("Blue Wind line                : 0 to 40 Knots    |   Green Arrow : Wind   ", font9a, XBrushes.Black, Position_X, (Position_Y + 314));
            gfx1.DrawString("Green G-Force line            : 1 to 3 G         |   arrow to left = Head ", font9a, XBrushes.Black, Position_X, (Position_Y + 321));
            gfx1.DrawString("Blue AOA line                 : 1 to 10, Red is Stall                     ", font9a, XBrushes.Black, Position_X, (Position_Y + 328));
            gfx1.DrawString("Bank & Rudder line            : 0° to 45°, 0 to Maximum, Rudder Dark: GearUp      ", font9a, XBrushes.Black, Position_X, (Position_Y + 335));
            gfx1.DrawString("Flap & Spoiler line           : 0° to 40°, 0 to Fully Deployed, Green Armed       ", font9a, XBrushes.Black, Position_X, (Position_Y + 342));
            gfx1.DrawString("Pink Color Areas              : Above Speed Limit, QNH false Above FL 180         ", font9a, XBrushes.Black, Position_X, (Position_Y + 349));
            gfx1.DrawString("Magenta Temperature line      : Outside temperature in C°                                             ", font9a, XBrushes.Black, Position_X, (Position_Y + 356));
            gfx1.DrawString("Blue Visiblity line           : More then 6 Nm.  Light Blue: Less then 6 Nm.      ", font9a, XBrushes.Black, Position_X, (Position_Y + 363));
            gfx1.DrawString("Light Blue Elevator line      : 0% to 50% ", font9a, XBrushes.Black, Position_X, (Position_Y + 370));
            gfx1.DrawString("Blue Elevator trim line       : 0% to 50% ", font9a, XBrushes.Black, Position_X, (Position_Y + 377));
            gfx1.DrawString("Orange Aileron line           : 0% to 50% ", font9a, XBrushes.Black, Position_X, (Position_Y + 384));
            gfx1.DrawString("Light Green two Fuel lines    : Fuel Flow per Hour, Burned Fuel in Units ", font9a, XBrushes.Black, Position_X, (Position_Y + 391));
            gfx1.DrawString("                                and in % from amount of Fuel at the start ", font9a, XBrushes.Black, Position_X, (Position_Y + 398));

            // Position_Y 8 shifts the swatches 2 points up from the legend text baseline so the
            // underscores sit at mid-line.
            Position_Y = 8;
            // These coloured underscores are the legend swatches. Their Y positions are matched by
            // hand to the legend text rows above.
            gfx1.DrawString("___", font9a, XBrushes.Black, (Position_X + 95), (Position_Y + 293));
            gfx1.DrawString("___", font9a, XBrushes.Blue, (Position_X + 95), (Position_Y + 300));
            gfx1.DrawString("___", font9a, XBrushes.DarkRed, (Position_X + 95), (Position_Y + 307));
            gfx1.DrawString("___", font9a, XBrushes.Blue, (Position_X + 95), (Position_Y + 314));
            gfx1.DrawString("___", font9a, XBrushes.Olive, (Position_X + 95), (Position_Y + 321));
            gfx1.DrawString("___", font9a, XBrushes.Blue, (Position_X + 95), (Position_Y + 328));
            // Rows with two swatches draw one colour at +80 and a second at +95.
            gfx1.DrawString("___", font9a, XBrushes.Olive, (Position_X + 80), (Position_Y + 335));
            gfx1.DrawString("___", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 335));
            gfx1.DrawString("___", font9a, XBrushes.Purple, (Position_X + 80), (Position_Y + 342));
            gfx1.DrawString("___", font9a, XBrushes.Orange, (Position_X + 95), (Position_Y + 342));
            Position_Y = 10;
            // Pink underscores stacked 1 point apart, widening from one to three, form a filled
            // wedge for the pink-areas row.
            gfx1.DrawString("  _", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 345));
            gfx1.DrawString(" __", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 346));
            gfx1.DrawString("___", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 347));
            gfx1.DrawString("___", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 348));
            gfx1.DrawString("___", font9a, XBrushes.Pink, (Position_X + 95), (Position_Y + 349));
            // After the wedge the baseline shift goes back to 8 for the remaining swatches.
            Position_Y = 8;
            gfx1.DrawString("___", font9a, XBrushes.Magenta, (Position_X + 95), (Position_Y + 356));
            gfx1.DrawString("___", font9a, XBrushes.Blue, (Position_X + 95), (Position_Y + 363));
            gfx1.DrawString("___", font9a, XBrushes.DodgerBlue, (Position_X + 95), (Position_Y + 370));
            gfx1.DrawString("___", font9a, XBrushes.Blue, (Position_X + 95), (Position_Y + 377));
            gfx1.DrawString("___", font9a, XBrushes.Orange, (Position_X + 95), (Position_Y + 384));
            gfx1.DrawString("___", font9a, XBrushes.LawnGreen, (Position_X + 95), (Position_Y + 391));
            // Position_Y 38 places the aircraft picture with its bottom at Y 477.
            Position_Y = 38;

            // If the simulator's aircraft picture cannot be loaded, the stored form picture is
            // drawn instead. The FS2020 pictures are flatter, so they are drawn at a different
            // height.
            try
            {
                // The picture is drawn at the left margin, below the landing legend.
                Position_X = 40;

                // MainForm.aircraftpicture is a file path. A missing or unreadable file throws,
                // and the catch below draws the stored picture instead.
                XImage imageAircraft = XImage.FromFile(MainForm.aircraftpicture);

                // Both sizes end at Y 477: 38 + 379 + 60 and 38 + 362 + 77.
                if (simversion == "FS2020")
                {
                    gfx1.DrawImage(imageAircraft,(Position_X + 0), (Position_Y + 379), 153, 60);
                }
                else
                {
                    gfx1.DrawImage(imageAircraft, (Position_X + 0), (Position_Y + 362), 153, 77);
                }
            }
            catch
            {
                try
                {
                    // The fallback uses the same two sizes so the picture bottom stays at Y 477.
                    if (simversion == "FS2020")
                    {
                        gfx1.DrawImage(imagesfQCPlanet, (Position_X + 0), (Position_Y + 379), 153, 60);
                    }
                    else
                    {
                        gfx1.DrawImage(imagesfQCPlanet, (Position_X + 0), (Position_Y + 362), 153, 77);
                    }
                }                   
                catch
                { 
                    // When both pictures fail, the area stays empty and only a log line records
                    // it.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw blue plane failed " + Environment.NewLine);
                }
            }

            // fontARD is 8-point Lucida Console for the airport, runway and glideslope lines
            // beside the picture.
            XFont fontARD = new XFont("Lucida Console", 8, XFontStyle.Regular);
            // With Position_Y 80, these info rows land at Y 437 to 477, 10 points apart.
            Position_Y = 80;
            Position_X = 200;

            gfx1.DrawString("Aircraft                    : " + MainForm.nameAircraft, fontARD, XBrushes.Black, Position_X, Position_Y + 357);
            // The departure details captured at take-off win. They are copied back to MainForm so
            // later text uses the airport actually departed from.
            if(TOicaoDep=="") 
            {
                // TOicaoDep being empty means no take-off airport was captured. The current
                // MainForm values are then used and kept.
                TOicaoDep = ((MainForm)f).icaoDep;
                TODepCountry = MainForm.DepCountry;
                TODepCity = MainForm.DepCity;
                TODepName = MainForm.DepName;
            }
            // After this, MainForm's departure fields hold the take-off airport even when they
            // held another airport before.
            MainForm.DepCountry = TODepCountry;
            MainForm.DepCity = TODepCity;
            MainForm.DepName = TODepName;
            // Fahrenheit is computed as °C × 9 / 5 + 32, so 20 °C prints as 68 °F.
            gfx1.DrawString("Airport Departure           : " + TOicaoDep + " - " + TODepName + ", " + TODepCity + ", " + TODepCountry + " - Elevation: " + string.Format("{0:N0}", MainForm.elevDep) + " Ft.   " + tempDep.ToString() + "°C " + (tempDep * 9 / 5 + 32).ToString() + "°F",
                            fontARD, XBrushes.Black, Position_X, (Position_Y + 367));

            // ei is an index into MainForm's parallel airport arrays, which are sorted by ICAO
            // code.
            int ei = 0;
            // && binds first: this is (not a landing back at departure, and the nearest airport is
            // the destination) or the alternate is the destination.
            if (!landingdepart && MainForm.icaoNearest == icaoDes || alternateIcao ==icaoDes)
            {
                // MainForm's destination fields are left as they are when the landing was at the
                // planned destination.
                gfx1.DrawString("Airport Destination         : " + icaoDes + " - " + MainForm.DesName + ", " + MainForm.DesCity + ", " + MainForm.DesCountry + " - Elevation: " + string.Format("{0:N0}", MainForm.elevDes) + " Ft.   " + tempTD.ToString() + "°C " + (tempTD * 9 / 5 + 32).ToString() + "°F",
                            fontARD, XBrushes.Black, Position_X, (Position_Y + 377));
            }
            else if (MainForm.icaoNearest == icaoDep || alternateIcao == icaoDep)
            {
                // The line says the flight returned to its departure airport. The destination
                // fields below are then reloaded from the lookup.
                gfx1.DrawString("Airport Destination         : Landed on Departure Airport " + icaoDep + "   " + tempTD.ToString() + "°C " + (tempTD * 9 / 5 + 32).ToString() + "°F",
                            fontARD, XBrushes.Black, Position_X, (Position_Y + 377));
                // countIcao must be sorted for BinarySearch and must contain the code. A missing
                // code gives a negative index. icaoDes is then changed, and the output file names
                // below use this changed value.
                ei = Array.BinarySearch(MainForm.countIcao, icaoDep);
                // countCtry, countCity and countName are read at the same index as countIcao, so
                // all four arrays must be in the same order.
                MainForm.DesCountry = MainForm.countCtry[ei];
                MainForm.DesCity = MainForm.countCity[ei];
                MainForm.DesName = MainForm.countName[ei];
                // From here on, the report files are named with the departure code on both sides.
                icaoDes = icaoDep;
            }
            else
            {

                gfx1.DrawString("Airport Destination         : Landed on Other Airport: " + MainForm.icaoNearest + "   " + tempTD.ToString() + "°C " + (tempTD * 9 / 5 + 32).ToString() + "°F",
                            fontARD, XBrushes.Black, Position_X, (Position_Y + 377));
                // The nearest airport at landing is looked up the same way and becomes the
                // destination.
                ei = Array.BinarySearch(MainForm.countIcao, MainForm.icaoNearest);
                MainForm.DesCountry = MainForm.countCtry[ei];
                MainForm.DesCity = MainForm.countCity[ei];
                MainForm.DesName = MainForm.countName[ei];
                // icaoDes now holds the nearest airport, so the picture and PDF file names use it.
                icaoDes = MainForm.icaoNearest;
            }
            // Lookup order for the runway file: simulator folder, then program folder. A
            // runways.xml in the working directory overrides both.
            string scenery1 = MainForm.pathfsexe + "\\runways.xml";
            // Pathexe is joined without a separator, so its value must end with a backslash for
            // the file to be found in that folder.
            if (!File.Exists(scenery1)) scenery1 = MainForm.Pathexe.Value + "runways.xml";
            if (File.Exists("runways.xml")) scenery1 = "runways.xml";
            try
            {
                // Testing for the file first means the runway line shows the missing-file text
                // instead of runway data.
                if (!File.Exists(scenery1))
                {
                    // runwayname is overwritten here, which also changes the runway shown in the
                    // weather caption below.
                    runwayname = "File runways.xml is missing";
                    gfx1.DrawString("RW Id, Length and Elevation : " + runwayname, fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                }
                else if (runwayname != "unknown" && !landingdepart)
                {
                    // Without navlat1set the alternate elevation is used, in feet. Otherwise
                    // tdElev holds metres and is converted to feet for the first figure.
                    if(!navlat1set)
                    {
                        // tdElev takes the alternate elevation in feet in this branch, and the
                        // first elevation figure prints it as feet.
                        tdElev = alternateElev;
                        // Convert.ToInt16 throws above 32,767, which the catch turns into an NA
                        // line. Example: a 10,000 Ft runway prints as 3,048 M.
                        gfx1.DrawString("RW Id, Length and Elevation : " + runwayname + " - Heading " + rwhdg + "° - " + string.Format("{0:N0}", Convert.ToInt16(lenrw)) + " Ft. " + string.Format("{0:N0}", (Convert.ToInt16(lenrw) / 3.2808399)) + " M.   " +
                        string.Format("{0:N0}", tdElev) + " Ft. " + string.Format("{0:N0}", (tdElev / 3.2808399)) + " M.", fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                    }
                    else
                    {
                        // Here tdElev is in metres and is converted to feet, and the line is
                        // marked as the touchdown zone elevation.
                        gfx1.DrawString("RW Id, Length and Elevation : " + runwayname + " - Heading " + rwhdg + "° - " + string.Format("{0:N0}", Convert.ToInt16(lenrw)) + " Ft. " + string.Format("{0:N0}", (Convert.ToInt16(lenrw) / 3.2808399)) + " M.   " +
                        string.Format("{0:N0}", (tdElev * 3.2808399)) + " Ft. " + string.Format("{0:N0}", tdElev) + " M.(TouchDown Zone)", fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                    }
                }
                else if (runwayname != "unknown" && landingdepart)
                {
                    // When landing back at the departure airport, the departure elevation is
                    // printed.
                    gfx1.DrawString("RW Id, Length and Elevation : " + runwayname + " - Heading " + rwhdg + "° - " + string.Format("{0:N0}", Convert.ToInt16(lenrw)) + " Ft. " + string.Format("{0:N0}", (Convert.ToInt16(lenrw) / 3.2808399)) + " M.  -  " +
                     string.Format("{0:N0}", MainForm.elevDep) + " Ft. " + string.Format("{0:N0}", (MainForm.elevDep / 3.2808399)) + " M.", fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                }
                else if (runwayname == "unknown")
                {
                    // An unknown runway prints only the word itself, without heading, length or
                    // elevation.
                    gfx1.DrawString("RW Id, Length and Elevation : " + runwayname, fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                }
                else
                {
                    gfx1.DrawString("RW Id, Length and Elevation : not found", fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                }
            }
            catch
            {
                if (!File.Exists(scenery1))
                {
                    // In the catch, a missing file gives the error text. Any other failure prints
                    // NA.
                    runwayname = "Error- File runways.xml is missing";
                    gfx1.DrawString("RW Id, Length and Elevation : " + runwayname, fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
                }
                else gfx1.DrawString("RW Id, Length and Elevation : NA", fontARD, XBrushes.Black, Position_X, (Position_Y + 387));
            }
            // The glideslope line depends on the exact wording of lblGlideslope, set elsewhere.
            if(lblGlideslope.Text == "Glideslope detected but not captured" && runwayname != "unknown" && slopedegrees != 0)
            {
                // runwayslope is a string (it is compared with "0" below), so the "0.00" format
                // leaves its text as it is.
                gfx1.DrawString("Glideslope not captured     : " + string.Format("{0:0.00}", runwayslope) + "°  -  ILS Freq: "
                + string.Format("{0:0.00}", ilsfreq) + "  -  ILS Id: " + ilsid + "  -  Approach Type: " + approachT, fontARD, XBrushes.Black, Position_X, (Position_Y + 397));

            }
            else if(lblGlideslope.Text == "No glideslope detected or available")
            {
                // When no glideslope was detected, both frequencies are printed: the aircraft's
                // NAV1 and the runway's ILS.
                gfx1.DrawString("Glideslope                  : Not detected or available, NAV1 Freq Plane: " + string.Format("{0:0.00}", ilsfreqPlane) +
                    "  ILS Freq RW: " + string.Format("{0:0.00}", ilsfreq) + "  -  Approach Type: " + approachT, fontARD, XBrushes.Black, Position_X, (Position_Y + 397));
            }
            else if (runwayslope != "0")
            {
                // A slope of "0" with no matching glideslope text draws no glideslope line at all.
                gfx1.DrawString("Glideslope                  : " + string.Format("{0:0.00}", runwayslope) + "°  -  ILS Freq: "
                + string.Format("{0:0.00}", ilsfreq) + "  -  ILS Id: " + ilsid + "  -  Approach Type: " + approachT, fontARD, XBrushes.Black, Position_X, (Position_Y + 397));

            }
            // Position_Y 90 places the touchdown weather block at Y 494 to 514 and the detail
            // lines below it.
            Position_X = 40;
            Position_Y = 90;
            // windtestTD starts as the touchdown wind text and is shortened only when it is long.
            string windtestTD = lblwindtd.Text;
            if (windtestTD.Length > 7 )
            {
                // Longer wind texts lose the character at index 5 before being printed.
                windtestTD = lblwindtd.Text.Remove(5, 1);
            }
            // Visibility of 0 is treated as unknown and shown as "40+". Below 10 km it is rounded
            // to 10 M. Example: 2,345 M becomes 2,340 M (1.26 Nm). Math.Round rounds halves to
            // even.
            if (visibilTD < 10000 && visibilTD != 0)
            {
                visibilTD = (Math.Round(visibilTD / 10, 0));
                visibilTD = visibilTD * 10;
                visibility = string.Format("{0:N0}", visibilTD) + " M.  " + string.Format("{0:0.00}", (visibilTD / 1852)) + " Nm.";
            }
            else if (visibilTD < 40000 && visibilTD != 0)
            {
                // Example: 15,000 M prints as "15 Km." and 8.10 Nm, since 15,000 / 1,852 is 8.099.
                visibility = string.Format("{0:N0}", (visibilTD / 1000)) + " Km.  " + string.Format("{0:0.00}", (visibilTD / 1852)) + " Nm.";
            }
            else
            {
                // A value of 40,000 M or more, or 0, prints as the fixed "40+" text.
                visibility = "40+ Km. 22+ Nm.";
            }
            // Converts hPa to inHg. Adding 0.005 before rounding to two places moves the value up
            // half a step. Example: 1013 hPa is 29.913 inHg, plus 0.005 gives 29.918, which prints
            // as 29.92.
            double inQNH = 0.029528744140143105;
            // The four strings hold the QNH values converted to inHg for the weather and cruise
            // lines.
            string cruiseQNH = "";
            string atcQNH = "";
            string landingQNH = "";
            string atclandingQNH = "";
            cruiseQNH = string.Format("{0:0.00}", (Math.Round((QNHcruise * inQNH) + .005, 2)));
            atcQNH = string.Format("{0:0.00}", (Math.Round((QNHatc * inQNH) + .005, 2)));
            landingQNH = string.Format("{0:0.00}", (Math.Round((QNHlanding * inQNH) + .005, 2)));
            atclandingQNH = string.Format("{0:0.00}", (Math.Round((QNHatcL * inQNH) + .005, 2)));

            // The dew point defaults to "NA" and is replaced only when a real value was recorded.
            string dewpoint = "NA";
            string rwtd = "";
            // 999 marks a missing dew point.
            if (dewPointTD != 999) dewpoint = dewPointTD.ToString() + "°C " + (dewPointTD * 9 / 5 + 32).ToString() + "°F";
            // rwtd stays empty for "unknown" or "NA" runways, so the caption then ends after
            // "Condition Runway".
            if (runwayname != "unknown" && runwayname != "NA") rwtd = runwayname;

            // These three captions are drawn in font12 at X 40, with values at X 150.
            gfx1.DrawString("Weather at Touchdown", font12, XBrushes.Black, Position_X, (Position_Y + 404));
            gfx1.DrawString("Precipitation", font12, XBrushes.Black, Position_X, (Position_Y + 414));
            gfx1.DrawString("Condition Runway " + rwtd, font12, XBrushes.Black, Position_X, (Position_Y + 424));
            // width1 is reused as the X position of each weather field across the row.
            width1 = 150;
            gfx1.DrawString(": " + cloudsLanding, font8, XBrushes.Black, width1, (Position_Y + 404));
            gfx1.DrawString(": " + weatherPrecipLanding, font8, XBrushes.Black, width1, (Position_Y + 414));
            gfx1.DrawString(": " + surfaceConditionLanding, font8, XBrushes.Black, width1, (Position_Y + 424));

            width1 = 220;
            gfx1.DrawString("Wind: ", font12, XBrushes.Black, width1, (Position_Y + 404));
            gfx1.DrawString("DewPoint: ", font12, XBrushes.Black, width1, (Position_Y + 414));

            width1 = 270;
            gfx1.DrawString(dewpoint, font8, XBrushes.Black, width1, (Position_Y + 414));
            width1 = 250;
            gfx1.DrawString(windtestTD + ".  ", font8, XBrushes.Black, width1, (Position_Y + 404));
            width1 = 335;
            gfx1.DrawString("Visibility: ", font12, XBrushes.Black, width1, (Position_Y + 404));
            width1 = 380;
            gfx1.DrawString(visibility, font8, XBrushes.Black, width1, (Position_Y + 404));
            width1 = 315;
            gfx1.DrawString("Temperature: ", font12, XBrushes.Black, width1, (Position_Y + 414));
            width1 = 380;
            gfx1.DrawString(tempTD.ToString() + "°C " + (tempTD * 9 / 5 + 32).ToString() + "°F", font8, XBrushes.Black, width1, (Position_Y + 414));
            width1 = 220;
            gfx1.DrawString("QNH: ", font12, XBrushes.Black, width1, (Position_Y + 424));
            width1 = 245;
            string qnhtd = "";
            // The QNH row shows the ATC value, then the aircraft's altimeter, each with its inHg
            // form.
            qnhtd = QNHatcL.ToString() + " (inHg: " + atclandingQNH + ")" + "  Altimeter: " + QNHlanding.ToString() + " (inHg: " + landingQNH + ")";
            gfx1.DrawString(qnhtd, font8, XBrushes.Black, width1, (Position_Y + 424));

            width1 = Position_X;
            // font9a is rebuilt with the same settings, so this line changes nothing visible.
            font9a = new XFont("Lucida Console", 6, XFontStyle.Regular);

            // The touchdown detail lines start at Y 529, under the weather rows.
            gfx1.DrawString("Vertical Speed at Touchdown    : " + lblVerticalTouch.Text + "  G-Force: " + lblGforceTDR.Text + "  Pitch: " + lblPitch.Text, font9a, XBrushes.Black, width1, (Position_Y + 439));
            // Ground speed in km/h is knots × 1.852, rounded. Example: 140 Kt gives 259.
            gfx1.DrawString("Speed at Landing               : " + lblTouch.Text + "      GSP: " + speedTDg.ToString() + " Knt. " + Math.Round(speedTDg * 1.852).ToString() + " Km.", font9a, XBrushes.Black, width1, (Position_Y + 446));
            // noseAll, bounceAll and landingroll are printed as stored, with no formatting.
            gfx1.DrawString("Nose Down at                   : " + noseAll, font9a, XBrushes.Black, width1, (Position_Y + 453));
            gfx1.DrawString("Bouncing                       : " + bounceAll, font9a, XBrushes.Black, width1, (Position_Y + 460));
            gfx1.DrawString("Landing Roll                   : " + landingroll, font9a, XBrushes.Black, width1, (Position_Y + 467));

            // The touchdown wind picture sits at X 455, Y 501, beside the weather rows.
            gfx1.DrawImage(imagesfQC3, 455, (Position_Y + 411), 40, 40);
            gfx1.DrawString("Wind at TD", font10, XBrushes.Black, 495, (Position_Y + 446));

            // Each failure string is filled below and printed in the Failure Occurrences list on
            // page 4.
            string fuelleak1 = "";
            string gearfail1 = "";
            string flapfail1 = "";
            string enginefail1 = "";
            string headingfail1 = "";
            string altimeterfail1 = "";
            string verticalfail1 = "";
            string attitudefail1 = "";
            string airspeedfail1 = "";
            string pitotfail1 = "";

            // wichTank 1, 2 and 3 select the left, center and right tank. Any other value leaves
            // the text empty.
            if (MainForm.fuelleak == true)
            {
                if (MainForm.wichTank == 1) fuelleak1 = "Left   " + MainForm.fuelleakInfo;
                if (MainForm.wichTank == 2) fuelleak1 = "Center " + MainForm.fuelleakInfo;
                if (MainForm.wichTank == 3) fuelleak1 = "Right  " + MainForm.fuelleakInfo;
            }
            else
            {
                // "  : NO" already contains the colon and spacing, because it is printed right
                // after a fixed-width label.
                fuelleak1 = "  : NO";
            }
            // Gear failures use wichgear: 1 shows the info alone, while 2, 3 and 4 add Nose, Right
            // or Left. Other values leave the text empty.
            if (MainForm.gearfail == true )
            {
                if (MainForm.wichgear == 1) gearfail1 = MainForm.gearfailInfo;
                else if (MainForm.wichgear == 2) gearfail1 = "Nose   " + MainForm.gearfailInfo;
                else if (MainForm.wichgear == 3) gearfail1 = "Right  " + MainForm.gearfailInfo;
                else if (MainForm.wichgear == 4) gearfail1 = "Left   " + MainForm.gearfailInfo;
                
            }
            else
            {
                gearfail1 = "  : NO";
            }
            if (MainForm.flapfail == true)
            {
                // The flap failure shows the current flap angle from MainForm before the failure
                // info.
                flapfail1 = MainForm.flaps + "° " + MainForm.flapfailInfo;
            }
            else
            {
                flapfail1 = "  : NO";
            }
            // When no engine failure was flagged, EngF is read as a bit set of failed engines (1,
            // 2, 4, 8 for engines 1 to 4) and its value is mapped to the engine numbers shown.
            if (MainForm.enginefail == true)
            {
                // With the enginefail flag set, wichEngine picks one engine number from 1 to 4.
                if (MainForm.wichEngine == 1) enginefail1 = "1 " + MainForm.enginefailInfo;
                else if (MainForm.wichEngine == 2) enginefail1 = "2 " + MainForm.enginefailInfo;
                else if (MainForm.wichEngine == 3) enginefail1 = "3 " + MainForm.enginefailInfo;
                else if (MainForm.wichEngine == 4) enginefail1 = "4 " + MainForm.enginefailInfo;
            }

            else
            if (MainForm.EngF.Value == 1) enginefail1 = "1 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 2) enginefail1 = "2 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 3) enginefail1 = "1 2 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 4) enginefail1 = "3 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 5) enginefail1 = "1 3 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 6) enginefail1 = "3 2 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 7) enginefail1 = "1 2 3 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 8) enginefail1 = "4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 9) enginefail1 = "1 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 10) enginefail1 = "2 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 11) enginefail1 = "1 2 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 12) enginefail1 = "3 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 13) enginefail1 = "1 2 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 14) enginefail1 = "2 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 15) enginefail1 = "1 2 3 4 " + MainForm.enginefailInfo;
            else if (MainForm.EngF.Value == 0) enginefail1 = "  : NO";
            // Each instrument failure shows when either the MainForm flag or its FSUIPC value
            // equals 1.
            if (MainForm.headingfail == true || MainForm.HDgF.Value == 1)
            {
                // The failure text comes from MainForm's info string whichever of the two sources
                // triggered it.
                headingfail1 = MainForm.headingfailInfo;
            }
            else
            {
                headingfail1 = "  : NO";
            }
            if (MainForm.altimeterfail == true || MainForm.AltF.Value ==1)
            {
                altimeterfail1 = MainForm.altimeterfailInfo;
            }
            else
            {
                altimeterfail1 = "  : NO";
            }
            if (MainForm.verticalfail == true || MainForm.VsiF.Value == 1)
            {
                verticalfail1 = MainForm.verticalfailInfo;
            }
            else
            {
                verticalfail1 = "  : NO";
            }
            if (MainForm.attitudefail == true || MainForm.AttF.Value == 1)
            {
                attitudefail1 = MainForm.attitudefailInfo;
            }
            else
            {
                attitudefail1 = "  : NO";
            }
            if (MainForm.airspeedfail == true || MainForm.AsiF.Value == 1)
            {
                airspeedfail1 = MainForm.airspeedfailInfo;
            }
            else
            {
                airspeedfail1 = "  : NO";
            }
            if (MainForm.pitotfail == true || MainForm.PitF.Value == 1)
            {
                pitotfail1 = MainForm.pitotfailInfo;
            }
            else
            {
                pitotfail1 = "  : NO";
            }
            // The destination METAR box sits at the lower right of page 3, 170 by 85 points.
            Position_X = 660;
            Position_Y = 490;
            // fontLeg is reused for this caption, 5 points above the box.
            gfx1.DrawString("METAR Destination", fontLeg, XBrushes.Black, Position_X, Position_Y + 5);

            // Create string formatter
            tf = new XTextFormatter(gfx1);

            // define a rectangle in which the text should be formatted
            rect = new XRect(Position_X, (Position_Y + 10), 170, 85);

            // The box is filled first so the wrapped METAR text is drawn over it.
            gfx1.DrawRectangle(XBrushes.LightBlue, rect);

            // Set some additional properties
            tf.DrawString(metarLanding, font8, XBrushes.Black, rect, XStringFormats.TopLeft);
            // Position_Y goes back to 90 for the last detail lines, at Y 564 to 585.
            Position_X = 40;
            Position_Y = 90;
            // kollman is printed as its word. "Correct" shows only the cruise QNH, and any other
            // value also lists the ATIS value.
            if (kollman == "Correct")
            {
                gfx1.DrawString("QNH at Reaching Cruise ALT     : " + kollman + ": " + QNHcruise.ToString() + " (inHg: " + cruiseQNH + ")", font9a, XBrushes.Black, Position_X, Position_Y + 474);
            }
            else 
            {
                // Both inHg values are shown in the order ATIS, then altimeter.
                gfx1.DrawString("QNH at Reaching Cruise ALT     : " + kollman + ", ATIS: " + QNHatc.ToString() + " - Altimeter: " + QNHcruise.ToString() + " (inHg: " + atcQNH + " / " + cruiseQNH + ")", font9a, XBrushes.Black, Position_X, Position_Y + 474);
            }
            // Go-arounds are the landing attempts minus the touch-and-goes minus the final
            // landing. Example: 4 attempts with 1 touch-and-go gives 2.
            gfx1.DrawString("Landing Attempts               : " + landingattempt.ToString() + "   Touch&Go: " + touchGo.ToString() + "   Go Around/Missed Approach: " +(landingattempt - touchGo - 1).ToString()
                           + "     Temperature at 500 Ft. : " + temp500.ToString() + "°C " + (temp500 * 9 / 5 + 32).ToString() + "°F", font9a, XBrushes.Black, Position_X, Position_Y + 481);


            // Unlike the touchdown value, 0 is not treated as unknown here, so it prints as 0 M.
            if (visibil500 < 10000)
            {
                visibil500 = (Math.Round(visibil500 / 10, 0));
                visibil500 = visibil500 * 10;
                visibility = string.Format("{0:N0}", visibil500) + " M.   " + string.Format("{0:0.00}", (visibil500 / 1852)) + " Nm.";
            }
            else if (visibil500 < 40000)
            {
                // Between 10 and 40 km the value shows two decimals, for example "12.50 Km.".
                visibility = string.Format("{0:0.00}", (visibil500 / 1000)) + " Km.  " + string.Format("{0:0.00}", (visibil500 / 1852)) + " Nm.";
            }
            else
            {
                // The trailing spaces keep this text the same length as the shorter forms.
                visibility = "40+ Km. 22+ Nm.   ";
            }

            // The flown and planned distances are printed in nautical miles and kilometres,
            // rounded to whole numbers.
            gfx1.DrawString("Estimated Flown Distance       : " + string.Format("{0:N0}", flownDist) + " Nm.  " + string.Format("{0:N0}", (flownDist * 1.852)) + " Km.  Distance Flightplan: "
                    + string.Format("{0:N0}", distDest) + " Nm. " + string.Format("{0:N0}", (distDest * 1.852)) + " Km."
                    + "     Visibility at 500 Ft. : " + visibility, font9a, XBrushes.Black, Position_X, Position_Y + 488);
            // fuelPD is gallons, fuelPD2 pounds, fuelPD3 kilograms and fuelPD4 litres.
            double fuelPD = 0;
            double fuelPD2 = 0;
            double fuelPD3 = 0;
            double fuelPD4 = 0;
            // FS9 reports fuel in gallons: 3.785411784 litres per gallon, and pounds come from the
            // aircraft's weight per gallon. Other simulators start from pounds: 0.453592 kg per
            // pound.
            if (MainForm.simversion == "FS9")
            {
                // Fuel used is the starting fuel minus MainForm's current total.
                fuelPD = fuelstart - MainForm.Fueltotal.Value;
                // Pounds come from gallons times the aircraft's fuel weight per gallon.
                fuelPD2 = fuelPD * MainForm.fuelWpG;
                fuelPD3 = fuelPD * 3.04;
                fuelPD4 = fuelPD * 3.785411784;
            }
            else
            {
                // Outside FS9 the pound figure is the primary difference, and the other units
                // derive from it.
                fuelPD2 = fuelstartLBS - MainForm.FueltotalLBS.Value;
                fuelPD = fuelstart - MainForm.Fueltotal.Value;
                // Example: 1,000 lb × 0.453592 gives 454 kg.
                fuelPD3 = Math.Round(fuelPD2 * 0.453592);
                fuelPD4 = Math.Round(fuelPD2 / 1.759788825340959);
            }
            // All four fuel units share one line, with group separators and no decimals.
            gfx1.DrawString("Maximum IAS Below 10,000 Ft.   : " + speedMaxUnder10000.ToString() + " Knt.   Maximum GSP: " + Math.Round(speedMaxReached).ToString() + " Knt. " + Math.Round(speedMaxReached * 1.852).ToString() + " Km." +
                "     Fuel Consumption: " +string.Format("{0:N0}", (fuelPD)) + " Gal  "+ string.Format("{0:N0}", (fuelPD4)) + " Liter  "+ string.Format("{0:N0}", (fuelPD2)) + " Lbs  "+ string.Format("{0:N0}", (fuelPD3)) + " Kilo", font9a, XBrushes.Black, Position_X, Position_Y + 495);
            // These swatches sit 2 points above the landing legend rows, so the underscores fall
            // at mid-line.
            Position_Y = 40;
            gfx1.DrawString("___", dg1, XBrushes.Green, (Position_X + 94), (Position_Y + 263));
            gfx1.DrawString("___", dg1, XBrushes.Black, (Position_X + 94), (Position_Y + 270));
            gfx1.DrawString("___", dg1, XBrushes.Magenta, (Position_X + 94), (Position_Y + 277));
            gfx1.DrawString("___", dg1, XBrushes.Red, (Position_X + 94), (Position_Y + 284));
            gfx1.DrawString("___", dg1, XBrushes.DodgerBlue, (Position_X + 94), (Position_Y + 291));
            gfx1.DrawString("___", dg1, XBrushes.Orange, (Position_X + 94), (Position_Y + 298));
            gfx1.DrawString("___", dg1, XBrushes.Plum, (Position_X + 94), (Position_Y + 305));
            // Stacked BurlyWood underscores form the terrain colour patch.
            gfx1.DrawString("  _", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 310));
            gfx1.DrawString(" __", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 311));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 312));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 313));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 314));
            // Short green and black bars mark the vertical-line legend rows.
            gfx1.DrawString("|", dg1, XBrushes.Green, (Position_X + 105), (Position_Y + 321));
            gfx1.DrawString("|", dg1, XBrushes.Green, (Position_X + 105), (Position_Y + 328));
            gfx1.DrawString("|", dg1, XBrushes.Black, (Position_X + 105), (Position_Y + 335));
            // The coloured "V" characters match the autopilot markers in the legend text.
            gfx1.DrawString(" V ", dg1, XBrushes.Green, (Position_X + 100), (Position_Y + 342));
            gfx1.DrawString(" V ", dg1, XBrushes.Magenta, (Position_X + 100), (Position_Y + 349));
            Position_Y = 40 + 7;

            Position_Y -= 60;
            // Create an empty page2 in A4
            PdfPage page4 = new PdfPage();
            // Page 4 is landscape like page 3 and holds the take-off charts and details.
            page4.Orientation = PdfSharp.PageOrientation.Landscape;
            page4.Width = XUnit.FromInch(11.7);
            page4.Height = XUnit.FromInch(8.3);
            page4.Rotate = 0;
            document.Pages.Add(page4);

            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 4 " + Environment.NewLine);
            groupBox4.Text = "Generate page 4";
            // gfx1 now draws on page 4. The earlier page-3 XGraphics is no longer used.
            gfx1 = XGraphics.FromPdfPage(page4);
            gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
            imageDebrief1 = XImage.FromFile(@"RR.jpg");
            gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
            gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);
            Position_X = 40;
            Position_Y = 40;
            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw TakeOff Chart in page " + Environment.NewLine);
            font9a = new XFont("Lucida Console", 6, XFontStyle.Regular);
            // The title is padded with spaces so its underline spans the page.
            gfx1.DrawString("TakeOff Chart Vertical Path                                                                                                                                                                       ", font14, XBrushes.Black, Position_X, Position_Y);
            // The take-off charts are optional. A missing temp image only leaves the frame empty,
            // and the PNG copies also go to the Pictures folder.
            try
            {
                // A missing vertical image skips the whole block, so the horizontal chart is drawn
                // only when the vertical one loaded.
                imgage = System.Drawing.Image.FromFile(@"temp\imgtakeoffver.png");
                XImage imagetakeoff = XImage.FromFile(@"temp\imgtakeoffver.png");
                // The picture is saved as _TOV.png under Flight Reports\Pictures, with the same
                // time stem and codes.
                imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_TOV.png", System.Drawing.Imaging.ImageFormat.Png);
                rectimg = new XRect(Position_X, (Position_Y + 15), width, height);
                gfx1.DrawRectangle(XBrushes.LightYellow, rectimg);
                gfx1.DrawImage(imagetakeoff, Position_X, (Position_Y + 15), width, height);
                // The horizontal take-off chart is saved as _TOH.png.
                imgage = System.Drawing.Image.FromFile(@"temp\imgtakeoffhor.png");
                imagetakeoff = XImage.FromFile(@"temp\imgtakeoffhor.png");
                imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_TOH.png", System.Drawing.Imaging.ImageFormat.Png);
                rectimg = new XRect(Position_X, (Position_Y + 145), width, (height - 20));
                gfx1.DrawRectangle(XBrushes.LightYellow, rectimg);
                gfx1.DrawImage(imagetakeoff, Position_X, (Position_Y + 145), width, (height - 20));
            }
            catch { }
            
            // This caption is outside the try, so it shows even when no take-off chart was drawn.
            gfx1.DrawString("TakeOff Chart Horizontal Path                                                                                                                                                                  ", font14, XBrushes.Black, Position_X, (Position_Y + 130));
            // The departure METAR box uses the same place and size as the destination METAR box on
            // page 3.
            Position_X = 660;
            Position_Y = 490;

            XFont fonlf = new XFont("Calibri", 12, XFontStyle.Bold);
            // fonlf matches fontLeg and fonln.
            gfx1.DrawString("METAR Departure", fonlf, XBrushes.Black, Position_X, Position_Y + 5);

            // Create string formatter
            tf = new XTextFormatter(gfx1);

            // define a rectangle in which the text should be formatted
            rect = new XRect(Position_X, (Position_Y + 10), 170, 85);

            // The box is filled light blue before the METAR text.
            gfx1.DrawRectangle(XBrushes.LightBlue, rect);

            // Set some additional properties
            tf.DrawString(metarTakeOff, font8, XBrushes.Black, rect, XStringFormats.TopLeft);

            // The take-off legend begins with its caption at Y 288.
            Position_Y = 40;
            Position_X = 40;
            gfx1.DrawString("TakeOff Chart", font14, XBrushes.Black, Position_X, (Position_Y + 248));
            // The take-off chart's scale lines differ from the landing chart's, so the legend
            // states them again.
            gfx1.DrawString("Green line                     : Vertical speed in Ft/m, 1200 Ft. line =   0 Ft/m  --- 1800 Ft. line = +3000 Ft/m", font9a, XBrushes.Black, Position_X, (Position_Y + 265));
            gfx1.DrawString("Black line                     : Power in percent,        600 Ft. line = 100%      ---  300 Ft. line =     0%", font9a, XBrushes.Black, Position_X, (Position_Y + 272));
            gfx1.DrawString("Magenta line                   : Pitch in degrees,       1200 Ft. line =  10°      ---  900 Ft. line =     0°", font9a, XBrushes.Black, Position_X, (Position_Y + 279));
            gfx1.DrawString("Red line                       : Altitude in feet AGL (RW), MSL in Flight Chart & Deviation Centre Line in feet (Horizontal Path)", font9a, XBrushes.Black, Position_X, (Position_Y + 286));
            gfx1.DrawString("Blue line                      : Indicated Air Speed in Knots & Elevator Light blue in % (Horizontal Path & Flight Chart)", font9a, XBrushes.Black, Position_X, (Position_Y + 293));
            gfx1.DrawString("Orange line                    : Groundspeed in Knots & Aileron in % (Horizontal Path & Flight Chart)", font9a, XBrushes.Black, Position_X, (Position_Y + 300));
            gfx1.DrawString("Pink line                      : Rudder in %, 100 Ft. line = 100% (Horizontal Path)", font9a, XBrushes.Black, Position_X, (Position_Y + 307));
            gfx1.DrawString("Brown                          : Terrain height", font9a, XBrushes.Black, Position_X, (Position_Y + 314));
            gfx1.DrawString("Purple line                    : Flaps in degrees, 300 Ft. line = 0° --- 0 Ft. line = 40° and Gear Up, Light Purple = Gear Down", font9a, XBrushes.Black, Position_X, (Position_Y + 321));
            gfx1.DrawString("Green vertical line            : Altitude in feet AGL (Runway) and Deviation Centre Line in feet", font9a, XBrushes.Black, Position_X, (Position_Y + 328));
            gfx1.DrawString("Green V                        : Autopilot- and Autospeed Hold- OFF", font9a, XBrushes.Black, Position_X, (Position_Y + 335));
            gfx1.DrawString("Magenta V                      : Autopilot- and Autospeed Hold- ON", font9a, XBrushes.Black, Position_X, (Position_Y + 342));

            // These swatches line up with the take-off legend rows. The purple one at +319 marks
            // the flap line.
            Position_Y = 40;
            gfx1.DrawString("___", dg1, XBrushes.Green, (Position_X + 94), (Position_Y + 263));
            gfx1.DrawString("___", dg1, XBrushes.Black, (Position_X + 94), (Position_Y + 270));
            gfx1.DrawString("___", dg1, XBrushes.Magenta, (Position_X + 94), (Position_Y + 277));
            gfx1.DrawString("___", dg1, XBrushes.Red, (Position_X + 94), (Position_Y + 284));
            gfx1.DrawString("___", dg1, XBrushes.DodgerBlue, (Position_X + 94), (Position_Y + 291));
            gfx1.DrawString("___", dg1, XBrushes.Orange, (Position_X + 94), (Position_Y + 298));
            gfx1.DrawString("___", dg1, XBrushes.Plum, (Position_X + 94), (Position_Y + 305));
            gfx1.DrawString("  _", dg1, XBrushes.SaddleBrown, (Position_X + 94), (Position_Y + 310));
            gfx1.DrawString(" __", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 311));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 312));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 313));
            gfx1.DrawString("___", dg1, XBrushes.BurlyWood, (Position_X + 94), (Position_Y + 314));
            // The purple swatch is the only one here with no counterpart on page 3.
            gfx1.DrawString("___", dg1, XBrushes.Purple, (Position_X + 94), (Position_Y + 319));
            gfx1.DrawString("|", dg1, XBrushes.Green, (Position_X + 105), (Position_Y + 328));
            gfx1.DrawString(" V ", dg1, XBrushes.Green, (Position_X + 100), (Position_Y + 335));
            gfx1.DrawString(" V ", dg1, XBrushes.Magenta, (Position_X + 100), (Position_Y + 342));
            // Position_Y 402 places the take-off detail rows from Y 412 to 552.
            Position_Y = 40 + 362;
            width1 = 40;
            // windtestD is read again below, just before the long-text check.
            string windtestD = lblWindrunway.Text;
            string windcheckdepa = "";
            if (lblCrsdepart.Text != "NA") windcheckdepa = lblCrsdepart.Text;

            // The first caption is the same taxi-out label as on page 1, so an air start also
            // shows its own wording here.
            gfx1.DrawString(st(label69.Text), font12, XBrushes.Black, Position_X, (Position_Y + 10));
            gfx1.DrawString("Weather at TakeOff", font12, XBrushes.Black, Position_X, (Position_Y + 20));
            gfx1.DrawString("Precipitation", font12, XBrushes.Black, Position_X, (Position_Y + 30));
            // The runway-condition caption appends the raw lblCrsdepart text, including "NA".
            gfx1.DrawString("Condition Runway " + lblCrsdepart.Text, font12, XBrushes.Black, Position_X, (Position_Y + 40));
            gfx1.DrawString("QNH:", font12, XBrushes.Black, (Position_X + 180), (Position_Y + 40));
            gfx1.DrawString(st(label36.Text), font12, XBrushes.Black, Position_X, (Position_Y + 50));

            string heip1 = "";
            // Spaces are removed from lbl100 before it is printed at X 220 on the runway-wind row.
            heip1 = lbl100.Text.Replace(" ", "");               

            gfx1.DrawString(heip1, font12, XBrushes.Black, 220, (Position_Y + 50));
            gfx1.DrawString(st(label19.Text), font12, XBrushes.Black, Position_X, (Position_Y + 60));

            // Only the runway-database error is drawn at this spot. Normal runway info is not
            // repeated on page 4.
            if (lbl101.Text == "runways.xml is missing")
            {
                gfx1.DrawString("RW Error", font12, XBrushes.Black, (Position_X + 200), (Position_Y + 60));
            }
            // heip1 is reused as a fixed caption for the deviation row.
            heip1 = "Deviation TakeOff";
            gfx1.DrawString(st(label24.Text), font12, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(st(label44.Text), font12, XBrushes.Black, Position_X, (Position_Y + 80));
            gfx1.DrawString(st(label86.Text), font12, XBrushes.Black, Position_X, (Position_Y + 90));
            gfx1.DrawString(st(label84.Text), font12, XBrushes.Black, Position_X, (Position_Y + 100));
            gfx1.DrawString(heip1, font12, XBrushes.Black, Position_X, (Position_Y + 110));
            gfx1.DrawString(st(label26.Text), font12, XBrushes.Black, Position_X, (Position_Y + 120));
            gfx1.DrawString(st(label21.Text), font12, XBrushes.Black, Position_X, (Position_Y + 130));
            gfx1.DrawString(st(label22.Text), font12, XBrushes.Black, Position_X, (Position_Y + 140));
            gfx1.DrawString(st(label31.Text), font12, XBrushes.Black, Position_X, (Position_Y + 150));

            // The take-off values go at X 150, 110 points right of the captions.
            Position_X = 150;
            // This taxi-out value keeps its spaces, unlike the compact page-1 version.
            gfx1.DrawString(": " + lblTaxiout.Text, font8, XBrushes.Black, Position_X, (Position_Y + 10));

            // Take-off visibility has no zero check. Below 10 km it is rounded to 10 M, as for
            // touchdown.
            if (visibilTakeOff < 10000)
            {
                visibilTakeOff = (Math.Round(visibilTakeOff / 10, 0));
                visibilTakeOff = visibilTakeOff * 10;
                visibility = string.Format("{0:N0}", visibilTakeOff) + " M.   " + string.Format("{0:0.00}", (visibilTakeOff / 1852)) + " Nm.";
            }
            else if (visibilTakeOff < 40000)
            {
                // Between 10 and 40 km the value is whole kilometres.
                visibility = string.Format("{0:N0}", (visibilTakeOff / 1000)) + " Km.  " + string.Format("{0:0.00}", (visibilTakeOff / 1852)) + " Nm.  ";
            }
            else
            {
                visibility = "40+ Km. 22+ Nm.";
            }
            // windtestD is reloaded from the label before the split below.
            windtestD = lblWindrunway.Text;                
            // Wind texts longer than 9 characters are printed with the weather block and cut at
            // the first '.'. Shorter ones are printed as they are.
            if (windtestD.Length > 9)
            {
                // The dew point string is rebuilt with the take-off value, replacing the touchdown
                // text.
                dewpoint = "NA";
                if (dewPointTakeOff != 999) dewpoint = dewPointTakeOff.ToString() + "°C " + (dewPointTakeOff * 9 / 5 + 32).ToString() + "°F";
                Position_X = 150;
                // Only the part before the first dot is kept. For example "ab. cd" gives "ab".
                windtestD = lblWindrunway.Text.Split(new char[] { '.' })[0];
                // Clouds, precipitation and surface condition fill the three rows under the wind
                // line.
                gfx1.DrawString(": " + cloudsTakeOff, font8, XBrushes.Black, Position_X, (Position_Y + 20));
                gfx1.DrawString(": " + weatherPrecipTakeOff, font8, XBrushes.Black, Position_X, (Position_Y + 30));
                gfx1.DrawString(": " + surfaceConditionTakeOff, font8, XBrushes.Black, Position_X, (Position_Y + 40));

                // The wind, dew point, visibility and temperature fields reuse the same X
                // positions as the touchdown weather block.
                width1 = 220;
                gfx1.DrawString("Wind: ", font12, XBrushes.Black, width1, (Position_Y + 20));
                gfx1.DrawString("DewPoint: ", font12, XBrushes.Black, width1, (Position_Y + 30));

                width1 = 270;
                gfx1.DrawString(dewpoint, font8, XBrushes.Black, width1, (Position_Y + 30));
                width1 = 250;
                gfx1.DrawString(windtestD + ".  ", font8, XBrushes.Black, width1, (Position_Y + 20));
                width1 = 335;
                gfx1.DrawString("Visibility: ", font12, XBrushes.Black, width1, (Position_Y + 20));
                width1 = 380;
                gfx1.DrawString(visibility, font8, XBrushes.Black, width1, (Position_Y + 20));
                width1 = 315;
                gfx1.DrawString("Temperature: ", font12, XBrushes.Black, width1, (Position_Y + 30));
                width1 = 380;
                gfx1.DrawString(tempTakeOff.ToString() + "°C " + (tempTakeOff * 9 / 5 + 32).ToString() + "°F", font8, XBrushes.Black, width1, (Position_Y + 30));
            }
            else
            {
                // A short wind text is printed as it is in the value column, and the weather block
                // is not drawn.
                gfx1.DrawString(": " + lblWindrunway.Text, font8, XBrushes.Black, Position_X, (Position_Y + 20));
            }

            // QNHTakeOff is already text and goes right after the "QNH:" caption at X 220.
            gfx1.DrawString(QNHTakeOff, font8, XBrushes.Black, 245, (Position_Y + 40));
            gfx1.DrawString(": " + lblThrust.Text, font8, XBrushes.Black, Position_X, (Position_Y + 50));
            gfx1.DrawString(lblThrustPr.Text, font8, XBrushes.Black, (Position_X + 105), (Position_Y + 50));
            gfx1.DrawString(": " + lblStartroll.Text, font8, XBrushes.Black, Position_X, (Position_Y + 60));
            // The take-off ground speed follows the take-off time on the same row.
            gfx1.DrawString(": " + lblTakeoff2.Text + "  GSP: " +takeOffGsp, font8, XBrushes.Black, Position_X, (Position_Y + 70));
            gfx1.DrawString(": " + lblflap.Text, font8, XBrushes.Black, Position_X, (Position_Y + 80));
            gfx1.DrawString(": " + lblTakeoffW.Text, font8, XBrushes.Black, Position_X, (Position_Y + 90));
            gfx1.DrawString(": " + lblTakeoffroll.Text, font8, XBrushes.Black, Position_X, (Position_Y + 100));
            // Example: a maximum roll deviation of 3 M prints as 10 Ft off the centreline.
            gfx1.DrawString(": Airborn: " + takeOffDev + " Ft.  Maximum Roll: " + Math.Round(deviationTOMax*3.2808399).ToString() + " Ft. off Centerline", font8, XBrushes.Black, Position_X, (Position_Y + 110));
            gfx1.DrawString(": " + lblGearup.Text, font8, XBrushes.Black, Position_X, (Position_Y + 120));
            gfx1.DrawString(": " + lblFlapup.Text, font8, XBrushes.Black, Position_X, (Position_Y + 130));
            gfx1.DrawString(": " + lblApon.Text, font8, XBrushes.Black, Position_X, (Position_Y + 140));
            gfx1.DrawString(": " + lblAt.Text, font8, XBrushes.Black, Position_X, (Position_Y + 150));
            // The runway wind picture is reused here, at X 375, Y 372.
            gfx1.DrawImage(imagesfQC4, (Position_X + 225), (Position_Y - 30), 40, 40);
            gfx1.DrawString("Wind at RW", font10, XBrushes.Black, (Position_X + 265), (Position_Y + 5));

            // The failure list starts at X 550, Y 288, to the right of the take-off legend.
            Position_X = 550;
            Position_Y = 288;

            // Each row prints a fixed-width name followed by its failure string or "  : NO".
            gfx1.DrawString("Failure Occurrences", font14, XBrushes.Black, Position_X, Position_Y);
            gfx1.DrawString("Fuel leak     " + fuelleak1, font9a, XBrushes.Black, Position_X, Position_Y + 17);
            gfx1.DrawString("Gear          " + gearfail1, font9a, XBrushes.Black, Position_X, Position_Y + 24);
            gfx1.DrawString("Flaps         " + flapfail1, font9a, XBrushes.Black, Position_X, Position_Y + 31);
            // The engine string can list several engine numbers when EngF had more than one bit
            // set.
            gfx1.DrawString("Engine Nr     " + enginefail1, font9a, XBrushes.Black, Position_X, Position_Y + 38);
            gfx1.DrawString("Heading       " + headingfail1, font9a, XBrushes.Black, Position_X, Position_Y + 45);
            gfx1.DrawString("Altimeter     " + altimeterfail1, font9a, XBrushes.Black, Position_X, Position_Y + 52);
            gfx1.DrawString("Verticalspeed " + verticalfail1, font9a, XBrushes.Black, Position_X, Position_Y + 59);
            gfx1.DrawString("Attitude      " + attitudefail1, font9a, XBrushes.Black, Position_X, Position_Y + 66);
            gfx1.DrawString("Airspeed      " + airspeedfail1, font9a, XBrushes.Black, Position_X, Position_Y + 73);
            gfx1.DrawString("Pitot         " + pitotfail1, font9a, XBrushes.Black, Position_X, Position_Y + 80);

            Position_Y = 47;
            Position_Y = Position_Y - 60;
            // Create an empty page2 in A4
            PdfPage page5 = new PdfPage();
            // Page 5 holds one flight chart, chosen by flight length below.
            page5.Orientation = PdfSharp.PageOrientation.Landscape;
            page5.Width = XUnit.FromInch(11.7);
            page5.Height = XUnit.FromInch(8.3);
            page5.Rotate = 0;
            document.Pages.Add(page5);

            tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 5 " + Environment.NewLine);
            groupBox4.Text = "Generate page 5";
            // gfx1 now draws on page 5.
            gfx1 = XGraphics.FromPdfPage(page5);
            gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
            imageDebrief1 = XImage.FromFile(@"RR.jpg");
            gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
            gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);
           
            // The chart pages use a 10-point left margin so the 820-wide chart fits the 842-point
            // width.
            Position_X = 10;
            Position_Y = 40;
            // The page title is chosen by counterFlightChart, compared with 1500. The chart choice
            // below compares with 1400.
            if (counterFlightChart > 1500) gfx1.DrawString("Approach Chart                                                                                                                                                                                                        ", font14, XBrushes.Black, Position_X, Position_Y);
            else
                gfx1.DrawString("Full Flight Chart                                                                                                                                                                                                     ", font14, XBrushes.Black, Position_X, Position_Y);

            Position_X = 10;
            Position_Y = 35;
            // Long flights (counter above 1400) get the approach chart here plus separate take-off
            // (page 6) and full-flight (page 7) pages. Shorter flights show the full chart on this
            // page only.
            if (counterFlightChart > 1400)
            {
                // The descent chart file must have been written to temp earlier. When it is
                // missing, only a log line is written.
                if (File.Exists(@"temp\imgFChartDescent.png"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw approach chart in page " + Environment.NewLine);

                    // XImage.FromFile reads the PNG for drawing and is disposed once it is drawn.
                    XImage imagechart1 = XImage.FromFile(@"temp\imgFChartDescent.png");
                    
                    // imagesfQCFChart2 is the chart background, and the data image is laid over it
                    // 34 points in.
                    gfx1.DrawImage(imagesfQCFChart2, Position_X, (Position_Y + 20), 820, 522);
                    gfx1.DrawImage(imagechart1, (Position_X + 34), (Position_Y + 20), 750, 525);
                    // Disposing here releases the image before the next page loads another one.
                    imagechart1.Dispose();
                }
                else
                {
                    // This log line reuses the last tijd, so its time may be earlier than the
                    // event.
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Drawing approach chart in page failed " + Environment.NewLine);
                }
            }
            else
            {
                // Short flights draw temp\imagechart.png, which the end of the method also copies
                // to the reports folder.
                if (File.Exists(@"temp\imagechart.png"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw Full flight chart in page " + Environment.NewLine);

                    // The data image is 750 by 525, laid over the 820 by 522 background 34 points
                    // in.
                    XImage imagechart1 = XImage.FromFile(@"temp\imagechart.png");
                   
                    gfx1.DrawImage(imagesfQCFChart2, Position_X, (Position_Y + 20), 820, 522);
                    gfx1.DrawImage(imagechart1, (Position_X + 34), (Position_Y + 20), 750, 525);
                    imagechart1.Dispose();
                }
                else
                {
                    // When the full chart is missing, page 5 shows only its title.
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Drawing Full flight chart in page failed " + Environment.NewLine);
                }
            }
            gfx1.DrawString("                                                                                                                                                                                                                                  ", font14, XBrushes.Black, Position_X, (Position_Y + 545));

            // Pages 6 and 7 exist only for long flights, the same condition that chose the
            // approach chart above.
            if (counterFlightChart > 1400)
            {
                // Create an empty page2 in A4
                PdfPage page6 = new PdfPage();
                page6.Orientation = PdfSharp.PageOrientation.Landscape;
                page6.Width = XUnit.FromInch(11.7);
                page6.Height = XUnit.FromInch(8.3);
                page6.Rotate = 0;
                // Page 6 holds the climb part of the flight chart.
                document.Pages.Add(page6);

                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 6 " + Environment.NewLine);
                groupBox4.Text = "Generate page 6";
                gfx1 = XGraphics.FromPdfPage(page6);
                gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
                // imageDebrief1 from page 5 is reused without reloading the logo file.
                gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
                gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);

                Position_X = 10;
                Position_Y = 40;

                // The title is padded so its underline spans the page.
                gfx1.DrawString("TakeOff Chart                                                                                                                                                                                                            ", font14, XBrushes.Black, Position_X, Position_Y);

                Position_X = 10;
                Position_Y = 35;


                
                // The background is drawn before the existence check, so page 6 always shows the
                // empty chart frame.
                gfx1.DrawImage(imagesfQCFChart2, Position_X, (Position_Y + 20), 820, 522);
                // The climb chart is temp\imgFChartClimb.png. When it is missing, only the frame
                // stays.
                if (File.Exists(@"temp\imgFChartClimb.png"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw TakeOff chart in page " + Environment.NewLine);

                    XImage imagechart1 = XImage.FromFile(@"temp\imgFChartClimb.png");
                               
                    gfx1.DrawImage(imagechart1, (Position_X + 34), (Position_Y + 20), 750, 525);
                    // The image is disposed and nulled right after drawing.
                    imagechart1.Dispose();
                    imagechart1 = null;
                }
                else
                {
                    // The failure log reuses the last tijd.
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Drawing TakeOff chart in page failed " + Environment.NewLine);
                }

                gfx1.DrawString("                                                                                                                                                                                                                                  ", font14, XBrushes.Black, Position_X, (Position_Y + 545));

                // Create an empty page2 in A4
                PdfPage page7 = new PdfPage();
                page7.Orientation = PdfSharp.PageOrientation.Landscape;
                page7.Width = XUnit.FromInch(11.7);
                page7.Height = XUnit.FromInch(8.3);
                page7.Rotate = 0;
                document.Pages.Add(page7);

                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 7 " + Environment.NewLine);
                groupBox4.Text = "Generate page 7";
                // Page 7 holds the full-flight chart for long flights.
                gfx1 = XGraphics.FromPdfPage(page7);
                gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
                gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
                gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);

                Position_X = 10;
                Position_Y = 40;
                gfx1.DrawString("Full Flight Chart                                                                                                                                                                                                     ", font14, XBrushes.Black, Position_X, Position_Y);

                Position_X = 10;
                Position_Y = 35;
                // Page 7's background is 525 high, while pages 5 and 6 use 522.
                gfx1.DrawImage(imagesfQCFChart2, Position_X, (Position_Y + 20), 820, 525);
                // imgFChart.png was written at the start of this method, so this test only fails
                // if the file was removed since.
                if (File.Exists(@"temp\imgFChart.png"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw Full flight chart in page " + Environment.NewLine);

                    // On this page the full chart image is drawn at the background's size and
                    // position, not inset by 34 points.
                    gfx1.DrawImage(imagesfQCFChart, Position_X, (Position_Y + 20), 820, 525);
                   
                }
                else
                {
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Drawing Full flight chart in page failed " + Environment.NewLine);
                }
                gfx1.DrawString("                                                                                                                                                                                                                                  ", font14, XBrushes.Black, Position_X, (Position_Y + 545));
            }

            // One extra page shows up to three earlier landing attempts, each as a vertical and a
            // horizontal path. A failing attempt image is skipped without stopping the others.
            if (landingattempt > 1)
            {
                // Create an empty page8 in A4
                PdfPage page8 = new PdfPage();
                // The attempts page is landscape and holds up to three attempts stacked
                // vertically.
                page8.Orientation = PdfSharp.PageOrientation.Landscape;
                page8.Width = XUnit.FromInch(11.7);
                page8.Height = XUnit.FromInch(8.3);
                page8.Rotate = 0;
                document.Pages.Add(page8);

                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generate page 8 " + Environment.NewLine);
                groupBox4.Text = "Generate page 8";
                gfx1 = XGraphics.FromPdfPage(page8);
                gfx1.DrawString(documentName, font10, XBrushes.Black, 15, 15);
                gfx1.DrawImage(imageDebrief1, 790, 15, 20, 20);
                gfx1.DrawString("FsQC", font10, XBrushes.Black, 810, 35);

                // width and height are set again to the same 780 by 100 chart size.
                width = 780;
                height = 100;
                // The first attempt starts at Y 35. The later ones follow at Y 225 and 415, 190
                // points apart.
                Position_X = 40;
                Position_Y = 35;

                if (landingattempt > 1)
                {
                    // landingAtmp holds the attempt titles, indexed from 1, and the log names the
                    // attempt drawn.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw " + landingAtmp[1] + " in page " + Environment.NewLine);
                    try
                    {
                        // LL names the vertical-chart copy and LP the horizontal-path copy, so the
                        // files become _L1 or _T1 and _LP1.
                        string LL = "L";
                        string LP = "LP";
                        // Attempts whose title contains "Go" are saved with the prefix "T" instead
                        // of "L".
                        if (landingAtmp[1].Contains("Go")) LL = "T";
                        // Each attempt reads two temp images, numbered to match the attempt. Any
                        // failure skips the rest of that attempt.
                        imgage = System.Drawing.Image.FromFile(@"temp\landingattempt1.png");
                        XImage imagel = XImage.FromFile(@"temp\landingattempt1.png");
                        // The vertical attempt chart is copied to the Pictures folder before it is
                        // drawn.
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LL + "1.png", System.Drawing.Imaging.ImageFormat.Png);

                        // The attempt title is padded so its underline spans the page.
                        gfx1.DrawString(landingAtmp[1] + "                                                                                                                                                                                                 ", font14, XBrushes.Black, Position_X, Position_Y);
                        // The vertical chart is drawn 5 points below its title.
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 5), width, height);
                        // The horizontal path image follows the same copy-then-draw order.
                        imgage = System.Drawing.Image.FromFile(@"temp\horizontalpath1.png");
                        imagel = XImage.FromFile(@"temp\horizontalpath1.png");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LP + "1.png", System.Drawing.Imaging.ImageFormat.Png);

                        // The horizontal path is 80 high, placed 95 points below the title.
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 95), width, (height - 20));
                    }
                    catch { }
                }


                Position_X = 40;
                // The second attempt block starts at Y 225.
                Position_Y = 225;

                if (landingattempt > 2)
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw " + landingAtmp[2] + " in page " + Environment.NewLine);
                    try
                    {
                        string LL = "L";
                        string LP = "LP";
                        // The "Go" test and the file numbering repeat for attempt 2.
                        if (landingAtmp[2].Contains("Go")) LL = "T";
                        imgage = System.Drawing.Image.FromFile(@"temp\landingattempt2.png");
                        XImage imagel = XImage.FromFile(@"temp\landingattempt2.png");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LL + "2.png", System.Drawing.Imaging.ImageFormat.Png);

                        gfx1.DrawString(landingAtmp[2] + "                                                                                                                                                                                                 ", font14, XBrushes.Black, Position_X, Position_Y);
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 5), width, height);
                        imgage = System.Drawing.Image.FromFile(@"temp\horizontalpath2.png");
                        imagel = XImage.FromFile(@"temp\horizontalpath2.png");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LP + "2.png", System.Drawing.Imaging.ImageFormat.Png);
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 95), width, (height - 20));
                    }
                    catch { }
                }


                Position_X = 40;
                // The third attempt block starts at Y 415 and ends near Y 590, inside the
                // 598-point page.
                Position_Y = 415;

                // Only three attempts fit on the page. Further attempts are not drawn.
                if (landingattempt > 3)
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Draw " + landingAtmp[3] + " in page " + Environment.NewLine);
                    try
                    {
                        string LL = "L";
                        string LP = "LP";
                        if (landingAtmp[3].Contains("Go")) LL = "T";
                        imgage = System.Drawing.Image.FromFile(@"temp\landingattempt3.png");
                        XImage imagel = XImage.FromFile(@"temp\landingattempt3.png");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LL + "3.png", System.Drawing.Imaging.ImageFormat.Png);

                        gfx1.DrawString(landingAtmp[3] + "                                                                                                                                                                                                 ", font14, XBrushes.Black, Position_X, Position_Y);
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 5), width, height);
                        imgage = System.Drawing.Image.FromFile(@"temp\horizontalpath3.png");
                        imagel = XImage.FromFile(@"temp\horizontalpath3.png");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_" + LP + "3.png", System.Drawing.Imaging.ImageFormat.Png);
                        gfx1.DrawImage(imagel, Position_X, (Position_Y + 95), width, (height - 20));
                    }
                    catch { }
                }
            }
           

            // documentName now becomes the output path. From here it is the PDF file name, not the
            // header text.
            documentName = @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".pdf";
            // filenameFC keeps the PDF path for use outside this method.
            filenameFC = documentName;
            // Form6.flightchartfile is a static path to the .flg copy that is written at the end
            // of this method.
            Form6.flightchartfile = @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".flg";
            tijd = DateTime.Now.ToString("HH:mm:ss");
            // Save the document

            try
            {
                // Every save in this block writes to the Pictures folder, using the stem and
                // possibly changed icaoDes.
                tijd = DateTime.Now.ToString("HH:mm:ss");

                // Save landing chart to file
                imgage = landing;
                // landing is the landing chart image, saved as the plain .png of this flight.
                imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + ".png", System.Drawing.Imaging.ImageFormat.Png);

                // Save Vertical chart to file
                imgage = PBchart.Image;
                // Save without a format argument takes the format from the image, not from the
                // .jpg extension.
                imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + ".jpg");

                // Save Horizontal Chart to file
                imgage = pbHorizontalPath.Image;
                // The horizontal path copy gets the _LP suffix, the same suffix the attempt
                // pictures use with a number.
                imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_LP.png");
                
                try
                {
                    // Save Aircraft Picture to file
                    imgage = System.Drawing.Image.FromFile(MainForm.aircraftpicture);
                    // This save names the JPEG format, so the file matches its extension.
                    imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_A.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (Exception ex)
                {
                    string error = Convert.ToString(ex);
                    // The entry starts with the error title line, followed by the full exception
                    // text.
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Picture aircraft saving error: " + Environment.NewLine);
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " " + error + Environment.NewLine);
                }
                try
                {
                    // Save Screenshots to file
                    if (screenshot == true && MainForm.remote == false)
                    {
                        // Screenshots are copied only when screenshots were enabled and MainForm
                        // is not in remote mode.
                        imgage = System.Drawing.Image.FromFile(@"temp//screenshot1.jpg");
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_SC1.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                        imgage = System.Drawing.Image.FromFile(@"temp//screenshot5.jpg");
                        // Only screenshots 1 and 5 are copied, as _SC1 and _SC5.
                        imgage.Save(@"Flight Reports\Pictures\" + time + "__" + icaoDep + "-to-" + icaoDes + "_SC5.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                catch (Exception ex)
                {
                    string error = Convert.ToString(ex);
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " Picture screenshot saving error: " + Environment.NewLine);
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " " + error + Environment.NewLine);
                }

            }
            catch (Exception ex)
            {
                // charterror brings up the "Error Landing Chart" dialog after saving. The log is
                // copied under a dated name, sent, and then deleted.
                charterror = true;
                // This catch covers failures in the landing, vertical and horizontal chart saves
                // at the start of the try.
                tijd = DateTime.Now.ToString("HH:mm:ss");
                string error = Convert.ToString(ex);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Landing chart saving error: " + error + Environment.NewLine);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Probably reason: You landed on wrong Airport, Crashed or Wrong Flight Plan " + Environment.NewLine);
                // fileT is a fresh stem with a trailing separator, so the copied log gets its own
                // dated name.
                string fileT = DateTime.Now.ToString("yyyy-MM-dd__HH-mm__");
                fileT = fileT + icaoDep + "-to-" + icaoDes;
                try
                {
                    // File.Copy throws if that log copy already exists, and the empty catch then
                    // skips sending it.
                    File.Copy(@"temp\Log.txt", @"temp\Log" + fileT + ".txt");
                    // The copy is sent and then deleted, leaving the running Log.txt in place.
                    string file = @"temp\Log" + fileT + ".txt";
                    sendfile(file);
                    File.Delete(file);
                }
                catch { }
            }
            // An existing report with the same name is never overwritten. Everything up to the
            // dialogs is skipped then, including sending and GPS output.
            if (!File.Exists(documentName))
            {
                // document.Save writes the PDF into the Flight Reports folder, which has to exist
                // already because this method does not create it.
                document.Save(documentName); tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving PDF Report: " + documentName + Environment.NewLine);
                // The caption shows the saved path until it is replaced when the method finishes.
                groupBox4.Text = "Saving PDF Report: " + documentName;
                // filenamerapport and atcrapport keep the file name with and without extension for
                // use outside this method.
                filenamerapport = time + "__" + icaoDep + "-to-" + icaoDes + ".pdf";
                atcrapport = time + "__" + icaoDep + "-to-" + icaoDes;
                // The saved PDF is passed to sendfile right after saving.
                sendfile(documentName);
                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generating Approach file (kml) " + Environment.NewLine);
                // The approach KML is generated only when the waypoint temp file exists. A failure
                // is logged and the report continues.
                if (File.Exists(@"GE\approachWP.temp"))
                {
                    try
                    {
                        // approach is expected to write temp\approach.kml, which is copied to the
                        // Gpx folder further down.
                        approach();
                    }

                    catch (Exception ex)
                    {
                        tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generating Approach file failed (kml) " + ex + Environment.NewLine);
                    }
                }
                else
                {
                    // Without the waypoint file the approach step is only noted in the log.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " No Approach file found (kml) " + Environment.NewLine);
                }
                if (GpsLogging == true)
                {
                    // The log line records a figure computed from MainForm's frame rate alongside
                    // the step name.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Generating GPS files (gpx)  - Framerates: " + (32768 / MainForm.FrameRate.Value) + Environment.NewLine);
                    groupBox4.Text = "Generating GPS files";
                    // WayPoint adds a "Maximum Speed" point before the GPX files are closed.
                    WayPoint("Maximum Speed");

                    // The GPX closing tags are written first, then the finished track file (gpx2)
                    // is appended byte for byte to gpx1, which is copied to the reports folder
                    // later.
                    File.AppendAllText(filegpx2, "</trkseg>" + Environment.NewLine);
                    File.AppendAllText(filegpx2, "</trk>" + Environment.NewLine);
                    File.AppendAllText(filegpx2, "</gpx>" + Environment.NewLine);
                    File.AppendAllText(filegpx3, "</gpx>" + Environment.NewLine);
                    // CreateDirectory also creates Flight Reports itself when needed and does
                    // nothing if the folder exists.
                    Directory.CreateDirectory("Flight Reports\\Gpx");
                    string path1 = filegpx1;
                    string path2 = filegpx2;
                    string path3 = filegpx3;
                    FileStream file1 = null;
                    FileStream file2 = null;

                    try
                    {
                        // FileMode.Append opens gpx1 at its end, so the bytes of gpx2 go after
                        // what it already holds.
                        file1 = File.Open(path1, FileMode.Append);
                        // FileMode.Open requires gpx2 to exist. If it does not, the catch skips
                        // the append and both streams are closed in finally.
                        file2 = File.Open(path2, FileMode.Open);

                        // The whole of gpx2 is read into one buffer sized by its length.
                        byte[] bFile2 = new byte[file2.Length];
                        file2.Read(bFile2, 0, (int)file2.Length);
                        // gpx1 then ends with gpx2's track and its closing tags.
                        file1.Write(bFile2, 0, (int)file2.Length);
                    }
                    catch { }
                    finally
                    {
                        // The streams are closed in finally so neither file stays open after a
                        // failed read or write.
                        if (file1 != null) file1.Close();
                        if (file2 != null) file2.Close();
                    }



                }
                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Dialogbox Analysis Finished " + Environment.NewLine);
                // The caption passes through "Finished" and is set to "Schedule" straight after.
                groupBox4.Text = "Finished";
                groupBox4.ForeColor = System.Drawing.Color.Black;
                // "Schedule" restores the group box's normal title.
                groupBox4.Text = "Schedule";
                // timerBlinc is stopped here, after the report is saved.
                timerBlinc.Stop();
                // The Schedule caption is changed after the PDF was drawn, so page 1 kept the
                // earlier text.
                label34.Text = "At the Gate :";

                label34.ForeColor = System.Drawing.Color.Black;
                label34.Visible = true;

                // The aircraft's current position, altitudes, heading and pitch are stored as the
                // parking spot.
                latParkingspot = MainForm.latTeleport.Value;
                lonParkingspot = MainForm.lonTeleport.Value;
                altParkingspot = MainForm.AltChart.Value;
                altLowParkingspot = MainForm.altTeleportLow.Value;
                hdgParkingspot = MainForm.hdgTeleport.Value;
                pitParkingspot = MainForm.Pitch2.Value;
                // The phase label shows the final landing, the attempt count and the approach
                // type.
                lblApproaches.Text = "PHASE : Final Landing  -  Attempt: " + landingattempt.ToString() + "  -  Approach Type: " + approachT;

                // The message box gets a TopMost owner form so it shows above a full-screen
                // simulator.
                Form tf1 = new Form();
                tf1.TopMost = true; // toppatser Windows 
                // The dialog blocks until the user answers. The timers below are stopped only
                // after that.
                DialogResult dialogresult = System.Windows.Forms.MessageBox.Show(tf1, "Flight Analysis is finished.\nDo you wan to see the report?\n\nThe report is already saved in your Flight Reports folder.", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                // Repeats the timer shutdown from the start of the method, so both paths end with
                // them stopped.
                timerAnalyzer.Stop();
                // analyzerFinished is set again together with the second timer shutdown.
                analyzerFinished = true;
                timerChart.Stop();
                timerChart.Dispose();
                timerChartNoILS.Stop();
                timerChartNoILS.Dispose();
                try
                {
                    // Without an aircraft picture imgage is still the horizontal path on show.
                    if (imgage != pbHorizontalPath.Image)
                        imgage.Dispose();
                    // imgage is cleared so no later code reuses a disposed image.
                    imgage = null;

                }
                catch { }
                // Yes opens the saved PDF. No only logs the choice.
                if (dialogresult == DialogResult.Yes)
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " User want to see the report " + Environment.NewLine);
                    // The file is checked again before opening, in case it was removed after
                    // saving.
                    if (File.Exists(documentName))
                    {
                        Process.Start(documentName);
                    }
                    else
                    {
                        // When the file is gone, a second TopMost dialog tells the user.
                        tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Something wrong with the file " + Environment.NewLine);
                        tf1 = new Form();
                        tf1.TopMost = true; // toppatser Windows 
                        System.Windows.Forms.MessageBox.Show(tf1, "Something wrong with the report file", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else if (dialogresult == DialogResult.No)
                {
                    // Declining only writes a log line.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " User dont want to see the report " + Environment.NewLine);
                }



                // The no-flight-plan message takes priority over the chart error message. Only one
                // of the two is shown.
                if (((MainForm)f).lblFlightplan.Text == "No Flightplan Loaded, please load or make a flightplan." || autoplan)
                {
                    // autoplan also triggers this message, even when a flight plan text is shown.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Dialogbox No FlightPlan " + Environment.NewLine);
                    tf1 = new Form();
                    tf1.TopMost = true; // toppatser Windows 
                    System.Windows.Forms.MessageBox.Show(tf1, "No user FlightPlan Detected.\n\nFsQC needs always a FlightPlan, if you loaded a FlightPlan\nand it doesnt't work, make a FlightPlan in:\nFsQC FlightPlanner\nand choose button: 'Make FlightPlan only in FsQC'", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (charterror == true)
                {
                    // The chart error dialog appears only when the flight-plan dialog did not.
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Dialogbox Landing Chart error " + Environment.NewLine);
                    tf1 = new Form();
                    tf1.TopMost = true; // toppatser Windows 
                    System.Windows.Forms.MessageBox.Show(tf1, "Error Landing Chart\n\nProbably reason: You Crashed or landed on wrong Airport or wrong Flight Plan.\nYou must always have a loaded Flight Plan and check if departure and destination Airports are filled in.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // File.Copy here and below throws if the target already exists, so these copies
                // assume a new time stem.
                if (GpsLogging == true)
                {
                    // gpx1 now holds the merged track and is copied with the flight's stem.
                    File.Copy(filegpx1, @"Flight Reports\Gpx\" + time + "__" + icaoDep + "-to-" + icaoDes + ".gpx");
                    if (extData == true)
                    {
                        tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving GPX file " + Environment.NewLine);
                        // The extended GPX, gpx3, is copied only when extData is set.
                        File.Copy(filegpx3, @"Flight Reports\Gpx\" + time + "__" + icaoDep + "-to-" + icaoDes + "-Ext.gpx");
                    }
                }
                // The flight plan KML under GE is copied as the flight's .kml. When it is missing,
                // the log says so.
                if (File.Exists(@"GE\flightplan.kml"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving FlightPlan KML file " + Environment.NewLine);
                    // This copy throws if a file with that name exists, and no catch surrounds it.
                    File.Copy(@"GE\flightplan.kml", @"Flight Reports\Gpx\" + time + "__" + icaoDep + "-to-" + icaoDes + ".kml");
                }
                else
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving FlightPlan KML failed " + Environment.NewLine);
                }
                if (File.Exists(@"temp\approach.kml"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving Approach KML file " + Environment.NewLine);
                    // The approach KML gets an -A suffix in the Gpx folder.
                    File.Copy(@"temp\approach.kml", @"Flight Reports\Gpx\" + time + "__" + icaoDep + "-to-" + icaoDes + "-A.kml");
                }
                else
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving Approach KML failed " + Environment.NewLine);
                }
                if (File.Exists(@"temp\recording.flq"))
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving Recording file " + Environment.NewLine);
                    // The recording is copied next to the PDF as .flq.
                    File.Copy(@"temp\recording.flq", @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".flq");
                }
                else
                {
                    tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving Recording file failed " + Environment.NewLine);
                }

            }
            else
            {

                Form tf1 = new Form();
                tf1.TopMost = true; // toppatser Windows 
                // Only this dialog is shown. The PDF is not saved, and no GPS, KML or recording
                // copies are made.
                System.Windows.Forms.MessageBox.Show(tf1, "File already exist!", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The full-flight chart and CSV are copied even when the PDF already existed. Failures
            // set erroroccur and are logged.
            try
            {
                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving Flight Chart for logbook " + Environment.NewLine);

                // imagechart.png is the full-flight chart image, saved next to the PDF for the
                // logbook.
                File.Copy(@"temp\imagechart.png", @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".png");

            }
            catch (Exception ex)
            {
                // erroroccur is set so the failure can be seen outside this method.
                tijd = DateTime.Now.ToString("HH:mm:ss");
                erroroccur = true;
                string error = Convert.ToString(ex);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Flight Chart saving error " + Environment.NewLine);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " " + error + Environment.NewLine);
            }

            try
            {
                tijd = DateTime.Now.ToString("HH:mm:ss"); File.AppendAllText(@"temp\Log.txt", (tijd) + " Saving CSV file " + Environment.NewLine);

                // If the CSV copy fails, the .flg copy after it is skipped as well.
                File.Copy(@"temp\flightchart.csv", @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".csv");
                // This is the path stored earlier in Form6.flightchartfile.
                File.Copy(@"temp\flightchart.flg", @"Flight Reports\" + time + "__" + icaoDep + "-to-" + icaoDes + ".flg");
            }
            catch (Exception ex)
            {
                tijd = DateTime.Now.ToString("HH:mm:ss");
                erroroccur = true;
                string error = Convert.ToString(ex);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Fightchart.csv saving error " + Environment.NewLine);
                File.AppendAllText(@"temp\Log.txt", (tijd) + " " + error + Environment.NewLine);
            }
            // Closing the document releases it after both possible save paths have run.
            document.Close();
            // icaoDep is restored from the value saved at take-off. icaoDes may still hold the
            // airport actually landed at.
            icaoDep = TOicaoDep;
            {
                // The flight plan step shares one timestamp for its log lines.
                tijd = DateTime.Now.ToString("HH:mm:ss");
                try
                {
                    // The flight plan file is sent when it exists. Either way the log records its
                    // state.
                    if (File.Exists(MainForm.flightpla.Value))
                    {
                        // sendfile is called with the flight plan path, the same call used for the
                        // PDF.
                        sendfile(MainForm.flightpla.Value);
                        File.AppendAllText(@"temp\Log.txt", (tijd) + " FlightPlan Exist " + Environment.NewLine);
                    }
                    else
                    {
                        File.AppendAllText(@"temp\Log.txt", (tijd) + " FlightPlan Not Exist " + Environment.NewLine);
                    }
                }
                catch
                {
                    File.AppendAllText(@"temp\Log.txt", (tijd) + " FlightPlan Error " + Environment.NewLine);
                }
                // The log records whether an automatic flight plan was used, whatever happened
                // above.
                File.AppendAllText(@"temp\Log.txt", (tijd) + " Auto FlightPlan: " + autoplan.ToString() + Environment.NewLine);
            }

            // Puts back the airline and general values MainForm saved before the flight.
            MainForm.airlin.Value = MainForm.memAirline;
            // The general value is restored together with the airline, both from MainForm's saved
            // copies.
            MainForm.genera.Value = MainForm.memGeneral;

            // Releases the PDF images and forces a collection, so the temp files they read from
            // are not kept open by this process.
            imagesfQCFChart.Dispose();
            imagesfQCFChart = null;
            try
            {
                // The three wind pictures are disposed. Other XImages from this run are left to
                // the collector.
                imagesfQC2.Dispose();
                imagesfQC3.Dispose();
                imagesfQC4.Dispose();

                imagesfQC2 = null;
                imagesfQC3 = null;
                imagesfQC4 = null;

                // GC.Collect forces a collection now rather than waiting, so unreferenced images
                // are finalized sooner.
                GC.Collect();
            }
            catch { File.AppendAllText(@"temp\Log.txt", (tijd) + " Form4 Dispose error " + Environment.NewLine); }
        }

        /// <summary>
        /// A form caption as a PDF caption, without its closing colon: "At the Gate :" gives "At
        /// the Gate". The value column prints its own ": ".
        /// </summary>
        public string st(string caption)
        {
            // TrimEnd removes any trailing run of spaces and colons. For example "Wind : :" gives
            // "Wind", and an empty caption stays empty.
            return caption.TrimEnd(' ', ':');
        }
    }
}
