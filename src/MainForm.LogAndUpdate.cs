/*
 * Builds a session log in temp\Log.txt and handles several form actions: the update check at load,
 * AI traffic, simulator time and date, fuel, and showing ATC text kept beside the flight file.
 * MakeLog gathers hardware, memory, disk, locale and simulator details through WMI, a performance
 * counter and FSUIPC offsets. Along the way it sets shared fields such as remote, pathfsfl,
 * totalMem, fsuipc and FsQcPath that other code reads later. Every handler appends timestamped
 * lines to the same relative log path, so the working directory needs a temp folder for
 * File.AppendAllText to succeed. TestConsoleForm_Load runs the update dialogs first and starts
 * timerLoad only after they finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using FSUIPC;
using System.Data.SQLite;
using Microsoft.FlightSimulator.SimConnect;
using System.Linq;
using System.Data.SqlClient;
using System.Resources;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Net;
using System.Management;
using System.Diagnostics.Eventing.Reader;
using System.Data.OleDb;
using static FsQC.Form4;

namespace FsQC
{
    public partial class MainForm : System.Windows.Forms.Form
    {       
        #region Log

        /// <summary>
        /// Appends a block of system and simulator details to the log and sets shared state
        /// (remote, pathfsfl, datelog, totalMem, fsuipc, FsQcPath, fsqcOnTime) as it goes. Most
        /// sections have their own try, so a failed WMI query drops only its own lines. The
        /// trimming of Pathfs.Value and the FSUIPC section have no try, so an exception there ends
        /// the method before the remaining lines are written.
        /// </summary>
        public void MakeLog()


        {

            string wtijd = DateTime.Now.ToString("HH:mm:ss");
			// This timestamped header is written before any query runs, so it appears in the log
			// even if a later step throws.
			File.AppendAllText("temp\\Log.txt", wtijd + " Gathering System info        " + Environment.NewLine);
            string hostName = Dns.GetHostName();
            string myIP = Dns.GetHostByName(hostName).AddressList[0].ToString();

            string antivirus = "";
            string antivirusID = "";
            string antiVir = "";
            string antiVir1 = "";

            try
            {
				// "2" stays in antivirusID only if the query succeeds but returns no product;
				// otherwise the last product's GUID overwrites it. With several products, each
				// field ends up holding the last one enumerated.
				antivirusID = "2";
                ManagementObjectSearcher wmiData = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT * FROM AntiVirusProduct");
                ManagementObjectCollection data = wmiData.Get();

				foreach (ManagementObject virusChecker in data)
                {
					antivirus = Convert.ToString(virusChecker["displayName"]);
					antivirusID = Convert.ToString(virusChecker["instanceGuid"]);
					antiVir = Convert.ToString(virusChecker["pathToSignedReportingExe"]);
					antiVir1 = Convert.ToString(virusChecker["productState"]);
				}

			}
            catch
            {
				// The text "checked" also blocks the second query below, because that query runs
				// only while antivirus is empty.
				antivirus = "checked";
			}
    
                   
            try
            {
				string anyQuery = "";
                string machineName = System.Environment.MachineName;
                string myScope = @"\\" + System.Environment.MachineName + @"\root\SecurityCenter2";

				// antiVir is set to "3" whenever this block is reached, so it replaces the
				// reporting path read above before the Antivirus line is written.
				antiVir = "3";
                if (antivirus == "")
                {
                    try
                    {
                        ManagementObjectSearcher query = new ManagementObjectSearcher(myScope, "SELECT * FROM AntivirusProduct");
                        ManagementObjectCollection queryCollection = query.Get();

                        foreach (ManagementObject av in queryCollection)
                        {
                            antiVir1 = av[anyQuery].ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                }
            }
            catch
            {
				// "4" is written only when something outside the inner try fails. The inner catch
				// shows its own message box and leaves antiVir1 unchanged.
				antiVir1 = "4";
			}

            // The thread culture is set to the user's default locale before any number or date is
            // formatted. This makes the N3 sample below, and later date strings, use that locale's
            // separators.
            CultureInfo ci = CultureInfo.GetCultureInfo(GetUserDefaultLCID());
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
			CultureInfo ics = CultureInfo.InstalledUICulture;
            CultureInfo ict = CultureInfo.CurrentUICulture;
            // datelog joins the date text held in Form8.date with ".txt", which gives a per-date
            // file name.
            datelog = Form8.date + ".txt";



			wtijd = DateTime.Now.ToString("HH:mm:ss");

            // FS9 keeps whatever pathfsfl already holds. For other simulators the last character
            // of Pathfs.Value is dropped, so "C:\Flights\" becomes "C:\Flights". An empty value
            // makes Remove throw, and nothing in this method catches it.
            if (simversion != "FS9")
            {
				pathfsfl = Pathfs.Value;
				pathfsfl = Pathfs.Value.Remove(Pathfs.Value.Length - 1);

			}



			// A blank separator line is added only when bgwstarted is false.
			if (bgwstarted == true)
            {
			}
            else
            {
				File.AppendAllText("temp\\Log.txt", " " + Environment.NewLine);

			}
			// fsqcOnTime is set here even if later sections fail.
			fsqcOnTime = true;

			File.AppendAllText("temp\\Log.txt", "Version OS           : " + OSversion + Environment.NewLine);



			// OS specifications
			StringBuilder b = new StringBuilder();
            try
            {
                // gather computer info
                SelectQuery s = new SelectQuery("Win32_Processor");

                ManagementObjectSearcher objS = new ManagementObjectSearcher(s);

                ManagementObjectCollection oReturnCollection = objS.Get();

                foreach (ManagementObject oReturn in oReturnCollection)
                {

					// One Processor line is written per Win32_Processor instance, so a
					// multi-socket machine gets several lines.
					File.AppendAllText("temp\\Log.txt", "Processor            : " + (string)oReturn["Name"] + Environment.NewLine);
				}
			}
            catch
            {
				File.AppendAllText("temp\\Log.txt", "Processor            : NA " + Environment.NewLine);
			}


            try
            {
                int i = 0;
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        i++;


                        // GPU lines are numbered from 1 in enumeration order. A failure writes
                        // nothing, not even an NA line.
                        File.AppendAllText("temp\\Log.txt", "GPU " + (i).ToString() + "                : " + mo["Name"] + Environment.NewLine);
					}
                }
				

			}
            catch
            {

			}
            string drives;
            string driveb;
            string drivec;

            int count = 0;
			drives = "NA";
			driveb = "NA";
			drivec = "NA";
			count = 0;





			// drivec takes the count characters after the first two of the simulator path, where
			// count is the length of this machine's name. With machine "PC1" and path "\\PC1\FS\",
			// drivec is "PC1", which matches, so the run counts as local. With path "\\SIM\FS\",
			// drivec is "SIM", there is no match and the path holds "\\", so it is remote. With
			// "C:\Games\FS", drivec is "\Ga" and the path has no "\\", so it is local. A path
			// shorter than count + 2 throws here, and drivec stays "NA".
			try
            {
                drives = Environment.MachineName;
                count = drives.Length;
                driveb = Pathexe.Value;
                cl = Pathexe.Value.Length;
                drivec = driveb.Substring(2, count);

            }
            catch
            {

            }

            try
            {
                // This sets remote early because the page-file lines below branch on it. The same
                // test runs again further down, where it also writes the result to the log.
                if (drives == drivec)
                {
                    remote = false;
                }
                else
                {
                    if (driveb.Contains(@"\\"))
                    {
                        remote = true;
                    }
                    else
                    {
                        remote = false;

                    }
                }
            }
            catch (Exception e1)
            {
				File.AppendAllText("temp\\Log.txt", "Error: couldn't find running FsQC computer --- " + e1 + Environment.NewLine);
			}


            //get ram uses

            double gb = 0;
            double freeRam = 0;
            uint sizeStoredInPagefile = 0;
            double freeram1 = 0;
            try
            {
                // The raw value of the Committed Bytes counter is in bytes. So freeram1 holds
                // committed memory, not free memory, and the lines below divide it by 1024³ to get
                // GB.
                PerformanceCounter vraminuse = new PerformanceCounter("Memory", "Committed Bytes");
                freeram1 = Convert.ToDouble(vraminuse.RawValue);
            }
            catch
            {

            }


            try
            {

				// TotalPhysicalMemory is in bytes and is rounded to whole GB. For example,
				// 17,091,600,384 bytes / 1024³ = 15.92, which gives 16.
				ManagementClass managementClass = new ManagementClass("Win32_ComputerSystem");
				ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
				foreach (ManagementObject managementObject in managementObjectCollection)
					gb = Math.Round((Convert.ToDouble(managementObject.Properties["TotalPhysicalMemory"].Value) / 1024 / 1024 / 1024));


				ObjectQuery os_wmi_query = new ObjectQuery("SELECT * FROM CIM_OperatingSystem");
				ManagementObjectSearcher os_wmi_quries_result = new ManagementObjectSearcher(os_wmi_query);
				foreach (ManagementBaseObject managementObject in os_wmi_quries_result.Get())
				{
					// FreePhysicalMemory is reported in kilobytes, so two divisions by 1024 give
					// GB to one decimal. For example, 8,388,608 KB gives 8.0.
					freeRam = Math.Round(Convert.ToDouble(managementObject.Properties["FreePhysicalMemory"].Value) / 1024 / 1024, 1);
				}
				File.AppendAllText("temp\\Log.txt", "Installed Memory     : " + gb.ToString() + " GB - Free: " + freeRam.ToString() + " GB" + Environment.NewLine);

			}
            catch
            {

            }




			int j = 0;
			try
			{
				// AllocatedBaseSize is in megabytes and is divided by 1000 to show GB. For
				// example, 16384 gives 16.4. Each page file overwrites sizeStoredInPagefile, so
				// only the last one reaches totalMem.
				using (ManagementObjectSearcher search = new ManagementObjectSearcher("SELECT AllocatedBaseSize FROM Win32_PageFileUsage"))
				{
					foreach (ManagementBaseObject managementBaseObject in search.Get())
					{
						if (simversion == "FS2020" & remote == false)
						{


							sizeStoredInPagefile = (uint)managementBaseObject.GetPropertyValue("AllocatedBaseSize");
							// Free page file = page-file GB − committed GB + (installed GB − free
							// RAM GB). Example: 16.4 − 20.0 + (16 − 6.0) = 6.4. This is computed
							// only for a local FS2020 run, because freeram1 comes from this
							// machine's counter.
							File.AppendAllText("temp\\Log.txt", "Page File Size       : " + Math.Round(Convert.ToDouble(sizeStoredInPagefile) / 1000, 1).ToString() + " GB - Free: " + (Math.Round(Convert.ToDouble(sizeStoredInPagefile) / 1000, 1) - Math.Round(freeram1 / 1024 / 1024 / 1024, 1) + (gb - freeRam)).ToString() + " GB" + Environment.NewLine);
						}
						else
						{

							sizeStoredInPagefile = (uint)managementBaseObject.GetPropertyValue("AllocatedBaseSize");
							File.AppendAllText("temp\\Log.txt", "Page File Size       : " + Math.Round(Convert.ToDouble(sizeStoredInPagefile) / 1000, 1).ToString() + " GB " + Environment.NewLine);
						}
					}
				}
				// sizeStoredInPagefile / 1000 is integer division on a uint, so 16384 becomes 16,
				// not 16.4. With 16 GB of RAM, totalMem is 32.
				totalMem = Math.Round(Convert.ToDouble(sizeStoredInPagefile / 1000) + gb, 1);
				if (simversion == "FS2020" & remote == false)
				{
					// Free total = truncated page-file GB + installed GB − committed GB. Example:
					// 16 + 16 − 20.0 = 12.0.
					File.AppendAllText("temp\\Log.txt", "Total Memory         : " + totalMem.ToString() + " GB - Free: " + Math.Round(Convert.ToDouble(sizeStoredInPagefile / 1000) + gb - freeram1 / 1024 / 1024 / 1024, 1).ToString() + " GB " + Environment.NewLine);
					File.AppendAllText("temp\\Log.txt", "Memory in Use        : " + Math.Round(freeram1 / 1024 / 1024 / 1024, 1).ToString() + " GB " + Environment.NewLine);
				}
				else
				{

					File.AppendAllText("temp\\Log.txt", "Total Memory         : " + totalMem.ToString() + " GB " + Environment.NewLine);

				}


			}

			catch
			{

			}



			try
			{
				foreach (var screen in Screen.AllScreens)
				{
					j++;
					// Screens are numbered from 1 through j and written with Screen's own ToString
					// text, which includes bounds and the primary flag.
					File.AppendAllText("temp\\Log.txt", "Screen " + j + "             : " + screen + Environment.NewLine);
				}
			}
			catch
			{
			}


			j = 0;
			File.AppendAllText("temp\\Log.txt", "Antivirus            : " + antivirus + " " + antivirusID + " " + antiVir + " " + antiVir1 + " " + Environment.NewLine);



            try
            {
                // The fixed sample number shows the locale's separators in the log. It reads
                // "123,450.120" under en-US and "123.450,120" under nl-NL.
                double flcInt = 123450.12;
				File.AppendAllText("temp\\Log.txt", "Region Country       : " + ict.EnglishName + "  Number notation: " + string.Format("{0:N3}", flcInt) + Environment.NewLine);

				File.AppendAllText("temp\\Log.txt", "Language installed OS: " + ics.EnglishName + Environment.NewLine);
			}
            catch
            {
            }



            try

            {
                string[] drive = Directory.GetLogicalDrives();
                count = 0;
                // count advances only after a drive's sizes are read. A drive that is not ready
                // throws on TotalFreeSpace, is skipped by the inner catch, and takes no number.
                foreach (DriveInfo drive2 in DriveInfo.GetDrives())
                {
                    try
                    {


                        // The sizes are long values, so the divisions truncate to whole GB before
                        // conversion to double. For example, 500,107,862,016 bytes gives 465.
                        double drive3 = drive2.TotalFreeSpace / 1024 / 1024 / 1024;
                        double drive4 = drive2.TotalSize / 1024 / 1024 / 1024;
                        string drivea = drive2.Name;
                        string driveLabel1 = drive2.VolumeLabel;
                        driveLabel1 = "";
                        long drive5 = Convert.ToInt64(drive3);
                        long drive6 = Convert.ToInt64(drive4);

                        // drive[count] is indexed in step with the ready-drive counter, so a
                        // skipped drive shifts which entry of GetLogicalDrives is read.
                        string driveLabel = drive[count];
                        count++;

                        File.AppendAllText("temp\\Log.txt", "Drive" + (Convert.ToInt16(count)).ToString() + " " + drivea + "           : TotalSize: " + (drive4).ToString() + " GB  FreeSpace: " + (drive3).ToString() + " GB" + Environment.NewLine);
                    }
                    catch
                    {

                    }
                }

            }
            catch
            {

            }

            try
            {
                // Same local/remote test as above. Here each outcome is also logged with its
                // marker, "(1)" for a matching machine name and "(2)" for a local path.
                if (drives == drivec)
                {
                    File.AppendAllText("temp\\Log.txt", "FsQC running local   : " + drives + " (1)  " + Application.StartupPath + Environment.NewLine);
                    remote = false;
                }
                else
                {
                    if (driveb.Contains(@"\\"))
                    {
                        File.AppendAllText("temp\\Log.txt", "FsQC running remote  : " + drives + "  " + Application.StartupPath + Environment.NewLine);
                        remote = true;
                    }
                    else
                    {
                        File.AppendAllText("temp\\Log.txt", "FsQC running local   : " + drives + " (2)  " + Application.StartupPath + Environment.NewLine);
                        remote = false;
                    }
                }

                // FsQcPath is set only if the branch above completes without an exception.
                FsQcPath = Application.StartupPath;
            }
            catch (Exception e1)
            {
                File.AppendAllText("temp\\Log.txt", "Error: couldn't find running FsQC computer --- " + e1 + Environment.NewLine);
            }

            if (remote == true)
            {
                try
                {
                    // The leading "\\" is removed, and characters are collected up to the next
                    // backslash to get the simulator computer's name. For example, "\\SIM\FS\"
                    // becomes "SIM\FS\", which gives "SIM". If no backslash follows, the loop
                    // reads past the shortened string, throws, and the catch leaves out the name
                    // line.
                    driveb = driveb.Substring(2, cl - 2);
                    int i = 0;
                    string s1 = "";
                    string s3 = "";
                    while (i < cl)
                    {
                        s1 = driveb.Substring(i, 1);
                        i++;
                        if (s1 != "\\")
                        {
                            s3 = s3 + s1;
                        }
                        else
                        {
                            break;
                        }


                    }
                    File.AppendAllText("temp\\Log.txt", "Computer Name (FS)   : " + s3 + Environment.NewLine);

                }
                catch
                {
                }


            }



            File.AppendAllText("temp\\Log.txt", "FS installed in      : " + Pathexe.Value + Environment.NewLine);
            File.AppendAllText("temp\\Log.txt", "Flight Files in      : " + pathfsfl + Environment.NewLine);


            // For every simulator except FS9, a missing installation folder triggers a log line
            // and a message box. The flight-folder test counts only when pathfsfl equals "FsQC".
            if ((simversion != "FS9" & Directory.Exists(Pathexe.Value) == false) | (simversion != "FS9" & Directory.Exists(pathfsfl) == false & pathfsfl == "FsQC"))
            {
                File.AppendAllText("temp\\Log.txt", " No permmision to read the Installation or Flight files folder " + Environment.NewLine);
                MessageBox.Show("No permmision to read the Folders of FS, please give permission, when FsQC is running on another computer be sure that you have access to the harddrives where FS is installed and where the Flight Files are located.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);

           }

            if (simversion == "FS9" & Directory.Exists(Pathexe.Value) == false | Directory.Exists(pathfsfl) == false & pathfsfl != "FsQC")
            {
            }


            if (simversion == "FS2020")
            {
                // For FS2020 only, the log line adds the number read from FSversionNumber in
                // brackets.
                File.AppendAllText("temp\\Log.txt", "Version Simulator    : " + simversionfull + " (" + Convert.ToString(FSversionNumber.Value) + ")" + Environment.NewLine);

            }
            else
            {
                File.AppendAllText("temp\\Log.txt", "Version Simulator    : " + simversionfull + Environment.NewLine);

            }



            // check units
            string usMetricUnits = "U.S. System";
            // Process refreshes the FSUIPC offsets before UnitMtrOrFt is read, and it needs an
            // open FSUIPC connection. It is outside any try, so a failure here stops the log
            // before the version lines.
            FSUIPCConnection.Process();

            // A value of 2 gives metric and 1 gives hybrid. Any other value keeps the U.S. text.
            if (UnitMtrOrFt.Value == 2)
            {
                usMetricUnits = "Metric System";
            }
            else if (UnitMtrOrFt.Value == 1)
            {
                usMetricUnits = "Hybrid";
            }


            // The version is computed only while fsuipc is empty. Once set, it is reused on later
            // calls and by the update post at load.
            if (fsuipc == "")
            {

                fsuipc = Convert.ToString(Fsuipcversion.Value);
                string Hex = (int.Parse(fsuipc).ToString("X"));
                double digits = Convert.ToDouble(Hex);
                digits = Math.Round(digits / 1000, 3);

                // Up to two shifts by ten lift small values into the ones place. For example,
                // "503" gives 0.503, then 5.03. Zero stays zero and becomes "FSUIPC Error".
                if (digits < 1)
                {
                    digits = digits * 10;
                }
                if (digits < 1)
                {
                    digits = digits * 10;
                }
                if (digits == 0)
                {
                    fsuipc = "FSUIPC Error";
                }
                else
                {
                    // The en-GB culture forces a dot as the decimal separator, even though the
                    // thread culture was switched to the user's locale above.
                    fsuipc = digits.ToString(CultureInfo.CreateSpecificCulture("en-GB"));

                    string aa = "";
                    if (FsuipcversionLetter.Value > 0)
                    {
                        // Adding 96 maps 1 to 'a', 2 to 'b', and so on. For example, 7.103 with a
                        // letter value of 2 becomes "7.103b". A value of 0 or less adds no letter.
                        aa = ((char)(FsuipcversionLetter.Value + 96)).ToString();
                    }
                    fsuipc = fsuipc + aa;
                }



            }



            File.AppendAllText("temp\\Log.txt", "Units FS             : " + usMetricUnits + Environment.NewLine);
            File.AppendAllText("temp\\Log.txt", "Version FsQC         : " + FsQCversion + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", "Version FSUIPC       : " + fsuipc + Environment.NewLine);
			File.AppendAllText("temp\\Log.txt", "Wide FS              : " + widefs + Environment.NewLine);



		}
		#endregion

        #region Update

        /// <summary>
        /// Returns true if a read stream to fsxupdate.php can be opened, and false on any
        /// exception. Nothing is read, so it tests only that the server is reachable.
        /// </summary>
        public static bool Checkupdate()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (client.OpenRead(Web.Server + "fsxupdate.php"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Load handler. It prepares the progress label and status images, deletes the cached
        /// airport.xml, and checks for an update. It then starts timerLoad in every case. The
        /// update dialogs are modal, so timerLoad starts only after the user answers them.
        /// </summary>
        private void TestConsoleForm_Load(object sender, EventArgs e)
        {
            FsQcPath = Application.StartupPath;
            Directory.CreateDirectory("GE");
            lblProgres.ForeColor = Color.Blue;
            lblProgres.Text = "Checking for update";
            button19.Visible = false;
            // The two images are kept so other code can switch the green indicator between off and
            // on.
            greenOff = pbOff.Image;
            greenOn = pbSimC.Image;
            try
            {
                // File.Delete does not throw for a missing file. The catch covers other failures
                // such as a missing temp folder or a locked file.
                File.Delete("temp\\airport.xml");
            }
            catch
            {
            }

            if (Checkupdate())
            {
                // getVersions runs between Open and Close. Any failure, including no running
                // simulator, is ignored, and the post below is sent with whatever the version
                // fields hold.
                try
                {
                    FSUIPCConnection.Open();
                    getVersions();
                    FSUIPCConnection.Close();
                }
                catch
                {
                }

                string response = "";
                string status = "";
                string fsqcRun = "true";
                // The request sends the FsQC, OS, simulator and FSUIPC versions as name/value
                // pairs. The reply format is parsed below.
                response = Web.GetPost(Web.Server + "fsxupdate.php", new string[] { "Version", version, "OsName", OSversion, "Fsqc", fsqcRun, "Fsqcversion", version, "SimVersion", simversionfull, "FsuipcVersion", fsuipc });
                Console.WriteLine(response);
                // The reply is read by fixed positions: characters 0-10 hold the status, which
                // must equal " updateTrue" with its leading space. A reply shorter than 11
                // characters leaves status empty, and it is treated as no update.
                status = response.Length >= 11 ? response.Substring(0, 11) : "";

                if (status == " updateTrue")
                {
                    updateMessage = "Checking for update  : update is available and user has ";
                    string newVersion = "";
                    string releaseNotes = "";
                    // The reply is laid out as 11 status characters, a 5-character version, the
                    // release notes, and an 18-character file name at the end. A reply shorter
                    // than 34 characters throws in these Substring/Remove calls.
                    newVersion = response.Substring(11, 5);
                    releaseNotes = response.Remove(0, 16);
                    releaseNotes = releaseNotes.Remove(releaseNotes.Length - 18);

                    DialogResult answer = MessageBox.Show(new Form() { TopMost = true }, "Update available.\nDo you want to download:\n\nversion " + newVersion + " ?\n\n" + releaseNotes, "FsQC Update", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (answer == DialogResult.Yes)
                    {
                        WebClient client = new WebClient();
                        // The file name is taken as the last 18 characters of the reply, which are
                        // also the characters stripped from the notes above.
                        string fileName = response.Substring(response.Length - 18);
                        try
                        {
                            updateMessage = updateMessage + "downloaded ";
                            // updatesDir is the full path of "updates" with exactly one trailing
                            // separator. The target must start with it and be longer than it. A
                            // name such as "..\x.zip" that resolves outside the folder, or a name
                            // that resolves to the folder itself, is rejected and handled by the
                            // catch below.
                            string updatesDir = Path.GetFullPath("updates").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            string targetFile = Path.GetFullPath(Path.Combine(updatesDir, fileName));
                            if (!targetFile.StartsWith(updatesDir, StringComparison.OrdinalIgnoreCase) || targetFile.Length == updatesDir.Length)
                            {
                                throw new InvalidDataException("Invalid update file name: " + fileName);
                            }
                            // DownloadFile throws if the updates folder does not exist. That case
                            // leads to the "not successful" message.
                            client.DownloadFile(Web.Server + fileName, targetFile);
                            response = Web.GetPost(Web.Server + "downloadupdate.php", new string[] { "OsName", OSversion, "Fsqc", fsqcRun, "Fsqcversion", version, "SimVersion", simversionfull, "FsuipcVersion", fsuipc });
                            Console.WriteLine(response);

                            DialogResult closeAnswer = MessageBox.Show(new Form() { TopMost = true }, "The file is downloaded to your update\nfolder where FsQC is located.\n\nName of the file is: " + fileName + "\n\nReplace the necessary file(s).\nDo you want to Close FsQC", "FsQC update", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (closeAnswer == DialogResult.Yes)
                            {
                                // Choosing Yes ends the process at once, so timerLoad never
                                // starts.
                                Environment.Exit(0);
                            }
                        }
                        catch
                        {
                            updateMessage = updateMessage + "and the update was not successful ";
                            MessageBox.Show(new Form() { TopMost = true }, "There is something wrong.\nServer down or\nfolder 'updates' not exist or\nno permission to write.", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else if (answer == DialogResult.No)
                    {
                        updateMessage = updateMessage + "NOT downloaded ";
                    }
                }
                else
                {
                    updateMessage = "Checking for update  : no update available ";
                }
            }
            else
            {
                updateMessage = "Checking for update  : could not check for update! ";
            }

            // Reached after every update outcome except an exit, so the rest of startup always
            // follows the check.
            timerLoad.Start();
        }

        #endregion

        /// <summary>
        /// Closing this form ends the whole process, not just the form.
        /// </summary>
        private void form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Closing this form also ends the whole process.
        /// </summary>
        private void form8_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }

        #region Traffic

        /// <summary>
        /// Validates the three traffic boxes and writes the airline and general values to the
        /// simulator offsets airlin and genera. It also keeps copies in memAirline and memGeneral.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", wtijd + " Set Traffic " + Environment.NewLine);
            Buttonlog("settraffic");

            byte airline = 0;
            byte general = 0;
            byte ship = 0;
            double airlineValue = 0;
            double generalValue = 0;
            double shipValue = 0;
            string error = "";

            if (txtAirline.Text == "" || txtGeneral.Text == "" || txtShip.Text == "")
            {
                // Checks run in order (empty, then non-digit, then range), and only the first
                // failure is reported.
                error = foutNothing;
            }
            else if (Regex.IsMatch(txtAirline.Text, "[^0-9]") || Regex.IsMatch(txtGeneral.Text, "[^0-9]") || Regex.IsMatch(txtShip.Text, "[^0-9]"))
            {
                // [^0-9] matches any character that is not a digit. A minus sign or decimal point
                // is reported as a number error, so the range check sees only non-negative whole
                // numbers.
                error = foutNumbers;
            }
            else
            {
                airlineValue = Convert.ToDouble(txtAirline.Text);
                generalValue = Convert.ToDouble(txtGeneral.Text);
                shipValue = Convert.ToDouble(txtShip.Text);
                // "150" passes the digit test and fails here. Long digit strings also end here,
                // because the double conversion does not overflow.
                if (airlineValue < 0 || airlineValue > 100 || generalValue < 0 || generalValue > 100 || shipValue < 0 || shipValue > 100)
                {
                    error = foutHighLow;
                }
            }

            if (error != "")
            {
                MessageBox.Show("Traffic: \n\n" + error, "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Every value has passed the 0..100 check, so Convert.ToByte cannot overflow.
                airline = Convert.ToByte(txtAirline.Text);
                general = Convert.ToByte(txtGeneral.Text);
                ship = Convert.ToByte(txtShip.Text);
                // Only the airline and general values go to offsets. The ship value is validated
                // but not written.
                airlin.Value = airline;
                genera.Value = general;
                memAirline = airlin.Value;
                memGeneral = genera.Value;
            }
        }

        #endregion

        /// <summary>
        /// The folder of the current flight file is kept, including its trailing backslash, and
        /// "FsQC.cfg" is appended. For example, "C:\A\b.FLT" (10 chars) stops at index 4, giving
        /// length 5, so folder = "C:\A\". A bare file name (no backslash) has an empty folder.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            int position = 0;
            int length = 0;
            string character = "";
            string folder = "";

            // fligh.Value is read on each click and copied into the shared flight field before the
            // folder is cut from it.
            flight = fligh.Value;
            position = flight.Length;
            length = 0;
            while (position > 0)
            {
                position--;
                character = flight.Substring(position, 1);
                if (character == "\\")
                {
                    break;
                }
                length++;
            }

            position = flight.Length;
            length = position - length;
            folder = flight.Substring(0, length);
            folder = folder + "FsQC.cfg";
            callFindATC_clearence(folder);
        }

        /// <summary>
        /// Shows the ATC messages of the file, its lines of the form key="text" (the form Form4's
        /// ATC() reads from the saved flights).
        /// </summary>
        private void callFindATC_clearence(string file)
        {
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            // FqcFile is set before the existence check, so it holds the path even when the file
            // is missing.
            FqcFile = file;
            if (!File.Exists(file))
            {
                File.AppendAllText("temp\\Log.txt", wtijd + " ATC clearance not found: " + file + Environment.NewLine);
                return;
            }
            string messages = "";
            foreach (string line in File.ReadAllLines(file))
            {
                // The text after the first =" is kept, and trailing quotes are trimmed. For
                // example, ATC1="Cleared to land" gives "Cleared to land". Lines without =" are
                // skipped, and a file with none shows an empty box.
                int start = line.IndexOf("=\"");
                if (start >= 0)
                {
                    messages = messages + line.Substring(start + 2).TrimEnd('"') + "\n";
                }
            }
            // Text is this form's caption and is used as the message box title.
            MessageBox.Show(new Form() { TopMost = true }, messages, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Records which function the user started (a key such as "settraffic") in the log.
        /// </summary>
        public void Buttonlog(string action)
        {
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", wtijd + " User: " + action + Environment.NewLine);
        }

        #region Time

        private void FreezeTime_Click(object sender, EventArgs e)
        {
            Buttonlog("freezetime");
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            // The button text is the toggle state. Starting sets a 500 ms interval on
            // timerFreezeFs, and the stop field is changed together with the timer.
            if (btnFreeze.Text == "Freeze FS Time")
            {
                File.AppendAllText("temp\\Log.txt", wtijd + " Start Freeze Time " + Environment.NewLine);
                btnFreeze.Text = "Stop Freezing Time";
                stop = false;
                timerFreezeFs.Interval = 500;
                timerFreezeFs.Start();
                txtResults1.Text = "starting freezing time";
            }
            else
            {
                File.AppendAllText("temp\\Log.txt", wtijd + " Stop Freeze Time " + Environment.NewLine);
                btnFreeze.Text = "Freeze FS Time";
                stop = true;
                timerFreezeFs.Stop();
                txtResults1.Text = "freezing time has stopped";
            }
        }

        private void GetHour_Click(object sender, EventArgs e)
        {
        }

        private void SetHour_Click(object sender, EventArgs e)
        {
            Buttonlog("settime");
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", wtijd + " Change Time " + Environment.NewLine);

            int hour = 0;
            int minute = 0;
            int day = 0;
            int month = 0;
            int year = 0;
            try
            {
                // Convert.ToInt16 throws on empty, non-numeric or out-of-range text. The catch
                // below reports every such case as wrong input.
                hour = Convert.ToInt16(txtSetHour.Text);
                minute = Convert.ToInt16(txtSetMinut.Text);
                day = Convert.ToInt16(txtDay.Text);
                month = Convert.ToInt16(txtMonth.Text);
                year = Convert.ToInt16(txtYear.Text);
                // Values are padded to two digits, so "7" becomes "07". A four-digit year is
                // unchanged.
                txtSetHour.Text = string.Format("{0:00}", hour);
                txtSetMinut.Text = string.Format("{0:00}", minute);
                txtDay.Text = string.Format("{0:00}", day);
                txtMonth.Text = string.Format("{0:00}", month);
                txtYear.Text = string.Format("{0:00}", year);

                // The form's DialogResult property holds the answer. It starts as Yes, so the
                // change goes ahead without a prompt unless a taxi out is recorded and taxiinlocal
                // is still empty.
                DialogResult = DialogResult.Yes;
                // Uses the non-short-circuit &, so both Form4 fields are read every time.
                if (Form4.taxiout != "" & Form4.taxiinlocal == "")
                {
                    DialogResult = MessageBox.Show(new Form() { TopMost = true }, "Are you sure?\nFlight Analysis detected that you already start taxiing.\n\nYou must restart Flight Analysis when you change the time!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }

                if (DialogResult == DialogResult.Yes)
                {
                    // An impossible date such as 31/02 throws here, before any change reaches the
                    // simulator, and lands in the same catch.
                    DateTime date = new DateTime(year, month, day);
                    string dateText = date.ToString("ddd dd MMM yyyy");
                    lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                    lblProgres.ForeColor = Color.Blue;
                    lblProgres.Text = messageProgres = "Changing Time and Date to : " + string.Format("{0:00}", hour) + ":" + string.Format("{0:00}", minute) + "  -  " + dateText;

                    // reload is 0 for FS2020 and FSX and 3 for the others, and it is set before
                    // the set calls below.
                    if (simversion == "FS2020" | simversion == "FSX")
                    {
                        reload = 0;
                    }
                    else
                    {
                        reload = 3;
                    }

                    // The date is always set first. FS9 then uses its own time routine, and the
                    // others use SetTime.
                    SetDate();
                    if (simversion != "FS9")
                    {
                        SetTime();
                    }
                    else
                    {
                        Set_fs9_Time();
                    }
                }
            }
            catch
            {
                MessageBox.Show(new Form() { TopMost = true }, "Wrong time or date input!", "FsQC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        private void button2_Click(object sender, EventArgs e)
        {
        }

        #region Fuel

        private void GetFuel_Click(object sender, EventArgs e)
        {
            callFuel();
        }

        private void txtSetFuel_Click(object sender, EventArgs e)
        {
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", wtijd + " Change Fuel " + Environment.NewLine);
            Buttonlog("setfuel");

            // The confirmation appears only while a taxi out is recorded without a taxi in.
            // Answering No changes nothing.
            if (Form4.taxiout != "" & Form4.taxiinlocal == "")
            {
                DialogResult = MessageBox.Show(new Form() { TopMost = true }, "Are you sure?\nFlight Analysis detected that you already start taxiing.\n\nYou must restart Flight Analysis when you change the fuel!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Any exception from callSetFuel is swallowed in both branches, so a failed fuel
                // change leaves no message.
                if (DialogResult == DialogResult.Yes)
                {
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
                // Without a recorded taxi, the fuel is set at once with no prompt.
                try
                {
                    callSetFuel();
                }
                catch
                {
                }
            }
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            string wtijd = DateTime.Now.ToString("HH:mm:ss");
            File.AppendAllText("temp\\Log.txt", wtijd + " Change Time and Date to Systemdate and Systemtime " + Environment.NewLine);
            Buttonlog("setsystemtimedate");

            string date = "";
            string time = "";
            string hour = "";
            string minute = "";
            string year = "";
            string month = "";
            string day = "";

            // Starts as Yes, so the system time is applied without a prompt unless the taxi
            // condition asks for confirmation.
            DialogResult = DialogResult.Yes;
            if (Form4.taxiout != "" & Form4.taxiinlocal == "")
            {
                DialogResult = MessageBox.Show(new Form() { TopMost = true }, "Are you sure?\nFlight Analysis detected that you already start taxiing.\n\nYou must restart Flight Analysis when you change the time!", "FsQC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }

            if (DialogResult == DialogResult.Yes)
            {
                // TimeSpan text starts with "HH:mm:ss", so characters 0–1 give the hour and 3–4
                // give the minute. For example, "14:05:09.1234567" gives "14" and "05".
                time = Convert.ToString(DateTime.Now.TimeOfDay);
                hour = time.Substring(0, 2);
                minute = time.Substring(3, 2);
                // In a custom format, "/" is the culture's date separator, which may be "-" or
                // ".". It is always one character, so the year, month and day still sit at
                // positions 0, 5 and 8.
                date = DateTime.Now.ToString("yyyy/MM/dd");
                year = date.Substring(0, 4);
                month = date.Substring(5, 2);
                day = date.Substring(8, 2);

                // If the boxes already show the current system time and date, reload is set to 0
                // and nothing is sent to the simulator.
                if (txtSetHour.Text == hour & txtSetMinut.Text == minute & txtYear.Text == year & txtMonth.Text == month & txtDay.Text == day)
                {
                    reload = 0;
                }
                else
                {
                    // For FS2020, reload keeps its previous value. Every other simulator gets 3.
                    if (simversion != "FS2020")
                    {
                        reload = 3;
                    }

                    date = DateTime.Now.ToString("ddd dd MMM yyyy");
                    txtSetHour.Text = hour;
                    txtSetMinut.Text = minute;
                    txtYear.Text = year;
                    txtMonth.Text = month;
                    txtDay.Text = day;
                    lblProgres.Font = new Font(lblProgres.Font.FontFamily, 8.25f);
                    lblProgres.ForeColor = Color.Blue;
                    lblProgres.Text = messageProgres = "Changing Time and Date to System : " + hour + ":" + minute + "   -   " + date;

                    SetDate();
                    if (simversion == "FS9")
                    {
                        Set_fs9_Time();
                    }
                    else
                    {
                        SetTime();
                    }
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void lblAircraft_Click(object sender, EventArgs e)
        {
            callCurrentAircraft();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
        }

        private void label5_Click(object sender, EventArgs e)
        {
        }

        private void lblFuelR_Click(object sender, EventArgs e)
        {
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtShips_TextChanged(object sender, EventArgs e)
        {
        }

        private void textHour_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtFuelR_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtFuelC_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSetHour_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSetMinut_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtFuelL_TextChanged(object sender, EventArgs e)
        {
        }

        private void label6_Click(object sender, EventArgs e)
        {
        }

        private void lblFuelL_Click(object sender, EventArgs e)
        {
        }

        private void lblKiloL_Click(object sender, EventArgs e)
        {
        }

        private void lblFuelC_Click(object sender, EventArgs e)
        {
        }

        private void lblKiloC_Click(object sender, EventArgs e)
        {
        }

        private void btnInitialize_Click(object sender, EventArgs e)
        {
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void txtResults_TextChanged(object sender, EventArgs e)
        {
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void label13_Click(object sender, EventArgs e)
        {
        }

        private void label14_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the second line of the file at pad with "test" and keeps the other lines.
        /// </summary>
        private void Stop1_Click(object sender, EventArgs e)
        {
            int lineNumber = 2;
            string sourcePath = pad;
            string targetPath = pad;
            string line = null;
            string[] lines;

            using (StreamReader reader = new StreamReader(sourcePath))
            {
                for (int i = 1; i <= lineNumber; i++)
                {
                    line = reader.ReadLine();
                }
            }

            if (line == null)
            {
                throw new InvalidDataException("Line does not exist in " + sourcePath);
            }

            // All lines are read into memory before the StreamWriter opens. Opening it truncates
            // the file, so reading later would find it empty.
            lines = File.ReadAllLines(targetPath);
            using (StreamWriter writer = new StreamWriter(targetPath))
            {
                for (int i = 1; i <= lines.Length; i++)
                {
                    if (i == lineNumber)
                    {
                        writer.WriteLine("test");
                    }
                    else
                    {
                        writer.WriteLine(lines[i - 1]);
                    }
                }
            }
        }
	}
}
