using System;
using System.Windows.Forms;
using System.IO;

namespace BeltaRo
{
    /// <summary>
    /// Nom de fichiers, etc...
    /// </summary>
    public class Names
    {
        /// <summary>
        /// Length of a single SMS message in characters.
        /// </summary>
        public const int SmsTextLen = 160;

        /// <summary>
        /// Upper limit on retry attempts for calls.
        /// </summary>
        public const int MaxTryCalls = 2;

        public const string WeaponOfficeAppName = "WeaponOffice";
        public const string WeaponOfficeMajName = "AutoMaj";
        public const string WoCaisseTest = "WoCaisseTest";
        public const string ErrorReportMajFile = "Rapport Client MAJ.xml";
        public const string WeaponOfficeAppNameFile = "WeaponOffice.exe";
        public const string AutoBackupAppNameFile = "AutoBackup.exe";
        public const string AutoMajAppNameFile = "AutoMaj.exe";
        
        public static string CREATION_CLIENT_FILE_NAME
        {
            get
            {   // fichier de création de client automatique par email ou SMS
                // Built on each read from the folder of the running executable, not from the
                // current directory.
                return Application.StartupPath + "\\creation_client.txt";
            }
        }
        
        public static string DEBUG_FILE_NAME
        {
            get
            {   // qui permet d'utiliser un répertoire spécial pour les opérations de maj et sauvegarde
                // Only checked by the code that looks for it; the file's presence acts as a
                // switch, and its content is never read here.
                return Application.StartupPath + "\\AAAAAAAA.txt";
            }
        }

        public static string DEBUG_ACCESS_FTP
        {
            get
            {   // qui permet d'avoir la trace du coté FTP (on peut donc savoir quel fichier est en cause en cas de problème de maj)
                return Application.StartupPath + "\\ftp_debug.txt";
            }
        }

        /// <summary>
        /// The folder is fixed to c:\WO_Temp. It is created on first access and marked hidden only
        /// at that moment; an existing folder keeps its attributes.
        /// </summary>
        public static string PATH_TEMP
        {
            get
            {   // est depuis le 25/12/09 en dur c:/WO_Temp
                try
                {
                    string pathTemp = Path.GetFullPath("c:\\WO_Temp");
                    if (!Directory.Exists(pathTemp))
                    {
                        Directory.CreateDirectory(pathTemp);
                        DirectoryInfo directoryInfo = new DirectoryInfo(pathTemp);
                        directoryInfo.Attributes |= FileAttributes.Hidden;
                    }
                    return pathTemp;
                }
                catch (Exception exc)
                {
                    // Failures come back wrapped with the property name, so callers see which path
                    // could not be created.
                    throw new Exception("Names.PATH_TEMP", exc);
                }
            }
        }

        /// <summary>
        /// These extensions and folder names are public static fields, not constants, so any code
        /// can reassign them at run time.
        /// </summary>
        public static string ExtFileSync = ".sync";
        public static string ExtFileSyncAll = ".syncall";

        public static string BackupDir = "backup";
        /// <summary>
        /// Sub-folder added under the backup folder when several sites are kept in separate
        /// folders.
        /// </summary>
        public static string BackupDirEtabs = "etabs"; // pour les gens avec différents établissements dans des répertoires différents: extension du BackupDir
        public static string ExtFileCompressed = ".wogz";
        public static string ExtFileNpai = ".npai";
        public static string ExtFileNpaiNew = ".npaix";
        public static string ExtFileMaj = ".maj";
        public static string ExtFileFidAutrePV = ".fid";
        public static string ExtFileTelInv = ".telinv";
        public static string ExtFileMailInv = ".mailinv";
        public static string ExtFileStopSms = ".stopsms";
        public static string ExtFileSql = ".sql";
        public static string ExtFileSqlBo = ".sqlbo";
        public static string ExtFileConfig = ".config";
        public static string ExtSupClients = ".supclients";
        public static string ExtDelClients = ".del";
        public static string ExtCampagneChequiers = ".campchq";
        public static string ExtChequesAutreEtab = ".chqetab";
        public static string ExtCampagneWeb = ".campweb";
        public static string ExtCampagneWebEtabs = ".campetab";
        public static string ExtSynchroClientWeb = ".syncweb";
        public static string ExtMessageToWo = ".msgwo";
        public static string ExtFileCheque = ".chq";
        public static string ExtFileHis = ".his";

        public static string PATH_TEMP_BACKUP
        {
            get
            {   // est depuis le 25/12/09 en dur c:/WO_Temp/backup
                // Reading this property also creates c:\WO_Temp and the backup sub-folder when
                // either is missing.
                string pathTempBackup = Names.PATH_TEMP + "\\" + BackupDir;
                if (!Directory.Exists(pathTempBackup))
                    Directory.CreateDirectory(pathTempBackup);
                return pathTempBackup;
            }
        }

        /// <summary>
        /// Kept apart from the backup folder because adding a new workstation erases the current
        /// backup.
        /// </summary>
        public static string MajBackupDirectory
        {
            get
            {   // la procedure d'ajout sur nouveau poste efface le backup actuel et permet de prendre un fichier sql de d'ailleurs. Les fichiers sont donc situés dans un autre répertoire
                return "maj_weapon";
            }
        }

        public static string PATH_TEMP_MAJ
        {
            get
            {   // est depuis le 25/12/09 en dur c:/WO_Temp/maj_weapon
                string pathTempBackup = Names.PATH_TEMP + "\\" + MajBackupDirectory;
                if (!Directory.Exists(pathTempBackup))
                    Directory.CreateDirectory(pathTempBackup);
                return pathTempBackup;
            }
        }

