/*
 * Holds a series of DICOM images and a merged, duplicate-free list of VOI LUT presets gathered
 * from them. AppendImage reads the instance number (0020,0013) and inserts each image after all
 * images whose numbers are equal or lower. It then merges that image's presets into the series.
 * Image access and counts lock on the series object, and preset merging locks on the preset list.
 */
using System;
using System.Collections.Generic;

using LorbeRio.Display.LUT;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Display.Images
{
  /// <summary>
  /// Summary description for DicomImageSeries.
  /// </summary>
  public class DicomImageSeries : IDisposable
  {
    /// <summary>
    /// Images with a positive instance number are kept in ascending order, and an image without one
    /// (-1 or ≤0) is inserted at the front.
    /// </summary>
    private List<DicomImage> m_Images = new List<DicomImage>();
    private List<LUTModifierVOI> m_VOILutPresets = new List<LUTModifierVOI>();

    public DicomImageSeries()
    {
    }

    public void Dispose()
    {
      foreach (DicomImage dicomFrame in m_Images)
      {
        dicomFrame.Dispose();
      }
      m_Images.Clear();
      GC.SuppressFinalize(this);
    }

    public DicomImage GetImage(int index)
    {
      DicomImage dicomImage;
      lock (this)
      {
        dicomImage = m_Images[index];
      }
      return dicomImage;
    }

    public DicomImage AppendBlankImage()
    {
      DicomImage image = new DicomImageBlank();
      m_Images.Add(image);
      return image;
    }

    public void AppendLut(LUTModifierVOI newVoi)
    {
      lock(m_VOILutPresets)
      {
        foreach (LUTModifierVOI voi in m_VOILutPresets)
        {
          // A preset counts as a duplicate when its explanation text matches and CompareTo reports
          // equal; the first one added is kept.
          if ((voi.Explanation.CompareTo(newVoi.Explanation) == 0) &&
            (voi.CompareTo(newVoi)))
          {
            return;
          }
        }

        m_VOILutPresets.Add(newVoi);
      }
    }

    private void AppendPresetVOILuts(DicomImage dicomImage)
    {
      foreach (LUTModifierVOI voi in dicomImage.VOILutPresets)
      {
        AppendLut(voi);
      }
    }

    public DicomImage AppendImage(Sequence imageSequence)
    {
      lock (this)
      {
        // Get the instance number.
        int instanceNumber = -1;
        // (0020,0013) is the DICOM Instance Number; a missing or unparsable value leaves -1.
        DataElementBase elem = imageSequence.FindElement((DicomTag)0x00200013u);
        if ((elem is IS) && (elem.Count > 0))
        {
          IS val = (IS)elem;
          int instNum;
          if (Int32.TryParse(val[0], out instNum))
          {
            instanceNumber = instNum;
          }
        }

        DicomImage dicomImage = DicomImage.Create(imageSequence);
        int index = 0;
        dicomImage.InstanceNumber = instanceNumber;
        if (dicomImage.InstanceNumber > 0)
        {
          // With existing numbers [1,3,5], a new 4 stops at index 2 and gives [1,3,4,5]; equal
          // numbers land after the existing ones.
          for (; index < m_Images.Count; index++)
          {
            if (m_Images[index].InstanceNumber > dicomImage.InstanceNumber)
            {
              break;
            }
          }
        }

        m_Images.Insert(index, dicomImage);

        AppendPresetVOILuts(dicomImage);

        return dicomImage;
      }
    }

    public int ImageCount
    {
      get
      {
        int imageCount;
        lock (this)
        {
          imageCount = m_Images.Count;
        }
        return imageCount;
      }
    }

    public int FrameCount
    {
      get
      {
        int frameCount;
        lock (this)
        {
          frameCount = 0;
          foreach (DicomImage dicomImage in m_Images)
          {
            // Sums the frames of every image, so multi-frame images count more than once.
            frameCount += dicomImage.Frames.Count;
          }
        }
        return frameCount;
      }
    }

    public List<LUTModifierVOI> VOILutPresets
    {
      get { return m_VOILutPresets; }
    }

    /// <summary>
    /// The first merged preset serves as the default, or null when none exist.
    /// </summary>
    public LUTModifierVOI VOILutDefault
    {
      get
      {
        lock (this)
        {
          if (m_VOILutPresets.Count > 0)
            return m_VOILutPresets[0];
          else
            return null;
        }
      }
    }

    public string[] GetWindowingPresets()
    {
      return new string[0];
    }
  }
}
