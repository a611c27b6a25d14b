namespace LorbeRio.Common.Lib.IOD
{
	using Lib.DataElement;
	using LorbeRio.Logger;
	using LorbeRio.Common.Lib.Misc;
	/// <summary>
	/// This is the base class for all IODs.
	/// It provides interface and common methods 
	/// for all IODs.
	/// </summary>
	public class IODBase:LorbeRio.Common.Lib.Misc.IValidateable, IReadable, IWriteable
	{
		/// <summary>
		/// The virtual methods below are empty, so a subclass that does not override one does
		/// nothing on that call.
		/// </summary>
		public IODBase() {}

		/// <summary>
		///  This method adds the content of this IOD to the Message data.
		/// </summary>
		/// <param name="outputMsg"></param>
		public virtual void Write(Sequence outputMsg){}

		/// <summary>
		///  This method is called to validate the mandatory elements
		///  of this IOD.  If all required are not present, an exception is thrown with a
		///  message describing the problem.  We do this to catch user problems
		///  at this level, before proceding futher.
		/// </summary>
		public virtual void Validate()	{}

		/// <summary>
		/// This method is called to read the sequence and initialize 
		/// the elements of this IOD. 
		/// </summary>
		/// <param name="dCmd">A Sequence containing this DICOM Command to read in.</param>
		public virtual void Read(Sequence dCmd){}
	}  //  end of class IODBase

}
