/*
 * Copies configuration key/value pairs between an XML settings file, read through AppDataSettings,
 * and the parametres_communs SQL table, where rows are keyed by a station name that defaults to
 * the machine name. One method replaces a station's table rows with the file's rows, decrypting
 * key and value when the instance was built with encryption on. The other clears the file and
 * rewrites it from the table rows, encrypting on the way out. Both methods report failures to the
 * error writer and return normally.
 */
using System;
using System.Data;
using AppDataSettingsSpace;

namespace telroNor
{
    public class AppConfigSettingsTools
    {
        #region Constructor

        /// <summary>
        /// The flag is fixed for the object's lifetime and applies to both directions, so it must
        /// match the form in which the settings file holds its entries, or keys and values will not
        /// round-trip.
        /// </summary>
        public AppConfigSettingsTools(bool IsCrypted = false)
        {
            _is_crypted = IsCrypted;
        }

        #endregion Constructor

        #region Variables

        private bool _is_crypted = false;

        #endregion Variables

        #region Functions Config et table sql wo master

        //--------------------------------
        //     FUNCTION
        //
        /// <summary>
        /// Sauvegarde le fichier config dans la table sql
        /// </summary>
        //--------------------------------

        public void zSaveConfigFileInTable(string myPoste = "")
        {
            // The connection is declared outside the try so the catch can roll back and finally
            // can close it; it stays null if opening fails, which both null checks rely on.
            System.Data.SqlClient.SqlConnection cnx = null;
            try
            {
                // An empty station name falls back to this machine's name, the same default the
                // reverse method uses, so both directions address the same rows when called with
                // no argument.
                if (myPoste == "")
                    myPoste = System.Environment.MachineName;

                // All rows for this station are deleted before any insert, in one transaction with
                // them: if the file cannot be read, a value cannot be decrypted or an insert fails,
                // the station keeps the rows it had.
                cnx = CBdd.SqlConnectionTmp();
                // The transaction is opened as plain text on one connection, so every later
                // statement must pass cnx; ExecuteNonQuery without a connection opens its own and
                // runs outside this transaction.
                CBdd.ExecuteNonQuery("BEGIN TRANSACTION", cnx);
                string s = "DELETE FROM parametres_communs WHERE Poste = " + CBdd.SqlText(myPoste);
                CBdd.ExecuteNonQuery(s, cnx);

                AppDataSettings lfic = new AppDataSettings("WeaponOffice.xml", false);
              
                foreach (DataRow dtRow in lfic.Rows)
                {
                    string Cle   = dtRow["Key"].ToString();
                    string Valeu = dtRow["Value"].ToString();

                    if (_is_crypted)
                    {
                        Cle = Crypt.Decrypte(Cle, Crypt.EncryptKey);
                        Valeu = Crypt.Decrypte(Valeu, Crypt.EncryptKey);
                        // A null from either decryption aborts the whole save. The message shows
                        // the raw, still encrypted key, and the catch undoes the delete.
                        if (Cle == null || Valeu == null) throw new Exception("Paramètre illisible : " + dtRow["Key"]);
                    }

                    // Values are embedded as literals through SqlText, which doubles single quotes
                    // and turns double quotes into spaces, so a value containing a double quote is
                    // stored altered; img_param is always NULL.
                    s = "INSERT INTO parametres_communs (nom_param, str_param, img_param, Poste) VALUES (" +
                        CBdd.SqlText(Cle) + ", " + CBdd.SqlText(Valeu) + ", NULL," + CBdd.SqlText(myPoste) +")";
                    CBdd.ExecuteNonQuery(s, cnx);
                }
                CBdd.ExecuteNonQuery("COMMIT TRANSACTION", cnx);
            }
            catch (System.Exception E)
            {
                // @@TRANCOUNT guards the rollback because the failure may come before BEGIN ran or
                // after the server already ended the transaction; errors from the rollback itself
                // are swallowed so the original exception is the one logged.
                if (cnx != null) try { CBdd.ExecuteNonQuery("IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION", cnx); } catch { }
                // The error is logged and not rethrown, so the caller cannot tell whether the save
                // happened.
                Error.WeaponOffice.WriteError("SaveConfigFileInTable", E, false);
            }
            finally
            {
                if (cnx != null) cnx.Close();
            }
        }

        //--------------------------------
        //     FUNCTION
        //
        /// <summary>
        /// Sauvegarde les parametres Globaux (Etablissement) dans le fichier
        /// </summary>
        //--------------------------------

        public void zSaveConfigFileFromTable(string Etablissement = "")
        {
            try
            {
                string s;
                if (Etablissement == "")
                    s = System.Environment.MachineName;
                else
                    s = Etablissement;

                DataRowCollection rows;
                // The station or establishment name is matched against the same Poste column that
                // the save-to-table method fills.
                rows = CBdd.GetDataRows("SELECT * FROM parametres_communs WHERE Poste = " +
                    CBdd.SqlText(s));

                // GetDataRows returns null when the query yields no rows, so a station with no
                // rows leaves the file untouched instead of emptying it.
                if (rows == null) return;

                AppDataSettings lfic = new AppDataSettings("WeaponOffice.xml", false);
                // Clearing happens only once rows are known to exist; there is no rollback here,
                // so a failure partway leaves the file holding only the rows written so far.
                lfic.ClearSettings();
                
                foreach (DataRow dtRow in rows)
                {
                    string cle   = dtRow["nom_param"].ToString();
                    string valeu = dtRow["str_param"].ToString();

                    if (_is_crypted)
                    {
                        // This is the reverse of the decryption in the save-to-table method, so a
                        // file written here can be read back by it when both instances share the
                        // flag.
                        cle   = Crypt.Encrypte(cle, Crypt.EncryptKey); 
                        valeu = Crypt.Encrypte(valeu, Crypt.EncryptKey);
                    }

                    lfic.SetParameter(cle, valeu);
                }
            }
            catch (System.Exception E)
            {
                Error.WeaponOffice.WriteError("SaveConfigFileFromTable", E, false);
            }
        }                

        #endregion Functions Config et table sql wo master
    }
}
