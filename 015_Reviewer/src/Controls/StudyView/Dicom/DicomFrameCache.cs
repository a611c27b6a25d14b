/*
 * Holds a series of DICOM images and keeps the system memory load under a percentage threshold by
 * purging frame bitmaps. Add appends an image and loads it, passing each loaded frame through a
 * private callback to the caller's delegate. AddError appends a blank image that carries an error
 * reason instead. CheckMemoryUsed asks Windows for the current memory load and, once it reaches
 * the threshold, purges frames starting with the least recently accessed until the load drops
 * below it again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Reviewer.Common.IOD;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display.Images;

namespace Reviewer.Controls.StudyView.Dicom
{
  public class DicomFrameCache : IDisposable
  {
    private DicomImageSeries _dicomImages = new DicomImageSeries();
    private DicomImage.FrameLoadDelegate m_CallerLoadCallback;
    private DicomImage m_LoadingImage;
    /// <summary>
    /// Compared against dwMemoryLoad, a 0 to 100 percentage; stays 90 unless the app configuration
    /// exists and supplies its own value.
    /// </summary>
    public int MemoryLoadThreshold = 90;

    public DicomFrameCache()
    {
      var appConfig = Configuration.ConfigurationManager.AppConfig;
      if (appConfig != null)
        MemoryLoadThreshold = appConfig.AdvancedConfig.MemLoadThreshold;
    }

    ~DicomFrameCache()
    {
      Dispose();
    }

    public void Dispose()
    {
      Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Keeps the finalizer from running Dispose a second time once Dispose has been called
      // directly.
      GC.SuppressFinalize(this);
      _dicomImages.Dispose();
    }

    public DicomImageSeries DicomImages
    {
      get { return _dicomImages; }
    }

    /// <summary>
    /// Field order and sizes must match the Windows MEMORYSTATUSEX layout, and dwLength must hold
    /// the struct size before the call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct MEMORYSTATUSEX
    {
      public int dwLength;
      public int dwMemoryLoad;
      public ulong ullTotalPhys;
      public ulong ullAvailPhys;
      public ulong ullTotalPageFile;
      public ulong ullAvailPageFile;
      public ulong ullTotalVirtual;
      public ulong ullAvailVirtual;
      public ulong ullAvailExtendedVirtual;
    }

    [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx", SetLastError = true)]
    private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

    public int Count
    {
      get
      {
        lock (this)
          return _dicomImages.FrameCount;
      }
    }

    private bool LoadCallback(DicomImageFrame frame, int imageNumber, int frameNumber, int totalFrames)
    {
      return m_CallerLoadCallback(frame, imageNumber, frameNumber, totalFrames);
    }

    public void AddError(ReviewerInstance reviewerInstance, String reason)
    {
      var blankImage = _dicomImages.AppendBlankImage();
      blankImage.UserData = reviewerInstance;
      blankImage.ImageErrorReason = reason;
    }

    public void Add(int currentImage, ReviewerInstance reviewerInstance, Sequence imageSequence, DicomImage.FrameLoadDelegate userLoadCallback)
    {
      try
      {
        // Kept in a field so LoadCallback, which is what Load receives, can forward each frame to
        // the caller's delegate; it stays set after Add returns.
        m_CallerLoadCallback = userLoadCallback;
        m_LoadingImage = _dicomImages.AppendImage(imageSequence);
        m_LoadingImage.UserData = reviewerInstance;
        m_LoadingImage.Load(LoadCallback, currentImage);
      }
      finally
      {
        m_LoadingImage = null;
      }
    }

    private List<DicomImageFrame> GetOrderedFrames()
    {
      var frames = new List<DicomImageFrame>();
      lock (_dicomImages)
      {
        for (int i = 0; i < _dicomImages.ImageCount; i++)
        {
          var image = _dicomImages.GetImage(i);
          foreach (var newFrame in image.Frames.ToArray())
          {
            // Insertion sort with the most recently accessed frame first: with existing times 5
            // and 3, a frame at 4 lands at index 1, giving 5, 4, 3.
            var inserted = 0;
            while (inserted < frames.Count && newFrame.LastAccessed < frames[inserted].LastAccessed)
              inserted++;
            frames.Insert(inserted, newFrame);
          }
        }
      }
      return frames;
    }

    public void CheckMemoryUsed()
    {
      var memStatus = new MEMORYSTATUSEX {dwLength = Marshal.SizeOf(typeof (MEMORYSTATUSEX))};
      GlobalMemoryStatusEx(ref memStatus);
      // With the threshold at 90, a load of 85 returns here and nothing is purged.
      if (memStatus.dwMemoryLoad < MemoryLoadThreshold)
        return;

      List<DicomImageFrame> frames = GetOrderedFrames();

      while (frames.Count > 0)
      {
        // Taking from the end removes the least recently accessed frame first.
        DicomImageFrame frame = frames[frames.Count - 1];
        frames.RemoveAt(frames.Count - 1);

        // Memory is re-checked only after a bitmap was actually purged; if the list runs out, the
        // method returns with the load still high.
        if (frame.PurgeBitmap())
        {
          GlobalMemoryStatusEx(ref memStatus);
          if (memStatus.dwMemoryLoad < MemoryLoadThreshold)
            return;
        }
      }
    }
  }
}
