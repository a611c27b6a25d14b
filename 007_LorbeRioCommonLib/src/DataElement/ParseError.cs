/*
 * Stores one optional ParseErrorDelegate, which is null until assigned, behind a read-write
 * property.
 */
namespace LorbeRio.Common.Lib.DataElement
{
	public class ParseError
	{
		private ParseErrorDelegate	m_ParseError	= null;

		public ParseErrorDelegate	ParseErrorDelegate
		{
			get { return m_ParseError; }
			set { m_ParseError = value; }
		}
	}

}
