/*
 * Keeps one process-wide table that maps freshly generated Guids to objects, so an object can be
 * passed around by key and fetched or dropped later. The single instance is created with the class
 * and reached through Instance.
 */
using System;
using System.Collections.Generic;

namespace LorbeRio.Common.DicomStreams
{
    public class ObjectRegistry
    {
        private Dictionary<Guid, Object> dictionary { get; set; }
        #region Singleton

        private static readonly ObjectRegistry _instance = new ObjectRegistry();

        public static ObjectRegistry Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Constructors
        private ObjectRegistry()
        {
            dictionary = new Dictionary<Guid, object>();
        }
        #endregion

        #region Methods

        private int Count
        {
            get
            {
                return dictionary.Count;
            }
        }

        /// <summary>
        /// Null items throw. Unless allowDup is true, an object already present throws, and the
        /// check scans every stored value. With allowDup true, the same object can get several
        /// keys.
        /// </summary>
        public Guid Add(Object item, bool allowDup=false)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (allowDup == false && dictionary.ContainsValue(item))
                throw new InvalidOperationException("Duplicate Object not allowed");
            Guid guid = Guid.NewGuid();
            dictionary.Add(guid, item);
            return guid;
        }

        public void Clear()
        {
           dictionary.Clear(); 
        }


        /// <summary>
        /// Returns null for an unknown key.
        /// </summary>
        public Object GetItem(Guid guid)
        {
            Object retVal = null;
            if (dictionary.ContainsKey(guid))
            {
                retVal = dictionary[guid];
            }
            return retVal;
        }


        /// <summary>
        /// Returns false when the key is absent.
        /// </summary>
        public bool Remove(Guid guid)
        {
            bool retVal = false;
            if (dictionary.ContainsKey(guid))
            {
                retVal = dictionary.Remove(guid);
            }
            return retVal;
        }
        #endregion

    }
}
