/*
 * Loads one establishment's company and name from the Clients table by id and picks the FTP server
 * used to reach it. The choice starts from the default FTPUtilities address and credentials and
 * switches to the first server marked active in that establishment's Conf_ settings.
 */
using System.Data;

namespace telroNor
{
    /// <summary>
    /// Instanciation d'un établissement
    /// </summary>
    public class Etablissement
    {
        public ServerBO Server = null;
        public int IdEtab = -1;
        public string Societe = "";
        public string Nom = "";

        /// <summary>
        /// When no row matches, IdEtab stays -1 and Server stays null because InitServer is not
        /// called.
        /// </summary>
        public Etablissement(int idEtab)
        {
            string strSql = "SELECT societe_cli, nom_cli FROM Clients WHERE id_cli = " + idEtab.ToString();
            DataRow drEtab = CBdd.GetDataRow(strSql, null);
            if (drEtab == null)
                return;

            IdEtab = idEtab;
            Societe = drEtab["societe_cli"].ToString();
            Nom = drEtab["nom_cli"].ToString();

            InitServer();
        }

        private void InitServer()
        {
            ServerBO server = new ServerBO();
            server.IpAddress = FTPUtilities.FtpIpFileServer;
            server.User = FTPUtilities.FtpUser;
            server.Pwd = FTPUtilities.FtpPwd;
            
            if (IdEtab == -1)
                return;
            
            bool bServFound = false;
            int i = 1;
            string idEtab = IdEtab.ToString();
            // Probes ServeurFtp1Actif to ServeurFtp99Actif in order and stops at the first one
            // equal to 1; an active entry with an empty address falls back to the default address,
            // and credentials always come from FTPUtilities.
            while (i < 100)
            {
                string srvActif = Settings.GetValueFromParamCommun("ServeurFtp" + i.ToString() + "Actif", "Conf_" + idEtab, "", "", "", "");
                if (srvActif == "1")
                {
                    server.IpAddress = Settings.GetValueFromParamCommun("ServeurFtp" + i.ToString(), "Conf_" + idEtab, "", "", "", "");
                    if (server.IpAddress == "")
                        server.IpAddress = FTPUtilities.FtpIpFileServer;
                    server.User = FTPUtilities.FtpUser;
                    server.Pwd = FTPUtilities.FtpPwd;
                    Server = server;
                    bServFound = true;
                    break;
                }
                i++;
            }

            if (!bServFound)
                Server = server;
        }

    }
}
