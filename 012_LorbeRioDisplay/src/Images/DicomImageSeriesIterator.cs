/*
 * Tracks a position inside a DicomImageSeries as one flat frame index plus the image and frame
 * within that image it maps to. Set maps a flat index by walking the images and subtracting each
 * image's frame count, while Next and Previous step one frame and roll over into the neighbouring
 * image. Each move returns MoveInfo flags that say whether the image, the frame or nothing
 * changed, or that the move failed and the stored position was kept. Position reads and writes
 * lock on the instance, so the three indices are seen and changed together. A new iterator starts
 * at the invalid location, so Set must place it before Next or Previous, which read the current
 * image.
 */
using System;
using System.Threading;

namespace LorbeRio.Display.Images
{
  public class DicomImageSeriesIterator : IDisposable
  {
    /// <summary>
    /// Flags, so a result can combine values; failed moves return NoChange together with Fail.
    /// </summary>
    [Flags]
    public enum MoveInfo
    {
      Nothing = 0,
      NoChange = 1,

      ChangedImage = 2,

      ChangedImageFrame = 4,

      Fail = 8
    }

    /// <summary>
    /// Flat frame index across all images of the series; -1 means no location.
    /// </summary>
    private int m_CurrentIndex = -1;

    private int m_CurrentImageIndex = -1;
    private int m_CurrentImageFrameIndex = -1;
    private DicomImageSeries m_DicomImageSeries;

    public DicomImageSeriesIterator(DicomImageSeries dicomImageSeries)
    {
      m_DicomImageSeries = dicomImageSeries;
      SetInvalidLocation();
    }

    public DicomImageSeries DicomImageSeries => m_DicomImageSeries;

    public int CurrentIndex => m_CurrentIndex;

    public int CurrentImageIndex => m_CurrentImageIndex;

    public int CurrentImageFrameIndex => m_CurrentImageFrameIndex;

    public DicomImage CurrentImage
    {
      get
      {
        // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
        bool lockTaken = false;
        try
        {
          // The ref overload sets lockTaken only once the lock is held, so the finally block exits
          // only a lock that was actually taken.
          Monitor.Enter(this, ref lockTaken);

          if (CurrentImageIndex < 0)
          {
            return null; //.... Location not yet set.
          }

          if (m_CurrentImageIndex >= m_DicomImageSeries.ImageCount)
          {
            return null; // ... No images.
          }

          return m_DicomImageSeries.GetImage(m_CurrentImageIndex);
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(this);
          }
        }
      }
    }

