/*
 * Plain property bag carrying dbkey, value, several id strings and the isSupplier flag, with no
 * logic of its own.
 */
using System.Web;
using BraveRel.BLL;
using LitJson;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public class SelectValueParameter
    {
        public string dbkey { get; set; }

        public string value { get; set; }

        public string manufacuturesId { get; set; }

        public string customerId { get; set; }

        public bool isSupplier { get; set; }

        public string shopAffidataId { get; set; }

    }
}
