/*
 * Defines the operations of a disc recorder: selecting a writing device by drive letter or device
 * string, checking, locking and ejecting media, assembling a disc image from directories and
 * burning it with a speed and volume label. Progress and failures of a write reach callers through
 * the WriteStatus and WriteError events, and the recorder is disposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reviewer.DataStructure;

namespace Reviewer.Nmsdvd
{
    public interface IDiscRecorder : IDisposable
    {
        // misc functions
        bool Initialized { get; }
        void AddDirectoryToDiscImage(string sourceDir, string imageDir);
        void ResetDiscImage();
        /// <summary>
        /// The write speed is unsigned, so a negative speed cannot be passed.
        /// </summary>
        void BurnDisc(uint writeSpeed, string volumeId);
        void CancelWrite();
        void Close();
        bool ContainsBlankMedia();
        bool ContainsCDMedia();
        bool ContainsDVDMedia();
        bool DVDWriter { get; }
        void Eject();
        IList<IDiscRecorderInfo> GetAvailableWritingDevices();
        
        /// <summary>
        /// gets the CD-R, CD-RW, DVD-R(W), DVD+R(W) from the disc recorder
        /// </summary>
        DiscType GetMediaType();
        int GetNumberOfAvailableWritableDevices();
        bool Initialize();
        bool Lock();
        bool Unlock();
        bool SetDeviceByLetter(string driveLetter);
        bool SetDeviceByString(string deviceString);

        event System.EventHandler<WriteErrorEventArgs> WriteError; //WriteError
        event System.EventHandler<WriteStatusEventArgs> WriteStatus; //WriteStatus
    }
}
