/*
 * Keeps one shared drive manager that reads the machine's drive list once, on first request, and
 * returns that same list afterwards.
 */
namespace Reviewer.Common.IO
{
  using System;
  using System.IO;
  using System.Management;

  public class DriveManager : IDisposable
  {
    #region static stuff
    private static DriveManager _instance = null;
    
    public static DriveManager Instance
    {
      get 
      {
        if (_instance == null)
        {
          // Built on the first read of Instance; later reads return this same object.
          _instance = new DriveManager();
        }
        return _instance;
      }
    }

    #endregion

    #region fields

    // Stored State
    private DriveInfo[] _drives = null;
    ManagementEventWatcher watcher = null;

    #endregion

    #region constructor
    protected DriveManager()
    {
      // The drive list is read only here, so later drive changes do not show up.
      _drives = DriveInfo.GetDrives();
    }
    #endregion
    public void Dispose()
    {
      if (watcher != null)
      {
        watcher.Stop();
      }
      watcher = null;
    }

    #region DriveInfo Methods
    public DriveInfo[] GetDrives()
    {
      return _drives; 
    }

    #endregion


  }
}
