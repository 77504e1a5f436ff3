// Test helper: runs the program's own windows in the test process against a scenario of the
// simulator stand-in (stubs/), pumping their messages, and reads their controls.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FsQC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlightAnalysis.Tests
{
    public static class ProgramRun
    {
        public static string Dir => AppDomain.CurrentDomain.BaseDirectory;

        /// Writes a scenario: the sample parked-at-LGAV scenario followed by the given lines.
        public static string Scenario(string name, params string[] lines)
        {
            string path = Path.Combine(Dir, name + ".sim");
            File.WriteAllLines(path, File.ReadAllLines(Path.Combine(Dir, "scenarios", "parked-LGAV.txt")).Concat(lines));
            return path;
        }

        /// Starts the main window as Program.Main does and pumps until it is connected and ready.
        public static MainForm Start(string scenario)
        {
            Directory.SetCurrentDirectory(Dir);
            Directory.CreateDirectory("temp");
            Environment.SetEnvironmentVariable("FSUIPC_SIM", scenario);
            MainForm form = new MainForm();
            form.Show();
            PumpUntil(() => Text(form, "lblProgres").StartsWith("Connected") || Text(form, "lblProgres").StartsWith("Not Connected"), 20000);
            Pump(1500);
            return form;
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        public static bool PumpUntil(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done())
                    return true;
                System.Threading.Thread.Sleep(10);
            }
            return false;
        }

        /// Answers every message box that opens with the given button while the action runs.
        public static string Answer(DialogResult answer, Action action)
        {
            string seen = "";
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen += box.Controls.Cast<Control>().Aggregate("", (t, c) => t + c.Text) + "\n";
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); Pump(500); } finally { timer.Dispose(); }
            return seen;
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        public static string Text(object form, string control)
        {
            return Field<Control>(form, control).Text;
        }

        public static void Invoke(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// Disposes every open window without the exit question.
        public static void Stop()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Pump(200);
        }
    }
}
