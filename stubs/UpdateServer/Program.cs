// Stand-in for the maker's update server, which cannot be had here: an HTTP listener on
// 127.0.0.1 for the pages the program calls. fsxupdate.php answers the update check: a posted
// Version below the latest one it was started with gets " updateTrue", the latest version (5
// characters), release notes and the update file's name (the program reads that name from the
// last 18 characters, so the file's name must have 18); any other gets " updateFalse". It serves
// that file, answers downloadupdate.php, and keeps each file posted to sendfile.php in its folder.
// Start: mono UpdateServer.exe <port> <latest version, e.g. 765> <update file> <folder for sent files>
// and point the program at it with UPDATE_SERVER=http://127.0.0.1:<port>/
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1], args[2], args[3]);
            Console.WriteLine("Update server stand-in on http://127.0.0.1:" + args[0] + "/ (Enter stops it)");
            Console.ReadLine();
        }

        public static HttpListener Start(int port, string latest, string updateFile, string sentFolder)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Directory.CreateDirectory(sentFolder);
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Answer(listener.GetContext(), latest, updateFile, sentFolder);
                    }
                    catch
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string latest, string updateFile, string sentFolder)
        {
            string page = context.Request.Url.AbsolutePath.TrimStart('/');
            var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            string fileName = Path.GetFileName(updateFile);
            byte[] reply = Encoding.ASCII.GetBytes("ok");
            if (page == "fsxupdate.php" && form["Version"] != null)
            {
                reply = Encoding.ASCII.GetBytes(int.Parse(form["Version"]) < int.Parse(latest)
                    ? " updateTrue" + latest.PadRight(5).Substring(0, 5) + "Release notes of version " + latest + "\n" + fileName
                    : " updateFalse");
            }
            else if (page == fileName)
            {
                reply = File.ReadAllBytes(updateFile);
            }
            else if (page == "sendfile.php")
            {
                File.WriteAllBytes(Path.Combine(sentFolder, form["FileName"]), Convert.FromBase64String(form["File"]));
            }
            Console.WriteLine(context.Request.HttpMethod + " " + page);
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }
    }
}
