/*
 * Defines a PRIVATE directory record that has no attributes of its own: validating, reading,
 * writing and copying all defer to the base record. AppendPrivate attaches further PRIVATE records
 * as children, so these records can nest under one another.
 */
using System;
using System.Text;
using LogMsg = global::LorbeRio.Logger.LogMsg;
using LogLevel = global::LorbeRio.Logger.LogLevel;
using System.IO;

using global::LorbeRio.Common.Lib;
using global::LorbeRio.Common.Lib.DataElement;
using global::LorbeRio.Common.Media;
using global::LorbeRio.Common.Media.DirectoryRecords;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// This Directory Record references a set of files or other Directory Records.</summary>
	public class CPrivateDirectoryRecord : DirectoryRecordBase
	{
        /// <summary>
        /// Constructor</summary>
		public CPrivateDirectoryRecord() : base("PRIVATE")
		{
			Create();
		}

		private void Create()
		{
		}


        /// <summary>
        /// Each call creates, attaches and returns a new, empty PRIVATE child.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord item = new CPrivateDirectoryRecord();
			this.Children.Add(item);
			return item;
		}


		public override void Validate()
		{
			base.Validate();
		}


		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
		}


		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
		}


		public CPrivateDirectoryRecord CopyTo(CPrivateDirectoryRecord to)
		{
			base.CopyTo(to);

			return to;
		}


		public override object Copy()
		{
			return CopyTo(new CPrivateDirectoryRecord());
		}


		/// <summary>
		/// Produces an empty string when no exception occurs, because this record has no fields of
		/// its own to list.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				return (sb.ToString());
			}
			catch (System.Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);

				return ("*** Dump Error ***");
			}
		}
	}
}
