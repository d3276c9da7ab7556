/*
 * Stores and reads named string settings in the parametres_communs table, keyed by setting name
 * and workstation (Poste). GetParameter reads the row for mySession.Conf.Poste and creates it from
 * a non-empty default when it is missing. GetValueFromParamCommun reuses it for the "ALL"
 * workstation by swapping Poste, and SetParameter writes a value. Errors come back as an empty
 * string or false.
 */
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
             // Any error yields an empty string, the same result as an empty stored value.
             try
             {
                 string req;
                 //On récupère paramètre en cours d'utilisation.
                 //Poste en cours
                 req = "SELECT str_param FROM  parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(Key, 0)+" AND Poste = "+mySession.Cbdd.SqlText(mySession.Conf.Poste,0);
                 System.Data.DataRow r =mySession.Cbdd.GetDataRow(req);
                 if (r == null) {
                     // An empty default creates no row. Example: an absent key with default "10"
                     // inserts "10" and returns it, and later calls read that row back.
                     if (DefaultValue=="") return "";
                     // The default is stored in a new row for the current workstation.
                     req= "INSERT INTO parametres_communs (nom_param, Poste, str_param) VALUES ("+ mySession.Cbdd.SqlText(Key,0)+", "+mySession.Cbdd.SqlText(mySession.Conf.Poste,0)+", "+mySession.Cbdd.SqlText(DefaultValue,0)+")";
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
                // Poste is swapped on the shared configuration so GetParameter reads and seeds the
                // "ALL" row. GetParameter catches its own errors, so the restore below always
                // runs.
                string lastPoste = mySession.Conf.Poste;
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
                // Updates the current workstation's row for the key, or creates it when missing.
                req = "SELECT str_param FROM  parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(Key, 0) + " AND Poste = " + mySession.Cbdd.SqlText(mySession.Conf.Poste, 0);
                // Checking first means a second write for the same key and workstation updates the
                // existing row instead of inserting another.
                if (mySession.Cbdd.GetDataRow(req) == null)
                    req = "INSERT INTO parametres_communs (nom_param, Poste, str_param) VALUES (" + mySession.Cbdd.SqlText(Key, 0) + ", " + mySession.Cbdd.SqlText(mySession.Conf.Poste, 0) + ", " + mySession.Cbdd.SqlText(Value, 0) + ")";
                else
                    req = "UPDATE parametres_communs SET str_param = " + mySession.Cbdd.SqlText(Value, 0) + " WHERE nom_param = "+ mySession.Cbdd.SqlText(Key, 0) + " AND Poste = " + mySession.Cbdd.SqlText(mySession.Conf.Poste, 0);
                mySession.Cbdd.ExecuteNonQuery(req);
                return true ;
            }
            catch { return false; }
        }

    }

}
