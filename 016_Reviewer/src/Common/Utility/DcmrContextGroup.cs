/*
 * Holder for one coded concept: a coding scheme designator, a code value and its meaning, stored
 * without validation.
 */
namespace Reviewer.Common.Utility
{
	/// <summary>
	/// This is used as part of structured report Context Groups
	/// </summary>
	public class DcmrContextGroup
	{
		string _codingSchemeDesignator;
		string _codeValue;
		string _codeMeaning;
        

        public string CodeSchemeDesingator
        {
            get { return _codingSchemeDesignator; }
            set { _codingSchemeDesignator = value; }
        }
		public string CodeValue
		{
			get { return _codeValue; }
			set { _codeValue = value; }
		}
		public string CodeMeaning
		{
			get { return _codeMeaning; }
			set { _codeMeaning = value; }
		}

		/// <summary>
		/// Starts every field as an empty string rather than null.
		/// </summary>
		public DcmrContextGroup()
		{
			_codeMeaning = string.Empty;
			_codeValue = string.Empty;
			_codingSchemeDesignator = string.Empty;
		}
		/// <summary>
		/// Takes the scheme first and stores each value as given, nulls included.
		/// </summary>
		public DcmrContextGroup (string codingSchemeDesignator, string codeValue, string codeMeaning)
		{
			CodeMeaning = codeMeaning;
			CodeSchemeDesingator = codingSchemeDesignator;
			CodeValue = codeValue;
		}
	}
}
