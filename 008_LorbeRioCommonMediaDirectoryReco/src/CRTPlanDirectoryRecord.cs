/*
 * Holds the RT plan entry of a DICOM directory as five typed data elements and moves them into and
 * out of a Sequence. The constructor builds the elements through Create, then Read fills them from
 * the matching groups of an incoming Sequence, and DoWrite writes them back under their Mandatory
 * rules. The Set_ and GetFirst_ accessors treat each element as single-valued: Set_ clears the
 * element and stores one value at index 0, and GetFirst_ returns index 0, or else the default or
 * an ApplicationException when the element is empty. Copy, Validate and Dump handle the base
 * record first or alongside, then the five elements in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;
//
using LorbeRio.Common.Lib.DataElement;
//
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords {

  /// <summary>
  /// DICOM DIRECTORY レコード種類：RTプラン
  /// </summary>
  public class CRTPlanDirectoryRecord : DirectoryRecordBase {
    #region Element
    /// <summary>Specific Character Set</summary>
    private CS m_SpecificCharacterSet;
    /// <summary>Specific Character Set: GET</summary>
    public CS SpecificCharacterSet { get { return m_SpecificCharacterSet; } }
    /// <summary>Specific Character Set: SET</summary>
    public void Set_SpecificCharacterSet(string value) { m_SpecificCharacterSet.Empty(); m_SpecificCharacterSet.Count = 1; m_SpecificCharacterSet[0] = value; }
    /// <summary>Specific Character Set: GET FIRST</summary>
    public string GetFirst_SpecificCharacterSet(string defaultValue) { return (m_SpecificCharacterSet.Count == 0) ? defaultValue : m_SpecificCharacterSet[0]; }
    /// <summary>Specific Character Set: GET FIRST</summary>
    public string GetFirst_SpecificCharacterSet() { if (m_SpecificCharacterSet.Count == 0) throw new System.ApplicationException("SpecificCharacterSet is empty"); return m_SpecificCharacterSet[0]; }

    /// <summary>Instance Number</summary>
    private IS m_InstanceNumber;
    /// <summary>Instance Number: GET</summary>
    public IS InstanceNumber { get { return m_InstanceNumber; } }
    /// <summary>Instance Number: SET</summary>
    public void Set_InstanceNumber(string value) { m_InstanceNumber.Empty(); m_InstanceNumber.Count = 1; m_InstanceNumber[0] = value; }
    /// <summary>Instance Number: GET FIRST</summary>
    public string GetFirst_InstanceNumber(string defaultValue) { return (m_InstanceNumber.Count == 0) ? defaultValue : m_InstanceNumber[0]; }
    /// <summary>Instance Number: GET FIRST</summary>
    public string GetFirst_InstanceNumber() { if (m_InstanceNumber.Count == 0) throw new System.ApplicationException("InstanceNumber is empty"); return m_InstanceNumber[0]; }

    /// <summary>RT Plan Label</summary>
    private SH m_RTPlanLabel;
    /// <summary>RT Plan Label: GET</summary>
    public SH RTPlanLabel { get { return m_RTPlanLabel; } }
    /// <summary>RT Plan Label: SET</summary>
    public void Set_RTPlanLabel(string value) { m_RTPlanLabel.Empty(); m_RTPlanLabel.Count = 1; m_RTPlanLabel[0] = value; }
    /// <summary>RT Plan Label: GET FIRST</summary>
    public string GetFirst_RTPlanLabel(string defaultValue) { return (m_RTPlanLabel.Count == 0) ? defaultValue : m_RTPlanLabel[0]; }
    /// <summary>RT Plan Label: GET FIRST</summary>
    public string GetFirst_RTPlanLabel() { if (m_RTPlanLabel.Count == 0) throw new System.ApplicationException("RTPlanLabel is empty"); return m_RTPlanLabel[0]; }

    /// <summary>RT Plan Date</summary>
    private DA m_RTPlanDate;
    /// <summary>RT Plan Date: GET</summary>
    public DA RTPlanDate { get { return m_RTPlanDate; } }
    /// <summary>RT Plan Date: SET</summary>
    public void Set_RTPlanDate(DicomDateTime value) { m_RTPlanDate.Empty(); m_RTPlanDate.Count = 1; m_RTPlanDate[0] = value; }
    /// <summary>RT Plan Date: GET FIRST</summary>
    public DicomDateTime GetFirst_RTPlanDate(DicomDateTime defaultValue) { return (m_RTPlanDate.Count == 0) ? defaultValue : m_RTPlanDate[0]; }
    /// <summary>RT Plan Date: GET FIRST</summary>
    public DicomDateTime GetFirst_RTPlanDate() { if (m_RTPlanDate.Count == 0) throw new System.ApplicationException("RTPlanDate is empty"); return m_RTPlanDate[0]; }

    /// <summary>RT Plan Time</summary>
    private TM m_RTPlanTime;
    /// <summary>RT Plan Time: GET</summary>
    public TM RTPlanTime { get { return m_RTPlanTime; } }
    /// <summary>RT Plan Time: SET</summary>
    public void Set_RTPlanTime(DicomDateTime value) { m_RTPlanTime.Empty(); m_RTPlanTime.Count = 1; m_RTPlanTime[0] = value; }
    /// <summary>RT Plan Time: GET FIRST</summary>
    public DicomDateTime GetFirst_RTPlanTime(DicomDateTime defaultValue) { return (m_RTPlanTime.Count == 0) ? defaultValue : m_RTPlanTime[0]; }
    /// <summary>RT Plan Time: GET FIRST</summary>
    public DicomDateTime GetFirst_RTPlanTime() { if (m_RTPlanTime.Count == 0) throw new System.ApplicationException("RTPlanTime is empty"); return m_RTPlanTime[0]; }
    #endregion

    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CRTPlanDirectoryRecord()
      : base("RT PLAN") {
      // Create must run here, because every accessor, Read and DoWrite use the element fields,
      // which are null until Create assigns them.
      Create();
    }

    /// <summary>
    /// 各要素を生成する
    /// </summary>
    private void Create() {
      // Each tag packs the group in its high 16 bits and the element in its low 16 bits, so
      // 0x00080005 is group 0x0008, element 0x0005, the case that ReadGroup0008 matches.
      m_SpecificCharacterSet = new CS((DicomTag)0x00080005u); m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
      // Req and Optional elements are written by DoWrite only once they hold at least one value.
      m_InstanceNumber = new IS((DicomTag)0x00200013u); m_InstanceNumber.Mandatory = Mandatories.Req;
      m_RTPlanLabel = new SH((DicomTag)0x300A0002u); m_RTPlanLabel.Mandatory = Mandatories.Req;
      // ReqEmpty differs from Req in DoWrite: a ReqEmpty element is written even when its Count is
      // 0, so date and time go out with an empty value when unset.
      m_RTPlanDate = new DA((DicomTag)0x300A0006u); m_RTPlanDate.Mandatory = Mandatories.ReqEmpty;
      m_RTPlanTime = new TM((DicomTag)0x300A0007u); m_RTPlanTime.Mandatory = Mandatories.ReqEmpty;
    }

    /// <summary>
    /// プライベートレコードを追加
    /// </summary>
    /// <returns>プライベートレコード</returns>
    public CPrivateDirectoryRecord AppendPrivate() {
      // The new private record starts empty and is returned to the caller for filling.
      CPrivateDirectoryRecord private_ = new CPrivateDirectoryRecord();
      // The same instance stays in Children, so values the caller sets on the returned record are
      // part of this record's children.
      this.Children.Add(private_);
      return private_;
    }

    #region ・入出力
    /// <summary>
    /// 要素長チェック
    /// </summary>
    public override void Validate() {
      // Base checks run before the element counts, so a base failure surfaces before any element
      // check.
      base.Validate();
      m_SpecificCharacterSet.ValidateCount();
      m_InstanceNumber.ValidateCount();
      m_RTPlanLabel.ValidateCount();
      m_RTPlanDate.ValidateCount();
      m_RTPlanTime.ValidateCount();
    }

    /// <summary>
    /// GRP：(0008)の読み込み
    /// </summary>
    /// <param name="group">グループ</param>
    private void ReadGroup0008(Group group) {
      // The allowed-type array is rebuilt for each matched element and passed to SetDataElement,
      // which receives the field by ref so it can replace it with the incoming element.
      Type[] allowedValueTypes;
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
        // Elements of this group other than 0x0005 fall through the switch and are ignored.
        case 0x0005: allowedValueTypes = new Type[] { typeof(CS) }; SetDataElement(ref m_SpecificCharacterSet, de, allowedValueTypes); break;
        }
      }
    }
    /// <summary>
    /// GRP：(0020)の読み込み
    /// </summary>
    /// <param name="group">グループ</param>
    private void ReadGroup0020(Group group) {
      Type[] allowedValueTypes;
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
        case 0x0013: allowedValueTypes = new Type[] { typeof(IS) }; SetDataElement(ref m_InstanceNumber, de, allowedValueTypes); break;
        }
      }
    }
    /// <summary>
    /// GRP：(300A)の読み込み
    /// </summary>
    /// <param name="group">グループ</param>
    private void ReadGroup300A(Group group) {
      Type[] allowedValueTypes;
      foreach (DataElementBase de in group) {
        switch (de.Tag.Element) {
        // Element 0x0002 of group 0x300A feeds RTPlanLabel; 0x0006 and 0x0007 below feed date and
        // time.
        case 0x0002: allowedValueTypes = new Type[] { typeof(SH) }; SetDataElement(ref m_RTPlanLabel, de, allowedValueTypes); break;
        case 0x0006: allowedValueTypes = new Type[] { typeof(DA) }; SetDataElement(ref m_RTPlanDate, de, allowedValueTypes); break;
        case 0x0007: allowedValueTypes = new Type[] { typeof(TM) }; SetDataElement(ref m_RTPlanTime, de, allowedValueTypes); break;
        }
      }
    }

    /// <summary>
    /// 読み込み
    /// </summary>
    /// <param name="inputMsg">入力メッセージ</param>
    public override void Read(Sequence inputMsg) {
      // The base record reads its own elements first; this method then adds the RT plan specific
      // ones.
      base.Read(inputMsg);

      // Groups other than 0008, 0020 and 300A are skipped, and any element that is absent keeps
      // the value it already had, since Read never clears fields.
      foreach (Group g in inputMsg) {
        switch (g.GroupNumber) {
        case 0x0008: ReadGroup0008(g); break;
        case 0x0020: ReadGroup0020(g); break;
        case 0x300A: ReadGroup300A(g); break;
        }
      }
    }

    /// <summary>
    /// 出力：順次型
    /// </summary>
    /// <param name="outputMsg">DICOMメッセージ</param>
    public override void DoWrite(Sequence outputMsg) {
      // The base writes first; this record's elements use DupFlag.Replace so a same-tag element
      // already in outputMsg is overwritten rather than duplicated.
      base.DoWrite(outputMsg);

      // DontSend suppresses the element outright; otherwise it is written when it is ReqEmpty or
      // holds at least one value.
      if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend) { if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0) { outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace); } }
      if (m_InstanceNumber.Mandatory != Mandatories.DontSend) { if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0) { outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace); } }
      if (m_RTPlanLabel.Mandatory != Mandatories.DontSend) { if (m_RTPlanLabel.Mandatory == Mandatories.ReqEmpty || m_RTPlanLabel.Count > 0) { outputMsg.Add(m_RTPlanLabel, Sequence.DupFlag.Replace); } }
      if (m_RTPlanDate.Mandatory != Mandatories.DontSend) { if (m_RTPlanDate.Mandatory == Mandatories.ReqEmpty || m_RTPlanDate.Count > 0) { outputMsg.Add(m_RTPlanDate, Sequence.DupFlag.Replace); } }
      if (m_RTPlanTime.Mandatory != Mandatories.DontSend) { if (m_RTPlanTime.Mandatory == Mandatories.ReqEmpty || m_RTPlanTime.Count > 0) { outputMsg.Add(m_RTPlanTime, Sequence.DupFlag.Replace); } }
    }
    #endregion

    /// <summary>
    /// 要素のデータをコピー
    /// </summary>
    /// <param name="to">コピー先</param>
    /// <returns>コピー先</returns>
    public CRTPlanDirectoryRecord CopyTo(CRTPlanDirectoryRecord to) {
      // The base part is copied before the elements; each of to's fields is then replaced by the
      // result of the source element's Copy, cast back to its exact type.
      base.CopyTo(to);
      to.m_SpecificCharacterSet = (CS)this.m_SpecificCharacterSet.Copy();
      to.m_InstanceNumber = (IS)this.m_InstanceNumber.Copy();
      to.m_RTPlanLabel = (SH)this.m_RTPlanLabel.Copy();
      to.m_RTPlanDate = (DA)this.m_RTPlanDate.Copy();
      to.m_RTPlanTime = (TM)this.m_RTPlanTime.Copy();
      // Returning to lets Copy chain the call and hand back the filled record.
      return to;
    }
    /// <summary>
    /// 要素のデータをコピー
    /// </summary>
    /// <returns>コピー先</returns>
    public override Object Copy() {
      // The new record's constructor runs Create first, and CopyTo then overwrites every element
      // field with the copies.
      return CopyTo(new CRTPlanDirectoryRecord());
    }

    #region ・ダンプ
    /// <summary>
    /// グループのダンプ
    /// </summary>
    /// <param name="margin">行頭の余白</param>
    /// <returns>ダンプ文字列</returns>
    public string Dump(string margin) {
      try {
        StringBuilder wk = new StringBuilder();
        // Each label is indented two spaces past margin, and its element dump uses the same deeper
        // margin: with margin "  " the label line reads "    SpecificCharacterSet".
        wk.Append(margin + "  SpecificCharacterSet\r\n"); wk.Append(m_SpecificCharacterSet.Dump(margin + "  "));
        wk.Append(margin + "  InstanceNumber\r\n"); wk.Append(m_InstanceNumber.Dump(margin + "  "));
        wk.Append(margin + "  RTPlanLabel\r\n"); wk.Append(m_RTPlanLabel.Dump(margin + "  "));
        wk.Append(margin + "  RTPlanDate\r\n"); wk.Append(m_RTPlanDate.Dump(margin + "  "));
        wk.Append(margin + "  RTPlanTime\r\n"); wk.Append(m_RTPlanTime.Dump(margin + "  "));
        return wk.ToString();
      }
      catch (Exception excep) {
        // Any exception while building the dump is logged only when the subsystem's Error level is
        // enabled, and is not rethrown.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) { LogMsg.Error(LogInfo.Subsystem, excep); }
        // The caller receives a fixed marker string in place of the dump, so a dump failure never
        // stops the caller.
        return "*** Dump Error ***";
      }
    }
    #endregion
    #endregion
  }
}
