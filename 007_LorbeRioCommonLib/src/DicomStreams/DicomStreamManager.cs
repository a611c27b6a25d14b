using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Configuration;

namespace LorbeRio.Common.Lib.DicomStreams { 
	/// <summary>
	/// Provides Acess to Streams that Encode and Decode DICOM Data
	/// With respect to the TransferSynax, which determines encoding
	/// and decoding of the data by the streams.
	/// </summary>
public class DicomStreamManager { 
	/// <summary>
	/// Registry entry for one transfer syntax: the factory that builds its streams, its precedence
	/// rank and its capability flags, plus a switch that starts out on.
	/// </summary>
	private class FactoryInfo	{
		private StreamCapabilities  m_Capabilities;
		private IDicomStreamFactory m_Factory;
		private int m_Precedence;
		private bool                m_Enabled = true;

		public bool Enabled 							{ get { return m_Enabled; }
																set { m_Enabled = value; }						}
		/// <summary>
		/// Each capability property tests one flag bit, so one entry can read, write, decode and
		/// encode in any mix.
		/// </summary>
		public bool Writer            { get { if( (m_Capabilities & StreamCapabilities.Write )!=0) {return(true);} return(false); } }
		public bool Reader            { get { if( (m_Capabilities & StreamCapabilities.Read  )!=0) {return(true);} return(false); } }
		public bool Decoder						{ get { if( (m_Capabilities & StreamCapabilities.Decode)!=0) {return(true);} return(false); }	}
		public bool Encoder						{ get { if( (m_Capabilities & StreamCapabilities.Encode)!=0) {return(true);} return(false); }	}
		public IDicomStreamFactory Factory { get { return(m_Factory); } }
		public int Precedence					{ get { return m_Precedence; }}

		public FactoryInfo(IDicomStreamFactory factory, int precedence, StreamCapabilities capabilities) {
			m_Factory = factory;
			m_Precedence = precedence;
			m_Capabilities = capabilities;
		}
	}

	/// <summary>
	/// Keyed by transfer syntax UID. It is static and shared by the whole process, and each UID can
	/// be mapped only once.
	/// </summary>
	private static Dictionary<string, FactoryInfo> s_Streams = new Dictionary<string, FactoryInfo>();
	
	/// <summary>
	/// Used to Turn ALL Data Streams On. This is the DEFAULT Setting
	/// </summary>
	/// <param name="enabled">true == To Turn Feature On</param>
    public static void EnableStreams(bool enabled) {
		// Only factories already mapped are changed; a factory mapped later starts enabled again.
		foreach( FactoryInfo info in s_Streams.Values) {
			info.Enabled = enabled;
		}
	}

	/// <summary>
	/// Turn a Specific Data Stream On or Off
	/// </summary>
	/// <param name="enabled">true == To Turn Stream On</param>
	/// <param name="transferSyntax">UID of TransferSyntax</param>
    public static void EnableStream(bool enabled, string transferSyntax) {
	    // An unknown UID is ignored quietly rather than adding a new entry.
	    if( s_Streams.ContainsKey(transferSyntax) )
	    {
		    s_Streams[transferSyntax].Enabled = enabled; 
	    }
    }
	
	
	
	/// <summary>
	/// Copy the TransferSyntaxes, ranking them by precedence
	/// </summary>
	private static List<string> OrderByPrecedence(List<string> transferSyntaxes) {
		// The list is filled with nulls first so that later slots can be assigned by index; a new
		// List has a capacity but a Count of zero.
		List<string> sorted = new List<string>(transferSyntaxes.Count);
		for( int index = 0; index < transferSyntaxes.Count; index++)	{
				sorted.Add(null);
		}

		if( transferSyntaxes.Count > 0 ) {
			// Holds the precedence of each UID at the same index. A UID that is not registered
			// gets -1.
			int[] sortkey = new int[transferSyntaxes.Count];

			sorted[0] = transferSyntaxes[0];
				sortkey[0] = DicomStreamManager.Precedence(sorted[0]); 
			for( int index = 1; index < transferSyntaxes.Count; index++) {
				string transferSyntax = transferSyntaxes[index];
				sorted[index] = transferSyntax;
				sortkey[index] = DicomStreamManager.Precedence(transferSyntax);

				// Walks back from the newest item and stops at the first neighbour whose key is
				// less than or equal to its own, so precedence 1 comes first. This is an
				// insertion-sort pass.
				for( int search = index; search > 0; search--) {
					if( sortkey[search] >= sortkey[search-1]) {
                        break;
                    }
					
					//-- only executed if we loop, in which case we know we need to swap	
					string swap1 = sorted[search];
					sorted[search]   = sorted[search-1];
					sorted[search-1] = swap1;

					int swap2 = sortkey[search];
					sortkey[search]   = sortkey[search-1];
					sortkey[search-1] = swap2;
				} //<-- search
			} //<-- index
		}  //<-- if( Count > 0 ) 

		return sorted;
	}

