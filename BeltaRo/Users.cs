/*
 * Signs a user in against the utilisateurs table and creates accounts there. The User constructors
 * look up a row by lower-cased name and the Crypt.GenerateMD5 value of the password, or by that
 * value alone. They then copy its columns into public right flags and a TypeUser. Any failure is
 * logged, stored in ErrorMessage and leaves UserName null, which is how a failed sign-in shows.
 * The static CreateUser overloads insert a row only when no row has the same name and password
 * value. They first try an explicit id under IDENTITY_INSERT and, if that throws, let the database
 * choose the id.
 */
using System;
using System.Windows.Forms;
using ControleMessageBox;
using System.Data;
using AppDataSettingsSpace;

namespace BeltaRo
{
    public class ResultCreateUser
    {
         public ResultCreateUser (bool ok, string message)
         {
            Ok = ok;
            ErrorMessage = message;
         }
         public bool Ok = true;
         public string ErrorMessage = "";
    }

    public class User
    { 
        //Déclaration
        public enum TypeUtilisateur { Administrateur, Normal, Caissier, Borne}
        public TypeUtilisateur TypeUser = TypeUtilisateur.Normal;
        Error _error = new Error("WoTools", TypeWritingLogAndError.WriteErrorOnly);
        public string UserName = null;
        public string pwd;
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
        public string ErrorMessage = "";
        private bool disposed = false;    
        public User(string UserName, string PassWord, bool CreateUser = false)
        {
           InitUser(UserName, PassWord, CreateUser);
        } 
        /// <summary>
        /// Finds the name from the password value alone. When no row matches, UserName stays null,
        /// so InitUser fails on UserName.ToLower and records that error.
        /// </summary>
        public User(string PassWord, bool CreateUser = false)
        {
            try
            {
                string SqlText;
                Crypt crypt = new Crypt();
                SqlText = "SELECT * FROM utilisateurs WHERE pass_user = '" + crypt.GenerateMD5(PassWord) + "'";
                DataRow dtRow = mySession.Cbdd.GetDataRow(SqlText);
                if (dtRow != null)
                {
                    UserName = dtRow["nom_user"].ToString();
                }

                InitUser(UserName, PassWord, CreateUser);
            }
            catch (Exception er)
            {
                _error.WriteError("Erreur User.InitUser", er, false);
                ErrorMessage = er.Message;
                UserName = null;
            }
        }
        /// <summary>
        /// On a missing row with blCreateUser true, the account is created with Parametres set and
        /// not as cashier, then read back. If it still is not found, InitUserRights fails on the
        /// null row and the catch below records it. pwd keeps the password as passed in.
        /// </summary>
        private void InitUser(string UserName, string PassWord, bool blCreateUser = false)
        {
            try
            {
                string SqlText;
                Crypt crypt = new Crypt();
                pwd = PassWord;
                SqlText = "SELECT * FROM utilisateurs WHERE LOWER (nom_user) = " + mySession.Cbdd.SqlText(UserName.ToLower()) + " AND pass_user = '" + crypt.GenerateMD5(PassWord) + "'";
                DataRow dtRow = mySession.Cbdd.GetDataRow(SqlText);
                if (dtRow == null)
                {
                    if (!blCreateUser) throw new Exception("Le nom de l'utilisateur ou le mot de passe est incorrect");
                    CreateUser(UserName, pwd, true,false);
                    SqlText = "SELECT * FROM utilisateurs WHERE LOWER (nom_user) = " + mySession.Cbdd.SqlText(UserName.ToLower()) + " AND pass_user = '" + crypt.GenerateMD5(PassWord) + "'";
                    dtRow = mySession.Cbdd.GetDataRow(SqlText);
                }
                InitUserRights(dtRow);
            }
            catch (Exception er)
            {
                _error.WriteError("Erreur User.InitUser", er, false);
                ErrorMessage = er.Message;
                this.UserName = null;
            }
        }
        ~User()
        {
            Disconnect();
        }   //Destructeur
       
