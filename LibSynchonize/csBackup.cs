/*
 * Runs a periodic database backup and sends it to the FTP server. DoJobSync is what the owning
 * mThread calls on each tick. It returns early if a run is already active, if no establishment
 * code is set or if backups are off, and unless ForceRun is set it also waits until delai_backup
 * hours have passed since date_last_backup. RunBackup then clears the temp folder, prunes old
 * local backups, backs up the telroNor database, deletes this establishment's earlier uploads,
 * copies the .bak under a dated name and uploads it. FileDest and FileBack are shared by RunBackup
 * and CopyFileBack, so both must be set before the copy runs.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BeltaRo;

namespace LibSynchonize
{
    partial class csBackup
    {
        enum BackupState { Ignored, Succeed, Failed };

        private Error _error_backup = new Error("Errors", TypeWritingLogAndError.Everyday);
        private Journal _journal_backup = new Journal("Journal", TypeWritingLogAndError.Everyday);
        FTPUtilities _ftp_backup = null;

        public void DoJobSync(mThread ParentThread)
        {
            // IsActive is the re-entry guard: a timer tick that arrives while a backup is still
            // running returns here, and mThread.Stop polls the same flag.
            if (ParentThread.IsActive)
                return;
            try
            {

                ParentThread.IsActive = true;

                // Early returns still pass through finally, so IsActive is reset on every exit
                // path.
                if (mySession.ParamsCommuns.CodeEtablissement <= 0)
                    return;

                if (!mySession.Conf.MustBackup)
                {
                    return;
                }

                if (!ParentThread.ForceRun)
                {
                    // The delay is in hours, 24 by default; a value that is not an integer throws
                    // and is logged by the catch.
                    var _nbHeure = Convert.ToInt32(mySession.Conf.LocalSettings.GetParameter("delai_backup", "24"));
                    // si la sauvegarde n'est pas activée on ne fait rien
                    if (_nbHeure == -1)
                        return;

                    // Seeding a 1900 date makes the first check see a very large gap, so the first
                    // eligible tick backs up.
                    if (mySession.ParamsCommuns.GetValueFromParamCommun("date_last_backup", "") == "")
                        mySession.ParamsCommuns.SetValueToParamCommun("date_last_backup", new DateTime(1900, 1, 1).ToShortDateString());

                    // on lit la date de la dernière exécution
                    var _lastBackup = DateTime.Parse(mySession.ParamsCommuns.GetValueFromParamCommun("date_last_backup", ""));
                    // on calcule le nombre d'heures écoulées depuis la dernière sauvegarde                
                    var diff = DateTime.Now.Subtract(_lastBackup);

                    // si le délai n'est pas atteint on quitte
                    if (diff.TotalHours < _nbHeure)
                        return;
                }

                // RunBackup logs its own success or failure.
                RunBackup();
            }
            catch (Exception ex)
            {
                _error_backup.WriteError("DoJobSyncBackup", ex, false);
                ParentThread.IsActive = false;
            }
            finally
            {
                ParentThread.IsActive = false;
            }

        }

        private BackupState RunBackup()
        {
            try
            {
                _journal_backup.WriteJouralLog("RunBackup", "FTP : [" + FTPUtilities.FtpIpFileServer + "]");

                try
                {
                    // Clearing the temp backup folder is best effort; any IO error is ignored.
                    string[] files = Directory.GetFiles(Names.PATH_TEMP_BACKUP);
                    foreach (string file in files)
                        File.Delete(file);
                }
                catch { }


                string _path_backup = SqlServerUtilities.SqlServerDirectory + "\\" + Names.BackupDir;
                DirectoryInfo _dir = new DirectoryInfo(_path_backup);
                // Age is measured from LastAccessTime, so a file last accessed 31 days ago is
                // deleted, while an old file read recently is kept.
                FileInfo[] _files = _dir.GetFiles();

                // on supprime les fichiers de sauvegarde de plus de 30 jours
                foreach (FileInfo fi in _files)
                    if (DateTime.Now.Subtract(fi.LastAccessTime).TotalDays > 30)
                        File.Delete(fi.FullName);


                string _login = mySession.Conf.LocalSettings.GetParameter("SqlUser", "");
                string _pwd = mySession.Conf.LocalSettings.GetParameter("SqlPwd", "");

                // A false result from BackupBdd becomes an exception, so the catch logs it and
                // returns Failed.
                if (!SqlServerUtilities.BackupBdd("telroNor", _login, _pwd, (ProgressBar)null))
                    throw new Exception("RunBackup - échec le " + DateTime.Now.ToLongDateString() + " : " + DateTime.Now.ToLongTimeString());

                // The prefix is the establishment code padded to five digits plus a dash: 42 gives
                // 00042-. It selects this site's earlier uploads on the FTP server for deletion
                // before the new one is sent.
                string NoEt = mySession.ParamsCommuns.CodeEtablissement.ToString("00000") + "-";

                DeleteFileFromFtp(NoEt);


                FileDest = _path_backup + "\\" + NoEt;

                // FileDest sits in the same folder as FileBack and carries the prefix, a date
                // stamp from WO.DateForFileName and the telroNor.bak suffix.
                FileDest = FileDest + WO.DateForFileName() + "-telroNor.bak";

                FileBack = _path_backup + "\\telroNor.bak";

                csCommonTools.WaitForOperationHandler _delegate = null;
                _delegate = new csCommonTools.WaitForOperationHandler(CopyFileBack);

                // CopyFileBack is run through WaitForOperation, and a false result is reported as
                // FileBack not being found.
                if (!mySession.Common.WaitForOperation(_delegate, 60000, 30000))
                    throw new Exception("Le fichier [" + FileBack + "] est introuvable");


                // The FTP helper's stored exception is kept as the inner exception.
                if (!_ftp_backup.Upload(FileDest, Names.BackupDir))
                    throw new Exception("Le tranfert du fichier [" + FileBack + "] a échoué", _ftp_backup.Exception);

                File.Delete(FileDest);

                _journal_backup.WriteJouralLog("RunBackup", "FTP : [" + FTPUtilities.FtpIpFileServer + "]");
                _journal_backup.WriteJouralLog("RunBackup", "Upload du fichier [" + FileDest + "]");

                return BackupState.Succeed;
            }
            catch (Exception ex)
            {
                _error_backup.WriteError("Common.RunBackup", ex, false);
                return BackupState.Failed;
            }
            finally
            {
                // date_last_backup is stamped after a failure as well as after a success, so a
                // failed backup waits out the full delay again unless a run is forced.
                DateTime dt = DateTime.Now;
                mySession.ParamsCommuns.SetValueToParamCommun("date_last_backup", dt.ToShortDateString() + " " + dt.ToShortTimeString());

                try
                {
                    // This removes any local copy an exception left behind; if FileDest is empty
                    // or already gone, the resulting error is ignored.
                    File.Delete(FileDest);
                }
                catch { }
            }

        }



        private void CopyFileBack(string arg = null)
        {
            try
            {
                File.Copy(FileBack, FileDest);
            }
            catch (Exception ex)
            {
                throw new Exception("CopyFile : " + ex.Message, ex);
            }
        }


        public csBackup()
        {
            // The FTP connection settings are read once, from the static FTPUtilities fields, when
            // the job object is created.
            _ftp_backup = new FTPUtilities(FTPUtilities.FtpIpFileServer, FTPUtilities.FtpUser, FTPUtilities.FtpPwd, false);
        }

        private void DeleteFileFromFtp(string prefixe)
        {
            string[] _files = _ftp_backup.GetFileList(Names.BackupDir, true);

            if (_files.Length == 0)
                return;

            foreach (string file in _files)
            {
                // Only names that begin with the prefix are deleted, so other establishments'
                // files stay on the server.
                if (!file.StartsWith(prefixe))
                {
                    continue;
                }
                _ftp_backup.DeleteFile(file, Names.BackupDir);
            }
        }

        string FileDest = "";
        string FileBack = "";
    }
}
