/*
 * Lazily creates and caches one HashedDataStore over the configured local database folder, shared
 * by all callers until Reset clears it.
 */
using Reviewer.Configuration;
using System.IO;

using Reviewer.DataStructure;

namespace Reviewer.Common.Storage
{
	public class StorageManager
	{
		static IDataStore _localDataStore = null;

		public static IDataStore LocalDataStore
		{
			get
			{
                // Checked on every get, so a missing folder discards the cached store and the
                // property returns null.
                if (!Directory.Exists(ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath))
                {
                    _localDataStore = null;
                }
                else if (_localDataStore == null )
                {
                    _localDataStore = new HashedDataStore (ConfigurationManager.AppConfig.DirectoryConfig.LocalDatabasePath);
                }
				return _localDataStore;
			}
		}
        static public void Reset()
        {
            _localDataStore = null;
        }
	}
}
