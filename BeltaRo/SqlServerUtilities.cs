/*
 * Backs up and restores a SQL Server database through SMO, reporting progress to an optional
 * WinForms progress bar. SqlServerDirectory finds the server's root folder from the file list of
 * master, and SqlServerIP gives the connection target. BackupBdd keeps one earlier backup as
 * .bak.prev and then runs a full backup. RestoreBdd ends open connections, restores over the
 * existing database and brings it online. Both operations store their bar in the shared static
 * _prgBar, which OperationPercentComplete updates, and both rethrow any failure wrapped in an
 * Exception whose message is the method name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace BeltaRo
{
    public class SqlServerUtilities
    {
        /// <summary>
        /// BackupBdd or RestoreBdd sets this when given a bar, and OperationPercentComplete reads
        /// it; the code shown never resets it to null.
        /// </summary>
        static private ProgressBar _prgBar = null; //Barre de progression
        /// <summary>
        /// Runs sp_helpfile in master and takes the physical path from the last row. Its folder,
        /// minus a trailing DATA segment, is the root: C:\MSSQL\DATA\mastlog.ldf gives
        /// C:\MSSQL\DATA, then C:\MSSQL.
        /// </summary>
        public static string SqlServerDirectory
        {
            get
            {
                try
                {
                    String Sql = "USE master;EXEC sp_helpfile;";
                    System.Data.DataRowCollection DataRows = mySession.Cbdd.GetDataRows(Sql);
                    // A null result or fewer than two rows yields an empty string rather than an
                    // error.
                    if (DataRows == null)
                        return "";
                    if (DataRows.Count < 2)
                        return "";
                    FileInfo FileInfo = new FileInfo(DataRows[DataRows.Count - 1]["filename"].ToString());
                    string Directory = FileInfo.DirectoryName;
                    if (Directory.ToUpper().EndsWith("DATA"))
                        Directory = Directory.Replace(Path.DirectorySeparatorChar + "DATA", "");
                    return Directory;
                }
                catch (Exception ex)
                {
                    // The original error is kept as the inner exception; the message only names
                    // where it happened.
                    throw new Exception("DataBaseManager.GetServerDirectory", ex);
                }
            }
        }
        public static string SqlServerIP
        {
            get
            {
                // An empty setting falls back to the fixed local address below.
                string ip = mySession.Conf.LocalSettings.GetParameter("SqlDataSource", "");
                if (ip == "")
                    ip = "127.0.0.1,12345"; //Serveur sur localhost avec le port 12345
                return ip;
            }
        }
        /// <summary>
        /// Backup de la base mentionnée. 
        /// </summary>
        /// <param name="BddName">Nom de la base</param>
        /// <param name="UserId">Utilisateur SQL SERVER pouvant effectuer le Backup</param>
        /// <param name="PassWord">Mot de passe utilisateur</param>
        /// <returns>TRUE si OK, FALSE sinon</returns>
        public static bool BackupBdd(string BddName, string UserId, string PassWord, ProgressBar prbBar = null)
        {
            try
            {
                string SqlServerDir = SqlServerDirectory;
                // The check uses the local file system, so the folder reported by the server must
                // also be reachable from this machine.
                if (!System.IO.Directory.Exists(SqlServerDir))
                {
                    //Arrete le démarrage si SQL Server n'est pas trouvé.
                    throw new Exception("SQL Server n'a pas été touvé dans le répertoire '" + SqlServerDir + "'");
                }
                //===============================================================================
                //Copie de sauvegarde AVANT
                //===============================================================================
                string backupfile = SqlServerDir + "\\" + Names.BackupDir + "\\" + BddName + ".bak";
                // Only one earlier generation is kept: an existing .bak overwrites any .bak.prev
                // and is then deleted before the new backup.
                if (System.IO.File.Exists(backupfile))
                {
                    string backupfileprev = SqlServerDir + "\\" + Names.BackupDir + "\\" + BddName + ".bak.prev";
                    if (System.IO.File.Exists(backupfile))
                        System.IO.File.Copy(backupfile, backupfileprev, true);
                    System.IO.File.Delete(backupfile);
                }
                //==========================================================================================================================
                // Réalisation du backup
                //==========================================================================================================================
                ServerConnection connection = new ServerConnection(SqlServerIP, UserId, PassWord);
                // Both timeouts are in seconds, so 3600 allows up to one hour for connecting and
                // for the backup statement.
                connection.ConnectTimeout = 3600;
                connection.StatementTimeout = 3600;
                Server MSSQLServer = new Server(connection);
                Backup source = new Backup();

                Database FromDb = MSSQLServer.Databases[BddName];

                source.Action = BackupActionType.Database;
                source.BackupSetDescription = "Full backup of TelroNor 2008R2";
                source.BackupSetName = "WeaponOffice Backup";
                source.Database = BddName;
                // The device gets only a bare file name, so the server places the file in its own
                // default backup folder; backupfile above does not set that location.
                BackupDeviceItem destination = new BackupDeviceItem(BddName + ".bak", DeviceType.File);
                source.Devices.Add(destination);
                source.Incremental = false;
                // This is a full, non-incremental backup, and the log is truncated afterwards.
                source.LogTruncation = BackupTruncateLogType.Truncate;
                if (prbBar != null)
                {
                    //Pour suivi graphique de la sauvegarde
                    _prgBar = prbBar;
                    // Notifications come at every 10 percent step, giving 10, 20, … 100 on the
                    // bar.
                    source.PercentCompleteNotification = 10;
                    source.PercentComplete += new PercentCompleteEventHandler(OperationPercentComplete);
                }
                // This call blocks until the backup ends, and the progress events are raised while
                // it runs.
                source.SqlBackup(MSSQLServer);
                //==========================================================================================================================
            }
            catch (Exception ex)
            {
                throw new Exception("SqlServerUtilities.BackupBdd", ex);
            }
            // The method returns true only on success and reports failure by throwing, never by
            // returning false.
            return true;
        }
        /// <summary>
        /// Restore la base mentionnée
        /// </summary>
        /// <param name="BddName">Nom de la base</param>
        /// <param name="UserId">Utilisateur SQL SERVER</param>
        /// <param name="PassWord">Mot de passe Utilisateur</param>
        /// <returns></returns>
        public static bool RestoreBdd(string BddName, string UserId, string PassWord,ProgressBar prbBar = null)
        {
            try
            {
                //--------------------------------------------------------
                // Recupère les paramètres 
                //--------------------------------------------------------
                string SqlServerDir = SqlServerDirectory;
                // Mirrors SqlServerDirectory, which removed the DATA segment, by adding it back.
                string Directory = SqlServerDir + "\\DATA";
                string MdfFileName = BddName + ".mdf";
                
                // When no matching .ldf exists in DATA, the default log file name is taken
                // instead.
                string[] LdfArray = System.IO.Directory.GetFiles(Directory, BddName + "*.ldf");
                string LdfFileName = LdfArray.Length > 0 ? LdfArray[0] : BddName + "_log.ldf"; //Prendre la première 
                FileInfo FileInfo = new FileInfo(LdfFileName); 
                // Only the name part of the first match is kept, so C:\MSSQL\DATA\Shop_log.ldf
                // becomes Shop_log.ldf.
                LdfFileName = FileInfo.Name;

                //--------------------------------------------------------------
                // Connection au serveur SQL
                //--------------------------------------------------------------
                ServerConnection connection = new ServerConnection(SqlServerIP, UserId, PassWord);
                Server MSSQLServer = new Server(connection);

                //-------------------------------------------------------------
                // Fermeture de la base si elle est ouverte
                //-------------------------------------------------------------
                Database _database = MSSQLServer.Databases[BddName];
                // KillAllProcesses ends every connection to the database so the restore can get
                // exclusive access; nothing is ended when the database does not exist yet.
                if (_database!=null)
                    MSSQLServer.KillAllProcesses(BddName);

                Restore restore = new Restore();
                restore.Database = BddName;

                // Uses the same bare .bak name as BackupBdd, so the file is read from the server's
                // default backup folder.
                BackupDeviceItem deviceItem = new BackupDeviceItem(BddName +".bak", DeviceType.File);
                restore.Devices.Add(deviceItem);
                //Fichiers à copier
                string MdfFileCopy = Directory + "\\" + MdfFileName;
                string LdfFileCopy = Directory + "\\" + BddName + "_log.ldf";
                // Allows the restore to overwrite an existing database of the same name.
                restore.ReplaceDatabase = true;

                restore.PercentCompleteNotification = 10;
                restore.PercentComplete += new PercentCompleteEventHandler(OperationPercentComplete);
                if (prbBar != null)
                {
                    //Pour suivi graphique de la restauration
                    _prgBar = prbBar;
                    restore.PercentCompleteNotification = 10;
                    restore.PercentComplete += new PercentCompleteEventHandler(OperationPercentComplete);
                }
                // The database is looked up again after the restore because the earlier reference
                // is null when the database did not exist before.
                restore.SqlRestore(MSSQLServer);
                _database = MSSQLServer.Databases[BddName];
                _database.SetOnline();
            }
            catch (Exception ex)
            {
                throw new Exception("SqlServerUtilities.RestoreBdd", ex);
            }
            return true;
        }
        /// <summary>
        /// Copies the reported percent straight into Value, which fits the bar's default range of 0
        /// to 100; with no stored bar the event is ignored.
        /// </summary>
        private static void OperationPercentComplete(object sender,PercentCompleteEventArgs e)
        {
            if (_prgBar != null)
                _prgBar.Value = e.Percent;
        }
    }

}
