/*
 * Keeps the items of one sequence element in an ordered ArrayList and moves them between that list
 * and the library's SQ and Sequence types. Read turns each nested Sequence into a new Item. Write
 * has each Item add itself to an SQ. Validate and Dump pass through to each Item in list order.
 */
using System;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using System.Text;
namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence {
	public class Collection {
		// All Items
		ArrayList m_Items=new ArrayList();

		// Module mandatory state.
		private Mandatories m_Mandatory=Mandatories.Unspecified;
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory=value; }
		}


		// Item enumerator
		public class Enumerator {
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection=collection;
				// Starts before the first item, so Current is valid only after MoveNext has
				// returned true; reading it earlier hits the indexer's range check and throws.
				nIndex=-1;
			}
			public bool MoveNext() {
				nIndex++;
				// Count is read on each call, so items appended during a loop are also visited.
				return (nIndex<m_Collection.Count);
			}
			public Item Current {
				get {
					return m_Collection[nIndex];
				}
			}
		} // Enumerator

		public Item this[int index] {
			get {
				if(index<0||index>=m_Items.Count) {
					string txt=String.Format("Sequence AnatomicRegionSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,txt);
				}
				return (Item)m_Items[index];
			}
			// The setter only replaces an existing slot; an index equal to Count throws, so new
			// items must go through Append.
			set {
				if(index<0||index>=m_Items.Count) {
					string txt=String.Format("Sequence AnatomicRegionSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,txt);
				}
				m_Items[index]=value;
			}
		}

		// Append a new item, return it
		public Item Append() {
			Item newItem=new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Stores the given instance itself and returns it, so later changes made through either
		/// reference show in the collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		// Dump
		public string Dump(string margin) {
			try {
				StringBuilder sb=new StringBuilder();
				sb.Append(margin+"AnatomicRegionSequence\r\n");
				int nCount=0;
				foreach(Item item in m_Items) {
					sb.Append(margin+"  Item "+nCount.ToString()+"\r\n");
					nCount++;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			} catch(Exception e) {
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)){
					LogMsg.Error(LogInfo.Subsystem,e);
				}
				return "*** Dump Error ***";
			}
		}	// Dump



		// validate all elements
		public void Validate() {
			int N=m_Items.Count;
			for(int i=0;i<N;i++) {
				this[i].Validate();
			}
		} // Validate

		// Read all items of the sequence, fill collection as required.
		public void Read(SQ inputSq) {
			// Existing items are kept, so reading into a non-empty collection appends after them.
			foreach(Sequence sq in inputSq) {
				Item newItem=new Item();
				newItem.Read(sq);
				m_Items.Add(newItem);
			}
		}	// Read(SQ)

		// write to sequence
		public void Write(SQ outputSq) {
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		} // Write(SQ)

		public void Write(Sequence outputMsg) {
			// Builds a fresh SQ with this collection's fixed tag; Replace swaps out any element
			// with that tag already in the message.
			SQ outputSq=new SQ((DicomTag)0x00082218u);
			Write(outputSq);
			outputMsg.Add(outputSq,Sequence.DupFlag.Replace);
		}// Write(Sequence)

		/// <summary>
		/// Appends copies to whatever to already holds and returns to; only the items are copied,
		/// not Mandatory.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach(Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		} // CopyTo

		public Collection Copy() {
			return CopyTo(new Collection());
		} // Copy
		
		public void Clear(){
			m_Items.Clear();
		}
		public Enumerator GetEnumerator() { return new Enumerator(this); }

 
	}	// class Collection


} // namespace
