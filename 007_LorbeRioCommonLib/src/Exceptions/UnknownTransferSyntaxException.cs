using System;

namespace LorbeRio.Common.Lib.Exceptions
{
	/// <summary>
	/// Thrown when a transfer syntax is not known.
	/// </summary>
	public class UnknownTransferSyntaxException : ApplicationException
	{
		/// <summary>
		/// Carries only a message; no inner exception or syntax value is kept.
		/// </summary>
		public UnknownTransferSyntaxException(string msg):base(msg)
		{
		}
	}
}
