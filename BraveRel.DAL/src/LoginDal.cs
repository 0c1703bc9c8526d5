/*
 * Declares an empty data-access class with only a parameterless constructor.
 */
using System.Data.SqlClient;
using System.Net.Sockets;
using BraveRel.Redis;
using BraveRel.Model;
using BraveRel.Comm;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
    public class LoginDal
    {
        public LoginDal()
        {

        }
    }
}
