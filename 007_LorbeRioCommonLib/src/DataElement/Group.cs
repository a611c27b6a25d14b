using System;
using System.Text;
using System.Collections;
using System.Xml;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// DataElementGroup class. Includes factory elementClassCreator stuff.
	/// </summary>
	/// <remarks>
	/// <seealso cref="DataSet"/>
	/// </remarks>
	public class Group: IDisposable
	{
		private ushort m_Group;

		/// <summary>
		/// Gets or sets the value (used only in non-DICOM (root 010) streams)
		/// </summary>
		/// <value>The group number.</value>
		public ushort GroupNumber
		{
			get {return m_Group;}
			set {m_Group = value;}
		}
		
		/// <summary>
		/// Gets the at the specified index.
		/// </summary>
		/// <value></value>
		public DataElementBase this[int index]
		{
			get
			{
				if((index >= m_Items.Count) || (index < 0))
				{
					string msg = String.Format("Index out of range accessing DICOM element. Index must be in range 0x0 ... 0x{0}", m_Items.Count.ToString());
					throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
				}
				
				return (DataElementBase)m_Items[index];
			}
		}

		/// <summary>
		/// Ges the count.
		/// </summary>
		/// <value></value>
		public int Count
		{
			get { return m_Items.Count; }
			// Elements have to go through Add so the list stays sorted by element number.
			set { throw new NotSupportedException("Elements must be added singly to group objects"); }
		}

		/// <summary>
		/// The m_ items
		/// </summary>
		protected internal ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Creates an instance of type <code>Group</code>
		/// </summary>	
		/// <param name="group"></param>
		public Group(ushort group)
		{
			m_Group = group;
		}

		/// <summary>
		/// Releases the data elements held by this <see cref="Group"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		//--------------------------------------------------
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			// The group owns its elements and disposes each one before clearing the list.
			foreach (DataElementBase dataElem in m_Items)
			{
				dataElem.Dispose();
			}
			m_Items.Clear();
		}
		//--------------------------------------------------
		//--------------------------------------------------
		/// <summary>
		/// Calculates the total length of the dataset using the writer specified.
		/// The length of the dataset cannot be determined by the DataSet itself. The writer being used
		/// may writer the dataset differently than it was read.
		/// </summary>
		/// <param name="dicomWriter">The dicom writer.</param>
		/// <returns>length of the DataSet object</returns>
		public long TotalLength(IDicomStreamWriter dicomWriter)
		{
			long totalLen = 0;
			for (int i=0; i<m_Items.Count; i++)
			{
				DataElementBase dataElem = (DataElementBase) m_Items[i];
				totalLen += dataElem.TotalLength(dicomWriter);
			}
			return totalLen;
		}

		/// <summary>
		/// Adds a DataElement to the dataset. Each element gets added in the proper place for the tag
		/// but a duplicate can be added by using the DupFlag enum.
		/// </summary>
		/// <param name="dataElem">DataElement to add</param>
		/// <param name="dupFlag">Sequence.DupFlag enum indicating how to filter duplicates.</param>
		public void Add(DataElementBase dataElem, Sequence.DupFlag dupFlag)
		{
			string errMsg;
			// Every element in a group must carry this group's number; a mismatch throws.
			if (dataElem.Tag.Group != m_Group)
			{
				errMsg = String.Format("DataElement.Group.Add(): DataElement groupid {0} does not match DataElementGroup groupid = {1}"
					, dataElem.Tag.Group.ToString()
					, m_Group.ToString()
					);
				throw new ArgumentException(errMsg, "dataElem");
			}

			// Standard case. Adding to end
			int tot = m_Items.Count;
			if (tot == 0)
			{
				m_Items.Add(dataElem);
				return;
			}

			// Elements arriving in ascending order are appended directly without scanning the
			// list.
			DataElementBase lastElem = (DataElementBase) m_Items[m_Items.Count - 1];
			if (lastElem.Tag.Element < dataElem.Tag.Element)
			{
				m_Items.Add(dataElem);
				return;
			}

			int i = 0;
			while(i < m_Items.Count)
			{
				DataElementBase curElem = (DataElementBase) m_Items[i];
				if (curElem.Tag.Element == dataElem.Tag.Element)
				{
					// Duplicate. What we do depends on flag input obj
					switch (dupFlag)
					{
						case Sequence.DupFlag.Error:
							{
								// Under Error, re-adding the same object or an equal value is
								// allowed; only a different value throws.
								if (object.ReferenceEquals(dataElem, curElem))
									return;	// Same obj replacing itself. Return, leave in place
								if (curElem.CompareTo(dataElem) == true)
									return;	// Same value. Return, leave in place

								// Duplicate but not match and flag is set to Error. Throw exception
								errMsg = String.Format("DataElement.Group.Add(): Element {0},{1} already exists in sequence with a different value"
									, dataElem.Tag.Group.ToString("X04")
									, dataElem.Tag.Element.ToString("X04")
									);
								throw new ArgumentException(errMsg, "dataElem");
							}
						case Sequence.DupFlag.Replace:
							{
								// An SQ duplicate is merged into the existing sequence through
								// Replace instead of being swapped out.
								if (dataElem is SQ)
								{
									//-----	
									//Replace of SQ. I need replace to be a more thorough process
									SQ newSq = (SQ)dataElem;
									SQ curSq = (SQ)curElem;
									curSq.Replace(newSq);
									return;
								}
								else
								{
									if (Object.ReferenceEquals(dataElem, curElem))
										return;	// Same obj replacing itself. Return, leave in place
									// After the old element is removed and disposed, the loop
									// continues at the same index to find the insert point.
									m_Items.RemoveAt(i);
									curElem.Dispose();
								}
							} continue;
						case Sequence.DupFlag.Ignore:
							{
								return;
							}
					}
				}
				else if (curElem.Tag.Element > dataElem.Tag.Element)
				{
					break;
				}
				//---
				i++;
			}
			// The new element goes before the first element with a higher number, which keeps the
			// list sorted.
			m_Items.Insert(i, dataElem);
		}

		/// <summary>
		/// Replaces the element.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="b">The new DataElementBase object to replace the element with</param>
		public void ReplaceElement(int index, DataElementBase b)
		{
			// Typically used by code that is post processing the DICOM data set. i.e. may fill in table
			// value lengths
			m_Items[index] = b;
		}

		/// <summary>
		/// Function to return a DataElement given an Tag.
		/// </summary>
		/// <param name="e">Element portion of the tag to search for.</param>
		/// <returns>the DataElement object for the element or null if not found.</returns>
		public DataElementBase FindElement(ushort e)
		{
			int n = m_Items.Count;
			for (int i=0; i<n; i++)
			{
				DataElementBase dataElem = (DataElementBase) m_Items[i];
				if (dataElem.Tag.Element == e)
					return dataElem;
			}
			return null;
		}

		/// <summary>
		/// Deletes the data element from the Dataset. Return true if element found and deleted.
		/// </summary>
		/// <param name="element">The element tag.</param>
		/// <returns>true if deleted, false if not found.</returns>
		public bool Delete(ushort element)
		{
			int n = m_Items.Count;
			for (int i=0; i<n; i++)
			{
				DataElementBase dataElem = (DataElementBase) m_Items[i];
				if (dataElem.Tag.Element == element)
				{
					m_Items.RemoveAt(i);
					dataElem.Dispose();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares object to another group (DataElementGroup). This group is local and g2 is the remote object to compare to
		/// </summary>
		/// <param name="cmp">Remote DataElementGroup object to compare to.</param>
		/// <param name="errors">Error handler delegate. </param>
		/// <returns><c>true</c> if groups match, false otherwise.</returns>
		public bool CompareTo(Group cmp, DataElementBase.CompareError errors)
		{
			bool retVal = CompareTo(this, cmp, errors);
			return retVal;
		}

		/// <summary>
		/// Compares two DataElementGroup groups. Called from DataElementGroup class.
		/// </summary>
		/// <param name="cmp1">Local object to compare.</param>
		/// <param name="cmp2">Object to compare with.</param>
		/// <param name="errors">Delegate to return compare errors.</param>
		/// <returns><c>true</c> if objects are the same; <c>false</c> otherwise.</returns>
		public static bool CompareTo(Group cmp1, Group cmp2, DataElementBase.CompareError errors)
		{
			bool retVal = true;
			if (cmp1.GroupNumber != cmp2.GroupNumber)
			{
				if (errors != null)
				{
					errors(String.Format("Group numbers are different"));
				}
				return false;
			}

			if (cmp1.Count != cmp2.Count)
			{
				if (errors == null)
					return false;

				string err = String.Format("Item count in group 1 {0} does not match group 2 {1}", cmp1.Count.ToString(), cmp2.Count.ToString());
				if (errors(err) == false)
					return false;
				retVal = false;
			}
			//---
			int i1 = 0;
			int i2 = 0;
			// Both groups are walked in step like a merge, which relies on each list being sorted
			// by tag.
			while ((i1 < cmp1.Count) && (i2 < cmp2.Count))
			{
				DataElementBase de1 = cmp1[i1];
				DataElementBase de2 = cmp2[i2];
				if (de1.Tag.Tag < de2.Tag.Tag)
				{
					if (errors == null)
						return false;
					
					string err = String.Format("Dataelement 0x{0} found in group 1, but missing from 2", de1.Tag.Tag.ToString("X08"));
					if (errors(err) == false)
						return false;
					i1++;
					retVal = false;
				}
				else if (de1.Tag.Tag > de2.Tag.Tag)
				{
					if (errors == null)
						return false;
					
					string err = String.Format("Dataelement 0x{0} found in sequence 2, but missing from 1", de2.Tag.Tag.ToString("X08"));
					if (errors(err) == false)
						return false;
					i2++;
					retVal = false;
				}
				else
				{
					if (de1.CompareTo(de2, errors) == false)
					{
						if (errors == null)
							return false;
					
						string err = String.Format("Dataelement 0x{0} in group 1 & 2 do not match", de1.Tag.Tag.ToString("X08"));
						if (errors(err) == false)
							return false;
						retVal = false;
					}
					i1++;
					i2++;
				}
			}
			//--- Handle leftovers
			while (i1 < cmp1.Count)
			{
				DataElementBase de = cmp1[i1];
				string err = String.Format("Dataelement 0x{0} found in group 1, but missing from 2", de.Tag.Tag.ToString("X08"));
				if (errors(err) == false)
					return false;
				i1++;
				retVal = false;
			}
			while (i2 < cmp2.Count)
			{
				DataElementBase de = cmp2[i2];
				string err = String.Format("Dataelement 0x{0} found in sequence 2, but missing from 1", de.Tag.Tag.ToString("X08"));
				if (errors(err) == false)
					return false;
				i2++;
				retVal = false;
			}
			//---
			return retVal;
		}


		/// <summary>
		/// Empties every data element in this DataElementGroup.
		/// </summary>
		public void Empty()
		{
			foreach (DataElementBase dataElem in m_Items)
				dataElem.Empty();
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="to">To.</param>
		/// <returns>Group.</returns>
		public Group CopyTo(Group to)
		{
			to.GroupNumber = m_Group;
			// The target's list is replaced without disposing the elements it held before.
			to.m_Items = new ArrayList();
			foreach (DataElementBase dataElem in m_Items)
			{
				// Each element is deep-copied, so the two groups share no elements.
				to.Add(dataElem.Copy(), Sequence.DupFlag.Replace);
			}
			return to;
		}

		/// <summary>
		/// Copies this.
		/// </summary>
		/// <returns>Group.</returns>
		public Group Copy()
		{
			return CopyTo(new Group(GroupNumber));
		}

		// --------------------------------------------------
		// I/O Methods
		//---------------------------------------------------

		/// <summary>
		/// Writes the specified dicom writer.
		/// </summary>
		/// <param name="dicomWriter">The dicom writer.</param>
		public void Write(IDicomStreamWriter dicomWriter)
		{
			foreach (DataElementBase dataElem in m_Items)
			{
				dicomWriter.WriteDicomElement(dataElem);
			}
		}
		
		/// <summary>
		/// Write the Group to XML document
		/// </summary>
		/// <param name="doc">Document to add Group to</param>
		/// <param name="parent">Parent node to add group to</param>
		public void WriteXml(XmlDocument doc, XmlElement parent)
		{
			foreach (DataElementBase dataElem in m_Items)
			{
				dataElem.WriteXml(doc, parent);
			}
		}
		
		/// <summary>
		/// Dumps the specified margin.
		/// </summary>
		/// <param name="margin">The margin.</param>
		/// <returns>System.String.</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				foreach (DataElementBase dataElem in m_Items)
					sb.Append(dataElem.Dump(margin + "  "));
				string x = sb.ToString();
				return x;
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Retreive the Enumerator for the list.
		/// </summary>
		/// <returns>Group.Enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#region Nested type: Enumerator

		/// <summary>
		/// Enumerator class for Group
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Group m_DataElem;
			/// <summary>
			/// Initializes a new instance of the <see cref="Enumerator"/> class.
			/// </summary>
			/// <param name="dataElem">The data elem.</param>
			public Enumerator(Group dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}

			/// <summary>
			/// Supports a simple iteration over a nongeneric collection.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_DataElem.m_Items.Count);
			}

			/// <summary>
			/// Gets the current.
			/// </summary>
			/// <value></value>
			/// <returns>The current.</returns>
			public DataElementBase Current
			{
				get
				{
					return (DataElementBase) m_DataElem.m_Items[nIndex];
				}
			}
		}
		#endregion
	}

}
