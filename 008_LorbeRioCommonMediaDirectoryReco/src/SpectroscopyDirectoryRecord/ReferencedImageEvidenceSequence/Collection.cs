/*
 * Holds the ordered items of one nested sequence and converts them to and from the SQ data element
 * with tag 0x00089092. Read turns each nested Sequence of an incoming SQ into a new Item and
 * appends it. Write(Sequence) builds a fresh SQ, lets every Item add its own nested item to it,
 * and places that SQ in the parent message. Validate, Dump and CopyTo walk the same list in order.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System;
using System.Collections;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence
{
	/// <summary>
	/// Referenced Image Evidence Sequenceのアイテム群
	/// </summary>
	public class Collection
	{

		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Optional and is read by the owning Item's DoWrite. DontSend keeps the sequence
		/// out, ReqEmpty writes it even with no items, and any other value writes it only when
		/// Count is above zero. CopyTo does not carry this value over to the target.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Optional;
		/// <summary>
		/// Referenced Image Evidence Sequenceアイテムの指定されたインデックスの値を設定する
		/// </summary>
		public Item this[int index]
		{
			get {
				// Valid indices are 0 to Count - 1. With 3 items, index 3 or -1 throws
				// ArgumentOutOfRangeException carrying the bad index.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageEvidenceSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, msg);
				}
				return (Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageEvidenceSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, msg);
				}
				// The setter only replaces an existing slot and never grows the list, so new items
				// must go through Append.
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// ReferencedImageEvidenceSequenceのMandatory属性
		/// </summary>
		public Mandatories Mandatory {
			get { return m_Mandatory;           }
			set { m_Mandatory = value;           }
		}
		/// <summary>
		/// Referenced Image Evidence Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Referenced Image Evidence Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem</returns>
		public Item Append(Item value)
		{
			// Returns the same instance that was stored, not a copy, so values the caller sets on
			// it show up in this collection.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Referenced Image Evidence Sequenceアイテム数
		/// </summary>
		public int Count {
			get { return m_Items.Count;					}
		}
		/// <summary>
		/// ダンプ用文字列を返す。
		/// </summary>
		/// <param name="margin">各行がpreになる文字列</param>
		/// <returns>ダンプした文字列</returns>
		public string Dump(string margin)
		{
			try {
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.Append(margin + "ReferencedImageEvidenceSequence\r\n");
				int n = 0;
				foreach(Item item in m_Items) {
					s.Append(margin + "  Item " + n.ToString() + "\r\n");
					n++;
					s.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return s.ToString();
			}
			catch (System.Exception exc) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, exc);
				// Any exception while building the text is logged when Error level is enabled and
				// replaced by this marker, so Dump does not throw.
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// 属性にMandatoryが指定され、かつ未設定のものがないか調べる
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for(int i=0; i < nCount; i++) this[i].Validate();
		}
		/// <summary>
		/// 指定されたシーケンスデータエレメントからReferencedImageEvidenceSequenceを読み込む
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Items read here are added after any items already held, so reading into a non-empty
			// collection keeps the old items in front.
			foreach(Sequence seq in inputSq) {
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// ReferencedImageEvidenceSequenceを指定されたシーケンスデータエレメントオブジェクトに書き出す
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// ReferencedImageEvidenceSequenceを指定されたMessageに書き出す
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call and filled item by item before it is added. With
			// zero items the message receives an empty SQ.
			SQ childSq = new SQ(0x00089092);
			Write(childSq);
			outputMsg.Add(childSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// ReferencedImageEvidenceSequenceを指定された新オブジェクトにコピーする
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// ReferencedImageEvidenceSequenceを指定したをコピーする
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		/// <summary>
		/// ReferencedImageEvidenceSequenceをすべて未設定（Empty）状態にする
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Referenced Image Evidence SequenceをforeachでEnumerateするときに利用する
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#region Innser Enumerator Class

		/// <summary>
		/// インナークラス、Referenced Image Evidence SequenceをGetEnumeratorで取得し、順次参照するのに使用する
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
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
			public Item Current {
				// Uses the checked indexer, so reading Current before the first MoveNext, or after
				// MoveNext returned false, throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		}

		#endregion
	}
}
