/*
 * Updates the database schema, the users, the filters and the local and common settings when the
 * running program version differs from the version recorded in the local setting "maj_wo".
 * AlterConfigOld drives the whole sequence, and the private helpers run in an order it fixes.
 * SetParameter writes the current version into "maj_wo", so the next run takes the early exit. The
 * class keeps its state in static fields: the csInitWO passed to AlterConfigOld (which
 * SetFiltresGenValues reads later), the establishment name read into MachineName, a shared SQL
 * string, and one wait indicator and one message box used by every method. Failures either
 * propagate to AlterConfigOld's catch or are caught and reported locally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;
using AppDataSettingsSpace;
using ControleMessageBox;
using ControleWaitProcess;

namespace BeltaRo
{
    public class ManageConfig
    {
        //initialisation des messageBox
        private static Error _error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
        /// <summary>
        /// Filled from the "Etablissement" setting before the tables are altered, and used as the
        /// default for that key in SetParameter.
        /// </summary>
        public static string MachineName = "";
        public static string strSql = "";
        public static bool udpdate_etablissement = false;
        private static ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();
        private static ControleWaitProcess.ControleWaitProcess ctlWaitProcess = new ControleWaitProcess.ControleWaitProcess();

        /// <summary>
        /// Set at the start of AlterConfigOld and read by SetFiltresGenValues, so that method must
        /// run only after AlterConfigOld has assigned it.
        /// </summary>
        private static csInitWO _init_wo;

        /// <summary>
        /// Modifie la configuration
        /// </summary>
        public static void AlterConfigOld(csInitWO InitWO = null, bool ForceAlter = false)
        {
            try
            {
                // The wait indicator stays visible during the whole update. The finally block
                // hides it even after an early return.
                ctlWaitProcess.Init();
                ctlWaitProcess.ShowMe("Mise à jour des tables");

                _init_wo = InitWO;
                // A default csInitWO is used when none is passed, so _init_wo is never null later
                // in the method.
                if (_init_wo == null) _init_wo = new csInitWO();

                //On efface d'abord le répertoire LOG
                if (Directory.Exists(Names.LOG_FILE_DIRECTORY_WO)) Directory.Delete(Names.LOG_FILE_DIRECTORY_WO, true);

                //On RECUPERE DONC TOUT 
                string s_etab = mySession.Conf.LocalSettings.GetParameter("Etablissement", "");
                // The code treats a null return as a missing key and falls back to the local
                // machine name.
                if (s_etab == null)
                {
                    s_etab = Environment.MachineName;  // ON RECUPERE LE NOM DE LA MACHINE LOCALE
                    mySession.Conf.LocalSettings.SetParameter("Etablissement", s_etab);
                }

                // On recupère les MAJ de la table "parametres_communs"
                SetMajInConfig();

                string programVersion = Application.ProductVersion;
                string configMajWo = mySession.Conf.LocalSettings.GetParameter("maj_wo", "");
                int NumberOfRows = 0;

                // Supprime les doublons qui auraient pu se créer (création à deux postes simultanés souvent)
                NumberOfRows = mySession.Common.DeleteDoublonsHistoriques();
                NumberOfRows = mySession.Common.DeleteDoublonsCheques();


                // On ne fait la mise à jour que si c'est une mise à jour

                if (programVersion == configMajWo )
                {
                    // On vérifie que la conf locale possède bien la liste des "visibilité de champs"
                    if (mySession.Conf.LocalSettings.GetParameter("champs_visibles", "") == null)
                        SetParameter();
                    return; // On ne modifie pas les tables car WO de la machine = WO de la base
                }


                /// ====================== On affecte les valeurs depuis les packs de wo *****************************
                ///

                MachineName = mySession.Conf.LocalSettings.GetParameter("Etablissement", "");
                //On mets les noms de tables modifiées dans le fichier GLOBAL
                AlterBaseTelronor.InitTableConfig();
                // ON MODIFIE LES TABLES
                bool bTableSuceesAltered = (AlterBaseTelronor.AlterTables(MachineName));


                // A CE STADE, POUR UTILISER, WO DOIT DEMANDER LES MAJ (OU LES PROPOSER)


                SetParameter();

                //Bidouilles spécifique !
                AlterBaseTelronor.CreateTableChequesAutresEtab();
                AlterBaseTelronor.CreateCampagneTableRetours();

                
                // When AlterTables reports failure, the settings are saved and the version shown,
                // and every later step is skipped: hardware info, users, fields, filters and
                // shortcut.
                if (!bTableSuceesAltered)
                {
                    mySession.Conf.SaveLocalSettingsInTable();
                    ctlWaitProcess.HideMe();
                    ctlMessageBox.ShowMessage("Version WO = [" + mySession.Conf.LocalSettings.GetParameter("maj_wo", "") + "]", "MISE A JOUR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                Hardware hw_mem = new Hardware();
                hw_mem.SetSystemConfiguration();

                
                csConfiguration config = new csConfiguration();

                // Client machines stop here after saving. Only server or standalone machines
                // create users, fields, tables and filters.
                if (config.TypePoste == tpPoste.Client) // Si le poste est un client => on sort
                {
                    mySession.Conf.SaveLocalSettingsInTable();
                    return;
                }

                // ********  A CE STADE MOT DE PASSE NON CRYPTé EN BASE ********

                CreatUsers();

                // CreateWeFields rethrows wrapped exceptions, which stop every following step.
                CreateWeFields();

                AlterBaseTelronor.CreateViewClientsHistoriques();

                AlterBaseTelronor.CreateTabelCadeaux();
                AlterBaseTelronor.CreateIdsParentsEnfants();
                AlterBaseTelronor.CreateCodePostalTable();
                AlterBaseTelronor.CreateClientDeletedTable();
                AlterBaseTelronor.CreateCampagneTable();
                AlterBaseTelronor.UpdateCiviliteTable();

                
                //Par sécurité, on supprime les anciennes photos dans les tables concernées
                AlterBaseTelronor.DeletePhotoInTable();
                //On ajoute la table historiqueAutrePv a tout les etablissements
                AlterBaseTelronor.CreatHistoriqueAutrePV();
                //On supprime les fidélisations générales lorsqu'il y en a plus de une de paramétrée
                DeleteFidelGen();

                // Crée le client quand il rentre par un écran extérieur wo
                CreateClientRetourCourrierChéquiers();

                ManageConfig.SetWoShortCut();
                // Reads _init_wo.Web, so it depends on the assignment made at the top of this
                // method.
                SetFiltresGenValues();

                // The settings are saved once at the end, after all the steps above have changed
                // them.
                mySession.Conf.SaveLocalSettingsInTable();

                ctlWaitProcess.HideMe();
                ctlMessageBox.ShowMessage("Version WO = [" + mySession.Conf.LocalSettings.GetParameter("maj_wo", "") + "]", "MISE A JOUR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown to the user and logged. The update
                // is not retried, and "maj_wo" may already hold the new version.
                ctlWaitProcess.HideMe();
                ctlMessageBox.ShowMessage("Erreur à la modification des tables : " + mySession.Error.GetFullErrorMessage(ex), "MISE A JOUR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("ManageConfig.AlterConfig", ex, false);
            }
            finally
            {
                ctlWaitProcess.HideMe();
            }
        }

        /// <summary>
        /// Removes the general loyalty type from a configuration table once two or more other types
        /// are set up there. It asks first when clients still use the general type. An empty IdEtab
        /// targets the common tables, and any other value targets the "Conf_" and "Clients_" tables
        /// with that suffix.
        /// </summary>
        public static void DeleteFidelGen(string IdEtab = "")// "IdEtab" = Id dans la table "Config" pas l'id de la table vitrine
        {
            try
            {
                // "-1" means there is no establishment to process.
                if (IdEtab == "-1") return;

                string tableConfig = "parametres_communs";
                string tableClients = "Clients";
                if (IdEtab != "")
                {
                    tableConfig = "Conf_" + IdEtab;
                    tableClients = "Clients_" + IdEtab;
                }
                // Nothing to do unless a general-type row exists.
                string strSql = "SELECT TOP 1 * FROM " + tableConfig + " WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";
                if (!mySession.Cbdd.ExistRow(strSql)) return;

                // Il y a deux types de fidélisation c'est à dire deux autres que la "générale" (à zéro)
                strSql = "SELECT COUNT (*) FROM " + tableConfig + " WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                DataRowCollection _dataRow = mySession.Cbdd.GetDataRows(strSql);
                if (_dataRow.Count > 2)
                {
                    // Counts the clients still on the general type, leaving out the one badge
                    // excluded here.
                    strSql = "SELECT * FROM " + tableClients + " WHERE TypeFidel_cli = '" + Names.TYPE_FIDELISATION_GENERAL + "' AND badge_cli <> '9000000000001'";
                    DataRowCollection _dataRow2 = mySession.Cbdd.GetDataRows(strSql);
                    if (_dataRow2 != null && _dataRow2.Count > 0)
                    {
                        // Answering No keeps the general type. When no client uses it, the
                        // deletion happens without asking.
                        if (ctlMessageBox.ShowMessage(_dataRow2.Count.ToString() + " clients pour cet établissement ont une fidélisation générale alors qu'une multi fidélisation est paramétrée !" + Environment.NewLine + "Voulez-vous supprimer la fidélisation générale ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            return;
                    }

                    strSql = "DELETE FROM " + tableConfig + " WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
            }
            catch { }
        }
        /// <summary>
        /// On peut effectuer des maj dans la table Parametres_communs
        /// </summary>
        private static void SetMajInConfig()
        {
            try
            {
                strSql = "SELECT * FROM parametres_communs WHERE nom_param LIKE 'MAJ-%' ORDER BY nom_param";
                DataRowCollection _dataRow = mySession.Cbdd.GetDataRows(strSql);
                if (_dataRow != null)
                {
                    // The rows come sorted by name. The settings are written one key at a time,
                    // and a later row with the same key overwrites an earlier one.
                    foreach (DataRow row in _dataRow)
                    {
                        mySession.Conf.LocalSettings.SetParameter(row["nom_param"].ToString(), row["str_param"].ToString());
                    }
                }

                // on met la date du fichier "MAJ-WeaponOffice.exe" dans la config WO
                string majName = "MAJ-WeaponOffice.exe";
                string majConfig = mySession.Conf.LocalSettings.GetParameter(majName, "");
                // The code treats null as "not yet in the local settings".
                if (majConfig == null)
                {
                    string strDateWo = mySession.ParamsCommuns.GetValueFromParamPoste(majName, mySession.Conf.Poste);
                    // When the common parameter for this machine is empty, the creation time of
                    // the executable in the startup folder is used as the date.
                    if (strDateWo == "")
                    {
                        FileInfo fi = new FileInfo(Application.StartupPath + "\\WeaponOffice.exe");
                        strDateWo = fi.CreationTime.ToShortDateString() + " " + fi.CreationTime.ToShortTimeString();
                    }
                    // The same date is written to the common parameters for this machine and to
                    // the local settings, so the next start finds it locally and skips this block.
                    mySession.ParamsCommuns.SetValueToParamCommun(majName, strDateWo, mySession.Conf.Poste);
                    mySession.Conf.LocalSettings.SetParameter(majName, strDateWo);
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("SetMajInConfig", ex, false);
            }

        }
        /// <summary>
        /// Modifie les requêtes dans les filtres si elles ont changées
        /// (permet de les changer de façon incrémentielle)
        /// </summary>
        private static void SetFiltre(string Des, string Sql)
        {
            try
            {
                string strSql = "SELECT * FROM Filtres WHERE nom_filtre = '" + Des + "'";
                if (mySession.Cbdd.ExistRow(strSql))
                {
                    strSql = "DELETE FROM Filtres WHERE nom_filtre = '" + Des + "'";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                // The value returned by SqlText is placed without added quotes in both sql_filtre
                // and sql_text.
                Sql = mySession.Cbdd.SqlText(Sql, 0);
                strSql = "INSERT INTO filtres(nom_filtre, sql_filtre, sql_text, mod_filtre) VALUES('" + Des + "', " + Sql + ", " + Sql + ", 0)";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                // Errors are only shown, so the caller continues with the next filter.
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void SetFiltresWebValues()
        {
            SetFiltre("Clients WO", "WHERE web_cnil_cli IS NULL");
            SetFiltre("Clients WEB", "WHERE web_cnil_cli IS NOT NULL");
            SetFiltre("Clients WEB sans badge", "WHERE web_cnil_cli IS NOT NULL AND (badge_cli IS NULL OR LEN (badge_cli) = 0)");
            // LEN(badge_cli) > 10 is the only badge test here. A badge of ten characters or fewer
            // counts in neither of the last two filters.
            SetFiltre("Clients WEB avec badge", "WHERE web_cnil_cli IS NOT NULL AND LEN (badge_cli) > 10");
        }

        private static void SetFiltresGenValues()
        {
            // Adds the web client filters only when the csInitWO given to AlterConfigOld has Web
            // set.
            if (_init_wo.Web)
                SetFiltresWebValues();
            string ValideAdresse = "WHERE npai_cli = 0 AND nom_cli <> '' AND (adresse_cli <> '' OR adresse_2_cli <> '') AND ville_cli <> '' AND cp_cli <> ''";
            SetFiltre("Adresses valides", ValideAdresse);
            SetFiltre("Adresses NPAI", "WHERE npai_cli = 1");
            // This is the valid-address condition negated without the npai_cli test. The next
            // filter negates the full condition, so it also catches NPAI addresses.
            SetFiltre("Adresses incorrectes", "WHERE NOT (nom_cli <> '' AND (adresse_cli <> '' OR adresse_2_cli <> '') AND ville_cli <> '' AND cp_cli <> '')");
            SetFiltre("Adresses NPAI & incorrectes", "WHERE NOT (npai_cli = 0 AND nom_cli <> '' AND (adresse_cli <> '' OR adresse_2_cli <> '') AND ville_cli <> '' AND cp_cli <> '')");
            SetFiltre("Téléphones valides", "WHERE gsm_invalide_cli = 0  AND stop_sms_cli <> 1 AND gsm_cli <> '' AND gsm_cli IS NOT NULL");
            SetFiltre("Téléphones invalides", "WHERE gsm_invalide_cli = 1");
            SetFiltre("Téléphones incorrects", "WHERE NOT (gsm_cli <> '' AND gsm_cli IS NOT NULL)");
            SetFiltre("Téléphones invalides & incorrects", "WHERE NOT (gsm_invalide_cli = 0  AND gsm_cli <> '' AND gsm_cli IS NOT NULL)");
        }

        /// <summary>
        /// Met à jour la table users
        /// </summary>
        private static void CreatUsers()
        {
            string strSql;

            ColumnDefinition column = mySession.Cbdd.GetColumnDefinition("Utilisateurs", "mode_admin");
            if (column == null)
            {
                strSql = "ALTER TABLE Utilisateurs ADD mode_admin BIT DEFAULT 0";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }

            column = mySession.Cbdd.GetColumnDefinition("Utilisateurs", "mode_normal");
            if (column == null)
            {
                strSql = "ALTER TABLE Utilisateurs ADD mode_normal BIT DEFAULT 0";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }

            column = mySession.Cbdd.GetColumnDefinition("Utilisateurs", "mode_borne");
            if (column == null)
            {
                strSql = "ALTER TABLE Utilisateurs ADD mode_borne BIT DEFAULT 0";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }

            User utl = new User("admin", false);
            // A non-null UserName is taken to mean an "admin" user was found.
            if (utl.UserName != null)
            {
                // Deletes by password hash, not by user name, so every row with that hash is
                // removed.
                strSql = "DELETE FROM Utilisateurs where pass_user = '" + new Crypt().GenerateMD5("admin") + "'";
                mySession.Cbdd.ExecuteNonQuery(strSql);
            }

            // Création des utilisateurs
            User.CreateUser("Administrateur", "<ADMIN_PASSWORD>", User.TypeUtilisateur.Administrateur);
            User.CreateUser("Utilisateur", "12345", User.TypeUtilisateur.Normal);
            User.CreateUser("Caisse", "caisse", User.TypeUtilisateur.Caissier);
            User.CreateUser("Borne", "borne", User.TypeUtilisateur.Borne);
            User.CreateUser("SUPPORT", "<SUPPORT_PASSWORD>", User.TypeUtilisateur.Administrateur);


        }


        /// <summary>
        /// Créé les champs Weafield si ils n'exitent pas
        /// </summary>
        private static void CreateWeFields()
        {
            try
            {
                string strSql;
                ColumnDefinition column = mySession.Cbdd.GetColumnDefinition("Clients", "web_password_cli");
                if (column == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_password_cli VARCHAR(100) DEFAULT NULL";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                else
                    if (column.ColumnLength < 50)
                    {
                        strSql = "ALTER TABLE Clients ALTER COLUMN web_password_cli VARCHAR (100)";
                        mySession.Cbdd.ExecuteNonQuery(strSql);
                    }
                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_sync_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_sync_cli BIT NOT NULL DEFAULT 0";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                // Confirmé WEB
                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_status_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_status_cli VARCHAR(20) DEFAULT NULL";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                    mySession.Cbdd.SetDescriptionField("Clients", "web_status_cli", "Confirmé WEB");
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_cnil_cli") == null)
                {
                    // Client WEB
                    strSql = "ALTER TABLE Clients ADD web_cnil_cli VARCHAR(20) DEFAULT NULL";
                    mySession.Cbdd.SetDescriptionField("Clients", "web_cnil_cli", "Client WEB");
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_sent_mail_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_sent_mail_cli BIT NOT NULL DEFAULT 0";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_deleted_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_deleted_cli BIT NOT NULL DEFAULT 0";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_date_deleted_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_date_deleted_cli DATETIME NULL";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }

                // Visite WEB
                if (mySession.Cbdd.GetColumnDefinition("Clients", "web_date_visite_cli") == null)
                {
                    strSql = "ALTER TABLE Clients ADD web_date_visite_cli DATETIME NULL";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                    mySession.Cbdd.SetDescriptionField("Clients", "web_date_visite_cli", "Visite WEB");
                }
            }
            catch (Exception ex)
            {
                // Wrapping the exception and rethrowing it stops the rest of AlterConfigOld.
                throw new Exception("CreateWeFields", ex);
            }
        }

        /// <summary>
        /// Creates the client that holds the configured returned-mail badge when no client has that
        /// badge yet. need_sync_cli is set to 1 on the new row.
        /// </summary>
        private static void CreateClientRetourCourrierChéquiers()
        {
            csConfiguration config = new csConfiguration();

            // SqlText turns the badge into the literal used both in the lookup and in the insert.
            string bdg_WO_retour_courrier = mySession.Cbdd.SqlText(WO.BadgeRetourCourrierChéquiers);
            string strSql = "SELECT id_cli FROM Clients WHERE badge_cli = " + bdg_WO_retour_courrier;
            if (mySession.Cbdd.ExistRow(strSql)) return;

            strSql = "INSERT INTO Clients (nom_cli, prenom_cli, badge_cli, need_sync_cli) VALUES ('COMPTE RETOUR COURRIERS', '-----------', " + bdg_WO_retour_courrier + ", 1)";
            mySession.Cbdd.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// Sets negative balances and negative points to zero. The two updates run separately, and
        /// neither one is undone if the other fails.
        /// </summary>
        public static void RazPointsSoldes()
        {

            mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0;");
            mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET points_cli = 0 WHERE points_cli < 0;");
        }

        /// <summary>
        /// Le dernier valeurs par défaut que l'on va mettre dans la table des serveurs
        /// </summary>
        private static void SetParameter()
        {
            try
            {

                mySession.Conf.LocalSettings.SetParameter("maj_wo", Application.ProductVersion);
                // From here on, each GetParameter call passes the key's default and discards the
                // return value.
                mySession.Conf.LocalSettings.GetParameter("Etablissement", MachineName);
                mySession.Conf.LocalSettings.GetParameter("type_fidelisation_associee", Names.TYPE_FIDELISATION_GENERAL);

                mySession.Conf.LocalSettings.GetParameter("tactile", "0");
                mySession.Conf.LocalSettings.GetParameter("soundex", "1");
                mySession.Conf.LocalSettings.GetParameter("afficher_fiche_cli_on_scan", "0");
                mySession.Conf.LocalSettings.GetParameter("simuler_badge", "1");
                mySession.Conf.LocalSettings.GetParameter("alerte_montant", "100");
                mySession.Conf.LocalSettings.GetParameter("auto_close_fidel", "30");
                mySession.Conf.LocalSettings.GetParameter("auto_close_confirm", "2");

                mySession.Conf.LocalSettings.GetParameter("doit_fideliser", "1");
                mySession.Conf.LocalSettings.GetParameter("doit_fideliser_rapide", "1");

                mySession.Conf.LocalSettings.GetParameter("cnil_affichier_client", "1");
                mySession.Conf.LocalSettings.GetParameter("cnil_fideliser", "0");
                mySession.Conf.LocalSettings.GetParameter("cnil_prendre_photo", "0");

                mySession.Conf.LocalSettings.GetParameter("alerte_infos", "1");

                mySession.Conf.LocalSettings.GetParameter("ordre_colonnes", "");
                mySession.Conf.LocalSettings.GetParameter("ClientSettingsProvider.ServiceUri", "");
                mySession.Conf.LocalSettings.GetParameter("champs_visibles", "derniere_visite_cli,nom_cli,prenom_cli,adresse_cli,cp_cli,ville_cli,solde_cli,points_cli");
                mySession.Conf.LocalSettings.GetParameter("VPN", "0");

                mySession.Conf.LocalSettings.GetParameter("is_server", "0");
                mySession.Conf.LocalSettings.GetParameter("is_client", "0");
                mySession.Conf.LocalSettings.GetParameter("is_standalone", "1");

                // Enlève le "MSSQL$" si il est dans le lbile de "l'instance" SqlServer
                string inst = mySession.Conf.LocalSettings.GetParameter("SqlServerName", "SQLEXPECO");
                // Strips the service prefix from the instance name: "MSSQL$SQLEXPECO" becomes
                // "SQLEXPECO". A name without the prefix is stored unchanged.
                inst = inst.Replace("MSSQL$", "");
                mySession.Conf.LocalSettings.SetParameter("SqlServerName", inst);

                mySession.Conf.LocalSettings.GetParameter("delai_backup", "24");
                mySession.Conf.LocalSettings.GetParameter("must_backup", "0");

                mySession.Conf.LocalSettings.GetParameter("sync_up", "0");
                mySession.Conf.LocalSettings.GetParameter("sync_dn", "0");
                mySession.Conf.LocalSettings.GetParameter("multi_base", "0");

                mySession.Conf.LocalSettings.GetParameter("SqlDataSource", "127.0.0.1,12345");
                mySession.Conf.LocalSettings.GetParameter("SqlDataBase", "telroNor");
                mySession.Conf.LocalSettings.GetParameter("SqlUser", "sa");
                mySession.Conf.LocalSettings.GetParameter("SqlPwd", "<SQL_PASSWORD>");
                mySession.Conf.LocalSettings.GetParameter("SqlTimeOut", "30");

                // STAORE
                mySession.Cbdd.ExecuteNonQuery("delete from parametres_communs where nom_param like 'app_%' and Poste = 'ALL'");

                mySession.Conf.LocalSettings.GetParameter("app_close_hour", "6");
                mySession.Conf.LocalSettings.GetParameter("app_run_hour", "7");

                string couleurPPYellow = System.Drawing.Color.LemonChiffon.ToString();
                // Colours are stored as ARGB integers in string form and written only when the
                // parameter is empty, so values already set are kept.
                if (mySession.ParamsCommuns.GetValueFromParamCommun("thm_couleur_tactile_couleur_fidelisation") == "") mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_tactile_couleur_fidelisation", System.Drawing.Color.White.ToArgb().ToString());
                if (mySession.ParamsCommuns.GetValueFromParamCommun("thm_couleur_tactile_couleur_confirmation") == "") mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_tactile_couleur_confirmation", System.Drawing.Color.LemonChiffon.ToArgb().ToString());
                
                // The four theme keys are seeded together, only when "thm_font" is empty. The
                // other three are not checked on their own.
                if (mySession.ParamsCommuns.GetValueFromParamCommun("thm_font") == "")
                {
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_font", "Arial;9,75;Bold");
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur", "-1775119");
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_fond", "-1247745");
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_texte", "-16776961");
                }
                if (mySession.ParamsCommuns.GetValueFromParamCommun("thm_couleur_web") == "")
                {
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_web", "-4980813"); // Encadrés
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_fond_web", "-786456"); // Fond général
                    mySession.ParamsCommuns.SetValueToParamCommun("thm_couleur_texte_web", "-16760768");// Texte
                }
                // Each required-field flag is set only when empty, so existing choices are kept.
                if (mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_adresse") == "") mySession.ParamsCommuns.SetValueToParamCommun("cmpobl_adresse", "1");
                if (mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_naissance") == "") mySession.ParamsCommuns.SetValueToParamCommun("cmpobl_naissance", "0");
                if (mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_fete") == "") mySession.ParamsCommuns.SetValueToParamCommun("cmpobl_fete", "0");
                if (mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_gsm") == "") mySession.ParamsCommuns.SetValueToParamCommun("cmpobl_gsm", "1");
                if (mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_mail") == "") mySession.ParamsCommuns.SetValueToParamCommun("cmpobl_mail", "0");

            }
            catch (Exception ex)
            {
                // Any failure is wrapped and rethrown, which stops AlterConfigOld at its caller.
                throw (new Exception("Erreur SetParameter", ex));
            }

        }
        /// <summary>
        /// Permet de creéer le raccoucci wo pour la machine si on en a besoin
        /// </summary>
        private static void SetWoShortCut()
        {
            //Ecrit la clé si besoin
            string reg = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
            // Windows reads HKCU\...\Run at user logon. The value named WeaponOffice is paired
            // with the current executable path.
            mySession.RegEdit.GetKeyValue(Microsoft.Win32.Registry.CurrentUser, reg, "WeaponOffice", Application.ExecutablePath);

        }

    }
}
