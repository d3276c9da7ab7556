/*
 * Holds the start-up options for a machine: the web flag, the machine's role and input lock flags,
 * and the main server's SQL connection details. Its public fields can be set by callers and have
 * defaults.
 */
using System;

namespace BeltaRo
{
    public class csInitWO
    {
        public bool Web = false;
        public string CleWo = "";

        /// <summary>
        /// Defaults to the local machine name when the object is created.
        /// </summary>
        public string Poste = Environment.MachineName;
        public bool IsPosteCaisse = false;
        public bool IsPosteBorne = false;
        public tpTypePoste TypePoste;

        public bool DisableOnDrive = true;
        public bool DisableKeyBoard = true;
        public bool DisableSwipScreen = true;

        // Infos Bdd serveur principal
        public string IpAddess = "";
        public string Port = "12345";
        public string SqlUser = "sa";
        public string SqlPwd = "<SQL_PASSWORD>";
        public string SqlInstanceName = "SQLEXPECO";

        public enum tpTypePoste { Serveur, Client, Autonome };
    }
}
