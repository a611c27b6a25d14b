/*
 * Holds the nine display shutter data elements of group 0x0018 and moves them between a Sequence
 * and typed fields. The constructor runs Create, which builds every element with its tag and
 * Mandatory setting; every other member assumes this has happened. Read walks the incoming groups
 * and routes group 0x0018 elements by element number into the matching field through
 * SetDataElement, and DoWrite adds each element back when its Mandatory and value count allow it.
 * The per-field Set_ and GetFirst_ helpers work on the first value only, and CopyTo, Copy and Dump
 * cover every field in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Display Shutter Module
	/// </summary>
	public class CDisplayShutterModule : IODModuleBase
	{
		// (0018,1600) "CS"/Req/1  "Shutter Shape", 
        private CS m_ShutterShape;

		/// <summary>
		/// Exposes the element object itself, so callers can work on its values directly instead of
		/// going through Set_ and GetFirst_.
		/// </summary>
		public CS ShutterShape
		{
			get {return m_ShutterShape;}
		}

		/// <summary>
		/// Replaces whatever the element held with the single value given: the element is emptied,
		/// sized to one slot, then slot 0 is written. Every Set_ method below uses the same three
		/// steps.
		/// </summary>
		public void Set_ShutterShape(string value)
		{
			m_ShutterShape.Empty();
			m_ShutterShape.Count = 1;

			m_ShutterShape[0] = value;

		}

		/// <summary>
		/// Returns defaultValue when the element has no values, so an absent optional tag can be
		/// read without a try block. For example, with zero values and defaultValue "X" the result
		/// is "X"; with one value "CIRCULAR" the result is "CIRCULAR".
		/// </summary>
		public string GetFirst_ShutterShape(string defaultValue)
		{
			if (m_ShutterShape.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterShape[0];
		}

		/// <summary>
		/// Unlike the overload above, treats an empty element as an error and throws
		/// ApplicationException naming the field; use it only where a value must be present.
		/// </summary>
		public string GetFirst_ShutterShape()
		{
			if (m_ShutterShape.Count == 0)
			{
				throw(new ApplicationException("ShutterShape is empty"));
			}
			return m_ShutterShape[0];
		}

		// (0018,1602) "IS"/Optional/1  "Shutter Left Vertical Edge", 
        private IS m_ShutterLeftVerticalEdge;

		/// <summary>
		/// Edge values travel as strings here: Set_ and GetFirst_ pass them to and from the IS
		/// element without parsing them into numbers.
		/// </summary>
		public IS ShutterLeftVerticalEdge
		{
			get {return m_ShutterLeftVerticalEdge;}
		}

		public void Set_ShutterLeftVerticalEdge(string value)
		{
			m_ShutterLeftVerticalEdge.Empty();
			m_ShutterLeftVerticalEdge.Count = 1;

			m_ShutterLeftVerticalEdge[0] = value;

		}

		public string GetFirst_ShutterLeftVerticalEdge(string defaultValue)
		{
			if (m_ShutterLeftVerticalEdge.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterLeftVerticalEdge[0];
		}

		public string GetFirst_ShutterLeftVerticalEdge()
		{
			if (m_ShutterLeftVerticalEdge.Count == 0)
			{
				throw(new ApplicationException("ShutterLeftVerticalEdge is empty"));
			}
			return m_ShutterLeftVerticalEdge[0];
		}

		// (0018,1604) "IS"/Optional/1  "Shutter Right Vertical Edge", 
        private IS m_ShutterRightVerticalEdge;

		public IS ShutterRightVerticalEdge
		{
			get {return m_ShutterRightVerticalEdge;}
		}

		public void Set_ShutterRightVerticalEdge(string value)
		{
			m_ShutterRightVerticalEdge.Empty();
			m_ShutterRightVerticalEdge.Count = 1;

			m_ShutterRightVerticalEdge[0] = value;

		}

		public string GetFirst_ShutterRightVerticalEdge(string defaultValue)
		{
			if (m_ShutterRightVerticalEdge.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterRightVerticalEdge[0];
		}

		public string GetFirst_ShutterRightVerticalEdge()
		{
			if (m_ShutterRightVerticalEdge.Count == 0)
			{
				throw(new ApplicationException("ShutterRightVerticalEdge is empty"));
			}
			return m_ShutterRightVerticalEdge[0];
		}

		// (0018,1606) "IS"/Optional/1  "Shutter Upper Horizontal Edge", 
        private IS m_ShutterUpperHorizontalEdge;

		public IS ShutterUpperHorizontalEdge
		{
			get {return m_ShutterUpperHorizontalEdge;}
		}

		public void Set_ShutterUpperHorizontalEdge(string value)
		{
			m_ShutterUpperHorizontalEdge.Empty();
			m_ShutterUpperHorizontalEdge.Count = 1;

			m_ShutterUpperHorizontalEdge[0] = value;

		}

		public string GetFirst_ShutterUpperHorizontalEdge(string defaultValue)
		{
			if (m_ShutterUpperHorizontalEdge.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterUpperHorizontalEdge[0];
		}

		public string GetFirst_ShutterUpperHorizontalEdge()
		{
			if (m_ShutterUpperHorizontalEdge.Count == 0)
			{
				throw(new ApplicationException("ShutterUpperHorizontalEdge is empty"));
			}
			return m_ShutterUpperHorizontalEdge[0];
		}

		// (0018,1608) "IS"/Optional/1  "Shutter Lower Horizontal Edge", 
        private IS m_ShutterLowerHorizontalEdge;

		public IS ShutterLowerHorizontalEdge
		{
			get {return m_ShutterLowerHorizontalEdge;}
		}

		public void Set_ShutterLowerHorizontalEdge(string value)
		{
			m_ShutterLowerHorizontalEdge.Empty();
			m_ShutterLowerHorizontalEdge.Count = 1;

			m_ShutterLowerHorizontalEdge[0] = value;

		}

		public string GetFirst_ShutterLowerHorizontalEdge(string defaultValue)
		{
			if (m_ShutterLowerHorizontalEdge.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterLowerHorizontalEdge[0];
		}

		public string GetFirst_ShutterLowerHorizontalEdge()
		{
			if (m_ShutterLowerHorizontalEdge.Count == 0)
			{
				throw(new ApplicationException("ShutterLowerHorizontalEdge is empty"));
			}
			return m_ShutterLowerHorizontalEdge[0];
		}

		// (0018,1610) "IS"/Optional/1  "Center of Circular Shutter", 
        private IS m_CenterOfCircularShutter;

		public IS CenterOfCircularShutter
		{
			get {return m_CenterOfCircularShutter;}
		}

		public void Set_CenterOfCircularShutter(string value)
		{
			m_CenterOfCircularShutter.Empty();
			m_CenterOfCircularShutter.Count = 1;

			m_CenterOfCircularShutter[0] = value;

		}

		public string GetFirst_CenterOfCircularShutter(string defaultValue)
		{
			if (m_CenterOfCircularShutter.Count == 0)
			{
				return defaultValue;
			}
			return m_CenterOfCircularShutter[0];
		}

		public string GetFirst_CenterOfCircularShutter()
		{
			if (m_CenterOfCircularShutter.Count == 0)
			{
				throw(new ApplicationException("CenterOfCircularShutter is empty"));
			}
			return m_CenterOfCircularShutter[0];
		}

		// (0018,1612) "IS"/Optional/1  "Radius of Circular Shutter", 
        private IS m_RadiusOfCircularShutter;

		public IS RadiusOfCircularShutter
		{
			get {return m_RadiusOfCircularShutter;}
		}

		public void Set_RadiusOfCircularShutter(string value)
		{
			m_RadiusOfCircularShutter.Empty();
			m_RadiusOfCircularShutter.Count = 1;

			m_RadiusOfCircularShutter[0] = value;

		}

		public string GetFirst_RadiusOfCircularShutter(string defaultValue)
		{
			if (m_RadiusOfCircularShutter.Count == 0)
			{
				return defaultValue;
			}
			return m_RadiusOfCircularShutter[0];
		}

		public string GetFirst_RadiusOfCircularShutter()
		{
			if (m_RadiusOfCircularShutter.Count == 0)
			{
				throw(new ApplicationException("RadiusOfCircularShutter is empty"));
			}
			return m_RadiusOfCircularShutter[0];
		}

		// (0018,1620) "IS"/Optional/2-2n  "Vertices of the Polygonal Shutter", 
        private IS m_VerticesOfThePolygonalShutter;

		/// <summary>
		/// GetFirst_ returns only the first of this element's values; any others stay reachable
		/// through this property's indexer.
		/// </summary>
		public IS VerticesOfThePolygonalShutter
		{
			get {return m_VerticesOfThePolygonalShutter;}
		}

		public void Set_VerticesOfThePolygonalShutter(string value)
		{
			m_VerticesOfThePolygonalShutter.Empty();
			m_VerticesOfThePolygonalShutter.Count = 1;

			m_VerticesOfThePolygonalShutter[0] = value;

		}

		public string GetFirst_VerticesOfThePolygonalShutter(string defaultValue)
		{
			if (m_VerticesOfThePolygonalShutter.Count == 0)
			{
				return defaultValue;
			}
			return m_VerticesOfThePolygonalShutter[0];
		}

		public string GetFirst_VerticesOfThePolygonalShutter()
		{
			if (m_VerticesOfThePolygonalShutter.Count == 0)
			{
				throw(new ApplicationException("VerticesOfThePolygonalShutter is empty"));
			}
			return m_VerticesOfThePolygonalShutter[0];
		}

		// (0018,1622) "US"/Optional/1  "Shutter Presentation Value", 
        private US m_ShutterPresentationValue;

		/// <summary>
		/// This is the only element typed as ushort rather than string, so its Set_ and GetFirst_
		/// methods take and return ushort values with no text conversion.
		/// </summary>
		public US ShutterPresentationValue
		{
			get {return m_ShutterPresentationValue;}
		}

		public void Set_ShutterPresentationValue(ushort value)
		{
			m_ShutterPresentationValue.Empty();
			m_ShutterPresentationValue.Count = 1;

			m_ShutterPresentationValue[0] = value;

		}

		public ushort GetFirst_ShutterPresentationValue(ushort defaultValue)
		{
			if (m_ShutterPresentationValue.Count == 0)
			{
				return defaultValue;
			}
			return m_ShutterPresentationValue[0];
		}

		public ushort GetFirst_ShutterPresentationValue()
		{
			if (m_ShutterPresentationValue.Count == 0)
			{
				throw(new ApplicationException("ShutterPresentationValue is empty"));
			}
			return m_ShutterPresentationValue[0];
		}


		/// <summary>
		/// Create must run before any other member touches a field, because the fields have no
		/// initializers and start out null.
		/// </summary>
		public CDisplayShutterModule()
		{
			Create();
		}

		/// <summary>
		/// Each tag literal packs group and element together. For example, 0x00181600 has group
		/// 0x0018 in its upper 16 bits and element 0x1600 in its lower 16, which matches the
		/// (0018,1600) comment and the case labels in ReadGroup0018.
		/// </summary>
		private void Create()
		{
			
			m_ShutterShape = new CS(0x00181600);
			// ShutterShape is the only element marked Req; the other eight are Optional. DoWrite
			// uses these settings to decide what is sent.
			m_ShutterShape.Mandatory = Mandatories.Req;
			

			m_ShutterLeftVerticalEdge = new IS(0x00181602);
			m_ShutterLeftVerticalEdge.Mandatory = Mandatories.Optional;
			

			m_ShutterRightVerticalEdge = new IS(0x00181604);
			m_ShutterRightVerticalEdge.Mandatory = Mandatories.Optional;
			

			m_ShutterUpperHorizontalEdge = new IS(0x00181606);
			m_ShutterUpperHorizontalEdge.Mandatory = Mandatories.Optional;
			

			m_ShutterLowerHorizontalEdge = new IS(0x00181608);
			m_ShutterLowerHorizontalEdge.Mandatory = Mandatories.Optional;
			

			m_CenterOfCircularShutter = new IS(0x00181610);
			m_CenterOfCircularShutter.Mandatory = Mandatories.Optional;
			

			m_RadiusOfCircularShutter = new IS(0x00181612);
			m_RadiusOfCircularShutter.Mandatory = Mandatories.Optional;
			

			m_VerticesOfThePolygonalShutter = new IS(0x00181620);
			m_VerticesOfThePolygonalShutter.Mandatory = Mandatories.Optional;
			

			m_ShutterPresentationValue = new US(0x00181622);
			m_ShutterPresentationValue.Mandatory = Mandatories.Optional;
			
		}

		/// <summary>
		/// Calls ValidateCount on each of the nine elements in declaration order. An exception from
		/// one element stops the elements after it from being checked.
		/// </summary>
		public void Validate()
		{
			m_ShutterShape.ValidateCount();
			
			m_ShutterLeftVerticalEdge.ValidateCount();
			
			m_ShutterRightVerticalEdge.ValidateCount();
			
			m_ShutterUpperHorizontalEdge.ValidateCount();
			
			m_ShutterLowerHorizontalEdge.ValidateCount();
			
			m_CenterOfCircularShutter.ValidateCount();
			
			m_RadiusOfCircularShutter.ValidateCount();
			
			m_VerticesOfThePolygonalShutter.ValidateCount();
			
			m_ShutterPresentationValue.ValidateCount();
			
		}

#region Read Methods
		/// <summary>
		/// Elements are matched on element number alone, which holds only because Read passes
		/// nothing but group 0x0018 here. Element numbers not listed fall to the default case and
		/// are ignored.
		/// </summary>
		private void ReadGroup0018(Group group)
		{
			foreach(DataElementBase de in group)
			{
				ushort elem = de.Tag.Element;
				switch(elem)
				{
				    case 0x1600:
				{
					// The Type array lists the element classes given to SetDataElement for this
					// tag. The field is passed by ref, so SetDataElement can assign a different
					// object to it.
					Type[] t = {typeof(CS)};
					SetDataElement(ref m_ShutterShape, de, t);
				} break;
				    case 0x1602:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_ShutterLeftVerticalEdge, de, t);
				} break;
				    case 0x1604:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_ShutterRightVerticalEdge, de, t);
				} break;
				    case 0x1606:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_ShutterUpperHorizontalEdge, de, t);
				} break;
				    case 0x1608:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_ShutterLowerHorizontalEdge, de, t);
				} break;
				    case 0x1610:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_CenterOfCircularShutter, de, t);
				} break;
				    case 0x1612:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_RadiusOfCircularShutter, de, t);
				} break;
				    case 0x1620:
				{
					Type[] t = {typeof(IS)};
					SetDataElement(ref m_VerticesOfThePolygonalShutter, de, t);
				} break;
				    case 0x1622:
				{
					Type[] t = {typeof(US)};
					SetDataElement(ref m_ShutterPresentationValue, de, t);
				} break;
				    default:
				{
				} break;
				}
			}
		}

		/// <summary>
		/// Lets the base class read its part of inputMsg first, then scans every group and hands
		/// only group 0x18 to ReadGroup0018; other groups are skipped here.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);

			foreach (Group g in inputMsg)
			{
				ushort group = g.GroupNumber;

				switch (group)
				{
				    case 0x18:
					{
						ReadGroup0018(g);
					}
					break;
				    default:
					{
					}
					break;
				}
			}
		}
#endregion Read Methods

#region DoWrite Method
		/// <summary>
		/// Writes the base class's elements first, then each field in declaration order. A field is
		/// skipped when its Mandatory is DontSend; otherwise it is added when Mandatory is
		/// ReqEmpty, even with no values, or when it holds at least one value. For example, a
		/// ShutterShape marked Req with zero values is not added, while an Optional edge holding
		/// "10" is added.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			if (m_ShutterShape.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterShape.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterShape.Count > 0))
				{
					// All nine elements are added with the same Sequence.DupFlag.Replace flag.
					outputMsg.Add(m_ShutterShape, Sequence.DupFlag.Replace);
				}
			}

			if (m_ShutterLeftVerticalEdge.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterLeftVerticalEdge.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterLeftVerticalEdge.Count > 0))
				{
					outputMsg.Add(m_ShutterLeftVerticalEdge, Sequence.DupFlag.Replace);
				}
			}

			if (m_ShutterRightVerticalEdge.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterRightVerticalEdge.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterRightVerticalEdge.Count > 0))
				{
					outputMsg.Add(m_ShutterRightVerticalEdge, Sequence.DupFlag.Replace);
				}
			}

			if (m_ShutterUpperHorizontalEdge.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterUpperHorizontalEdge.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterUpperHorizontalEdge.Count > 0))
				{
					outputMsg.Add(m_ShutterUpperHorizontalEdge, Sequence.DupFlag.Replace);
				}
			}

			if (m_ShutterLowerHorizontalEdge.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterLowerHorizontalEdge.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterLowerHorizontalEdge.Count > 0))
				{
					outputMsg.Add(m_ShutterLowerHorizontalEdge, Sequence.DupFlag.Replace);
				}
			}

			if (m_CenterOfCircularShutter.Mandatory != Mandatories.DontSend)
			{
				if ((m_CenterOfCircularShutter.Mandatory == Mandatories.ReqEmpty) || 
					(m_CenterOfCircularShutter.Count > 0))
				{
					outputMsg.Add(m_CenterOfCircularShutter, Sequence.DupFlag.Replace);
				}
			}

			if (m_RadiusOfCircularShutter.Mandatory != Mandatories.DontSend)
			{
				if ((m_RadiusOfCircularShutter.Mandatory == Mandatories.ReqEmpty) || 
					(m_RadiusOfCircularShutter.Count > 0))
				{
					outputMsg.Add(m_RadiusOfCircularShutter, Sequence.DupFlag.Replace);
				}
			}

			if (m_VerticesOfThePolygonalShutter.Mandatory != Mandatories.DontSend)
			{
				if ((m_VerticesOfThePolygonalShutter.Mandatory == Mandatories.ReqEmpty) || 
					(m_VerticesOfThePolygonalShutter.Count > 0))
				{
					outputMsg.Add(m_VerticesOfThePolygonalShutter, Sequence.DupFlag.Replace);
				}
			}

			if (m_ShutterPresentationValue.Mandatory != Mandatories.DontSend)
			{
				if ((m_ShutterPresentationValue.Mandatory == Mandatories.ReqEmpty) || 
					(m_ShutterPresentationValue.Count > 0))
				{
					outputMsg.Add(m_ShutterPresentationValue, Sequence.DupFlag.Replace);
				}
			}

		}
#endregion DoWrite Method

#region Copy and Dump Methods
		/// <summary>
		/// Copies the base part, then assigns each field of to the result of calling Copy on the
		/// matching element. A cast throws InvalidCastException if a Copy returns another type.
		/// Returning to lets Copy() build and return the module in one expression.
		/// </summary>
		public CDisplayShutterModule CopyTo(CDisplayShutterModule to)
		{
			base.CopyTo(to);

			to.m_ShutterShape = (CS)m_ShutterShape.Copy();
			to.m_ShutterLeftVerticalEdge = (IS)m_ShutterLeftVerticalEdge.Copy();
			to.m_ShutterRightVerticalEdge = (IS)m_ShutterRightVerticalEdge.Copy();
			to.m_ShutterUpperHorizontalEdge = (IS)m_ShutterUpperHorizontalEdge.Copy();
			to.m_ShutterLowerHorizontalEdge = (IS)m_ShutterLowerHorizontalEdge.Copy();
			to.m_CenterOfCircularShutter = (IS)m_CenterOfCircularShutter.Copy();
			to.m_RadiusOfCircularShutter = (IS)m_RadiusOfCircularShutter.Copy();
			to.m_VerticesOfThePolygonalShutter = (IS)m_VerticesOfThePolygonalShutter.Copy();
			to.m_ShutterPresentationValue = (US)m_ShutterPresentationValue.Copy();
			return to;
		}

		/// <summary>
		/// The new module's constructor has already run Create, so CopyTo only overwrites fields
		/// that already exist.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CDisplayShutterModule());
		}

		/// <summary>
		/// For each field, writes a header line indented two spaces past margin, then that
		/// element's own dump with the same extra indent. Any exception discards the partial text:
		/// it is logged at Error level when that level is enabled, and the fixed "*** Dump Error
		/// ***" string is returned instead.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  ShutterShape\r\n");
				sb.Append(m_ShutterShape.Dump(margin + "  "));
				sb.Append(margin + "  ShutterLeftVerticalEdge\r\n");
				sb.Append(m_ShutterLeftVerticalEdge.Dump(margin + "  "));
				sb.Append(margin + "  ShutterRightVerticalEdge\r\n");
				sb.Append(m_ShutterRightVerticalEdge.Dump(margin + "  "));
				sb.Append(margin + "  ShutterUpperHorizontalEdge\r\n");
				sb.Append(m_ShutterUpperHorizontalEdge.Dump(margin + "  "));
				sb.Append(margin + "  ShutterLowerHorizontalEdge\r\n");
				sb.Append(m_ShutterLowerHorizontalEdge.Dump(margin + "  "));
				sb.Append(margin + "  CenterOfCircularShutter\r\n");
				sb.Append(m_CenterOfCircularShutter.Dump(margin + "  "));
				sb.Append(margin + "  RadiusOfCircularShutter\r\n");
				sb.Append(m_RadiusOfCircularShutter.Dump(margin + "  "));
				sb.Append(margin + "  VerticesOfThePolygonalShutter\r\n");
				sb.Append(m_VerticesOfThePolygonalShutter.Dump(margin + "  "));
				sb.Append(margin + "  ShutterPresentationValue\r\n");
				sb.Append(m_ShutterPresentationValue.Dump(margin + "  "));
				return sb.ToString();
			}
			catch(Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
			}
			return "*** Dump Error ***";
		}
#endregion Copy and Dump Methods
	}
}