	/// <summary>
	/// Determine TransferSyntaxes we know about, and can read
	/// and decode.
	/// </summary>
	/// <returns></returns>
	public static List<string> TransferSyntaxes() {
		// Only UIDs that pass both HasEncoder and HasDecoder are listed; reading or writing alone
		// is not enough.
		List<string> vec = new List<string>();
		foreach( string uid in s_Streams.Keys) {
			if( HasEncoder(uid) && HasDecoder(uid) ) {
				vec.Add(uid);
			}
		}
		return OrderByPrecedence(vec);
	}
	/// <summary>
	/// Determine TransferSyntaxes DICOM streams MUST be Implemented
	/// DICOM PS3.5 section A.4
	/// And, return in order of precedence
	/// </summary>
	/// <returns></returns>
	public static List<string> RequiredTransferSyntaxes() {
		// These three UIDs are added even when no factory is registered for them. In that case
		// their precedence is -1.
		List<string> requiredSyntaxes = new List<string>();
		requiredSyntaxes.Add("1.2.840.10008.1.2.1");	//-- Explicit VR Little Endian
		requiredSyntaxes.Add("1.2.840.10008.1.2");		//-- Implicit VR Little Endian
		requiredSyntaxes.Add("1.2.840.10008.1.2.2");	//-- Explicit VR Big Endian

		return OrderByPrecedence(requiredSyntaxes);
	}

	/// <summary>
	/// Find list of syntaxes that can decode this this sequence
	/// (we can read, and that will decode the Sequence)
	/// </summary>
	/// <param name="sequence">Sequence</param>
	/// <param name="fullList">true to also check every known writer</param>
	/// <returns>List that can decode sequence</returns>
	public static List<string> WriteableTransferSyntaxes(Sequence sequence, bool fullList) {
		List<string> vec = new List<string>();

		// If the sequence's own syntax cannot be read, an empty list is returned and nothing else
		// is checked.
		if( !HasReader((string)sequence.TransferSyntax) ) 	{
			return vec;
		}
		vec.Add((string)sequence.TransferSyntax);


		// For any syntax other than Explicit VR Little Endian, that syntax is offered as a second
		// choice, but only when the reader can decode the sequence.
		if( sequence.TransferSyntax != (CTransferSyntax)"1.2.840.10008.1.2.1"){
			// The reader is made with no stream and no filter; it is used only to ask CanDecode.
			IDicomStreamReader decoder = CreateReader((string)sequence.TransferSyntax,null,null,DicomReadMode.LinkData);
			if( !decoder.CanDecode(sequence) ) {
				return vec;
			}

			//-- enqueu ExplicitVR Little so, it will be checked for writing
			vec.Add("1.2.840.10008.1.2.1");
		}

		if( !fullList ) {
			return OrderByPrecedence(vec);
		}

		// CreateWriter throws for any registered UID that has no Write flag or is disabled, so
		// such entries are skipped.
		foreach( string uid in s_Streams.Keys) {
			if( !HasWriter(uid) ) {
				continue;
			}
			IDicomStreamWriter encoder = CreateWriter(uid,null);
			if( encoder.CanEncode(sequence) ) { 
				// This check stops the sequence's own UIDs from being added twice.
				if( !vec.Contains(uid) )	{
					vec.Add(uid);
				}
			}
		}

		return OrderByPrecedence(vec);
	}

