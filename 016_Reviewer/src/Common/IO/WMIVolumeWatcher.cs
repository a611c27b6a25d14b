/*
 * Watches Windows Management Instrumentation for drive volumes appearing and disappearing, and
 * reports each change through one event carrying the device ID and whether it was inserted or
 * removed. The constructor first scans the logical disks once to build a modification watcher over
 * optical drives, recording every non-removable or unclassifiable drive letter in an ignore list.
 * It then builds creation and deletion watchers for removable disks over the letters not in that
 * list, so the optical scan must run first. Each watcher is started as soon as it is created and
 * kept until Dispose stops it. The event handlers read properties of the changed disk and raise
 * the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Reviewer.Common.IO
{
    public class WMIVolumeWatcher : IDisposable
    {
        private const string CaptionFieldName = "Caption";
        private const string VolumeNameFieldName = "VolumeName";
        private const string VolumeSerialNumberFieldName = "VolumeSerialNumber";

        public enum DeviceEventTypes
        {
            Inserted = 0,
            Removed = 1
        }

        public delegate void WMIVolumnEventHandler(string devicePath, DeviceEventTypes deviceEventType);
        public event WMIVolumnEventHandler WMIVolumnEvent;

        /// <summary>
        /// WMI delivers EventArrived on the watchers' own callback threads, so subscribers may be
        /// called off the thread that created this object.
        /// </summary>
        protected void OnWMIVolumnEvent(string devicePath, DeviceEventTypes deviceEventType)
        {
            if (WMIVolumnEvent != null)
                WMIVolumnEvent(devicePath, deviceEventType);
        }

        private List<ManagementEventWatcher> m_Watchers = new List<ManagementEventWatcher>();
        /// <summary>
        /// Upper-cased letters such as "D:"; filled only by LoadOpticalDriveEvents and read by
        /// LoadUSBDriveEvents to keep those drives out of the removable-disk query.
        /// </summary>
        private List<string> drivesToIgnoreForUsbCheck;

        public WMIVolumeWatcher()
        {
            // Must exist before the loaders run, since the optical scan adds to it.
            drivesToIgnoreForUsbCheck = new List<string>();
            try
            {
                // If this throws, the USB watchers are not created either.
                LoadOpticalDriveEvents();
                LoadUSBDriveEvents();
            }
            catch (NotImplementedException)
            {
                // No WMI on this platform (Mono): no drive events are watched.
            }
        }

        ~WMIVolumeWatcher()
        {
            Dispose();
        }

        /// <summary>
        /// Stops every started watcher; clearing the list makes a second call, such as from the
        /// finalizer, do nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (ManagementEventWatcher watcher in m_Watchers)
                watcher.Stop();
            m_Watchers.Clear();
        }

        /// <summary>
        /// Adds watching for usb drive inserts and removals
        /// </summary>
        private void LoadUSBDriveEvents()
        {
            // DriveType 2 is a removable disk in Win32_LogicalDisk, so only those instances can
            // match.
            string queryStr = "TargetInstance isa 'Win32_LogicalDisk' AND TargetInstance.DriveType=2 AND (";

            string driveQuery = "";
            // Covers 'C' (67) to 'Z' (90), 24 letters; A: and B: are never included. With D:
            // ignored, the condition becomes "((TargetInstance.DeviceID='C:') OR
            // (TargetInstance.DeviceID='E:') OR ...)".
            for (int i = System.Convert.ToInt32('C'); i <= System.Convert.ToInt32('Z'); ++i)
            {
                string drive = ((char)i) + ":";
                if (drivesToIgnoreForUsbCheck.Contains(drive))
                    continue;	//don't check for this drive variable

                if (driveQuery.Length > 0)
                    driveQuery += " OR ";

                driveQuery += string.Format("(TargetInstance.DeviceID='{0}')", drive);
            }

            // Every letter ignored leaves an empty condition, so no USB watchers are added.
            if (driveQuery.Length <= 0)
                return;

            queryStr += driveQuery;
            queryStr += ")";

            // The same filter serves both watchers, so insertion and removal cover the same
            // letters.
            m_Watchers.Add(CreateWatcher("__InstanceCreationEvent ", queryStr, DeviceEventUSBInsert));
            m_Watchers.Add(CreateWatcher("__InstanceDeletionEvent ", queryStr, DeviceEventUSBRemove));
        }

        /// <summary>
        /// Adds watching for optical disk inserts and removals
        /// </summary>
        private void LoadOpticalDriveEvents()
        {
            ManagementScope scope = new ManagementScope();
            // Runs only once at construction; drives that appear later are never classified here.
            ObjectQuery query = new ObjectQuery("SELECT DeviceID,DriveType,Description FROM Win32_LogicalDisk");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObjectCollection cols = searcher.Get();

            string queryStr = "TargetInstance isa 'Win32_LogicalDisk' AND TargetInstance.DriveType=5 AND (";

            string driveQuery = "";
            foreach (ManagementObject managementObject in cols)
            {
                string description = null;
                // Defaults to 5, so a disk with no DriveType value is treated as optical.
                uint driveType = 5;
                string driveLetter = null;

                object prop = managementObject["Description"];
                if (prop != null)
                    description = prop.ToString().ToUpper();

                prop = managementObject["DriveType"];
                if (prop != null)
                    driveType = (uint)(UInt32)prop;

                prop = managementObject["DeviceID"]; ;
                if (prop != null)
                {
                    driveLetter = (string)prop;
                    driveLetter = driveLetter.ToUpper();
                }

                if (driveLetter != null)
                {
                    // A drive with no description, or one mentioning FLOPPY, is only ignored; type
                    // 2 stays eligible for the USB query; type 5 joins the optical query and is
                    // ignored for USB; any other type, such as a fixed disk (3), is ignored.
                    if (description == null || description.Contains("FLOPPY"))
                        drivesToIgnoreForUsbCheck.Add(driveLetter);
                    else if (driveType == 2)
                        continue;
                    else if (driveType == 5)
                    {
                        if (driveQuery.Length > 0)
                            driveQuery += " OR ";

                        driveQuery += string.Format("(TargetInstance.DeviceID='{0}')", managementObject["DeviceID"].ToString());
                        drivesToIgnoreForUsbCheck.Add(driveLetter);
                    }
                    else
                        drivesToIgnoreForUsbCheck.Add(driveLetter);
                }
            }

            if (driveQuery.Length <= 0)
                return;

            queryStr += driveQuery;
            queryStr += ")";

            // Inserting or ejecting a disc changes the existing drive instance rather than
            // creating one, hence modification events here.
            m_Watchers.Add(CreateWatcher("__InstanceModificationEvent ", queryStr, DeviceEventOptical));
        }

        private ManagementEventWatcher CreateWatcher(string eventClassName, string eventQueryString, System.Management.EventArrivedEventHandler handler)
        {
            //Setup a Managemment Object fo Searching
            ManagementScope ms = new System.Management.ManagementScope(@"root\CIMV2");

            // Lets the connection use the caller's enabled privileges when WMI requests them.
            ms.Options.EnablePrivileges = true;

            // The two-second interval makes WMI poll, so a notification may lag a change by up to
            // about two seconds.
            WqlEventQuery query = new WqlEventQuery(
                eventClassName ,
                new TimeSpan(0, 0, 2),
                eventQueryString);

            ManagementEventWatcher watcher = new ManagementEventWatcher(ms, query);
            watcher.EventArrived += handler;
            watcher.Start();

            return watcher;
        }

        protected void DeviceEventOptical(object sender, EventArrivedEventArgs e)
        {
            // After a modification, TargetInstance holds the disk's new state.
            ManagementBaseObject target = (ManagementBaseObject)e.NewEvent["TargetInstance"];

            string deviceId = null;
            string volumeName = null;

            GetAllProperties(target);

            if (!GetProperty(target, "DeviceId", out deviceId))
                return;

            GetProperty(target, VolumeNameFieldName, out volumeName);

            // A drive with no medium reports no volume name, so a null name means the disc was
            // removed and any name means one was inserted.
            if (volumeName == null)
                OnWMIVolumnEvent(deviceId, DeviceEventTypes.Removed);
            else
                OnWMIVolumnEvent(deviceId, DeviceEventTypes.Inserted);
        }

        protected void DeviceEventUSBInsert(object sender, EventArrivedEventArgs e)
        {
            // Serializes the USB insert and remove notifications against each other.
            lock (this)
            {

                ManagementBaseObject target = (ManagementBaseObject)e.NewEvent["TargetInstance"];

                string deviceId = null;

                if (!GetProperty(target, "DeviceID", out deviceId))
                    return;

                OnWMIVolumnEvent(deviceId, DeviceEventTypes.Inserted);
            }
        }

        protected void DeviceEventUSBRemove(object sender, EventArrivedEventArgs e)
        {
            lock (this)
            {
                ManagementBaseObject target = (ManagementBaseObject)e.NewEvent["TargetInstance"];

                string deviceId = null;

                if (!GetProperty(target, "DeviceID", out deviceId))
                    return;

                OnWMIVolumnEvent(deviceId, DeviceEventTypes.Removed);
            }
        }

        /// <summary>
        /// Leaves value false and returns false when the property is missing or its value is not a
        /// boxed bool, including a null value.
        /// </summary>
        protected bool GetProperty(ManagementBaseObject target, string name, out bool value)
        {
            value = false;
            try
            {
                if (target.Properties[name] == null)
                    return false;

                value = (bool)target.Properties[name].Value;
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Useful function for testing, prints all properties for this object
        /// </summary>
        /// <param name="target">object to print</param>
        /// <returns>array of properties in string form</returns>
        protected string[] GetAllProperties(ManagementBaseObject target)
        {
            // Formats each property as "Name - Value".
            List<string> props = new List<string>();
            foreach (PropertyData test in target.Properties)
                props.Add(string.Format("{0} - {1}", test.Name, test.Value));

            return props.ToArray();
        }

        /// <summary>
        /// Get string from management object
        /// </summary>
        /// <param name="target">target object schema</param>
        /// <param name="name">name of the value you are looking for</param>
        /// <param name="value">value that was found</param>
        /// <returns>true or false depending if the value was found or not</returns>
        protected bool GetProperty(ManagementBaseObject target, string name, out string value)
        {
            // Casting a null value to string succeeds, so a present property with no value returns
            // true with value null. A non-string value throws and is caught, returning false.
            value = null;
            try
            {
                if (target.Properties[name] == null)
                    return false;

                value = (string)target.Properties[name].Value;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
