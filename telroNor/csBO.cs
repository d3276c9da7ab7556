/*
 * Runs back-office jobs against client posts: it drops SQL text into a to_peers folder for a given
 * establishment, and it pulls client backup and trace files from FTP servers into a local folder
 * per establishment. GetBackupClients stores the wanted establishment id in a static field.
 * DoJobBackup then picks either that establishment's server or every enabled FTP server from
 * csConfigurationBo, and Treatment downloads, deduplicates, unpacks and deletes the remote files
 * for each one. Failures in the download path are logged through the shared Error instance rather
 * than thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace telroNor
{
    public class csBO
    {
        /// <summary>
        /// Thread runs the backup job on a new thread and returns at once; Normal runs it on the
        /// calling thread.
        /// </summary>
        public enum BackupMode
        {
            Thread = 0,
            Normal,
        }

        static Error _error = new Error("Errors");
        static Journal _journal_log = new Journal("Journal");
        static Thread threadBackup = null;
        /// <summary>
        /// Establishment filter read by DoJobBackup and Treatment; empty means all establishments.
        /// </summary>
        static string _id_etab = "";

        public static void SendConfigToPeer(string idEtab, string strSql, bool ShowMessage = true)
        {
            try
            {
                if (ShowMessage)
                {
                    if (MessageBox.Show("Voulez-vous envoyer la nouvelle configuration au poste client ?", "Attention",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }

                // The test is a plain substring search on the lowercased text, so any occurrence
                // of where, even inside another word, counts as a condition.
                if (strSql.ToLower().IndexOf("where") == -1)
                {
                    if (MessageBox.Show("La condition WHERE n'est pas spécifiée, voulez-vous quand même envoyer la requâte ?", "Attention",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }

                // The file name starts with the establishment id and a dash, followed by a
                // timestamp and the SQL file extension; if the to_peers folder does not exist,
                // WriteAllText throws and the error is shown in a message box.
                string filePath = Names.PATH_ROOT_WO_MASTER + "\\to_peers\\" + idEtab + "-" + DateTime.Now.ToString("ddmmyyhhMMss") + Names.ExtFileSql;
                File.WriteAllText(filePath, strSql);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur SendConfigToPeer : " + Error.GetFullErrorMessage(ex));
            }
        }

        public static void GetBackupClients(BackupMode Mode, string IdEtab = "")
        {
            // Set before the job starts so that DoJobBackup and Treatment read this call's filter.
            _id_etab = IdEtab;
            if (Mode == BackupMode.Thread)
            {
                threadBackup = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        DoJobBackup();
                    }
                    catch (Exception e)
                    {
                        // In thread mode this catch is the only handler, so exceptions from the
                        // job never reach the caller.
                        _error.WriteError("GetBackupClients", e, false);
                    }
                }));
                threadBackup.Start();
            }
            else
                DoJobBackup();
        }

        private static void DoJobBackup()
        {
            if (_id_etab != "")
            {
                // A non-numeric id makes int.Parse throw; in thread mode the thread wrapper catches it.
                Etablissement eta = new Etablissement(int.Parse(_id_etab));
                // If the establishment row is missing, Server is null and Treatment's own catch
                // logs the resulting failure.
                Treatment(eta.Server);
            }
            else
            {
                csConfigurationBo WosConf = new csConfigurationBo();
                foreach (ServerBO Server in WosConf.FtpServers)
                {
                    if (Server.Enabled)
                        Treatment(Server);
                }
            }
        }

        private static void Treatment(ServerBO Server)
        {
            try
            {
                FTPUtilities ftp = new FTPUtilities(Server.IpAddress, Server.User, Server.Pwd, false);
                
                // On récupère la liste des backups des clients via FTP
                string[] files = ftp.GetFileList(Names.BackupDir);

                // A null or empty listing ends the run for this server without logging.
                if (files == null)
                    return;

                if (files.Length == 0)
                    return;

                string cur_idetab = "";
                string cur_trace = "";
                foreach (string remoteBckFileName in files)
                {
                    string fileName = remoteBckFileName;

                    if (remoteBckFileName.EndsWith(Names.ExtFileMaj))
                        continue;

                    if (remoteBckFileName == "done")
                        continue;

                    FileInfo downloadedFile = null;

                    // Names without a dash are skipped. The id is the text before the first dash,
                    // and the trace name is the text after the last dash with the compressed and
                    // update extensions removed, so 12-x-Trace followed by the compressed
                    // extension gives 12 and Trace.
                    int firstDash = fileName.IndexOf("-");
                    int lastDash = fileName.LastIndexOf("-");



                    if (firstDash == -1)
                        continue;

                    string idetab = fileName.Substring(0, firstDash);

                    // With a filter set, files of other establishments are left on the server
                    // untouched.
                    if (_id_etab != "" && idetab != _id_etab)
                        continue;

                    string traceName = fileName.Substring(lastDash + 1).Replace(Names.ExtFileCompressed, "").Replace(Names.ExtFileMaj, "");

                    // The list is handled in order and only the first file of a run of files with
                    // the same id and trace is downloaded; the following ones are deleted from the
                    // server unread. If the same id and trace appear again after another one, it
                    // is downloaded again.
                    if (cur_idetab != idetab || cur_trace != traceName)
                    {
                        _journal_log.WriteJouralLog("GetBackupClients", "Download backup client " + idetab);
                    }
                    else
                    {
                        try
                        {
                            ftp.DeleteFile(remoteBckFileName, Names.BackupDir);
                        }
                        catch (Exception e)
                        {
                            _error.WriteError("csBO.Treatment", e, false);
                        }
                        continue;
                    }

                    // The run key is updated before the download, so if that download fails, the
                    // following files of the same run are still deleted from the server.
                    cur_idetab = idetab;
                    cur_trace = traceName;

                    string localBackupTracesFile = fileName.Substring(lastDash + 1).Replace(Names.ExtFileCompressed, "").Replace(Names.ExtFileMaj, "");

                    // A trace ending with ErrorReportMajFile is stored directly in the root folder
                    // instead of a per-establishment subfolder.
                    string saveDirClient = Names.PATH_ROOT_BACKUP_CLIENTS + "\\" + idetab;
                    if (localBackupTracesFile.EndsWith(Names.ErrorReportMajFile))
                        // On est magasin maitre
                        saveDirClient = Names.PATH_ROOT_BACKUP_CLIENTS;

                    // Both checks resolve the paths, so a remote name or id containing .. or a
                    // rooted path that would land outside the backup root is logged and skipped.
                    if (!IsPathInside(Names.PATH_ROOT_BACKUP_CLIENTS, saveDirClient)
                        || !IsPathInside(saveDirClient, saveDirClient + "\\" + remoteBckFileName))
                    {
                        _error.WriteError("GetBackupClients", new Exception("Nom de fichier distant invalide '" + remoteBckFileName + "'."), false);
                        continue;
                    }

                    if (!Directory.Exists(saveDirClient))
                        Directory.CreateDirectory(saveDirClient);

                    try
                    {
                        // On efface tous les backups de trace
                        string[] local_bck_list_files = Directory.GetFiles(saveDirClient);

                        if (local_bck_list_files.Length >= 1)
                        {
                            foreach (string lbf in local_bck_list_files)
                            {
                                // Every local file in the folder whose full path contains the
                                // trace name is removed before the new copy arrives, so only the
                                // latest copy is kept.
                                if (lbf.IndexOf(localBackupTracesFile) < 0)
                                    continue;

                                File.Delete(lbf);
                            }

                        }

                        // Rapatriement de la nouvelle trace localBackupTracesFile
                        string fullNameFile = saveDirClient + "\\" + remoteBckFileName;

                        // The remote file is deleted only after a successful download; a failed
                        // download is thrown with the FTP exception as inner error, logged below,
                        // and the loop moves to the next file.
                        if (!ftp.Download(saveDirClient, remoteBckFileName, Names.BackupDir))
                            throw (new Exception("Echec de DownLoad du fichier '" + remoteBckFileName + "'.", ftp.Exception));

                        ftp.DeleteFile(remoteBckFileName, Names.BackupDir);

                        downloadedFile = new FileInfo(fullNameFile);
                        // Décompression s'il y a backup de base
                        if (downloadedFile.Extension == Names.ExtFileCompressed)
                        {
                            // A compressed file is unpacked next to itself with the compressed
                            // extension replaced by .xml, or by .txt for names containing
                            // AssembliesVersion, and the archive is then deleted.
                            string ext = ".xml";
                            if (remoteBckFileName.IndexOf("AssembliesVersion") >= 0)
                                ext = ".txt";
                            GZipCompressor.UncompressFile(fullNameFile, fullNameFile.Replace(Names.ExtFileCompressed, "") + ext);
                            File.Delete(fullNameFile);
                        }
                        // Retrait de l'extension des fichiers de mise à jour
                        if (downloadedFile.Extension == Names.ExtFileMaj)
                        {

                            fullNameFile = downloadedFile.FullName.Replace(Names.ExtFileMaj, "");
                            File.Move(downloadedFile.FullName, fullNameFile);
                        }

                    }
                    catch (Exception e)
                    {
                        _error.WriteError("GetBackupClients", e, false);
                    }
                }
            }
            catch (Exception e)
            {
                _error.WriteError("GetBackupClients", e, false);
            }

        }

        private static bool IsPathInside(string baseDir, string path)
        {
            // An empty base resolves to the root of the current drive; trailing separators are
            // trimmed so that C:\Backup\ and C:\Backup compare equal.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "\\" : baseDir).TrimEnd('\\', '/');
            string full = Path.GetFullPath(path).TrimEnd('\\', '/');
            // Requiring the separator after the root keeps C:\Backup2 from counting as inside
            // C:\Backup, and the comparison ignores case.
            return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + "\\", StringComparison.OrdinalIgnoreCase);
        }

    }
}
