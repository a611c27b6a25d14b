#define	SUPPRESS_UNUSED_WARNING

using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Module "PresentationStateMaskModule"
	/// </summary>
	public class CPresentationStateMaskModule : IODModuleBase
	{

		/// <summary>
		/// Attribute "MaskSubtractionSequence"
		/// </summary>
		// type: Sequence   VM: 1
		private PresentationStateMaskModule.MaskSubtractionSequence.Collection	m_MaskSubtractionSequence;
		/// <summary>
		/// Accessor Property returning the Sequence
		/// </summary>
		/// <returns></returns>
		public PresentationStateMaskModule.MaskSubtractionSequence.Collection MaskSubtractionSequence
		{
			// The collection is created once in Create and replaced only by CopyTo, so callers
			// that hold this reference keep working on the live items until a copy is made.
			get { return m_MaskSubtractionSequence; }
		}
		/// <summary>
		/// if exists, return the first one.  otherwise create a new one and returns it.
		/// </summary>
		/// <returns></returns>
		public PresentationStateMaskModule.MaskSubtractionSequence.Item GetAppend_MaskSubtractionSequence()
		{
			// Appending when the sequence is empty means this never throws, and repeated calls
			// keep returning the same first item rather than adding more.
			if (m_MaskSubtractionSequence.Count == 0) { m_MaskSubtractionSequence.Append(); }
			return m_MaskSubtractionSequence[0];
		}
		/// <summary>
		/// if exists, return the first one.
		/// </summary>
		/// <returns></returns>
		public PresentationStateMaskModule.MaskSubtractionSequence.Item GetFirst_MaskSubtractionSequence()
		{
			// This overload throws when the sequence has no items; use the overload with a default
			// value when an absent sequence is normal.
			if (m_MaskSubtractionSequence.Count == 0) { throw new ApplicationException("MaskSubtractionSequence is empty"); }
			return m_MaskSubtractionSequence[0];
		}
		/// <summary>
		/// If First one exists, returns it.
		/// else returns the defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public PresentationStateMaskModule.MaskSubtractionSequence.Item GetFirst_MaskSubtractionSequence(PresentationStateMaskModule.MaskSubtractionSequence.Item defaultValue )
		{
			// The default value is returned as given, including null, so the caller decides what
			// an absent sequence means.
			if (m_MaskSubtractionSequence.Count == 0) { return defaultValue; }
			return m_MaskSubtractionSequence[0];
		}
		/// <summary>
		/// Attribute "RecommendedViewingMode"
		/// </summary>
		// type: CS   VM: 1..2
		private LorbeRio.Common.Lib.DataElement.CS	m_RecommendedViewingMode;
		/// <summary>
		/// Accessor Property returning DataElement
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS RecommendedViewingMode
		{
			// The returned element is the live field, so values set through it are written out by
			// DoWrite.
			get { return m_RecommendedViewingMode; }
		}
		/// <summary>
		/// Set Data to the 1st field
		/// </summary>
		/// <param name="value"></param>
		public void Set_RecommendedViewingMode(string value)
		{
			// Emptying first drops any second value, so after this call the element holds exactly
			// one value even though it allows up to two.
			m_RecommendedViewingMode.Empty();
			m_RecommendedViewingMode.Count = 1;
			m_RecommendedViewingMode[0] = value;
		}
		/// <summary>
		///  If value exists, returns it.
		///  otherwise returns defaultValue.
		/// </summary>
		/// <param name="defaultValue">Default Value</param>
		/// <returns></returns>
		public string GetFirst_RecommendedViewingMode(string defaultValue)
		{
			// With no values the default is returned; when there are two, only the first is ever
			// returned here.
			if (m_RecommendedViewingMode.Count == 0) { return defaultValue; }
			return m_RecommendedViewingMode[0];
		}
		/// <summary>
		/// Get the first value if exists.
		/// </summary>
		/// <returns></returns>
		public string GetFirst_RecommendedViewingMode()
		{
			// This throws when the element holds no value, for example after a read where the
			// attribute was absent.
			if (m_RecommendedViewingMode.Count == 0) { throw new ApplicationException("RecommendedViewingMode is empty"); }
			return m_RecommendedViewingMode[0];
		}
		/// <summary>
		/// All fields are created in the constructor, so no accessor or write path ever sees a null
		/// member.
		/// </summary>
		public CPresentationStateMaskModule() : base()
		{
			Create();
		}

		/// <summary>
		/// the items are created
		/// </summary>
		private void Create()
		{
			// m_MaskSubtractionSequence is a DataElement (type:Sequence VM:1)
			m_MaskSubtractionSequence = new PresentationStateMaskModule.MaskSubtractionSequence.Collection();
			// m_RecommendedViewingMode is a DataElement (type:CS VM:1..2)
			m_RecommendedViewingMode = new LorbeRio.Common.Lib.DataElement.CS((0x00281090));
			// Optional means DoWrite emits this element only when it has at least one value.
			m_RecommendedViewingMode.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Validate function to check the current object is valid or not
		/// </summary>
		public void Validate()
		{
			// m_MaskSubtractionSequence: Attribute "MaskSubtractionSequence"
			m_MaskSubtractionSequence.Validate();
			// m_RecommendedViewingMode: Attribute "RecommendedViewingMode"
			m_RecommendedViewingMode.ValidateCount();
		}

		/// <summary>
		/// Reads Group "0028"
		/// </summary>
		/// <param name="group"></param>
		private void ReadGroup0028(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				// Only the element half of the tag is compared, which is sound because this method
				// is called only with group 0028.
				switch((UInt16)element.Tag.Element)
				{
					case 0x00006100:
						// An element with this number that is not a sequence is skipped, so the
						// mask sequence stays as it was.
						if (element is LorbeRio.Common.Lib.DataElement.SQ) m_MaskSubtractionSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)element);
						break;
					case 0x00001090:
						// The element is accepted only if it is a CS; this is element 1090 of
						// group 0028, the same tag given in Create.
						SetDataElement(ref m_RecommendedViewingMode, element, new System.Type[] { typeof(CS) });
						break;
				}
			}
		}
		/// <summary>
		/// Reads Sequence
		/// </summary>
		/// <param name="inputMsg">Sequence Object which contains data elements</param>
		public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// call base.Read(inputMsg) so that it can read possible Composite Module Atributes.
			base.Read(inputMsg);
			// Groups other than 0028 are ignored here; the base class has already read its own
			// attributes.
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch((UInt16)group.GroupNumber)
				{
					case 0x00000028:
						ReadGroup0028(group);
						break;
				}
			}
		}

		/// <summary>
		/// Writes Module to the Sequence.
		/// </summary>
		/// <param name="outputMsg">Sequence Object. All the module attributes are added to the sequnece as data elements</param>
		public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// call base.DoWrite(outputMsg) so that it can write possible Composite Module Atributes.
			base.DoWrite(outputMsg);
			/////////////
			// writes m_MaskSubtractionSequence : Attribute: MaskSubtractionSequence
			//
			if( m_MaskSubtractionSequence.Mandatory != Mandatories.DontSend )
			{
				// An empty sequence is written only when it is marked ReqEmpty; otherwise an empty
				// sequence is left out of the output.
				if ( m_MaskSubtractionSequence.Mandatory == Mandatories.ReqEmpty || m_MaskSubtractionSequence.Count > 0 ) { m_MaskSubtractionSequence.Write(outputMsg); }
			}
			/////////////
			// writes m_RecommendedViewingMode : Attribute: RecommendedViewingMode
			if( m_RecommendedViewingMode.Mandatory != Mandatories.DontSend )
			{
				// Replace overwrites an element with the same tag that is already in the output,
				// so writing twice does not duplicate it.
				if ( m_RecommendedViewingMode.Mandatory == Mandatories.ReqEmpty || m_RecommendedViewingMode.Count > 0 ) { outputMsg.Add(m_RecommendedViewingMode, Sequence.DupFlag.Replace); }
			}
		}

		/// <summary>
		/// Copy all the values from the current object's members to the target object.
		/// This function performs shallow copy.
		/// </summary>
		/// <param name="to">The target object to copy all the members to</param>
		/// <returns>Same object as "to" object</returns>
		public CPresentationStateMaskModule CopyTo(CPresentationStateMaskModule to)
		{
			// perform base copy
			base.CopyTo(to);
			// perform copy for m_MaskSubtractionSequence
			to.m_MaskSubtractionSequence = m_MaskSubtractionSequence.Copy();
			// perform copy for m_RecommendedViewingMode
			to.m_RecommendedViewingMode = (LorbeRio.Common.Lib.DataElement.CS)m_RecommendedViewingMode.Copy();
			// Both members are reassigned with copies, so later edits to the copy do not reach
			// this object's collection or element.
			return to;
		}

		/// <summary>
		/// Clone this object
		/// </summary>
		/// <returns>Cloned Object</returns>
		public override System.Object Copy()
		{
			// A fresh module is passed in, so its Create-built members are replaced by the copies
			// made in CopyTo.
			return this.CopyTo(new CPresentationStateMaskModule());
		}

		/// <summary>
		/// Returns string of all attributes
		/// </summary>
		/// <param name="margin">margin is added at the beginning of every line</param>
		/// <returns>String that contains attributes</returns>
		public string Dump(string margin)
		{
			// Any exception while dumping is logged and turned into a marker string, so Dump never
			// throws.
			try
			{
				System.Text.StringBuilder str = new System.Text.StringBuilder();
				// Dump m_MaskSubtractionSequence
				str.Append(margin + "  MaskSubtractionSequence\r\n");
				// The extra indent makes the sequence dump nest under its heading line.
				str.Append(m_MaskSubtractionSequence.Dump(margin + "  "));
				// Dump m_RecommendedViewingMode
				str.Append(margin + "  RecommendedViewingMode\r\n");
				str.Append(m_RecommendedViewingMode.Dump(margin + "  "));
				return str.ToString();
			}
			catch(Exception ex)
			{
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) LogMsg.Error(LogInfo.Subsystem, ex);
				// When this marker string is returned, the caller gets no partial text.
				return "*** Dump Error ***";
			}
		}
	}
}
