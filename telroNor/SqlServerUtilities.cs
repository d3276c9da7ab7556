using System;
using Microsoft.SqlServer.Management;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Windows.Forms;
using System.IO;
using Error = telroNor.Error;

namespace telroNor
{
	/// <summary>
	/// Static helpers that back up and restore a SQL Server database through SMO, reporting
	/// progress to an optional WinForms progress bar.
	/// </summary>
	public class SqlServerUtilities
	{
        /// <summary>
        /// Shared by every call: the bar passed by the latest backup or restore keeps receiving
        /// progress, so two operations at once would both drive the same bar.
        /// </summary>
        static ProgressBar _prgBar = null;

        /// <param name="BddName">Nom de la BDD a backupper pour le PC courant</param> 
        /// <param name="UserId">compte administrateur de SqlServer</param>
        /// <param name="prbBar">Barre de progression</param>
        public static bool BackupBdd(string BddName, string UserId, string PassWord, ProgressBar prbBar = null)
        {
            // Any failure, including a missing SQL Server directory, is rethrown wrapped with the
            // method name, so callers only ever see true or an exception.
            try
            {                
                string strDir = CBdd.SqlServerDirectory;
                if (!Directory.Exists(strDir))
                {
                    throw (new Exception("SQL Server n'a pas été touvé dans le répertoire '" + strDir + "'"));
                }

                // Example: directory "C:\Sql" and database "Shop" give
                // "C:\Sql\<BackupDir>\Shop.bak".
                string sqlBackupFile = strDir + "\\" + Names.BackupDir + "\\" + BddName + ".bak";

                //Si le fichier existe on le remplace
                if (File.Exists(sqlBackupFile))
                {
                    // The previous backup is kept as one ".bak.prev" copy, overwritten on each
                    // run, so only one generation survives.
                    string prevBackupFile = strDir + "\\" + Names.BackupDir + "\\" + BddName + ".bak.prev";
                    if (File.Exists(sqlBackupFile))
                        File.Copy(sqlBackupFile, prevBackupFile, true);
                    // Deleting the old file means the new backup set starts a fresh file rather
                    // than being appended to it.
                    File.Delete(sqlBackupFile);
                }

               //créer une connexion sur SqlServer
                ServerConnection connection = new ServerConnection(CBdd.SqlServerName, UserId, PassWord);

                //créer une connexion au serveur de sql
                Server server = new Server(connection);

                //Créer l'objet backup (sauvegarde d'une BDD)
                Backup bkpDBFull = new Backup();

                //Sélectionner la base de donnée que l'on veut sauvegarder
                Database dbCurr = server.Databases[BddName];

                // Database action means a full database backup, not a log or file backup.
                bkpDBFull.Action = BackupActionType.Database;

                //Nom de l'opération à rentrer en description
                bkpDBFull.BackupSetDescription = "Full backup of TelroNor 2008R2";
                bkpDBFull.BackupSetName = "telroNor Backup";
                bkpDBFull.Database = BddName;

                //Définir le média de sauvegarde (un fichier) 
                BackupDeviceItem deviceItem = new BackupDeviceItem(BddName + ".bak", DeviceType.File);
                // The device gets a bare file name, so SQL Server resolves it against its own
                // default backup folder, not against the path built above.
                bkpDBFull.Devices.Add(deviceItem);


                //pas de sauvegarde différentielle
                bkpDBFull.Incremental = false;

                //informe sql server en fin de backup
                bkpDBFull.LogTruncation = BackupTruncateLogType.TruncateOnly;

                if (prbBar != null)
                {
                    _prgBar = prbBar;
                    // A notification fires every 10 percent, so the bar moves in steps of ten.
                    bkpDBFull.PercentCompleteNotification = 10;
                    bkpDBFull.PercentComplete += new PercentCompleteEventHandler(OperationPercentComplete);
                }

                //Effectuer la sauvegarde
                bkpDBFull.SqlBackup(server);
            }
            catch (Exception ex)
            {
                // The original exception stays available as the InnerException.
                throw new Exception("SqlServerUtilities.BackupBdd", ex);
            }

            return true;
        }

        /// <param name="BddName">Nom de la BDD a restaurer pour le PC courant</param> 
        /// <param name="UserId">compte administrateur de SqlServer</param>
        /// <param name="PassWord">compte administrateur de SqlServer</param>
        /// <param name="prbBar">Barre de progression</param>
        public static bool RestoreBdd(string BddName, string UserId, string PassWord, ProgressBar prbBar = null)
        {
            try
            {
                // Restore assumes the data and log files live under the "DATA" subfolder of the
                // SQL Server directory.
                string strDir = CBdd.SqlServerDirectory;
                string pathDatabase = strDir + "\\DATA";

                //récupération du nom exact du fichier log
                string[] ldfFiles = Directory.GetFiles(pathDatabase, BddName + "*.ldf");
                string logFilePath = ldfFiles.Length > 0 ? ldfFiles[0] : BddName + "_log.ldf";
                FileInfo fi = new FileInfo(logFilePath);
                string logFileName = fi.Name;

                //créer une connexion sur SqlServer
                ServerConnection connection = new ServerConnection(CBdd.SqlServerName, UserId, PassWord);

                //créer une connexion au serveur de sql
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(connection);

                //créer un objet restauration
                Restore restDBFull = new Restore();

                //Sélectionner la base de donnée que l'on veut restaurer
                Database dbCurr = server.Databases[BddName];
                // Existing connections to the database are killed first because a restore needs
                // exclusive access.
                if (dbCurr != null)
                    server.KillAllProcesses(BddName);

                //placer le nom de la base de données à restaurer
                restDBFull.Database = BddName;

                //Définir le média de sauvegarde (un fichier)
                BackupDeviceItem deviceItem = new BackupDeviceItem(BddName + ".bak", DeviceType.File);
                // Same bare file name as the backup, so both resolve to the same default backup
                // folder.
                restDBFull.Devices.Add(deviceItem);

                // Dossier de restauration
                string bddDataDir = pathDatabase + "\\" + BddName + ".mdf";
                string logDataDir = pathDatabase + "\\" + BddName + "_log.ldf";
                // Allows the restore to overwrite the existing database of the same name.
                restDBFull.ReplaceDatabase = true;

                // Effectue une notification a chaque 10%
                restDBFull.PercentCompleteNotification = 10;
                // Envoi progression sur OperationPercentComplete
                restDBFull.PercentComplete += OperationPercentComplete;                

                // The handler is subscribed once above without condition and again here, so with a
                // bar every notification updates it twice.
                if (prbBar != null)
                {
                    _prgBar = prbBar;
                    restDBFull.PercentCompleteNotification = 10;
                    restDBFull.PercentComplete += new PercentCompleteEventHandler(OperationPercentComplete);
                }

                //Effectuer la restauration
                restDBFull.SqlRestore(server);

                // On repasse la base en ligne
                dbCurr = server.Databases[BddName];
                // After the restore the database is reread and brought online; if it cannot be
                // found here the call throws and is reported as a restore failure.
                dbCurr.SetOnline();
            }
            catch (Exception ex)
            {                
                throw new Exception("SqlServerUtilities.RestoreBdd", ex);
            }

            return true;
        }

        /// <summary>
        /// Runs on the SMO callback; sets the bar directly, so it relies on that callback arriving
        /// on a thread allowed to touch the control.
        /// </summary>
        private static void OperationPercentComplete(object sender, PercentCompleteEventArgs e)
        {
            if (_prgBar != null)
                _prgBar.Value = e.Percent;
        }

    }
}
