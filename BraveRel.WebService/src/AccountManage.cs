using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Model.Enum;
using System.Web;
using System.Web.Caching;
using LitJson;
using System.Web.Services.Protocols;
using Data = System.Data;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Security.Cryptography;
using Newtonsoft.Json;
using BraveRel.WeixinSDK.Api;
using System.ServiceModel;

namespace BraveRel.WebService
{
}
