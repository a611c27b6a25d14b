/*
 * Keeps the ordered items of the Referenced Series Sequence nested inside each Referenced Image
 * Evidence item, and converts them to and from the SQ element with tag 0x00081115. Read makes one
 * Item per nested Sequence of an incoming SQ. Write(Sequence) creates a new SQ, has each Item open
 * and fill its own nested item there, and adds the SQ to the enclosing message.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System;
using System.Collections;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence
{
	/// <summary>
	/// Referenced Series Sequenceのアイテム群
	/// </summary>
	public class Collection
	{

		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Consulted by the enclosing evidence item's DoWrite. With the default Optional, a
		/// collection of zero items is not written at all.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Optional;
		/// <summary>
		/// Referenced Series Sequenceアイテムの指定されたインデックスの値を設定する
		/// </summary>
		public Item this[int index]
		{
			get {
				// The getter and setter use the same bounds, 0 through Count - 1, so an empty
				// collection rejects every index, including 0.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, msg);
				}
				return (Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, msg);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// ReferencedSeriesSequenceのMandatory属性
		/// </summary>
		public Mandatories Mandatory {
			get { return m_Mandatory;           }
			set { m_Mandatory = value;           }
		}
		/// <summary>
		/// Referenced Series Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Referenced Series Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem</returns>
		public Item Append(Item value)
		{
			// Returns the very instance that was stored, so values set on it afterwards appear in
			// this collection.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Referenced Series Sequenceアイテム数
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
				s.Append(margin + "ReferencedSeriesSequence\r\n");
				int n = 0;
				foreach(Item item in m_Items) {
					s.Append(margin + "  Item " + n.ToString() + "\r\n");
					n++;
					// Each item's dump is indented four spaces deeper than the margin, under a
					// zero-based Item label.
					s.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return s.ToString();
			}
			catch (System.Exception exc) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, exc);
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
		/// 指定されたシーケンスデータエレメントからReferencedSeriesSequenceを読み込む
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence seq in inputSq) {
				Item item = new Item();
				item.Read(seq);
				// Each new Item is filled before it is added, and items land after any already
				// present.
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// ReferencedSeriesSequenceを指定されたシーケンスデータエレメントオブジェクトに書き出す
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// ReferencedSeriesSequenceを指定されたMessageに書き出す
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ childSq = new SQ(0x00081115);
			Write(childSq);
			outputMsg.Add(childSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// ReferencedSeriesSequenceを指定された新オブジェクトにコピーする
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items) {
				// Item.Copy returns object, which ArrayList accepts as is. The copies go after the
				// target's existing items, and Mandatory is not copied.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// ReferencedSeriesSequenceを指定したをコピーする
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		/// <summary>
		/// ReferencedSeriesSequenceをすべて未設定（Empty）状態にする
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Referenced Series SequenceをforeachでEnumerateするときに利用する
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#region Innser Enumerator Class

		/// <summary>
		/// インナークラス、Referenced Series SequenceをGetEnumeratorで取得し、順次参照するのに使用する
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// -1 places the cursor before the first item, so the first MoveNext moves it to
				// index 0.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Reads Count anew on every step, so an item appended during enumeration is still
				// reached.
				return (nIndex < m_Collection.Count);
			}
			public Item Current {
				get { return m_Collection[nIndex]; }
			}
		}

		#endregion
	}
}
