using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

using Pririren.Ini;

using Reviewer.Common.Diagnostics;
using Reviewer.DataStructure;
using Reviewer.Localization;

namespace Reviewer.Common.Devices
{
    /// <summary>
    /// monitors the disc robot system and sends it commands and job requests
    /// </summary>
    public class Se : IDisposable
    {
        #region types
        // ------------------------------------------------------------------- //
        //      nested types                                                   //
        // ------------------------------------------------------------------- //

        #region RobotStatusFile
        // contains the status file names and values from the Se robot's 
        //  status file
        private struct RobotStatusFile
        {
            public const int DriveStateIdle = 0;
            public const int DriveStateRecording = 1;
            public const int DriveStateReading = 2;
            public const int DriveStateVerifying = 3;
            public const int DriveStateDiscLoaded = 4;
            public const int DriveStateVerifyFailed = 5;
            public const int DriveStateVerifyComplete = 6;
            public const int DriveStateRecordFailed = 7;
            public const int DriveStateRecordComplete = 8;

            // sections
            public const string SysSection = "System";
            public const string JobListSection = "JobList";
            public const string CompletedJobsSection = "CompletedJobs";

            // system section
            public const string SystemStatus = "SystemStatus";
            public const string RoboFwVer = "RoboFWVer";
            public const string SerialNum = "SerialNum";
            public const string DateManf = "DateManf";
            public const string SystemDesc = "SystemDesc";
            public const string SystemDrives = "SystemDrives";
            public const string GoodDiscsLaunch = "GoodDiscsLaunch";
            public const string BadDiscsLaunch = "BadDiscsLaunch";
            public const string GoodDiscsLife = "GoodDiscsLife";
            public const string BadDiscsLife = "BadDiscsLife";
            public const string DriveDescXBase = "DriveDesc";	// to retrieve all, use DriveDesc0 guts at SystemDrives-1
            public const string DriveLocationXBase = "DriveLocation";
            public const string SysErrorString = "SysErrorString";
            public const string SysErrorNum = "SysErrorNumber";
            public const string DriveStateXBase = "DriveState";	// to retrieve all, use DriveState0 guts at SystemDrives-1
            public const string DrivePercentXBase = "DrivePercent";
            public const string DriveJobXBase = "DriveJob";
            public const string DriveDiscXBase = "DriveDisc";
            public const string DiscsInLeftBin = "DiscsInLeftBin";
            public const string CartridgeTypeXBase = "CartridgeType";
            public const string CartridgeFillXBase = "CartridgeFill";

            // job list section
            public const string GoodDiscs = "GoodDiscs";
            public const string BadDiscs = "BadDiscs";
            public const string ReadingErrors = "ReadingErrors";
            public const string ReadingErrorsMedia = "ReadingErrorsMedia";
            public const string RecordingErrors = "RecordingErrors";
            public const string RecordingErrorsMedia = "RecordingErrorsMedia";
            public const string VerifyingErrors = "VerifyingErrors";
            public const string VerifyingErrorsMedia = "VerifyingErrorsMedia";
            public const string DriveNotReady = "DriveNotReady";
            public const string JobXBase = "Job";	// guts of job will be in XML field <JobFile>

            // completed jobs section
            public const string JobsAhead = "JobsAhead";
            public const string DiscsAhead = "DiscsAhead";
            public const string DiscsRemaining = "DiscsRemaining";
            public const string JobGoodDiscs = "GoodDiscs";
            public const string JobBadDiscs = "BadDiscs";
            public const string CurrentStatus = "CurrentStatus";
            public const string TimeCreated = "TimeCreated";
            public const string TimeStarted = "TimeStarted";
            public const string TimeCompleted = "TimeCompleted";
            public const string JobState = "JobState";
            public const string JobErrorNumber = "JobErrorNumber";		// to retrieve all, use JobErrorNumber0 guts at GoodDiscs+BadDiscs-1
            public const string JobErrorString = "JobErrorString";
            public const string DriveErrorIndexXBase = "DriveErrorIndex";		// to retrieve all, look use DriveErrorIndex0 guts at GoodDiscs+BadDiscs-1
            public const string DiscErrorNumberXBase = "DiscErrorNumber";
            public const string DiscErrorStringXBase = "DiscErrorString";
            public const string LoadDiscStateXBase = "LoadDiscState";
            public const string LoadDiscDriveXBase = "LoadDiscDrive";


            // current status strings
            public const string StageInitializing = "The Job is Initializing";
            public const string StageLoadingPrefix = "Loading Disc";
            public const string StageWaiting = "Waiting";
            public const string StageRecPrefix = "Recording Disc";
            public const string StageWaitingPrinter = "Waiting for Printer";
            public const string StagePrintPrefix = "Printing Disc";
            public const string StageUnloading = "Unloading Disc";
            public const string StageCompletePrefix = "The job is complete";
        }
        #endregion RobotStatusFile

