/*
 * Writes timestamped trace lines through System.Diagnostics.Trace. Output is filtered by a
 * per-assembly TraceSwitch named after this assembly plus "TraceLevel", which the static
 * constructor sets up once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using com.ibm.team.foundation.core.tracing;

namespace com.ibm.team.RTC.NET.diagnostic
{
    class RTCTrace
    {
        private readonly static string switchName;
        private readonly static AssemblyName assemblyName;
        private readonly static TraceSwitch traceSwitch;
        public static string Timestamp
        {
            get;
            set;
        }
        internal static TraceLevel AssemblyTraceLevel
        {
            get
            {
                return traceSwitch.Level;
            }
            set
            {
                traceSwitch.Level = value;
            }
        }

        static RTCTrace()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            assemblyName = assembly.GetName();
            switchName = assemblyName.Name + "TraceLevel";
            traceSwitch = new TraceSwitch(switchName, "The Switch for assemly" + assemblyName.FullName);
            Timestamp = Logger.DefaultInstance.Timestamp;
        }

        /// <summary>
        /// Exceptions are written unconditionally, with type, message and stack trace, whatever
        /// either switch is set to.
        /// </summary>
        internal static void Exception(Exception ex)
        {
            String timestamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String source = timestamp + " " + assemblyName.Name;
            String msg = String.Format("Exception {0} occurred; Message: {1}; Stack Trace: {2}",
                        ex.GetType().ToString(), ex.Message, ex.StackTrace);
            Trace.WriteLine(msg, source);
        }

        /// <summary>
        /// A message is written when either this switch or the logger's last known switch is at
        /// least as verbose as the message's level, and Error messages are always written. Example:
        /// with this switch at Warning and the logger at Off, an Info message is dropped, while the
        /// many Error-level calls in the tray code always appear.
        /// </summary>
        internal static void Msg(TraceLevel level, String s)
        {
            String timestamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String source = timestamp + " " + assemblyName.Name;
            Trace.WriteLineIf(traceSwitch.Level >= level || Logger.DefaultInstance.LastKnownTraceSwitch.Level >= level
                || level == TraceLevel.Error, s, source);
        }

        /// <summary>
        /// Uses the same filter as the string overload and writes the object through Trace.
        /// </summary>
        internal static void Msg(TraceLevel level, Object o)
        {
            String timestamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String source = timestamp + " " + assemblyName.Name;
            Trace.WriteLineIf(traceSwitch.Level >= level || Logger.DefaultInstance.LastKnownTraceSwitch.Level >= level
                || level == TraceLevel.Error, o, source);
        }
    }
}
