/*
 * Exception that carries a DicomImageExceptionType; typed constructors store it, and the message
 * defaults to type.ToString() unless one is passed.
 */
using System;

namespace LorbeRio.Common.Lib.Exceptions
{
	/// <summary>
	/// Summary description for DicomImageException.
	/// </summary>
	public class DicomImageException : Exception
	{
        private DicomImageExceptionType _type;
		/// <summary>
		/// Leaves Type at the enum's default value.
		/// </summary>
		public DicomImageException()
		{
		}

		public DicomImageException(DicomImageExceptionType type):
			base(type.ToString())
		{
			_type=type;
		}

		public DicomImageException(DicomImageExceptionType type, string message):
			 base(message)
		{
			_type=type;
		}

		public DicomImageException(DicomImageExceptionType type, Exception innerException):
			 base(type.ToString(),innerException)
		{
			_type=type;
		}

		
		public DicomImageExceptionType Type
		{
			get{return _type;}
		}
	}
}
