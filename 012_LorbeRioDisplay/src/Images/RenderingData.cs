/*
 * Holds the settings for rendering an image: source and destination sizes, the visible destination
 * rectangle, rotate/flip state, the VOI lookup and inversion. The size, rectangle and VOI setters
 * raise an Updated flag. Updated starts true and is cleared only by assigning it, so it can be
 * lowered after rendering and read later to see whether those settings changed.
 */
using System.Drawing;
using LorbeRio.Display.CLib;
using LorbeRio.Display.LUT;

namespace LorbeRio.Display.Images
{
    public class RenderingData
    {
        private bool m_Updated = true;
        public bool Updated
        {
            get
            {
                return m_Updated;
            }
            set
            {
                m_Updated = value;
            }
        }


        private Size m_SourceSize = new Size(0, 0);
        public Size SourceSize
        {
            get
            {
                return m_SourceSize;
            }
            set
            {
                // Assigning an equal size returns early and leaves Updated as it was; only a real
                // change raises it.
                if (value.Width == m_SourceSize.Width &&
                    value.Height == m_SourceSize.Height
                )
                {
                    return;
                }

                m_SourceSize = value;
                m_Updated = true;
            }
        }

        private Size m_DestSize = new Size(0, 0);
        public Size DestSize
        {
            get
            {
                return m_DestSize;
            }
            set
            {
                if (value.Width == m_DestSize.Width &&
                    value.Height == m_DestSize.Height
                )
                {
                    return;
                }

                m_DestSize = value;
                m_Updated = true;
            }
        }


        private Rectangle m_DestViewRect = new Rectangle(0, 0, 1, 1);
        public Rectangle DestViewRect
        {
            get
            {
                return m_DestViewRect;
            }
            set
            {
				// Position and size are compared field by field, so a moved rectangle of the same
				// size also counts as a change.
				if (value.Width == m_DestViewRect.Width &&
                    value.Height == m_DestViewRect.Height &&
					value.Left == m_DestViewRect.Left &&
					value.Top == m_DestViewRect.Top
				)
                {
                    return;
                }

                m_DestViewRect = value;
                m_Updated = true;
            }
        }

        /// <summary>
        /// Exposed by reference with no setter; changes made to this object do not raise Updated.
        /// </summary>
        private ImageRotateFlipArray m_ImageRotateFlipArray = new ImageRotateFlipArray();
        public ImageRotateFlipArray ImageRotateFlipArray
        {
            get
            {
                return m_ImageRotateFlipArray;
            }
        }

        private LUTModifierVOI m_VOILutCurrent = null;
        public LUTModifierVOI VOILutCurrent
        {
            get
            {
                return m_VOILutCurrent;
            }
            set
            {
                // Stores a clone, so later changes to the caller's object do not affect this data.
                // A null value throws on the Clone call, and every assignment raises Updated, even
                // an equal one.
                m_VOILutCurrent = (LUTModifierVOI)value.Clone();
                m_Updated = true;
            }
        }

        /// <summary>
        /// Starts true; changing it does not raise Updated.
        /// </summary>
        private bool m_Inverted = true;
        public bool Inverted
        {
            get
            {
                return m_Inverted;
            }
            set
            {
                m_Inverted = value;
            }
        }
    }
}
