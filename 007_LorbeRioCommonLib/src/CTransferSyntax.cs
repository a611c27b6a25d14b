#region Using directives

using System;

#endregion Using directives

namespace LorbeRio.Common.Lib
{
	/// <summary>
	/// Represents a transfer syntax by its UID.
	/// </summary>
	public class CTransferSyntax
	{
		#region Member Variables

		///
//	<summary>	The UID. </summary>
	private string m_Uid;
	
		#endregion Member Variables

		#region Properties

		///
//	<summary>	Gets the description. </summary>
//
//	<value>	The description. </value>
	public string Description
	{
		get
		{
			// The description is looked up from the UID each time this property is read. No value
			// is cached.
			return TransferSyntaxInfo.GetDescription(m_Uid); 
		}
	}
	
	///
//	<summary>	Gets the UID. </summary>
//
//	<value>	The UID. </value>
	public string UID
	{
		get
		{
			return m_Uid;
		}
		set
		{
			// Changing the UID also changes Equals and GetHashCode. Do not mutate an instance
			// while it is used as a dictionary key.
			m_Uid = value;
		}
	}
		#endregion Properties

#region Construction and Destruction workers

		#region Constructors

		///
//	<summary>	Constructor. </summary>
//
//	<param name="uid">	The UID. </param>
	public CTransferSyntax(string uid)
	{
		m_Uid = uid;
	}
		#endregion Constructors

#endregion Construction and Destruction workers

		#region Conversions

		///
//	<summary>	Conversion operator. Used to convert from a string with the transfer syntax UID. </summary>
//
//	<param name="transferSyntax">	The transfer syntax. </param>
//
//	<returns>	A new CTransferSyntax. </returns>
	public static implicit operator CTransferSyntax(string transferSyntax)
	{
		// Lets a plain UID string be passed wherever a CTransferSyntax is expected. A null string
		// produces an instance whose UID is null.
		return new CTransferSyntax(transferSyntax);
	}
	
	///
//	<summary>	Conversion operator. Used to convert from a CTransferSyntax to a string for the transfer 
//    syntax's UID. </summary>
//
//	<param name="t">	A CTransferSyntax to process. </param>
//
//	<returns>	The result of the operation. </returns>
	public static implicit operator string(CTransferSyntax t)
	{
		// Throws NullReferenceException when t is null.
		return t.m_Uid;
	}
	
	///
//	<summary>	Returns the transfer syntax UID of this instance. </summary>
//
//	<returns>	The transfer syntax UID. </returns>
	public override string ToString()
	{
		return m_Uid;
	}
	
		#endregion Conversions

#region Object Overrides

	#region Equals

	///
//	<summary>	Determines whether the specified <see cref="T:System.Object" />  is equal to the current 
//    <see cref="T:System.Object" />. </summary>
//
//	<param name="o">	The <see cref="T:System.Object" />  to compare with the current <see cref="T:System.Object" />. </param>
//
//	<returns>	true if the specified <see cref="T:System.Object" />  is equal to the current 
//    <see cref="T:System.Object" />; otherwise, false. </returns>
	public override bool Equals(object o)
	{
		// Same type?
		if (o is CTransferSyntax)
		{
			// Use the equals operator
			CTransferSyntax t = (CTransferSyntax)o;
			// Delegates to operator==, so equality means the UIDs are equal as ordinal strings.
			return t == this;
		}

		// Something not for us so return false
		return false;
	}
	#endregion Equals
	
	
	#region GetHashCode
/// <summary>
/// Throws NullReferenceException when the UID is null. Equal UIDs give equal hash codes, which
/// keeps this consistent with Equals.
/// </summary>
public override int GetHashCode()
	{
		// Return the hashcode of the Uid
		return m_Uid.GetHashCode();
	}
	#endregion GetHashCode

#endregion Object Overrides

#region Operator and Function overloads

	#region Operator!=
public static bool operator!=(CTransferSyntax t1, CTransferSyntax t2)
	{
		return !(t1 == t2);
	}
	#endregion Operator!=
	
	#region Operator==
public static bool operator== (CTransferSyntax t1, CTransferSyntax t2)
	{
		// Two identical references, including two nulls, are equal. A single null is never equal
		// to a non-null instance.
		if (ReferenceEquals(t1, t2))
			return true;
		if ((object)t1 == null || (object)t2 == null)
			return false;
		if (t1.UID == t2.UID)
			return true;
		return false;
	}
	#endregion Operator==

#endregion Operator and Function overloads

	}
}
