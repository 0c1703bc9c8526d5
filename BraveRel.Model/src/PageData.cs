/*
 * Holds one page of items of any type, plus a separately set count of all records.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    [Serializable]
   public class PageData<T>
    {
        private int _recordCount;

        private List<T> _items = new List<T>();
        /// <summary>
        /// Items has no setter, so callers fill the list created with the object, and Items itself
        /// is never null.
        /// </summary>
        public List<T> Items
        {
            get { return _items; }
        }

        public int RecordCount
        {
            get { return _recordCount; }
            set { _recordCount = value; }
        }

    }
}
