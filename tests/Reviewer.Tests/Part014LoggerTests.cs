using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using LorbeRio.Logger;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// LogMsg and LogSubsystem keep their state in statics, so these tests run one at a time.
    /// </summary>
    [Collection("LogMsg")]
    public class Part014LoggerTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "Part014-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private string LevelsFile
        {
            get { return Path.Combine(m_Dir, "LorbeRio.Logger.LogLevels.xml"); }
        }

        [Fact]
        public void LogsToATraceFileAtTheLevelOfTheConfiguration()
        {
            Directory.CreateDirectory(m_Dir);
            File.WriteAllText(LevelsFile, "<root><loglevels><Part014><Job><description>d</description><level>INFO</level></Job></Part014></loglevels></root>");
            LogMsg.Start(m_Dir, "Part014");
            LogSubsystem subsystem = new LogSubsystem("Part014.Job", "Logger job");

            string traceFile = Path.Combine(m_Dir, "trace.log");
            TextWriterTraceListener listener = new TextWriterTraceListener(traceFile);
            Trace.Listeners.Add(listener);
            try
            {
                // Callers gate each message on the subsystem's level, as 007 does.
                if (subsystem.CheckLevel(LogLevel.Info))
                    LogMsg.Info(subsystem, "association {0} accepted", "A1");
                if (subsystem.CheckLevel(LogLevel.Trace))
                    LogMsg.Trace(subsystem, "pdu {0} received", "P1");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                listener.Close();
            }

            string text = File.ReadAllText(traceFile);
            Assert.Contains("[Part014.Job] ", text);
            Assert.Contains(": association A1 accepted", text);
            Assert.DoesNotContain("pdu P1 received", text);
        }

        [Fact]
        public void MissingAndUnknownLevelsBecomeWarnAndAreWrittenBack()
        {
            Directory.CreateDirectory(m_Dir);
            File.WriteAllText(LevelsFile, "<root><loglevels><Part014><Odd><description>d</description><level>LOUD</level></Odd></Part014></loglevels></root>");
            LogMsg.Start(m_Dir, "Part014");

            LogSubsystem odd = new LogSubsystem("Part014.Odd", "Odd level");
            LogSubsystem fresh = new LogSubsystem("Part014.Fresh", "New subsystem");

            foreach (LogSubsystem subsystem in new[] { odd, fresh })
            {
                Assert.True(subsystem.CheckLevel(LogLevel.Warn));
                Assert.False(subsystem.CheckLevel(LogLevel.Info));
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(LevelsFile);
            Assert.Equal("WARN", doc.SelectSingleNode("/root/loglevels/Part014/Odd/level").InnerText);
            Assert.Equal("WARN", doc.SelectSingleNode("/root/loglevels/Part014/Fresh/level").InnerText);
            Assert.Equal("New subsystem", doc.SelectSingleNode("/root/loglevels/Part014/Fresh/description").InnerText);
        }
    }
}
