using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace LorbeRio.Common.Lib.Misc
{
	/// <summary>
	/// Manages the file deletion.
	/// </summary>
	public static class FileDeletionManager
	{
		/// <summary>
		/// Synchronization token.
		/// </summary>
		private static readonly object _syncRoot;
		
		/// <summary>
		/// The file deletion list.
		/// </summary>
		private static readonly ICollection<string> _deletionList;
		
		static FileDeletionManager()
		{
			_syncRoot = new object();
			_deletionList = new List<string>();
			// One pool thread retries pending deletions every 5 seconds for the life of the
			// process, and it starts the first time this class is used.
			ThreadPool.QueueUserWorkItem(obj => 
			                             {
			                             	while(true)
			                             	{	
			                             		deleteFiles();
			                             		Thread.Sleep(5000);
			                             	}
			                             });
		}
		
		/// <summary>
		/// Schedules the file for deletion.
		/// </summary>
		/// <param name="filePath">The file path to schedule.</param>
		public static void ScheduleForDeletion(string filePath)
		{
			try
			{
				// An immediate delete is tried first; the path is queued only if that throws, for
				// example while another handle keeps the file open.
				File.Delete(filePath);
			}
			catch(Exception e)
			{
				// Reschedule the file for deletion.
				Trace.WriteLine(string.Format(
					"File deletion rescheduled: {0}.  Reason: {1}",
					filePath,
					e.Message));
				lock(_syncRoot)
					_deletionList.Add(filePath);
			}
		}
		
		/// <summary>
		/// Performs the deletion -- typically to be run on a thread.
		/// </summary>
		private static void deleteFiles()
		{
			string[] filesToDelete;
			
			lock(_syncRoot)
				filesToDelete = _deletionList.ToArray();
			
			foreach(var file in filesToDelete)
			{
				try
				{
					File.Delete(file);
					// Remove from the list once deleted
					lock(_syncRoot)
						_deletionList.Remove(file);
				}
				catch(Exception e)
				{
					// The path stays in the list and is tried again on the next pass.
					Trace.WriteLine(
						string.Format(
							"File deletion rescheduled: {0}.  Reason: {1}",
							file,
							e.Message));
				}
			}
		}
	}
}
