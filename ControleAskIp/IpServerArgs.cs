/*
 * Carries the SQL server, database, user and password raised with ControleAskIp's SetIp event;
 * values are set only by the constructor.
 */
using System;

namespace ControleAskIp
{
    /// <summary>
    /// Adresse du serveur SQL et base demandées par ControleAskIp.
    /// </summary>
    public class IpServerArgs : EventArgs
    {
        public string BddName { get; private set; }
        public string SqlServer { get; private set; }
        public string User { get; private set; }
        public string Pwd { get; private set; }

        /// <summary>
        /// The database name comes first, before the server.
        /// </summary>
        public IpServerArgs(string bddName, string sqlServer, string user, string pwd)
        {
            BddName = bddName;
            SqlServer = sqlServer;
            User = user;
            Pwd = pwd;
        }
    }
}
