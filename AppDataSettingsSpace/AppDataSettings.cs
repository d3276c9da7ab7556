/*
 * Stores string key/value settings in an XML file under the user's local application data folder
 * and loads them into a DataSet with one AppSettings table. The constructor creates or reads the
 * file at once. GetParameter, SetParameter and DeleteParameter then search that table's rows by
 * key and write the whole DataSet back to the file after each change. When crypting is on, keys
 * and values go through _crypt before they are stored or compared, and values come back through it
 * when read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace AppDataSettingsSpace
{
    public class AppDataSettings : IDisposable
    {
        public const bool IS_CRYPTED = false;

        public const string CONFIG_FILE_NAME_WEAPON_OFFICE = "WeaponOffice.xml";
        public const string CONFIG_FILE_NAME_DINO_SYNC = "DinoSync.xml";

        /// <summary>
        /// Full path of the XML file, set by InitDataSet and used by every read, write and delete.
        /// </summary>
        private string _file_settings = "";
        private DataSet _ds;
        /// <summary>
        /// The AppSettings table that the parameter methods scan; InitDataSet or CreateConfigFile
        /// assigns it.
        /// </summary>
        private DataTable _dt;
        
        private Crypt _crypt = new Crypt();

        /// <summary>
        /// Fixed for the instance's lifetime, so one file must not be opened with both settings:
        /// encrypted keys would never match plain ones.
        /// </summary>
        private bool _is_crypted;
        private string _config_file_name;

        public DataSet DataSet
        {
            set { _ds = value; }
            get { return _ds; }
        }

        public string ConfigFileName
        {
            get { return _config_file_name; }
        }

        /// <summary>
        /// Reads the first table of _ds, so it needs InitDataSet to have built the DataSet.
        /// </summary>
        public DataRowCollection Rows
        {
            get { return _ds.Tables[0].Rows; }
        }

        /// <summary>
        /// With no arguments, this opens the first named file in plain form; the file is loaded or
        /// created before the constructor returns.
        /// </summary>
        public AppDataSettings(string ConfigFileName = AppDataSettings.CONFIG_FILE_NAME_WEAPON_OFFICE, bool Crypted = false)
        {
            _config_file_name = ConfigFileName;
            _is_crypted = Crypted;

            InitDataSet();
        }

        /// <summary>
        /// Each Dispose sits in its own try, so a null or failing _dt still lets _ds be released.
        /// </summary>
        private void ClearResources()
        {
            try
            {
                _dt.Dispose();
                _dt = null;
            }
            catch { }

            try
            {
                _ds.Dispose();
                _ds = null;
            }
            catch { }
        }

        /// <summary>
        /// The finalizer calls ClearResources directly, without checking the disposed flag.
        /// </summary>
        ~AppDataSettings()
        {
            ClearResources();
        }

        private bool disposed = false;
        /// <summary>
        /// The flag makes repeated Dispose calls no-ops; resources are only released on the
        /// disposing path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    ClearResources();
                }

                // Indicate that the instance has been disposed.
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// InitConfig is true on first construction, which seeds default rows, and false from
        /// ClearSettings, which gives an empty table. Any failure is rethrown wrapped under the
        /// message "CreateConfigFile".
        /// </summary>
        private void InitDataSet(bool InitConfig = true)
        {
            try
            {
                string program_data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                // If the base folder is missing, the method returns with _ds and _dt left as they
                // were.
                if (!Directory.Exists(program_data)) return;

                program_data = program_data + "\\Lanlerix";

                if (!Directory.Exists(program_data))
                    Directory.CreateDirectory(program_data);

                _ds = new DataSet("Configuration");

                _file_settings = program_data + "\\" + _config_file_name;

                if (!File.Exists(_file_settings))
                {
                    CreateConfigFile(InitConfig);
                }
                else
                {
                    // The file is read only when it already existed, so rows just created are not
                    // merged into the table a second time.
                    _ds.ReadXml(_file_settings);
                    // A file with no AppSettings rows gets an empty AppSettings table, so the
                    // parameter methods always have _dt.
                    _dt = _ds.Tables["AppSettings"];
                    if (_dt == null)
                        CreateConfigFile(false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("CreateConfigFile", ex);
            }
        }

        /// <summary>
        /// Deleting the file first makes InitDataSet take its create branch and build a fresh,
        /// empty AppSettings table.
        /// </summary>
        public void ClearSettings()
        {
            try
            {
                File.Delete(_file_settings);
                InitDataSet(false);
            }
            catch (Exception ex)
            {
                throw new Exception("ClearSettings", ex);
            }
        }
        
        /// <summary>
        /// A missing key and a key with an empty value are treated alike. In both cases the default
        /// is stored and returned, so a read can write the file. For example,
        /// GetParameter("tactile", "0") on an absent key adds tactile=0 and saves it.
        /// </summary>
        public string GetParameter(string Key1, string DefaultValue = "")
        {
            string _value = null;
            try
            {
                string _key = Key1;

                // Stored keys are in encrypted form, so the lookup key is converted the same way
                // before it is compared.
                if (_is_crypted)
                    _key = _crypt.Encrypte(_key, _crypt.EncryptKey);

                foreach (DataRow dr in _dt.Rows)
                {
                    if (dr["Key"].ToString() == _key)
                    {
                        _value = dr["Value"].ToString();
                        break;
                    }
                }

                if (_value != null && _value != "")
                {
                    if (_is_crypted)
                        _value = _crypt.Decrypte(_value, _crypt.EncryptKey);

                    return _value;
                }
                else
                {
                    // Key1, not _key, is passed because SetParameter applies its own encryption;
                    // passing _key would encrypt it twice.
                    SetParameter(Key1, DefaultValue);
                    return DefaultValue;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetParameter", ex);
            }
            finally
            { }
        }

        /// <summary>
        /// The key is matched in stored form, and the first matching row is removed. Any exception
        /// yields false instead of being thrown.
        /// </summary>
        public bool DeleteParameter(string Key)
        {
            try
            {
                if (_is_crypted)
                    Key = _crypt.Encrypte(Key, _crypt.EncryptKey);

                foreach (DataRow dr in _dt.Rows)
                {
                    if (dr["Key"].ToString() == Key)
                    {
                        _dt.Rows.Remove(dr);
                        _ds.AcceptChanges();
                        _ds.WriteXml(_file_settings, XmlWriteMode.IgnoreSchema);
                        // Returning right after Remove also ends the foreach before the changed
                        // collection is enumerated again.
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// The first row with a matching key is updated; otherwise a row is appended. The file is
        /// rewritten on every call, including when the value is unchanged.
        /// </summary>
        public void SetParameter(string Key, string Value)
        {
            try
            {
                Boolean _exists = false;

                if (_is_crypted)
                {
                    Key = _crypt.Encrypte(Key, _crypt.EncryptKey);
                    Value = _crypt.Encrypte(Value, _crypt.EncryptKey);
                }

                foreach (DataRow dr in _dt.Rows)
                {
                    if (dr["Key"].ToString() == Key)
                    {
                        dr["Value"] = Value;
                        _exists = true;
                        break;
                    }
                }

                if (!_exists)
                {
                    // The argument order matches the column order, Key then Value, set up in
                    // CreateConfigFile.
                    _dt.Rows.Add(Key, Value);
                }

                _ds.WriteXml(_file_settings);
            }
            catch (Exception ex)
            {
                throw new Exception("SetParameter", ex);
            }
        }

        /// <summary>
        /// The returned pair is ordered Key, Value so that Rows.Add(object[]) fills both columns.
        /// </summary>
        private string[] EncryptParameter(string Key, string Value)
        {
            string[] _out = new string[2];

            if (_is_crypted)
            {
                _out[0] = _crypt.Encrypte(Key, _crypt.EncryptKey);
                _out[1] = _crypt.Encrypte(Value, _crypt.EncryptKey);
            }
            else
            {
                _out[0] = Key;
                _out[1] = Value;
            }

            return _out;
        }

        /// <summary>
        /// The table is registered in _ds before columns and rows are added, so the WriteXml call
        /// below includes it.
        /// </summary>
        private void CreateConfigFile(bool InitConfig)
        {
            try
            {
                _dt = new DataTable("AppSettings");

                _ds.Tables.Add(_dt);

                DataColumn dtColumn;

                dtColumn = new DataColumn("Key", typeof(string));
                _dt.Columns.Add(dtColumn);

                dtColumn = new DataColumn("Value", typeof(string));
                _dt.Columns.Add(dtColumn);

                // The default rows go through EncryptParameter, so a file created in crypted mode
                // stores them in encrypted form.
                if (InitConfig)
                {
                    _dt.Rows.Add(EncryptParameter("crypted", "crypted"));
                    _dt.Rows.Add(EncryptParameter("SqlDataSource", "127.0.0.1,12345"));
                    _dt.Rows.Add(EncryptParameter("SqlDataBase", "telronor"));
                    _dt.Rows.Add(EncryptParameter("SqlUser", "sa"));
                    _dt.Rows.Add(EncryptParameter("SqlPwd", "<password>"));
                    _dt.Rows.Add(EncryptParameter("Poste", "CAISSE"));
                    _dt.Rows.Add(EncryptParameter("SqlTimeOut", "20"));
                    _dt.Rows.Add(EncryptParameter("Etablissement", "CAISSE"));
                    _dt.Rows.Add(EncryptParameter("is_client", "1"));
                    _dt.Rows.Add(EncryptParameter("is_poste_caisse", "1"));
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

                // AcceptChanges marks the seeded rows as unchanged before the DataSet is written
                // without its schema.
                _ds.AcceptChanges();
                _ds.WriteXml(_file_settings, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception ex)
            {
                throw new Exception("CreateConfigFile", ex);                
            }
        }
    }
}
