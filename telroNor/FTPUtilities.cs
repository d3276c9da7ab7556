/*
 * Runs FTP operations through FtpWebRequest (upload, size query, delete, rename, listing,
 * download, directory creation) against the server and credentials given to the constructor. Each
 * public method first resets _exception and stores its Directory argument in _directory, and
 * GetDirectory then combines server and directory into the base URI that the file name is appended
 * to. Failures are caught and logged through Error.Common without a message box, then reported by
 * a false, -1 or null return, and the caught exception stays readable through the Exception
 * property until the next call. The static members pick the active server and password from the
 * common settings, falling back to the class constants.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net;
using System.IO;


namespace telroNor
{
    /// <summary>
    /// Permet de mettre à jour la base à l'aide d'un FTP
    /// </summary>
    public class FTPUtilities
    {

        /// <summary>
        /// Adresses sans le préfixe "ftp://", ajouté par GetDirectory.
        /// </summary>
        private const string FtpServerLocal = "127.0.0.1";
        /// <summary>
        /// Used by FtpIpFileServer as the fallback server when the ServeurFtp1 setting is empty,
        /// and written into both server settings at that moment.
        /// </summary>
        public const string FtpServerDistant = "updates.example";
        public string WoMasterBackupDirectory { get { return "Backup"; } }
        private const string FtprServerUser = "Client";
        private const string FtpServerPwd = "<ftp-password>";
        /// <summary>
        /// Request timeout in milliseconds: 600000 ms is ten minutes, set on every request except
        /// the one built by CreerDossier.
        /// </summary>
        private const int _time_out = 600000;


        public static string DESCRIPTION_MAJ_FILE_NAME = "DESCRIPTION_MAJ_FILES.xml";
        public static string CLIENTS_MAJ_FILE_NAME = "CLIENTS_MAJ_FILES.xml";


        /// <summary>
        /// Overwritten by every public method before GetDirectory reads it, so it always holds the
        /// directory of the most recent call.
        /// </summary>
        private string _directory;
        private string _ip_server;
        private string _user;
        private string _pwd;
        private bool _ssl;

        /// <summary>
        /// Starts as an exception with an empty message rather than null, so the Exception property
        /// never returns null; each call resets it the same way.
        /// </summary>
        private Exception _exception = new Exception("");

        /// <summary>
        /// Only stores the values; no connection is made until a method builds a request. SSL
        /// defaults to false.
        /// </summary>
        public FTPUtilities(string IpServer,
                            string User,
                            string Pwd,
                            bool SSL = false)
        {
            _ip_server = IpServer;
            _user = User;
            _pwd = Pwd;
            _ssl = SSL;
        }
        #region methodes

        /// <summary>
        /// UpLoad un fichier
        /// </summary>
        public bool Upload(string FileName,
                           string Directory)
        {
            // Declared outside the try so the finally block can reach them.
            FileStream fs = null;
            Stream strm = null;

            try
            {
                _exception = new Exception("");
                _directory = Directory;
                FileInfo finfo = new FileInfo(FileName);


                FtpWebRequest ftp = (FtpWebRequest)FtpWebRequest.Create(new Uri(GetDirectory() + finfo.Name));
                ftp.Credentials = new NetworkCredential(_user, _pwd);
                ftp.EnableSsl = _ssl;
                ftp.UsePassive = true;
                ftp.KeepAlive = false;
                ftp.Timeout = _time_out;
                ftp.Method = WebRequestMethods.Ftp.UploadFile;
                ftp.UseBinary = true;
                // The declared length comes from the local file's size at the time FileInfo was
                // built.
                ftp.ContentLength = finfo.Length;

                // Copies in 2048-byte chunks until Read returns 0 at end of file.
                int buffLength = 2048;
                byte[] buff = new byte[buffLength];
                fs = finfo.OpenRead();
                strm = ftp.GetRequestStream();

                int contentLen = fs.Read(buff, 0, buffLength);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                }
                strm.Close();
                fs.Close();
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                // Logged silently; the caller only sees false and can read the Exception property.
                Error.Common.WriteError("FTPUtilities.UpLoad", e, false);
                return false;
            }
            finally
            {
                // Each close has its own try so that a failing close does not prevent the next
                // one; any close error is logged without a message box.
                try
                {
                    fs.Close();
                }
                catch (Exception e)
                {
                    Error.Common.WriteError("FTPUtilities.Upload " + FileName + " : fs.Close", e, false);
                }
                try
                {
                    strm.Close();
                }
                catch (Exception e)
                {
                    Error.Common.WriteError("FTPUtilities.Upload : " + FileName + " strm.Close()", e, false);
                }
                fs = null;
                strm = null;
            }

        }
        /// <summary>
        /// Retourne la taille d'un fichier
        /// </summary>
        public Int32 GetFileSize(string FileName,
                                 string Directory)
        {

            _exception = new Exception("");
            _directory = Directory;

            // Stays -1 when a failure other than 550 occurs, so callers can tell "unknown" from
            // "absent".
            Int32 size = -1;
            // Récupération de la taille
            try
            {
                FtpWebRequest ftpRequest = WebRequest.Create(GetDirectory() + FileName) as FtpWebRequest;
                ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                ftpRequest.Credentials = new NetworkCredential(_user, _pwd);
                ftpRequest.EnableSsl = _ssl;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Timeout = _time_out;

                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                // The server's reported size is cast to int.
                size = (int)ftpResponse.ContentLength;
                ftpResponse.Close();
            }
            catch (Exception e)
            {
                _exception = e;
                // A message containing "(550)", the FTP reply for a file that is unavailable,
                // returns 0 without logging; Download relies on this to skip absent files. A real
                // empty file also gives 0.
                if (e.Message.IndexOf("(550)") != -1) return 0;
                Error.Common.WriteError("FTPUtilities.GetFileSize : " + FileName, e, false);
               
            }
            return size;
        }
        /// <summary>
        /// efface un fichier du répertoire du serveur FTP
        /// </summary>
        public bool DeleteFile(string FileName, 
                               string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;

            try
            {
                // FileName is appended as given, so it is resolved relative to Directory.
                FtpWebRequest ftpRequest = WebRequest.Create(GetDirectory() + FileName) as FtpWebRequest;
                ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                ftpRequest.Credentials = new NetworkCredential(_user, _pwd);
                ftpRequest.EnableSsl = _ssl;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Timeout = _time_out;

                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                ftpResponse.Close();
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                Error.Common.WriteError("FTPUtilities.DeleteFile : " + FileName, e, false);
                return false;
            }
        }
        /// <summary>
        /// Renomme un fichier
        /// </summary>
        public bool RenameFile(string FileOrg,
                               string FileDest,
                               string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;

            try
            {
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(GetDirectory() + FileOrg);
                ftpRequest.Method = WebRequestMethods.Ftp.Rename;
                // RenameTo receives FileDest exactly as passed; the server decides how to resolve
                // it.
                ftpRequest.RenameTo = FileDest;
                ftpRequest.Credentials = new NetworkCredential(_user, _pwd);
                ftpRequest.EnableSsl = _ssl;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Timeout = _time_out;

                FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
                ftpResponse.Close();
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                Error.Common.WriteError("FTPUtilities.RenameFile : " + FileOrg, e, false);
                return false;
            }
        }
        /// <summary>
        /// retourne la liste des fichiers du repertoire en cours
        /// </summary>
        public string[] GetFileList(string Directory)
        {
            WebResponse rsp = null;
            StreamReader rdr = null;

            _exception = new Exception("");
            _directory = Directory;

            StringBuilder str = new StringBuilder();

            try
            {

                // The request URI is the directory itself with its trailing slash; ListDirectory
                // answers with one name per line.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(GetDirectory()));
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.EnableSsl = _ssl;
                ftpRequest.Timeout = _time_out;
                ftpRequest.Credentials = new NetworkCredential(_user, _pwd);
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;


                rsp = ftpRequest.GetResponse();
                rdr = new StreamReader(rsp.GetResponseStream());
                // Names are joined with "\n" and the final newline is then removed so Split gives
                // no empty last entry: lines "a" and "b" become "a\nb\n", then "a\nb", then
                // ["a","b"].
                string tmp = rdr.ReadLine();
                while (tmp != null)
                {
                    str.Append(tmp);
                    str.Append("\n");
                    tmp = rdr.ReadLine();
                }
                if (str.ToString().Contains("\n"))
                    str.Remove(str.ToString().LastIndexOf('\n'), 1);

                string[] results = str.ToString().Split('\n');
                // An empty listing splits "" into [""], replaced by an empty array, so an empty
                // array means an empty directory while null means the request failed.
                if (results.Length == 1 && results[0] == "")
                    results = new string[0];
                return results;
            }
            catch (Exception e)
            {
                _exception = e;
                Error.Common.WriteError("FTPUtilities.GetFileList", e, false);
                return null;
            }
            finally
            {
                #region finally
                // Reader and response are closed separately so one failing close still lets the
                // other run; errors are logged silently.
                try
                {
                    rdr.Close();
                }
                catch (Exception closeError)
                {
                    Error.Common.WriteError("FTPUtilities.GetFileList : reader.Close", closeError, false);
                }
                try
                {
                    rsp.Close();
                }
                catch (Exception closeError)
                {
                    Error.Common.WriteError("FTPUtilities.GetFileList : response.Close()", closeError, false);
                }
                rdr = null;
                rsp = null;
                #endregion
            }

        }
        /// <summary>
        /// Télécharge un fichier
        /// </summary>
        public bool Download(string FilePath, 
                             string FileDest,
                             string Directory)
        {

            // Size check first: when GetFileSize returns 0 (550 or empty file) nothing is
            // downloaded and false is returned, with Exception still holding whatever GetFileSize
            // stored. A -1 from a failed size query does not stop the download.
            if (GetFileSize(FileDest,Directory) == 0)
            {
                return false;
            }
            _exception = new Exception("");
            FtpWebRequest ftpRequest;
            Stream ftpStream = null;
            FileStream outputStream = null;
            FtpWebResponse response = null;

            try
            {
                _directory = Directory;
                // FileDest names both the remote file and the local copy. No Method is set, so the
                // FtpWebRequest default, DownloadFile, applies.
                ftpRequest = (FtpWebRequest)FtpWebRequest.Create(new Uri(GetDirectory() + FileDest));

                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.EnableSsl = _ssl;
                ftpRequest.Timeout = _time_out;

                ftpRequest.Credentials = new NetworkCredential(_user, _pwd);

                response = (FtpWebResponse)ftpRequest.GetResponse();
                ftpStream = response.GetResponseStream();
                long cl = response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                // The local path is FilePath, a backslash and FileDest: "C:\maj" and "a.xml" give
                // C:\maj\a.xml. FileMode.Create replaces an existing file.
                outputStream = new FileStream(FilePath + "\\" + FileDest, FileMode.Create);
                readCount = ftpStream.Read(buffer, 0, bufferSize);

                // Copies 2048-byte chunks until the response stream returns 0.
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }

                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                Error.Common.WriteError("FTPUtilities.Download", e, false);
                return false;
            }
            finally
            {
                #region finally
                // Three separate closes, each in its own try, so response and local file are still
                // closed if closing the FTP stream fails.
                try
                {
                    ftpStream.Close();
                }
                catch (Exception e)
                {
                    Error.Common.WriteError("FTPUtilities.Download : " + FileDest + " ftpStream.Close", e, false);
                }
                try
                {
                    response.Close();
                }
                catch (Exception e)
                {
                    Error.Common.WriteError("FTPUtilities.Download : " + FileDest + " response.Close()", e, false);
                }
                try
                {
                    outputStream.Close();
                }
                catch (Exception e)
                {
                    Error.Common.WriteError("FTPUtilities.Download : " + FileDest + " outputStream.Close()", e, false);
                }
                ftpStream = null;
                response = null;
                outputStream = null;
                #endregion
            }
        }
        /// <summary>
        ///  Création d'un dossier
        /// </summary>
        public bool CreerDossier(string Repertoire,
                                 string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;
            //
            // Création du répertoire
            //
            try
            {
                // Creates Repertoire inside Directory. Passive mode, KeepAlive and timeout are not
                // set here, so the request keeps the FtpWebRequest defaults.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(GetDirectory() + Repertoire);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.EnableSsl = _ssl;
                request.Credentials = new NetworkCredential(_user, _pwd);
                request.GetResponse().Close();
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                Error.Common.WriteError("FTPUtilities.CreerDossier", e, false);
                return false;
            }
        }



        #endregion

        #region privates methodes

        private string GetDirectory()
        {
            string str_ret = "ftp://" + _ip_server + "/" + _directory + "/";
            return str_ret;
        }

        #endregion

        #region parametres

        /// <summary>
        /// Holds the exception from the last failing call, or an empty-message exception after a
        /// successful one.
        /// </summary>
        public Exception Exception { get { return _exception; } }
        public static string MajBackupDirectory { get { return "maj_weapon"; } }
        /// <summary>
        /// Static and rewritten on every read of FtpIpFileServer, so it reflects the last setting
        /// read.
        /// </summary>
        private static FtpServeur _index_server = FtpServeur.Un;
     
        #endregion
        #region public methodes

        public enum FtpServeur
        {
            Un,
            Deux
        }
        /// <summary>
        /// ip du serveur ftp des fichiers client
        /// </summary>
        public static string FtpIpFileServer
        {
            get
            {
                // An empty value or "1" for ServeurFtp1Actif selects the first server; any other
                // value selects the second.
                string actif = Settings.GetValueFromParamCommun("ServeurFtp1Actif", "parametres_communs");
                _index_server = (actif == "" || actif == "1") ? FtpServeur.Un : FtpServeur.Deux;
                string ft_ip_serv = Settings.GetValueFromParamCommun("ServeurFtp1", "parametres_communs");
                // When ServeurFtp1 is empty, both server settings are written with
                // FtpServerDistant, replacing any ServeurFtp2 value, so later reads find them
                // filled.
                if (ft_ip_serv == "")
                {
                    ft_ip_serv = FtpServerDistant;
                    Settings.SetValueToParamCommun("ServeurFtp1", FtpServerDistant, "parametres_communs");
                    Settings.SetValueToParamCommun("ServeurFtp2", FtpServerDistant, "parametres_communs");
                }
                // The returned value is read again from the settings for the chosen server rather
                // than taken from ft_ip_serv.
                if (_index_server == FtpServeur.Deux)
                    return Settings.GetValueFromParamCommun("ServeurFtp2", "parametres_communs");
                else
                    return Settings.GetValueFromParamCommun("ServeurFtp1", "parametres_communs");

            }
        }
        /// <summary>
        /// user du serveur FTP des fichiers clients
        /// </summary>
        public static string FtpUser
        {
            get
            {
                // Always the same constant user, whichever server is active.
                return FtprServerUser;
            }
        }
        /// <summary>
        /// mot de passe du serveur FTP des fichiers client
        /// </summary>
        public static string FtpPwd
        {
            get
            {
                // The PassWordFtp1 setting is used for both servers; when it is empty the constant
                // password is returned instead.
                string pwd = Settings.GetValueFromParamCommun("PassWordFtp1", "parametres_communs");
                if (pwd == "") pwd = FtpServerPwd;
                return pwd;
                
            }
        }

        #endregion

    }
}
