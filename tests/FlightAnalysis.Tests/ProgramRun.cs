// Test helper: runs the program's own windows in the test process against a scenario of the
// simulator stand-in (stubs/), pumping their messages, reads their controls and the simulator
// memory, answers their message boxes; runs the built program in a child process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FsQC;
using FSUIPC;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlightAnalysis.Tests
{
    public static class ProgramRun
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static List<KeyValuePair<FieldInfo, object>> statics;
        static readonly Dictionary<Tuple<Type, int, int>, object> own = new Dictionary<Tuple<Type, int, int>, object>();
        static readonly Dictionary<Form, DateTime> modalSince = new Dictionary<Form, DateTime>();
        static Timer watchdog;
        static ConcurrentQueue<Exception> errors = new ConcurrentQueue<Exception>();

        static ProgramRun()
        {
            Application.ThreadException += (s, e) => errors.Enqueue(e.Exception);
        }

        /// The output folder (the test host's AppDomain has the host's folder as its base).
        public static string Dir => Path.GetDirectoryName(typeof(ProgramRun).Assembly.Location) + "/";

        /// Writes a scenario: the sample parked-at-LGAV scenario followed by the given lines.
        public static string Scenario(string name, params string[] lines)
        {
            string path = Path.Combine(Dir, name + ".sim");
            File.WriteAllLines(path, File.ReadAllLines(Path.Combine(Dir, "scenarios", "parked-LGAV.txt")).Concat(lines));
            return path;
        }

        /// Starts the main window as Program.Main does, after keeping the static fields of the
        /// program's windows for Stop, and pumps until it is ready: connected, with the airports
        /// loaded, the analysis window and its recorder open and a tick of the status loop shown;
        /// or not connected and trying again. Call Stop in a finally (or a fixture's Dispose).
        public static MainForm Start(string scenario)
        {
            statics = statics ?? typeof(MainForm).Assembly.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null)))).ToList();
            try
            {
                if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                    PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                Directory.SetCurrentDirectory(Dir);
                Directory.CreateDirectory("temp");
                Environment.SetEnvironmentVariable("FSUIPC_SIM", scenario);
                watchdog = new Timer { Interval = 1000 };
                watchdog.Tick += (s, e) => CloseForgotten();
                watchdog.Start();
                MainForm form = new MainForm();
                form.Show();
                PumpUntil(() => Field<Timer>(form, "timerFSUIPC").Enabled
                    || MainForm.runwaysLoaded && Form4.form4open && FormRecord.open && Field<Timer>(form, "timer1").Enabled);
                if (!Field<Timer>(form, "timerFSUIPC").Enabled)
                    Pump(1100);
                return form;
            }
            catch
            {
                Stop();
                throw;
            }
        }

        /// Closes a modal window (message box, dialog) open for a minute, which no test answers,
        /// so that its test fails instead of waiting forever; its failure is thrown by PumpUntil.
        static void CloseForgotten()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                if (!modalSince.ContainsKey(f))
                    modalSince[f] = DateTime.Now;
                else if (DateTime.Now - modalSince[f] > TimeSpan.FromMinutes(1))
                {
                    errors.Enqueue(new TimeoutException(f.GetType().Name + " " + f.Text + " left open"));
                    f.Close();
                }
        }

        static object Copy(object value)
        {
            return value is Array a ? a.Clone() : value;
        }

        /// Disposes the windows without the exit question and puts back the static fields Start
        /// kept.
        public static void Stop()
        {
            watchdog?.Dispose();
            modalSince.Clear();
            Loop(() => FormRecord.open || !Form4.form4open, 3000);
            // The main window's status watch (backgroundWorker2) runs as long as the program does:
            // its next progress report is refused, and it completes without a restart (timer1 off).
            foreach (MainForm main in Application.OpenForms.OfType<MainForm>().ToList())
            {
                Field<Timer>(main, "timer1").Stop();
                Field<BackgroundWorker>(main, "backgroundWorker2").WorkerReportsProgress = false;
                SetField(main, "reload", 1);
                Loop(() => !Field<BackgroundWorker>(main, "backgroundWorker2").IsBusy, 3000);
            }
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Loop(() => false, 200);
            foreach (var s in statics ?? new List<KeyValuePair<FieldInfo, object>>())
                s.Key.SetValue(null, Copy(s.Value));
            statics = null;
            errors = new ConcurrentQueue<Exception>();
        }

        /// How long a wait for what a test expects may take: generous, for a loaded machine (a wait
        /// ends as soon as its condition holds).
        public const int Wait = 60000;

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        /// Pumps the messages until done or ms (Wait by default) have passed; throws what a
        /// window's Load threw (the error dialog it would open instead would wait for a click
        /// forever) or a window left open that CloseForgotten closed.
        public static bool PumpUntil(Func<bool> done, int ms = Wait)
        {
            bool ended = Loop(done, ms);
            if (errors.TryDequeue(out Exception error))
                ExceptionDispatchInfo.Capture(error).Throw();
            return ended;
        }

        static bool Loop(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// Runs the action, answering each message box once it has been open about wait ms: the
        /// first with answer, the next ones with the later answers in turn (the last repeats);
        /// returns the texts the boxes showed.
        public static string Answer(DialogResult answer, Action action, int wait = 200, params DialogResult[] later)
        {
            string seen = "";
            DialogResult[] answers = new[] { answer }.Concat(later).ToArray();
            int n = 0;
            Timer timer = new Timer { Interval = wait };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen += Field<string>(box, "msgbox_text") + "\n";
                    box.DialogResult = answers[Math.Min(n++, answers.Length - 1)];
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return seen;
        }

        /// Runs the action; once a window of type T is shown, does what the user does in it. If
        /// that fails, the window is closed (so that the action returns) and the failure thrown.
        public static void When<T>(Action<T> user, Action action) where T : Form
        {
            Exception failed = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T window = Application.OpenForms.OfType<T>().FirstOrDefault(w => w.Visible);
                if (window == null)
                    return;
                timer.Stop();
                try { user(window); }
                catch (Exception x) { failed = x; window.Close(); }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            if (failed != null)
                ExceptionDispatchInfo.Capture(failed).Throw();
        }

        /// The simulator memory at the address, after a Process of the program's own offsets (its
        /// pending writes land, as on its next tick).
        public static T SimRead<T>(int address, int length = 0)
        {
            Offset<T> offset = Own<T>(address, length);
            FSUIPCConnection.Process();
            FSUIPCConnection.Process("tests");
            return offset.Value;
        }

        /// Writes the value into the simulator memory, as the simulator itself changes it, then
        /// Processes the program's own offsets (they read it back, as on its next tick).
        public static void SimWrite<T>(int address, T value, int length = 0)
        {
            FSUIPCConnection.Process();
            Own<T>(address, length).Value = value;
            FSUIPCConnection.Process("tests");
            FSUIPCConnection.Process();
        }

        /// The tests' own offset at the address (one per type, address and length).
        static Offset<T> Own<T>(int address, int length)
        {
            var key = Tuple.Create(typeof(T), address, length);
            if (!own.TryGetValue(key, out object offset))
                own[key] = offset = new Offset<T>("tests", address, length);
            return (Offset<T>)offset;
        }

        /// Processes the link, then reads the form's named offsets as the program reads them back.
        public static double[] Offsets(object form, params string[] names)
        {
            FSUIPCConnection.Process();
            return names.Select(o => { object f = Field<object>(form, o); return Convert.ToDouble(f.GetType().GetProperty("Value").GetValue(f)); }).ToArray();
        }

        /// The log the program writes in the folder (the working folder by default), while it writes.
        public static string Log(string folder = "")
        {
            if (!File.Exists(folder + "temp\\Log.txt"))
                return "";
            using (var s = new FileStream(folder + "temp\\Log.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd();
        }

        /// Asserts that the log holds the lines in this order.
        public static void InOrder(string log, params string[] lines)
        {
            int at = 0;
            foreach (string l in lines)
            {
                at = log.IndexOf(l, at, StringComparison.Ordinal);
                Assert.True(at >= 0, "missing or out of order: " + l + "\n" + log);
            }
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        public static void SetField(object form, string name, object value)
        {
            form.GetType().GetField(name, Any).SetValue(form, value);
        }

        public static string Text(object form, string control)
        {
            return Field<Control>(form, control).Text;
        }

        public static string[] Texts(object form, params string[] controls)
        {
            return controls.Select(c => Text(form, c)).ToArray();
        }

        public static void Invoke(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, Any).Invoke(form, args);
        }

        /// The Enter key in the box, sent to the form's key handler.
        public static void Enter(object form, string handler, string box)
        {
            Invoke(form, handler, Field<Control>(form, box), new KeyEventArgs(Keys.Return));
        }
    }

    /// The built program (or another exe of the output folder) in a child process, in a copy of
    /// the output folder, fed by a scenario file of that folder.
    public sealed class ChildRun : IDisposable
    {
        public readonly string Folder;
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public ChildRun(string scenario, string exe = "FlightAnalysis.exe")
        {
            Folder = Path.Combine(Path.GetTempPath(), "fa-" + Path.GetFileNameWithoutExtension(scenario) + "-" + Guid.NewGuid().ToString("N").Substring(0, 6)) + "/";
            string dir = Path.GetFullPath(ProgramRun.Dir).TrimEnd('/') + "/";
            foreach (string d in Directory.GetDirectories(dir, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(Folder + d.Substring(dir.Length));
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !Path.GetFileName(f).StartsWith("temp\\") && !Path.GetFileName(f).StartsWith("Flight Reports")))
                File.Copy(f, Folder + f.Substring(dir.Length));
            Directory.CreateDirectory(Folder + "temp");
            var start = new ProcessStartInfo("mono", exe) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["FSUIPC_SIM"] = Folder + scenario;
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Log => ProgramRun.Log(Folder);

        /// What the process printed, both streams.
        public string Output { get { lock (output) return output.ToString(); } }

        /// Waits until the log holds the text, at most ms (less when the process ends).
        public bool WaitFor(string text, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms && !process.HasExited && !Log.Contains(text))
                Thread.Sleep(250);
            return Log.Contains(text);
        }

        /// Waits until the process ends, at most ms, and gives its exit code (null if it runs on).
        public int? Exit(int ms)
        {
            if (!process.WaitForExit(ms))
                return null;
            process.WaitForExit();
            return process.ExitCode;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}
