using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class LoginBll
    {
        public bool Login(string userName,string pwd)
        {
            // Case-sensitive match of the one pair set in utility.config (SystemLogin); anything else, including null, fails.
            string account = ConfigHelper.GetConfig("utility", "SystemLogin", "UserName");
            return account != "" && userName == account && pwd == ConfigHelper.GetConfig("utility", "SystemLogin", "PassWord");
        }
    }
}