        #region JobRequestFile
        // contains the job request file names and values for the Se robot's
        //  status file
        private struct JobRequestFile
        {
            // fields that make up the request
            //	note that Image and Audio fields are multiple like Data field:
            //		ImageFile0, ImageFile1, etc. and AudioFile0, AudioFile1, etc.
            //	for all following fields, order does not matter
            public const string	JobId = "JobId"; // required
            public const string	ClientId = "ClientId"; // required
            public const string	Importance = "Importance";
            public const string	DiscType = "DiscType"; // required; CDR or DVDR
            public const string	Data = "Data"; // required; XBase, then 0-99
            public const string	AudioFile = "AudioFile"; // opt; XBase, then 0-99
            public const string	ImageFile = "ImageFile"; // opt; XBase, then 0-99
            public const string	DeleteFiles = "DeleteFiles";
            public const string	ImageType = "ImageType"; // old requests
            public const string	DataImageType = "DataImageType"; // optional
            public const string	CloseDisc = "CloseDisc";
            public const string	Copies = "Copies";
            public const string	PrintLabel = "PrintLabel";
            public const string	VolumeName = "VolumeName";
            public const string	BurnSpeed = "BurnSpeed";
            public const string	VerifyDisc = "VerifyDisc";
            public const string	RejectIfNotBlank = "RejectIfNotBlank";
            public const string	NotifyClient = "NotifyClient";
            public const string PreserveISOVariation = "PreserveISOVariation";
            public const string ReadDataTo = "ReadDataTo";
            public const string ReadDataFormat = "ReadDataFormat";
            public const string CreateSubFolders = "CreateSubFolders";
            public const string CheckFileOnDisc = "CheckFileOnDisc";
            public const string CheckSystemIDOnDisc = "CheckSystemIDOnDisc";
            public const string CheckVolumIDOnDisc = "CheckVolumIDOnDisc";
            public const string CheckPubIDOnDisc = "CheckPubIDOnDisc";
            public const string CheckPreparerIDOnDisc = "CheckPreparerIDOnDisc";
            public const string CheckAppIDOnDisc = "CheckAppIDOnDisc";
            public const string PVDSystemID = "PVDSystemID";
            public const string PVDPublisherID = "PVDPublisherID";
            public const string PVDPreparerID = "PVDPreparerID";
            public const string PVDApplicationID = "PVDApplicationID";
            public const string LoadUnloadOverride = "LoadUnloadOverride";
            public const string PreMasterData = "PreMasterData"; // escaped XML following
            public const string DriveID = "DriveID";
            public const string BinID = "BinID";
            public const string TestRecord = "TestRecord";
            public const string PrintQuality = "PrintQuality";
            public const string PrintInnerDiam = "PrintInnerDiam";
            public const string PrintOuterMargin = "PrintOuterMargin";
            public const string MergeField = "MergeField";

            // parameter values
            //	note if a property is omitted, default is used; this will not be a problem
            //		with any parent field of a memeber -- each member will be specified

            // disc types
            public const string DiscTypeCDR = "CDR";
            public const string DiscTypeDVDR = "DVDR";
            // DataImageType - order of chained strings does not matter, but whitespace does
            public const string DataImageTypeISOLevel1 = "ISOLEVEL1";
            public const string DataImageTypeISOLevel2 = "ISOLevel2";
            public const string DataImageTypeISOLevel3 = "ISOLevel3";
            public const string DataImageTypeJoliet = "JOLIET";
            public const string DataImageTypeISOLevel1Joliet = "ISOLEVEL1+JOLIET";
            public const string DataImageTypeISOLevel2Joliet = "ISOLEVEL2+JOLIET";
            public const string DataImageTypeISOLevel3Joliet = "ISOLEVEL3+JOLIET";
            public const string DataImageTypeUDF = "UDF";
            public const string DataImageTypeUDF201 = "UDF201";
            public const string DataImageTypeOptionSetNow = "SETNOW";
            public const string DataImageTypeOptionMode2 = "Mode2";
            public const string DataImageTypeOptionSAO = "SAO";
            // Print quality
            public const string PrintQualityLow = "0";
            public const string PrintQualityMedium = "1";
            public const string PrintQualityBetter = "2";
            public const string PrintQualityHigh = "3";
            public const string PrintQualityBest = "4";
        }
        #endregion JobRequestFile

        #region SystemStatusFile
        // the system-wide status text file
        private struct SystemStatusFile
        {
            public const int RobotTypeDiscPublisher = 0;
            public const int RobotTypeDiscPublisherII = 1;
            public const int RobotTypeDiscPublisherPro = 2;
            public const int RobotTypeDiscPublisherXR = 4;
            public const int RobotTypeDiscPublisherXRP = 5;
            public const int RobotTypeDiscPublisherSe = 6;

            public const string RobotList = "RobotList";

            public const string SysSection = "System";

            public const string PtBurnSwVer = "PtburnSWVer";
            public const string JobProcSwVer = "JobProcSWVer";
            public const string PTRobotVer = "PTRobotVer";
            public const string PxSdkSwVer = "PxsdkSWVer";
            public const string PxEngSwVer = "PxengSWVer";
            public const string PxDrvSwVer = "PxDrvSWVer";
            public const string PxMasSwVer = "PxMasSWVer";
            public const string PxWaveSwVer = "PxWaveSWVer";
            public const string PxHelp20SwVer = "PxHelp20SWVer";
            public const string ServerTime = "ServerTime";
            public const string ServerTickCount = "ServerTickCount";
            public const string DriveSpace = "DriveSpace";
            public const string SysErrorString = "SysErrorString";
            public const string SysErrorNumber = "SysErrorNumber";
            public const string SystemDrives = "SystemDrives";
            public const string RobotType = "RobotType";
            public const string NumJobs = "NumJobs";
            public const string DiscsInLeftBin = "DiscsInLeftBin";
            public const string StatusFile = "StatusFile";
            public const string KioskModeEnabled = "KioskModeEnabled";
            public const string CartridgeTypeXBase = "CartridgeType";
            public const string CartridgeFillXBase = "CartridgeFill";

            public const string RobotXBase = "Robot";	// retrieve all; usually only one -- RobotList section gives you location and access
        }
        #endregion SystemStatusFile

        #region RobotStatus
        // contains the status information of the disc robot
        public class RobotStatus
        {
            public string Status;
            public string FirmwareVersion;
            public double SerialNumber;
            public DateTime DateManufactured;
            public string Description;
            public int DriveCount;
            public int GoodDiscsLaunch;
            public int BadDiscsLaunch;
            public int GoodDiscsLife;
            public int BadDiscsLife;
            public List<string> DriveDescritions;
            public List<string> DriveLocations;
            public string ErrorString;
            public int ErrorNumber;
            public List<int> DriveStates; 	// use to determine which slots are occupied
            public List<int> DrivePercents;
            public List<string> DriveJobs;
            public List<string> DriveDiscs;
            public int DiscsInLeftBin;
            public List<int> CartridgeTypes;
            public List<int> CartridgeFills;

