/*
 * Named system sound kinds, with None first as the default value 0.
 */
using Reviewer.Common.IO;

namespace Reviewer.Configuration.Application
{
	public enum ReviewerSounds
	{
		None, Asterisk, Beep, Hand, Exclamation        
	}
}
