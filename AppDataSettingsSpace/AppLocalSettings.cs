/*
 * Keeps an application's settings as Key/Value rows in an XML file under the user's local
 * application data folder, loaded into a DataSet when the object is built. The constructor calls
 * InitDataSet, which reads the file or creates it with default rows. GetParameter, SetParameter
 * and DeleteParameter then search the shared AppSettings table row by row and write the whole
 * DataSet back to the file after each change. When IsCrypted is set, keys and values are stored
 * through Crypt's Encrypte and read back through Decrypte, so lookups compare cipher text with
 * cipher text. EncryptedConfiguration converts a plain file into that encrypted form.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AppDataSettingsSpace {

    public class AppLocalSettings : IDisposable {


        #region Constantes

        /// <summary>
        /// Default file name used by the constructor; the file is placed in a subfolder of the
        /// local application data folder, not beside the program.
        /// </summary>
        public const string CONFIG_FILE_NAME_WEAPON_OFFICE = "WeaponOffice.xml";

        #endregion Constantes

        #region Propriétés

        private DataSet _ds;

        /// <summary>
        /// Setting this replaces _ds only; _dt keeps pointing at the table taken from the earlier
        /// DataSet, and the parameter methods go on using that table.
        /// </summary>
        public DataSet DataSet {
            get { return _ds; }
            set { _ds = value; }
        }
        private DataTable _dt;

        private string _config_file_name;

        public string ConfigFileName {
            get { return _config_file_name; }
        }

        /// <summary>
        /// Returns the first table of _ds by position, not the AppSettings table by name; on a
        /// freshly created file that table is the only one.
        /// </summary>
        public DataRowCollection Rows {
            get { return _ds.Tables[0].Rows; }
        }

        /// <summary>
        /// Chooses whether keys and values pass through _crypt. Nothing reads the file to set it,
        /// so the flag given to the constructor must match how the file was written, or key
        /// comparisons mix plain text and cipher text.
        /// </summary>
        public bool IsCrypted = false;

        /// <summary>
        /// Full path of the settings file, set in InitDataSet and used by every write and by
        /// ClearSettings.
        /// </summary>
        private string _file_settings = "";

        private Crypt _crypt = new Crypt();

        #endregion Propriétés

        #region Création/destruction

        bool disposed = false;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="ConfigFileName">Fichier de paramétres</param>
        public AppLocalSettings(string ConfigFileName = CONFIG_FILE_NAME_WEAPON_OFFICE, bool Crypted = false) {
            // The file name must be stored before InitDataSet, which builds the full path from it;
            // IsCrypted is set first too, since creating a new file encrypts the default rows
            // according to it.
            _config_file_name = ConfigFileName;
            IsCrypted = Crypted;
            InitDataSet();
        }

        /// <summary>
        /// Each Dispose sits in its own try, so a null or failing _dt does not stop _ds from being
        /// released.
        /// </summary>
        private void ClearResources() {
            try {
                _dt.Dispose();
                _dt = null;
            }
            catch { }
            try {
                _ds.Dispose();
                _ds = null;
            }
            catch { }
        }


        /// <summary>
        /// Destructeur
        /// </summary>
        ~AppLocalSettings() {
            // The finalizer calls ClearResources directly without checking disposed; the swallowed
            // exceptions there cover fields already set to null.
            ClearResources();
        }



        /// <summary>
        /// Resources are released only on an explicit Dispose; the disposed flag makes later calls
        /// do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    ClearResources();
                }
                disposed = true;
            }
        }

        public void Dispose() {
            Dispose(true);
        }

        #endregion Création/destruction

        #region Méthodes

        /// <summary>
        /// Retourne la collection des paramètres dans une Collection { Clé, Valeur }
        /// </summary>
        public List<KeyValuePair<string, string>> ParamCollection {
            // Builds a new list on every read, in table row order. With IsCrypted, each key and
            // value is decrypted; Crypt.Decrypte returns null when it fails, so a row that cannot
            // be decrypted yields null in the pair.
            get {
                List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
                foreach (DataRow dr in _dt.Rows) {
                    string key = dr["Key"].ToString();
                    string val = dr["Value"].ToString();
                    if (IsCrypted) {
                        key = _crypt.Decrypte(key, _crypt.EncryptKey);
                        val = _crypt.Decrypte(val, _crypt.EncryptKey);
                    }
                    result.Add(new KeyValuePair<string, string>(key, val));
                }
                return result;
            }
        }


        /// <summary>
        /// Initialise le Dataset
        /// </summary>
        /// <param name="InitConfig">Ecrire les paramètres par défaut si le fichier est créé</param>
        private void InitDataSet(bool InitConfig = true) {
            try {
                string f_local_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // If the local application data folder does not exist, the method returns before
                // touching _ds, _dt or the file path.
                if (!Directory.Exists(f_local_path)) return;
                f_local_path += @"\Peppia";
                if (!Directory.Exists(f_local_path))
                    Directory.CreateDirectory(f_local_path);

                _ds = new DataSet("Configuration");
                _file_settings = f_local_path + "\\" + _config_file_name;
                // A missing file makes ReadXml throw, which is the path that creates a new file.
                // An existing file that fails to read is treated as corrupt: a warning is shown
                // and the application is asked to exit, leaving _dt unset.
                try { _ds.ReadXml(_file_settings); }
                catch {
                    if (File.Exists(_file_settings)) {
                        string msg = "Il semble que le fichier de configuration soit corrompu." + Environment.NewLine + Environment.NewLine;
                        msg += "Veuillez contacter le service technique de LANLERIX :" + Environment.NewLine + "Téléphoner au 01 23 45 67 89.";
                        MessageBox.Show(msg, "ATTENTION : ERREUR CRITIQUE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                        return;
                    }
                    CreateConfigFile(InitConfig);
                }
                // Covers a file that reads without error but holds no AppSettings table: an empty
                // table is created and written, without default rows.
                if (_ds.Tables["AppSettings"] == null) CreateConfigFile(false);
                _dt = _ds.Tables["AppSettings"];
            }
            catch (Exception ex) { throw new Exception("CreateConfigFile", ex); }
        }


        public void ClearSettings() {
            try {
                // File.Delete does not throw when the file is absent. Reloading with InitConfig
                // false leaves an empty AppSettings table and writes it, so defaults are not
                // restored.
                File.Delete(_file_settings);
                InitDataSet(false);
            }
            catch (Exception ex) { throw new Exception("ClearSettings", ex); }
        }

        /// <summary>
        /// Retourne la valeur d'un paramètre stocké dans la table de configuration du logiciel
        /// </summary>
        /// <param name="Key1">Mot clé assication à la valeur recherchée</param>
        /// <param name="DefaultValue">Valeur enregistrée et retournée si le paramètre est absent ou vide</param>
        /// <returns>Valeur associée au mot clé</returns>
        public string GetParameter(string Key1, string DefaultValue = "") {
            string value = null;
            try {
                string key = Key1;
                // The key is encrypted for the search because stored keys are cipher text. Crypt
                // uses a fixed key in ECB mode, so the same key text always encrypts to the same
                // string and a plain equality test finds it. Only the first matching row is used.
                if (IsCrypted) key = _crypt.Encrypte(key, _crypt.EncryptKey);
                foreach (DataRow row in _dt.Rows) {
                    if (row["Key"].ToString() == key) {
                        value = row["Value"].ToString();
                        break;
                    }
                }
                // A missing row and an empty value are treated alike: the default is stored and
                // returned. Example: GetParameter("SqlTimeOut", "20") on a table without that key
                // adds the row, rewrites the file and returns "20". The plain Key1 is passed on
                // because SetParameter encrypts it itself; passing the encrypted key would encrypt
                // it twice.
                if (value != null && value != "") {
                    if (IsCrypted) value = _crypt.Decrypte(value, _crypt.EncryptKey);
                    return value;
                } else {
                    SetParameter(Key1, DefaultValue);
                    return DefaultValue;
                }
            }
            catch (Exception ex) { throw new Exception("GetParameter", ex); }
            finally { }
        }


        public bool DeleteParameter(string Key) {
            try {
                if (IsCrypted) Key = _crypt.Encrypte(Key, _crypt.EncryptKey);
                foreach (DataRow row in _dt.Rows) {
                    if (row["Key"].ToString() == Key) {
                        // Returning right after Remove means the foreach never advances over the
                        // changed row collection, which would throw. The change is accepted and
                        // the whole file is rewritten before returning.
                        _dt.Rows.Remove(row);
                        _ds.AcceptChanges();
                        _ds.WriteXml(_file_settings, XmlWriteMode.IgnoreSchema);
                        return true;
                    }
                }
                return false;
            }
            catch {
                // Any failure, including the write, is reported as false rather than thrown.
                return false;
            }

        }


        public void SetParameter(string Key, string Value) {
            try {
                bool it_exist = false;
                // Both Key and Value are encrypted here, so callers always pass plain text.
                if (IsCrypted) {
                    Key = _crypt.Encrypte(Key, _crypt.EncryptKey);
                    Value = _crypt.Encrypte(Value, _crypt.EncryptKey);
                }
                foreach (DataRow row in _dt.Rows) {
                    if (row["Key"].ToString() == Key) {
                        row["Value"] = Value;
                        it_exist = true;
                        break;
                    }
                }
                if (!it_exist) {
                    // The array order matches the columns, Key then Value. An existing key has its
                    // value replaced in place instead, and the whole DataSet is written after
                    // every call, even when the value did not change.
                    _dt.Rows.Add(new Object[] { Key, Value });
                }
                _ds.WriteXml(_file_settings);
            }
            catch (Exception ex) { throw new Exception("SetParameter", ex); }
        }


        private string[] EncryptParameter(string Key, string Value) {
            // Returns the pair in column order, Key then Value, so the array can be passed
            // straight to Rows.Add; with IsCrypted false both strings come back unchanged.
            string[] result = new String[2];
            if (IsCrypted) {
                result[0] = _crypt.Encrypte(Key, _crypt.EncryptKey);
                result[1] = _crypt.Encrypte(Value, _crypt.EncryptKey);
            } else {
                result[0] = Key;
                result[1] = Value;
            }
            return result;
        }

        /// <summary>
        /// Création manuelle du fichier de paramètres de l'application
        /// </summary>
        /// <param name="InitConfig">Ecrire les paramètres par défaut</param>
        private void CreateConfigFile(bool InitConfig) {
            try {
                _dt = new DataTable("AppSettings");
                // Adds the table to the _ds created by InitDataSet, so _ds must already exist;
                // both columns are strings named to match the lookups in the other methods.
                _ds.Tables.Add(_dt);

                DataColumn DataCol = new DataColumn("Key", typeof(String));
                _dt.Columns.Add(DataCol);

                DataCol = new DataColumn("Value", typeof(String));
                _dt.Columns.Add(DataCol);

                // Default rows go through EncryptParameter, so a file created while IsCrypted is
                // true holds them encrypted. The first row is a crypted marker whose key and value
                // are the same text, and the machine name fills Poste and Etablissement.
                if (InitConfig) {
                    string pcName = System.Environment.MachineName;
                    // PARAMETRES APPLICATION
                    _dt.Rows.Add(EncryptParameter("crypted", "crypted"));
                    _dt.Rows.Add(EncryptParameter("SqlDataSource", "127.0.0.1,12345"));
                    _dt.Rows.Add(EncryptParameter("SqlDataBase", "telronor"));
                    _dt.Rows.Add(EncryptParameter("SqlUser", "sa"));
                    _dt.Rows.Add(EncryptParameter("SqlPwd", "<SQL_PASSWORD>"));
                    _dt.Rows.Add(EncryptParameter("Poste", pcName));
                    _dt.Rows.Add(EncryptParameter("SqlTimeOut", "20"));
                    _dt.Rows.Add(EncryptParameter("Etablissement", pcName));
                    _dt.Rows.Add(EncryptParameter("is_standalone", "1"));
                    _dt.Rows.Add(EncryptParameter("is_poste_caisse", "0"));
                    _dt.Rows.Add(EncryptParameter("tactile", "1"));
                    _dt.Rows.Add(EncryptParameter("soundex", "1"));
                    _dt.Rows.Add(EncryptParameter("simuler_badge", "1"));
                    _dt.Rows.Add(EncryptParameter("auto_close_fidel", "31"));
                    _dt.Rows.Add(EncryptParameter("auto_close_confirm", "2"));
                    _dt.Rows.Add(EncryptParameter("alerte_montant", "101"));
                    _dt.Rows.Add(EncryptParameter("doit_fideliser", "1"));
                    _dt.Rows.Add(EncryptParameter("doit_fideliser_rapide", "1"));
                    _dt.Rows.Add(EncryptParameter("alerte_infos", "1"));
                }
                // AcceptChanges marks the new rows as unchanged before the whole DataSet is
                // written without a schema.
                _ds.AcceptChanges();
                _ds.WriteXml(_file_settings, XmlWriteMode.IgnoreSchema);

            }
            catch (Exception ex) { throw new Exception("CreateConfigFile", ex); }
        }


        /// <summary>
        /// Encrypt all values
        /// </summary>
        public bool EncryptedConfiguration() {
            if (IsCrypted) return true;
            try {
                // IsCrypted is still false here, so the marker row is stored in plain text and
                // then encrypted along with all the other rows below.
                SetParameter("crypted", "crypted");
                List<KeyValuePair<string, string>> clear_config = new List<KeyValuePair<string, string>>();
                foreach (DataRow row in _dt.Rows) {
                    string key = row["Key"].ToString();
                    string val = row["Value"].ToString();
                    // Each row is encrypted into memory first, because ClearSettings next deletes
                    // the file and replaces the table.
                    key = _crypt.Encrypte(key, _crypt.EncryptKey);
                    val = _crypt.Encrypte(val, _crypt.EncryptKey);
                    clear_config.Add(new KeyValuePair<string, string>(key, val));
                }
                this.ClearSettings();
                foreach (KeyValuePair<string, string> pair in clear_config) {
                    // IsCrypted stays false during this loop so SetParameter stores the
                    // already-encrypted pairs as they are; setting it earlier would encrypt them a
                    // second time. Each call rewrites the file, once per pair.
                    SetParameter(pair.Key, pair.Value);
                }
                IsCrypted = true;
                return true;
            }
            catch (Exception ex) { throw new Exception("EncryptedConfiguration", ex); }
        }



        #endregion Méthodes

    }
}
