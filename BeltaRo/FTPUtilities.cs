/*
 * Wraps FtpWebRequest for single FTP operations against one server: upload, download, listing,
 * size, timestamp, rename, delete and directory creation. Each public operation first stores its
 * target folder in _directory, builds the URL through GetDirectory, applies the credentials, SSL
 * and passive settings kept by the constructor, and sends one request with KeepAlive off. Failures
 * do not throw: they become false, null, -1, 0 or a 1900 date, and the caught exception stays
 * readable through the Exception property until the next call. The static properties resolve the
 * server name, user and password from the shared session parameters and store defaults there when
 * values are empty.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace BeltaRo
{
    public class FTPUtilities
    {
        private const string FtpServerLocal = "127.0.0.1";
        private const string FtprServerUser = "Client";
        private const string FtpServerPwd = "<FTP_PASSWORD>";

        /// <summary>
        /// Selects which of the two configured server parameters FtpIpFileServer returns; Un maps
        /// to ServeurFtp1 and Deux to ServeurFtp2.
        /// </summary>
        public enum FtpServeur { Un, Deux }; 
        /// <summary>
        /// Static, so it is shared by all instances and rewritten on every read of FtpIpFileServer.
        /// </summary>
        private static FtpServeur _index_server = FtpServeur.Un;
        public const string FtpServerDistant = "files.example";
        public static string DESCRIPTION_MAJ_FILE_NAME = "DESCRIPTION_MAJ_FILES.xml";
        public static string CLIENTS_MAJ_FILE_NAME = "CLIENTS_MAJ_FILES.xml";
        public string WoMasterBackupDirectory
        {
            get { return "Backup"; }
        }
        
        private const int _time_out = 60000;   // 1 minute pour les temps de calcul

        /// <summary>
        /// Shared by every operation: each call overwrites it before building its URL, so the
        /// Directory property reflects only the most recent call.
        /// </summary>
        private string _directory;

        private Error _error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
        /// <summary>
        /// Reset to an empty-message exception at the start of each operation and replaced by the
        /// caught exception on failure, so callers read it right after a failed return.
        /// </summary>
        private Exception _exception = new Exception("");

        #region private properties
        private string _ip_server;
        private string _user;
        private string _pwd;
        private bool _use_passive_mode;
        private bool _ssl;
        #endregion

        /// <summary>
        /// The SSL flag, user and password are used unchanged by every request this instance makes.
        /// </summary>
        public FTPUtilities(string IpServer, string User, string Pwd, bool SSL = false)
        {
            _ip_server = IpServer;
            string s = mySession.ParamsCommuns.GetValueFromParamCommun("Server_ftp_passive", "");
            // Passive mode is on unless the shared parameter is exactly "0", so a missing or empty
            // value still gives passive transfers.
            _use_passive_mode = s == "0" ? false : true;
            _user = User;
            _pwd = Pwd;
            if (File.Exists(Names.DEBUG_ACCESS_FTP))
            {
            }
            _ssl = SSL;
        }
        public bool Upload(string FileName, string Directory)
        {
            FileStream fs = null;
            Stream strm = null;
            try
            {
                _exception = new Exception("");
                _directory = Directory;
                FileInfo _file_info = new FileInfo(FileName);
                
                FtpWebRequest request;
                Uri _uri = new Uri(GetDirectory() + _file_info.Name);
                request = (FtpWebRequest)WebRequest.Create(_uri);
                request.Credentials = new NetworkCredential(_user, _pwd);
                request.EnableSsl = _ssl;
                request.UsePassive = _use_passive_mode;
                request.KeepAlive = false;
                request.Timeout = _time_out;
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.UseBinary = true;
                // ContentLength is set from the local file length before the request stream is
                // opened.
                request.ContentLength = _file_info.Length;

                // Définit le buffer de stream à 16kB
                int bufferSize = 16384;
                byte[] buffer = new byte[bufferSize];

                // ouvre le fichier local pour reading
                fs = _file_info.OpenRead();

                // ouvre le stream vers lequel le fichier doit être écrit
                strm = request.GetRequestStream();

                // lit le fichier et l'écrit dans le stream
                int contentLen = fs.Read(buffer, 0, bufferSize);

                // Copies in 16 KB chunks until Read returns 0 at end of file; a 40000-byte file is
                // sent as 16384, 16384 and 7232 bytes.
                while (contentLen != 0)
                {
                    strm.Write(buffer, 0, contentLen);
                    contentLen = fs.Read(buffer, 0, bufferSize);
                }

                // ferme le stream
                strm.Close();
                // Nulling each handle after a normal close keeps the finally block from closing it
                // a second time.
                strm = null;
                // ferme les deux handles de fichier
                fs.Close();
                fs = null;
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("UpLoad", e, false);
                return false;
            }
            finally
            {
                // Each close sits in its own try so a failure closing the local file still lets
                // the request stream be closed, and both are only logged.
                try
                {
                    if (fs != null)
                        fs.Close();
                }
                catch (Exception e)
                {
                    _error.WriteError("Upload " + FileName + " : fs.Close", e, false);
                }
                try
                {
                    if (strm != null)
                        strm.Close();
                }
                catch (Exception e)
                {
                    _error.WriteError("Upload : " + FileName + " strm.Close()", e, false);
                }
                fs = null;
                strm = null;
            }

        }

        /// <summary>
        /// Returns the remote size in bytes, 0 when the server answers 550, and -1 after any other
        /// failure, which is also logged.
        /// </summary>
        public int GetFileSize(string FileName, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;
            int NumBytes = -1;
            try
            {
                FtpWebRequest Request = WebRequest.Create(GetDirectory() + FileName) as FtpWebRequest;
                Request.Method = WebRequestMethods.Ftp.GetFileSize;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.EnableSsl = _ssl;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.Timeout = _time_out;

                WebResponse Response = Request.GetResponse();
                
                // ContentLength is cast to int.
                NumBytes = (int)Response.ContentLength;
                Response.Close();
            }
            catch (Exception e)
            {
                _exception = e;
                // The 550 reply is detected by searching the exception message text; it returns 0
                // without logging, so an empty file and a 550 reply both give 0.
                if (e.Message.IndexOf("(550)") != -1)
                    return 0;
                else
                    _error.WriteError("GetFileSize : " + FileName, e, false);
            }
            return NumBytes;
        }
        public bool DeleteFile(string FileName, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;
            try
            {
                FtpWebRequest Request = WebRequest.Create(GetDirectory() + FileName) as System.Net.FtpWebRequest;
                Request.Method = WebRequestMethods.Ftp.DeleteFile;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.EnableSsl = _ssl;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.Timeout = _time_out;

                Request.GetResponse().Close();

                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("DeleteFile : " + FileName, e, false);
                return false;
            }

        }
        /// <summary>
        /// FileName names the directory to remove inside Directory; a failure is logged under the
        /// DeleteFile label.
        /// </summary>
        public bool DeleteDirectory(string FileName, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;

            try
            {
                FtpWebRequest Request = WebRequest.Create(GetDirectory() + FileName) as System.Net.FtpWebRequest;
                Request.Method = WebRequestMethods.Ftp.RemoveDirectory;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.EnableSsl = _ssl;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.Timeout = _time_out;

                Request.GetResponse().Close();
                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("DeleteFile : " + FileName, e, false);
                return false;
            }
        }
        /// <summary>
        /// FileDest is passed as the rename target as given, so a bare name renames the file in
        /// place within Directory.
        /// </summary>
        public bool RenameFile(string FileOrg, string FileDest, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;
            try
            {
                string Pathname = GetDirectory() + FileOrg;


                FtpWebRequest Request = WebRequest.Create(Pathname) as System.Net.FtpWebRequest;
                Request.Method = WebRequestMethods.Ftp.Rename;
                Request.RenameTo = FileDest;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.EnableSsl = _ssl;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.Timeout = _time_out;

                Request.GetResponse().Close();

                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("RenameFile : " + FileOrg, e, false);
                return false;
            }
        }
        /// <summary>
        /// FileOrg and FileDest are bare names; the source is looked up under PathOrg.
        /// </summary>
        public bool RenameFile2(string FileOrg, string FileDest, string PathOrg, string PathDest)
        {
            // FileName sans chemin
            _exception = new Exception("");
            _directory = PathOrg;

            try
            {
                string Pathname = GetDirectory() + FileOrg;


                FtpWebRequest Request = WebRequest.Create(Pathname) as FtpWebRequest;
                Request.Method = WebRequestMethods.Ftp.Rename;
                Request.RenameTo = "../" + PathDest + "/" + FileDest;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.EnableSsl = _ssl;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.Timeout = _time_out;

                Request.GetResponse().Close();

                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("RenameFile : " + FileOrg, e, false);
                return false;
            }
        }
        
        /// <summary>
        /// Returns the names listed by the server, an empty array for an empty folder, or null on
        /// failure; WriteError false suppresses the log entry when a failure is expected.
        /// </summary>
        public string[] GetFileList(string Directory, bool WriteError = true)
        {
            WebResponse Response = null;
            StreamReader Reader = null;
            _exception = new Exception("");
            _directory = Directory;
            StringBuilder Result = new StringBuilder();

            try
            {
                FtpWebRequest Request;
                Uri _uri = new Uri(GetDirectory());
                Request = (FtpWebRequest)WebRequest.Create(_uri);
                Request.UseBinary = true;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.EnableSsl = _ssl;
                Request.Timeout = _time_out;

                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.Method = WebRequestMethods.Ftp.ListDirectory;
                
                Response = Request.GetResponse();
                Reader = new StreamReader(Response.GetResponseStream());
                string line = Reader.ReadLine();

                // Lines are joined with \n; for lines "a" and "b" the builder holds "a\nb\n", the
                // last \n is removed, and splitting gives ["a", "b"].
                while (line != null)
                {
                    Result.Append(line);
                    Result.Append("\n");
                    line = Reader.ReadLine();
                }
                // to remove the trailing '\n'
                if (Result.ToString().Contains("\n"))
                    Result.Remove(Result.ToString().LastIndexOf('\n'), 1);
                string []sarr = Result.ToString().Split('\n');

                // An empty listing leaves the builder empty, and splitting "" yields one empty
                // string, so it is replaced by a zero-length array.
                if (sarr.Length == 1 && sarr[0] == "" )
                    sarr = new string[0];

                return sarr;
            }
            catch (Exception e)
            {

                _exception = e;
                if (WriteError)
                    _error.WriteError("GetFileList : " + Directory, e, false);
                return null;
            }
            finally
            {

                // Reader or Response is still null when the request failed early, so each Close is
                // wrapped in an empty catch to keep finally from throwing.
                try
                {
                    Reader.Close();
                }
                catch { }
                try
                {
                    Response.Close();
                }
                catch { }
                Reader = null;
                Response = null;
            }
        }
        /// <summary>
        /// Returns the server's last-modified time, or 1 January 1900 on any failure; a 550 reply
        /// skips the log entry.
        /// </summary>
        public DateTime GetDateModified(string FilePath, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;
                

            try
            {
                FtpWebRequest Request = (FtpWebRequest)FtpWebRequest.Create(new Uri(GetDirectory() + FilePath));

                Request.UseBinary = true;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.EnableSsl = _ssl;
                Request.Timeout = _time_out;

                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                FtpWebResponse Response = (FtpWebResponse)Request.GetResponse();

                return Response.LastModified;
            }
            catch (Exception e)
            {
                DateTime t = new DateTime(1900, 1, 1);
                _exception = e;
                if (e.Message.IndexOf("(550)") >= 0)
                    return t;
                else
                    _error.WriteError("Download", e, false);
                return t;
            }
        }
        
        /// <summary>
        /// FilePath is the local folder and FileDest the remote file name, which is also used as
        /// the local file name.
        /// </summary>
        public bool Download(string FilePath, string FileDest, string Directory)
        {
            // A size check runs first: GetFileSize returns 0 for an empty file or a 550 reply, so
            // both return false before any local file is created, while -1 from another error
            // still lets the download be attempted.
            if (GetFileSize(FileDest, Directory) == 0)
            {
                return false;
            }
            _exception = new Exception("");
            FtpWebRequest Request;
            Stream ftpStream = null;
            FileStream outputStream = null;
            FtpWebResponse Response = null;

            try
            {
                _directory = Directory;
                // No Method is set, so the request uses the FtpWebRequest default, a file
                // download.
                Request = (FtpWebRequest)FtpWebRequest.Create(new Uri(GetDirectory() + FileDest));

                Request.UseBinary = true;
                Request.UsePassive = _use_passive_mode;
                Request.KeepAlive = false;
                Request.EnableSsl = _ssl;
                Request.Timeout = _time_out;

                Request.Credentials = new NetworkCredential(_user, _pwd);

                Response = (FtpWebResponse)Request.GetResponse();

                ftpStream = Response.GetResponseStream();
                long cl = Response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                // FileMode.Create overwrites an existing file; "C:\\tmp" and "a.xml" give
                // C:\\tmp\\a.xml.
                outputStream = new FileStream(FilePath + "\\" + FileDest, FileMode.Create);
                readCount = ftpStream.Read(buffer, 0, bufferSize);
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
                if (e.Message.IndexOf("(550)") >= 0)
                    return false;
                else
                    _error.WriteError("Download", e, false);
                return false;
            }
            finally
            {
                // The streams are closed in turn, each guarded, since any of them is null when the
                // request failed before it was opened.
                try
                {
                    ftpStream.Close();
                }
                catch { }
                try
                {
                    Response.Close();
                }
                catch { }
                try
                {
                    outputStream.Close();
                }
                catch { }
                ftpStream = null;
                Response = null;
                outputStream = null;
            }

        }
        /// <summary>
        /// Repertoire is the new folder name created inside Directory.
        /// </summary>
        public bool CreerDossier(string Repertoire, string Directory)
        {
            _exception = new Exception("");
            _directory = Directory;

            try
            {

                Uri _uri = new Uri(GetDirectory() + Repertoire);
                // This request keeps the WebRequest defaults for passive mode and timeout, unlike
                // the other operations.
                FtpWebRequest Request = (FtpWebRequest)WebRequest.Create(_uri);

                Request.Method = WebRequestMethods.Ftp.MakeDirectory;
                Request.EnableSsl = _ssl;
                Request.Credentials = new NetworkCredential(_user, _pwd);

                Request.GetResponse().Close();

                return true;
            }
            catch (Exception e)
            {
                _exception = e;
                _error.WriteError("CreerDossier", e, false);
                return false;
            }
        }

        #region properties
        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }
        private string GetDirectory()
        {
            string Var = "ftp://" + _ip_server + "/" + _directory + "/";
            return Var;
        }
        public Exception Exception
        {
            get { return _exception; }
        }
        public static string MajBackupDirectory
        {
            get { return "maj_weapon"; }
        }
        /// <summary>
        /// Reading this property has side effects: it updates the shared _index_server and, when
        /// ServeurFtp1 is empty, stores FtpServerDistant in both server parameters before choosing
        /// one.
        /// </summary>
        public static string FtpIpFileServer
        {
            get
            {
                string s = mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1Actif", "");
                // An empty or "1" value selects the first server; any other value selects the
                // second.
                _index_server = s == "" || s == "1" ? FtpServeur.Un : FtpServeur.Deux;

                string f = mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1", "");
                if (f == "")
                {
                    f = FTPUtilities.FtpServerDistant;
                    mySession.ParamsCommuns.SetValueToParamCommun("ServeurFtp1", FTPUtilities.FtpServerDistant);
                    mySession.ParamsCommuns.SetValueToParamCommun("ServeurFtp2", FTPUtilities.FtpServerDistant);
                }
                // The chosen parameter is read again from the session, so a value just stored
                // above is returned.
                if (_index_server == FtpServeur.Deux)
                    return mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp2", "");
                else
                    return mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1", "");

            }
        }
        /// <summary>
        /// Returns UserFtp1; when it is empty and the Names.DEBUG_ACCESS_FTP file does not exist,
        /// the built-in user is stored and returned, but if that file exists an empty value is
        /// returned unchanged.
        /// </summary>
        public static string FtpUser
        {
            get
            {
                string t = mySession.ParamsCommuns.GetValueFromParamCommun("UserFtp1", "");
                if (!File.Exists(Names.DEBUG_ACCESS_FTP))
                {
                    if (t == "")
                    {
                        mySession.ParamsCommuns.SetValueToParamCommun("UserFtp1", FtprServerUser);
                        t = FtprServerUser;
                    }
                }
                return t;
            }
        }
        /// <summary>
        /// Same rule as FtpUser applied to PassWordFtp1: the built-in password is stored and
        /// returned only when the value is empty and the Names.DEBUG_ACCESS_FTP file is absent.
        /// </summary>
        public static string FtpPwd
        {
            get
            {
                string t = mySession.ParamsCommuns.GetValueFromParamCommun("PassWordFtp1", "");
                if (!File.Exists(Names.DEBUG_ACCESS_FTP))
                {
                    if (t == "")
                    {
                        mySession.ParamsCommuns.SetValueToParamCommun("PassWordFtp1", FtpServerPwd);
                        t = FtpServerPwd;
                    }
                }
                return t;
            }
        }
        #endregion
    }
}
