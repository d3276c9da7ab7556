/*
 * Reads the numbered web and FTP server entries from the parametres_communs settings into two
 * lists, web first, each entry holding an address, user, password and enabled flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace telroNor
{
    public class csConfigurationBo
    {
        public List<ServerBO> WebServers = new List<ServerBO>();
        public List<ServerBO> FtpServers = new List<ServerBO>();

        public csConfigurationBo()
        {
            InitServeurs(TypeServer.Web);
            InitServeurs(TypeServer.Ftp);
        }

        /// <summary>
        /// Both kinds use the same key scheme, a base name plus an index, so ServeurFtp1, UserFtp1,
        /// PassWordFtp1 and ServeurFtp_Actif1 describe the first FTP server.
        /// </summary>
        private void InitServeurs(TypeServer tpServeur)
        {
            string sysServeur;
            string sysServeurActif;
            string sysUser;
            string sysPwd;
            List<ServerBO> Servers;

            if (tpServeur == TypeServer.Ftp)
            {
                sysServeur      = "ServeurFtp";
                sysUser         = "UserFtp";
                sysPwd          = "PassWordFtp";
                sysServeurActif = "ServeurFtp_Actif";
                Servers = FtpServers;
            }
            else 
            {
                sysServeur      = "ServeurWeb";
                sysUser         = "UserWeb";
                sysPwd          = "PassWordWeb";
                sysServeurActif = "ServeurWeb_Actif";
                Servers = WebServers;
            }

            for (int i = 1; i < 1000; i++)
            {
                // Loading stops at the first index whose address is empty, so numbering must have
                // no gaps: with ServeurFtp1 and ServeurFtp3 set but not ServeurFtp2, only the
                // first server is loaded. At most 999 entries are read.
                if (Settings.GetValueFromParamCommun(sysServeur + i.ToString(), "parametres_communs", "", "", "", "") == "")
                    return;

                ServerBO server = new ServerBO();                
                server.tpServer = tpServeur;
                server.IpAddress = Settings.GetValueFromParamCommun(sysServeur + i.ToString(), "parametres_communs", "", "", "", "");
                server.User = Settings.GetValueFromParamCommun(sysUser + i.ToString(), "parametres_communs", "", "", "", "");
                server.Pwd = Settings.GetValueFromParamCommun(sysPwd + i.ToString(), "parametres_communs", "", "", "", "");
                // Only the exact value 1 enables a server; csBO skips disabled FTP servers.
                server.Enabled = Settings.GetValueFromParamCommun(sysServeurActif + i.ToString(), "parametres_communs", "", "", "", "") == "1";

                if(tpServeur == TypeServer.Ftp)
                    FtpServers.Add(server);
                else
                    WebServers.Add(server);

            }
        }

    }
}
