using System;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Pririren.Ini;
using Reviewer.Common.Diagnostics;

namespace Reviewer.Common.Devices
{
    /// <summary>
    /// Polling driver of the Sony UPB disc publisher. Once a second it reads the status file that
    /// the publisher's driver service keeps in its share on this machine (LocalShare): [Unit] Name,
    /// and under the section of the active job its Status (a JobStatusEnums name) and recording
    /// Progress; every change is told through SonyStatusChangedEvent. Without the publisher's
    /// service there is no status file and nothing is connected; no service is installed here.
    /// </summary>
    public class SonyUPB
    {
        private const string ServiceName = "UPBService";
        private const int PollInterval = 1000;

        public delegate void SonyStatusChangedEventHandler();
        public event SonyStatusChangedEventHandler SonyStatusChangedEvent;

        /// <summary>
        /// The status last read. The job id and the status file are shared by every exporter.
        /// </summary>
        public class SonyUPBStatus
        {
            public static string ActiveJobId = string.Empty;
            public static string PathToIniFile = Path.Combine(LocalShare.GetPath("UPB_ShareFolder"), "Status.ini");

            public string UnitName = string.Empty;
            public JobStatusEnums CurrentJobStatus = JobStatusEnums.Invalid;
            public string CurrentJobStatusStr = string.Empty;
            public int CurrentRecordProgress;
        }

        private SonyUPBStatus _status = new SonyUPBStatus();
        private Timer _timer;

        public static string PathToIniFile
        {
            get { return SonyUPBStatus.PathToIniFile; }
        }

        public SonyUPBStatus SonyStatus
        {
            get { return _status; }
        }

        public bool IsConnected()
        {
            return File.Exists(PathToIniFile);
        }

        public void StartPolling()
        {
            if (_timer == null)
            {
                _timer = new Timer(poll, null, 0, PollInterval);
            }
        }

        public void StopPolling()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// False where there is no service control manager (Mono).
        /// </summary>
        public bool IsServiceInstalled()
        {
            try
            {
                foreach (ServiceController service in ServiceController.GetServices())
                {
                    if (string.Compare(service.ServiceName, ServiceName, StringComparison.OrdinalIgnoreCase) == 0)
                        return true;
                }
            }
            catch (NotImplementedException)
            {
            }
            return false;
        }

        public ServiceControllerStatus GetServiceStatus()
        {
            using (ServiceController service = new ServiceController(ServiceName))
            {
                return service.Status;
            }
        }

        /// <summary>
        /// The Description text of the status code.
        /// </summary>
        public static string UPBEnumToStr(JobStatusEnums status)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])typeof(JobStatusEnums).GetField(status.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : status.ToString();
        }

        private void poll(object state)
        {
            try
            {
                if (!IsConnected())
                    return;

                IniFile file = new IniFile(PathToIniFile);
                SonyUPBStatus status = new SonyUPBStatus();
                status.UnitName = read(file, "Unit", "Name");
                string jobId = SonyUPBStatus.ActiveJobId;
                if (!string.IsNullOrEmpty(jobId))
                {
                    string code = read(file, jobId, "Status");
                    if (Enum.IsDefined(typeof(JobStatusEnums), code))
                        status.CurrentJobStatus = (JobStatusEnums)Enum.Parse(typeof(JobStatusEnums), code);
                    int.TryParse(read(file, jobId, "Progress"), out status.CurrentRecordProgress);
                }
                status.CurrentJobStatusStr = UPBEnumToStr(status.CurrentJobStatus);

                bool changed = status.UnitName != _status.UnitName || status.CurrentJobStatus != _status.CurrentJobStatus ||
                    status.CurrentRecordProgress != _status.CurrentRecordProgress;
                _status = status;
                if (changed && SonyStatusChangedEvent != null)
                    SonyStatusChangedEvent();
            }
            catch (Exception ex)
            {
                DeviceTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to read Sony UPB status {0}.  Reason: {1}", PathToIniFile, ex.Message);
            }
        }

        private static string read(IniFile file, string section, string key)
        {
            try
            {
                return file.Read(section, key);
            }
            catch (IniKeyNotFoundException)
            {
                return string.Empty;
            }
        }
    }
}
