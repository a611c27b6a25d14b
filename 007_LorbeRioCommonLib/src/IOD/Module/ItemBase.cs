/*
 * Stores a generic data element into a strongly typed slot, through one SetDataElement overload
 * per element class, picked at compile time by the type of the ref argument. Every typed overload
 * writes a trace line and then stores b itself when it already is the slot's class. CS, DS, IS,
 * LO, LT, SH, ST, UI and UT also accept any BaseVarStr: they build a new element of their own
 * class with b's tag and copy the data in through Convert. US also accepts an SS through
 * ConvertTo. Any other input logs a warning and the slot keeps its old value, except in the DS,
 * DT, SQ and UT overloads, which overwrite it with a new element for b's tag. The DataElementBase
 * overload stores b with no check at all.
 */
namespace LorbeRio.Common.Lib.IOD.Module
{
	using System;
	using System.Reflection;
	using LorbeRio.Common.Lib.DataElement;
	using long_tag = System.UInt32;
	using tag = System.UInt16;
	using real = System.Double;
	using cardinal = System.UInt32;
	using LorbeRio.Logger;
	///<summary>
	///Item
	///</summary>
	public class ItemBase 
	{
		/// <summary>
		/// Fills a freshly built target of another string class from b. The target gets a new
		/// DicomTag made from the raw number of b's tag, so the two elements do not share one tag
		/// object. Then b.CopyDataTo writes b's data into it. Every caller in this class passes an
		/// element it created on the line before, so nothing the target held earlier matters here.
		/// </summary>
		public void Convert(DataElement.BaseVarStr dataElement, DataElementBase b)
		{
			dataElement.Tag = new DicomTag(b.Tag.Tag);
			// Runs after the tag assignment, so the element handed to CopyDataTo already carries
			// b's tag number.
			b.CopyDataTo(dataElement);
		}
		/// <summary>
		/// Catch-all overload for slots declared as DataElementBase. Any element fits, so b is
		/// stored with no type check and no warning path. C# requires a ref argument to match the
		/// parameter type exactly, so this overload is chosen only when the caller's variable is
		/// itself typed DataElementBase. A variable of a concrete class goes to its own overload
		/// below.
		/// </summary>
		public void SetDataElement(ref DataElementBase dataElement,
			DataElementBase b,
			params Type[] types)
		{
			// The message is formatted only when trace level is enabled, which skips the
			// String.Format work in normal runs. Every overload below uses the same guard, for
			// both its trace and its warning messages.
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("SetDataElement(DataElementBase) Tag {0} type {1}",
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			// The slot and b now refer to the same object, so later edits made through either one
			// are seen by both.
			dataElement = b;

		}
		/// <summary>
		/// Pattern shared by AE and most classes below. An exact match is stored. Anything else
		/// only produces a warning and leaves the caller's variable as it was. The ref parameter
		/// lets the method replace the caller's field or local directly.
		/// </summary>
		public void SetDataElement(ref AE dataElement,
			DataElementBase b,
			params Type[] types)
		{
			// Held once so that the trace and the warning messages name the same overload.
			string method = "SetDataElement(AE)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			// A null b fails this test too. In that case the surrounding log formatting reads
			// b.Tag and throws whenever trace or warn level is on.
			if (b is AE)
			{
				// Stores the same object, not a copy, so the caller's slot and b share state from
				// here on.
				dataElement = (AE)b;
				return;
			}
			// No assignment follows this branch. On a mismatch the caller's AE keeps whatever it
			// held before the call, including null.
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Same shape as the AE overload. Only an AS is accepted; otherwise the old value stays and
		/// a warning is logged.
		/// </summary>
		public void SetDataElement(ref AS dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(AS)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is AS)
			{
				dataElement = (AS)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Only an AT is taken as is. There is no conversion path, so a string element arriving for
		/// this slot is logged and not stored.
		/// </summary>
		public void SetDataElement(ref AT dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(AT)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is AT)
			{
				dataElement = (AT)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Besides an exact CS, this overload accepts any BaseVarStr and re-types it. A value read
		/// as some other string class can therefore still land in a CS slot.
		/// </summary>
		public void SetDataElement(ref CS dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(CS)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is CS)
			{
				dataElement = (CS)b;
				return;
			}
			// Reached only when b is not already a CS. Example: a string element of another class,
			// carrying text for a tag kept here as CS, becomes a new CS with the same tag number
			// and a copy of b's data.
			if (b is BaseVarStr)
			{
				// The constructor receives b's tag object. Convert then assigns a new DicomTag
				// with the same number before copying the data.
				dataElement = new CS(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Only an exact DA is accepted. A mismatch is logged and the slot is not touched.
		/// </summary>
		public void SetDataElement(ref DA dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(DA)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is DA)
			{
				dataElement = (DA)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Converts any BaseVarStr the way CS does. On a mismatch, however, the old value is not
		/// kept: the slot ends up holding a new DS for b's tag.
		/// </summary>
		public void SetDataElement(ref DS dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(DS)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is DS)
			{
				dataElement = (DS)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new DS(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
			// Runs after the warning on the mismatch path. It replaces whatever the caller held
			// with a new DS built only from b's tag, so none of b's data is copied.
			dataElement = new DS(b.Tag);

		}

		/// <summary>
		/// Accepts an exact DT only, with no string conversion. On a mismatch the slot is reset to
		/// a new DT for the same tag.
		/// </summary>
		public void SetDataElement(ref DT dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(DT)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is DT)
			{
				dataElement = (DT)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
			// Passes b's own tag object, without the fresh DicomTag that Convert would build in
			// the conversion overloads.
			dataElement = new DT(b.Tag);
		}

		/// <summary>
		/// Accepts an exact SQ only. Any other class yields a warning and a new SQ for b's tag, so
		/// the caller's sequence slot is replaced on the mismatch path.
		/// </summary>
		public void SetDataElement(ref SQ dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(SQ)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is SQ)
			{
				dataElement = (SQ)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
			dataElement = new SQ(b.Tag);
		}

		/// <summary>
		/// Accepts an exact FD only. No numeric conversion is tried, and on a mismatch the previous
		/// value is kept.
		/// </summary>
		public void SetDataElement(ref FD dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(FD)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is FD)
			{
				dataElement = (FD)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Accepts an exact FL only. An element of another numeric class with this tag is not
		/// converted; it is logged and not stored.
		/// </summary>
		public void SetDataElement(ref FL dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(FL)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is FL)
			{
				dataElement = (FL)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Converts any BaseVarStr into a new IS through Convert. The copied data is whatever
		/// CopyDataTo writes, and no numeric parsing happens in this method.
		/// </summary>
		public void SetDataElement(ref IS dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(IS)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is IS)
			{
				dataElement = (IS)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new IS(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Same rules as CS: an exact LO is stored, another BaseVarStr is re-typed, and anything
		/// else leaves the slot unchanged.
		/// </summary>
		public void SetDataElement(ref LO dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(LO)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is LO)
			{
				dataElement = (LO)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new LO(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Same rules as LO. A string element of another class becomes a new LT with the same tag
		/// number and b's copied data.
		/// </summary>
		public void SetDataElement(ref LT dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(LT)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is LT)
			{
				dataElement = (LT)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new LT(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// The check uses "is", so an element whose class derives from OData is also stored as is.
		/// The same holds for every exact-type test in this class.
		/// </summary>
		public void SetDataElement(ref OData dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(OData)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is OData)
			{
				dataElement = (OData)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// OB and OW are handled separately. Neither overload takes the other's class, and a
		/// mismatch keeps the old value.
		/// </summary>
		public void SetDataElement(ref OB dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(OB)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is OB)
			{
				dataElement = (OB)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		public void SetDataElement(ref OW dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(OW)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is OW)
			{
				dataElement = (OW)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Unlike LO or SH, PN has no BaseVarStr path. A string element of another class arriving
		/// for a PN slot is logged and not stored.
		/// </summary>
		public void SetDataElement(ref PN dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(PN)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is PN)
			{
				dataElement = (PN)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Uses the BaseVarStr conversion, so text read as another string class is re-typed to SH
		/// with b's tag number.
		/// </summary>
		public void SetDataElement(ref SH dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(SH)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is SH)
			{
				dataElement = (SH)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new SH(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Accepts an exact SL only. A mismatch is logged and the caller's value stays as it was.
		/// </summary>
		public void SetDataElement(ref SL dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(SL)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is SL)
			{
				dataElement = (SL)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Accepts an exact SS only. The SS to US conversion lives in the US overload, and there is
		/// no path here in the other direction.
		/// </summary>
		public void SetDataElement(ref SS dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(SS)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is SS)
			{
				dataElement = (SS)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Uses the BaseVarStr conversion, like the other text overloads that build their target
		/// through Convert.
		/// </summary>
		public void SetDataElement(ref ST dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(ST)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is ST)
			{
				dataElement = (ST)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new ST(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Accepts an exact TM only, with no string conversion. Unlike DT, there is no reset on a
		/// mismatch, so the old value is kept.
		/// </summary>
		public void SetDataElement(ref TM dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(TM)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is TM)
			{
				dataElement = (TM)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Uses the BaseVarStr conversion, so an identifier read as another string class is
		/// re-typed to UI with the same tag number.
		/// </summary>
		public void SetDataElement(ref UI dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(UI)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is UI)
			{
				dataElement = (UI)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new UI(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// Accepts an exact UL only. A mismatch is logged and the slot is left unchanged.
		/// </summary>
		public void SetDataElement(ref UL dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(UL)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is UL)
			{
				dataElement = (UL)b;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}
		/// <summary>
		/// The only overload with a numeric conversion. Besides an exact US, it accepts an SS and
		/// converts it through ConvertTo.
		/// </summary>
		public void SetDataElement(ref US dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(US)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is US)
			{
				dataElement = (US)b;
				return;
			}
			if (b is SS)
			{
				// ConvertTo gets the target type as a runtime argument. The cast throws
				// InvalidCastException if the returned object is not a US, and a null result is
				// stored as null.
				US us = (US)b.ConvertTo(typeof(US));
				dataElement = us;
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
		}

		/// <summary>
		/// Converts any BaseVarStr like the other text overloads. On a mismatch it resets the slot
		/// instead of keeping the old value.
		/// </summary>
		public void SetDataElement(ref UT dataElement,
			DataElementBase b,
			params Type[] types)
		{
			string method = "SetDataElement(UT)";
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
			{
				string t = String.Format("{0} Tag {1} type {2}",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Trace(LogInfo.Subsystem,t);
			}
			if (b is UT)
			{
				dataElement = (UT)b;
				return;
			}
			if (b is BaseVarStr)
			{
				dataElement = new UT(b.Tag);
				Convert(dataElement,b);
				return;
			}
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
			{
				string t = String.Format("{0} Data element {1} is an incompatible type {2} and wil be ignored.",
					method,
					b.Tag.ToString(),
					b.TypeCode.ToString());
				LogMsg.Warn(LogInfo.Subsystem,t);
			}
			// Uses the two-argument UT constructor, unlike the one-argument resets in the DS, DT
			// and SQ overloads.
			dataElement = new UT(b.Tag,"");
		}
	}
}
