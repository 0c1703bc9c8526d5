/*
 * Plain data classes for JSON binding. ExpressStack holds string header fields and a list of T.
 * Data is an entry shape with three strings that can fill that list.
 */
using System.Collections.Generic;

namespace BraveRel.Comm
{
    public class ExpressStack<T>
    {
        public string message { get; set; }
        public string nu { get; set; }
        public string ischeck { get; set; }
        public string com { get; set; }
        public string status { get; set; }
        public string condition { get; set; }
        public string state { get; set; }
        public List<T> data { get; set; }
    }
    
    public class Data
    {
        public string time { get; set; }
        public string context { get; set; }
        public string ftime { get; set; }
    }

}