            public RobotStatus()
            {
                Status = string.Empty;
                FirmwareVersion = string.Empty;
                SerialNumber = -1.0;
                DateManufactured = DateTime.MinValue;
                Description = string.Empty;
                DriveCount = -1;
                GoodDiscsLaunch = -1;
                BadDiscsLaunch = -1;
                GoodDiscsLife = -1;
                BadDiscsLife = -1;
                DriveDescritions = new List<string>();
                DriveLocations = new List<string>();
                ErrorString = string.Empty;
                ErrorNumber = -1;
                DriveStates = new List<int>();
                DrivePercents = new List<int>();
                DriveJobs = new List<string>();
                DriveDiscs = new List<string>();
                DiscsInLeftBin = -1;
                CartridgeTypes = new List<int>();
                CartridgeFills = new List<int>();
            }

            /// <summary>
            /// Lists are copied item by item so the copy does not share lists with the polling
            /// thread's status object.
            /// </summary>
            public RobotStatus( RobotStatus status) : this() 
            {
                Status = status.Status;
                FirmwareVersion = status.FirmwareVersion;
                SerialNumber = status.SerialNumber;
                DateManufactured = status.DateManufactured;
                Description = status.Description;
                DriveCount = status.DriveCount;
                GoodDiscsLaunch = status.GoodDiscsLaunch;
                BadDiscsLaunch = status.BadDiscsLaunch;
                GoodDiscsLife = status.GoodDiscsLife;
                BadDiscsLife = status.BadDiscsLife;
                foreach( string drive in status.DriveDescritions)
                {
                    this.DriveDescritions.Add( drive);
                }
                foreach( string location in status.DriveLocations)
                {
                    this.DriveLocations.Add( location);
                }
                this.ErrorString = status.ErrorString;
                this.ErrorNumber = status.ErrorNumber;
                foreach( int state in status.DriveStates)
                {
                    this.DriveStates.Add( state);
                }
                foreach( int percent in status.DrivePercents)
                {
                    this.DrivePercents.Add( percent);
                }
                foreach( string job in status.DriveJobs)
                {
                    this.DriveJobs.Add( job);
                }
                foreach( string disc in status.DriveDiscs)
                {
                    this.DriveDiscs.Add( disc);
                }
                this.DiscsInLeftBin = status.DiscsInLeftBin;
                foreach( int type in status.CartridgeTypes)
                {
                    this.CartridgeTypes.Add( type);
                }
                foreach( int fill in status.CartridgeFills)
                {
                    this.CartridgeFills.Add( fill);
                }
            }
        }
        #endregion RobotStatus

        #region JobStatus
        // contains the status information of a job running in the disc robot
        public class JobStatus
        {
            public int JobsAhead;
            public int DiscsAhead;
            public int DiscsRemaining;
            public int GoodDiscs;
            public int BadDiscs;
            public string CurrentStatus;
            public DateTime TimeCreated;
            public DateTime TimeStarted;
            public DateTime TimeCompleted;
            public int JobState;
            public int JobErrorNumber;
            public string JobErrorString;
            public List<int> DriveErrorIndexes;
            public List<int> DiscErrorNumbers;
            public List<string> DiscErrorStrings;
            public List<int> LoadDiscStates;
            public List<string> LoadDiscDrives;
            public int PercentComplete;

            public JobStatus()
            {
                JobsAhead = -1;
                DiscsAhead = -1;
                DiscsRemaining = -1;
                GoodDiscs = -1;
                BadDiscs = -1;
                CurrentStatus = string.Empty;
                TimeCreated = DateTime.MinValue;
                TimeStarted = DateTime.MinValue;
                TimeCompleted = DateTime.MinValue;
                JobState = -1;
                JobErrorNumber = -1;
                JobErrorString = string.Empty;
                
                DriveErrorIndexes = new List<int>();
                DiscErrorNumbers = new List<int>();
                DiscErrorStrings = new List<string>();
                LoadDiscStates = new List<int>();
                LoadDiscDrives = new List<string>();
                PercentComplete = 0;
            }

            /// <summary>
            /// The lists are copied so later polls do not change this snapshot.
            /// </summary>
            public JobStatus( JobStatus status) 
            {
                this.JobsAhead = status.JobsAhead;
                this.DiscsAhead = status.DiscsAhead;
                this.DiscsRemaining = status.DiscsRemaining;
                this.GoodDiscs = status.GoodDiscs;
                this.BadDiscs = status.BadDiscs;
                this.CurrentStatus = status.CurrentStatus;
                this.TimeCreated = status.TimeCreated;
                this.TimeStarted = status.TimeStarted;
                this.TimeCompleted = status.TimeCompleted;
                this.JobState = status.JobState;
                this.JobErrorNumber = status.JobErrorNumber;
                this.JobErrorString = status.JobErrorString;
                this.DriveErrorIndexes = new List<int>();
                foreach( int error in status.DriveErrorIndexes)
                {
                    this.DriveErrorIndexes.Add( error);
                }
                this.DiscErrorNumbers = new List<int>();
                foreach( int number in status.DiscErrorNumbers)
                {
                    this.DiscErrorNumbers.Add( number);
                }
                this.DiscErrorStrings = new List<string>();
                foreach( string str in status.DiscErrorStrings)
                {
                    this.DiscErrorStrings.Add( str);
                }
                this.LoadDiscStates = new List<int>();
                foreach( int drive in status.LoadDiscStates)
                {
                    this.LoadDiscStates.Add( drive);
                }
                this.LoadDiscDrives = new List<string>();
                foreach( string drive in status.LoadDiscDrives)
                {
                    this.LoadDiscDrives.Add( drive);
                }
                this.PercentComplete = status.PercentComplete;
            }
        }
        #endregion JobStatus

