/*
 * Has the same shape as FileSystemEventHandler, so it can carry FileSystem events.
 */
using System.IO;

namespace Reviewer.Common.IO
{
    public delegate void ReviewerFileSystemWatcherEventHandler(object sender, FileSystemEventArgs args);
}
