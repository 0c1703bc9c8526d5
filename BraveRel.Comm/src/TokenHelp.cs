/*
 * Builds links into a separate customer service site, each carrying login data in a single token.
 * Each method reads the site's base URL from configuration. It joins the value
 * TimeHelper.ConvertDateTimeInt returns for the current time, the source, the username, the
 * password and any extra fields with '|'. The text is encrypted through
 * MD5encryption.DesStrEncrypt under its default key and then escaped for the query string. The
 * field order defines the token layout.
 */
using System;
using System.Net.Http;
using BraveRel.Model;

namespace BraveRel.Comm
{
    //  管理端通过Token登录客服系统
    public class TokenHelp
    {
        public static string GetCustomerServiceUrl(int source, string username, string password)
        {
            string url = ConfigHelper.GetConfig("utility", "CustomerServiceUrl", "Url");
            var tiem = TimeHelper.ConvertDateTimeInt(DateTime.Now).ToString();
            string token = MD5encryption.DesStrEncrypt(string.Format("{0}|{1}|{2}|{3}", tiem, source, username, password));
            // Uri.EscapeDataString encodes the Base64 characters '+', '/' and '=' so they survive
            // in the query string.
            string serviceUrl = string.Format("{0}/Account/GoCustomerSerive?token={1}", url, Uri.EscapeDataString(token));
            return serviceUrl;
        }

        public static string GetUserChatUrl(int source, string username, string password, string targetId, string productId)
        {
            string url = ConfigHelper.GetConfig("utility", "CustomerServiceUrl", "Url");
            var tiem = TimeHelper.ConvertDateTimeInt(DateTime.Now).ToString();
            string token = MD5encryption.DesStrEncrypt(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", tiem, source, username, password, targetId, productId));
            
            // A source of 0 selects the ChatPublic page; every other value selects
            // ChatMobilePublic.
            string serviceUrl = string.Format(source == 0 ? "{0}/User/ChatPublic?token={1}" : "{0}/User/ChatMobilePublic?token={1}", url, Uri.EscapeDataString(token));
            return serviceUrl;
        }
        public static string GetUserChatShopUrl(int source, string username, string password, string shopId,int shopType)
        {
            string url = ConfigHelper.GetConfig("utility", "CustomerServiceUrl", "Url");
            var tiem = TimeHelper.ConvertDateTimeInt(DateTime.Now).ToString();
            // The fifth and sixth fields are empty, which puts shopId and shopType in the seventh
            // and eighth positions: time|source|user|pass|||shopId|shopType.
            string token = MD5encryption.DesStrEncrypt(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", tiem, source, username, password, "", "", shopId, shopType));

            string serviceUrl = string.Format(source == 0 ? "{0}/User/ChatPublic?token={1}" : "{0}/User/ChatMobilePublic?token={1}", url, Uri.EscapeDataString(token));
            return serviceUrl;
        }
    }
}
