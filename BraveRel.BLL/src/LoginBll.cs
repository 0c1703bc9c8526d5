using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class LoginBll
    {
        public bool Login(string userName,string pwd)
        {
            // Case-sensitive match of this one pair; anything else, including null, fails.
            return userName == "admin" && pwd == "123";
        }
    }
}
