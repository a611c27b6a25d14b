/*
 * Models one item of the Referenced Image Evidence Sequence: a Study Instance UID element plus a
 * nested Referenced Series Sequence collection, both created by the constructor. Read walks the
 * groups of a nested Sequence and routes group 0x0020 and group 0x0008 elements into these fields,
 * ignoring every other group. DoWrite sends them back into a message, each one subject to its
 * Mandatory setting. Write(SQ) is the entry the parent collection uses: it first opens a new item
 * in the SQ and then calls DoWrite on it.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence
{
	/// <summary>
	/// アイテム
	/// </summary>
	public class Item : ItemBase
	{
		private UI m_StudyInstanceUID                                                                       ;
		private Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Collection m_ReferencedSeriesSequence;
		/// <summary>
		/// Study Instance UID
		/// </summary>
		public UI StudyInstanceUID {
			get { return m_StudyInstanceUID; }
		}
		/// <summary>
		/// Study Instance UIDにセットする
		/// </summary>
		/// <param name="value">設定値</value>
		public void Set_StudyInstanceUID(string value)
		{
			// Empty followed by Count = 1 discards earlier values, so after the call the element
			// holds exactly this one value.
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		/// <summary>
		/// Study Instance UIDResに取得する。データがない場合引数で指定された値をResultに返す
		/// </summary>
		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			if (m_StudyInstanceUID.Count == 0)
				return defaultValue;
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		/// Study Instance UIDResに取得する。データがない場合Exceptionを発生する
		/// </summary>
		public string GetFirst_StudyInstanceUID()
		{
			if (m_StudyInstanceUID.Count == 0)
				throw new System.ApplicationException("StudyInstanceUID is empty");
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		/// Referenced Series Sequence collection
		/// </summary>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Collection ReferencedSeriesSequence {
			get { return m_ReferencedSeriesSequence; }
		}
		/// <summary>
		/// Referenced Series Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem/returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Item GetAppend_ReferencedSeriesSequence()
		{
			// Creates an item only when the collection is empty. Later calls return the same first
			// item rather than adding another.
			if (m_ReferencedSeriesSequence.Count == 0)
				m_ReferencedSeriesSequence.Append();
			return m_ReferencedSeriesSequence[0];
		}
		/// <summary>
		/// Referenced Series Sequenceに取得する。データがない場合Exceptionを発生する
		/// </summary>
		/// <returns>読み込んだデータ</returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence()
		{
			if (m_ReferencedSeriesSequence.Count == 0)
				throw new System.ApplicationException("ReferencedSeriesSequence is empty");
			return m_ReferencedSeriesSequence[0];
		}
		/// <summary>
		/// Referenced Series Sequenceに取得する。データがなければ引数で指定された値が返る
		/// </summary>
		/// <param name="defaultValue">データがない場合返る値</param>
		/// <returns>読み込んだデータ</returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Item GetFirst_ReferencedSeriesSequence(Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Item defaultValue)
		{
			if (m_ReferencedSeriesSequence.Count == 0)
				return defaultValue;
			return m_ReferencedSeriesSequence[0];
		}
		/// <summary>
		/// アイテムにタグで指定された属性を生成する
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			m_StudyInstanceUID = new UI(0x0020000D);
			// Even as Req, DoWrite leaves this element out while it holds no value; only ReqEmpty
			// is written empty.
			m_StudyInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedSeriesSequence = new Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.Collection();
		}

		/// <summary>
		/// 引数で指定されたシーケンスデータエレメントにアイテムとして追加する
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem(); //Itemを生成する;
			DoWrite(outputMsg);
		}

		/// <summary>
		/// ダンプ用文字列を返す
		/// </summary>
		/// <param name="margin">各行pre-fix用文字列</param>
		/// <returns>ダンプ用文字列</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Item全体を指定された新オブジェクトにコピーする
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Replaces the target's element and nested collection outright instead of merging into
			// them. The nested collection is copied item by item through its own Copy.
			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy()                                   ;
			to.m_ReferencedSeriesSequence = m_ReferencedSeriesSequence.Copy(); //Sequence Objectのコピー
			return to;
		}
		/// <summary>
		/// Item全体のコピーを作成する
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers other than the parent collection need a cast back to
			// Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// DICOM Messageへの書き出し
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Worked case: with Mandatory Req and Count 0 the element is skipped. After
			// Set_StudyInstanceUID, Count is 1 and the element is written. DontSend keeps it out
			// even when it has a value. The nested sequence follows the same rule, using its
			// collection's Mandatory.
			if (m_StudyInstanceUID.Mandatory != Mandatories.DontSend && (m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0))
				outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
			if (m_ReferencedSeriesSequence.Mandatory != Mandatories.DontSend && (m_ReferencedSeriesSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSeriesSequence.Count > 0))
					m_ReferencedSeriesSequence.Write(outputMsg);
		}

		private void ReadGroup0020(Group group)
		{
			foreach(DataElementBase de in group) {
				switch (de.Tag.Element) {
					case 0x000D:
					SetDataElement(ref m_StudyInstanceUID, de, typeof(UI));
						break;
				}
			}
		}
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group) {
				ushort element = de.Tag.Element;
				// Only element 0x1115 that actually arrived as an SQ is read, and its items are
				// appended to the existing nested collection.
				if (element == 0x1115 && de is SQ)
					m_ReferencedSeriesSequence.Read((SQ)de);
			}
		}
		/// <summary>
		/// 引数で指定されたシーケンスからItemを読み込む
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Groups are routed by number, and unmatched elements in a routed group are skipped,
			// so unknown data in the input is dropped without error.
			foreach(Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0020:
						ReadGroup0020(group);
						break;
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// 属性にMandatoryが指定され、かつ未設定のものがないか調べる
		/// </summary>
		public void Validate()
		{
			// Checks the element's value count, then recurses into every nested series item.
			m_StudyInstanceUID.ValidateCount();
			m_ReferencedSeriesSequence.Validate();
		}
	}
}
