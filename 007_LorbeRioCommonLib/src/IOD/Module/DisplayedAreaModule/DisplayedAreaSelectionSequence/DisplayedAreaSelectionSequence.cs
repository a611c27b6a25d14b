using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using System.Collections;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.DisplayedAreaModule.DisplayedAreaSelectionSequence
{
	/// <summary>
	/// Summary description for DisplayedAreaSelectionSequence.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field holds its own data element object, which Create and CopyTo replace as a
		/// whole.
		/// </summary>
		private ReferencedImageSequence.Collection m_ReferencedImageSequence;
		private SL m_DisplayedAreaTopLeftHandCorner;
		private SL m_DisplayedAreaBottomRightHandCorner;
		private CS m_PresentationSizeMode;
		private DS m_PresentationPixelSpacing;
		private IS m_PresentationPixelAspectRatio;
		private FL m_PresentationPixelMagnificationRatio;
		/// <summary>
		/// Gets the item's ReferencedImageSequence.
		/// </summary>
		/// <value>The collection of ReferencedImageSequence items.</value>
		public ReferencedImageSequence.Collection ReferencedImageSequence { get { return m_ReferencedImageSequence;}}

		/// <summary>
		/// Gets the item's first ReferencedImageSequence.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			// When the sequence is empty this appends one new item. Later calls return that same
			// first item, so the sequence never grows past one through this method.
			if (m_ReferencedImageSequence.Count == 0)
			{
				m_ReferencedImageSequence.Append();
			}
			return m_ReferencedImageSequence[0];
		}
		/// <summary>
		/// Gets the first ReferencedImageSequence value.
		/// </summary>
		/// <value>The first value.</value>
		/// <returns>The first ReferencedImageSequence value. An application error is thrown
		/// if the value does not exist.</returns>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			// This overload throws when the sequence is empty, while the overload that takes
			// defaultValue returns that value instead.
			if (m_ReferencedImageSequence.Count == 0)
			{
				throw new System.ApplicationException("ReferencedImageSequence is empty");
			}
			return m_ReferencedImageSequence[0];
		}
		/// <summary>
		/// Gets the first ReferencedImageSequence value.
		/// </summary>
		/// <value>The first value.</value>
		/// <returns>The first ReferencedImageSequence value or defaultValue if it does not exist.</returns>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if (m_ReferencedImageSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedImageSequence[0];
		}

		/// <summary>
		/// Gets the DisplayedAreaTopLeftHandCorner.
		/// </summary>
		/// <value>The SL.</value>
		public SL DisplayedAreaTopLeftHandCorner
		{
			get{return m_DisplayedAreaTopLeftHandCorner;}
		}
		/// <summary>
		/// Sets the value of DisplayedAreaTopLeftHandCorner to the specified value
		/// </summary>
		public void Set_DisplayedAreaTopLeftHandCorner(System.Int32 value)
		{
			// Set replaces all existing values with exactly one value, so any earlier values are
			// discarded.
			m_DisplayedAreaTopLeftHandCorner.Empty();
			m_DisplayedAreaTopLeftHandCorner.Count = 1;
			m_DisplayedAreaTopLeftHandCorner[0] = value;
		}
		/// <summary>
		/// Gets the first value of DisplayedAreaTopLeftHandCorner.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.Int32 GetFirst_DisplayedAreaTopLeftHandCorner(System.Int32 defaultValue)
		{
			// With no value present, this overload returns defaultValue. The overload without a
			// parameter throws ApplicationException instead.
			if (m_DisplayedAreaTopLeftHandCorner.Count == 0)
			{
				return defaultValue;
			}
			return m_DisplayedAreaTopLeftHandCorner[0];
		}
		public System.Int32 GetFirst_DisplayedAreaTopLeftHandCorner()
		{
			if (m_DisplayedAreaTopLeftHandCorner.Count == 0)
			{
				throw new System.ApplicationException("DisplayedAreaTopLeftHandCorner is empty");
			}
			return m_DisplayedAreaTopLeftHandCorner[0];
		}
		/// <summary>
		/// Gets the DisplayedAreaBottomRightHandCorner.
		/// </summary>
		/// <value>The SL.</value>
		public SL DisplayedAreaBottomRightHandCorner
		{
			get{return m_DisplayedAreaBottomRightHandCorner;}
		}
		/// <summary>
		/// Sets the value of DisplayedAreaBottomRightHandCorner to the specified value
		/// </summary>
		public void Set_DisplayedAreaBottomRightHandCorner(System.Int32 value)
		{
			m_DisplayedAreaBottomRightHandCorner.Empty();
			m_DisplayedAreaBottomRightHandCorner.Count = 1;
			m_DisplayedAreaBottomRightHandCorner[0] = value;
		}
		/// <summary>
		/// Gets the first value of DisplayedAreaBottomRightHandCorner.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.Int32 GetFirst_DisplayedAreaBottomRightHandCorner(System.Int32 defaultValue)
		{
			if (m_DisplayedAreaBottomRightHandCorner.Count == 0)
			{
				return defaultValue;
			}
			return m_DisplayedAreaBottomRightHandCorner[0];
		}
		public System.Int32 GetFirst_DisplayedAreaBottomRightHandCorner()
		{
			if (m_DisplayedAreaBottomRightHandCorner.Count == 0)
			{
				throw new System.ApplicationException("DisplayedAreaBottomRightHandCorner is empty");
			}
			return m_DisplayedAreaBottomRightHandCorner[0];
		}
		/// <summary>
		/// Gets the PresentationSizeMode.
		/// </summary>
		/// <value>The CS.</value>
		public CS PresentationSizeMode
		{
			get{return m_PresentationSizeMode;}
		}
		/// <summary>
		/// Sets the value of PresentationSizeMode to the specified value
		/// </summary>
		public void Set_PresentationSizeMode(System.String value)
		{
			m_PresentationSizeMode.Empty();
			m_PresentationSizeMode.Count = 1;
			m_PresentationSizeMode[0] = value;
		}
		/// <summary>
		/// Gets the first value of PresentationSizeMode.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.String GetFirst_PresentationSizeMode(System.String defaultValue)
		{
			if (m_PresentationSizeMode.Count == 0)
			{
				return defaultValue;
			}
			return m_PresentationSizeMode[0];
		}
		public System.String GetFirst_PresentationSizeMode()
		{
			if (m_PresentationSizeMode.Count == 0)
			{
				throw new System.ApplicationException("PresentationSizeMode is empty");
			}
			return m_PresentationSizeMode[0];
		}
		/// <summary>
		/// Gets the PresentationPixelSpacing.
		/// </summary>
		/// <value>The DS.</value>
		public DS PresentationPixelSpacing
		{
			get{return m_PresentationPixelSpacing;}
		}
		/// <summary>
		/// Sets the value of PresentationPixelSpacing to the specified value
		/// </summary>
		public void Set_PresentationPixelSpacing(System.String value)
		{
			m_PresentationPixelSpacing.Empty();
			m_PresentationPixelSpacing.Count = 1;
			m_PresentationPixelSpacing[0] = value;
		}
		/// <summary>
		/// Gets the first value of PresentationPixelSpacing.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.String GetFirst_PresentationPixelSpacing(System.String defaultValue)
		{
			if (m_PresentationPixelSpacing.Count == 0)
			{
				return defaultValue;
			}
			return m_PresentationPixelSpacing[0];
		}
		public System.String GetFirst_PresentationPixelSpacing()
		{
			if (m_PresentationPixelSpacing.Count == 0)
			{
				throw new System.ApplicationException("PresentationPixelSpacing is empty");
			}
			return m_PresentationPixelSpacing[0];
		}
		/// <summary>
		/// Gets the PresentationPixelAspectRatio.
		/// </summary>
		/// <value>The IS.</value>
		public IS PresentationPixelAspectRatio
		{
			get{return m_PresentationPixelAspectRatio;}
		}
		/// <summary>
		/// Sets the value of PresentationPixelAspectRatio to the specified value
		/// </summary>
		public void Set_PresentationPixelAspectRatio(System.String value)
		{
			m_PresentationPixelAspectRatio.Empty();
			m_PresentationPixelAspectRatio.Count = 1;
			m_PresentationPixelAspectRatio[0] = value;
		}
		/// <summary>
		/// Gets the first value of PresentationPixelAspectRatio.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.String GetFirst_PresentationPixelAspectRatio(System.String defaultValue)
		{
			if (m_PresentationPixelAspectRatio.Count == 0)
			{
				return defaultValue;
			}
			return m_PresentationPixelAspectRatio[0];
		}
		public System.String GetFirst_PresentationPixelAspectRatio()
		{
			if (m_PresentationPixelAspectRatio.Count == 0)
			{
				throw new System.ApplicationException("PresentationPixelAspectRatio is empty");
			}
			return m_PresentationPixelAspectRatio[0];
		}
		/// <summary>
		/// Gets the PresentationPixelMagnificationRatio.
		/// </summary>
		/// <value>The FL.</value>
		public FL PresentationPixelMagnificationRatio
		{
			get{return m_PresentationPixelMagnificationRatio;}
		}
		/// <summary>
		/// Sets the value of PresentationPixelMagnificationRatio to the specified value
		/// </summary>
		public void Set_PresentationPixelMagnificationRatio(System.Single value)
		{
			m_PresentationPixelMagnificationRatio.Empty();
			m_PresentationPixelMagnificationRatio.Count = 1;
			m_PresentationPixelMagnificationRatio[0] = value;
		}
		/// <summary>
		/// Gets the first value of PresentationPixelMagnificationRatio.
		/// </summary>
		/// <remarks>Use this to help as a one-to-one replacement when
		///  upgrading IODs that previously had a single data element instead of a sequence</remarks>
		public System.Single GetFirst_PresentationPixelMagnificationRatio(System.Single defaultValue)
		{
			if (m_PresentationPixelMagnificationRatio.Count == 0)
			{
				return defaultValue;
			}
			return m_PresentationPixelMagnificationRatio[0];
		}
		public System.Single GetFirst_PresentationPixelMagnificationRatio()
		{
			if (m_PresentationPixelMagnificationRatio.Count == 0)
			{
				throw new System.ApplicationException("PresentationPixelMagnificationRatio is empty");
			}
			return m_PresentationPixelMagnificationRatio[0];
		}
		/// <summary>
		/// Construct complete item in memory
		/// </summary>
		public Item()
		{
			// Create gives every element a new object, so a new Item never shares elements with
			// another Item.
			Create();
		}

		/// <summary>
		/// Instantiates the item with all its data element objects
		/// We instantiate the data element objects ourselves because it is easier to do that several times
		/// after this module has been Copied and Cleared.
		/// </summary>
        private void Create()
        {
            m_ReferencedImageSequence = new ReferencedImageSequence.Collection();
            m_DisplayedAreaTopLeftHandCorner = new SL(DicomTag.DisplayedAreaTopLeftHandCorner);
            // The corners and the size mode are set to Req, while the spacing, aspect ratio and
            // magnification elements below are Optional.
            m_DisplayedAreaTopLeftHandCorner.Mandatory = Mandatories.Req;
            m_DisplayedAreaBottomRightHandCorner = new SL(DicomTag.DisplayedAreaBottomRightHandCorner);
            m_DisplayedAreaBottomRightHandCorner.Mandatory = Mandatories.Req;
            m_PresentationSizeMode = new CS(DicomTag.PresentationSizeMode);
            m_PresentationSizeMode.Mandatory = Mandatories.Req;
            m_PresentationPixelSpacing = new DS(DicomTag.PresentationPixelSpacing);
            m_PresentationPixelSpacing.Mandatory = Mandatories.Optional;
            m_PresentationPixelAspectRatio = new IS(DicomTag.PresentationPixelAspectRatio);
            m_PresentationPixelAspectRatio.Mandatory = Mandatories.Optional;
            m_PresentationPixelMagnificationRatio = new FL(DicomTag.PresentationPixelMagnificationRatio);
            m_PresentationPixelMagnificationRatio.Mandatory = Mandatories.Optional;
        }
		/// <summary>
		/// Writes the item to the output sequence
		/// </summary>
		/// <param name="outputSq">The output SQ.</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice gives two
			// items in the sequence.
			Sequence subSq = outputSq.AddItem();
			DoWrite(subSq);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies to the specified received item.
		/// </summary>
		/// <returns>The copied Item</returns>
		public Item CopyTo(Item to)
		{
			// The target's element objects are replaced, not filled in. References to the old
			// elements taken from the target's properties before the copy no longer point at the
			// target's data afterwards.
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
			to.m_DisplayedAreaTopLeftHandCorner = (SL)m_DisplayedAreaTopLeftHandCorner.Copy();
			to.m_DisplayedAreaBottomRightHandCorner = (SL)m_DisplayedAreaBottomRightHandCorner.Copy();
			to.m_PresentationSizeMode = (CS)m_PresentationSizeMode.Copy();
			to.m_PresentationPixelSpacing = (DS)m_PresentationPixelSpacing.Copy();
			to.m_PresentationPixelAspectRatio = (IS)m_PresentationPixelAspectRatio.Copy();
			to.m_PresentationPixelMagnificationRatio = (FL)m_PresentationPixelMagnificationRatio.Copy();
			return to;
		}

		/// <summary>
		/// Copies this instance.
		/// </summary>
		/// <returns>The copied Item</returns>
		public object Copy()
		{
			// This returns object rather than Item, so Collection.CopyTo can add the result to its
			// ArrayList without a cast.
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{			
			// Mandatory controls writing: DontSend never writes the sequence, ReqEmpty writes it
			// even with no items, and any other setting writes it only when it holds at least one
			// item.
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
				{
					m_ReferencedImageSequence.Write(outputMsg);
				}
			}
			// The same three-way Mandatory rule as for the referenced image sequence applies to
			// every element below.
			if (m_DisplayedAreaTopLeftHandCorner.Mandatory != Mandatories.DontSend)
			{
				if (m_DisplayedAreaTopLeftHandCorner.Mandatory == Mandatories.ReqEmpty || m_DisplayedAreaTopLeftHandCorner.Count > 0)
				{
					// The Replace flag overwrites an element with the same tag already in
					// outputMsg, so calling DoWrite again on the same message does not add a
					// second copy.
					outputMsg.Add(m_DisplayedAreaTopLeftHandCorner, Sequence.DupFlag.Replace);
				}
			}
			if (m_DisplayedAreaBottomRightHandCorner.Mandatory != Mandatories.DontSend)
			{
				if (m_DisplayedAreaBottomRightHandCorner.Mandatory == Mandatories.ReqEmpty || m_DisplayedAreaBottomRightHandCorner.Count > 0)
				{
					outputMsg.Add(m_DisplayedAreaBottomRightHandCorner, Sequence.DupFlag.Replace);
				}
			}
			if (m_PresentationSizeMode.Mandatory != Mandatories.DontSend)
			{
				if (m_PresentationSizeMode.Mandatory == Mandatories.ReqEmpty || m_PresentationSizeMode.Count > 0)
				{
					outputMsg.Add(m_PresentationSizeMode, Sequence.DupFlag.Replace);
				}
			}
			if (m_PresentationPixelSpacing.Mandatory != Mandatories.DontSend)
			{
				if (m_PresentationPixelSpacing.Mandatory == Mandatories.ReqEmpty || m_PresentationPixelSpacing.Count > 0)
				{
					outputMsg.Add(m_PresentationPixelSpacing, Sequence.DupFlag.Replace);
				}
			}
			if (m_PresentationPixelAspectRatio.Mandatory != Mandatories.DontSend)
			{
				if (m_PresentationPixelAspectRatio.Mandatory == Mandatories.ReqEmpty || m_PresentationPixelAspectRatio.Count > 0)
				{
					outputMsg.Add(m_PresentationPixelAspectRatio, Sequence.DupFlag.Replace);
				}
			}
			if (m_PresentationPixelMagnificationRatio.Mandatory != Mandatories.DontSend)
			{
				if (m_PresentationPixelMagnificationRatio.Mandatory == Mandatories.ReqEmpty || m_PresentationPixelMagnificationRatio.Count > 0)
				{
					outputMsg.Add(m_PresentationPixelMagnificationRatio, Sequence.DupFlag.Replace);
				}
			}
		}
		
		private void ReadGroup0008(Group group)
		{
			// iterate thru each element, check the tags, and set the value
			// if it is a known tag			
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					// Only the referenced image sequence is read from group 0008. An element with
					// this tag that is not an SQ is skipped without error.
					case 0x1140:
						if (de is SQ)
						{
							m_ReferencedImageSequence.Read((SQ)de);
						}
						break;
				}
			}
		}
		
		private void ReadGroup0070(Group group)
		{
			// iterate thru each element, check the tags, and set the value
			// if it is a known tag
			Type[] SLTypes;
			Type[] ISTypes;
			Type[] FLTypes;
			Type[] CSTypes;
			Type[] DSTypes;
			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					// Each case passes the data element types accepted for that tag. Elements in
					// group 0070 with other element numbers are ignored.
					case 0x0052:
						SLTypes = new Type[1];
						SLTypes[0] = typeof(SL);
						SetDataElement(ref m_DisplayedAreaTopLeftHandCorner, de, SLTypes);
						break;
					case 0x0053:
						SLTypes = new Type[1];
						SLTypes[0] = typeof(SL);
						SetDataElement(ref m_DisplayedAreaBottomRightHandCorner, de, SLTypes);
						break;
					case 0x0100:
						CSTypes = new Type[1];
						CSTypes[0] = typeof(CS);
						SetDataElement(ref m_PresentationSizeMode, de, CSTypes);
						break;
					case 0x0101:
						DSTypes = new Type[1];
						DSTypes[0] = typeof(DS);
						SetDataElement(ref m_PresentationPixelSpacing, de, DSTypes);
						break;
					case 0x0102:
						ISTypes = new Type[1];
						ISTypes[0] = typeof(IS);
						SetDataElement(ref m_PresentationPixelAspectRatio, de, ISTypes);
						break;
					case 0x0103:
						FLTypes = new Type[1];
						FLTypes[0] = typeof(FL);
						SetDataElement(ref m_PresentationPixelMagnificationRatio, de, FLTypes);
						break;
				}
			}
		}
		
		/// <summary>
		/// Reads an input message into this instance in this module only
		/// </summary>
		/// <param name="inputMsg">The input MSG.</param>
		public void Read(Sequence inputMsg)
		{
			// look in each group
			foreach (Group group in inputMsg)
			{
				// look at this group
				switch (group.GroupNumber)
				{
					// Only groups 0008 and 0070 hold values for this item; all other groups in the
					// message are skipped.
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0070:
						ReadGroup0070(group);
						break;
				}
			}
		}


		/// <summary>
		/// Validates this instance.
		/// Primarily, this method validates the counts of all data elements
		/// </summary>
		public void Validate()
		{
			// Each nested item is validated first, then the counts of this item's own elements.
			m_ReferencedImageSequence.Validate();
			m_DisplayedAreaTopLeftHandCorner.ValidateCount();
			m_DisplayedAreaBottomRightHandCorner.ValidateCount();
			m_PresentationSizeMode.ValidateCount();
			m_PresentationPixelSpacing.ValidateCount();
			m_PresentationPixelAspectRatio.ValidateCount();
			m_PresentationPixelMagnificationRatio.ValidateCount();
		}


	}
	/// <summary>
	/// Enumerates all the items contained within this collection 
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		
		
		/// <summary>
		/// Gets or sets items by its index number
		/// </summary>
		/// <param name="index">Zero-based index of item</param>
		/// <returns>The collection's contained data value(s)</returns>
		public Item this[int index]
		{
			get
			{
				// The index is checked here so that an out-of-range index raises an
				// ArgumentOutOfRangeException whose message names this sequence and the index.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = String.Format("Sequence DisplayedAreaSelectionSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object) index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				// The setter applies the same range rule, so it can only replace an existing item
				// and cannot append one.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = String.Format("Sequence DisplayedAreaSelectionSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object) index, message);
				}
				m_Items[index] = value;
			}
		}
		
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Appends a new item to this list and returns it
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		
		/// <summary>
		/// Appends to the list
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The appended value</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		
		/// <summary>
		/// Gets the number of items in the collection
		/// </summary>
		public int Count { get { return m_Items.Count;} }

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "DisplayedAreaSelectionSequence" + "\r\n");
				int nItem = 0;
				// The item number written starts at 0 and matches the index used by the indexer.
				foreach (Item item in m_Items)
				{
                    sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception ex)
			{
                // Any failure while building the text is logged at error level and replaced by a
                // marker string, so Dump itself does not throw.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
			}
		}
		
		/// <summary>
		/// Validates this instance.
		/// </summary>
		public void Validate()
		{
			int n = m_Items.Count;
			for (int i = 0; i < n; i++)
			{
				// Going through the indexer means every stored entry is cast to Item before it is
				// validated.
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read the specified input SQ.
		/// </summary>
		/// <param name="inputSq">The input SQ.</param>
		public void Read(SQ inputSq)
		{
			// Items read here are added after any items already present, so reading into a
			// non-empty collection keeps the old items.
			Item item;
			foreach (Sequence subMsg in inputSq)
			{
				// Each sub-message gets a new Item whose elements come from Create, so values
				// missing from the message keep the settings Create gives them.
				item = new Item();
				item.Read(subMsg);
				m_Items.Add(item);
			}
		}
		
		/// <summary>
		/// Writes  each item in the collection to the specified output sequence
		 /// </summary>
		/// <param name="outputSq">The output SQ.</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Writes the collection to the specified output message
		/// </summary>
		/// <param name="outputMsg">The output message.</param>
		public void Write(Sequence outputMsg)
		{
			// The sequence element is added even when the collection has no items, which gives an
			// empty sequence in the output message. The Replace flag overwrites any earlier
			// sequence with this tag.
			SQ sq = new SQ(DicomTag.DisplayedAreaSelectionSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies this instance.
		/// </summary>
		/// <returns>The copied Item</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are added after any the target already holds; the target is not cleared
				// first.
				to.m_Items.Add(item.Copy()); 
			}
			return to;
		}

		/// <summary>
		/// Copies this instance.
		/// </summary>
		/// <returns>The copied Item</returns>
		public Collection Copy()
		{
			// A fresh target means the result holds only copies of this collection's items.
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		public class Enumerator
		{
			int nIndex;
			private Collection m_Collection;
			
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The index starts at -1, so MoveNext must be called before Current. Reading
				// Current first goes through the indexer and throws.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every call, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}
