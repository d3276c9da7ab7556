/*
 * Loads one user's rights from the utilisateurs table, found by a hash of the password alone. Each
 * right column is copied into a public boolean, and two button rights depend only on the user
 * name. On any failure the error is logged, pwd becomes null and the rights keep their false
 * defaults. SetAllParamsOk grants most rights without a lookup.
 */
using System;
using System.Data;

namespace telroNor
{

    /// <summary>
    /// Classe utilisateur qui récupère les infos généraux sur un utilsateur
    /// </summary>
    public class User
    {
        /// <summary>
        /// Plain password as given; null after a failed load.
        /// </summary>
        public string pwd;
        public string nom_utilisateur;
        public bool stat_ok = false;
        public bool list_ok = false;
        public bool cal_ok = false;
        public bool sms_ok = false;
        public bool mail_ok = false;
        public bool histo_cli_ok = false;
        public bool del_cli_ok = false;
        public bool mod_cli_ok = false;
        public bool export_cli_ok = false;
        public bool credit_fid_ok = false;
        public bool sql_request_ok = false;
        public bool btn_synchronize_ok = false;
        public bool btn_parametres_ok = false;
        public bool debit_fid_ok = false;
        public bool pref_ok = false;
        public bool mode_caissier = false;

        public User(string Pwd)
        {
            InitUser(Pwd);
        }

        private bool InitUser(string Pwd)
        {
            try
            {
                // Cleared first so a failed load leaves no name from before.
                nom_utilisateur = null;
                pwd = Pwd;
                // The lookup uses the password hash alone, so when several rows share it the first
                // row gives the user.
                DataTable dtbl = CBdd.GetDataTable("SELECT * FROM utilisateurs WHERE " +
                    "pass_user LIKE " + CBdd.SqlText(Crypt.GenerateMD5(Pwd)));

                if (dtbl == null)
                    throw new Exception("L'utilisateur (mot de passe) est introuvable");

                // An empty result makes Rows[0] throw, and the catch handles it like any other
                // failure.
                nom_utilisateur = dtbl.Rows[0]["nom_user"].ToString();
                // A right is granted only when the column's text, lowercased, is exactly "true";
                // any other text, including the empty text of DBNull, leaves it false.
                stat_ok = dtbl.Rows[0]["stat_user"].ToString().ToLower() == "true";
                list_ok = dtbl.Rows[0]["list_user"].ToString().ToLower() == "true";
                cal_ok = dtbl.Rows[0]["cal_user"].ToString().ToLower() == "true";
                sms_ok = dtbl.Rows[0]["sms_user"].ToString().ToLower() == "true";
                mail_ok = dtbl.Rows[0]["mail_user"].ToString().ToLower() == "true";
                histo_cli_ok = dtbl.Rows[0]["histo_cli_user"].ToString().ToLower() == "true";
                del_cli_ok = dtbl.Rows[0]["del_cli_user"].ToString().ToLower() == "true";
                mod_cli_ok = dtbl.Rows[0]["mod_cli_user"].ToString().ToLower() == "true";
                export_cli_ok = dtbl.Rows[0]["export_user"].ToString().ToLower() == "true";
                credit_fid_ok = dtbl.Rows[0]["credit_fid_user"].ToString().ToLower() == "true";
                sql_request_ok = dtbl.Rows[0]["sql_request"].ToString().ToLower() == "true";
                debit_fid_ok = dtbl.Rows[0]["debit_fid_user"].ToString().ToLower() == "true";
                pref_ok = dtbl.Rows[0]["pref_user"].ToString().ToLower() == "true";
                mode_caissier = dtbl.Rows[0]["mode_caissier"].ToString().ToLower() == "true";
                mod_cli_ok = true;
                // Both button rights go only to a user named "administrateur" in any letter case.
                btn_synchronize_ok = btn_parametres_ok = (nom_utilisateur.ToLower() == "administrateur") ? true : false;
                return true;
            }
            catch (Exception ex)
            {
                pwd = null;
                WO._error.WriteError("Erreur User.InitUser", ex, false);
                return false;
            }

        }

        //creates the all mighty support user
        private void CreatLanlerixUser()
        {
            try
            {
                string lanlerix_user = "LANLERIX";
                string lanlerix_pwd = "CHANGE_ME";
                string lanlerix_pwd_md5 = Crypt.GenerateMD5(lanlerix_pwd);
                // The account counts as present only when both its lowercased name and its
                // password hash match.
                string request = "SELECT * FROM utilisateurs WHERE LOWER (nom_user) = " + CBdd.SqlText(lanlerix_user.ToLower()) +
                        " AND pass_user = " + CBdd.SqlText(lanlerix_pwd_md5);
                DataRow dr = CBdd.GetDataRow(request);

                if (dr == null)
                {
                    // The new id is one more than the value CBdd.GetLastId returns; cal_user and
                    // mode_caissier are left out of the insert, and failures are only logged.
                    int max_id = CBdd.GetLastId("utilisateurs", "id_user") + 1;
                    request = "INSERT INTO utilisateurs (id_user, nom_user, system, pass_user, stat_user, list_user, sms_user, mail_user, histo_cli_user, del_cli_user, " +
                        "mod_cli_user, credit_fid_user, pref_user, debit_fid_user, export_user, sql_request) VALUES (" + max_id.ToString() + ", " + CBdd.SqlText(lanlerix_user) + ", 0, " + CBdd.SqlText(lanlerix_pwd_md5) + ", 1, 1, 1, 1, 1, 1, " +
                        "1, 1, 1, 1, 1, 1)";
                    CBdd.ExecuteNonQuery(request);
                }
            }
            catch (Exception ex)
            {
                WO._error.WriteError("Erreur User.CreatLanlerixUser", ex, false);
            }
        }


        public void SetAllParamsOk()
        {
            // Leaves export_cli_ok, btn_synchronize_ok and btn_parametres_ok as they were.
            nom_utilisateur = "Administrateur";
            stat_ok = true;
            list_ok = true;
            cal_ok = true;
            sms_ok = true;
            mail_ok = true;
            histo_cli_ok = true;
            del_cli_ok = true;
            mod_cli_ok = true;
            credit_fid_ok = true;
            sql_request_ok = true;
            debit_fid_ok = true;
            pref_ok = true;
            mode_caissier = false;
        }
    }
}
