/*
 * Extends EDLog with a customer name, so log fields and the name travel together.
 */
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    public class EDLogModel : EDLog
    {
        public string CustomerName { get; set; }
    }
}
