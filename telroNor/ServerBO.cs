/*
 * Holds one server's kind, address, credentials and enabled flag.
 */
namespace telroNor
{
    public class ServerBO
    {
        public TypeServer tpServer;
        public string IpAddress = "";
        public string User = null;
        public string Pwd = null;
        public bool Enabled = false;
    }
}
