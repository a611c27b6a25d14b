using System;

using System.Linq;
using System.Text;
using uwArrayList = System.Collections.ArrayList;
using uDicomTag   = LorbeRio.Common.Lib.DataElement.DicomTag;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.ReferencedNonImageCompositeSOPInstanceSequence
{
	public class Collection
	{
		private uwArrayList m_Items = new uwArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		// Encapsulate the enumerator
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			 public Item Current
			{
				get
				{
					return (m_Collection[nIndex]);
				}
			}
		}

		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedNonImageCompositeSOPInstanceSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, msg));
				}

				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedNonImageCompositeSOPInstanceSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException("index", index, msg));
				}
				m_Items[index] = value;
			}

		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value;}
		}
		public Item Append()
		{
			Item value = new Item();

			return Append(value);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return (value);
		}
		public int Count { get { return m_Items.Count; } }

		public string Dump(string margin)
		{
			try
			{
				StringBuilder dumpStr = new StringBuilder();

				dumpStr.Append(margin + "ReferencedNonImageCompositeSOPInstanceSequence\r\n");
				int nc = 0;
				foreach (Item device in m_Items)
				{
					dumpStr.Append(margin + "  Item " + nc.ToString() + "\r\n");
					nc++;
					dumpStr.Append(margin + "  " + device.Dump(margin + "    "));
				}
				return (dumpStr.ToString());
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for(int i = 0; i < count; i++)
				this[i].Validate();
		}

		public void Read(SQ inputSq)
		{
			Item inputModule;
			foreach (Sequence module in inputSq)
			{
				inputModule = new Item();
				inputModule.Read(module);
				m_Items.Add(inputModule);

			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item entry in m_Items)
			{
				entry.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.ReferencedNonImageCompositeSOPInstanceSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);


		}

		public Collection CopyTo(Collection to)
		{
			foreach (Item entry in m_Items)
			{
				to.m_Items.Add(entry.Copy());
			}
			return to;
		}

		public Collection Copy()

		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
