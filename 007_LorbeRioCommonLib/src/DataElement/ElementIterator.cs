/*
 * Finds data elements in a Group by walking it forward by index. DataIndex keeps its position and
 * Item keeps the last element examined between calls, so each search continues from where the
 * previous one stopped.
 */
using LorbeRio.Common.Lib.Exceptions;
namespace LorbeRio.Common.Lib.DataElement
{
	public class ElementIterator
	{
        public Group DataElements { get; set; }

        public int DataIndex { get; set; }

        public DataElementBase Item {
            get; set; }
		public ElementIterator (Group dataElements)
		{
			DataElements = dataElements;
			DataIndex = 0;
		}

        /// <summary>
        /// Stops at the first element whose number is at or above the target and returns true only
        /// on an exact match. DataIndex never moves back, so asking for a smaller number than an
        /// earlier search returns false.
        /// </summary>
        public bool SkipToElement (uint element)
        {
            bool rVal = false;
            while (DataIndex < DataElements.Count)
            {
                Item = DataElements[DataIndex];
                if (Item.Tag.Element >= element)
                {
                    break;
                }
                DataIndex++;
            }
            if (Item != null && Item.Tag.Element == element)
            {
                rVal = true;
            }
            return rVal;
        }

        public bool SkipToElementCheckCount (uint element)
        {
            if (!SkipToElement (element))
            {
                return false;
            }
            // A match that holds no values counts as not found.
            if (Item.Count <= 0)
            {
                return false;
            }
            return true;
        }
	}

}
