/*
 * Holds one workstation's settings, read from the local settings file into public fields. The
 * constructor first reads the SQL connection keys and then the other settings. Init must come
 * after the database is open, because it re-reads the file and collects the custom client columns
 * from mySession.Cbdd.tradChampsBDD. SaveLocalSettingsInTable and GetLocalSettingsFromTable copy
 * parameters between the local file and the parametres_communs rows of a workstation; the latter
 * then refreshes the fields. Both log failures through mySession.Error instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using AppDataSettingsSpace;

namespace BeltaRo
{
    /// <summary>
    /// Configuration du poste (mySession.Conf) : lue dans le fichier local WeaponOffice.xml par le
    /// constructeur (la connexion SQL doit être prête avant CBDD), complétée par Init() une fois la
    /// base ouverte.
    /// </summary>
    public class csConfiguration
    {
        /// <summary>
        /// Paramètres de connexion à SqlServer
        /// </summary>
        public class csSqlConnection
        {
            /// <summary>
            /// These are defaults only: the constructor replaces each one with its local key
            /// (SqlDataSource, SqlDataBase, SqlUser, SqlPwd, SqlTimeOut, SqlServerName). The server
            /// value matches the fallback in SqlServerUtilities.SqlServerIP.
            /// </summary>
            public string Server = "127.0.0.1,12345";
            public string DataBaseName = CBDD.SqlBaseTelronor;
            public string User = "sa";
            public string PassWord = "";
            /// <summary>
            /// The timeout is kept as text, as read from the file.
            /// </summary>
            public string TimeOut = "30";
            public string ServiceName = "SQLEXPECO";
        }

        /// <summary>
        /// Paramètres du mode tactile
        /// </summary>
        public class csConfTactile
        {
            public bool IsTactile = false;
            public bool WinTopMostActivated = false;
            public bool DesactivateKeyBoard = false;
            public bool TactilePhoto = false;
            /// <summary>
            /// This initial 5 is replaced on every ReadLocalSettings, so a non-numeric
            /// tactile_temporisation leaves 0 here.
            /// </summary>
            public int Temporisation = 5;
            public string FondEcran = "";
        }

        public AppLocalSettings LocalSettings;
        public csSqlConnection SqlConnection = new csSqlConnection();
        public csConfTactile ConfTactile = new csConfTactile();

        public string Poste = Environment.MachineName;
        public tpPoste TypePoste = tpPoste.Autonome;
        public bool IsPostePosteCaisse = false;
        public bool NombreChiffreCb12 = false;

        public string FidelisationAssociee = "";
        public string TypeFidelisation = "";
        public bool ForceFidelisation = false;
        public string EtablissementSelectionne = "";
        public bool IsMultiFidelisation = false;
        public bool IsMultiPoste = false;

        public bool DoitFideliser = true;
        public bool DoitFideliserRapide = true;
        public bool PrendrePhoto = false;
        public bool AfficherInfosManquantes = true;
        public bool DisplayFicheClientOnScan = false;
        public bool FicheClientCaisse1024 = false;
        public bool ChequesMultiples = false;
        public int AlerteMontant = 100;
        /// <summary>
        /// -1 only lasts until ReadLocalSettings runs. After that a missing key gives 6, and only a
        /// non-numeric value gives -1.
        /// </summary>
        public int AppCloseHour = -1;
        public string[] ChampPersoAssocies;
        public List<KeyValuePair<string, string>> ChampsPersos = new List<KeyValuePair<string, string>>();

        public bool MustBackup = false;
        public bool MustSyncUp = false;
        public bool MustSyncDn = false;

        public bool IsTactile
        {
            get { return ConfTactile.IsTactile; }
        }

        /// <summary>
        /// Code de l'établissement (id_cli de parametres_communs), -1 tant que la session n'est pas ouverte
        /// </summary>
        public int CodeEtablissement
        {
            get { return mySession.ParamsCommuns == null ? -1 : mySession.ParamsCommuns.CodeEtablissement; }
        }

        public csConfiguration()
        {
            // mySession.ConfigFileName must already name the right file; InitSession sets it
            // before building this object.
            LocalSettings = new AppLocalSettings(mySession.ConfigFileName);

            // Each lookup falls back on the field's current value, so a missing key keeps the
            // default declared above.
            SqlConnection.Server = LocalSettings.GetParameter("SqlDataSource", SqlConnection.Server);
            SqlConnection.DataBaseName = LocalSettings.GetParameter("SqlDataBase", SqlConnection.DataBaseName);
            SqlConnection.User = LocalSettings.GetParameter("SqlUser", SqlConnection.User);
            SqlConnection.PassWord = LocalSettings.GetParameter("SqlPwd", SqlConnection.PassWord);
            SqlConnection.TimeOut = LocalSettings.GetParameter("SqlTimeOut", SqlConnection.TimeOut);
            SqlConnection.ServiceName = LocalSettings.GetParameter("SqlServerName", SqlConnection.ServiceName);

            ReadLocalSettings();
        }

        // DefaultValue : celle que le code d'origine donne à la clé (ManageConfig.SetParameter...) ; GetParameter
        // l'enregistre dans le fichier local quand la clé manque.
        private bool IsOn(string Key, string DefaultValue)
        {
            // Only the exact text "1" counts as on. Any other value, such as "true" or "0", gives
            // false.
            return LocalSettings.GetParameter(Key, DefaultValue) == "1";
        }

        private void ReadLocalSettings()
        {
            Poste = LocalSettings.GetParameter("Poste", Environment.MachineName);
            // is_server is tested first, so a file with both flags at "1" gives Serveur. With
            // neither flag set, the workstation is Autonome.
            if (IsOn("is_server", "0")) TypePoste = tpPoste.Serveur;
            else if (IsOn("is_client", "0")) TypePoste = tpPoste.Client;
            else TypePoste = tpPoste.Autonome;
            IsPostePosteCaisse = IsOn("is_poste_caisse", "0");
            NombreChiffreCb12 = IsOn("nb_chiffre_CB", "0");

            ConfTactile.IsTactile = IsOn("tactile", "0");
            ConfTactile.WinTopMostActivated = IsOn("tactile_topmost", "0");
            // This is the inverse of IsOn: the keyboard is disabled only when tactile_clavier is
            // exactly "0". A missing key reads as "" and leaves it enabled.
            ConfTactile.DesactivateKeyBoard = LocalSettings.GetParameter("tactile_clavier", "") == "0";
            ConfTactile.TactilePhoto = IsOn("tactile_photo", "0");
            // int.TryParse writes 0 when it fails, so an unreadable value gives 0 rather than 5.
            int.TryParse(LocalSettings.GetParameter("tactile_temporisation", "5"), out ConfTactile.Temporisation);
            ConfTactile.FondEcran = LocalSettings.GetParameter("tactile_fond_ecran", "");

            FidelisationAssociee = LocalSettings.GetParameter("type_fidelisation_associee", Names.TYPE_FIDELISATION_GENERAL);
            // Every re-read resets TypeFidelisation to the associated programme, which drops any
            // value set since the last read.
            TypeFidelisation = FidelisationAssociee;
            ForceFidelisation = LocalSettings.GetParameter("type_fidelisation_forcee", "") == "1";
            EtablissementSelectionne = LocalSettings.GetParameter("current_etablissement", "");

            DoitFideliser = IsOn("doit_fideliser", "1");
            DoitFideliserRapide = IsOn("doit_fideliser_rapide", "1");
            PrendrePhoto = IsOn("cnil_prendre_photo", "0");
            AfficherInfosManquantes = IsOn("alerte_infos", "1");
            DisplayFicheClientOnScan = IsOn("afficher_fiche_cli_on_scan", "0");
            ChequesMultiples = IsOn("cheques_mutiples", "0");
            // As with the timer, a non-numeric alerte_montant gives 0, not 100.
            int.TryParse(LocalSettings.GetParameter("alerte_montant", "100"), out AlerteMontant);
            if (!int.TryParse(LocalSettings.GetParameter("app_close_hour", "6"), out AppCloseHour)) AppCloseHour = -1;

            // "a;b" gives two entries and "a;" gives "a" and an empty entry.
            ChampPersoAssocies = LocalSettings.GetParameter("champ_perso_associe", "").Split(';');
            // A missing or empty key gives null rather than an array holding one empty string, so
            // callers test for null.
            if (ChampPersoAssocies.Length == 1 && ChampPersoAssocies[0] == "") ChampPersoAssocies = null;

            MustBackup = IsOn("must_backup", "0");
            MustSyncUp = IsOn("sync_up", "0");
            MustSyncDn = IsOn("sync_dn", "0");
            FicheClientCaisse1024 = IsOn("fiche_client_caisse", "0");
        }

        /// <summary>
        /// Relit le fichier local et les champs personnalisés des clients (colonnes perso_*_cli,
        /// décrites dans mySession.Cbdd.tradChampsBDD)
        /// </summary>
        public void Init()
        {
            // Re-reading here picks up any change written to the file since the constructor ran.
            ReadLocalSettings();
            // Clearing first lets Init run more than once without adding the same columns twice.
            ChampsPersos.Clear();
            foreach (System.Collections.DictionaryEntry de in mySession.Cbdd.tradChampsBDD)
            {
                string col = de.Key.ToString();
                // A key like perso_1_cli is kept, while perso_fidel_* keys are skipped; mySession
                // loads those as loyalty programmes.
                if (col.StartsWith("perso_") && !col.StartsWith("perso_fidel_"))
                    ChampsPersos.Add(new KeyValuePair<string, string>(col, de.Value.ToString()));
            }
        }

        /// <summary>
        /// Copie le fichier local dans parametres_communs (lignes du poste)
        /// </summary>
        public void SaveLocalSettingsInTable(string PosteName = "")
        {
            try
            {
                // An empty name means this workstation's own Poste.
                if (PosteName == "") PosteName = Poste;
                // The delete and the inserts make one transaction: one that fails leaves the rows
                // the workstation had (closing the connection uncommitted rolls it back).
                using (System.Data.SqlClient.SqlConnection cnx = mySession.Cbdd.SqlConnectionTmp())
                {
                    // The command runs on the configured database, so the delete and inserts reach
                    // its parametres_communs.
                    cnx.ChangeDatabase(SqlConnection.DataBaseName);
                    SqlTransaction tr = cnx.BeginTransaction();
                    using (SqlCommand cmd = new SqlCommand("DELETE FROM parametres_communs WHERE Poste = @Poste", cnx, tr))
                    {
                        cmd.Parameters.AddWithValue("@Poste", PosteName);
                        cmd.ExecuteNonQuery();
                    }
                    // One row is inserted per local parameter, each tagged with the same
                    // workstation name.
                    foreach (KeyValuePair<string, string> kv in LocalSettings.ParamCollection)
                    {
                        using (SqlCommand cmd = new SqlCommand("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES (@nom_param, @str_param, @Poste)", cnx, tr))
                        {
                            cmd.Parameters.AddWithValue("@nom_param", kv.Key);
                            cmd.Parameters.AddWithValue("@str_param", kv.Value);
                            cmd.Parameters.AddWithValue("@Poste", PosteName);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tr.Commit();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. Before InitSession has created Error they pass
                // silently, and the caller is never told.
                if (mySession.Error != null) mySession.Error.WriteError("SaveLocalSettingsInTable", ex, false);
            }
        }

        /// <summary>
        /// Réécrit le fichier local depuis les lignes du poste dans parametres_communs
        /// </summary>
        public void GetLocalSettingsFromTable(string PosteName = "")
        {
            try
            {
                if (PosteName == "") PosteName = Poste;
                DataTable dt;
                using (SqlCommand cmd = new SqlCommand("SELECT nom_param, str_param FROM parametres_communs WHERE Poste = @Poste"))
                {
                    cmd.Parameters.AddWithValue("@Poste", PosteName);
                    dt = mySession.Cbdd.GetDataTableFromCommand(cmd);
                }
                // When the table has no rows for the workstation, the local file and the fields
                // stay as they are.
                if (dt == null || dt.Rows.Count == 0) return;
                foreach (DataRow dr in dt.Rows)
                    LocalSettings.SetParameter(dr["nom_param"].ToString(), dr["str_param"].ToString());
                // The fields are refreshed from the updated file, so the new values take effect at
                // once.
                ReadLocalSettings();
            }
            catch (Exception ex)
            {
                // As in the save path, failures here are logged and not rethrown.
                if (mySession.Error != null) mySession.Error.WriteError("GetLocalSettingsFromTable", ex, false);
            }
        }
    }
}
