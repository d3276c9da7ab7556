/*
 * Downloads update files from an FTP backup directory, but only when the current establishment
 * code appears in a client list file held on the server. DoJobSync first checks and sets the
 * parent thread's IsActive flag, then the establishment code and server reachability. It then
 * clears leftover temporary files, downloads the client list and looks for a matching idClient. If
 * it finds one, it lists the remote directory, downloads the description file and fetches every
 * file that FileLoaded does not report as already present. The result is the list of names
 * downloaded, an empty list when there is nothing to fetch, or null when the run is aborted or
 * fails.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Collections.Generic;

using BeltaRo;

namespace LibSynchonize
{
    public partial class csAuoMaj
    {
        /// <summary>
        /// Created once per run in DoJobSync and reused for the size check, the downloads and the
        /// directory listing.
        /// </summary>
        private FTPUtilities _ftp;
        /// <summary>
        /// Télécharge les fichiers de mise à jour
        /// </summary>
        public List<string> DoJobSync(mThread ParentThread)
        {
            if (ParentThread.IsActive)
                return null;

            try
            {
                ParentThread.IsActive = true;
                // A code of zero or below leaves nothing to match against the idClient rows.
                if (mySession.ParamsCommuns.CodeEtablissement <= 0)
                {
                    return null;
                }

                if (!WEBUtilities.Ping(FTPUtilities.FtpIpFileServer, false).ConnectedToWeaponOffice)
                {
                    return null;
                }

                // on supprime d'éventuels fichiers précédents
                string FileMaj = Names.PATH_TEMP_MAJ + "\\" + FTPUtilities.CLIENTS_MAJ_FILE_NAME;
                // Both temporary files are deleted first so that ReadXml can only read copies
                // downloaded in this run.
                string FileXml = Names.PATH_TEMP_MAJ + "\\" + FTPUtilities.DESCRIPTION_MAJ_FILE_NAME;
                File.Delete(FileMaj);
                File.Delete(FileXml);

                // déclaration du nouveau FTPClient
                _ftp = new FTPUtilities(FTPUtilities.FtpIpFileServer, FTPUtilities.FtpUser, FTPUtilities.FtpPwd, false);

                // Errors here are only logged; if the client list was not downloaded, ReadXml on
                // the deleted path throws and the outer catch returns null.
                try
                {
                    // si le 'kit' de mise à jour n'est pas prêt, on retourne
                    // en fait le téléchargement de la version en cours ne sera pas trop long ...
                    if (_ftp.GetFileSize(FTPUtilities.CLIENTS_MAJ_FILE_NAME, FTPUtilities.MajBackupDirectory) == 0)
                        return null;

                    // si le téléchargement du fichier de présence de validation a échoué on retourne
                    if (!_ftp.Download(Names.PATH_TEMP_MAJ, FTPUtilities.CLIENTS_MAJ_FILE_NAME, FTPUtilities.MajBackupDirectory))
                        return null;
                }
                catch (Exception ex) { _error.WriteError("GetFilesMaj : _ftp", ex, false); }

                bool ValidationOk = false;

                DataSet fileDs = new DataSet();
                fileDs.ReadXml(FileMaj);

                // Only the first table is searched, and the match is textual: code 42 matches "42"
                // but not "042".
                foreach (DataRow dr in fileDs.Tables[0].Rows)
                {
                    if (dr["idClient"].ToString() == mySession.ParamsCommuns.CodeEtablissement.ToString())
                    {
                        ValidationOk = true;
                        break;
                    }
                }

                if (!ValidationOk)
                {
                    try
                    {
                        File.Delete(FileMaj);
                    }
                    catch { }

                    return null;
                }

                List<string> listMaj = new List<string>();
                string[] wMajFiles = _ftp.GetFileList(FTPUtilities.MajBackupDirectory, true);

                // A null listing aborts with null, while an empty listing or a failed description
                // download returns the empty list.
                if (wMajFiles == null)
                    return null;

                if (wMajFiles.Length == 0)
                    return listMaj;

                // si le téléchargement du fichier de progression a échoué on retourne
                if (!_ftp.Download(Names.PATH_TEMP_MAJ, FTPUtilities.DESCRIPTION_MAJ_FILE_NAME, FTPUtilities.MajBackupDirectory))
                    return listMaj;

                fileDs = new DataSet();
                fileDs.ReadXml(FileXml);

                // Each failed download is logged and skipped, so listMaj holds only the files
                // actually saved to the temporary folder.
                foreach (string file in wMajFiles)
                {
                    try
                    {
                        if (!IsPlainFileName(file))
                        {
                            continue;
                        }

                        if (FileLoaded(file, fileDs.Tables[0].Rows))
                        {
                            continue;
                        }

                        if (file == FileMaj || file == FileXml)
                            continue;

                        // Throwing here sends the failure to the per-file catch instead of ending
                        // the loop.
                        if (!_ftp.Download(Names.PATH_TEMP_MAJ, file, FTPUtilities.MajBackupDirectory))
                            throw new Exception("GetFilesMaj", _ftp.Exception);

                        listMaj.Add(file);
                        _journal_log.WriteJouralLog("GetFilesMaj", "Mise à jour chargée : " + file);
                    }
                    catch (Exception ex) { _error.WriteError("GetFilesMaj : tabFichiers", ex, false); }
                }

                fileDs.Dispose();

                // All downloaded names are combined into a single journal entry, one line per
                // file.
                if (listMaj.Count > 0)
                {
                    string list = "";
                    foreach(string file in listMaj)
                        list += "Fichier : " + file + Environment.NewLine;

                    _journal_log.WriteJouralLog("AutoBackup", "Des mises à jour sont disponibles : " + list);
                }
                // on supprime le fichier de validation
                File.Delete(FileMaj);
                File.Delete(FileXml);

                // tout c'est bien passé
                return listMaj;
            }
            catch (Exception ex)
            {
                _error.WriteError("GetFilesMaj", ex, false);
                return null;
            }
            finally
            {
                ParentThread.IsActive = false;
            }
        }

        /// <summary>
        /// Rejects null or empty names, names with invalid characters, names made only of dots and
        /// spaces such as "..", and any name that carries a directory part.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;

            return name.Trim('.', ' ').Length > 0 && name == Path.GetFileName(name);
        }

        /// <summary>
        /// Returns true when the file is already in the temporary folder, or when the installed
        /// copy's ProductVersion is at least the Version listed for it. Returns false when there is
        /// no installed copy, no version, an older version or no matching row.
        /// </summary>
        private bool FileLoaded(string FileName, DataRowCollection dtRows)
        {
            try
            {
                if (File.Exists(Names.PATH_TEMP_MAJ + "\\" + FileName))
                    return true;

                string wFilePath = Names.PATH_APPLICATION + "\\" + FileName;

                // si le fichier n'existe pas il est à charger (s'il fait partie de la liste)
                if (!File.Exists(wFilePath))
                    return false;

                FileVersionInfo wFileInfo = FileVersionInfo.GetVersionInfo(wFilePath);
                // si le numéro de version est inconnu on charge le fichier
                if (wFileInfo.ProductVersion == null)
                    return false;

                foreach (DataRow dr in dtRows)
                {
                    string wName = dr["Name"].ToString();
                    if (wName == FileName)
                    {
                        // For example, installed "2.1" against listed "2.1.3" compares an
                        // undefined build (-1) with 3, so the file is downloaded. A string that
                        // Version cannot parse throws, and the catch then treats the file as
                        // loaded.
                        Version versionInstallee = new Version(wFileInfo.ProductVersion);
                        Version versionMaj = new Version(dr["Version"].ToString());
                        if (versionInstallee.CompareTo(versionMaj) < 0)
                            return false;

                        //on a la bonne version. fichier déja chargé
                        return true;
                    }
                }

                // le fichier n'est pas dans la liste
                return false;
            }
            catch (Exception ex)
            {
                _error.WriteError("AutoBackup.FileLoaded", ex, false);
                // Any error makes the caller skip the file rather than download it.
                return true;
            }
        }

        private Journal _journal_log = new Journal("Journal", TypeWritingLogAndError.Everyday);
        private Error _error = new Error("Errors", TypeWritingLogAndError.Everyday);
    }
}
