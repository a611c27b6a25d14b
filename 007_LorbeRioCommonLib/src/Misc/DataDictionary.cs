using System;
using System.Collections;
using System.Xml;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Misc
{
    /// <summary>
    ///   A data dictionary for holding DICOM tag definitions.
    /// </summary>
    public class DataDictionary
    {
        #region internal settings
        private Hashtable m_DataDictionary = new Hashtable();
        #endregion

        #region Public interface

        /// <summary>
        ///   Class for describing a data dictionary entry.
        /// </summary>
        public class TagInfo
        {
            private string m_Name;
            private DataElement.VR[] m_Type;
            private string m_DicomType;
            private uint m_Tag;
            private Int32 m_MinCount;
            private Int32 m_MaxCount;
            private Int32 m_MultCount;

            /// <summary>
            ///   Name of the entry
            /// </summary>
            public string Name
            {
                get { return m_Name; }
                // Names are always stored upper case, which is what lets Lookup match regardless
                // of case. A null name throws here.
                set { m_Name = value.ToUpper(); }
            }

            /// <summary>
            ///   String name for type that is normally shown in the DICOM spec
            /// </summary>
            public string DicomType
            {
                get { return m_DicomType; }
                set { m_DicomType = value; }
            }

            /// <summary>
            ///   One-or-more of the allowed DICOM types for the element
            /// </summary>
            public DataElement.VR[] Type
            {
                get { return m_Type; }
                set { m_Type = value; }
            }

            /// <summary>
            ///   Tag for the element
            /// </summary>
            public uint Tag
            {
                get { return m_Tag; }
                set { m_Tag = value; }
            }

            /// <summary>
            ///   Minimum count for the element
            /// </summary>
            public Int32 MinCount
            {
                get { return m_MinCount; }
                set { m_MinCount = value; }
            }

            /// <summary>
            ///   Maximum count for the element.
            /// </summary>
            public Int32 MaxCount
            {
                get { return m_MaxCount; }
                set { m_MaxCount = value; }
            }

            /// <summary>
            ///   Required multiplier for the number of Items
            /// </summary>
            public Int32 MultCount
            {
                get { return m_MultCount; }
                set { m_MultCount = value; }
            }
        }

        /// <summary>
        ///   Get a dictionary entry for the given DICOM tag
        /// </summary>
        public TagInfo this[uint tag]
        {
            get
            {
                // The lock is on the type, not the instance, so every DataDictionary shares it,
                // and so does any other code locking typeof(DataDictionary).
                lock (typeof (DataDictionary))
                {
                    // Returns null for a tag not in the dictionary. Use GetAddIfNotFound to get a
                    // placeholder entry instead.
                    return (TagInfo) m_DataDictionary[tag];
                }
            }
        }

        /// <summary>
        ///   Return the dicitonary as a hash table for direct enumeration
        /// </summary>
        public Hashtable Dictionary
        {
            // The table is handed out directly and outside the lock, so enumerating it while
            // another thread loads can fail.
            get { return m_DataDictionary; }
        }
        #endregion

        #region private methods

        /// <summary>
        ///   Load a file data dictionary from the local filesystem.
        /// </summary>
        /// <param name="dictionaryFileName">
        ///   The name of the XML file containing the data dictionary.
        /// </param>
        public void LoadDataDictionary(string dictionaryFileName)
        {
            // May raise exceptions for missing file, parse error, ...
            //
            XmlDocument doc = null;

            doc = new XmlDocument();
            // XmlDocument.Load raises on a missing file or malformed XML. Nothing is added in that
            // case.
            doc.Load(dictionaryFileName);

            LoadDataDictionary(doc.DocumentElement);
        }

        private string LoadVRType(XmlNode tagNode, ArrayList vrs)
        {
            // There may be multiple alternate valid types for the element.
            // Run through all the possible types.
            //
            string dicomType = null;

            foreach (XmlNode typeNode in tagNode.ChildNodes)
            {
                string type;

                // Every child of a tag node must carry a "type" attribute. Without one this line
                // throws.
                type = typeNode.Attributes["type"].Value;

                // The first type is kept in its original case as DicomType, while the matching
                // below is done in upper case.
                if (dicomType == null)
                {
                    // Remember this is the first type we have read.
                    // The major type of an element is the first one we load.
                    //
                    dicomType = type;
                }

                type = type.ToUpper();

                switch (type)
                {
                    case "AE":
                        vrs.Add(DataElement.VR.AE);
                        break;
                    case "AS":
                        vrs.Add(DataElement.VR.AS);
                        break;
                    case "AT":
                        vrs.Add(DataElement.VR.AT);
                        break;
                    case "CS":
                        vrs.Add(DataElement.VR.CS);
                        break;
                    case "DA":
                        vrs.Add(DataElement.VR.DA);
                        break;
                    case "DS":
                        vrs.Add(DataElement.VR.DS);
                        break;
                    case "DT":
                        vrs.Add(DataElement.VR.DT);
                        break;
                    case "FD":
                        vrs.Add(DataElement.VR.FD);
                        break;
                    case "FL":
                        vrs.Add(DataElement.VR.FL);
                        break;
                    case "IS":
                        vrs.Add(DataElement.VR.IS);
                        break;
                    case "LO":
                        vrs.Add(DataElement.VR.LO);
                        break;
                    case "LT":
                        vrs.Add(DataElement.VR.LT);
                        break;
                    case "OB":
                        vrs.Add(DataElement.VR.OB);
                        break;
                    case "OF":
                        vrs.Add(DataElement.VR.OF);
                        break;
                    case "OW":
                        vrs.Add(DataElement.VR.OW);
                        break;
                    case "PN":
                        vrs.Add(DataElement.VR.PN);
                        break;
                    case "SH":
                        vrs.Add(DataElement.VR.SH);
                        break;
                    case "SL":
                        vrs.Add(DataElement.VR.SL);
                        break;
                    case "SQ":
                        vrs.Add(DataElement.VR.SQ);
                        break;
                    case "SS":
                        vrs.Add(DataElement.VR.SS);
                        break;
                    case "ST":
                        vrs.Add(DataElement.VR.ST);
                        break;
                    case "TM":
                        vrs.Add(DataElement.VR.TM);
                        break;
                    case "UI":
                        vrs.Add(DataElement.VR.UI);
                        break;
                    case "UL":
                        vrs.Add(DataElement.VR.UL);
                        break;
                    case "US":
                        vrs.Add(DataElement.VR.US);
                        break;
                    case "UT":
                        vrs.Add(DataElement.VR.UT);
                        break;
                    default:
                        // An unrecognised VR aborts the load of the whole file at this node.
                        throw new ApplicationException(
                            String.Format(
                                "Local.LoadDataDictionary() Unknown VR type '{0}'",
                                type));
                }
            }

            return dicomType;
        }

        private void LoadRepeatingTag(XmlNode tagNode)
        {
            // This is how we define repeating element sets.
            // This must be a DataGroup.  Basically an even group.
            //
            ArrayList types = new ArrayList();
            string dicomType = LoadVRType(tagNode, types);

            uint group = Convert.ToUInt32(tagNode.Attributes["group"].Value, 16);
            uint groupend = Convert.ToUInt32(tagNode.Attributes["groupend"].Value, 16);
            uint element = Convert.ToUInt32(tagNode.Attributes["element"].Value, 16);
            // The counts are parsed as hex. When an attribute is absent, the defaults are min 1,
            // max Int32.MaxValue and mult 1.
            Int32 minCount = XmlSupport.AttributeInt32Value(tagNode, "min", 16, 1);
            Int32 maxCount = XmlSupport.AttributeInt32Value(tagNode, "max", 16, Int32.MaxValue);
            Int32 multCount = XmlSupport.AttributeInt32Value(tagNode, "mult", 16, 1);
            // One array instance is shared by every repeat entry, so changing Type on one entry
            // changes them all.
            DataElement.VR[] vrs = (DataElement.VR[]) types.ToArray(typeof (DataElement.VR));

            // This is a repeating tag, so the a range of tags will show up.
            // Create a dictionary entry for each repeat.
            //
            for (uint repeatTag = group; repeatTag <= groupend; repeatTag += 2)
            {
                TagInfo tagInfo = new TagInfo();

                // The hex group is added as a suffix, so each repeat gets its own name, e.g.
                // "NAME_6002". These names are not stripped of punctuation the way LoadTag does
                // it.
                tagInfo.Name = String.Format("{0}_{1}", tagNode.Attributes["name"].Value, repeatTag.ToString("X"));
                tagInfo.DicomType = dicomType;

                // The group number moves into the upper 16 bits and the element fills the lower
                // 16. For example, with group 0x6000 to 0x601E and element 0x3000, this yields 16
                // entries, 0x60003000, 0x60023000 … 0x601E3000.
                tagInfo.Tag = repeatTag*0x00010000 + element;

                tagInfo.MinCount = minCount;
                tagInfo.MaxCount = maxCount;
                tagInfo.MultCount = multCount;
                tagInfo.Type = vrs;

                // Hashtable.Add throws on a duplicate tag. Entries added before the failure stay
                // in the dictionary.
                m_DataDictionary.Add(tagInfo.Tag, tagInfo);
            }
        }

        private void LoadTag(XmlNode tagNode)
        {
            ArrayList types = new ArrayList();
            string dicomType = LoadVRType(tagNode, types);
            TagInfo tagInfo = new TagInfo();

            // Some names have some punctuation that we have to remove,
            // since it could be an XML attribute name,
            //
            string name = tagNode.Attributes["name"].Value;

            // Punctuation is stripped before the Name setter uppercases the value. Lookup must
            // therefore be given the stripped form, not the spelling from the file.
            name = name.Replace(" ", null);
            name = name.Replace("/", null);
            name = name.Replace("-", null);
            name = name.Replace("'", null);
            name = name.Replace("`", null);
            tagInfo.Name = name;
            tagInfo.DicomType = dicomType;

            // Now get the tag
            //
            uint group = Convert.ToUInt32(tagNode.Attributes["group"].Value, 16);
            uint element = Convert.ToUInt32(tagNode.Attributes["element"].Value, 16);
            // For example, group 0x0010 and element 0x0010 give the tag 0x00100010.
            uint tag = group*0x00010000 + element;

            tagInfo.Tag = tag;

            tagInfo.MinCount = XmlSupport.AttributeInt32Value(tagNode, "min", 16, 1);
            tagInfo.MaxCount = XmlSupport.AttributeInt32Value(tagNode, "max", 16, Int32.MaxValue);
            tagInfo.MultCount = XmlSupport.AttributeInt32Value(tagNode, "mult", 16, 1);
            tagInfo.Type = (DataElement.VR[]) types.ToArray(typeof (DataElement.VR));

            // A tag already present, from an earlier file or an earlier node, makes Add throw.
            // Loading stops partway, leaving earlier nodes loaded.
            m_DataDictionary.Add(tagInfo.Tag, tagInfo);
        }

        #endregion

        #region public methods

        /// <summary>
        ///   Add an XML definition of new tags to the data dictionary.
        /// </summary>
        /// <param name="tags">
        ///   The parent node of the tag elements you wish to load.
        /// </param>
        public void LoadDataDictionary(XmlElement tags)
        {
            // The lock covers the whole file, so readers never see a half-loaded batch of nodes,
            // although a failed load still leaves its earlier nodes in place.
            lock (typeof (DataDictionary))
            {
                // Every child node must be a TAG or RTAG element. Any other node, an XML comment
                // included, ends the load with an exception.
                foreach (XmlNode tagNode in tags.ChildNodes)
                {
                    switch (tagNode.Name.ToUpper())
                    {
                        case "TAG":
                            LoadTag(tagNode);
                            break;

                        case "RTAG":
                            LoadRepeatingTag(tagNode);
                            break;

                        default:
                            throw new
                                Exception(
                                string.Format("Unknown node type '{0}' found in data dictionary", tagNode.Name));
                    }
                }
            }
        }

        /// <summary>
        ///   Add a new dictionary entry if the entry doesn't already exist
        /// </summary>
        /// <param name = "tag">The DICOM tag for the new entry</param>
        /// <returns>The new or existing dictionary entry</returns>
        public TagInfo GetAddIfNotFound(DataElement.DicomTag tag)
        {
            lock (typeof (DataDictionary))
            {
                TagInfo tagInfo = (TagInfo) m_DataDictionary[tag.Tag];

                if (tagInfo == null)
                {
                    tagInfo = new TagInfo();

                    // Element 0 is a group length. The entry built here is returned but never
                    // stored, and its Tag is left at 0, so each call builds a new one.
                    if (tag.Element == 0)
                    {
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        {
                            string msg =
                                string.Format("DataDictionary. Adding Group Length Tag [0x{0}].", tag.Tag.ToString("x08"));

                            LogMsg.Info(LogInfo.Subsystem, msg);
                        }

                        tagInfo.Name = string.Format("Group-{0}-Length", tag.Group.ToString("X04"));
                        tagInfo.DicomType = "UL";
                        tagInfo.Type = new VR[1];
                        tagInfo.Type[0] = VR.UL;
                        tagInfo.MinCount = 1;
                        tagInfo.MaxCount = 1;
                        tagInfo.MultCount = 1;
                    }
                    else
                    {
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                        {
                            string msg =
                                string.Format(
                                    "DataDictionary. Unknown DICOM tag [0x{0}] received. Adding Unknown type to data dictionary.",
                                    tag.Tag.ToString("x08"));

                            LogMsg.Info(LogInfo.Subsystem, msg);
                        }

                        tagInfo.Name = tag.Tag.ToString();
                        // This entry is stored, so later lookups of the same unknown tag return it
                        // instead of logging again.
                        tagInfo.Tag = (uint) tag;
                        tagInfo.DicomType = "UN";
                        tagInfo.Type = new VR[1];
                        tagInfo.Type[0] = VR.Undefined;
                        tagInfo.MinCount = 1;
                        tagInfo.MaxCount = 1;
                        tagInfo.MultCount = 1;

                        // Now add a new dictionary entey using the first tag we found.
                        //
                        m_DataDictionary.Add(tagInfo.Tag, tagInfo);
                    }
                }

                return tagInfo;
            }
        }

        /// <summary>
        ///   Add a dictionary entry
        /// </summary>
        /// <param name="tagInfo"></param>
        public void Add(TagInfo tagInfo)
        {
            // This runs without the lock and throws if the tag is already present.
            m_DataDictionary.Add(tagInfo.Tag, tagInfo);
        }

        /// <summary>
        ///   Lookup a entry by name
        /// </summary>
        /// <param name="name"></param>
        public TagInfo Lookup(string name)
        {
            // The name is uppercased to match the stored form. A null argument throws.
            name = name.ToUpper();

            lock (typeof (DataDictionary))
            {
                // This is a linear scan. If two entries share a name, which one is found depends
                // on Hashtable order.
                foreach (TagInfo tag in m_DataDictionary.Values)
                {
                    if (tag.Name == name)
                    {
                        return tag;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