        #endregion types

        #region constants
        // ------------------------------------------------------------------- //
        //      constants                                                      //
        // ------------------------------------------------------------------- //

        public const int DefaultCheckInterval = 2000; // ms
        public const string PTBurnShareName = "PTBurnJobs";
        public const string PTBurnStatusSubDir = "Status";
        public const string PTBurnSystemStatusFile = "SystemStatus.txt";
        public const string PTBurnLogSubDir = "Log";
        public const string OrderFileRequestExt = "jrq";
        public const string CommandExt = "ptm";
        #endregion constants

        #region member variables
        // ------------------------------------------------------------------- //
        //      private member variables                                       //
        // ------------------------------------------------------------------- //

        private bool isConnected;

        private string systemStatusFilePath;
        private string seStatusFilePath;
        private RobotStatus seStatus;

        protected Timer timer;
        protected TimerCallback timerCallback;
        protected TimeSpan timerCheckInterval;
        #endregion member variables

        #region properties
        // ------------------------------------------------------------------- //
        //      public properties                                              //
        // ------------------------------------------------------------------- //

        public RobotStatus SeStatus
        {
            get { return this.seStatus; }
        }

        public bool IsConnected
        {
            get { return this.isConnected; }
        }
        #endregion properties

        #region delegates
        // ------------------------------------------------------------------- //
        //      event delegates                                                //
        // ------------------------------------------------------------------- //

        public delegate void StatusChangedEventHandler();
        public delegate void StatusUpdatedEventHandler();

        #endregion delegates

        #region events
        // ------------------------------------------------------------------- //
        //      public events                                                  //
        // ------------------------------------------------------------------- //

        public event StatusChangedEventHandler StatusChanged;
        public event StatusUpdatedEventHandler StatusUpdated;
        #endregion events

        #region constructors
        // ------------------------------------------------------------------- //
        //      constructors / destructors                                     //
        // ------------------------------------------------------------------- //

        public Se()
        {
            // DefaultCheckInterval is in milliseconds; 2000 gives a two second interval.
            this.timerCheckInterval = new TimeSpan( 0, 0, 0, 0, DefaultCheckInterval);
            this.timerCallback = new TimerCallback( this.timer_Callback);
            // Created stopped, with infinite due time and period; StartListening starts it.
            this.timer = new Timer( timerCallback, null, Timeout.Infinite, Timeout.Infinite);
            this.seStatus = new RobotStatus();
        }

        /// <summary>
        /// event handler for the timer callback, called every tick interval
        /// </summary>
        /// <param name="state"></param>
        private void timer_Callback( object state)
        {
            // Stops the timer before polling so a slow read of the status file cannot overlap the
            // next tick; the period is restored only after updateStatus returns.
            try
            {
                this.timer.Change( Timeout.Infinite, Timeout.Infinite);
                this.updateStatus();
                // Restarts both due time and period, so the next poll comes a full interval after this
                // one finished rather than on a fixed schedule, unless listening has stopped.
                if( this.isConnected)
                {
                    this.timer.Change( this.timerCheckInterval, this.timerCheckInterval);
                }
            }
            catch( ObjectDisposedException)
            {
                // the timer was disposed while this callback ran; nothing left to poll
            }
        }

