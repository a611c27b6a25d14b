/*
 * An ApplicationException subtype that carries only a message, so callers can catch it separately.
 */
using System;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Exceptions
{
	public class DicomProtocolError : ApplicationException
	{
		public DicomProtocolError(string msg) : base(msg)
		{
		}

	}
}
