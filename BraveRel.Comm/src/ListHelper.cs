/*
 * Splits a list into consecutive chunks of groupNum items and keeps the original order; for
 * example, 7 items with groupNum 3 give chunks of 3, 3 and 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraveRel.Comm
{
    public static class ListHelper
    {
        public static List<List<T>> GetListGroup<T>(this List<T> list, int groupNum)
        {
            List<List<T>> GroupList = new List<List<T>>();

            for (int i = 0; i < list.Count(); i += groupNum)
            {
                GroupList.Add(list.Skip(i).Take(groupNum).ToList());
            }

            return GroupList;
        }
    }
}
