// Stand-in for the SimConnect managed client (Microsoft.FlightSimulator.SimConnect), which talks
// to a running simulator; neither it nor a simulator can be had here. Data definitions name
// simvars; a request builds the registered struct from the scenario's simvar values in definition
// order and posts the user message to the window given to the constructor, whose ReceiveMessage
// then raises the events. Without a scenario the constructor throws COMException, as the real one
// does with no simulator running.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using FSUIPC;

namespace Microsoft.FlightSimulator.SimConnect
{
    public enum SIMCONNECT_DATATYPE { FLOAT64, STRING256 }

    public enum SIMCONNECT_SIMOBJECT_TYPE { USER }

    public enum SIMCONNECT_DATA_SET_FLAG { DEFAULT }

    public class SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_EXCEPTION : SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public object[] dwData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SIMCONNECT_DATA_LATLONALT
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    public class SimConnect
    {
        public const uint SIMCONNECT_UNUSED = 0xFFFFFFFF;
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;

        public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
        public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvExceptionEventHandler(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data);
        public delegate void RecvSimobjectDataBytypeEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data);

        public event RecvOpenEventHandler OnRecvOpen;
        /// <summary>
        /// OnRecvQuit and OnRecvException are never raised by this stub. Real SimConnect raises
        /// OnRecvQuit when the simulator closes and OnRecvException when it refuses a call.
        /// </summary>
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvExceptionEventHandler OnRecvException;
        public event RecvSimobjectDataBytypeEventHandler OnRecvSimobjectDataBytype;

        readonly IntPtr window;
        readonly uint message;
        readonly Dictionary<Enum, List<string>> definitions = new Dictionary<Enum, List<string>>();
        readonly Dictionary<Enum, Type> structs = new Dictionary<Enum, Type>();
        readonly Queue<SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE> answers = new Queue<SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE>();
        bool opened;

        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            if (!Scenario.Available)
                throw new COMException("SimConnect: no simulator is running (FSUIPC_SIM names no scenario file)");
            window = hWnd;
            message = UserEventWin32;
            Post();
        }

        /// <summary>
        /// UnitsName, DatumType, fEpsilon and DatumID are ignored here, and each value is taken
        /// from the scenario as it is stored under the simvar name. Real SimConnect converts every
        /// datum into the units named.
        /// </summary>
        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
        {
            if (!definitions.TryGetValue(DefineID, out List<string> names))
                definitions[DefineID] = names = new List<string>();
            names.Add(DatumName);
        }

        public void RegisterDataDefineStruct<T>(Enum dwID)
        {
            structs[dwID] = typeof(T);
        }

        public void RequestDataOnSimObjectType(Enum RequestID, Enum DefineID, uint dwRadiusMeters, SIMCONNECT_SIMOBJECT_TYPE type)
        {
            if (!structs.TryGetValue(DefineID, out Type t) || !definitions.TryGetValue(DefineID, out List<string> names))
                return;
            object data = Activator.CreateInstance(t);
            FieldInfo[] fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            lock (Scenario.Sync)
            {
                Scenario.Advance();
                for (int i = 0; i < names.Count && i < fields.Length; i++)
                {
                    Scenario.SimVars.TryGetValue(names[i], out string value);
                    if (fields[i].FieldType == typeof(string))
                        fields[i].SetValue(data, value ?? "");
                    else
                        fields[i].SetValue(data, double.Parse(value ?? "0", CultureInfo.InvariantCulture));
                }
            }
            answers.Enqueue(new SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE { dwRequestID = Convert.ToUInt32(RequestID), dwData = new[] { data } });
            Post();
        }

        public void SetDataOnSimObject(Enum DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet)
        {
            if (!definitions.TryGetValue(DefineID, out List<string> names))
                return;
            FieldInfo[] fields = pDataSet.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (fields.Length != names.Count)
                return; // the real one refuses data that does not match its definition
            lock (Scenario.Sync)
                for (int i = 0; i < names.Count && i < fields.Length; i++)
                    Scenario.SimVars[names[i]] = Convert.ToString(fields[i].GetValue(pDataSet), CultureInfo.InvariantCulture);
        }

        /// Raises OnRecvOpen once, then one OnRecvSimobjectDataBytype per answer waiting.
        public void ReceiveMessage()
        {
            if (!opened)
            {
                opened = true;
                OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN());
            }
            while (answers.Count > 0)
                OnRecvSimobjectDataBytype?.Invoke(this, answers.Dequeue());
        }

        /// Posts the user message to the window, through Mono's own window system
        /// (System.Windows.Forms.XplatUI, internal, so found by reflection).
        void Post()
        {
            Type xplat = typeof(System.Windows.Forms.Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            MethodInfo post = xplat == null ? null : Array.Find(xplat.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic),
                m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
            if (post == null)
                return;
            Type msg = post.GetParameters()[1].ParameterType;
            post.Invoke(null, new object[] { window, Enum.ToObject(msg, (int)message), IntPtr.Zero, IntPtr.Zero });
        }
    }
}
