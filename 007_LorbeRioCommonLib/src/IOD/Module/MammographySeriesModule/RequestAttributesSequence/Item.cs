/*
 * Holds one item of a request-attributes sequence: seven element fields and four nested sequence
 * collections, each bound in Create to a fixed tag. Callers fill the item through the Set_ and
 * GetAppend_ methods or through Read. Read walks the groups of an incoming Sequence, sends each
 * group to a ReadGroup method by group number, and sends each element to its field by element
 * number. Write gets a Sequence from an outer SQ, and DoWrite emits every field into it, skipping
 * fields marked DontSend and empty fields not marked ReqEmpty. Copy builds a fresh Item, and
 * CopyTo overwrites all of its fields with copies of this one's.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence
{
	public class Item : ItemBase
	{
   		/// <summary>
   		/// The four collections are created in Create and replaced wholesale by CopyTo. DoWrite
   		/// emits them through their own Write method rather than outputMsg.Add, and Read fills them
   		/// only from elements that arrive as SQ.
   		/// </summary>
   		private LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Collection m_ReferencedStudySequence;
		private LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Collection m_RequestedProcedureCodeSequence;
		private LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection m_ReasonForRequestedProcedureCodeSequence;
		private LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection m_ScheduledProtocolCodeSequence;

		/// <summary>
		/// Element fields are assigned in Create and reassigned only by CopyTo, so the public
		/// getters hand out the live instance: values changed through a getter are exactly what
		/// DoWrite later emits.
		/// </summary>
		private SH m_RequestedProcedureID;
		/// <summary>
		/// (0040,1001)-VR=SH-Type=3-VM=1-
		/// </summary>
		public SH RequestedProcedureID			{ get  { return m_RequestedProcedureID; } }
		/// <summary>
		/// Clears any values held, sizes the element to exactly one slot and stores value there.
		/// Calling it with "A" and then with "B" leaves Count 1 holding "B", not two values; the
		/// other Set_ methods below follow the same replace-with-one rule.
		/// </summary>
		public void Set_RequestedProcedureID(string	value)  
		{
			m_RequestedProcedureID.Empty();
			m_RequestedProcedureID.Count = 1;
			m_RequestedProcedureID[0]	= value; 
		}

		/// <summary>
		/// Returns defaultValue only when the element holds no values. Once
		/// Set_RequestedProcedureID or Read has stored something, the first stored value is
		/// returned instead.
		/// </summary>
		public string	GetFirst_RequestedProcedureID(string defaultValue)
		{
			if(m_RequestedProcedureID.Count == 0)
			{
				return defaultValue;
			}

			return m_RequestedProcedureID[0];
		}

		/// <summary>
		/// Throwing counterpart of the overload above: on a freshly constructed item it raises
		/// ApplicationException, so use the defaultValue overload when the element may be absent.
		/// Every parameterless GetFirst_ method in this class behaves the same way.
		/// </summary>
		public string	GetFirst_RequestedProcedureID()
		{
			if(m_RequestedProcedureID.Count == 0)
			{
				throw new System.ApplicationException("RequestedProcedureID is empty");
			}

			return m_RequestedProcedureID[0];
		}

		private SH m_AccessionNumber;
		/// <summary>
		/// (0008,0050)-VR=SH-Type=3-VM=1-
		/// </summary>
		public SH AccessionNumber			{ get  { return m_AccessionNumber; } }
		public void Set_AccessionNumber(string	value)  
		{
			m_AccessionNumber.Empty();
			m_AccessionNumber.Count = 1;
			m_AccessionNumber[0]	= value; 
		}

		public string	GetFirst_AccessionNumber(string defaultValue)
		{
			if(m_AccessionNumber.Count == 0)
			{
				return defaultValue;
			}

			return m_AccessionNumber[0];
		}

		public string	GetFirst_AccessionNumber()
		{
			if(m_AccessionNumber.Count == 0)
			{
				throw new System.ApplicationException("AccessionNumber is empty");
			}

			return m_AccessionNumber[0];
		}

		private UI m_StudyInstanceUID;
		/// <summary>
		/// (0020,000D)-VR=UI-Type=3-VM=1-
		/// </summary>
		public UI StudyInstanceUID			{ get  { return m_StudyInstanceUID; } }
		public void Set_StudyInstanceUID(string	value)  
		{
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0]	= value; 
		}

		public string	GetFirst_StudyInstanceUID(string defaultValue)
		{
			if(m_StudyInstanceUID.Count == 0)
			{
				return defaultValue;
			}

			return m_StudyInstanceUID[0];
		}

		public string	GetFirst_StudyInstanceUID()
		{
			if(m_StudyInstanceUID.Count == 0)
			{
				throw new System.ApplicationException("StudyInstanceUID is empty");
			}

			return m_StudyInstanceUID[0];
		}

		/// <summary>
		/// (0008,1110)-VR=SQ-Type=3-VM=1-
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Collection ReferencedStudySequence			{ get  { return m_ReferencedStudySequence; } }
		/// <summary>
		/// Creates the first item on demand: an empty collection gets one appended, otherwise the
		/// existing item 0 is reused. Repeated calls therefore return the same item and never add a
		/// second; Append on the collection itself is what adds more.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Item		GetAppend_ReferencedStudySequence()
		{
			if(m_ReferencedStudySequence.Count == 0)
			{
				m_ReferencedStudySequence.Append();
			}

			return m_ReferencedStudySequence[0];
		}

		/// <summary>
		/// Unlike GetAppend_ReferencedStudySequence, this never creates an item; an empty
		/// collection raises ApplicationException.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
		{
			if(m_ReferencedStudySequence.Count == 0)
			{
				throw new System.ApplicationException("ReferencedStudySequence is empty");
			}

			return m_ReferencedStudySequence[0];
		}
		
		/// <summary>
		/// When nothing has been appended or read, the caller's defaultValue is returned as is and
		/// is not added to the collection.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Item defaultValue)
		{
			if(m_ReferencedStudySequence.Count == 0)
			{
				return defaultValue;
			}

			return m_ReferencedStudySequence[0];
		}

		private LO m_RequestedProcedureDescription;
		/// <summary>
		/// (0032,1060)-VR=LO-Type=3-VM=1-
		/// </summary>
		public LO RequestedProcedureDescription			{ get  { return m_RequestedProcedureDescription; } }
		public void Set_RequestedProcedureDescription(string	value)  
		{
			m_RequestedProcedureDescription.Empty();
			m_RequestedProcedureDescription.Count = 1;
			m_RequestedProcedureDescription[0]	= value; 
		}

		public string	GetFirst_RequestedProcedureDescription(string defaultValue)
		{
			if(m_RequestedProcedureDescription.Count == 0)
			{
				return defaultValue;
			}

			return m_RequestedProcedureDescription[0];
		}

		public string	GetFirst_RequestedProcedureDescription()
		{
			if(m_RequestedProcedureDescription.Count == 0)
			{
				throw new System.ApplicationException("RequestedProcedureDescription is empty");
			}

			return m_RequestedProcedureDescription[0];
		}

		/// <summary>
		/// (0032,1064)-VR=SQ-Type=3-VM=1-
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Collection RequestedProcedureCodeSequence			{ get  { return m_RequestedProcedureCodeSequence; } }
		/// <summary>
		/// Same create-if-empty, then return-item-0 rule as GetAppend_ReferencedStudySequence.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Item		GetAppend_RequestedProcedureCodeSequence()
		{
			if(m_RequestedProcedureCodeSequence.Count == 0)
			{
				m_RequestedProcedureCodeSequence.Append();
			}

			return m_RequestedProcedureCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence()
		{
			if(m_RequestedProcedureCodeSequence.Count == 0)
			{
				throw new System.ApplicationException("RequestedProcedureCodeSequence is empty");
			}

			return m_RequestedProcedureCodeSequence[0];
		}
		
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence(LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Item defaultValue)
		{
			if(m_RequestedProcedureCodeSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_RequestedProcedureCodeSequence[0];
		}

		private LO m_ReasonForTheRequestedProcedure;
		/// <summary>
		/// (0040,1002)-VR=LO-Type=3-VM=1-
		/// </summary>
		public LO ReasonForTheRequestedProcedure			{ get  { return m_ReasonForTheRequestedProcedure; } }
		public void Set_ReasonForTheRequestedProcedure(string	value)  
		{
			m_ReasonForTheRequestedProcedure.Empty();
			m_ReasonForTheRequestedProcedure.Count = 1;
			m_ReasonForTheRequestedProcedure[0]	= value; 
		}

		public string	GetFirst_ReasonForTheRequestedProcedure(string defaultValue)
		{
			if(m_ReasonForTheRequestedProcedure.Count == 0)
			{
				return defaultValue;
			}

			return m_ReasonForTheRequestedProcedure[0];
		}

		public string	GetFirst_ReasonForTheRequestedProcedure()
		{
			if(m_ReasonForTheRequestedProcedure.Count == 0)
			{
				throw new System.ApplicationException("ReasonForTheRequestedProcedure is empty");
			}

			return m_ReasonForTheRequestedProcedure[0];
		}

		/// <summary>
		/// (0040,100A)-VR=SQ-Type=3-VM=1-
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection ReasonForRequestedProcedureCodeSequence			{ get  { return m_ReasonForRequestedProcedureCodeSequence; } }
		/// <summary>
		/// Same create-if-empty rule; a second call returns the item the first call appended.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item		GetAppend_ReasonForRequestedProcedureCodeSequence()
		{
			if(m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				m_ReasonForRequestedProcedureCodeSequence.Append();
			}

			return m_ReasonForRequestedProcedureCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence()
		{
			if(m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				throw new System.ApplicationException("ReasonForRequestedProcedureCodeSequence is empty");
			}

			return m_ReasonForRequestedProcedureCodeSequence[0];
		}
		
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence(LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item defaultValue)
		{
			if(m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_ReasonForRequestedProcedureCodeSequence[0];
		}

		/// <summary>
		/// Create gives this field Mandatories.Req, like m_RequestedProcedureID; the other five
		/// element fields are Optional.
		/// </summary>
		private SH m_ScheduledProcedureStepID;
		/// <summary>
		/// (0040,0009)-VR=SH-Type=3-VM=1-
		/// </summary>
		public SH ScheduledProcedureStepID			{ get  { return m_ScheduledProcedureStepID; } }
		public void Set_ScheduledProcedureStepID(string	value)  
		{
			m_ScheduledProcedureStepID.Empty();
			m_ScheduledProcedureStepID.Count = 1;
			m_ScheduledProcedureStepID[0]	= value; 
		}

		public string	GetFirst_ScheduledProcedureStepID(string defaultValue)
		{
			if(m_ScheduledProcedureStepID.Count == 0)
			{
				return defaultValue;
			}

			return m_ScheduledProcedureStepID[0];
		}

		public string	GetFirst_ScheduledProcedureStepID()
		{
			if(m_ScheduledProcedureStepID.Count == 0)
			{
				throw new System.ApplicationException("ScheduledProcedureStepID is empty");
			}

			return m_ScheduledProcedureStepID[0];
		}

		private LO m_ScheduledProcedureStepDescription;
		/// <summary>
		/// (0040,0007)-VR=LO-Type=3-VM=1-
		/// </summary>
		public LO ScheduledProcedureStepDescription			{ get  { return m_ScheduledProcedureStepDescription; } }
		public void Set_ScheduledProcedureStepDescription(string	value)  
		{
			m_ScheduledProcedureStepDescription.Empty();
			m_ScheduledProcedureStepDescription.Count = 1;
			m_ScheduledProcedureStepDescription[0]	= value; 
		}

		public string	GetFirst_ScheduledProcedureStepDescription(string defaultValue)
		{
			if(m_ScheduledProcedureStepDescription.Count == 0)
			{
				return defaultValue;
			}

			return m_ScheduledProcedureStepDescription[0];
		}

		public string	GetFirst_ScheduledProcedureStepDescription()
		{
			if(m_ScheduledProcedureStepDescription.Count == 0)
			{
				throw new System.ApplicationException("ScheduledProcedureStepDescription is empty");
			}

			return m_ScheduledProcedureStepDescription[0];
		}

		/// <summary>
		/// (0040,0008)-VR=SQ-Type=3-VM=1-
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection ScheduledProtocolCodeSequence			{ get  { return m_ScheduledProtocolCodeSequence; } }
		/// <summary>
		/// Same create-if-empty, then return-item-0 rule as the other GetAppend_ methods.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item		GetAppend_ScheduledProtocolCodeSequence()
		{
			if(m_ScheduledProtocolCodeSequence.Count == 0)
			{
				m_ScheduledProtocolCodeSequence.Append();
			}

			return m_ScheduledProtocolCodeSequence[0];
		}

		/// <summary>
		/// Same throwing rule as GetFirst_ReferencedStudySequence(); the overload below returns a
		/// default instead.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence()
		{
			if(m_ScheduledProtocolCodeSequence.Count == 0)
			{
				throw new System.ApplicationException("ScheduledProtocolCodeSequence is empty");
			}

			return m_ScheduledProtocolCodeSequence[0];
		}
		
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence(LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item defaultValue)
		{
			if(m_ScheduledProtocolCodeSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_ScheduledProtocolCodeSequence[0];
		}

		/// <summary>
		/// Create runs before the constructor returns, so every field is non-null from construction
		/// on; the getters, setters and Read dereference the fields without null checks.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
 			// Each constant packs group and element into one value: 0x00401001 is group 0x0040 and
 			// element 0x1001, the same pair the summary lists and ReadGroup0040 matches. A tag
 			// changed here must also change in the Read switches.
 			m_RequestedProcedureID = new SH((DicomTag)0x00401001);
			// Only this field and m_ScheduledProcedureStepID are set to Req here; every other
			// element field is Optional.
			m_RequestedProcedureID.Mandatory	= Mandatories.Req;
			m_AccessionNumber = new SH((DicomTag)0x00080050);
			m_AccessionNumber.Mandatory	= Mandatories.Optional;
			m_StudyInstanceUID = new UI((DicomTag)0x0020000D);
			m_StudyInstanceUID.Mandatory	= Mandatories.Optional;
 			// Collections get no Mandatory value here, so DoWrite's treatment of an empty
 			// collection depends on the value the collection starts with.
 			m_ReferencedStudySequence = new LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Collection();
			m_RequestedProcedureDescription = new LO((DicomTag)0x00321060);
			m_RequestedProcedureDescription.Mandatory	= Mandatories.Optional;
 			m_RequestedProcedureCodeSequence = new LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Collection();
			m_ReasonForTheRequestedProcedure = new LO((DicomTag)0x00401002);
			m_ReasonForTheRequestedProcedure.Mandatory	= Mandatories.Optional;
 			m_ReasonForRequestedProcedureCodeSequence = new LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection();
			m_ScheduledProcedureStepID = new SH((DicomTag)0x00400009);
			m_ScheduledProcedureStepID.Mandatory	= Mandatories.Req;
			m_ScheduledProcedureStepDescription = new LO((DicomTag)0x00400007);
			m_ScheduledProcedureStepDescription.Mandatory	= Mandatories.Optional;
 			m_ScheduledProtocolCodeSequence = new LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection();
		}

		/// <summary>
		/// Write data method.  
		/// </summary>	
	    public void Write(SQ outputSq)
		{
			// outputSq.AddItem supplies the Sequence that DoWrite fills; DoWrite itself never
			// touches outputSq.
			Sequence inputSeq = outputSq.AddItem();

			DoWrite(inputSeq);
		}

		public string				Dump(string margin)
		{
			return "Unimplemented";
		}
		
		/// <summary>
		/// Copy data method.
		/// </summary>	
        /// <param name="to">item that receives the copied values</param>
		public LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.Item		CopyTo(
			LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.Item	to)
		{
 			// Each field of `to` is replaced by the matching field's Copy result, cast back to its
 			// declared type. The instances `to` held before, including any handed out through its
 			// getters, are no longer referenced by it afterwards.
 			to.m_RequestedProcedureID = (SH)m_RequestedProcedureID.Copy();
 			to.m_AccessionNumber = (SH)m_AccessionNumber.Copy();
 			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
 			to.m_ReferencedStudySequence = (LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReferencedStudySequence.Collection)m_ReferencedStudySequence.Copy();
 			to.m_RequestedProcedureDescription = (LO)m_RequestedProcedureDescription.Copy();
 			to.m_RequestedProcedureCodeSequence = (LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence.Collection)m_RequestedProcedureCodeSequence.Copy();
 			to.m_ReasonForTheRequestedProcedure = (LO)m_ReasonForTheRequestedProcedure.Copy();
 			to.m_ReasonForRequestedProcedureCodeSequence = (LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Collection)m_ReasonForRequestedProcedureCodeSequence.Copy();
 			to.m_ScheduledProcedureStepID = (SH)m_ScheduledProcedureStepID.Copy();
 			to.m_ScheduledProcedureStepDescription = (LO)m_ScheduledProcedureStepDescription.Copy();
 			to.m_ScheduledProtocolCodeSequence = (LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.Collection)m_ScheduledProtocolCodeSequence.Copy();

			// Returning `to` lets Copy construct and fill an item in one expression.
			return to;
		}

		public object		Copy()
		{
			// new Item() runs Create, and CopyTo then overwrites each of those fresh fields. The
			// result is typed object, so callers must cast it back to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Build output msg from member value.
		/// </summary>		
		/// <param name="outputMsg">output msg.</param>	
		public void DoWrite(
			 Sequence outputMsg)
		{
			// Rule applied to every field: DontSend suppresses the field entirely. Otherwise the
			// field is written when it holds at least one value, or with Count 0 when it is marked
			// ReqEmpty. Example: m_AccessionNumber is Optional, so with Count 0 it is skipped, and
			// after Set_AccessionNumber it is written.
			if(m_RequestedProcedureID.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestedProcedureID.Mandatory == Mandatories.ReqEmpty || m_RequestedProcedureID.Count > 0)
				{
					outputMsg.Add(m_RequestedProcedureID, Sequence.DupFlag.Replace);
				}
			}

			if(m_AccessionNumber.Mandatory != Mandatories.DontSend)
			{
				if(m_AccessionNumber.Mandatory == Mandatories.ReqEmpty || m_AccessionNumber.Count > 0)
				{
					outputMsg.Add(m_AccessionNumber, Sequence.DupFlag.Replace);
				}
			}

			if(m_StudyInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if(m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0)
				{
					outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
				}
			}

			// Sequence fields use the same DontSend and ReqEmpty tests, but they are emitted by
			// the collection's own Write with the output Sequence rather than by outputMsg.Add.
			if(m_ReferencedStudySequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedStudySequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedStudySequence.Count > 0)
				{
					m_ReferencedStudySequence.Write(outputMsg);
				}
			}

			if(m_RequestedProcedureDescription.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestedProcedureDescription.Mandatory == Mandatories.ReqEmpty || m_RequestedProcedureDescription.Count > 0)
				{
					outputMsg.Add(m_RequestedProcedureDescription, Sequence.DupFlag.Replace);
				}
			}

			if(m_RequestedProcedureCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_RequestedProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty || m_RequestedProcedureCodeSequence.Count > 0)
				{
					m_RequestedProcedureCodeSequence.Write(outputMsg);
				}
			}

			if(m_ReasonForTheRequestedProcedure.Mandatory != Mandatories.DontSend)
			{
				if(m_ReasonForTheRequestedProcedure.Mandatory == Mandatories.ReqEmpty || m_ReasonForTheRequestedProcedure.Count > 0)
				{
					outputMsg.Add(m_ReasonForTheRequestedProcedure, Sequence.DupFlag.Replace);
				}
			}

			if(m_ReasonForRequestedProcedureCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ReasonForRequestedProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ReasonForRequestedProcedureCodeSequence.Count > 0)
				{
					m_ReasonForRequestedProcedureCodeSequence.Write(outputMsg);
				}
			}

			// This field is Req from Create, yet with Count 0 it fails the inner test and is not
			// written; only ReqEmpty forces out an empty element.
			if(m_ScheduledProcedureStepID.Mandatory != Mandatories.DontSend)
			{
				if(m_ScheduledProcedureStepID.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepID.Count > 0)
				{
					outputMsg.Add(m_ScheduledProcedureStepID, Sequence.DupFlag.Replace);
				}
			}

			if(m_ScheduledProcedureStepDescription.Mandatory != Mandatories.DontSend)
			{
				if(m_ScheduledProcedureStepDescription.Mandatory == Mandatories.ReqEmpty || m_ScheduledProcedureStepDescription.Count > 0)
				{
					outputMsg.Add(m_ScheduledProcedureStepDescription, Sequence.DupFlag.Replace);
				}
			}

			if(m_ScheduledProtocolCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ScheduledProtocolCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ScheduledProtocolCodeSequence.Count > 0)
				{
					// Written last because DoWrite emits fields in their declaration order.
					m_ScheduledProtocolCodeSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number only, since Read has already chosen group 0x0040.
		/// Elements of this group without a case, such as 0x1003, are ignored.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach(DataElementBase e in group)
			{
				switch(e.Tag.Element)
				{
					case (ushort)0x1001:// RequestedProcedureID
					{
// The one-entry type array lists the class the element is expected to be. The field is passed by
// ref so that SetDataElement can replace the field instance itself.
Type[] dtype = new Type[]{typeof(SH)};
						SetDataElement(ref m_RequestedProcedureID, e, dtype);
						break;
					}

					case (ushort)0x1002:// ReasonForTheRequestedProcedure
					{
Type[] dtype = new Type[]{typeof(LO)};
						SetDataElement(ref m_ReasonForTheRequestedProcedure, e, dtype);
						break;
					}

					case (ushort)0x100A:// ReasonForRequestedProcedureCodeSequence
					{
						// An element at this tag that is not an SQ is ignored, leaving the
						// collection unchanged and raising no error.
						if(e is SQ)
						{
							m_ReasonForRequestedProcedureCodeSequence.Read((SQ)e);
						}
						break;
					}

					case (ushort)0x0009:// ScheduledProcedureStepID
					{
Type[] dtype = new Type[]{typeof(SH)};
						SetDataElement(ref m_ScheduledProcedureStepID, e, dtype);
						break;
					}

					case (ushort)0x0007:// ScheduledProcedureStepDescription
					{
Type[] dtype = new Type[]{typeof(LO)};
						SetDataElement(ref m_ScheduledProcedureStepDescription, e, dtype);
						break;
					}

					case (ushort)0x0008:// ScheduledProtocolCodeSequence
					{
						if(e is SQ)
						{
							m_ScheduledProtocolCodeSequence.Read((SQ)e);
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// Group 0x0008 carries AccessionNumber and ReferencedStudySequence, matching the tags
		/// 0x00080050 and (0008,1110) that Create and the summaries give them.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase e in group)
			{
				switch(e.Tag.Element)
				{
					case (ushort)0x0050:// AccessionNumber
					{
Type[] dtype = new Type[]{typeof(SH)};
						SetDataElement(ref m_AccessionNumber, e, dtype);
						break;
					}

					case (ushort)0x1110:// ReferencedStudySequence
					{
						// Same SQ check as in ReadGroup0040: an element of any other type at this
						// tag is skipped.
						if(e is SQ)
						{
							m_ReferencedStudySequence.Read((SQ)e);
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// Group 0x0020 maps only StudyInstanceUID; every other element in that group is skipped.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
			foreach(DataElementBase e in group)
			{
				switch(e.Tag.Element)
				{
					case (ushort)0x000D:// StudyInstanceUID
					{
Type[] dtype = new Type[]{typeof(UI)};
						SetDataElement(ref m_StudyInstanceUID, e, dtype);
						break;
					}

				}
			}
		}

		/// <summary>
		/// Group 0x0032 holds the procedure description element and its code sequence collection.
		/// </summary>
		private void ReadGroup0032(Group group)
		{
			foreach(DataElementBase e in group)
			{
				switch(e.Tag.Element)
				{
					case (ushort)0x1060:// RequestedProcedureDescription
					{
Type[] dtype = new Type[]{typeof(LO)};
						SetDataElement(ref m_RequestedProcedureDescription, e, dtype);
						break;
					}

					case (ushort)0x1064:// RequestedProcedureCodeSequence
					{
						if(e is SQ)
						{
							m_RequestedProcedureCodeSequence.Read((SQ)e);
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// Read fills fields in place and clears nothing first, so fields whose tags are absent
		/// from inputMsg keep their earlier values. Groups other than 0x0040, 0x0008, 0x0020 and
		/// 0x0032 are skipped without error. Each field belongs to exactly one group case, so the
		/// order of groups in inputMsg does not change the result.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group roup in inputMsg)
			{
				switch(roup.GroupNumber)
				{
					case 0x0040:
					{
						ReadGroup0040(roup);
						break;
					}

					case 0x0008:
					{
						ReadGroup0008(roup);
						break;
					}

					case 0x0020:
					{
						ReadGroup0020(roup);
						break;
					}

					case 0x0032:
					{
						ReadGroup0032(roup);
						break;
					}

				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on each of the seven element fields and Validate on each of the four
		/// collections, in declaration order; what a failed check does is decided by those methods.
		/// </summary>
		public void		Validate()
		{
			m_RequestedProcedureID.ValidateCount();

			m_AccessionNumber.ValidateCount();

			m_StudyInstanceUID.ValidateCount();

			m_ReferencedStudySequence.Validate();

			m_RequestedProcedureDescription.ValidateCount();
			m_RequestedProcedureCodeSequence.Validate();

			m_ReasonForTheRequestedProcedure.ValidateCount();

			m_ReasonForRequestedProcedureCodeSequence.Validate();

			m_ScheduledProcedureStepID.ValidateCount();

			m_ScheduledProcedureStepDescription.ValidateCount();

			m_ScheduledProtocolCodeSequence.Validate();
		}
	}
}