    public DicomImageFrame CurrentImageFrame
    {
      get
      {
        // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
        bool lockTaken = false;
        try
        {
          Monitor.Enter(this, ref lockTaken);

          // CurrentImage takes the same lock again; Monitor is reentrant for the owning thread, so
          // this does not block.
          DicomImage dicomImage = CurrentImage;

          if (dicomImage == null)
          {
            return null; //... Location not set or no images
          }

          // The frame index counts from 0 within the current image, so it must stay below that
          // image's frame count.
          if (m_CurrentImageFrameIndex >= dicomImage.Frames.Count)
          {
            return null; // ... No frames ?
          }

          return dicomImage.Frames[m_CurrentImageFrameIndex];
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(this);
          }
        }
      }
    }

    ~DicomImageSeriesIterator()
    {
      // The finalizer runs the same path as Dispose, which only drops the series reference.
      Dispose();
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    ///   Reference: Chapter 4 page 271 Securing .NET Programs
    /// </summary>
    protected void Dispose(bool disposing)
    {
      //... Allow garbage collection (GC)
      m_DicomImageSeries = null;
    }

    public void SetInvalidLocation()
    {
      // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
      bool lockTaken = false;
      try
      {
        Monitor.Enter(this, ref lockTaken);

        m_CurrentIndex = -1;
        m_CurrentImageIndex = -1;
        m_CurrentImageFrameIndex = -1;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(this);
        }
      }
    }

    public MoveInfo Set(int location)
    {
      // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
      bool lockTaken = false;
      try
      {
        Monitor.Enter(this, ref lockTaken);

        // Asking for the current location returns at once, before the series is read.
        if (location == m_CurrentIndex)
        {
          return MoveInfo.NoChange;
        }

        if (m_DicomImageSeries.ImageCount <= 0)
        {
          return MoveInfo.NoChange | MoveInfo.Fail;
        }

        //... Determine new location.
        int currentImageIndex = 0;
        // Starts as the flat index and shrinks by each skipped image's frame count until it fits
        // in one image.
        int currentImageFrameIndex = location;
        MoveInfo moveInfo = MoveInfo.Nothing;

        // Example: images with 3, 2 and 4 frames and location 4 give image 1, frame 1 (4-3).
        // Location 9 runs out of images (9-3-2=4, not below 4) and fails.
        for (;;)
        {
          if (currentImageIndex >= m_DicomImageSeries.ImageCount)
          {
            return MoveInfo.NoChange | MoveInfo.Fail;
          }

          int frameCount = m_DicomImageSeries.GetImage(currentImageIndex).Frames.Count;

          if (currentImageFrameIndex < frameCount)
          {
            break;
          }

          currentImageIndex++;
          currentImageFrameIndex -= frameCount;
        }

        //... Set new location.
        m_CurrentIndex = location;

        // Flags are set only for indices that differ from the stored ones, so moving from the
        // invalid location reports both.
        if (m_CurrentImageIndex != currentImageIndex)
        {
          m_CurrentImageIndex = currentImageIndex;
          moveInfo |= MoveInfo.ChangedImage;
        }

        if (m_CurrentImageFrameIndex != currentImageFrameIndex)
        {
          m_CurrentImageFrameIndex = currentImageFrameIndex;
          moveInfo |= MoveInfo.ChangedImageFrame;
        }

        return moveInfo;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(this);
        }
      }
    }

    public MoveInfo Next()
    {
      // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
      bool lockTaken = false;
      try
      {
        Monitor.Enter(this, ref lockTaken);

        //... New location.
        int currentIndex = m_CurrentIndex + 1;
        int currentImageIndex = m_CurrentImageIndex;
        int currentImageFrameIndex = m_CurrentImageFrameIndex + 1;

        // A step always changes the frame, including when it rolls over into another image.
        MoveInfo moveInfo = MoveInfo.ChangedImageFrame;

        // Past the last frame of the current image, moves to frame 0 of the next image.
        if (currentImageFrameIndex >= CurrentImage.Frames.Count)
        {
          //... New Image
          currentImageIndex++;

          if (currentImageIndex >= m_DicomImageSeries.ImageCount)
          {
            // At the end of the series nothing is stored, so the position stays on the last frame.
            return MoveInfo.NoChange | MoveInfo.Fail;
          }

          currentImageFrameIndex = 0;

          moveInfo |= MoveInfo.ChangedImage;
        }

        // ... Set new location
        m_CurrentIndex = currentIndex;
        m_CurrentImageIndex = currentImageIndex;
        m_CurrentImageFrameIndex = currentImageFrameIndex;

        return moveInfo;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(this);
        }
      }
    }

    public MoveInfo Previous()
    {
      // https://msdn.microsoft.com/en-us/library/system.threading.monitor.enter(v=vs.110).aspx
      bool lockTaken = false;
      try
      {
        Monitor.Enter(this, ref lockTaken);

        //... New location.
        int currentIndex = m_CurrentIndex - 1;
        int currentImageIndex = m_CurrentImageIndex;
        int currentImageFrameIndex = m_CurrentImageFrameIndex - 1;

        MoveInfo moveInfo = MoveInfo.ChangedImageFrame;

        if (currentImageFrameIndex < 0)
        {
          //... New Image
          currentImageIndex--;

          if (currentImageIndex < 0)
          {
            return MoveInfo.NoChange | MoveInfo.Fail;
          }

          // Stepping back across an image boundary lands on the last frame of the previous image.
          currentImageFrameIndex = m_DicomImageSeries.GetImage(currentImageIndex).Frames.Count - 1;

          moveInfo |= MoveInfo.ChangedImage;
        }

        // ... Set new location
        m_CurrentIndex = currentIndex;
        m_CurrentImageIndex = currentImageIndex;
        m_CurrentImageFrameIndex = currentImageFrameIndex;

        return moveInfo;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(this);
        }
      }
    }
  }
}
