/*
 * Models one series entry in the evidence structure: Series Instance UID, Retrieve AE Title,
 * Storage Media File-set ID and UID, plus a nested Referenced SOP Sequence collection, all created
 * with their tags and Mandatory values by the constructor. Each element has a setter that replaces
 * all its values with one, and two first-value getters: one returns a default and one throws when
 * empty. Read routes groups 0x0020, 0x0008 and 0x0088 of a nested Sequence to the matching fields.
 * DoWrite puts back only the elements that their Mandatory setting and value count allow, and
 * Write(SQ) first opens a new item in the parent SQ.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence
{
	/// <summary>
	/// アイテム
	/// </summary>
	public class Item : ItemBase
	{
		private UI m_SeriesInstanceUID                                                                      ;
		private AE m_RetrieveAETitle                                                                        ;
		private SH m_StorageMediaFileSetID                                                                  ;
		private UI m_StorageMediaFileSetUID                                                                 ;
		private Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
		/// <summary>
		/// Series Instance UID
		/// </summary>
		public UI SeriesInstanceUID {
			get { return m_SeriesInstanceUID; }
		}
		/// <summary>
		/// Series Instance UIDにセットする
		/// </summary>
		/// <param name="value">設定値</value>
		public void Set_SeriesInstanceUID(string value)
		{
			// Empty clears any earlier values before Count is set to 1, so a value read from input
			// with several entries is cut down to just this one.
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0] = value;
		}
		/// <summary>
		/// Series Instance UIDResに取得する。データがない場合引数で指定された値をResultに返す
		/// </summary>
		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			// Count 0 is the only case that falls back to the default. An element holding values
			// returns entry 0 even if more entries follow.
			if (m_SeriesInstanceUID.Count == 0)
				return defaultValue;
			return m_SeriesInstanceUID[0];
		}
		/// <summary>
		/// Series Instance UIDResに取得する。データがない場合Exceptionを発生する
		/// </summary>
		public string GetFirst_SeriesInstanceUID()
		{
			// Throws ApplicationException instead of returning a default; use the overload taking
			// a default when the element may be unset.
			if (m_SeriesInstanceUID.Count == 0)
				throw new System.ApplicationException("SeriesInstanceUID is empty");
			return m_SeriesInstanceUID[0];
		}
		/// <summary>
		/// Retrieve AE Title
		/// </summary>
		public AE RetrieveAETitle {
			get { return m_RetrieveAETitle; }
		}
		/// <summary>
		/// Retrieve AE Titleにセットする
		/// </summary>
		/// <param name="value">設定値</value>
		public void Set_RetrieveAETitle(string value)
		{
			m_RetrieveAETitle.Empty();
			m_RetrieveAETitle.Count = 1;
			m_RetrieveAETitle[0] = value;
		}
		/// <summary>
		/// Retrieve AE TitleResに取得する。データがない場合引数で指定された値をResultに返す
		/// </summary>
		public string GetFirst_RetrieveAETitle(string defaultValue)
		{
			if (m_RetrieveAETitle.Count == 0)
				return defaultValue;
			return m_RetrieveAETitle[0];
		}
		/// <summary>
		/// Retrieve AE TitleResに取得する。データがない場合Exceptionを発生する
		/// </summary>
		public string GetFirst_RetrieveAETitle()
		{
			if (m_RetrieveAETitle.Count == 0)
				throw new System.ApplicationException("RetrieveAETitle is empty");
			return m_RetrieveAETitle[0];
		}
		/// <summary>
		/// Storage Media File-set ID
		/// </summary>
		public SH StorageMediaFileSetID {
			get { return m_StorageMediaFileSetID; }
		}
		/// <summary>
		/// Storage Media File-set IDにセットする
		/// </summary>
		/// <param name="value">設定値</value>
		public void Set_StorageMediaFileSetID(string value)
		{
			m_StorageMediaFileSetID.Empty();
			m_StorageMediaFileSetID.Count = 1;
			m_StorageMediaFileSetID[0] = value;
		}
		/// <summary>
		/// Storage Media File-set IDResに取得する。データがない場合引数で指定された値をResultに返す
		/// </summary>
		public string GetFirst_StorageMediaFileSetID(string defaultValue)
		{
			if (m_StorageMediaFileSetID.Count == 0)
				return defaultValue;
			return m_StorageMediaFileSetID[0];
		}
		/// <summary>
		/// Storage Media File-set IDResに取得する。データがない場合Exceptionを発生する
		/// </summary>
		public string GetFirst_StorageMediaFileSetID()
		{
			if (m_StorageMediaFileSetID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetID is empty");
			return m_StorageMediaFileSetID[0];
		}
		/// <summary>
		/// Storage Media File-set UID
		/// </summary>
		public UI StorageMediaFileSetUID {
			get { return m_StorageMediaFileSetUID; }
		}
		/// <summary>
		/// Storage Media File-set UIDにセットする
		/// </summary>
		/// <param name="value">設定値</value>
		public void Set_StorageMediaFileSetUID(string value)
		{
			m_StorageMediaFileSetUID.Empty();
			m_StorageMediaFileSetUID.Count = 1;
			m_StorageMediaFileSetUID[0] = value;
		}
		/// <summary>
		/// Storage Media File-set UIDResに取得する。データがない場合引数で指定された値をResultに返す
		/// </summary>
		public string GetFirst_StorageMediaFileSetUID(string defaultValue)
		{
			if (m_StorageMediaFileSetUID.Count == 0)
				return defaultValue;
			return m_StorageMediaFileSetUID[0];
		}
		/// <summary>
		/// Storage Media File-set UIDResに取得する。データがない場合Exceptionを発生する
		/// </summary>
		public string GetFirst_StorageMediaFileSetUID()
		{
			if (m_StorageMediaFileSetUID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetUID is empty");
			return m_StorageMediaFileSetUID[0];
		}
		/// <summary>
		/// Referenced SOP Sequence collection
		/// </summary>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection ReferencedSOPSequence {
			// Returns the live collection, so appending through it changes what DoWrite later
			// writes.
			get { return m_ReferencedSOPSequence; }
		}
		/// <summary>
		/// Referenced SOP Sequenceに追加する
		/// </summary>
		/// <returns>追加されたItem/returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
		{
			// Appends a new empty SOP item only when none exists, then returns index 0, so calling
			// it twice yields the same item.
			if (m_ReferencedSOPSequence.Count == 0)
				m_ReferencedSOPSequence.Append();
			return m_ReferencedSOPSequence[0];
		}
		/// <summary>
		/// Referenced SOP Sequenceに取得する。データがない場合Exceptionを発生する
		/// </summary>
		/// <returns>読み込んだデータ</returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
		{
			if (m_ReferencedSOPSequence.Count == 0)
				throw new System.ApplicationException("ReferencedSOPSequence is empty");
			return m_ReferencedSOPSequence[0];
		}
		/// <summary>
		/// Referenced SOP Sequenceに取得する。データがなければ引数で指定された値が返る
		/// </summary>
		/// <param name="defaultValue">データがない場合返る値</param>
		/// <returns>読み込んだデータ</returns>
		public Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item defaultValue)
		{
			if (m_ReferencedSOPSequence.Count == 0)
				return defaultValue;
			return m_ReferencedSOPSequence[0];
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
			m_SeriesInstanceUID = new UI(0x0020000E);
			// Req for the series UID, yet DoWrite still omits it while it has no value.
			m_SeriesInstanceUID.Mandatory = Mandatories.Req;
			// Retrieve AE Title and both Storage Media File-set elements are Optional, so DoWrite
			// leaves each of them out until it has a value.
			m_RetrieveAETitle = new AE(0x080054);
			m_RetrieveAETitle.Mandatory = Mandatories.Optional;
			m_StorageMediaFileSetID = new SH(0x00880130);
			m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
			m_StorageMediaFileSetUID = new UI(0x00880140);
			m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
			// DoWrite reads this collection's own Mandatory, which Create does not set.
			m_ReferencedSOPSequence = new Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection();
		}

		/// <summary>
		/// 引数で指定されたシーケンスデータエレメントにアイテムとして追加する
		/// </summary>
		public void Write(SQ outputSq)
		{
			// The parent collection calls this once per item, so each Item fills its own item
			// obtained from AddItem.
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
			// The target's five fields are reassigned rather than filled. The element objects the
			// target's constructor made are dropped, and references taken earlier from its getters
			// no longer match its fields.
			to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy()                                 ;
			to.m_RetrieveAETitle = (AE)m_RetrieveAETitle.Copy()                                     ;
			to.m_StorageMediaFileSetID = (SH)m_StorageMediaFileSetID.Copy()                         ;
			to.m_StorageMediaFileSetUID = (UI)m_StorageMediaFileSetUID.Copy()                       ;
			to.m_ReferencedSOPSequence = m_ReferencedSOPSequence.Copy(); //Sequence Objectのコピー
			return to;
		}
		/// <summary>
		/// Item全体のコピーを作成する
		/// </summary>
		public object Copy()
		{
			// A new Item is built first, so its constructor's elements exist and are then replaced
			// by CopyTo.
			return CopyTo(new Item());
		}

		/// <summary>
		/// DICOM Messageへの書き出し
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Elements are added in field order, each only if Mandatory is not DontSend and either
			// Mandatory is ReqEmpty or Count is above zero. Example: a fresh item with only
			// Set_SeriesInstanceUID called writes just the series UID. Switching
			// StorageMediaFileSetID to ReqEmpty adds it with no value. The SOP sequence is written
			// only when it holds items or its collection is ReqEmpty.
			if (m_SeriesInstanceUID.Mandatory != Mandatories.DontSend && (m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty || m_SeriesInstanceUID.Count > 0))
				outputMsg.Add(m_SeriesInstanceUID, Sequence.DupFlag.Replace);
			if (m_RetrieveAETitle.Mandatory != Mandatories.DontSend && (m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty || m_RetrieveAETitle.Count > 0))
				outputMsg.Add(m_RetrieveAETitle, Sequence.DupFlag.Replace);
			if (m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend && (m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetID.Count > 0))
				outputMsg.Add(m_StorageMediaFileSetID, Sequence.DupFlag.Replace);
			if (m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend && (m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty || m_StorageMediaFileSetUID.Count > 0))
				outputMsg.Add(m_StorageMediaFileSetUID, Sequence.DupFlag.Replace);
			if (m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend && (m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPSequence.Count > 0))
					m_ReferencedSOPSequence.Write(outputMsg);
		}

		private void ReadGroup0020(Group group)
		{
			foreach(DataElementBase de in group) {
				switch (de.Tag.Element) {
					case 0x000E:
					SetDataElement(ref m_SeriesInstanceUID, de, typeof(UI));
						break;
				}
			}
		}
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase de in group) {
				switch (de.Tag.Element) {
					// Element 0x0054 in group 0x0008 goes to the Retrieve AE Title field, matching
					// the tag given to it in Create.
					case 0x0054:
					SetDataElement(ref m_RetrieveAETitle, de, typeof(AE));
						break;
					case 0x1199:
						// The SOP sequence is read only when this element arrived as an SQ; any
						// other element type with this tag is skipped. Items read are appended to
						// the ones already held.
						if (de is SQ)
							m_ReferencedSOPSequence.Read((SQ)de);
						break;
				}
			}
		}
		private void ReadGroup0088(Group group)
		{
			// Group 0x0088 carries both Storage Media File-set elements, and each is handed to
			// SetDataElement with its expected element type.
			foreach(DataElementBase de in group) {
				switch (de.Tag.Element) {
					case 0x0130:
					SetDataElement(ref m_StorageMediaFileSetID, de, typeof(SH));
						break;
					case 0x0140:
					SetDataElement(ref m_StorageMediaFileSetUID, de, typeof(UI));
						break;
				}
			}
		}
		/// <summary>
		/// 引数で指定されたシーケンスからItemを読み込む
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg) {
				// Only three groups are routed. Elements in any other group, and unmatched
				// elements within these three, are ignored.
				switch (group.GroupNumber) {
					case 0x0020:
						ReadGroup0020(group);
						break;
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0088:
						ReadGroup0088(group);
						break;
				}
			}
		}

		/// <summary>
		/// 属性にMandatoryが指定され、かつ未設定のものがないか調べる
		/// </summary>
		public void Validate()
		{
			// Checks each element's value count, then recurses into every SOP item through the
			// collection's Validate.
			m_SeriesInstanceUID.ValidateCount();
			m_RetrieveAETitle.ValidateCount();
			m_StorageMediaFileSetID.ValidateCount();
			m_StorageMediaFileSetUID.ValidateCount();
			m_ReferencedSOPSequence.Validate();
		}
	}
}
