/*
 * Database connection settings: database, server, login name, password and an integer server type
 * code.
 */
namespace BraveRel.Model
{
    public class ManuConnManagerXML
    {
        public string Database { get; set; }
        public string ServerName { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public int ServerType { get; set; }
    }
}
