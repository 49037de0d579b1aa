/*
 * Checks which messages RTCTrace.Msg writes to the Trace listeners under two switches: the
 * assembly level and the logger's switch. Errors are written even with both switches off. Info is
 * written once either switch reaches Info.
 */
using System;
using System.Diagnostics;
using System.IO;
using com.ibm.team.foundation.core.tracing;
using com.ibm.team.RTC.NET.diagnostic;
using Xunit;

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// Which messages RTCTrace lets through its switches.
    /// </summary>
    public class TracingTests
    {
        [Fact]
        public void Msg_WritesErrorsAlwaysAndInfoOnlyWhenASwitchAllowsIt()
        {
            StringWriter output = new StringWriter();
            // Catches everything written through Trace in output, so the assertions can read it.
            TextWriterTraceListener listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            try
            {
                RTCTrace.AssemblyTraceLevel = TraceLevel.Off;
                Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Off;
                RTCTrace.Msg(TraceLevel.Error, "error while off");
                RTCTrace.Msg(TraceLevel.Info, "info while off");
                RTCTrace.AssemblyTraceLevel = TraceLevel.Info;
                RTCTrace.Msg(TraceLevel.Info, "info by the assembly switch");
                // Warning ranks below Info, so Info messages are held back again.
                RTCTrace.AssemblyTraceLevel = TraceLevel.Warning;
                RTCTrace.Msg(TraceLevel.Info, "info by a warning switch");
                // The logger switch alone lets Info through while the assembly level is still
                // Warning.
                Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Verbose;
                RTCTrace.Msg(TraceLevel.Info, "info by the logger switch");
                listener.Flush();

                String written = output.ToString();
                Assert.Contains("error while off", written);
                Assert.DoesNotContain("info while off", written);
                Assert.Contains("info by the assembly switch", written);
                Assert.DoesNotContain("info by a warning switch", written);
                Assert.Contains("info by the logger switch", written);
            }
            finally
            {
                // The switches and listeners are shared by the process, so they are reset even
                // when an assertion fails.
                Trace.Listeners.Remove(listener);
                RTCTrace.AssemblyTraceLevel = TraceLevel.Off;
                Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Off;
            }
        }
    }
}
