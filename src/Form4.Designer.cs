using System;
using System.IO;
using System.Windows.Forms;

namespace FsQC
{
    public partial class Form4 : Form
    {
        public static double CalCourse(double lat1, double long1, double lat2, double long2)
        {


            double dlat1 = lat1 * (Math.PI / 180);
            double dlong1 = long1 * (Math.PI / 180);
            double dlat2 = lat2 * (Math.PI / 180);
            double dlong2 = long2 * (Math.PI / 180);


            if (((Math.Cos(dlat2) * (Math.Sin(dlong2 - dlong1)))) == 0)
                if (dlat2 > dlat1)
                    return 0;
                else
                    return 180;


            // Compute bearing.
            double bearingrad = Math.Atan2(Math.Cos(dlat2) * Math.Sin(dlong2 - dlong1),
            Math.Sin(dlat2) * Math.Cos(dlat1) - Math.Sin(dlat1) * Math.Cos(dlat2) * Math.Cos(dlong2 - dlong1));
            return ((bearingrad * (180 / Math.PI) + 360) % 360);
        }


        public void ATC()
        {

            pathfsfl = ((FsQC.MainForm)f).pathfsfl;
            string file = pathfsfl + "\\" + fileATC;
            string start = "";
            int ssstart = 0;
            string lineo = "";
            int lt = 0;
            int lmax = 0;

         
            System.IO.Directory.CreateDirectory(@"Flight Reports\Atc");
            string[,] NoOfArray = new string[1, 50];
            if (System.IO.File.Exists(file))
            {

                using (System.IO.StreamReader sr = new
                   System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + ".txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcdep.FLT";
            if (System.IO.File.Exists(file))
            {
                using (System.IO.StreamReader sr = new
                                      System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }               
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_dep.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcenr.FLT";
            if (System.IO.File.Exists(file))
            {
                using (System.IO.StreamReader sr = new
                                       System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }                
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_enr.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
                
            }
            lt = 0;
            lmax = 0;
            start = "";
            file = pathfsfl + "\\" + @"FsQC Atcapp.FLT";
            if (System.IO.File.Exists(file))
            {
                using (System.IO.StreamReader sr = new
                                       System.IO.StreamReader(file))
                {
                    while (sr.EndOfStream == false)
                    {
                        lineo = sr.ReadLine();
                        if (lineo.Contains("=\""))
                        {
                            lineo = lineo.Remove(lineo.Length - 1);
                            while (start != "\"")
                            {
                                start = lineo.Substring(ssstart, 1);
                                ssstart++;
                            }
                            lineo = lineo.Remove(0, ssstart);
                            lineo = "     MESSAGE " + (lt + 1).ToString() + ":\r\n" + lineo;
                            NoOfArray[0, lt] = lineo + "\r\n";
                            lt++;
                            ssstart = 0;
                            start = "";
                        }

                    }
                }               
                lmax = lt;
                lt = 0;
                using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(@"Flight Reports\Atc\" + atcrapport + "_app.txt"))
                {
                    while (lt < lmax)
                    {
                        file2.WriteLine(NoOfArray[0, lt]);
                        lt++;
                    }

                }
            }
            else
            {
                string time = DateTime.Now.ToString("HH:mm:ss");
                System.IO.File.AppendAllText(@"temp\Log.txt", time + "ATC " + fileATC + " -error " + Environment.NewLine);
            }
            filename = "FsQC Atc*.*";
            string[] getFiles = System.IO.Directory.GetFiles(pathfsfl, "FsQC Atc*.*");
            foreach (string path in getFiles)
            {
                File.Delete(path);
            }
        }

    }
       
}