        /// <summary>
        /// The disposed flag lets Dispose run Disconnect at most once; the finalizer calls
        /// Disconnect directly without the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)    { if (!disposed) { if (disposing) { Disconnect(); } disposed = true; } }
        public void Dispose() { Dispose(true); }
        public void Disconnect()
        {
        }
        /// <summary>
        /// Column reads here are outside the inner try, so a missing rights column throws to
        /// InitUser's catch. Each flag is true only when the column text, lower-cased, is "true",
        /// as a boolean column's ToString gives "True".
        /// </summary>
        private void InitUserRights(DataRow dtRow)
        {
            UserName = dtRow["nom_user"].ToString();
            stat_ok = dtRow["stat_user"].ToString().ToLower() == "true";
            list_ok = dtRow["list_user"].ToString().ToLower() == "true";
            cal_ok = dtRow["cal_user"].ToString().ToLower() == "true";
            sms_ok = dtRow["sms_user"].ToString().ToLower() == "true";
            mail_ok = dtRow["mail_user"].ToString().ToLower() == "true";
            histo_cli_ok = dtRow["histo_cli_user"].ToString().ToLower() == "true";
            del_cli_ok = dtRow["del_cli_user"].ToString().ToLower() == "true";
            mod_cli_ok = dtRow["mod_cli_user"].ToString().ToLower() == "true";
            export_cli_ok = dtRow["export_user"].ToString().ToLower() == "true";
            credit_fid_ok = dtRow["credit_fid_user"].ToString().ToLower() == "true";
            sql_request_ok = dtRow["sql_request"].ToString().ToLower() == "true";
            debit_fid_ok = dtRow["debit_fid_user"].ToString().ToLower() == "true";
            pref_ok = dtRow["pref_user"].ToString().ToLower() == "true";
            mode_caissier = dtRow["mode_caissier"].ToString().ToLower() == "true";
            // Overrides the mod_cli_user value read above.
            mod_cli_ok = true;//Toujours vrai
            // Both button rights depend only on the name being "Administrateur" in any letter
            // case.
            btn_synchronize_ok = btn_parametres_ok = (UserName.ToLower() == "administrateur");
            try
            {
                // Checked in the order admin, cashier, normal, borne, with the name test and
                // mode_caissier also counting. If none holds, TypeUser keeps its current value,
                // Normal for a new object. Example: name "administrateur" with all mode columns 0
                // gives Administrateur.
                if (dtRow["mode_admin"].ToString().ToLower() == "true" || btn_parametres_ok) TypeUser = TypeUtilisateur.Administrateur;
                else if (dtRow["mode_caissier"].ToString().ToLower() == "true" || mode_caissier) TypeUser = TypeUtilisateur.Caissier;
                else if (dtRow["mode_normal"].ToString().ToLower() == "true") TypeUser = TypeUtilisateur.Normal;
                else if (dtRow["mode_borne"].ToString().ToLower() == "true") TypeUser = TypeUtilisateur.Borne;
            }
            catch 
            {
                // Reached when a mode_ column is missing from the row; the type then comes from
                // the name test and mode_caissier alone.
                TypeUser = btn_parametres_ok ? TypeUtilisateur.Administrateur : (mode_caissier ? TypeUtilisateur.Caissier : TypeUtilisateur.Normal);
            }
        }
        /// <summary>
        /// Grants every listed rights flag and the Administrateur name, but leaves TypeUser,
        /// export_cli_ok and both button flags as they were.
        /// </summary>
        public void SetAllParamsOk()
        {
            UserName = "Administrateur";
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
        /// <summary>
        /// Creates the fixed LANLERIX account with Parametres set and not as cashier; an error is
        /// logged and kept in ErrorMessage.
        /// </summary>
        private void CreateLanlerixUser()
        {
            try
            {
                string UserName = "LANLERIX";
                string pwd = "CHANGE_ME_PASSWORD";
                CreateUser(UserName, pwd, true,false);
            }
            catch (Exception er)
            {
                _error.WriteError("Erreur User.InitUser", er, false);
                ErrorMessage = er.Message;
            }
        }
        /// <summary>
        /// Existence is checked on name and password value together, so the same name with another
        /// password gets a second row. Errors are only logged, so the caller cannot tell whether a
        /// row was written.
        /// </summary>
        public static void CreateUser(string User, string Password, TypeUtilisateur tpUser)
        {
            try
            {
                string SqlText;
                string Pwd = new Crypt().GenerateMD5(Password);
                SqlText = "SELECT * FROM utilisateurs WHERE LOWER (nom_user) = " + mySession.Cbdd.SqlText(User.ToLower()) + " AND pass_user = '" + Pwd + "'";
                DataRow dtRow = mySession.Cbdd.GetDataRow(SqlText);
                if (dtRow == null)
                {
                    // The new id is GetLastId + 1, e.g. 42 when the last id is 41; only the
                    // IDENTITY_INSERT attempt uses it.
                    int idUser = mySession.Cbdd.GetLastId("utilisateurs","id_user") + 1;
                    try
                    {
                         // Values after pass_user map in order: pref_user is 1 only for
                         // Administrateur, then stat_user through export_user are all 1.
                         // sql_request is 1 only for Administrateur and mode_caissier is 1 only
                         // for Caissier. system is 0 and cal_user is not set.
                         SqlText = "SET IDENTITY_INSERT utilisateurs ON;" + Environment.NewLine + "INSERT INTO utilisateurs (id_user, nom_user, system, pass_user, pref_user, stat_user, list_user, sms_user, mail_user, histo_cli_user, del_cli_user, mod_cli_user, credit_fid_user, debit_fid_user, export_user, sql_request, mode_caissier) VALUES (" + idUser.ToString() + ", " + mySession.Cbdd.SqlText(User) + ", 0, " + mySession.Cbdd.SqlText(Pwd) + ", " + (tpUser == TypeUtilisateur.Administrateur ? "1, " : "0, ") + "1, 1, 1, 1, 1, 1, 1, 1, 1, 1, " + (tpUser == TypeUtilisateur.Administrateur ? "1, " : "0, ") + (tpUser == TypeUtilisateur.Caissier ? "1" : "0") + ")";
                         mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                    catch
                    {
                        // Runs when the explicit-id insert throws and inserts the same values
                        // without id_user.
                        SqlText = "INSERT INTO utilisateurs (nom_user, system, pass_user, pref_user, stat_user, list_user, sms_user, mail_user, histo_cli_user, del_cli_user, mod_cli_user, credit_fid_user, debit_fid_user, export_user, sql_request, mode_caissier) VALUES (" + mySession.Cbdd.SqlText(User) + ", 0, " + mySession.Cbdd.SqlText(Pwd) + ", " + (tpUser == TypeUtilisateur.Administrateur ? "1, " : "0, ") + "1, 1, 1, 1, 1, 1, 1, 1, 1, 1, " + (tpUser == TypeUtilisateur.Administrateur ? "1, " : "0, ") + (tpUser == TypeUtilisateur.Caissier ? "1" : "0") + ")";
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                    // The mode_ updates match by name only, so they touch every row with that
                    // name. Caissier gets no update here and relies on mode_caissier from the
                    // insert. Borne, for example, ends with pref_user 0, sql_request 0,
                    // mode_caissier 0 and mode_borne 1.
                    string sqlClause = " WHERE LOWER (nom_user) = " + mySession.Cbdd.SqlText(User.ToLower());
                    if (tpUser == TypeUtilisateur.Administrateur)
                    {
                        SqlText = "UPDATE Utilisateurs SET mode_admin = 1, mode_caissier = 0, mode_borne = 0, mode_normal = 0" + sqlClause;
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                    if (tpUser == TypeUtilisateur.Normal)
                    {
                        SqlText = "UPDATE Utilisateurs SET mode_admin = 0, mode_caissier = 0, mode_borne = 0, mode_normal = 1" + sqlClause;
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                    if (tpUser == TypeUtilisateur.Borne)
                    {
                        SqlText = "UPDATE Utilisateurs SET mode_admin = 0, mode_caissier = 0, mode_borne = 1, mode_normal = 0" + sqlClause;
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                }
            }
            catch (Exception er)
            {
                mySession.Error.WriteError("Erreur User.CreatLanlerixUser", er, false);
            }
        }
        /// <summary>
        /// Same insert as the TypeUtilisateur overload, with Parametres driving pref_user and
        /// sql_request and Caissier driving mode_caissier. No mode_ column is updated afterwards,
        /// and errors are only logged.
        /// </summary>
        public static void CreateUser(string User, string Password, bool Parametres, bool Caissier = false)
        {
            try
            {
                string SqlText;
                string Pwd = new Crypt().GenerateMD5(Password);
                SqlText = "SELECT * FROM utilisateurs WHERE LOWER (nom_user) = " + mySession.Cbdd.SqlText(User.ToLower()) + " AND pass_user = '" + Pwd + "'";
                DataRow dtRow = mySession.Cbdd.GetDataRow(SqlText);
                if (dtRow == null)
                {
                    int idUser = mySession.Cbdd.GetLastId("utilisateurs", "id_user") + 1;
                    try
                    {
                        SqlText = "SET IDENTITY_INSERT utilisateurs ON;" + Environment.NewLine + "INSERT INTO utilisateurs (id_user, nom_user, system, pass_user, pref_user, stat_user, list_user, sms_user, mail_user, histo_cli_user, del_cli_user, mod_cli_user, credit_fid_user, debit_fid_user, export_user, sql_request, mode_caissier) VALUES (" + idUser.ToString() + ", " + mySession.Cbdd.SqlText(User) + ", 0, " + mySession.Cbdd.SqlText(Pwd) + ", " + (Parametres ? "1, " : "0, ") + "1, 1, 1, 1, 1, 1, 1, 1, 1, 1, " + (Parametres ? "1, " : "0, ") + (Caissier ? "1" : "0") + ")";
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                    catch
                    {
                        SqlText = "INSERT INTO utilisateurs (nom_user, system, pass_user, pref_user, stat_user, list_user, sms_user, mail_user, histo_cli_user, del_cli_user, mod_cli_user, credit_fid_user, debit_fid_user, export_user, sql_request, mode_caissier) VALUES (" + mySession.Cbdd.SqlText(User) + ", 0, " + mySession.Cbdd.SqlText(Pwd) + ", " + (Parametres ? "1, " : "0, ") + "1, 1, 1, 1, 1, 1, 1, 1, 1, 1, " + (Parametres ? "1, " : "0, ") + (Caissier ? "1" : "0") + ")";
                        mySession.Cbdd.ExecuteNonQuery(SqlText);
                    }
                }
            }
            catch (Exception er)
            {
                mySession.Error.WriteError("Erreur User.CreatLanlerixUser", er, false);
            }
        }
    }
}