	/// <summary>
	/// Provide a Standard way to specifying precedence, for purposes
	/// of sorting vector of encoding-UID's
	/// i.e., (1) try this encoding FIRST, (2) try this next...
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax to Obtain Precedence For</param>
	/// <returns>Precedence level, where '1' is the HIGHEST, -N is error</returns>
	public static int Precedence(string transferSyntax) {
		// -1 means not registered. Registered values come from the configuration as they are.
		if( !s_Streams.ContainsKey(transferSyntax) ) 	{
			return -1;
		}

		FactoryInfo info = s_Streams[transferSyntax];
		return(info.Precedence);
	}
		
	/// <summary>
	/// Provide a Standard way to determine if we can read a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax to Obtain Reader For</param>
	/// <returns>true if reader can read transferSyntax, false otherwise</returns>
	public static bool HasReader(string transferSyntax) {
		if( !s_Streams.ContainsKey(transferSyntax) ) {
			return false;
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Reader ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Provide a Standard way to determine if we can decode a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax to Obtain Decoder For</param>
	/// <returns>true if can decode data with this transize, false otherwise</returns>
	public static bool HasDecoder(string transferSyntax) {
		if( !s_Streams.ContainsKey(transferSyntax) ) {
			return false;
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Reader ) {
			return false;
		}

		if( !info.Decoder ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Provide a Standard way to determine if we can write a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax to Determine if we can write</param>
	/// <returns>true if can write data in this transfer syntax, false otherwise</returns>
	public static bool HasWriter(string transferSyntax) {
		if( !s_Streams.ContainsKey(transferSyntax) ) {
			return false;
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Writer ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Provide a Standard way to determine if we can encode a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax</param>
	/// <returns>true if can encode data with this TransferSyntax, false otherwise</returns>
	public static bool HasEncoder(string transferSyntax) {
		if( !s_Streams.ContainsKey(transferSyntax) ) {
			return false;
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Reader ) {
			return false;
		}

		if( !info.Encoder ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Provide a Standard way to obtain a writer for a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax</param>
	/// <returns></returns>
	public static IDicomStreamWriter CreateWriter(string transferSyntax, Stream stream) {
		// An unknown UID, a disabled one and a UID without write capability raise the same message.
		if( !s_Streams.ContainsKey(transferSyntax) ) {
			throw new Exceptions.UnknownTransferSyntaxException(string.Format("Unknown transfer syntax {0}",transferSyntax));
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Writer ) {
			throw new Exceptions.UnknownTransferSyntaxException(string.Format("Unknown transfer syntax {0}",transferSyntax));
		}

		return info.Factory.CreateWriter(transferSyntax,stream);
	}

	/// <summary>
	/// Provide a Standard way to obtain a reader for a specific
	/// TransferSyntax
	/// </summary>
	/// <param name="transferSyntax">UID of TransferSyntax</param>
	/// <returns></returns>
	public static IDicomStreamReader CreateReader(string transferSyntax, Stream stream, Sequence filter, DicomReadMode readMode) {
		// An unknown UID, a disabled one and a UID without read capability raise the same message.
		if( !s_Streams.ContainsKey(transferSyntax) ) {
				throw new Exceptions.UnknownTransferSyntaxException(string.Format("Unknown transfer syntax {0}",transferSyntax));
		}

		FactoryInfo info = s_Streams[transferSyntax];
		if( !info.Enabled || !info.Reader ) {
			throw new Exceptions.UnknownTransferSyntaxException(string.Format("Unknown transfer syntax {0}",transferSyntax));
		}

		return info.Factory.CreateReader(transferSyntax,stream,filter,readMode);
	}

	/// <summary>
	///  Add a New Encoding/Decoding stream to our List
	/// </summary>
	/// <param name="transferSyntax">UID of Transfer Syntax</param>
	/// <param name="precedence">Precedence of the Transfer Syntax</param>
	/// <param name="capabilities">What the stream can do</param>
	/// <param name="factory">Factory that creates Readers and Writers</param>
	public static void MapFactory(string transferSyntax, int precedence, StreamCapabilities capabilities, IDicomStreamFactory factory) {
		// Dictionary.Add throws ArgumentException if the UID is already mapped, so a second
		// factory for the same syntax fails instead of replacing the first.
		s_Streams.Add(transferSyntax, new FactoryInfo(factory,precedence,capabilities));
		return;
	}


	/// <summary>
	/// Discover the various encoding/decoding plugins through loading
	/// the assemblies named in the configuration.
	/// </summary>
	public static void Load() {
		// Declared outside the loop so the catch blocks can log which path failed.
		string assembly = "";
		foreach( LorbeRio.Common.Lib.Configuration.StreamsItem.FactoriesItem item in Global.ConfigurationManager.Streams.Factories) {
			try {
				// - Load Assembly and Discover Plugins
				assembly = Global.Path(item.Assembly);
                // A bad path or a bad image is caught by the outer handler. Loading then moves on
                // to the next configured assembly.
                Assembly a = Assembly.LoadFrom(assembly);
				AssemblyName an = a.GetName(false);
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Info) ) {
                    LogMsg.Info(LogInfo.Subsystem, "Loading DicomStreamFactory '{0}'.\n\r\t '{1}', version '{2}'",
                        assembly,
                        an.Name,
                        an.Version.ToString());
				}
				// Any type that implements IDicomStreamFactory is picked, so one assembly can hold
				// several factories. Each one gets the same configured syntax list.
				IEnumerable<Type> types = a.GetTypes().Where(t => t.GetInterfaces().Any(i => i == typeof(IDicomStreamFactory)));
				foreach( Type found in types ) {
					if( LogInfo.Subsystem.CheckLevel(LogLevel.Info) ){
                        LogMsg.Info(LogInfo.Subsystem, "Instantiating IDicomStreamFactory Interface '{0}' in '{1}'",
                            found.FullName, 
                            assembly);

                    }
					// - read from XML File
					List<string> transferSyntaxes= new List<string>();
					// The UID and precedence lists stay parallel: index i of one goes with index i
					// of the other.
					List<int> precedence = new List<int>();
					foreach( LorbeRio.Common.Lib.Configuration.StreamsItem.FactoriesItem.TransferSyntaxesItem syntax in item.TransferSyntaxes) {
						transferSyntaxes.Add(syntax.UID);
						precedence.Add(syntax.Precedence);
					}
                    try {
                        // CreateInstance needs a public parameterless constructor. The factory is
                        // expected to register itself through MapFactory inside Load.
                        IDicomStreamFactory factory = Activator.CreateInstance(found) as IDicomStreamFactory;
                        factory.Load(transferSyntaxes.ToArray(), precedence.ToArray());

                    } catch (TargetInvocationException tie) {
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                        {
                            string msg = "";
                            msg += string.Format("Error Loading '{0}'. ", assembly);
                            msg += string.Format("\r\nReason '{0}'", tie.Message);
                            msg += string.Format("\r\nOriginating Reason '{0}'", tie.InnerException.Message);
                            msg += string.Format("\r\nOriginating Reason '{0}'", tie.InnerException.Message);
                            msg += string.Format("\r\nOriginating Stack Trace\r\n'{0}'", tie.InnerException.StackTrace);

                            LogMsg.Error(LogInfo.Subsystem, msg);
                            LogMsg.Error(LogInfo.Subsystem, tie);
                        }

                    } catch (Exception e) {
						if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) {
                            LogMsg.Error(LogInfo.Subsystem, "Error Loading '{0}'. Reason '{1}'",
                                assembly,
                                e.Message);
                            LogMsg.Error(LogInfo.Subsystem, e);

                        }
					}
				}
			} catch( Exception e ) {
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) {
                    LogMsg.Error(LogInfo.Subsystem, "Error Loading '{0}'. Reason '{1}'",
                        assembly,
                        e.Message);
                    LogMsg.Error(LogInfo.Subsystem, e);
				}
			}
		}

		if( LogInfo.Subsystem.CheckLevel(LogLevel.Trace) ){
            LogMsg.Trace(LogInfo.Subsystem, "Done Loading Stream Reader/Writer's");
        }
	}

}
} //LorbeRio.Common.Lib.DicomStreams
