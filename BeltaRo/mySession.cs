/*
 * Static session state shared by the whole application: configuration, database access, shared
 * parameters, journal, error log, and the lists of loyalty programmes, workstations and other
 * authorised establishments. InitSession has to run before most of these are usable, and its order
 * matters. Conf and Cbdd are created before csParamsCommuns, because that constructor queries the
 * database. The three lists are filled before IsMultiFidelisation and IsMultiPoste are derived
 * from their counts. Journal and Error are assigned only at the very end.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppDataSettingsSpace;

namespace BeltaRo
{
    public static class mySession
    {
        public static string ApplicationName;

        public const string CONFIG_FILE_NAME_WEAPONOFFICE = "WeaponOffice.xml";
        public const string CONFIG_FILE_NAME_WEB = "WoWeb.xml";

        public static ControleWaitProcess.ControleWaitProcess ctlWait = new ControleWaitProcess.ControleWaitProcess();
        public static ApplicationFrom AppFrom = ApplicationFrom.WeaponOffice;
        public static string ConfigFileName = CONFIG_FILE_NAME_WEAPONOFFICE;
        /// <summary>
        /// InitSession replaces this initial value with NoAppsettings.
        /// </summary>
        public static ConfigFile ConfigFile = ConfigFile.WebApplication;
        public static RegEdit RegEdit = new RegEdit();
        public static Crypt Crypt = new Crypt();
        public static csCommonTools Common = new csCommonTools();

        public static csConfiguration Conf;
        public static csParamsCommuns ParamsCommuns;
        private static User _user;  
        public static CBDD Cbdd;
        public static Journal Journal;
        public static Error Error;

        public static Client Client = null;

        public static Form _frm_mdi = null;


        public static System.Collections.Generic.List<OneFidelite> AllFidelites = new System.Collections.Generic.List<OneFidelite>();
        public static System.Collections.Generic.List<OnePoste> AllPostes = new System.Collections.Generic.List<OnePoste>();

        public static System.Collections.Generic.List<AutrePv> AllAutresPV = new System.Collections.Generic.List<AutrePv>(); 
        public static User User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Local data folder %LocalAppData%\Lanlerix, created on demand. If LocalAppData itself does
        /// not exist it is returned without the subfolder. On an error the last value held is
        /// returned, which is c:\ if the folder lookup failed.
        /// </summary>
        public static string PathLocalFiles
        {
            get
            {
                // Le fichier Local Settings se trouve dans le fichier Application Data de l'User
                string AppDataPathDefaultName = @"c:\";

                
                try
                {
                    AppDataPathDefaultName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    
                    if(!System.IO.Directory.Exists(AppDataPathDefaultName)) return AppDataPathDefaultName;
                    AppDataPathDefaultName = AppDataPathDefaultName + @"\Lanlerix";
                    if (!System.IO.Directory.Exists(AppDataPathDefaultName)) System.IO.Directory.CreateDirectory(AppDataPathDefaultName);
                    return AppDataPathDefaultName;
                }
                catch
                {
                    return AppDataPathDefaultName;
                }
            }
        }

        /// <summary>
        /// Starts a session with no workstation and "WeaponOffice" as the application name.
        /// </summary>
        public static void InitSession(ApplicationFrom appFrom = ApplicationFrom.ModuleCaisse)
        {
            InitSession("", "WeaponOffice", appFrom);
        }

        public static void InitSession(string Poste, string applicationName, ApplicationFrom appFrom = ApplicationFrom.ModuleCaisse)
        {
            try
            {
                mySession.AppFrom = appFrom;
                mySession.ConfigFile = ConfigFile.NoAppsettings;
                mySession.ConfigFileName = CONFIG_FILE_NAME_WEAPONOFFICE;

                ApplicationName = applicationName;
                Conf = new csConfiguration();
                Cbdd = new CBDD(false);
                // Must come after Cbdd, because the csParamsCommuns constructor reads
                // parametres_communs straight away.
                ParamsCommuns = new csParamsCommuns();
                Cbdd.GetDescriptionFields("Clients");
                Conf.Init();
                InitAllAutresPV();
                mySession.InitAllFidelites();
                mySession.InitAllPostes();
                // Depends on ParamsCommuns.CollecteDonnee and on Conf.LocalSettings, so it runs
                // after both exist.
                InitListColonnes();
                AlterBaseTelronor.CreateIdsParentsEnfants();
                // More than one entry in a list switches on the matching multi mode.
                Conf.IsMultiFidelisation = AllFidelites.Count > 1;
                Conf.IsMultiPoste = AllPostes.Count > 1;
                // Before this line Journal and Error still hold whatever they held before, which
                // is null on a first call.
                Journal = new Journal(ApplicationName, TypeWritingLogAndError.WriteErrorOnly);
                Error = new Error(ApplicationName, TypeWritingLogAndError.WriteErrorOnly);
            }
            catch (Exception ex)
            {
                throw new Exception("InitSession", ex);
            }

        }

        /// <summary>
        /// Copie le fichier de configuration local dans parametres_communs ("" = ce poste)
        /// </summary>
        public static void SaveConfigFileInTable(string Poste)
        {
            Conf.SaveLocalSettingsInTable(Poste);
        }

        /// <summary>
        /// Réécrit le fichier de configuration local depuis parametres_communs ("" = ce poste)
        /// </summary>
        public static void SaveConfigFileFromTable(string Poste)
        {
            Conf.GetLocalSettingsFromTable(Poste);
        }

        /// <summary>
        /// Runs only when data collection is on, and then overwrites the champs_visibles local
        /// setting with a fixed list of client columns.
        /// </summary>
        private static void InitListColonnes()
        {
            if (!ParamsCommuns.CollecteDonnee) return;

            string colsViewClient = "nom_cli,prenom_cli,naissance_cli,gsm_cli,gsm_invalide_cli";
            Conf.LocalSettings.SetParameter("champs_visibles", colsViewClient);
        }

        /// <summary>
        /// The first query gives the distinct (str_param, nom_param) pairs for names starting with
        /// perso_fidel_, excluding perso_fidel_valeur_. When it returns null, the distinct non-null
        /// TypeFidel values are used instead. With more than one row, the result is replaced by the
        /// ungrouped perso list when that list is non-empty. Callers use column 0, which is
        /// str_param or TypeFidel depending on the path taken.
        /// </summary>
        private static System.Data.DataRowCollection DataRowsFidels
        {
            get
            {
                string SQLfidel = "SELECT str_param, nom_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur_%' group by str_param, nom_param " +
                                  " ORDER BY nom_param";
                System.Data.DataRowCollection Rows = Cbdd.GetDataRows(SQLfidel);
                //Si paramètre non trouvé je prends la valeur de l'otherfidel
                if (Rows == null)
                {
                    SQLfidel = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                    Rows = Cbdd.GetDataRows(SQLfidel);
                }
                //S'il y a plusieurs fidels retournées par SQLfidel je prends la liste des perso
                if (Rows != null && Rows.Count > 1)
                {
                    SQLfidel = "SELECT str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur_%' ORDER BY nom_param";
                    System.Data.DataRowCollection persoRows = Cbdd.GetDataRows(SQLfidel);
                    if (persoRows != null && persoRows.Count > 0) Rows = persoRows;
                }
                return Rows;
            }
        }
        public static void InitAllFidelites()
        {
            try
            {
                // Clearing first lets a repeated call rebuild the list instead of appending to it.
                AllFidelites.Clear();

                System.Data.DataRowCollection Rows = DataRowsFidels;
                if (Rows == null || Rows.Count == 0) return;
                OneFidelite oFidel;
                foreach (DataRow r in Rows)
                {
                    oFidel = new OneFidelite(r[0].ToString());
                    AllFidelites.Add(oFidel);
                }
                // Walking back from the last entry to the second, each programme's AgeMaximal
                // becomes the previous entry's AgeMinimal minus 1. With AgeMinimal values 60, 18
                // and 0 in list order, entry 1 gets 59, entry 2 gets 17, and entry 0 keeps its own
                // value.
                int i = AllFidelites.Count-1;
                while (i > 0)
                {
                    AllFidelites[i].AgeMaximal = AllFidelites[i - 1].AgeMinimal - 1;
                    i--;
                }

            }
            catch (Exception ex)
            {

                throw new Exception("Erreur csFidelete.TypeFidelTable", ex);
            }

        }

        public static void InitAllPostes()
        {
            try
            {
                AllPostes.Clear();
                // Rows written with Poste 'ALL', such as those from SetValueToFidelite and
                // NeedSynchronise, make 'ALL' appear as one of the entries.
                string SQLPoste = "SELECT Poste FROM parametres_communs WHERE Poste IS NOT NULL GROUP BY Poste";
                System.Data.DataRowCollection Rows = Cbdd.GetDataRows(SQLPoste);
                if (Rows == null || Rows.Count == 0) return;

                foreach (DataRow r in Rows)
                {
                    AllPostes.Add(new OnePoste(r[0].ToString()));
                }
                
            }
            catch (Exception ex)
            {
                throw new Exception("Erreur csFidelete.TypeFidelTable", ex);
            }
        }
        public static void InitAllAutresPV()
        {

            try
            {
                AllAutresPV.Clear();
                string SQLAutresPV = "SELECT * FROM EtablissementsAutorises";
                System.Data.DataRowCollection Rows = Cbdd.GetDataRows(SQLAutresPV);
                if (Rows == null || Rows.Count == 0) return;

                foreach (DataRow r in Rows)
                {
                    AutrePv o = new AutrePv();
                    // A Code_etab that is not numeric leaves IdEtab at 0.
                    int.TryParse(r["Code_etab"].ToString(), out o.IdEtab);
                    o.DesignationEtab = r["Societe_etab"].ToString();
                    // Cheques are accepted only when Share_cheque_etab is exactly "1".
                    o.AcceptCheque = r["Share_cheque_etab"].ToString() == "1";
                    AllAutresPV.Add(o);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Erreur csFidelete.TypeFidelTable", ex);
            }

        }

        /// <summary>
        /// Pairs any key object with a display text. ToString returns that text, so controls that
        /// show an item's ToString display the text rather than the key.
        /// </summary>
        private class KeyValuePair
        {
            public object m_objKey;
            public string m_strValue;

            public KeyValuePair(object NewKey, string NewValue)
            {
                m_objKey = NewKey;
                m_strValue = NewValue;

            }

            public override string ToString()
            {
                return m_strValue;
            }
        }

    }
}
