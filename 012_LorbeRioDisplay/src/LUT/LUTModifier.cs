/*
 * Defines lookup-table modifiers that rewrite an int LUT array in place, plus one modifier backed
 * by an explicit table. LUTModifierExplicit gets its table either directly or from a descriptor
 * element (entry count, first mapped input value, bits per entry) and a data element, decoding
 * signed, unsigned or word-stream storage into ints. ModifyValues treats each LUT entry as an
 * input value, clamps it to the table's input range and replaces it with the matching table entry.
 * Clone and CopyTo share the table array instead of copying it, and CompareTo checks the range and
 * the contents.
 */
using System;

namespace LorbeRio.Display.LUT {
    /// <summary>
    /// Base clase for LUT modification operations.
    /// </summary>
    public abstract class LUTModifier {
        /// <summary>
        /// The array is rewritten in place; LUTModifierExplicit uses the two bounds only to limit
        /// how many entries it visits.
        /// </summary>
        public abstract void ModifyValues(int[] outputPtr, int minInputPixel, int maxInputPixel);

        public virtual LUTModifier Clone() {
            // The base class cannot clone; subclasses that support cloning override this and
            // CopyTo together.
            throw new ApplicationException("Unimplemented");
        }

        public virtual void CopyTo(LUTModifier to) {
        }

        public virtual bool CompareTo(LUTModifier to) {
            // The base class treats any two modifiers as equal.
            return true;
        }
    }

    /// <summary>
    /// LUT modifier to handle the various lookup table types.
    /// </summary>
    public class LUTModifierExplicit : LUTModifier {
        private UInt32 m_NumberOfEntries;
        private int m_MinPixelValue;
        private int m_MaxPixelValue;
        private UInt32 m_NumberOfBitsPerEntry;
        /// <summary>
        /// Maps input value m_MinPixelValue + i to entry i.
        /// </summary>
        private int[] m_ExplicitLookupTable;

        /// <summary>
        /// Leaves every field empty; used by Clone, which fills it through CopyTo.
        /// </summary>
        protected LUTModifierExplicit() {
        }

        /// <summary>
        /// The table is kept by reference, and the max value is taken as given rather than derived
        /// from the table length.
        /// </summary>
        public LUTModifierExplicit(UInt32 numberOfEntries, int minPixelValue, int maxPixelValue,
            uint numberOfBitsPerEntry, int[] explicitLookupTable) {
            m_NumberOfEntries = numberOfEntries;
            m_MinPixelValue = minPixelValue;
            m_MaxPixelValue = maxPixelValue;
            m_NumberOfBitsPerEntry = numberOfBitsPerEntry;
            m_ExplicitLookupTable = explicitLookupTable;
        }

        public LUTModifierExplicit(LorbeRio.Common.Lib.DataElement.DataElementBase lutDescriptor, LorbeRio.Common.Lib.DataElement.DataElementBase lutData) {
            // Create the lookup table
            int[] lutDesc = new int[3];
            // The descriptor is read as three 16-bit values: entry count, first mapped input value
            // and bits per entry.
            ReadLUTData(lutDesc, 0, 3, lutDescriptor, 16);
            m_NumberOfEntries = (UInt32)lutDesc[0];
            if (m_NumberOfEntries == 0U) {
                // A zero entry count is read as 65535 entries.
                m_NumberOfEntries = 65535;
            }
            m_MinPixelValue = lutDesc[1];
            m_NumberOfBitsPerEntry = (UInt32)lutDesc[2];
            m_ExplicitLookupTable = new int[m_NumberOfEntries];
            // Example: a descriptor of 4096, 0, 12 gives a 4096-entry table for inputs 0 through
            // 4095 with 12-bit entries.
            m_MaxPixelValue = (int)(m_MinPixelValue + m_NumberOfEntries - 1);
            ReadLUTData(m_ExplicitLookupTable, 0, (int)m_NumberOfEntries, lutData, (int)m_NumberOfBitsPerEntry);
        }

