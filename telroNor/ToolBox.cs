/*
 * Gathers shared helpers: Crypt hashes strings and wraps TripleDES text encryption in Base64,
 * while Names and LogNames hold constants and folder paths. CommonThread runs a delegate on its
 * own thread, Common holds dialog, retry, file, process and phone-number helpers, and
 * GZipCompressor copies files through a gzip stream. The folder properties form a chain: the peer,
 * conf, backup and BO log folders are built on PATH_ROOT_WO_MASTER, and PATH_ROOT_UNGZ is built on
 * PATH_ROOT_FROM_PEERS. The temp folders are built on PATH_TEMP, so each read walks its chain and
 * creates any missing level. LogNames paths are computed once, from Names.LOG_FILE_DIRECTORY_WO,
 * when that class is first used.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.IO;
using System.Management;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using System.Globalization;

namespace telroNor
{
    public class Crypt
    {
        /// <summary>
        /// Returns the MD5 digest as 32 lowercase hex characters, two per byte through the "x2"
        /// format. The input is encoded as ASCII, so any non-ASCII character is hashed as '?', and
        /// two strings that differ only in such characters give the same hash.
        /// </summary>
        public static string GenerateMD5(string str)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] bs = System.Text.Encoding.ASCII.GetBytes(str);
            bs = x.ComputeHash(bs);
            string s = "";
            foreach (Byte b in bs)
            {
                s += b.ToString("x2");
            }
            return s;
        }

        #region TripleDES Encryption.Decryption

        /// <summary>
        /// Public and writable, so any code can replace it at runtime. Encrypte and Decrypte never
        /// read it themselves; a caller must pass it as strKey.
        /// </summary>
        public static string EncryptKey = "<ENCRYPT_KEY>"; 

        /// <summary>
        /// Derives the cipher key as the 16-byte MD5 of the UTF-8 key text, which TripleDES takes
        /// as a two-part key. It encrypts in ECB mode with the provider's default padding and
        /// returns Base64. Any exception, such as a derived key the provider rejects as weak,
        /// yields null instead of throwing.
        /// </summary>
        public static string Encrypte(string strToEncrypt, string strKey)
        {
            try
            {
                System.Security.Cryptography.TripleDESCryptoServiceProvider objDESCrypto = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                System.Security.Cryptography.MD5CryptoServiceProvider objHashMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

                byte[] byteHash, byteBuff;
                string strTempKey = strKey;
           
                byteHash = objHashMD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strTempKey));
                objHashMD5 = null;
                objDESCrypto.Key = byteHash;
                objDESCrypto.Mode = System.Security.Cryptography.CipherMode.ECB;
            
                byteBuff = System.Text.Encoding.UTF8.GetBytes(strToEncrypt);
                return Convert.ToBase64String(objDESCrypto.CreateEncryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch
            {
                return null;
            }
         }

        /// <summary>
        /// Mirrors Encrypte's key derivation and mode, so it can only reverse text encrypted with
        /// the same strKey. An empty input returns an empty string without decrypting. Null,
        /// non-Base64 input or a padding failure from a wrong key is caught and returns null.
        /// </summary>
        public static string Decrypte(string strEncrypted, string strKey)
        {
            try
            {
                if (strEncrypted == "") return "";

                System.Security.Cryptography.TripleDESCryptoServiceProvider objDESCrypto = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

                System.Security.Cryptography.MD5CryptoServiceProvider objHashMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;
                string strTempKey = strKey;
                
                byteHash = objHashMD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strTempKey));
                objHashMD5 = null;
                objDESCrypto.Key = byteHash;
                objDESCrypto.Mode = System.Security.Cryptography.CipherMode.ECB;
                
                byteBuff = Convert.FromBase64String(strEncrypted);
                string strDecrypted = System.Text.Encoding.UTF8.GetString(objDESCrypto.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
                objDESCrypto = null;

                return strDecrypted;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the log file paths under the application's Log folder, each paired with a French
    /// display label in a DESC_ field.
    /// </summary>
    public class LogNames
    {
        public LogNames()
        {
        }

        public static string SocieteName = "Lanlerix";
        /// <summary>
        /// These static initialisers run once, when the type is initialised, and reading
        /// LOG_FILE_DIRECTORY_WO then creates the Log folder if it is missing.
        /// </summary>
        public static string LOG_WEAPON_OFFICE_ERROR = Names.LOG_FILE_DIRECTORY_WO + "\\1_WEAPON_OFFICE_ERROR.xml";
        public static string LOG_SVR_WO_SYNC_ERROR = Names.LOG_FILE_DIRECTORY_WO + "\\2_SVR_WO_SYNC_ERROR.xml";
        public static string LOG_SVR_WO_SYNC_LOG = Names.LOG_FILE_DIRECTORY_WO + "\\3_SVR_WO_SYNC_LOG.xml";
        public static string LOG_DATA_BACKUP_ERROR = Names.LOG_FILE_DIRECTORY_WO + "\\4_DATA_BACKUP_ERROR.xml";
        public static string LOG_DATA_BACKUP_LOG = Names.LOG_FILE_DIRECTORY_WO + "\\5_DATA_BACKUP_LOG.xml";
        public static string LOG_IMPORT_FILE = Names.LOG_FILE_DIRECTORY_WO + "\\6_IMPORT_FILE_LOG.xml";
        public static string LOG_PROGRAMS_MAJ_ERROR = Names.LOG_FILE_DIRECTORY_WO + "\\7_PROGRAMS_MAJ_ERROR.xml";
        public static string LOG_PROGRAMS_MAJ_LOG = Names.LOG_FILE_DIRECTORY_WO + "\\8_PROGRAMS_MAJ_LOG.xml";

        public static string DESC_WEAPON_OFFICE_ERROR = "Erreurs WeaponOffice";
        public static string DESC_SVR_WO_SYNC_ERROR = "Erreurs Service Synchronisation";
        public static string DESC_SVR_WO_SYNC_LOG = "Journal Service Synchronisation";
        public static string DESC_DATA_BACKUP_ERROR = "Erreurs Backup";
        public static string DESC_DATA_BACKUP_LOG = "Journal Backup";
        public static string DESC_IMPORT_FILE = "Journal Import Fichier";
        public static string DESC_PROGRAMS_MAJ_ERROR = "Erreurs Mises à Jour";
        public static string DESC_PROGRAMS_MAJ_LOG = "Journal Mises à Jour";

        public static string JournalSmsHttP = "JournalSmsHttp";
        public static string ErrorSmsHttP = "ErrorSmsHttp";
    }

    public class Names
    {
        public const int SmsTextLen = 159;
        public const int MaxTryCalls = 2;

        public const string WeaponOfficeAppName = "WeaponOffice";
        public const string WOBackOfficeAppName = "WOBackOffice";
        public const string WeaponOfficeMajName = "AutoMaj";

        public const string ServiceRetreiverName = "WeaponOffice Retriever";
        public const string ServiceReBuilderName = "WeaponOffice Rebuilder";

        public const string DinoAppName = "DINO-ServiceTest";
        public const string DinoServiceName = "WO-DINOServiceSync";

        public const string WoCaisse = "WoCaisse";

        public static String DEBUG_FILE_NAME
        {
            // Points to a file in the folder the executable was started from, not under the master
            // root.
            get { return System.Windows.Forms.Application.StartupPath + "\\AAAAAAAA.txt"; }
        }
        public enum WebRequests
        {
            GetPointsOneClient,
            GetPointsAllClients,
            AddPoints
        }

        public enum FormOrigin
        {
            FrmNouveauClient,
            FrmFideliser,
            FrmGenSms,
            Client,
            CnilWhithoutNewClient,
            FromFidelTools,
            FromMenuPrincipal
        }


        public static string BackupDir = "backup";
        public static string ExtFileCompressed = ".wogz";
        public static string ExtFileNpai = ".npai";
        public static string ExtFileNpaiNew = ".npaix";
        public static string ExtFileMaj = ".maj";
        public static string ExtFileFidAutrePV = ".fid";
        public static string ExtFileTelInv = ".telinv";
        public static string ExtFileMailInv = ".mailinv";
        public static string ExtFileSql = ".sql";
        public static string ExtFileConfig = ".config";
        public static string ExtSupClients = ".supclients";
        public static string ExtDelClients = ".del";
        public static string ExtCampagneChequiers = ".campchq";
        public static string ExtChequesAutreEtab = ".chqetab";

        public const string ErrorReportMajFile = "Rapport Client MAJ.xml";

        public const string WeaponOfficeAppNameFile = WeaponOfficeAppName + ".exe";
        public const string AutoBackupAppNameFile = "AutoBackup.exe";
        public const string AutoMajAppNameFile = "AutoMaj.exe";
        public const string ServiceSyncProductNameFile = "WeaponOfficeServiceSync.exe";

        public const string ToolBoxAppNameFile = "ToolBox.dll";

        public const string ToolBoxInGac = "Auto_ToolBoxInGac.bat";
        public const string ServiceSyncUnInstall = "Auto_ServiceSync_UnInstall.bat";
        public const string ServiceSyncInstall = "Auto_ServiceSync_Install.bat";

        public const string IdClientTest = "99999";

        public static string TYPE_FIDELISATION_GENERAL = "_Générale_";
        public static string TYPE_FIDELISATION_ADULTE = "Adulte";
        public static string TYPE_FIDELISATION_ADOLESCENT = "Adolescent";

        public static string MobileHotLineNumner = "01 02 03 04 05";

        /// <summary>
        /// Reads the root from the "dir_wo_master" app setting, which falls back to d:\WO_MASTER.
        /// An empty value is also forced to that default, and the folder is created if missing.
        /// Each read calls AppConfiguration again and writes the path to the "Journal" log, so
        /// every path built on it does the same work.
        /// </summary>
        public static string PATH_ROOT_WO_MASTER
        {
            get
            {
                try
                {
                    string _path = new AppConfiguration(false).GetAppSettings("dir_wo_master", "d:\\WO_MASTER");
                    new Journal("Journal").WriteJouralLog("PATH", _path);

                    if (_path == "") _path = "d:\\WO_MASTER";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    // Wraps any failure, including a setting that points to a drive that cannot be
                    // created, with the property name so callers can tell which path failed.
                    throw new Exception("Names.PATH_ROOT_WO_MASTER", ex);
                }
            }
        }

        public static string PATH_ROOT_FROM_PEERS
        {
            get
            {
                try
                {
                    // Reading this also reads PATH_ROOT_WO_MASTER, so both the root and this
                    // subfolder are created if missing.
                    string _path = PATH_ROOT_WO_MASTER + "\\from_peers";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_FROM_PEERS", ex);
                }
            }
        }

        public static string PATH_ROOT_TO_PEERS
        {
            get
            {
                try
                {
                    string _path = PATH_ROOT_WO_MASTER + "\\to_peers";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_TO_PEERS", ex);
                }
            }
        }

        public static string PATH_ROOT_UNGZ
        {
            get
            {
                try
                {
                    // Nested two levels down: master root, then from_peers, then ungz, each
                    // created as the chain is read.
                    string _path = PATH_ROOT_FROM_PEERS + "\\ungz";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_UNGZ", ex);
                }
            }
        }

        public static string PATH_ROOT_CONF
        {
            get
            {
                try
                {
                    string _path = PATH_ROOT_WO_MASTER + "\\Conf";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_CONF", ex);
                }
            }
        }

        public static string PATH_ROOT_BACKUP_CLIENTS
        {
            get
            {
                try
                {
                    string _path = PATH_ROOT_WO_MASTER + "\\" + BackupDir;
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_BACKUP_CLIENTS", ex);
                }
            }
        }

        public static string PATH_ROOT_BACKUP_CLIENTS_TEMP
        {
            get
            {
                try
                {
                    // Nested under the backup folder, so a read can create the master root, the
                    // backup folder and temp in turn.
                    string _path = PATH_ROOT_BACKUP_CLIENTS + "\\temp";
                    if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_ROOT_BACKUP_CLIENTS_TEMP", ex);
                }
            }
        }

        public static string PATH_TEMP
        {
            get
            {
                try
                {
                    // Uses a fixed folder on drive C, independent of the master-root setting.
                    string _path = "c:\\WO_Temp";
                    if (!Directory.Exists(_path))
                    {
                        Directory.CreateDirectory(_path);
                        DirectoryInfo _dirTemp = new DirectoryInfo(_path);
                        // The Hidden attribute is set only when this call creates the folder; a
                        // folder that already exists keeps whatever attributes it has.
                        _dirTemp.Attributes |= FileAttributes.Hidden;
                    }
                    return _path;
                }
                catch (Exception ex)
                {
                    throw new Exception("Names.PATH_TEMP", ex);
                }
            }
        }

        public static string PATH_TEMP_BACKUP
        {
            get
            {
                string _path = PATH_TEMP + "\\" + BackupDir;
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                return _path;
            }
        }

        public static string PATH_TEMP_MAJ
        {
            get
            {
                // The subfolder name comes from FTPUtilities.MajBackupDirectory, so changing that
                // value moves this folder.
                string _path = PATH_TEMP + "\\" + FTPUtilities.MajBackupDirectory;
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                return _path;
            }
        }

        public static string PATH_PROGRAM_FILES
        {
            get
            {
                    // Returns the 32-bit Program Files folder on any 64-bit Windows: either the
                    // process itself is 64-bit, or PROCESSOR_ARCHITEW6432 is set because a 32-bit
                    // process runs under WOW64.
                    if (IntPtr.Size == 8 //if 64 bit machine
                        || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                    {
                        return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                    }
                    return Environment.GetEnvironmentVariable("ProgramFiles");
            }
        }

        public static string PATH_APPLICATION
        {
            get
            {
                // Keeps everything before the last backslash of the executable path, which is the
                // folder that holds the executable.
                string _path = System.Windows.Forms.Application.ExecutablePath.Substring(0, System.Windows.Forms.Application.ExecutablePath.LastIndexOf("\\"));
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                return _path;
            }
        }

        public static string LOG_FILE_DIRECTORY_WO
        {
            get
            {
                // Log folder for the running program, next to its executable;
                // LOG_FILE_DIRECTORY_BO below puts logs under the master root instead.
                string _path = PATH_APPLICATION + "\\Log";
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                return _path;
            }
        }

        public static string LOG_FILE_DIRECTORY_BO
        {
            get
            {
                string _path = Names.PATH_ROOT_WO_MASTER + "\\Log";
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                return _path;
            }
        }

        public static string TEMP_FILE_RAD
        {
            get
            {
                return "temp_file_";
            }
        }

        public static string TEMP_FILE_NAME
        {
            get
            {
                // The date and time strings follow the current culture; '/' and ':' are replaced
                // because they are not allowed in file names. The name has one-second resolution,
                // so two reads within the same second give the same path.
                return PATH_TEMP
                    + "\\"
                    + TEMP_FILE_RAD
                    + DateTime.Now.ToShortDateString().Replace("/", "-")
                    + "-"
                    + DateTime.Now.ToLongTimeString().Replace(":", "-")
                    + ".tmp";
            }
        }

        public static string RAD_SQL_CAMPAGNES = "@@&&_";

        public static string NO_BADGE = "0000000000000";

        /// <summary>
        /// Numbering starts at 1, so default(TypeMedia), which is 0, matches no named member.
        /// </summary>
        public enum TypeMedia { Campagne = 1, Anniversaire = 2, Fete = 3, NouvelleFiche = 4 }

        public enum RecordState
        {
            Modified = 0,
            Create = 1,
            Delete = 2,
            Credited = 3,
            /// <summary>
            /// TRAITEMENT_OK below is an alias, so Quit and TRAITEMENT_OK are the same value 4 and
            /// cannot be told apart.
            /// </summary>
            Quit = 4,
            // fin de FrmFideliser après une fidélisation enregistrée
            TRAITEMENT_OK = Quit
        }

        /// <summary>
        /// Each member has an explicit value, and the declared order does not follow numeric order,
        /// so add new members with explicit values too.
        /// </summary>
        public enum TypeJobManual
        {
            Sms = 3,
            SmsFid = 5,
            Mail = 4,
            Courrier = 0
        }

        public enum TagWindow
        {
            MustRefreshSource,
            DoNothing,
            FromClick,
            FromFidelTools
        }
    }

    /// <summary>
    /// The constructor starts the thread at once; the caller gets no handle to join or check it.
    /// </summary>
    public class CommonThread
    {
        public delegate void FunctionToRunHandler();
        private FunctionToRunHandler myFunction;
        private Thread myThread;

        /// <summary>
        /// Only failures in creating or starting the thread reach the catch here. Exceptions thrown
        /// by Function run on the new thread and are not seen by this constructor.
        /// </summary>
        public CommonThread(FunctionToRunHandler Function)
        {
            try
            {
                myFunction = Function;

                myThread = new Thread(new ThreadStart(DoJob));
                myThread.Start();
            }
            catch (Exception ex)
            {
                throw new Exception("CommonThread.TryExecute : " + ex.Message, ex);
            }
        }

        private void DoJob()
        {
            myFunction();
            myThread.Abort();
        }

    }

    public class Common
    {
        /// <summary>
        /// Replaces both '.' and ',' with the current culture's decimal separator. For example,
        /// under a culture that uses ',', "12.5" becomes "12,5". Thousands separators are converted
        /// as well, so "1,234.5" ends up with two separators.
        /// </summary>
        public static string SetDecimalSeparator(string Value)
        {
            string retour = Value;
            retour = retour.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            retour = retour.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            return retour;
        }

        /// <summary>
        /// Returns false when the user cancels the dialog. Any failure, including no matching rows,
        /// is shown in a message box and also returns false. The chosen path is saved to the
        /// registry only after a successful write.
        /// </summary>
        public static bool ExportClients(string strCols, bool WithHeader, string strWhere = "", string strOrder = "", string FileName = "")
        {
            try
            {
                if (FileName == "") FileName = "Clients WeaponOffice du " + DateForFileName();

                SaveFileDialog exportClients = new SaveFileDialog();
                exportClients.Title = "Exportation fichier client";
                exportClients.Filter = "Fichier csv (*.csv)|*.csv";
                exportClients.InitialDirectory = RegEdit.GetSettings(Application.ProductName, "ExportClients", "FileName", Environment.SpecialFolder.Desktop.ToString());
                exportClients.FileName = FileName;
                exportClients.DefaultExt = ".csv";
                exportClients.CheckFileExists = false;

                if (exportClients.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    FileName = exportClients.FileName;
                }

                string strTable = " FROM ClientsHistoriques ";
                string strGroupBy = " GROUP BY " + strCols;
                // The query groups by the same column list it selects, so identical rows in
                // ClientsHistoriques come out once.
                string strSql = "SELECT " + strCols + strTable + " " + strWhere + " " + strGroupBy + " " + strOrder;

                DataRowCollection rows = CBdd.GetDataRows(strSql, null);
                if (rows == null) throw new Exception("Aucune fiche client n'a été trouvée");
                if (rows.Count == 0) throw new Exception("Aucune fiche client n'a été trouvée");

                strCols = "";
                bool HeaderOk = false;
                StreamWriter file = new StreamWriter(FileName, false, Encoding.Default);

                foreach (DataRow dRow in rows)
                {
                    string strRow = "";
                    // The header line is built from the first row's columns, translated through
                    // WO.tradChampsBDD keyed by database column name, so every selected column
                    // needs an entry there.
                    foreach (DataColumn colInRow in dRow.Table.Columns)
                    {
                        if (!HeaderOk)
                        {
                            strCols += WO.tradChampsBDD[colInRow.ColumnName].ToString().Replace(";", " ") + ";";
                        }

                        // Semicolons inside values are replaced by spaces so they cannot shift the
                        // CSV columns.
                        strRow += dRow[colInRow.ColumnName].ToString().Replace(";", " ") + ";";
                    }
                    if (!HeaderOk & WithHeader)
                    {
                        if (strCols.EndsWith(";")) strCols = strCols.Substring(0, strCols.Length - 1);
                        file.WriteLine(strCols);
                        HeaderOk = true;
                    }

                    // Drops the trailing separator that the loop adds after the last column.
                    if (strRow.EndsWith(";")) strRow = strRow.Substring(0, strRow.Length - 1);
                    file.WriteLine(strRow);
                }

                file.Close();

                RegEdit.SetSettings(Application.ProductName, "ExportClients", "FileName", Path.GetFullPath(exportClients.FileName));
                System.Windows.Forms.MessageBox.Show("Le fichier des clients a bien été exporté");

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + Error.GetFullErrorMessage(ex));
                return false;
            }
        }


        /// <summary>
        /// Builds the column name from the string hash codes of both inputs, with '-' replaced by
        /// '_'. For example, hashes -12 and 34 give "fidel__1234_cli". The name only repeats while
        /// GetHashCode returns the same values for those strings.
        /// </summary>
        public static string GetColumnFidelCliName(string TypeFidel, string LibFidel)
        {
            string ColName = "fidel_" + TypeFidel.GetHashCode().ToString().Replace("-", "_") + LibFidel.GetHashCode().ToString().Replace("-", "_") + "_cli";
            return ColName;
        }

        public delegate void WaitForOperationHandler(string arg = null);
        public static bool WaitForOperation(WaitForOperationHandler Func, int TimeOut, int WaitBetweenTry = 30000)
        {
            return WaitForOperation(Func, null, TimeOut, WaitBetweenTry);
        }
        /// <summary>
        /// Calls Func until one call returns without throwing. TimeOut is in seconds, and
        /// WaitBetweenTry is the pause between tries in milliseconds. Func always runs at least
        /// once, and the timeout is checked only after a failed try. For example, with TimeOut 120
        /// and the default 30000 ms wait, and a quick Func, there are about five tries before the
        /// timeout exception.
        /// </summary>
        public static bool WaitForOperation(WaitForOperationHandler Func, string arg, int TimeOut, int WaitBetweenTry = 30000)
        {
            try
            {
                bool TryOk = false;
                DateTime BeginDate = DateTime.Now;

                while (!TryOk)
                {
                    try
                    {
                        // A null arg calls Func with no argument, which passes the delegate's
                        // default of null.
                        if (arg != null) Func(arg);
                        else Func();
                        break;
                    }
                    catch { }

                    TimeSpan Diff = DateTime.Now.Subtract(BeginDate);
                    if (Diff.TotalSeconds > TimeOut)
                        throw new Exception("Delai dépassé pour l'opération '" + Func.Method.Name + "(" + (arg == null ?"":arg) + ")'");

                    Sleep(WaitBetweenTry);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The timeout exception raised above is also caught here and wrapped again, so
                // callers see this prefix in front of the timeout message.
                throw new Exception("Common.WaitForOperation : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Expects "name;size;style", for example "Arial;10pt;Bold", which gives Arial at 10 points
        /// in bold. Fewer than three parts, or a size that will not parse, returns DefaultFont. An
        /// unknown style falls back to Regular, and the size is parsed in the current culture.
        /// </summary>
        public static Font getFontFromString(string value, Font DefaultFont)
        {
            try
            {
                string[] SplitValue = value.Split(';');
                if (SplitValue.Length < 3) return DefaultFont;

                FontStyle FontStyleUsed = FontStyle.Regular;
                switch (SplitValue[2].Trim())
                {
                    case "Bold": FontStyleUsed = FontStyle.Bold; break;
                    case "Italic": FontStyleUsed = FontStyle.Italic; break;
                    case "Regular": FontStyleUsed = FontStyle.Regular; break;
                    case "Strikeout": FontStyleUsed = FontStyle.Strikeout; break;
                    case "Underline": FontStyleUsed = FontStyle.Underline; break;
                    default: break;
                }
                return new Font(SplitValue[0], float.Parse(SplitValue[1].Replace("pt", "")), FontStyleUsed);
            }
            catch
            {
                return DefaultFont;
            }
        }

        public static string DateForFileName()
        {
            // Produces yyyyMMdd-HHmm, zero-padded, so a time of 9:05 gives the part after the dash
            // as "0905".
            return DateTime.Now.Year.ToString()
                   + DateTime.Now.Month.ToString("00")
                   + DateTime.Now.Day.ToString("00")
                   + "-"
                   + DateTime.Now.Hour.ToString("00")
                   + DateTime.Now.Minute.ToString("00");
        }

        /// <summary>
        /// Tries to open the file for read and write with no sharing. It returns false if another
        /// handle has it open, and also if the file does not exist or access is denied.
        /// </summary>
        public static bool FichierEstUnlock(string filePath)
        {
            try
            {
                FileStream HFile = System.IO.File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                HFile.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an international mobile number or null. For example, "0612345678" has 10 digits
        /// and starts with "06", so it is cut to "612345678" and, with no Indicatif, returns
        /// "+33612345678". Input that is not a parseable int, including longer digit strings that
        /// overflow, returns null. Input that is not 9 digits after the trim, or that does not
        /// start with 6 or 7, also returns null.
        /// </summary>
        public static string IsNumGsmValide(string Gsm, string Indicatif)
        {
            if (Gsm.Length < 9)
                return null;
            else
            {
                int i;
            
                if (!int.TryParse(Gsm,out i))
                    return null;
                else
                {

                if (Gsm.Length == 10 && (Gsm.StartsWith("06") || Gsm.StartsWith("07")))
                    Gsm = Gsm.Substring(1);
          
                if (Gsm.Length != 9)
                    return null;
                else if (Gsm.Substring(0, 1) != "6" && Gsm.Substring(0, 1) != "7")
                    return null;
                else if (Indicatif != null && Indicatif != "")
                    return "+" + Indicatif + Gsm;
                else
                    return "+33" + Gsm;
                }
              }
        }

        public static bool AppInstanceInProgress()
        {
            Process _currentProcess = Process.GetCurrentProcess();
            // Counts every process with the same name, whatever its session or user, so another
            // copy started from a different folder also counts.
            if (Process.GetProcessesByName(_currentProcess.ProcessName).Length > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void KillAllCurrentProcesses()
        {
            try
            {
                if (AppInstanceInProgress())
                {
                    Process _currentProcess = Process.GetCurrentProcess();
                    Process[] _otherProcesses = Process.GetProcessesByName(_currentProcess.ProcessName);

                    foreach (Process _process in _otherProcesses)
                    {
                        // Skips the current process by Id. A failure on one Kill leaves the loop,
                        // so later processes are not killed, and the error is only logged.
                        if (_process.Id != _currentProcess.Id) _process.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Common.WriteError("Common.KillAllCurrentProcesses", ex, false);
            }
        }

        public static void Sleep(int milliseconds)
        {
            DateTime BeginTime = DateTime.Now;

            while (true)
            {
                TimeSpan DiffTime = DateTime.Now.Subtract(BeginTime);
                if (DiffTime.TotalMilliseconds > milliseconds) return;
            }
        }

        public static string StringFromObject(object Obj)
        {
            // Null maps to an empty string; any other object uses its own ToString.
            if (Obj == null) return "";
            else return Obj.ToString();
        }
    }
    public class GZipCompressor
    {

        /// <summary>
        /// Copies the source through the gzip stream one byte at a time. The output file is
        /// overwritten if it exists. The gzip stream is closed first so its footer is written
        /// before the file is closed.
        /// </summary>
        public static void CompresssFile(string IN_FilePath, string OUT_FileName)
        {
            FileStream sourceFile = new FileStream(IN_FilePath, FileMode.Open);
            FileStream destinationFile = new FileStream(OUT_FileName, FileMode.Create);

            System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(destinationFile, System.IO.Compression.CompressionMode.Compress);

            int theByte = sourceFile.ReadByte();
            while (theByte != -1)
            {
                compressedzipStream.WriteByte((byte)theByte);
                theByte = sourceFile.ReadByte();
            }
            compressedzipStream.Close();
            sourceFile.Close();
            destinationFile.Close();
        }

        /// <summary>
        /// Reads the gzip source one byte at a time until the stream returns -1, writing each byte
        /// to the output file, which is overwritten if present.
        /// </summary>
        public static void UncompressFile(string IN_FilePath, string OUT_FilePath)
        {
            FileStream sourceFile = new FileStream(IN_FilePath, FileMode.Open);
            FileStream destinationFile = new FileStream(OUT_FilePath, FileMode.Create);

            System.IO.Compression.GZipStream decompressedzipStream = new System.IO.Compression.GZipStream(sourceFile, System.IO.Compression.CompressionMode.Decompress);

            int theByte = decompressedzipStream.ReadByte();
            while (theByte != -1)
            {
                destinationFile.WriteByte((byte)theByte);
                theByte = decompressedzipStream.ReadByte();
            }
            decompressedzipStream.Close();
            sourceFile.Close();
            destinationFile.Close();
        }
    }
}
