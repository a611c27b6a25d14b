/*
 * Pairs a DriveInfo with a caller-set password.
 */
using System.IO;
using System.Management;

namespace Reviewer.Common.IO
{
	public class RemovableDrive
	{
		private DriveInfo driveInfo;

		public char DriveLetter
		{
			get
			{
				// Takes the first character of the root name, e.g. E from E:\.
				return driveInfo.RootDirectory.Name[0];
			}
		}

		public string Password
		{
			get;
			set;
		}

		public RemovableDrive(DriveInfo driveInfo)
		{
			this.driveInfo = driveInfo;
		}
	}
}