        public static string PATH_PROGRAM_FILES
        {
            get
            {
                // A 64-bit process, or a 32-bit process on 64-bit Windows (PROCESSOR_ARCHITEW6432
                // is set), selects the x86 Program Files folder.
                if (IntPtr.Size == 8 || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
                { // 64 bits machine
                    return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                }
                else // 32 bits machine
                    return Environment.GetEnvironmentVariable("ProgramFiles");
            }
        }


        public static string PATH_APPLICATION
        {
            get
            {
                // Keeps everything before the last directory separator of the executable path, which
                // is the folder of the executable.
                string path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }


        public static string LOG_FILE_DIRECTORY_WO
        {
            get
            {   //Le répertoire où sont enregistrés les logs est un sous-répertoire de l'application
                // The Log sub-folder is not created here, unlike the temporary folders.
                string path = PATH_APPLICATION + "\\Log";
                return path;
            }
        }

        public static string TEMP_FILE_RAD
        {
            get
            {   // préfixe des fichiers temporaires, permet de les retrouver par comparaison
                return "temp_file_";

            }
        }

        public static string TEMP_FILE_NAME
        {
            get
            {   // nom du fichier temporaire d'export
                // Date and time follow the current culture; slashes and colons are replaced so the
                // name is a valid file name. Two calls within the same second give the same name.
                return PATH_TEMP + "\\" + TEMP_FILE_RAD + System.DateTime.Now.ToShortDateString().Replace("/", "-") + "-" + System.DateTime.Now.ToLongTimeString().Replace(":", "-") + ".tmp";
            }
        }

        #region enum

        /// <summary>
        /// états des enregistrements (fonction des thread par exemple lors dupublipostage: 5000 enregistrements insérés en module delete)
        /// </summary>
        public enum RecordState
        {
            Modified,
            Create,
            Delete,
            Credited,
            Unknowned,
            Modifier = Modified,
            Supprimer = Delete,
            Aucune = Unknowned
        }

        public enum TypeCampagne
        {   // listé dans le click du bouton campagne
            /// <summary>
            /// Numbering starts at 1, so 0 is not a valid campaign type.
            /// </summary>
            Web = 1,
            Courrier,
            Prospect
        }

        /// <summary>
        /// valeurs de TypeCampage_camp dans la table Campagnes (2 = défaut de la colonne)
        /// </summary>
        public enum TypeCampagneBdd
        {
            WEB_RETOURS = 1,
            CANAL = 2
        }

        /// <summary>
        /// liste des actions possibles auprès de WeaponOffice pour recup des infos web
        /// </summary>
        public enum WebRequests
        {
            GetPointsOneClient,
            GetPointsAllClients,
            AddPoints
        }

        public enum TypeJobManual
        {
            /// <summary>
            /// The values are stored or exchanged as numbers, so they must not be renumbered. They
            /// are deliberately not in sequence.
            /// </summary>
            Sms =3, // = 3 pour être en cohérence avec le mode online (FrmGenSms)
            SmsFid = 5,
            Mail = 4,
            Courrier = 0
        }

        public enum TypeMedia
        {   // utilisé dans les mailings
            Campagne = 1,
            Anniversaire = 2,
            Fete = 3,
            NouvelleFiche = 4
        }

        public enum FormOrigin
        {   // utilisé dans les mailings
            FrmNouveauClient = 0,
            FrmFideliser = 1,
            FrmGenSms = 2
        }

        public enum TagWindow
        {
            MustRefreshSource, // permet de prendre en compte l'etat 'b.tag = Names.TagWindow.MustRefreshSource' Exemple: population des objets déjà chargés après l'ajout d'un client
            DoNothing
        }

        #endregion

        #region nom des mobiles

        // type fidelisation
        public static string TYPE_FIDELISATION_GENERAL = "_Générale_";
        public static string TYPE_FIDELISATION_ADULTE = "Adulte";
        public static string TYPE_FIDELISATION_ADOLESCENT = "Adolescent";
        public static string TYPE_FIDELISATION_ENFANT = "Enfant";
        public static string TYPE_FIDELISATION_MANOIR = "Manoir";

        public static string MobileHotLineNumner = "01 23 45 67 89";

        /// <summary>
        /// Prefixes that mark campaign, prospect and web-campaign SQL.
        /// </summary>
        public static string RAD_SQL_CAMPAGNES = "@@&&_";
        public static string RAD_SQL_PROSPECTS = "@@$$_";
        public static string RAD_SQL_CAMPAGNES_WEB = "@@##_";

        public static string STOP_TEXT_SMS = "Stop 36111";

        public static string REP_FTP_OUT = "out";
        public static string REP_FTP_OUT_INTER = "out_inter";
        public static string REP_FTP_IN = "in";
        public static string REP_FTP_IN_INTER = "in_inter";

        /// <summary>
        /// Thirteen zeros stand for a customer with no badge.
        /// </summary>
        public static string NO_BADGE = "0000000000000";

        /// <summary>
        /// Mentions légales imposées par la CNIL à partir de 2009
        /// </summary>
        public static string TexteCnil =
            "En remplissant ce formulaire, j'accepte de recevoir des informations via les éléments transmis ci-dessus."
            + "Les réponses à ce questionnaire sont indispensables à la prise en compte de votre demande; sauf opposition écrite de votre part, certaines pourront être utilisées pour des opérations de partenariat avec des tiers; conformément à la loi informatique et libertés, vous disposez d'un droit d'accès et de rectification des informations vous concernant, auprès de l'établissement apposant son cachet en entête du formulaire."
            + "Dans le cas où il y ait des modifications, je pourrais les effectuer directement à chaque passage et de façon verbale ainsi que par réponse via les NTIC utilisées(nouveau portable, nouvel email, ne veux plus recevoir d'information par sms...).";

        #endregion
    }

}
