// Stand-in for the FSUIPC client library, which reads and writes a running flight simulator's
// memory; neither the library nor a simulator can be had here. Offsets register in their group;
// Process(group) writes the values the program set since the last call into the scenario's
// memory (little-endian) and reads every other offset of the group back; as a simulator does, a
// write to the pause control 0x0262 sets the pause state 0x0264. Without a scenario
// (FSUIPC_SIM unset or its file gone) Open and Process throw, as with no simulator running.
using System;
using System.Collections.Generic;
using System.Text;

namespace FSUIPC
{
    /// <summary>
    /// Each Offset joins a named group, and each Process(group) call first applies every scenario
    /// line that is due, even when the group holds no offsets. It then does the group's writes
    /// before its reads, so a value the program sets is not overwritten by that same call. Unlike
    /// the real client, Close here only clears a flag and leaves nothing to release. ReadLVar and
    /// the runway lookups answer from the scenario's tables and never send a request to a
    /// simulator.
    /// </summary>
    public class FSUIPCException : Exception
    {
        public FSUIPCException(string message) : base("FSUIPC: " + message) { }
    }

    interface IOffset
    {
        void Write();
        void Read();
    }

    public class Offset<T> : IOffset
    {
        readonly int address;
        readonly int length;
        readonly bool writeOnly;
        bool changed;
        T value;

        public Offset(int address) : this("", address, 0, false) { }
        public Offset(int address, int length) : this("", address, length, false) { }
        public Offset(string group, int address, int length) : this(group, address, length, false) { }
        public Offset(string group, int address, bool writeOnly) : this(group, address, 0, writeOnly) { }

        public Offset(string group, int address, int length, bool writeOnly)
        {
            this.address = address;
            this.length = length > 0 ? length : Size();
            this.writeOnly = writeOnly;
            value = typeof(T) == typeof(string) ? (T)(object)"" : typeof(T) == typeof(byte[]) ? (T)(object)new byte[this.length] : default(T);
            FSUIPCConnection.Register(group, this);
        }

        public T Value
        {
            get { return value; }
            set { this.value = value; changed = true; }
        }

        static int Size()
        {
            Type t = typeof(T);
            if (t == typeof(byte) || t == typeof(sbyte)) return 1;
            if (t == typeof(short) || t == typeof(ushort)) return 2;
            if (t == typeof(int) || t == typeof(uint) || t == typeof(float)) return 4;
            return 8;
        }

        void IOffset.Write()
        {
            if (!changed)
                return;
            byte[] data;
            object v = value;
            if (v is string s)
            {
                data = new byte[length];
                byte[] text = Encoding.Default.GetBytes(s);
                Array.Copy(text, data, Math.Min(text.Length, length - 1));
            }
            else if (v is byte[] b) data = b;
            else if (v is byte u8) data = new[] { u8 };
            else if (v is sbyte s8) data = new[] { (byte)s8 };
            else if (v is short i16) data = BitConverter.GetBytes(i16);
            else if (v is ushort u16) data = BitConverter.GetBytes(u16);
            else if (v is int i32) data = BitConverter.GetBytes(i32);
            else if (v is uint u32) data = BitConverter.GetBytes(u32);
            else if (v is long i64) data = BitConverter.GetBytes(i64);
            else if (v is float f) data = BitConverter.GetBytes(f);
            else data = BitConverter.GetBytes((double)v);
            Array.Copy(data, 0, Scenario.Memory, address, Math.Min(data.Length, length));
            if (address == 0x0262)
                Array.Copy(Scenario.Memory, 0x0262, Scenario.Memory, 0x0264, 2);
            changed = false;
        }

        void IOffset.Read()
        {
            if (writeOnly || changed)
                return;
            byte[] m = Scenario.Memory;
            Type t = typeof(T);
            object v;
            if (t == typeof(string))
            {
                int end = address;
                while (end < address + length && m[end] != 0) end++;
                v = Encoding.Default.GetString(m, address, end - address);
            }
            else if (t == typeof(byte[]))
            {
                byte[] b = new byte[length];
                Array.Copy(m, address, b, 0, length);
                v = b;
            }
            else if (t == typeof(byte)) v = m[address];
            else if (t == typeof(sbyte)) v = (sbyte)m[address];
            else if (t == typeof(short)) v = BitConverter.ToInt16(m, address);
            else if (t == typeof(ushort)) v = BitConverter.ToUInt16(m, address);
            else if (t == typeof(int)) v = BitConverter.ToInt32(m, address);
            else if (t == typeof(uint)) v = BitConverter.ToUInt32(m, address);
            else if (t == typeof(long)) v = BitConverter.ToInt64(m, address);
            else if (t == typeof(float)) v = BitConverter.ToSingle(m, address);
            else v = BitConverter.ToDouble(m, address);
            value = (T)v;
        }
    }

    public static class FSUIPCConnection
    {
        static readonly Dictionary<string, List<IOffset>> groups = new Dictionary<string, List<IOffset>>();
        static bool open;

        internal static void Register(string group, IOffset offset)
        {
            lock (Scenario.Sync)
            {
                if (!groups.TryGetValue(group, out List<IOffset> list))
                    groups[group] = list = new List<IOffset>();
                list.Add(offset);
            }
        }

        public static void Open()
        {
            lock (Scenario.Sync)
            {
                if (!Scenario.Available)
                    throw new FSUIPCException("no flight simulator is running (FSUIPC_SIM names no scenario file)");
                Scenario.Load();
                open = true;
            }
        }

        public static void Close()
        {
            open = false;
        }

        public static void Process()
        {
            Process("");
        }

        public static void Process(string group)
        {
            lock (Scenario.Sync)
            {
                if (!open || !Scenario.Available)
                    throw new FSUIPCException("the link to the flight simulator is not open");
                Scenario.Advance();
                if (!groups.TryGetValue(group, out List<IOffset> list))
                    return;
                foreach (IOffset offset in list)
                    offset.Write();
                foreach (IOffset offset in list)
                    offset.Read();
            }
        }

        public static double ReadLVar(string name)
        {
            lock (Scenario.Sync)
                return Scenario.LVars.TryGetValue(name, out double value) ? value : 0;
        }

        public static AITrafficServices AITrafficServices { get; } = new AITrafficServices();
    }

    public class AITrafficServices
    {
        /// Takes the runways in use as the scenario gives them now.
        public void RefreshAITrafficInformation()
        {
            // Unlike the real call, which fetches traffic data from the simulator, this only moves
            // the scenario clock on. Runway changes that are due in the file become visible to the
            // lookups that follow.
            lock (Scenario.Sync)
                Scenario.Advance();
        }

        public List<FsRunwayID> GetArrivalRunwaysInUse(string icao)
        {
            return InUse(icao, "arrival");
        }

        public List<FsRunwayID> GetDepartureRunwaysInUse(string icao)
        {
            return InUse(icao, "departure");
        }

        static List<FsRunwayID> InUse(string icao, string kind)
        {
            List<FsRunwayID> list = new List<FsRunwayID>();
            lock (Scenario.Sync)
                if (Scenario.Runways.TryGetValue((icao ?? "").Trim().ToUpperInvariant() + " " + kind, out string[] ids))
                    foreach (string id in ids)
                        list.Add(new FsRunwayID(id));
            return list;
        }
    }

    public class FsRunwayID
    {
        readonly string id;

        public FsRunwayID(string id)
        {
            this.id = id;
        }

        public override string ToString()
        {
            return id;
        }
    }
}
