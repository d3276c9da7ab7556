namespace BeltaRo
{
    public class AppParameters
    {
        public AppParameters(){}
        ~AppParameters() { }

        /// <summary>
        /// Retourne un string en focntion de la cle
        /// </summary>
        public string GetParameter(string Key,string DefaultValue="")
        {
             try
             {
                 string req;
                 //On récupère paramètre en cours d'utilisation.
                 //Poste en cours
                 req = "SELECT str_param FROM  parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(Key, 0)+" AND Poste = "+mySession.Cbdd.SqlText(mySession.Conf.Poste,0);
                 System.Data.DataRow r =mySession.Cbdd.GetDataRow(req);
                 if (r == null) {
                     // With no row and no default, nothing is written and an empty string comes
                     // back.
                     if (DefaultValue=="") return "";
                     // The update matches the key only, so the default lands in every
                     // workstation's row for it. No row is created.
                     req= "UPDATE parametres_communs SET str_param = "+mySession.Cbdd.SqlText(DefaultValue,0)+" WHERE nom_param = "+ mySession.Cbdd.SqlText(Key,0);
                     mySession.Cbdd.ExecuteNonQuery(req);
                     return DefaultValue;}
                 return r[0].ToString();
             }
             catch
             {
                 return "";
             }
        }

        public string GetValueFromParamCommun(string Key, string DefaultValue="")
        {
            try
            {
                string lastPoste = mySession.Conf.Poste;
                // Switches to the shared "ALL" row for the read. GetParameter catches its own
                // errors, so the restore below always runs.
                mySession.Conf.Poste = "ALL";
                string s = GetParameter(Key, DefaultValue);
                mySession.Conf.Poste = lastPoste;
                return s;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Modifie la valeur d'un parametre
        /// </summary>
        public bool SetParameter(string Key, string Value)
        {
            try
            {
                string req;
                // Matches the key only, and returns true even when no row was changed.
                req = "UPDATE parametres_communs SET str_param = " + mySession.Cbdd.SqlText(Value, 0) + " WHERE nom_param = "+ mySession.Cbdd.SqlText(Key, 0);
                mySession.Cbdd.ExecuteNonQuery(req);
                return true ;
            }
            catch { return false; }
        }

    }

}
