/*
 * Three plain carriers for shipping settings. ExpressModel describes a courier entry with codes,
 * types, a pay type, default and notice flags, and a time window kept as strings. ExpressTypeModel
 * is a courier type list item, and PrintFormatModel is a key/value pair for print formats. None of
 * them validate or convert values.
 */
using System; 
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    public class ExpressModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Type { get; set; }
        public string ExpType { get; set; }
        public string SpecType { get; set; }
        public int PayType { get; set; }
        public Boolean IsDefault { get; set; }
        public int IsNotice { get; set; }
        /// <summary>
        /// Start and end times are strings, so no date parsing or ordering check happens here.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }

    public class ExpressTypeModel
    {
        public string ExpressCode { get; set; }
        public string Name { get; set; }
        public string Type { get; set; } 
    }

    public class PrintFormatModel
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
