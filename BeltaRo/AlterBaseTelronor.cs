/*
 * Brings an existing SQL Server database up to the schema the application expects. Each step
 * checks whether a table, column, view or parameter is present and creates or alters it only when
 * it is missing, so a second run changes structure no further; the data cleanups and deletions in
 * AlterTables and CreateCodePostalTable still run on every call. _AlterConfig is the entry point
 * and chains the steps in order: InitTableConfig, then AlterTables, then the table creators, the
 * view, the civility fix and the photo purge. All SQL goes through the shared mySession.Cbdd
 * helper. The static strSql field is reused as scratch text by several methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using ControleMessageBox;

namespace BeltaRo
{
    /// <summary>
    /// Every member is static and shares the two static helpers below, so there is no per-instance
    /// state and the methods can be called without creating an object.
    /// </summary>
    public class AlterBaseTelronor
    {
        /// <summary>
        /// Shared error log for every method here. Each catch block writes the failing method's
        /// label to it before either swallowing the exception or wrapping it.
        /// </summary>
        private static Error _error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
        /// <summary>
        /// Shared message box used by the catch blocks that also tell the user about a failure.
        /// InitTableConfig, CreatHistoriqueAutrePV, CreateViewClientsHistoriques and
        /// UpdateCiviliteTable only log instead.
        /// </summary>
        private static ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        public static void CreateStoredProcAndTrigger()
        {
            // The stored procedure must exist before the trigger that runs it is created. Each
            // object is dropped first because CREATE PROC and CREATE TRIGGER fail when the name is
            // already taken, which lets the method be run again.
            try
            {
                // AJOUTER UN TRIGGER ET DES PROC STOCKEES POUR CONTROLER LA TABLE CHEQUES....


                // Supprimer la procédure si elle existe
                string req = "IF OBJECT_ID('DeleteChequesDoublons', 'P') IS NOT NULL DROP PROC DeleteChequesDoublons";
                // OBJECT_ID with type 'P' limits the test to procedures, so the drop happens only
                // when a procedure of that name exists.
                mySession.Cbdd.ExecuteNonQuery(req);

                // The cursor groups the Fidélité and Anniversaire cheques by real_id_chq, largest
                // group first. Because of that order, the first group with a count of 1 means
                // every later group is also 1, so BREAK ends the scan. For each duplicated group,
                // every row except the one returned by the TOP 1 subquery is deleted. For counts
                // 3, 2, 1 this deletes 2 rows, then 1 row, then stops.
                req = "CREATE PROC DeleteChequesDoublons " + Environment.NewLine +
                        "AS" + Environment.NewLine +
                        "      DECLARE @PT INT" + Environment.NewLine +
                        "   SET @PT = 1" + Environment.NewLine +
                        "   DECLARE @REAL_CHQ INT" + Environment.NewLine +
                        "   DECLARE @NB_CHQ INT" + Environment.NewLine +
                        "   SET @REAL_CHQ = 0" + Environment.NewLine +
                        "   SET @NB_CHQ = 0" + Environment.NewLine +
                        "   DECLARE CURS_GEN CURSOR" + Environment.NewLine +
                        "   FOR" + Environment.NewLine +
                        "       SELECT real_id_chq AS REAL_CHQ, COUNT (*) as NB FROM telronor.dbo.cheques WHERE cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire' GROUP BY real_id_chq ORDER BY NB DESC" + Environment.NewLine +
                        "   OPEN CURS_GEN" + Environment.NewLine +
                        "   FETCH NEXT FROM CURS_GEN INTO @REAL_CHQ, @NB_CHQ" + Environment.NewLine +
                        "   WHILE @@FETCH_STATUS = 0" + Environment.NewLine +
                        "   BEGIN" + Environment.NewLine +
                        "       IF @NB_CHQ = 1 BREAK" + Environment.NewLine +
                        "       PRINT @PT" + Environment.NewLine +
                        "       SET @PT = @PT + 1" + Environment.NewLine +
                        "       DELETE FROM telronor.dbo.cheques WHERE real_id_chq = @REAL_CHQ AND (cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire') AND id_chq<>(SELECT TOP 1 id_chq FROM telronor.dbo.cheques WHERE real_id_chq = @REAL_CHQ AND (cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire'))" + Environment.NewLine +
                        "       FETCH NEXT FROM CURS_GEN INTO @REAL_CHQ, @NB_CHQ" + Environment.NewLine +
                        "   END" + Environment.NewLine +
                        "   CLOSE CURS_GEN" + Environment.NewLine +
                        "   DEALLOCATE CURS_GEN";
                mySession.Cbdd.ExecuteNonQuery(req);

                // Supprimer le trigger si il existe
                req = "IF OBJECT_ID('trgDeleteDoublonsCheques', 'TR') IS NOT NULL DROP TRIGGER trgDeleteDoublonsCheques";
                // Type 'TR' limits the test to triggers, mirroring the procedure check above.
                mySession.Cbdd.ExecuteNonQuery(req);

                // Insérer le trigger
                req = "CREATE TRIGGER trgDeleteDoublonsCheques" + Environment.NewLine +
                      "ON Cheques" + Environment.NewLine +
                      "AFTER INSERT" + Environment.NewLine +
                      "AS" + Environment.NewLine +
                      "   EXEC DeleteChequesDoublons";

                // The trigger fires after any insert into Cheques and re-runs the whole duplicate
                // scan across the table, not just over the inserted rows.
                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch (Exception ex)
            {
                // Wraps the failure with this method's name and rethrows, so the caller decides
                // whether to show or log it.
                throw new Exception("CreateStoredProcAndTrigger", ex);
            }

        }

        /// <summary>
        /// Runs the schema steps in a fixed order. InitTableConfig and AlterTables throw instead of
        /// handling their own errors, so a failure in either skips every later step and lands in
        /// the catch below. The create methods after them catch their own errors, so one failing
        /// does not stop the rest. CreateViewClientsHistoriques runs after AlterTables because the
        /// view selects historique.hide_media and clients.etablissement_cli, which AlterTables may
        /// add.
        /// </summary>
        public static void _AlterConfig(string MachineName)
        {
            try
            {
                bool UpdateEtabRequire = false;
                InitTableConfig();
                UpdateEtabRequire = AlterTables(MachineName);
                CreateTableChequesAutresEtab();
                CreateTabelCadeaux();
                CreateCodePostalTable();
                CreateClientDeletedTable();
                CreateCampagneTable();
                CreateCampagneTableRetours();
                CreateViewClientsHistoriques();
                UpdateCiviliteTable();
                DeletePhotoInTable();
            }
            catch (Exception Ex)
            {
                // Reports the full error text to the user before logging it. The database is left
                // with whatever steps completed before the failure.
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.AlterConfig", Ex);
            }
        }

        /// <summary>
        /// Creates HistoriqueAutrePv only when it is absent. AlterTables calls this after dropping
        /// an older copy that lacks the Id_hap column.
        /// </summary>
        public static void CreatHistoriqueAutrePV()
        {
            try
            {
                // Création si exist pas
                if (mySession.Cbdd.TableExists("HistoriqueAutrePv"))
                    return;

                // Id_hap is an identity primary key. montant_hap and Utilise are nullable, so
                // inserts may leave them out.
                string req = "CREATE TABLE [dbo].[HistoriqueAutrePv](" +
                                "[Id_hap] [int] IDENTITY(1,1) NOT NULL," +
                                "[Id_Etab_hap] [int] NOT NULL," +
                                "[badge_hap] [varchar](20) NOT NULL," +
                                "[date_hap] [datetime] NOT NULL," +
                                "[montant_hap] [decimal](18, 2) NULL," +
                                "[Utilise] [bit] NULL," +
                                "CONSTRAINT [PK_HistoriqueAutrePv] PRIMARY KEY CLUSTERED " +
                                "([Id_hap] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) " +
                                "ON [PRIMARY]) ON [PRIMARY]";
                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch (Exception Ex)
            {
                _error.WriteError("ManageConfig.HistoriqueAutrePv", Ex);
            }

        }

        /// <summary>
        /// An existing ChequesAutreEtab table is kept only when it already has the Id column. An
        /// older table without Id is dropped, with its rows, and recreated in the new shape.
        /// </summary>
        public static void CreateTableChequesAutresEtab()
        {
            try
            {
                if (mySession.Cbdd.TableExists("ChequesAutreEtab"))
                {
                    if (mySession.Cbdd.GetColumnDefinition("ChequesAutreEtab", "Id", null) != null)
                        return;

                    mySession.Cbdd.ExecuteNonQuery("DROP TABLE ChequesAutreEtab");
                }



                // Sent_cae defaults to 0, so new rows start as not sent unless the insert sets it.
                string req = "CREATE TABLE [dbo].[ChequesAutreEtab](" +
                                    "[Id] [int] IDENTITY(1,1) NOT NULL," +
                                    "[Date_cae] [datetime] NOT NULL," +
                                    "[EtabDest_cae] [int] NOT NULL," +
                                    "[EtabOrg_cae] [int] NOT NULL," +
                                    "[IdCheque_cae] [bigint] NULL," +
                                    "[Sent_cae] [bit] NOT NULL DEFAULT 0" +
                                    ") ON [PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch (Exception Ex)
            {
                _error.WriteError("ManageConfig.CreateTableChequesAutresEtab", Ex);
            }

        }

        /// <summary>
        /// Skipped entirely when Campagnes exists. Older copies of the table get TypeCampage_camp
        /// and ListEtabs_camp from AlterTables instead.
        /// </summary>
        public static void CreateCampagneTable()
        {
            try
            {
                if (mySession.Cbdd.TableExists("Campagnes"))
                    return;


                // TypeCampage_camp defaults to 2 and ListEtabs_camp to an empty string, the same
                // defaults AlterTables uses when it adds these columns to an older table.
                string req = "CREATE TABLE [dbo].[Campagnes]( " +
                                "[Id] [int] IDENTITY(1,1) NOT NULL, " +
                                "[Numero_camp] [int] NOT NULL, " +
                                "[Designation_camp] [text] NOT NULL, " +
                                "[Valeur_camp] [text] NOT NULL, " +
                                "[Date_camp] [datetime] NOT NULL, " +
                                "[Date_validite_camp] [datetime] NOT NULL, " +
                                "[total_clients_camp] [int] NOT NULL, " +
                                "[TypeCampage_camp] [int] NOT NULL DEFAULT 2, " +  // Campagne WEB
                                "[ListEtabs_camp] [text] NOT NULL DEFAULT '' " +
                                "CONSTRAINT [PK_Campagnes] PRIMARY KEY CLUSTERED " +
                                "([Id] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) " +
                                "ON [PRIMARY] " +
                                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);

            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.Campagnes", Ex);
            }
        }


        /// <summary>
        /// Creates CampagneWebRetours once. An existing table is left as it is, whatever its
        /// columns.
        /// </summary>
        public static void CreateCampagneTableRetours()
        {
            try
            {
                if (mySession.Cbdd.TableExists("CampagneWebRetours"))
                    return;


                // IdClient is the only nullable column. Need_sync has no default, so every insert
                // must supply it.
                string req = "CREATE TABLE [dbo].[CampagneWebRetours]( " +
                                "[Id] [int] IDENTITY(1,1) NOT NULL, " +
                                "[NumeroCampagne] [int] NOT NULL, " +
                                "[IdEtab] [int] NOT NULL, " +
                                "[NomEtab] [text] NOT NULL, " +
                                "[IdOffre] [int] NOT NULL, " +
                                "[IdClient] [int] NULL, " +
                                "[Date] [datetime] NOT NULL, " +
                                "[Need_sync] [bit] NOT NULL, " +
                                "CONSTRAINT [PK_CampWebRetours] PRIMARY KEY CLUSTERED " +
                                "([Id] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) " +
                                "ON [PRIMARY]" +
                                ") ON [PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);

            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.Campagnes", Ex);
            }
        }

        /// <summary>
        /// Creates Cadeaux once. Montant_kdo is decimal(18, 0), so it holds whole amounts only; for
        /// example 12.60 is stored as 13.
        /// </summary>
        public static void CreateTabelCadeaux()
        {
            try
            {
                if (mySession.Cbdd.TableExists("Cadeaux"))
                    return;


                string req = "CREATE TABLE [dbo].[Cadeaux](" +
                                    "[Id_kdo] [int] IDENTITY(1,1) NOT NULL," +
                                    "[Date_kdo] DateTime NOT NULL," +
                                    "[Client_kdo] [int] NOT NULL," +
                                    "[Type_kdo] [nchar](10) NOT NULL," +
                                    "[Cadeau_kdo] [varchar](100) NOT NULL," +
                                    "[Montant_kdo] [decimal](18, 0) NOT NULL," +
                                    "[Raz_kdo] [bit] NOT NULL CONSTRAINT [PK_Cadeaux] PRIMARY KEY CLUSTERED " +
                                    "([Id_kdo] ASC ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                                    ") ON [PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);

            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.CreateTabelCadeaux", Ex);
            }
        }

        /// <summary>
        /// Création de la table qui est remplie automatiquement par la synchronisation des parents vers les enfants
        /// </summary>
        public static void CreateIdsParentsEnfants()
        {
            // Creates IdsParentsEnfants once with no primary key constraint, only an identity Id
            // and the two id columns.
            try
            {
                if (mySession.Cbdd.TableExists("IdsParentsEnfants"))
                    return;


                string req = "CREATE TABLE [dbo].[IdsParentsEnfants](" +
                                    "[Id][int] IDENTITY(1, 1) NOT NULL," +
                                    "[IdParent] [int] NOT NULL," +
                                    "[IdEnfant] [int] NOT NULL" +
                             ") ON[PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);

            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.CreateTabelCadeaux", Ex);
            }
        }

        /// <summary>
        /// Scratch SQL text shared by AlterTables and InitTableConfig. Its value after a call is
        /// just the last statement built.
        /// </summary>
        public static string strSql = "";
        public static bool udpdate_etablissement = false;

        /// <summary>
        /// Applies column additions, table creations and data cleanups in a fixed sequence. Each
        /// ALTER is guarded by a GetColumnDefinition check, so only missing columns are added. New
        /// NOT NULL columns carry a DEFAULT so that existing rows receive a value. Always returns
        /// true when it completes; any failure is wrapped and thrown to the caller.
        /// </summary>
        public static bool AlterTables(string MachineName)
        {
            try
            {
                bool ret = true;

                // A HistoriqueAutrePv table without Id_hap is dropped and rebuilt. If the drop
                // fails, the error is ignored and CreatHistoriqueAutrePV then returns early
                // because the table still exists. When the table does not exist at all,
                // TableExists is false and nothing happens here.
                if (mySession.Cbdd.GetColumnDefinition("HistoriqueAutrePv", "Id_hap", null) == null && mySession.Cbdd.TableExists("HistoriqueAutrePv"))
                {
                    try { mySession.Cbdd.ExecuteNonQuery("DROP TABLE HistoriqueAutrePv"); }
                    catch { }

                    CreatHistoriqueAutrePV();
                }

                // Modification table Campagne
                if (mySession.Cbdd.TableExists("Campagnes") && mySession.Cbdd.GetColumnDefinition("Campagnes", "TypeCampage_camp", null) == null)
                {
                    // Both Campagnes checks also test TableExists, so a database without the table
                    // skips them; CreateCampagneTable later builds it with these columns.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Campagnes ADD [TypeCampage_camp] [int]  NOT NULL DEFAULT 2");
                }

                // Modification table Campagne
                if (mySession.Cbdd.TableExists("Campagnes") && mySession.Cbdd.GetColumnDefinition("Campagnes", "ListEtabs_camp", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Campagnes ADD [ListEtabs_camp] [text] NOT NULL DEFAULT ''");
                }


                if (mySession.Cbdd.GetColumnDefinition("historique", "solde_his", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD solde_his DECIMAL(15,5) NOT NULL DEFAULT 0");
                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "valeur_point_his", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD valeur_point_his DECIMAL(15,5) NOT NULL DEFAULT 0");
                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "utilise_his", null) == null)
                {
                    // The new flag starts at 0 for every row. The UPDATE right after it then marks
                    // as used the rows whose infos_his contains "(lu)". This runs only when the
                    // column is first added.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD utilise_his BIT NOT NULL DEFAULT 0");
                    mySession.Cbdd.ExecuteNonQuery("UPDATE historique SET utilise_his = 1 where infos_his like '%(lu)%'");

                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "hide_media", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD hide_media BIT NOT NULL DEFAULT 0");
                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "hide_media", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD hide_media BIT NOT NULL DEFAULT 0");
                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "designation_his", null) == null)
                {
                    // The NOT NULL DEFAULT '' columns on historique give existing rows an empty
                    // string rather than NULL.
                    strSql = "ALTER TABLE historique ADD designation_his VARCHAR(60) NOT NULL DEFAULT ''";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("historique", "user_his", null) == null)
                {
                    strSql = "ALTER TABLE historique ADD user_his VARCHAR(60) NOT NULL DEFAULT ''";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("historique", "poste_his", null) == null)
                {
                    strSql = "ALTER TABLE historique ADD poste_his VARCHAR(60) NOT NULL DEFAULT ''";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                if (mySession.Cbdd.GetColumnDefinition("historique", "date_utilise_his", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE historique ADD date_utilise_his DATETIME NULL");
                }
                if (mySession.Cbdd.GetColumnDefinition("jobs_manuels", "designation_job", null) == null)
                {
                    strSql = "ALTER TABLE jobs_manuels ADD designation_job VARCHAR(60) NOT NULL DEFAULT ''";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                if (mySession.Cbdd.GetColumnDefinition("jobs_manuels", "sent_job", null) == null)
                {
                    strSql = "ALTER TABLE jobs_manuels ADD sent_job BIT NOT NULL DEFAULT 0";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                if (mySession.Cbdd.GetColumnDefinition("Cheques", "hide_media", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Cheques ADD hide_media BIT NOT NULL DEFAULT 0");
                }
                if (mySession.Cbdd.GetColumnDefinition("Cheques", "date_utilise_chq", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Cheques ADD date_utilise_chq DATETIME NULL");
                }
                if (mySession.Cbdd.GetColumnDefinition("Cheques", "campagne_manuelle_chq", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Cheques ADD campagne_manuelle_chq BIT NOT NULL DEFAULT 0");
                }

                if (mySession.Cbdd.GetColumnDefinition("Cheques", "Etab_scan_chq", null) == null)
                {
                    // Existing cheques get 'Origine' as their scan establishment when this column
                    // is added.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Cheques ADD Etab_scan_chq VARCHAR(60) NOT NULL DEFAULT 'Origine'");
                }
                if (mySession.Cbdd.GetColumnDefinition("jobs_manuels", "designation_job", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE jobs_manuels ADD designation_job VARCHAR(60) NOT NULL DEFAULT ''");
                }

                // Each call passes a setting name and a default value. The same pattern is used in
                // InitTableConfig (for stop_text_sms_cli) to insert a setting if it is not there yet.
                mySession.ParamsCommuns.GetValueFromParamCommun("ServeurWeb1", "server.example");
                mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1", "server.example");
                mySession.ParamsCommuns.GetValueFromParamCommun("ServeurWeb2", "server.example");
                mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp2", "server.example");
                mySession.ParamsCommuns.GetValueFromParamCommun("PassWordFtp1", "<FTP_PASSWORD>");
                mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1Actif", "1");
                mySession.ParamsCommuns.GetValueFromParamCommun("frequence_fermeture_wo", "24");

                // Paramètre pour autoriser l'utilisateur à créer des chèques de fidélité
                if (mySession.Cbdd.GetColumnDefinition("Utilisateurs", "debit_fid_user", null) == null)
                {
                    // The new permission defaults to 0 for every user. Only the row with id_user =
                    // 1 is then granted it, and only on the run that adds the column. export_user
                    // and sql_request below follow the same pattern.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Utilisateurs ADD debit_fid_user BIT NOT NULL DEFAULT 0");
                    strSql = "UPDATE Utilisateurs SET debit_fid_user = 1 WHERE id_user = 1";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("Utilisateurs", "mode_caissier", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Utilisateurs ADD mode_caissier BIT NOT NULL DEFAULT 0");
                }

                if (mySession.Cbdd.GetColumnDefinition("Utilisateurs", "system", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Utilisateurs ADD system INT NOT NULL DEFAULT 0");
                }


                if (mySession.Cbdd.GetColumnDefinition("Utilisateurs", "export_user", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Utilisateurs ADD export_user BIT NOT NULL DEFAULT 0");
                    string req = "UPDATE Utilisateurs SET export_user = 1 WHERE id_user = 1";
                    mySession.Cbdd.ExecuteNonQuery(req);
                }

                if (mySession.Cbdd.GetColumnDefinition("Utilisateurs", "sql_request", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Utilisateurs ADD sql_request BIT NOT NULL DEFAULT 0");
                    mySession.Cbdd.ExecuteNonQuery("UPDATE Utilisateurs SET sql_request = 1 WHERE id_user = 1");
                }

                // Colonne SQL pour l'export
                if (mySession.Cbdd.GetColumnDefinition("filtres", "sql_text", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE filtres ADD sql_text TEXT");
                }


                if (mySession.Cbdd.GetColumnDefinition("filtres", "mod_filtre", null) == null)
                {
                    // mod_filtre defaults to 1, so existing filters start as modifiable, unlike
                    // the sql_request flag below, which starts at 0.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE filtres ADD mod_filtre BIT NOT NULL DEFAULT 1");
                }

                if (mySession.Cbdd.GetColumnDefinition("filtres", "sql_request", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE filtres ADD sql_request BIT NOT NULL DEFAULT 0");
                }


                if (mySession.Cbdd.GetColumnDefinition("Clients", "id_caisse_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD id_caisse_cli int NULL");
                    mySession.Cbdd.SetDescriptionField("Clients", "id_caisse_cli", "Identifiant Caisse");
                }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "id_caisse_str_cli", null) == null)
                {
                    // After the string id column is added, it is filled from id_caisse_cli for
                    // every client that has one. For example, id_caisse_cli 42 becomes '42'.
                    // Clients with a NULL id stay NULL.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD id_caisse_str_cli VARCHAR (60) NULL");
                    mySession.Cbdd.SetDescriptionField("Clients", "id_caisse_str_cli", "Identifiant Caisse <string>");
                    string req = "UPDATE Clients SET id_caisse_str_cli = CONVERT(varchar(60), id_caisse_cli) WHERE id_caisse_cli IS NOT NULL";
                    mySession.Cbdd.ExecuteNonQuery(req);
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "date_devalide", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD date_devalide datetime NULL");
                }
                // The description is set on every run, even when the column already existed.
                mySession.Cbdd.SetDescriptionField("Clients", "date_devalide", "Dévalidé");
                if (mySession.Cbdd.GetColumnDefinition("Clients", "solde_entree_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD solde_entree_cli decimal (18,2) NOT NULL DEFAULT 0");
                    mySession.Cbdd.SetDescriptionField("Clients", "solde_entree_cli", "Solde entrées");
                }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "points_entree_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD points_entree_cli int NOT NULL DEFAULT 0");
                    mySession.Cbdd.SetDescriptionField("Clients", "points_entree_cli", "Points entrées");
                }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "fid_seuil_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD fid_seuil_cli INT NOT NULL DEFAULT 0");
                    // The raz_points_fid parameter is inserted only together with the
                    // fid_seuil_cli column, so it is written once, on the run that adds the
                    // column.
                    mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs  (nom_param, str_param, img_param, Poste) VALUES ('raz_points_fid', '0', null, 'ALL')");
                }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "date_npai_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD date_npai_cli datetime NULL");
                    mySession.Cbdd.SetDescriptionField("Clients", "date_npai_cli", "Date NPAI");
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "facebook_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD facebook_cli varchar(60) NULL");
                }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "twitter_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD twitter_cli varchar(60) NULL");
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "stop_sms_cli", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD stop_sms_cli INT NOT NULL DEFAULT 0");
                    mySession.Cbdd.SetDescriptionField("Clients", "stop_sms_cli", "Stop Sms");
                }


                if (mySession.Cbdd.GetColumnDefinition("Clients", "etablissement_cli", null) == null)
                {
                    // Existing clients first get '' from the default, then all of them are
                    // assigned the MachineName passed in. SqlText produces the quoted SQL literal
                    // for that name.
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD etablissement_cli [nvarchar](50) NOT NULL DEFAULT ''");
                    mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET etablissement_cli = " + mySession.Cbdd.SqlText(MachineName));
                    mySession.Cbdd.SetDescriptionField("Clients", "Etablissement_cli", "Etablissement");
                }

                // Share_cheque_etab is in the CREATE statement and is also checked just below, so
                // a table created earlier without it gains the column with 0 for existing rows.
                if (!mySession.Cbdd.TableExists("EtablissementsAutorises"))
                {
                    strSql = "CREATE TABLE [dbo].[EtablissementsAutorises]([Id_etab] [int] IDENTITY(1,1) NOT NULL, [Code_etab] [int] NOT NULL,[Societe_etab] [varchar](100) NOT NULL,[Share_cheque_etab] [int] NOT NULL,CONSTRAINT [PK_EtablissementsAutorises] PRIMARY KEY CLUSTERED ([Id_etab] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("EtablissementsAutorises", "Share_cheque_etab", null) == null)
                {
                    mySession.Cbdd.ExecuteNonQuery("ALTER TABLE EtablissementsAutorises ADD Share_cheque_etab INT NOT NULL DEFAULT 0");
                }


                // When the establishments table is first created, clients still holding an empty
                // establishment are given MachineName.
                if (!mySession.Cbdd.TableExists("Etablissements"))
                {
                    strSql = "CREATE TABLE [dbo].[etablissements] " +
                             "([Id] [int] IDENTITY(1,1) NOT NULL, " +
                             "[Name] [varchar](50) NOT NULL, " +
                             "CONSTRAINT [PK_Etablissements] PRIMARY KEY CLUSTERED ([Id] ASC) " +
                             "WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                             ") ON [PRIMARY]";

                    mySession.Cbdd.ExecuteNonQuery(strSql);
                    mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET etablissement_cli = " + mySession.Cbdd.SqlText(MachineName) + " WHERE etablissement_cli = ''");
                }


                // Message TO WO
                if (!mySession.Cbdd.TableExists("MessageToWo"))
                {
                    strSql = "CREATE TABLE [dbo].[MessageToWo]([Id] [int] IDENTITY(1,1) NOT NULL,[Date] [datetime] NOT NULL,[Titre] [varchar](255) NULL,[Message] [text] NOT NULL,[Utilise] [bit] NOT NULL) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                else
                {
                    // An existing MessageToWo table gets its Date and Titre columns as nullable,
                    // so existing rows stay valid.
                    if (mySession.Cbdd.GetColumnDefinition("MessageToWo", "Date", null) == null)
                        mySession.Cbdd.ExecuteNonQuery("ALTER TABLE MessageToWo ADD Date datetime NULL");

                    if (mySession.Cbdd.GetColumnDefinition("MessageToWo", "Titre", null) == null)
                        mySession.Cbdd.ExecuteNonQuery("ALTER TABLE MessageToWo ADD Titre  varchar(255) NULL");

                    try
                    {
                        // The drop of NameFile is attempted on every run and its failure is
                        // ignored, for example once the column has already been removed.
                        mySession.Cbdd.ExecuteNonQuery("ALTER TABLE MessageToWo DROP COLUMN NameFile");
                    }
                    catch
                    {
                    }

                }

                // When GetDataRows returns a non-null result for clients whose establishment name
                // is not in etablissements, the list is rebuilt from scratch. The table is
                // emptied, '(TOUS)' is inserted first, and then one row is added per distinct
                // client establishment. For clients on A, A and B the table ends as (TOUS), A, B.
                strSql = "SELECT etablissement_cli FROM Clients WHERE etablissement_cli NOT IN (SELECT name FROM etablissements)";
                DataRowCollection drc = mySession.Cbdd.GetDataRows(strSql);

                if (drc != null)
                {
                    drc = mySession.Cbdd.GetDataRows("SELECT Etablissement_cli FROM Clients GROUP BY Etablissement_cli");
                    if (drc != null)
                    {
                        mySession.Cbdd.ExecuteNonQuery("DELETE FROM Etablissements");
                        strSql = "INSERT INTO Etablissements (Name) VALUES ('(TOUS)')";
                        mySession.Cbdd.ExecuteNonQuery(strSql);
                        foreach (DataRow dr in drc)
                        {
                            // Each name goes through SqlText before it is concatenated, so it
                            // becomes a quoted SQL literal in the INSERT.
                            string name = mySession.Cbdd.SqlText(dr["etablissement_cli"].ToString());
                            strSql = "INSERT INTO Etablissements (Name) VALUES (" + name + ")";
                            mySession.Cbdd.ExecuteNonQuery(strSql);
                        }
                    }
                }


                // CreateViewClientsHistoriques also drops an existing view before recreating it,
                // so the view is rebuilt with the current column list on every run.
                if (mySession.Cbdd.TableExists("ClientsHistoriques"))
                    mySession.Cbdd.ExecuteNonQuery("DROP VIEW ClientsHistoriques");

                CreateViewClientsHistoriques();


                // The cleanups from here to the end run on every call. They clamp negative
                // balances and points to 0, default a missing country to 1, and replace NULL
                // address, city, postcode and mobile fields with '' and NULL flags with 0.
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0;");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET points_cli = 0 WHERE points_cli < 0;");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET pays_cli = 1 WHERE pays_cli IS NULL;");
                // Cheques with an empty gift label become 'Anniversaire', which brings them into
                // the set scanned by DeleteChequesDoublons.
                mySession.Cbdd.ExecuteNonQuery("UPDATE cheques SET cadeau_chq = 'Anniversaire' WHERE cadeau_chq LIKE ''");
                // A last visit dated in 1900, the year of SQL Server's zero datetime, is replaced
                // by the client's creation date.
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients set derniere_visite_cli = creation_cli WHERE DATEPART (year, derniere_visite_cli) = 1900");

                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET adresse_cli = '' WHERE adresse_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET adresse_2_cli = '' WHERE adresse_2_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET ville_cli = '' WHERE ville_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET cp_cli = '' WHERE cp_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET npai_cli = 0 WHERE npai_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET gsm_cli = '' WHERE gsm_cli IS NULL");
                mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET gsm_invalide_cli = 0 WHERE gsm_invalide_cli IS NULL");


                // Suppression des modèles Sms obso;ètes
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM models_sms");

                return ret;
            }
            catch (Exception Ex)
            {
                // Wraps the failure so that _AlterConfig shows it and stops its remaining steps.
                throw new Exception("Erreur AlterTables", Ex);
            }
        }

        /// <summary>
        /// Supression des photo du nouveau format dans la table des clients
        /// </summary>
        public static void DeletePhotoInTable()
        {
            // Only photos whose stored length is exactly 3124 bytes are set to NULL; every other
            // photo is left alone. Any error is ignored, so a failure here never stops the caller.
            try
            {
                string req = "UPDATE Clients SET photo_cli = NULL WHERE DATALENGTH (photo_cli) = 3124";

                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch
            {
            }

        }


        public static void CreateClientDeletedTable()
        {
            try
            {
                // Creates clients_supprimes once, as a single int column with no key.
                if (mySession.Cbdd.TableExists("clients_supprimes"))
                    return;

                string req =
                    "CREATE TABLE [dbo].[clients_supprimes]( [client_del] [int] NOT NULL) ON [PRIMARY]";

                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à création de la table des clients supprimés : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("FrmLogin.CreateClientDeletedTable", Ex);
            }
        }

        /// <summary>
        /// cp_villes is dropped on every run. CodePostaux is built only when CodePostaux.csv sits
        /// in the application start folder. An existing CodePostaux table is kept when GetDataTable
        /// returns a result; otherwise it is dropped and recreated.
        /// </summary>
        public static void CreateCodePostalTable()
        {
            try
            {
                // Supression ancienne talbe
                if (mySession.Cbdd.TableExists("cp_villes"))
                    mySession.Cbdd.ExecuteNonQuery("DROP TABLE cp_villes");


                string path = Application.StartupPath + @"\CodePostaux.csv";

                // Without the CSV the method returns before touching CodePostaux, so an existing
                // table stays as it is.
                if (!File.Exists(path))
                    return;

                if (mySession.Cbdd.TableExists("CodePostaux"))
                {
                    if (mySession.Cbdd.GetDataTable("SELECT * FROM CodePostaux") != null)
                        return;

                    mySession.Cbdd.ExecuteNonQuery("DROP TABLE CodePostaux");
                }

                // Column order must match the CSV fields: city, postcode, department and the INSEE
                // code column, which BULK INSERT fills by position.
                string req = "CREATE TABLE [dbo].[CodePostaux]" +
                             "([Ville] [varchar](100) NOT NULL," +
                             "[CodePostal] [varchar](20) NOT NULL," +
                             "[Departement] [varchar](100) NOT NULL," +
                             "[CoideInsee] [varchar](10) NOT NULL," +
                             ") ON [PRIMARY];";

                mySession.Cbdd.ExecuteNonQuery(req);

                // Only Client and Autonome post types load the rows. Other post types get an empty
                // CodePostaux table. The BULK INSERT path is opened by the SQL Server service, so
                // that server must be able to read the file at this path. Each line is split on
                // ';' and rows end at a line feed.
                if (mySession.Conf.TypePoste == tpPoste.Client || mySession.Conf.TypePoste == tpPoste.Autonome)
                {
                    // On ne charge les CodePosaux que pour le client
                    req = "BULK INSERT CodePostaux FROM N'" + path + "' WITH (FIELDTERMINATOR = ';', ROWTERMINATOR = '\n')";
                    mySession.Cbdd.ExecuteNonQuery(req);
                }
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur à création de la table des Code Postaux : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("FrmLogin.CreateCodePostalTable", Ex);
            }
        }

        /// <summary>
        /// Drops and recreates the ClientsHistoriques view, so calling it twice is harmless. The
        /// inner joins keep only clients that have at least one historique row and a civilite_cli
        /// matching a civilites row. Each client appears once per history row, and clients flagged
        /// web_deleted_cli are excluded.
        /// </summary>
        public static void CreateViewClientsHistoriques()
        {
            try
            {

                if (mySession.Cbdd.ViewExists("ClientsHistoriques"))
                {
                    mySession.Cbdd.ExecuteNonQuery("DROP VIEW ClientsHistoriques");
                }


                string req = "CREATE VIEW [dbo].[ClientsHistoriques] AS " +
                "SELECT  " +
                   "dbo.clients.id_cli AS Id, " +
                   "dbo.clients.nom_cli AS Nom, " +
                   "dbo.clients.prenom_cli AS Prénom, " +
                   "dbo.historique.date_his AS Date, " +
                   "dbo.historique.valeur_his AS Valeur, " +
                   "dbo.historique.type_his, " +
                   "dbo.historique.hide_media, " +
                   "dbo.clients.derniere_visite_cli AS [Dernière visiste], " +
                   "dbo.civilites.lib_civ AS Civilite, " +
                   "dbo.civilites.sexe_civ AS Sexe, " +
                   "dbo.clients.naissance_cli AS Naissance, " +
                   "dbo.clients.age_cli AS Age, " +
                   "dbo.clients.adresse_cli AS Adresse, " +
                   "dbo.clients.adresse_2_cli AS Adresse2, " +
                   "dbo.clients.cp_cli AS [Code Postal], " +
                   "dbo.clients.ville_cli AS Ville, " +
                   "dbo.clients.pays_cli AS Pays, " +
                   "dbo.clients.gsm_cli AS Portable, " +
                   "dbo.clients.mail_cli AS Email,  " +
                   "dbo.clients.solde_cli AS Solde, " +
                   "dbo.clients.points_cli AS Points, " +
                   "dbo.clients.etablissement_cli AS Etablissement, dbo.clients.badge_cli, " +
                   "dbo.clients.web_deleted_cli " +
                "FROM dbo.clients INNER JOIN " +
                    "dbo.historique ON dbo.clients.id_cli = dbo.historique.client_his INNER JOIN " +
                   "dbo.civilites ON dbo.clients.civilite_cli = dbo.civilites.id_civ " +
                "WHERE (dbo.clients.web_deleted_cli = 0)";

                mySession.Cbdd.ExecuteNonQuery(req);
            }
            catch (Exception Ex)
            {
                // Failures are only logged. If CREATE VIEW fails after the drop, the view is left
                // absent.
                _error.WriteError("FrmLogin.CreateViewClientsHistoriques", Ex);
            }
        }


        /// <summary>
        /// Gives every client a civility and a sex. Clients with a NULL civility get the 'AUTRE'
        /// entry, which is created with sex 'X' when missing. Then sexe_cli is recomputed for all
        /// clients from their civility.
        /// </summary>
        public static void UpdateCiviliteTable()
        {
            try
            {
                // Récupère id pour autre
                string req = "SELECT * FROM Civilites WHERE lib_civ = 'AUTRE'";
                DataRow dr = mySession.Cbdd.GetDataRow(req);

                if (dr == null)
                {
                    // SELECT @@IDENTITY returns the id generated by the insert, so dr[0] holds the
                    // new id in this case. For an existing row, dr[0] is the first column of
                    // Civilites.
                    req = "INSERT INTO Civilites VALUES ('AUTRE', 'X'); SELECT @@IDENTITY";
                    dr = mySession.Cbdd.GetDataRow(req);

                    if (dr == null)
                        throw new Exception("Impossible de mettre à jour la table des Civilités");
                }

                // update civilité inconnue ou vide
                req = "UPDATE Clients SET civilite_cli = " + dr[0].ToString() + " WHERE civilite_cli IS NULL";
                mySession.Cbdd.ExecuteNonQuery(req);

                // Mise à jour des femmes
                req = "UPDATE clients SET sexe_cli = (select sexe_civ FROM civilites WHERE id_civ = civilite_cli)";
                // The subquery gives NULL for a client whose civilite_cli matches no civilites
                // row, so such clients end with a NULL sexe_cli.
                mySession.Cbdd.ExecuteNonQuery(req);

            }
            catch (Exception Ex)
            {

                _error.WriteError("FrmLogin.UpdateCiviliteTable", Ex);
            }
        }


        public static void DeleteOldClients()
        {
            try
            {
                DateTime date = DateTime.Now.Subtract(new TimeSpan(365, 1, 1, 1));
                string req = "DELETE FROM Clients where creation_cli < @date_cli AND derniere_visite_cli < @date_cli";
                SqlCommand cmd = new SqlCommand(req);
                cmd.Parameters.Add(new SqlParameter("@date_cli", date));
            }
            catch (Exception Ex)
            {

                _error.WriteError("FrmLogin.DeleteOldClients", Ex);
            }
        }


        /// <summary>
        /// Prepares parametres_communs and the related client columns. It has no try block, so any
        /// failure reaches _AlterConfig, which then skips AlterTables and every later step. It runs
        /// before AlterTables so that later parameter writes find the Poste column.
        /// </summary>
        public static void InitTableConfig()
        {
            if (mySession.Cbdd.GetColumnDefinition("parametres_communs", "Poste", null) == null)
            {
                // Existing parameters get 'ALL' as their post when the Poste column is added.
                mySession.Cbdd.ExecuteNonQuery(
                    "ALTER TABLE parametres_communs ADD Poste VARCHAR (255) NOT NULL DEFAULT 'ALL'");
            }

            if (mySession.Cbdd.GetColumnDefinition("parametres_communs", "TypeFidel", null) == null)
            {
                mySession.Cbdd.ExecuteNonQuery(
                    "ALTER TABLE parametres_communs ADD TypeFidel VARCHAR (60) NULL");

                // When TypeFidel is first added, every parameter whose name starts with 'fidel_'
                // is deleted and a synchronisation is requested. The ExistParam check at the end
                // of this method then finds fidel_courriers missing and inserts the default
                // loyalty parameters again, tagged with the general loyalty type.
                string req = "DELETE FROM parametres_communs WHERE SUBSTRING (nom_param, 1, 6) = 'fidel_'";

                mySession.Cbdd.ExecuteNonQuery(req);

                mySession.Common.NeedSynchronise();
            }

            if (mySession.Cbdd.GetColumnDefinition("parametres_communs", "TexteRtf", null) == null)
            {
                mySession.Cbdd.ExecuteNonQuery(
                    "ALTER TABLE parametres_communs ADD TexteRtf text NULL");
            }

            // Mise ) jour du texte de la CNIL
            if (mySession.ParamsCommuns.GetTextCnil().Length < 200)
            {
                // When the stored CNIL text is shorter than 200 characters, the default text is
                // loaded into a RichTextBox set to Arial 14. This yields both the plain text and
                // its RTF form. The old row is deleted and one row holding both forms is inserted.
                // An empty text, length 0, is therefore always replaced.
                RichTextBox r = new RichTextBox();
                r.Font = new System.Drawing.Font("Arial", 14);
                r.Text = Names.TexteCnil;
                string txt = mySession.Cbdd.SqlText(r.Text);
                string rtf = mySession.Cbdd.SqlText(r.Rtf);
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param LIKE 'fidel_local_bon_cnil';");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs(str_param,nom_param, poste, TexteRtf) VALUES(" + txt + ",'fidel_local_bon_cnil', 'ALL', " + rtf + ");");
            }


            //Colonne Type Fidélité pour les clients
            if (mySession.Cbdd.GetColumnDefinition("Clients", "TypeFidel_cli", null) == null)
            {
                // Existing clients receive the general loyalty type through the column default.
                // The constant is quoted with SqlText before it is concatenated.
                mySession.Cbdd.ExecuteNonQuery(
                    "ALTER TABLE Clients ADD TypeFidel_cli VARCHAR (60) NOT NULL DEFAULT " +
                    mySession.Cbdd.SqlText(Names.TYPE_FIDELISATION_GENERAL));
                mySession.Cbdd.SetDescriptionField("Clients", "TypeFidel_cli", "Fidélisation");
            }


            // insertion du stop_text dans parametre_commun si pas déja    
            mySession.ParamsCommuns.GetValueFromParamCommun("stop_text_sms_cli", Names.STOP_TEXT_SMS);


            // V3.1
            if (mySession.ParamsCommuns.GetValueFromParamCommun("duree_valide_badge", "") == "")
            {
                // When the badge validity setting reads back empty, a row with value 0 for all
                // posts is inserted.
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES ('duree_valide_badge', 0, 'ALL')");
            }
            if (mySession.Cbdd.GetColumnDefinition("Clients", "DateValideBadge_cli", null) == null)
            {
                // When the column is first added, each client's badge validity is set to 12 months
                // after the last visit; a last visit in March gives a validity in March of the
                // following year.
                mySession.Cbdd.ExecuteNonQuery("ALTER TABLE Clients ADD DateValideBadge_cli DATETIME");
                mySession.Cbdd.SetDescriptionField("Clients", "DateValideBadge_cli", "Validité Badge");
                strSql = "UPDATE Clients SET DateValideBadge_cli = DATEADD (month, 12, derniere_visite_cli)";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }

            // Only the presence of fidel_courriers is checked. When it is missing, all eight
            // default loyalty parameters are inserted for all posts under the general loyalty
            // type.
            if (!mySession.ParamsCommuns.ExistParam("fidel_courriers"))
            {
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_courriers','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_depense','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_passage','0', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_creation_pts','0', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_depense_sans_palier','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_depense_pts_par_euro','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_pts_vers_euros','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES ('fidel_pts_vers_euros_pts','1', 'ALL', '" + Names.TYPE_FIDELISATION_GENERAL + "')");
            }
        }
    }

}
