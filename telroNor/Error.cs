using System;
using System.Windows.Forms;
namespace telroNor
{
    /// <summary>
    /// Ecrit les exceptions dans la table d'erreurs nommée à la construction (CBdd.WriteError)
    /// </summary>
    public class Error
    {
        public static Error WeaponOffice = new Error("Errors");
        public static Error Common = new Error("Errors");
        public static Error ZalsaDex = new Error("Errors");

        private string _table_name;

        public Error(string TableName)
        {
            _table_name = TableName;
        }

        /// <summary>
        /// Message de l'exception suivi de ceux des exceptions internes
        /// </summary>
        public static string GetFullErrorMessage(Exception Ex)
        {
            string msg = "";
            while (Ex != null)
            {
                msg += (msg == "" ? "" : " -> ") + Ex.Message;
                Ex = Ex.InnerException;
            }
            return msg;
        }

        public void WriteError(string Source, Exception Ex, bool ShowMessage = true)
        {
            try
            {
                if (ShowMessage)
                    MessageBox.Show(Source + " : " + GetFullErrorMessage(Ex), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CBdd.WriteError(_table_name, Source, Ex);
            }
            catch { }
        }
    }

    /// <summary>
    /// Ecrit les messages d'information dans la table journal nommée à la construction (CBdd.WriteJournal)
    /// </summary>
    public class Journal
    {
        private string _table_name;

        public Journal(string TableName)
        {
            _table_name = TableName;
        }

        public void WriteJouralLog(string Source, string MessageInfo)
        {
            try
            {
                CBdd.WriteJournal(_table_name, Source, MessageInfo);
            }
            catch { }
        }
    }
}