        /// <summary>
        /// updates the status variables from the disc robot system
        /// </summary>
        private void updateStatus()
        {
            try
            {
                string retrieved;
                IniFile file = new IniFile( this.seStatusFilePath);

                #region populate the system status structure

                // get the bad discs launched
                try
                {
                    this.seStatus.BadDiscsLaunch = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.BadDiscsLaunch));
                }
                catch( FormatException)
                {
                    this.seStatus.BadDiscsLaunch = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the bad discs over the robot's life
                try
                {
                    this.seStatus.BadDiscsLife = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.BadDiscsLife));
                }
                catch( FormatException)
                {
                    this.seStatus.BadDiscsLife = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the cartridge fills - robot always has six possible drives; allows disabled drives
                this.seStatus.CartridgeFills.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.CartridgeFillXBase + i.ToString());
                        // A value that will not parse adds -1 so the later entries keep their
                        // positions.
                        try
                        {
                            this.seStatus.CartridgeFills.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            this.seStatus.CartridgeFills.Add( -1);
                        }
                    }
                    catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the cartridge types - robot always has six possible drives; allows disabled drives
                this.seStatus.CartridgeTypes.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.CartridgeTypeXBase + i.ToString());
                        try
                        {
                            this.seStatus.CartridgeTypes.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            this.seStatus.CartridgeTypes.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the date the robot was made
                // format is utc time DateTime.Parse() should be able to handle
                try
                {
                    this.seStatus.DateManufactured = DateTime.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.DateManf), LocalizationHelper.dtfi);
                }
                catch( FormatException)
                {
                    this.seStatus.DateManufactured = DateTime.MinValue;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the robot's description
                try
                {
                    this.seStatus.Description = file.Read( RobotStatusFile.SysSection, RobotStatusFile.SystemDesc);
                }
				catch( IniKeyNotFoundException)
				{
                    // Unlike the other text values, a missing description is cleared rather than
                    // kept from the last poll.
                    this.seStatus.Description = string.Empty;
                }

                // get the discs in the left bin
                try
                {
                    this.seStatus.DiscsInLeftBin = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.DiscsInLeftBin));
                }
                catch( FormatException)
                {
                    this.seStatus.DiscsInLeftBin = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the number of drives on the robot - normally 2
                try
                {
                    this.seStatus.DriveCount = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.SystemDrives));
                }
                catch( FormatException)
                {
                    this.seStatus.DriveCount = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the drive descriptions - robot always has six possible drives; allows disabled drives
                this.seStatus.DriveDescritions.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DriveDescXBase + i.ToString());
                        this.seStatus.DriveDescritions.Add( retrieved); 
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the disc in each drive
                this.seStatus.DriveDiscs.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DriveDiscXBase + i.ToString());
                        this.seStatus.DriveDiscs.Add( retrieved); 
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the job in each drive
                this.seStatus.DriveJobs.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DriveJobXBase + i.ToString());
                        this.seStatus.DriveJobs.Add( retrieved); 
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the drive locations
                this.seStatus.DriveLocations.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DriveLocationXBase + i.ToString());
                        this.seStatus.DriveLocations.Add( retrieved); 
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the percent complete of each drives burn -- if idle, 100
                this.seStatus.DrivePercents.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DrivePercentXBase + i.ToString());
                        try
                        {
                            this.seStatus.DrivePercents.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            this.seStatus.DrivePercents.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the drive states - maps to RobotStatusFile.DriveState... constants
                this.seStatus.DriveStates.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( RobotStatusFile.SysSection, RobotStatusFile.DriveStateXBase + i.ToString());
                        try
                        {
                            this.seStatus.DriveStates.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            this.seStatus.DriveStates.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // current error number - see SE manual for table
                try
                {
                    this.seStatus.ErrorNumber = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.SysErrorNum));
                }
                catch( FormatException)
                {
                    this.seStatus.ErrorNumber = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // current error string
                try
                {
                    this.seStatus.ErrorString = file.Read( RobotStatusFile.SysSection, RobotStatusFile.SysErrorString);
                }
                catch( IniKeyNotFoundException)
                {}

                // get the firmware version
                try
                {
                    this.seStatus.FirmwareVersion = file.Read( RobotStatusFile.SysSection, RobotStatusFile.RoboFwVer);
                }
                catch( IniKeyNotFoundException)
                {}

                // the good discs launched
                try
                {
                    this.seStatus.GoodDiscsLaunch = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.GoodDiscsLaunch));
                }
                catch( FormatException)
                {
                    this.seStatus.GoodDiscsLaunch = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // the good discs over the robot's life
                try
                {
                    this.seStatus.GoodDiscsLife = int.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.GoodDiscsLife));
                }
                catch( FormatException)
                {
                    this.seStatus.GoodDiscsLife = -1;
                }
                catch( IniKeyNotFoundException)
                {}
         
                // the robot serial number
                try
                {
                    this.seStatus.SerialNumber = double.Parse( file.Read( RobotStatusFile.SysSection, RobotStatusFile.SerialNum));
                }
                catch( FormatException)
                {
                    this.seStatus.SerialNumber = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // whether the robot is idle or not
                try
                {
                    this.seStatus.Status = file.Read( RobotStatusFile.SysSection, RobotStatusFile.SystemStatus);
                }
                catch( IniKeyNotFoundException)
                {}


                #endregion population the system status structure

                // Raised after every poll, whether or not any value changed.
                this.OnStatusUpdated();
            }
            catch( Exception ex)
            {
                ApplicationTracer.WriteFormatted( TraceLevel.Verbose, ex);
                // Any failure outside the per-key handlers, such as the status file being
                // unreadable, stops polling and clears the connected flag; StartListening must be
                // called again to resume.
                this.StopListening();
            }
        }

        /// <summary>
        /// method to send an arbitrary command to the robot system; format it correctly first
        /// </summary>
        /// <param name="commandText">the literal command to write</param>
        /// <param name="fileName">the filename to write</param>
        private void SendCommand( string commandText, string fileName)
        {
            // don't worry whether it's connected or not
            string filePath = string.Empty;
            StreamWriter writer = null;
            try
            {
                // Commands go to the job share on this machine (LocalShare), never to a remote
                // host.
                filePath = Path.Combine( LocalShare.GetPath( PTBurnShareName), fileName);
                // Overwrites any existing file of the same name; ASCII is used for the command
                // text.
                writer = new StreamWriter( filePath, false, Encoding.ASCII);
                writer.Write( commandText);
                writer.Flush();
            }
            catch( Exception)
            {
                // Write failures are only traced; the caller gets no error.
                DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Robot {0} failed writing command file {1}", this.seStatus.Description, filePath));
            }
            finally
            {
                if( writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// makes sure the Se object is connected to the robot system -- 
        /// the connected flag is set only if both the system status file and the
        /// robot's status file exist
        /// </summary>
        protected void connect()
        {
            // first actually check the file system each time this function is called
            if( !this.isConnected)
            {
                try
                {
                    // system status file - constant
                    this.systemStatusFilePath = LocalShare.GetPath( PTBurnShareName);
                    this.systemStatusFilePath = Path.Combine( systemStatusFilePath, PTBurnStatusSubDir);
                    this.systemStatusFilePath = Path.Combine( systemStatusFilePath, PTBurnSystemStatusFile);

                    // get the location of the SE robot's status file
                    IniFile systemStatus = new IniFile( systemStatusFilePath);

                    // SE status file -  this file is supposed to exist, but we should handle it gracefully
                    //	if it does not
                    this.seStatusFilePath = LocalShare.GetPath( PTBurnShareName);
                    this.seStatusFilePath = Path.Combine( seStatusFilePath, PTBurnStatusSubDir);
                    // The robot's status file is named by the Robot0 key of the RobotList section,
                    // and .txt is added below; only the first robot is used.
                    this.seStatusFilePath = Path.Combine( seStatusFilePath, systemStatus.Read( SystemStatusFile.RobotList, "Robot0"));
                    this.seStatusFilePath += ".txt";

                    // Connected only when both files exist; the check bins command below is still
                    // sent when they do not.
                    if( File.Exists( systemStatusFilePath) && File.Exists( seStatusFilePath))
                    {
                        this.isConnected = true;
                    }
                    // no else -- nothing can be done unless one of these is true

                    // send the check bins command
                    SendCheckBinsCommand();
                }
                catch( Exception exc)
                {
                    // Failures such as a missing Robot0 key are only traced and leave the object
                    // disconnected.
                    ApplicationTracer.WriteFormatted( TraceLevel.Error, string.Format("Failure in Se.connnect(): {0}", exc.Message));
                }
            }
        }

        /// <summary>
        /// disconnects the object from the SE device (resets connected flag)
        /// </summary>
        protected void disconnect()
        {
            this.isConnected = false;
        }

        /// <summary>
        /// raises the StatusUpdated event
        /// </summary>
        protected void OnStatusUpdated()
        {
            if( this.StatusUpdated != null)
            {
                this.StatusUpdated();
            }
        }

        /// <summary>
        /// raises the status changed event
        /// </summary>
        protected void OnStatusChanged()
        {
            if( this.StatusChanged != null)
            {
                this.StatusChanged();
            }
        }
        #endregion methods

        #region public methods
        // ------------------------------------------------------------------- //
        //      public methods                                                 //
        // ------------------------------------------------------------------- //

        /// <summary>
        /// starts invoking the updateStatus timer, thus beginning to query
        /// the status file of the robot system
        /// </summary>
        public void StartListening()
        {
            // connect may fail silently, so the flag is checked again before the timer is started.
            if( !this.isConnected)
            {
                this.connect();
            }
            if( this.isConnected)
            {
                // The first poll happens one interval after start, not immediately.
                this.timer.Change( this.timerCheckInterval, this.timerCheckInterval);
            }
        }

        /// <summary>
        /// stops the timer from invoking the updateStatus function and
        /// disconnects
        /// </summary>
        public void StopListening()
        {
            this.timer.Change( Timeout.Infinite, Timeout.Infinite);
            this.disconnect();
            // Raised so listeners see the disconnected state at once.
            this.OnStatusUpdated();
        }

        /// <summary>
        /// Sends the command message file for aligning the printer
        /// </summary>
        public void SendAlignCartridgeCommand()
        {
            // create the text for the command file itself
            string commandText = "Message=" + "ALIGN_PRINTER" + Environment.NewLine;
            commandText += "ClientID=" + "Administrator" + Environment.NewLine;

            // send the message
            DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Writing {0} to {1}", "ALIGN_PRINTER", this.SeStatus.Description));
            this.SendCommand( commandText, "AlignPrinter." + CommandExt);
        }

        /// <summary>
        /// Sends the command message file for checking the bins
        /// </summary>
        public void SendCheckBinsCommand()
        {
            // create the text for the command file itself
            string commandText = "Message=" + "CHECK_DISCSINBIN" + Environment.NewLine;
            commandText += "ClientID=" + "Administrator" + Environment.NewLine;

            // send the message
            DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Writing {0} to {1}", "CHECK_DISCSINBIN", this.SeStatus.Description));
            this.SendCommand( commandText, "CheckBins." + CommandExt);
        }

        /// <summary>
        /// Sends the command message file for aborting a transaction
        /// specified by the uniqueID
        /// </summary>
        /// <param name="uniqueID"></param>
        public void SendAbortCommand( string uniqueID)
        {
            // create the text for the command file itself
            string commandText = "Message=" + "ABORT" + Environment.NewLine;
            // Abort uses this machine's name as client ID, matching the ClientId written in job
            // requests, whereas the other commands use Administrator.
            commandText += "ClientID=" + Environment.MachineName + Environment.NewLine;

            // send the message
            DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Writing {0} to {1}", "ABORT " + uniqueID, this.SeStatus.Description));
            // The command file is named after the job ID, so a second abort for the same job
            // overwrites the first.
            this.SendCommand( commandText, uniqueID + "." + CommandExt);

            // abort doesn't remove the job; check the QueueDAO - if the job was queued, the queueDAO will retry
            //	after this method is called
        }

        /// <summary>
        /// writes an SE job request file for the given data files
        /// </summary>
        public void CreateJobRequest( string uniqueID, DiscType type, StringDictionary data, string labelFile, string mergeFile)
        {
            // build the pathname for the file
            string jobRequestPath = string.Empty;
            string jobRequestText = string.Empty;
            StreamWriter writer = null;
            try
            {
                // The request file is named after the job ID, so a request with an existing ID
                // replaces the earlier file.
                jobRequestPath = Path.Combine( LocalShare.GetPath( PTBurnShareName), uniqueID + '.' + OrderFileRequestExt);

                // required fields: JobId, ClientID, DiscType, Data<>

                // job ID unique
                jobRequestText = jobRequestText + JobRequestFile.JobId + "=" + uniqueID + Environment.NewLine;

                // client ID - this machine
                jobRequestText = jobRequestText + JobRequestFile.ClientId + "=" + Environment.MachineName + Environment.NewLine;

                // disc type - governs copier logic when scanning directory
                if( type == DiscType.CdrImage || type == DiscType.CdrData)
                {
                    jobRequestText = jobRequestText + JobRequestFile.DiscType + "=" + JobRequestFile.DiscTypeCDR + Environment.NewLine;
                    jobRequestText = jobRequestText + JobRequestFile.DataImageType + "=" + JobRequestFile.DataImageTypeISOLevel1Joliet + Environment.NewLine;
                }
                else if( type == DiscType.DvdRw || type == DiscType.DvdrAnnotation || type == DiscType.DvdrNoAnnotation || type == DiscType.DvdSa)
                {
                    jobRequestText = jobRequestText + JobRequestFile.DiscType + "=" + JobRequestFile.DiscTypeDVDR + Environment.NewLine;
                    jobRequestText = jobRequestText + JobRequestFile.DataImageType + "=" + JobRequestFile.DataImageTypeUDF + Environment.NewLine;
                }
                else
                {
                    DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Robot {0} failed writing request file {1}: {2}", this.seStatus.Description, jobRequestPath, "Unsupported DiscType"));
                    return;
                }

                // files to burn

                // no way to tell the system which file is the iso and which is a rar, we'll have to check this on the copier
                //	side, as well! the robot has types of video, audio, or data, as well as cartype (compact, normal, mini)
                //	but within the video type, for example, there's a type called 'video90' meaning basically anything
                //	besides a dvd or pal video CD. The invalid data will be handled on the copier.

                foreach( string key in data.Keys)
                {
                    jobRequestText = jobRequestText + JobRequestFile.Data + "=" + key + ">\\" + data[ key] + Environment.NewLine;
                }

                // don't delete files, close the disc, and only do one copy (actually defaults on the robot, but
                // used for clarity)
                jobRequestText = jobRequestText + JobRequestFile.DeleteFiles + "=" + "NO" + Environment.NewLine;
                jobRequestText = jobRequestText + JobRequestFile.CloseDisc + "=" + "YES" + Environment.NewLine;
                jobRequestText = jobRequestText + JobRequestFile.Copies + "=" + "1" + Environment.NewLine;

                // print label
                jobRequestText = jobRequestText + JobRequestFile.PrintLabel + "=" + labelFile + Environment.NewLine;

                // volume name - assume uniqueID
                jobRequestText = jobRequestText + JobRequestFile.VolumeName + "=" + uniqueID + Environment.NewLine;

                // burn speed - 0 uses default per media (see SE manual for specific media)
                jobRequestText = jobRequestText + JobRequestFile.BurnSpeed + "=" + "0" + Environment.NewLine;

                // we don't' do verification on this machine -- another option is
                //  verify on source machine
                jobRequestText = jobRequestText + JobRequestFile.VerifyDisc + "=" + "NO" + Environment.NewLine;

                // reject discs that are not blank
                jobRequestText = jobRequestText + JobRequestFile.RejectIfNotBlank + "=" + "YES" + Environment.NewLine;

                // bin ID - use default, assumes there's only one printed bin
                jobRequestText = jobRequestText + JobRequestFile.BinID + "=" + "0" + Environment.NewLine;

                // open the stream and write the job request
                writer = new StreamWriter( jobRequestPath, false, Encoding.ASCII);
                writer.Write( jobRequestText);
                writer.Flush();
            }
            catch( Exception)
            {
                // Write failures are traced and passed on, so the caller does not wait for a job
                // that was never submitted.
                DeviceTracer.WriteFormatted( TraceLevel.Info, string.Format( "Robot {0} failed writing request file {1}", this.seStatus.Description, jobRequestPath));
                throw;
            }
            finally
            {
                if( writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// gets the status of the job specified
        /// </summary>
        /// <param name="uniqueId">the job id to check on</param>
        /// <returns>the populated structure</returns>
        public JobStatus GetJobStatus( string uniqueId)
        {
            JobStatus returnStatus = new JobStatus();
            try
            {
                #region setup section

                string retrieved;
                // get the location of the SE robot's status file
                IniFile file = new IniFile( this.seStatusFilePath);

                // get the number of bad discs on the job
                try
                {
                    // Job values are read from the section named by the job ID. Missing keys keep
                    // the -1 and empty defaults set by the JobStatus constructor.
                    returnStatus.BadDiscs = int.Parse( file.Read( uniqueId, RobotStatusFile.BadDiscs));
                }
                catch( FormatException)
                {
                    returnStatus.BadDiscs = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the status of the current job
                try
                {
                    returnStatus.CurrentStatus = file.Read( uniqueId, RobotStatusFile.CurrentStatus);
                }
                catch( IniKeyNotFoundException)
                {}

                // get the disc error numbers
                returnStatus.DiscErrorNumbers.Clear();
                // Unlike the other lists, a missing key here does not end the loop, so all six
                // indexes are tried; gaps are skipped rather than marked, which means list
                // positions may not match the index in the key name.
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( uniqueId, RobotStatusFile.DiscErrorNumberXBase + i.ToString());
                        try
                        {
                            returnStatus.DiscErrorNumbers.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            returnStatus.DiscErrorNumbers.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        // DiscErrorNumber and String are two properties of one index; don't stop
                        //	until you're sure that the error string fails as well -- interesting
                        //	behavior happens if you do drive control after an error occurs
                    }
                }

                // get the disc error strings
                returnStatus.DiscErrorStrings.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( uniqueId, RobotStatusFile.DiscErrorStringXBase + i.ToString());
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                    // Reading stops at the first missing index, so strings may not line up with
                    // the error numbers read above, which skip gaps.
                    returnStatus.DiscErrorStrings.Add( retrieved);
                }

                // get how far forward this job is in the queue on this drive
                try
                {
                    returnStatus.DiscsAhead = int.Parse( file.Read( uniqueId, RobotStatusFile.DiscsAhead));
                }
                catch( FormatException)
                {
                    returnStatus.DiscsAhead = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get how many discs remain on this job
                try
                {
                    returnStatus.DiscsRemaining = int.Parse( file.Read( uniqueId, RobotStatusFile.DiscsRemaining));
                }
                catch( FormatException)
                {
                    returnStatus.DiscsRemaining = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the drive error indexes
                returnStatus.DriveErrorIndexes.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( uniqueId, RobotStatusFile.DriveErrorIndexXBase + i.ToString());
                        try
                        {
                            returnStatus.DriveErrorIndexes.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            returnStatus.DriveErrorIndexes.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the number of good discs on the job
                try
                {
                    returnStatus.GoodDiscs = int.Parse( file.Read( uniqueId, RobotStatusFile.GoodDiscs));
                }
                catch( FormatException)
                {
                    returnStatus.GoodDiscs = -1;
                }
                catch( IniKeyNotFoundException)
                {}
       
                // the ID error number for the job (not the same as a particular disc's error)
                try
                {
                    returnStatus.JobErrorNumber = int.Parse( file.Read( uniqueId, RobotStatusFile.JobErrorNumber));
                }
                catch( FormatException)
                {
                    returnStatus.JobErrorNumber = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // the ID error string for the job (not the same as a particular disc's error)
                try
                {
                    returnStatus.JobErrorString = file.Read( uniqueId, RobotStatusFile.JobErrorString);
                }
                catch( IniKeyNotFoundException)
                {}

                // distance from being at the top of the queue
                try
                {
                    returnStatus.JobsAhead = int.Parse( file.Read( uniqueId, RobotStatusFile.JobsAhead));
                }
                catch( FormatException)
                {
                    returnStatus.JobsAhead = -1;
                }
                catch( IniKeyNotFoundException)
                {}
                
                // the overall job state -- idle, recording, reading, verifying, etc.
                // the drive states are independent of the job state because the drive is doing
                //	the work, not the job!
                try
                {
                    returnStatus.JobState = int.Parse( file.Read( uniqueId, RobotStatusFile.JobState));
                }
                catch( FormatException)
                {
                    returnStatus.JobState = -1;
                }
                catch( IniKeyNotFoundException)
                {}

                // get the load disc drives
                returnStatus.LoadDiscDrives.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( uniqueId, RobotStatusFile.LoadDiscDriveXBase + i.ToString());
                        returnStatus.LoadDiscDrives.Add( retrieved);
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // get the load disc states
                returnStatus.LoadDiscStates.Clear();
                for( int i = 0; i < 6; ++i)
                {
                    try
                    {
                        retrieved = file.Read( uniqueId, RobotStatusFile.LoadDiscStateXBase + i.ToString());
                        try
                        {
                            returnStatus.LoadDiscStates.Add( int.Parse( retrieved));
                        }
                        catch( FormatException)
                        {
                            returnStatus.LoadDiscStates.Add( -1);
                        }
                    }
					catch( IniKeyNotFoundException)
                    {
                        break;
                    }
                }

                // time job was created, started, and completed
                try
                {
                    returnStatus.TimeCompleted = DateTime.Parse( file.Read( uniqueId, RobotStatusFile.TimeCompleted), LocalizationHelper.dtfi);
                }
                catch( FormatException)
                {
                    returnStatus.TimeCompleted = DateTime.MinValue;
                }
                catch( IniKeyNotFoundException)
                {}

                try
                {
                    returnStatus.TimeCreated = DateTime.Parse( file.Read( uniqueId, RobotStatusFile.TimeCreated), LocalizationHelper.dtfi);
                }
                catch( FormatException)
                {
                    returnStatus.TimeCreated = DateTime.MinValue;
                }
                catch( IniKeyNotFoundException)
                {}

                try
                {
                    returnStatus.TimeStarted = DateTime.Parse( file.Read( uniqueId, RobotStatusFile.TimeStarted), LocalizationHelper.dtfi);
                }
                catch( FormatException)
                {
                    returnStatus.TimeStarted = DateTime.MinValue;
                }
                catch( IniKeyNotFoundException)
                {}

                #endregion setup section

                #region calculate percentage complete

                // this is an estimate based on the current stage of the job

                if( returnStatus.JobState < 2)
                {
                    returnStatus.PercentComplete = 0;
                    if( String.Compare( returnStatus.CurrentStatus, RobotStatusFile.StageInitializing, true) == 0)
                    {
                        returnStatus.PercentComplete = 5;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, 0, RobotStatusFile.StageLoadingPrefix, 0, RobotStatusFile.StageLoadingPrefix.Length, true) == 0)
                    {
                        returnStatus.PercentComplete = 10;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, RobotStatusFile.StageWaiting, true) == 0)
                    {
                        returnStatus.PercentComplete = 15;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, 0, RobotStatusFile.StageRecPrefix, 0, RobotStatusFile.StageRecPrefix.Length, true) == 0)
                    {
                        returnStatus.PercentComplete = 20;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, RobotStatusFile.StageWaitingPrinter, true) == 0)
                    {
                        returnStatus.PercentComplete = 60;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, 0, RobotStatusFile.StagePrintPrefix, 0, RobotStatusFile.StagePrintPrefix.Length, true) == 0)
                    {
                        returnStatus.PercentComplete = 70;
                    }
                    else if( String.Compare( returnStatus.CurrentStatus, RobotStatusFile.StageUnloading, true) == 0)
                    {
                        returnStatus.PercentComplete = 95;
                    }
                }
                else if( returnStatus.JobState == 2)
                {
                    returnStatus.PercentComplete = 100;
                }

                #endregion calculate percentage complete

                return returnStatus;
            }
            catch( Exception)
            {
                // Any unexpected failure, such as the status file being unreadable, returns null
                // instead of a partial status, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// returns the string representation of the int value of drive state
        /// </summary>
        /// <param name="driveState">the drive state</param>
        /// <returns>the string equivalent of the drive state</returns>
        public string GetDriveStateString( int driveState)
        {
            // Unknown states, including the -1 used for unparsable values, map to an empty string.
            switch( driveState)
            {
                case RobotStatusFile.DriveStateIdle:
                    return "Idle";
                case RobotStatusFile.DriveStateRecording:
                    return "Recording";
                case RobotStatusFile.DriveStateReading:
                    return "Reading";
                case RobotStatusFile.DriveStateVerifying:
                    return "Verifying";
                case RobotStatusFile.DriveStateDiscLoaded:
                    return "Disc Loaded";
                case RobotStatusFile.DriveStateVerifyFailed:
                    return "Verify Failed";
                case RobotStatusFile.DriveStateVerifyComplete:
                    return "Verify Complete";
                case RobotStatusFile.DriveStateRecordFailed:
                    return "Record Failed";
                case RobotStatusFile.DriveStateRecordComplete:
                    return "Record Complete";
                default:
                    return "";
            }
        }

        /// <summary>
        /// releases the status timer
        /// </summary>
        public void Dispose()
        {
            // Only the timer is released; disposing does not clear the connected flag or raise any
            // event.
            this.timer.Dispose();
        }

        #endregion public methods
    }
}
