/*
 * Holds a field name with up to five string values, each null until set.
 */
namespace BraveRel.Model
{
    public class ProcParamJSON
    {
        public string FieldName { get; set; }

        public string Value1 { get; set; }

        public string Value2 { get; set; }

        public string Value3 { get; set; }

        public string Value4 { get; set; }

        public string Value5 { get; set; }
    }
}