        /// <summary>
        /// Fills indices from offset up to count - 1, and both callers pass 0. An element that is
        /// not SS, US or OW leaves the entries at zero.
        /// </summary>
        private void ReadLUTData(int[] lutData, int offset, int count,
            LorbeRio.Common.Lib.DataElement.DataElementBase b, int bitsAllocated) {
            int i = 0;
            // Convert to 32 bit integer of the right bit width
            if (b is LorbeRio.Common.Lib.DataElement.SS) {
                // Sign-extends from bitsAllocated bits. With 12 bits, the mask bit is 2048 and the
                // positive limit is 2047, so a raw 4095 becomes -1 while 2047 stays 2047.
                int maxValueForBits = ((int)Math.Pow(2, (bitsAllocated - 1))) - 1;
                int maxValueForBitsMask = (int)Math.Pow(2, (bitsAllocated - 1));
                int negativeMask = ~maxValueForBits;
                LorbeRio.Common.Lib.DataElement.SS ss = (LorbeRio.Common.Lib.DataElement.SS)b;
                for (i = offset; i < count; ++i) {
                    Int32 currentData = (Int32)ss[i];
                    if ((currentData & maxValueForBitsMask) == maxValueForBitsMask) {
                        currentData = currentData | negativeMask;
                    } else {
                        currentData = currentData & maxValueForBits;
                    }
                    lutData[i] = currentData;
                }
            } else if (b is LorbeRio.Common.Lib.DataElement.US) {
                // Keeps only the low bitsAllocated bits: with 12 bits, 4101 becomes 5.
                int maxValueForBits = ((int)Math.Pow(2, bitsAllocated)) - 1;
                LorbeRio.Common.Lib.DataElement.US us = (LorbeRio.Common.Lib.DataElement.US)b;
                for (i = offset; i < count; ++i) {
                    Int32 currentData = (Int32)us[i];
                    currentData = currentData & maxValueForBits;
                    lutData[i] = currentData;
                }
            } else if (b is LorbeRio.Common.Lib.DataElement.OW) {
                LorbeRio.Common.Lib.DataElement.OW ow = (LorbeRio.Common.Lib.DataElement.OW)b;
                int maxValueForBits = ((int)Math.Pow(2, bitsAllocated)) - 1;
                using (LorbeRio.Common.Lib.DicomStreams.IDicomStreamReader reader = ow.DataReader()) {
                    // Entries of 8 bits or fewer are read one byte each, and wider ones one 16-bit
                    // word each; the reader is disposed when the loop ends.
                    if (bitsAllocated <= 8) {
                        for (i = offset; i < count; ++i) {
                            Int32 currentData = reader.GetByte();
                            currentData = currentData & maxValueForBits;
                            lutData[i] = currentData;
                        }
                    } else {
                        for (i = offset; i < count; ++i) {
                            // The signed word is masked back to unsigned: with 16 bits, -1 becomes
                            // 65535.
                            Int32 currentData = reader.GetInt16();
                            currentData = currentData & maxValueForBits;
                            lutData[i] = currentData;
                        }
                    }
                }
            }
        }

        public void GetMinMax(out int minValue, out int maxValue) {
            // With an empty table, the starting values come back unchanged: min Int32.MaxValue and
            // max Int32.MinValue.
            minValue = Int32.MaxValue;
            maxValue = Int32.MinValue;
            for (int i = 0; i < m_ExplicitLookupTable.Length; ++i) {
                int lutValue = m_ExplicitLookupTable[i];
                if (lutValue < minValue) {
                    minValue = lutValue;
                }
                if (lutValue > maxValue) {
                    maxValue = lutValue;
                }
            }
        }

        /// <summary>
        /// Example with a table of 4 entries starting at input 100: an entry of 50 clamps to 100
        /// and reads index 0, 102 reads index 2, and 500 clamps to 103 and reads index 3. Both
        /// arrays must be non-empty, because taking the address of element 0 of an empty array
        /// throws.
        /// </summary>
        unsafe public override void ModifyValues(int[] lutValues, int minPixel, int maxPixel) {
            fixed (int* pOutput = &lutValues[0], pExplicitLookupTable = &m_ExplicitLookupTable[0]) {
                int minPixelValue = m_MinPixelValue;
                int lastIndex = m_ExplicitLookupTable.Length - 1;
                int* lutValuesPtr = pOutput;
                int* lutValuesEnd = pOutput + lutValues.Length;
                // The loop stops after maxPixel - minPixel + 1 entries or at the end of the array,
                // whichever comes first.
                for (int i = minPixel; i <= maxPixel && lutValuesPtr < lutValuesEnd; ++i) {
                    int lutValue = *lutValuesPtr;
                    if (lutValue < minPixelValue) {
                        lutValue = minPixelValue;
                    } else if (lutValue > m_MaxPixelValue) {
                        lutValue = m_MaxPixelValue;
                    }
                    long index = (long)lutValue - minPixelValue;
                    // The second clamp keeps the index inside the table even when the stored range
                    // and the table length disagree, as they can after the explicit-values
                    // constructor.
                    if (index < 0) {
                        index = 0;
                    } else if (index > lastIndex) {
                        index = lastIndex;
                    }
                    *lutValuesPtr = pExplicitLookupTable[index];
                    ++lutValuesPtr;
                }
            }
        }

        public override LUTModifier Clone() {
            LUTModifier clone = new LUTModifierExplicit();
            CopyTo(clone);
            return clone;
        }

        public override void CopyTo(LUTModifier to) {
            base.CopyTo(to);
            // The cast throws if the target is another modifier type. The table array is assigned
            // by reference, so the clone and the original share the same entries.
            LUTModifierExplicit lutModifier = (LUTModifierExplicit)to;
            lutModifier.m_NumberOfEntries = m_NumberOfEntries;
            lutModifier.m_MinPixelValue = m_MinPixelValue;
            lutModifier.m_MaxPixelValue = m_MaxPixelValue;
            lutModifier.m_NumberOfBitsPerEntry = m_NumberOfBitsPerEntry;
            lutModifier.m_ExplicitLookupTable = m_ExplicitLookupTable;
        }

        /// <summary>
        /// Equal when both map the same input range through the same table entries.
        /// </summary>
        public override bool CompareTo(LUTModifier to) {
            // A null or different modifier type gives false; entry count and bits per entry are
            // not compared.
            LUTModifierExplicit lutModifier = to as LUTModifierExplicit;
            return lutModifier != null && lutModifier.m_MinPixelValue == m_MinPixelValue && lutModifier.m_MaxPixelValue == m_MaxPixelValue &&
                System.Linq.Enumerable.SequenceEqual(lutModifier.m_ExplicitLookupTable, m_ExplicitLookupTable);
        }
    }
}
