// Stand-in support: the simulator that neither FSUIPC nor SimConnect can reach here. It is a small
// memory (offsets, L: variables, simvars, runways in use) fed by the scenario file that the
// environment variable FSUIPC_SIM names. Lines: "<seconds> <0xADDR> <type> <value>",
// "<seconds> L:<NAME> <value>", "<seconds> simvar \"<NAME[:index]>\" <value>",
// "<seconds> runways <ICAO> arrival|departure <id> [<id>...]", "#" comments. Seconds count from the
// last Open; each Advance applies, in file order, every line whose time has come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace FSUIPC
{
    internal static class Scenario
    {
        internal static readonly object Sync = new object();
        internal static readonly byte[] Memory = new byte[0x70000];
        internal static readonly Dictionary<string, double> LVars = new Dictionary<string, double>();
        internal static readonly Dictionary<string, string> SimVars = new Dictionary<string, string>();
        internal static readonly Dictionary<string, string[]> Runways = new Dictionary<string, string[]>();

        static List<string[]> lines = new List<string[]>();
        static List<double> times = new List<double>();
        static int applied;
        static DateTime start;
        static string path;

        internal static bool Available
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("FSUIPC_SIM");
                return !string.IsNullOrEmpty(p) && File.Exists(p);
            }
        }

        /// Reads the scenario file again and starts its clock; the memory keeps what it holds.
        internal static void Load()
        {
            path = Environment.GetEnvironmentVariable("FSUIPC_SIM");
            lines = new List<string[]>();
            times = new List<double>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = Split(line);
                times.Add(double.Parse(parts[0], CultureInfo.InvariantCulture));
                lines.Add(parts);
            }
            applied = 0;
            start = DateTime.UtcNow;
        }

        /// Applies every line whose time has come and that is not applied yet.
        internal static void Advance()
        {
            double now = (DateTime.UtcNow - start).TotalSeconds;
            while (applied < lines.Count && times[applied] <= now)
            {
                Apply(lines[applied]);
                applied++;
            }
        }

        static void Apply(string[] p)
        {
            if (p[1].StartsWith("L:"))
                LVars[p[1]] = double.Parse(p[2], CultureInfo.InvariantCulture);
            else if (p[1] == "simvar")
                SimVars[p[2]] = p[3];
            else if (p[1] == "runways")
                Runways[p[2].ToUpperInvariant() + " " + p[3]] = Tail(p, 4);
            else
            {
                int address = Convert.ToInt32(p[1], 16);
                byte[] data = Encode(p[2], p[3]);
                Array.Copy(data, 0, Memory, address, data.Length);
            }
        }

        static string[] Tail(string[] p, int from)
        {
            string[] tail = new string[Math.Max(0, p.Length - from)];
            Array.Copy(p, from, tail, 0, tail.Length);
            return tail;
        }

        static byte[] Encode(string type, string value)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "byte": return new[] { byte.Parse(value, c) };
                case "sbyte": return new[] { (byte)sbyte.Parse(value, c) };
                case "short": return BitConverter.GetBytes(short.Parse(value, c));
                case "ushort": return BitConverter.GetBytes(ushort.Parse(value, c));
                case "int": return BitConverter.GetBytes(int.Parse(value, c));
                case "uint": return BitConverter.GetBytes(uint.Parse(value, c));
                case "long": return BitConverter.GetBytes(long.Parse(value, c));
                case "float": return BitConverter.GetBytes(float.Parse(value, c));
                case "double": return BitConverter.GetBytes(double.Parse(value, c));
                case "string": return Encoding.Default.GetBytes(value + "\0");
                case "byte[]":
                    byte[] b = new byte[value.Length / 2];
                    for (int i = 0; i < b.Length; i++)
                        b[i] = Convert.ToByte(value.Substring(2 * i, 2), 16);
                    return b;
            }
            throw new FormatException("FSUIPC scenario: unknown type " + type);
        }

        /// Splits a line on blanks; a part in double quotes may hold blanks.
        static string[] Split(string line)
        {
            List<string> parts = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                int end;
                if (line[i] == '"')
                {
                    end = line.IndexOf('"', i + 1);
                    if (end < 0) end = line.Length;
                    parts.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                end = i;
                while (end < line.Length && !char.IsWhiteSpace(line[end])) end++;
                parts.Add(line.Substring(i, end - i));
                i = end;
            }
            return parts.ToArray();
        }
    }
}
