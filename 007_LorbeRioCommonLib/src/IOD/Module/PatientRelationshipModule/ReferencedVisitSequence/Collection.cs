/*
 * Keeps the items of the ReferencedVisitSequence in a list and moves them between that list and SQ
 * data elements. Read makes one Item per item sequence in an SQ and appends it. Write(Sequence)
 * writes every item into a fresh SQ tagged ReferencedVisitSequence and adds that SQ to a message.
 * The indexer, validation and the nested enumerator use one list and one range check, so indexes
 * outside 0..Count-1 throw ArgumentOutOfRangeException.
 */
namespace LorbeRio.Common.Lib.IOD.Module.PatientRelationshipModule.ReferencedVisitSequence
{
	using System;
	using LorbeRio.Logger;
	using System.Collections;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib;
	using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;

	public class Collection
	{
		#region Fields

		/// <summary>
		/// Untyped list; every entry must be an Item, because the indexer and the foreach loops
		/// cast each entry to Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		#region Properties

		public Item this[int index]
			{
			get
				{
				if(index < 0 || index >= m_Items.Count)
					{
					string message = string.Format("Sequence ReferencedVisitSequence element #{0} does not exist",index.ToString());
					throw(new ArgumentOutOfRangeException("index",index,message));
					}

				return((Item)m_Items[index]);
				}

			set
				{
				if(index < 0 || index >= m_Items.Count)
					{
					string message = string.Format("Sequence ReferencedVisitSequence element #{0} does not exist",index.ToString());
					throw(new ArgumentOutOfRangeException("index",index,message));
					}

				m_Items[index] = value;
				}

			}

		public Mandatories Mandatory
			{
			get
				{
				return(m_Mandatory);
				}

			set
				{
				m_Mandatory = value;
				}

			}

		#endregion

		#region Methods

		#region Public

		public Item Append()
			{
			Item newItem = new Item();
			return(Append(newItem));
			}

		public Item Append(Item value)
			{
			m_Items.Add(value);
			return(value);
			}

		public int Count
			{
			get
				{
				return(m_Items.Count);
				}
			}

		/// <summary>
		/// Adds a header line, then for each item an "Item n" line starting at 0, followed by the
		/// item's own dump indented four more spaces. Any exception is logged at error level, and
		/// the fixed error text is returned.
		/// </summary>
		public string Dump(string margin)
			{
			try
				{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "ReferencedVisitSequence\r\n");
				int nCount = 0;
				foreach(Item item in m_Items)
					{
					sb.Append(margin + "  Item " + nCount.ToString() + "\r\n");
					nCount++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
					}
				return sb.ToString();
				}
			catch(Exception exception)
				{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem,exception);
				}

			return "*** Dump Error ***";
			}

		public void Validate()
			{
			// Captured once, so the loop validates only the items present at the start.
			int nCount = m_Items.Count;
			for(int i = 0;i < nCount;i++)
				{
				this[i].Validate();
				}
			}

		/// <summary>
		/// No clearing happens first; items read from a second SQ are added after those from the
		/// first.
		/// </summary>
		public void Read(SQ inputSq)
			{
			Item newItem;

			foreach(Sequence sequenceRead in inputSq)
				{
				newItem = new Item();
				newItem.Read(sequenceRead);
				m_Items.Add(newItem);
				}
			}

		public void Write(SQ outputSq)
			{
			foreach(Item item in m_Items)
				{
				item.Write(outputSq);
				}
			}

		public void Write(Sequence outputMsg)
			{
			SQ sq = new SQ(DicomTag.ReferencedVisitSequence);
			Write(sq);
			// Added even when no items exist, so the message then holds an empty sequence element
			// with this tag.
			outputMsg.Add(sq,Sequence.DupFlag.Replace);
			}

		/// <summary>
		/// Appends copies after the target's current items and returns the target, which Copy uses
		/// with a new collection.
		/// </summary>
		public Collection CopyTo(Collection to)
			{
			foreach(Item item in m_Items)
				{
				to.m_Items.Add(item.Copy());
				}

			return(to);
			}

		public Collection Copy()
			{
			return(CopyTo(new Collection()));
			}

		public void Clear()
			{
			m_Items.Clear();
			}

		public Enumerator GetEnumerator()
			{
			return(new Enumerator(this));
			}

		#endregion

		#endregion

		#region Nested

		/// <summary>
		/// Enumerator found by foreach through the GetEnumerator pattern. It works on the live
		/// collection, and each MoveNext compares against the current Count.
		/// </summary>
		public class Enumerator
			{
			#region Fields

			private int nIndex;
			private Collection m_Collection;

			#endregion

			#region Constructors

			public Enumerator(Collection collection)
				{
				m_Collection = collection;
				// Starts before the first item. Current before the first MoveNext, or after
				// MoveNext returns false, hits the range check and throws.
				nIndex = -1;
				}

			#endregion

			#region Methods

			public bool MoveNext()
				{
				nIndex++;
				return(nIndex < m_Collection.Count);
				}

			#endregion

			#region Properties

			public Item Current
				{
				get
					{
					return(m_Collection[nIndex]);
					}

				}

			#endregion

			}

		#endregion

		}

	}
