using LitJson;
using Newtonsoft.Json;
using System.Data.SqlClient;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
    }
}
