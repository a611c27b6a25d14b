/*
 * Keeps an ordered list of Item objects for the ConceptCodeSequence and converts between that list
 * and the DataElement sequence types. Read turns each item sequence of an incoming SQ into a new
 * Item and appends it. Write does the reverse: every Item adds its own entry to an SQ, and the
 * Sequence overload places that SQ under the ConceptCodeSequence tag. Copy, Validate and Dump walk
 * the same list in order and pass each step to the matching Item method.
 */
using LorbeRio.Logger;
using System;
using System.Collections;
using System.Text;



using CBO=LorbeRio.Common.Lib.DataElement.OB;
using CBOW=LorbeRio.Common.Lib.DataElement.OW;
using CSQ=LorbeRio.Common.Lib.DataElement.SQ;
using CAE=LorbeRio.Common.Lib.DataElement.AE;
using CCS=LorbeRio.Common.Lib.DataElement.CS;
using CPN=LorbeRio.Common.Lib.DataElement.PN;
using CLO=LorbeRio.Common.Lib.DataElement.LO;
using CST=LorbeRio.Common.Lib.DataElement.ST;
using CLT=LorbeRio.Common.Lib.DataElement.LT;
using CUT=LorbeRio.Common.Lib.DataElement.UT;
using CUI=LorbeRio.Common.Lib.DataElement.UI;
using CSH=LorbeRio.Common.Lib.DataElement.SH;
using CAS=LorbeRio.Common.Lib.DataElement.AS;
using CIS=LorbeRio.Common.Lib.DataElement.IS;
using CDS=LorbeRio.Common.Lib.DataElement.DS;
using CUS=LorbeRio.Common.Lib.DataElement.US;
using CFL=LorbeRio.Common.Lib.DataElement.FL;
using CFD=LorbeRio.Common.Lib.DataElement.FD;
using CSL=LorbeRio.Common.Lib.DataElement.SL;
using CSS=LorbeRio.Common.Lib.DataElement.SS;
using CUL=LorbeRio.Common.Lib.DataElement.UL;
using CDA=LorbeRio.Common.Lib.DataElement.DA;
using CDT=LorbeRio.Common.Lib.DataElement.DT;
using CTM=LorbeRio.Common.Lib.DataElement.TM;

using CodeValue=LorbeRio.Common.Lib.DataElement.SH;
using CodingSchemeDesignator=LorbeRio.Common.Lib.DataElement.SH;
using CodingSchemeVersion=LorbeRio.Common.Lib.DataElement.SH;
using CodeMeaning=LorbeRio.Common.Lib.DataElement.LO;
using ContextIdentifier=LorbeRio.Common.Lib.DataElement.CS;
using MappingResource=LorbeRio.Common.Lib.DataElement.CS;
using ContextGroupVersion=LorbeRio.Common.Lib.DataElement.DT;
using ContextGroupExtensionFlag=LorbeRio.Common.Lib.DataElement.CS;
using ContextGroupLocalVersion=LorbeRio.Common.Lib.DataElement.DT;
using ContextGroupExtensionCreatorUID=LorbeRio.Common.Lib.DataElement.UI;



namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Only existing slots can be read or replaced, so the index must lie in 0..Count-1. For
		/// example, with 3 items index 3 throws ArgumentOutOfRangeException. The setter therefore
		/// cannot grow the list; use Append for that.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (0 > index || index >= m_Items.Count)
				{
					string sMessage = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, sMessage);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (0 > index || index >= m_Items.Count)
				{
					string sMessage = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, sMessage);
				}
				else
					m_Items[index] = value;
			}
		}
	
		/// <summary> Gets or sets the mandatory flag </summary>
		/// <value> Mandatories </value>
		public DataElement.Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set{m_Mandatory = value;}
		}

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified. Copy and CopyTo never carry it over to the target collection.
		/// </summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Creates an empty Item, appends it and returns it so the caller can fill its fields in
		/// place.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Adds the given instance itself, not a copy, at the end of the list and returns it. Later
		/// changes to that object show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get{return m_Items.Count;}
		}
		
		/// <summary>
		/// Gets a string dump of this object
		/// </summary>
		/// <param name="margin">Margin to dump the element at</param>
		/// <returns>String containing the dump</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ConceptCodeSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					// Item headings are numbered from 0 in list order. With margin "" the heading
					// reads "  Item 0", and the item text follows a two-space prefix with a
					// four-space margin passed down.
					sb.Append(margin + "  Item " + i + "\r\n");
					++i;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				string sDump = sb.ToString();
				return sDump;
			}
			catch (Exception e)
			{
				// An exception raised while building the text is logged when Error level is
				// enabled, and the caller gets a fixed error string instead of the exception.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				string sError = "*** Dump Error ***";
				return sError;
			}
		}
		
		/// <summary>
		/// Checks every item in index order through the indexer; an empty collection does nothing.
		/// </summary>
		public void Validate()
		{
			int nItemCount = m_Items.Count;
			for(int i=0;i<nItemCount;++i)
				this[i].Validate();
		}

		/// <summary>
		/// Appends to the items already held rather than replacing them, so reading into a
		/// non-empty collection keeps the old items ahead of the new ones. Call Clear first for a
		/// fresh load.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			foreach (DataElement.Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}

		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>
		/// Builds a new SQ tagged ConceptCodeSequence, fills it in list order and adds it to
		/// outputMsg with DupFlag.Replace. An empty collection still adds an SQ with no items.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq = new DataElement.SQ(DataElement.DicomTag.ConceptCodeSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
		}
		
		/// <summary>
		/// Appends copies made by Item.Copy to the end of the target without clearing it, then
		/// returns the target so calls can be chained.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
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

		/// <summary>
		/// Does not implement IEnumerator; foreach finds MoveNext and Current by name.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
	
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item so that the first MoveNext lands on index 0.
				nIndex = -1;
			}
	
			public bool MoveNext()
			{
				// Count is read on every call, so items appended during a loop are visited.
				// Reading Current before the first MoveNext or past the end goes through the
				// indexer and throws ArgumentOutOfRangeException.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current {get{return m_Collection[nIndex];}}
		}
	}
}
