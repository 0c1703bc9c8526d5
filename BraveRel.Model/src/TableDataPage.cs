/*
 * Holds a page of rows and a total count under the lower-case names rows and total, which
 * name-based serializers emit as given.
 */
using System.Collections.Generic;
using System;

namespace BraveRel.Model
{
    [Serializable]
   public class TableDataPage<T>
    {
        private List<T> _rows = new List<T>();
        /// <summary>
        /// Unlike Items in PageData, rows has a setter, so the list can be replaced.
        /// </summary>
        public List<T> rows
        {
            get { return _rows; }
            set { _rows = value; }
        }
        private int _total;

        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
    }
}
