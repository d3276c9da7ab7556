/*
 * Static helpers for the client base. They recompute balances and points from the history table,
 * build client search queries with standard exclusion filters, and load loyalty types into a combo
 * box. They also schedule the application's daily run, delete or export client records, and format
 * decimals and file names. Everything goes through the shared mySession database and settings
 * objects, and prompts and results are shown through one static message box. The Where* helpers
 * return SQL fragments that RechercherClients and DeleteListeClients append to clauses supplied by
 * the caller. The static WhereEtablissement, when non-empty, restricts every search built by
 * RechercherClients.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32.TaskScheduler;

namespace BeltaRo
{
    public enum TypeCaisse { Fidelisation, FicheClient };
    /// <summary>
    /// Enum contenu dans le code barre
    /// </summary>
    public enum TypeCodeBarre
    {
        /// <summary>
        ///Code barre normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Code barre special ADO,ACOMP
        /// </summary>
        Special = 1,
        /// <summary>
        /// A Supprimer
        /// </summary>
        Npai = 2,
        /// <summary>
        /// Le code barre chèque
        /// </summary>
        Cheque = 3,
        /// <summary>
        /// Code barre CNIL
        /// </summary>
        Cnil = 4,
        /// <summary>
        /// Le cb des courriers retours cheques fidelités non apures
        /// </summary>
        CourrierChequier = 5,
        /// <summary>
        /// BC cheque autre point de vente
        /// </summary>
        AutrePv = 6,
        /// <summary>
        /// Cb inconnu
        /// </summary>
        Unknwown = 7,
        /// <summary>
        /// Parrainage
        /// </summary>
        Parrainage = 8,
        /// <summary>
        /// CB campagne web
        /// </summary>
        CampagneWeb = 9,
        /// <summary>
        /// Le cb des courriers de prospection
        /// </summary>
        CourrierProspect = 10,
        /// <summary>
        /// Le cb des courriers retours cheques prospection non apures
        /// </summary>
        CourrierChequierProspect = 11,
        /// <summary>
        /// Le cb contient du text, mais ne correspond à rien
        /// </summary>
        Text = 12,
        /// <summary>
        /// CB CNIL via le web
        /// </summary>
        WebCnil = 13,
        /// <summary>
        /// Carte professionnel de santé
        /// </summary>
        ProSante = 14,
        /// <summary>
        /// Bon d'achat
        /// </summary>
        BonsDAchat = 15,
        /// <summary>
        /// Client sans badge
        /// </summary>
        SansBadge = 16,
        /// <summary>
        /// Cartes EAN d'autres enseignes et codes rendus à la caisse
        /// </summary>
        EAN8 = 18, Frequence = 19, FideliteExterne = 20, PriceMinister = 23, CHEQUIER_CNIL = 24,
        /// <summary>
        /// These aliases reuse existing values: AUTRE_PV_WO and Internet equal AutrePv (6),
        /// NON_DEFINI equals Unknwown (7), CHEQUIER equals Cheque (3), and CHEQUIER_RISTOURNE
        /// equals Cnil (4). Interne, EAN13 and Code_Badge_Normal all equal Normal (0).
        /// </summary>
        AUTRE_PV_WO = AutrePv, NON_DEFINI = Unknwown, CHEQUIER = Cheque, CHEQUIER_RISTOURNE = Cnil,
        // interface caisse : carte de l'établissement, carte d'un autre point de vente
        Interne = Normal, EAN13 = Normal, Internet = AutrePv, Code_Badge_Normal = Normal
    }

    public class WO
    {

        /// <summary>
        /// Recomputes each client's balance from the history table. The balance is the sum of
        /// valeur_his times the point coefficient, minus the non-manual cheques. With RAZ, whole
        /// multiples of valCheque are written off through a type 30 compensation row. The remaining
        /// balance and the derived points are stored on the client. A null client means every
        /// client. Returns the concatenated SQL that was executed, or null on cancel, no data, a
        /// bad coefficient or an error.
        /// </summary>
        public static string MajSoldes(Control FrmOrg, Client client, float valCheque, float valPoint, bool RAZ, SqlConnection Conn)
        {

            #region Traitement
            if (client == null)
            {
                // Code -1 is the marker for "all clients" and turns off every per-client filter
                // below.
                client = new Client(true);
                client.Code = -1;
            }

            // Checked before the confirmation and the try block, so these early returns never
            // change the cursor.
            if (RAZ && valCheque == 0)
            {
                ctlMessageBox.ShowMessage("Veuillez entrer le montant du chèque", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            if (ctlMessageBox.ShowMessage("Etes-vous sur de vouloir mettre à jour les soldes et les points ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return null;

            try
            {
                FrmOrg.Cursor = Cursors.WaitCursor;

                // This runs across every client even when only one is targeted, and before the
                // sums are read, so those rows never count.
                string sql = "DELETE FROM historique WHERE valeur_his > 10000";
                mySession.Cbdd.ExecuteNonQuery(sql);

                //on recupere tout les clients à partir de l'historique puis on recalcul les points pour chaque client en fonction des nouveaux parametres
                sql = "SELECT client_his, SUM (valeur_his) AS SumHis FROM historique WHERE valeur_his IS NOT NULL AND hide_media = 0 "
                     + (client.Code != -1 ? "AND client_his = " + client.Code.ToString() : "")
                     + " GROUP BY client_his";

                // Each row holds one client id and that client's summed valeur_his; rows with
                // hide_media set or a NULL value are left out of the sum.
                DataRowCollection DT = mySession.Cbdd.GetDataRows(sql);
                if (DT == null || DT.Count == 0)
                {
                    ctlMessageBox.ShowMessage("Aucun client n'a besoin de synchronisation", "Mise à jour", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }

                // Only the first fidelity programme supplies the points-to-euros setting; when it
                // is off, the coefficient stays 1.
                bool exchange_val_pts = mySession.AllFidelites[0].IsPointsVersEuros;
                float val_pts = 1;
                float solde = 0;
                int pts = 0;
                float solde_total = 0;
                float solde_cheque = 0;
                float val_compens = 0;
                string sqlUpdate = "";

                if (exchange_val_pts)
                {
                    string tt_pts = mySession.AllFidelites[0].PointsVersEuros.ToString();

                    // The coefficient is normalised to the current culture's decimal separator so
                    // that float.TryParse accepts either '.' or ','.
                    tt_pts = BeltaRo.WO.SetDecimalSeparator(tt_pts);

                    if (!float.TryParse(tt_pts, out val_pts))
                    {
                        ctlMessageBox.ShowMessage("Le coéficient de conversion Points->Solde est incorrect", "Mise à jour", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    }
                }

                if (!RAZ)
                {

                    // Without RAZ, the existing compensation rows (type 30) are removed, for the
                    // target client or for all clients.
                    sql = "DELETE FROM historique WHERE type_his = 30"; if (client.Code != -1) sql += " AND client_his = " + client.Code.ToString();

                    mySession.Cbdd.ExecuteNonQuery(sql);

                }

                //on s'occupes d'abord des points car ceux ci ne l'on pas recalculé depuis longtemps pour certains on pourrais avoir plus de solde car limitation  : 250points=> 50€
                //les anciens pts sont  en important l'historique on peut avoir des points>250 tt en ayant un solde <50€
                if (valPoint != 0)
                {
                    // A non-zero valPoint replaces the configured coefficient for the whole run,
                    // including the per-client computation below.
                    val_pts = valPoint;

                    // Four decimals with a forced dot, so 0.2 becomes "0.2000" in the SQL whatever
                    // the culture.
                    string points_increment = (valPoint).ToString("0.0000").Replace(",", ".");
                    // Type 2 rows (spending) get solde_his recomputed as value times coefficient
                    // and their description text rebuilt. The next statement does the same for
                    // type 0 rows (points at creation).
                    sql = "update historique set valeur_point_his = " + points_increment + ", solde_his = valeur_his * " + points_increment + ", infos_his = '+' + CONVERT (varchar, valeur_his) + '€ dépensés : +' + CONVERT (varchar, valeur_his) + ' points, +' + CONVERT (varchar, (valeur_his * " + points_increment + ")) + '€' WHERE type_his = 2" + (client.Code != -1 ? " AND client_his = " + client.Code.ToString() : "");
                    mySession.Cbdd.ExecuteNonQuery(sql);

                    sql = "update historique set valeur_point_his = " + points_increment + ", solde_his = valeur_his * " + points_increment + ", infos_his = CONVERT (varchar, valeur_his) + ' points à la création, +' + CONVERT (varchar, (valeur_his * " + points_increment + ")) + '€' WHERE type_his = 0" + (client.Code != -1 ? " AND client_his = " + client.Code.ToString() : "");
                    mySession.Cbdd.ExecuteNonQuery(sql);

                }

                foreach (DataRow dr in DT)
                {
                    string cli = dr["client_his"].ToString();

                    // A sum that does not parse skips that client entirely, so its record is not
                    // updated.
                    if (!float.TryParse(dr["SumHis"].ToString(), out solde)) continue;
                    solde = solde * val_pts;

                    if (solde > 0)
                    {
                        solde_cheque = 0;
                        // Only cheques with campagne_manuelle_chq = 0 are deducted from the earned
                        // balance.
                        sql = "SELECT valeur_chq FROM cheques WHERE valeur_chq IS NOT NULL AND campagne_manuelle_chq = 0 AND client_chq = " + cli;
                        DataRowCollection DTC = mySession.Cbdd.GetDataRows(sql);

                        if (DTC != null)
                        {
                            foreach (DataRow r in DTC)
                            {
                                float v = 0;
                                if (!float.TryParse(SetDecimalSeparator(r["valeur_chq"].ToString()), out v)) continue;
                                solde_cheque += v;
                            }
                        }

                        solde_total = solde;
                        solde -= solde_cheque;

                        // Worked example: a sum of 300 at 0.2 gives 60, and 15 in cheques leaves
                        // 45. With valCheque 10, 45 % 10 leaves a balance of 5, and val_compens
                        // becomes -(45 - 5) = -40.
                        if (RAZ && valCheque > 0 && solde >= valCheque)
                        {
                            val_compens = solde;
                            solde %= valCheque;
                            val_compens -= solde;
                            val_compens *= -1;
                            // The compensation row stores the negative amount in valeur_his and
                            // the remaining balance in solde_his. The same statement is executed
                            // and appended to the returned script.
                            sql = "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his, valeur_point_his, user_his, poste_his) VALUES(" + cli.ToString() + ", " + mySession.Cbdd.SqlDateToSql(DateTime.Now)
                                        + ", 30, " + mySession.Cbdd.SqlText(val_compens.ToString() + "€ : Compensation")
                                        + ", " + mySession.Cbdd.SqlDouble(val_compens) + "," + mySession.Cbdd.SqlDouble(solde)
                                        + "," + mySession.Cbdd.SqlDouble(val_pts) + ", 'Compensation', 'Poste');" + Environment.NewLine;
                            mySession.Cbdd.ExecuteNonQuery(sql);
                            sqlUpdate += sql;
                        }

                        // The clamp also covers cheques exceeding the earned amount. It lies
                        // inside the positive branch, so a zero or negative sum keeps its product
                        // as is.
                        if (solde < 0)
                    {
                        solde = 0;
                    }

                    }
                    // Convert.ToInt32 rounds to the nearest integer with ties to even; continuing
                    // the example, 5 / 0.2 gives 25 points.
                    pts = Convert.ToInt32(solde / val_pts);

                    // The balance is formatted with two decimals and a dot. need_sync_cli = 1
                    // flags the record for synchronisation.
                    sql = "UPDATE clients SET solde_cli = " + solde.ToString("0.00").Replace(",", ".") + ", points_cli = " + pts.ToString() + ", need_sync_cli = 1 WHERE id_cli = " + cli + ";" + Environment.NewLine;
                    sqlUpdate += sql;

                    mySession.Cbdd.ExecuteNonQuery(sql);
                }

                sql = "";
                // For a single client the loop ran once, so these figures are that client's.
                // solde_total and the cheque figure stay 0 when that client's balance was not
                // positive.
                if (client.Code == -1)
                    sql = "La mise à jour des soldes s'est bien terminée.";
                else
                    sql = "La mise à jour des soldes s'est bien terminée  " + Environment.NewLine + "Solde Total = " + solde_total.ToString("0.00")
                            + Environment.NewLine + "Solde = " + solde.ToString("0.00") + Environment.NewLine + "Points = " + pts + Environment.NewLine + "Compensation = " + val_compens + Environment.NewLine + "Chèques = " + solde_cheque.ToString("0.00");

                ctlMessageBox.ShowMessage(sql, "Mise à jour", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return sqlUpdate;

            }
            catch (Exception ex)

            {
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                BeltaRo.Error error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
                error.WriteError("MajSoldes", ex, false);
                return null;
            }
            finally
            {
                // Restores the cursor on every path through the try, including errors and early
                // returns inside it.
                FrmOrg.Cursor = Cursors.Default;
            }
            #endregion
        }

        /// <summary>
        /// Holds the suffix exactly as the caller passed it, before the semicolon trim and the
        /// exclusion filters.
        /// </summary>
        public static string LastRequest = "";
        /// <summary>
        /// Empty means no establishment restriction; otherwise RechercherClients appends it as an
        /// extra condition.
        /// </summary>
        public static string WhereEtablissement = "";
        /// <summary>
        /// One message box instance shared by every method of the class.
        /// </summary>
        static ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        /// <summary>
        /// rechercher un client, si prefixeafterselect est renseigné il doit avoir la forme "prefixe." (avec un point à la fin)
        /// </summary>
        public static string RechercherClients(string PrefixeAfterSelect, string Suffixe, ref DataTable dt, bool _forceAllJoin, bool _forceAllCols, string OrderBy = "")
        {
            try
            {
                // Filled in by RechercherClients before any processing, so it is set even when the
                // query later fails.
                LastRequest = Suffixe;

                if (Suffixe.EndsWith(";"))
                    Suffixe = Suffixe.Substring(0, Suffixe.Length - 1);


                // The "where" test is a case-insensitive substring check on the whole suffix.
                // Example: "WHERE nom_cli LIKE 'A%';" becomes "WHERE nom_cli LIKE 'A%' AND
                // ((CLI.badge_cli IS NULL OR ...) AND (CLI.web_deleted_cli = 0))".
                if (Suffixe.ToLower().Contains("where")) Suffixe = Suffixe + " AND " + WhereClientExcept("CLI"); else Suffixe = Suffixe + " WHERE " + WhereClientExcept("CLI");
                if (WhereEtablissement != "") { if (Suffixe.ToLower().Contains("where")) Suffixe = Suffixe + " AND " + WhereEtablissement; else Suffixe = Suffixe + " WHERE " + WhereEtablissement; }

                string Sql_Join = "";
                Sql_Join += " LEFT OUTER JOIN civilites CIV ON CLI.civilite_cli=CIV.id_civ";
                Sql_Join += " LEFT OUTER JOIN groupes GP ON CLI.groupe_cli=GP.id_group";
                Sql_Join += " LEFT OUTER JOIN activites ACT ON CLI.activite_cli=ACT.id_activ";
                Sql_Join += " LEFT OUTER JOIN pays PAY ON CLI.pays_cli=PAY.id_pays";


                //On construit la req dynamique
                string sql = "SELECT ";

                // Placed directly between SELECT and the column list with no separator added, so
                // it carries its own trailing dot or space.
                sql += PrefixeAfterSelect;

                if (_forceAllCols)
                    sql += "*";
                else
                    sql += mySession.Conf.LocalSettings.GetParameter("champs_visibles", "") + ",id_cli";

                sql += " FROM clients CLI";

                sql += Sql_Join;
                sql += " " + Suffixe; // WHERE ...

                // Added after one space exactly as given, so it carries its own ORDER BY keyword.
                if (OrderBy != "")
                    sql += " " + OrderBy;

                dt = mySession.Cbdd.GetDataTableEnvenEmpty(sql);

                // dt is still assigned through ref before this check. The return is the SQL when
                // rows exist, "" when none exist, and null when an exception occurs.
                if (dt == null) return "";
                if (dt.Rows.Count == 0) return "";

                return sql;

            }
            catch
            {
                return null;
            }
        }

        public static string BadgeRetourCourrierChéquiers
        {
            get
            {
                // Fixed badge value reserved for returned-mail chequebook records; clients
                // carrying it are filtered out by WhereClientExcept.
                return "9000000000001";
            }
        }


        public static string WhereClientExcepBadgeRetourCourriers(string TableName)
        {
            // NULL badges are kept explicitly, because in SQL a comparison with <> alone evaluates
            // to unknown for NULL and would drop those rows.
            string blWhereBadge = " (" + TableName + ".badge_cli IS NULL OR " + TableName + ".badge_cli <>" + mySession.Cbdd.SqlText(BadgeRetourCourrierChéquiers) + ") ";
            return blWhereBadge;
        }

        public static string WhereClientExcepWebDeleted(string TableName)
        {
            return " (" + TableName + ".web_deleted_cli = 0) ";
        }


        /// <summary>
        /// TableName must match the alias used in the FROM clause: RechercherClients passes "CLI"
        /// and DeleteListeClients passes "C1".
        /// </summary>
        public static string WhereClientExcept(string TableName = "Clients")
        {
            return "(" + WhereClientExcepBadgeRetourCourriers(TableName) + " AND " 
                + WhereClientExcepWebDeleted(TableName) + ") ";
        }


        public static string WhereAdresseValide()
        {
            string sqlQueryM = "";

            // Requires, after trimming, a non-blank name, at least one of the two address lines, a
            // city and a postal code.
            sqlQueryM = "(RTRIM (LTRIM(nom_cli)) <> '' AND (RTRIM (LTRIM(adresse_cli)) <> '' OR RTRIM (LTRIM(adresse_2_cli)) <> '') AND RTRIM (LTRIM(ville_cli)) <> '' AND RTRIM (LTRIM(cp_cli)) <> '')";

            return sqlQueryM;
        }

        public static string WhereGsmValide()
        {
            string sqlQueryM = "";

            // Requires the mobile number not flagged invalid and non-blank after trimming.
            sqlQueryM = "(gsm_invalide_cli = 0 AND RTRIM (LTRIM(gsm_cli)) <> '')";

            return sqlQueryM;
        }



        /// <summary>
        /// Récupérer la liste des fidels
        /// </summary>
        private static DataTable DataTableFidels
        {
            get
            {
                // Distinct loyalty type names stored in perso_fidel_ parameters, with the
                // perso_fidel_valeur_ entries left out.
                String sql = "SELECT str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur_%' group by str_param";
                DataTable DT = mySession.Cbdd.GetDataTable(sql);

                if (DT == null) // si c'est un vieux logiciel qui n'as pas la table fidel initialisé on cherche dans les paramcommuns
                {
                    // Fallback used when the first query returns null, reading the TypeFidel
                    // column instead. If this also returns null, the Rows access below throws, and
                    // InitCboTypeFidel wraps that exception.
                    sql = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                    DT = mySession.Cbdd.GetDataTable(sql);
                }

                if (DT.Rows.Count > 1)
                {
                    // With several types, the list is read again without GROUP BY and ordered by
                    // parameter name, so the combo box follows the parameter order.
                    sql = "SELECT str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur_%' ORDER BY nom_param";
                    DataTable persoDT = mySession.Cbdd.GetDataTable(sql);
                    if (persoDT != null) DT = persoDT;
                }
        
                return DT;
            }
        }


        /// <summary>
        /// Initialiser la comboBox par les champs stockées en parm
        /// </summary>
        /// <param name="cboTypeFidelisation"></param>
        public static bool InitCboTypeFidel(ComboBox cboTypeFidelisation, String TypeFidel = null)
        {
            try
            {
                // Detaches the previous table before the members are reassigned and the new table
                // is bound.
                cboTypeFidelisation.DataSource = null;
                DataTable DT = DataTableFidels;

                if (DT == null)
                    throw new Exception("Problème sur la recherche des types de fidélités.");

                // The first column serves as both display and value, so the selected value is the
                // type name itself.
                cboTypeFidelisation.DisplayMember = DT.Columns[0].ColumnName;
                cboTypeFidelisation.ValueMember = DT.Columns[0].ColumnName;
                cboTypeFidelisation.DataSource = DT;

                // Setting Text selects the matching item when one exists; otherwise the first item
                // is selected when the list is not empty.
                if (TypeFidel != null)
                    cboTypeFidelisation.Text = TypeFidel;
                else
                {
                    if (cboTypeFidelisation.Items.Count > 0)
                        cboTypeFidelisation.SelectedIndex = 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("InitCboTypeFidel", ex);
            }
        }
        #region Gestion Décimal

        public static string SetDecimalSeparator(string Value)
        {
            string s = Value;
            // Both '.' and ',' become the current culture's separator, so "1.5" and "1,5" both
            // read as 1.5. A value with thousands separators such as "1,234.5" would end up with
            // two separators.
            s = s.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            s = s.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            return s;
        }

        #endregion

        #region Fonction de planification
        public static void SetAppPlanification()
        {
            try
            {
                int hour = 7;
                // A missing or non-numeric setting falls back to 7. The value -1 disables the
                // task, because the old task is deleted before this check.
                if (!Int32.TryParse(mySession.Conf.LocalSettings.GetParameter("app_run_hour", ""), out hour)) hour = 7;

                Scheduler taskInstance = new Scheduler("WeaponOffice");
                taskInstance.DeleteTask();
                // Only the hour of the start time varies. An hour outside 0–23 makes the DateTime
                // constructor throw, and the catch below reports it.
                if (hour != -1)
                    taskInstance.SetTask(System.Windows.Forms.Application.ExecutablePath, new DateTime(2016, 1, 1, hour, 0, 0), DaysOfTheWeek.AllDays, true, true);
            }
            catch (Exception ex) { ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }

        }
        #endregion

        #region Gestion fidélisation

        /// <summary>
        /// Get columuname via typefidel and libfidel
        /// </summary>
        public static string GetColumnFidelCliName(string TypeFidel, string LibFidel)
        {
            // Concatenates the hash codes of both strings with '-' turned into '_', so a hash of
            // -123 followed by 456 gives "fidel__123456_cli".
            string ColFidelCli = "fidel_" + TypeFidel.GetHashCode().ToString().Replace("-", "_") + LibFidel.GetHashCode().ToString().Replace("-", "_") + "_cli";
            return ColFidelCli;

        }

        /// <summary>
        /// Supprimer la fidelisation de profil t generale
        /// </summary>
        public static String DeleteFidelGenerale()
        {
            try
            {
                // Acts only in multi-fidelity mode; it returns "" when that mode is off or no
                // general row exists, and otherwise returns the DELETE it ran.
                if (!mySession.Conf.IsMultiFidelisation) return "";

                string sql = "SELECT TOP 1 * FROM parametres_communs " + " WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";

                //test si on a un champ dedié
                DataRow DR = mySession.Cbdd.GetDataRow(sql);


                if (DR == null) return "";

                sql = "DELETE FROM parametres_communs" + " WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";
                mySession.Cbdd.ExecuteNonQuery(sql);
                return sql;


            }
            catch (Exception ex)
            {
                throw new Exception("DeleteFidelGenerale", ex);
            }
        }

        #endregion

        #region Nouvelles fonctions pour les télécharges telechargerescclients

        /// <summary>
        /// Supprimer les fiches clients correspondant au filtre
        /// </summary>
        /// <param name="strWhere"></param>
        public static bool DeleteListeClients(string strWhere, Form frm, bool InsertInDeleledtTable)
        {
            // The working form is created before the try so that the finally block can hide it on
            // every path.
            FrmWorking frmEn = new FrmWorking(null);
            try
            {
                // " AND " is appended directly, so strWhere must already start with its WHERE
                // clause.
                strWhere += " AND " + WhereClientExcept("C1");

                string sql = "SELECT * FROM Clients C1 " + strWhere;

                DataSet ds = mySession.Cbdd.GetDataSet(sql);

                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    ctlMessageBox.ShowMessage("Aucune fiche client n'a été trouvée pour ces critères.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                string strDel = ds.Tables[0].Rows.Count > 1 ? "fiches clients" : "fiche client";

                if (ctlMessageBox.ShowMessage(("Vous êtes sur le point de supprimer " + ds.Tables[0].Rows.Count.ToString() + " " + strDel
                        + ".").ToUpper() + Environment.NewLine + Environment.NewLine + "Voulez-vous effectuer cette opération ?"
                        , "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
                    
                // A second confirmation is required only when more than one record is affected.
                if (ds.Tables[0].Rows.Count > 1)
                {
                    if (ctlMessageBox.ShowMessage("La Société Lanlerix ne pourra en aucun cas être tenue pour responsable des conséquences de la suppression des données de vos clients"
                      , "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                frmEn.Afficher("Suppression de fiches clients...");

                // The photo column is removed from the loaded data, so it does not go into the
                // archive written below.
                ds.Tables[0].Columns.Remove("photo_cli");


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string id = dr["id_cli"].ToString();
                    // The id is recorded in clients_supprimes before its rows are deleted, and
                    // only when the caller asks for it.
                    if (InsertInDeleledtTable)
                        mySession.Cbdd.ExecuteNonQuery("INSERT INTO clients_supprimes (client_del) VALUES(" + id + ")");

                    sql = "DELETE FROM Clients WHERE id_cli = " + id;
                    mySession.Cbdd.ExecuteNonQuery(sql);

                    //on supprime en plus l'historyque, la collection de cheque et les cadeaux
                    sql = "DELETE FROM Historique WHERE client_his = " + id;
                    mySession.Cbdd.ExecuteNonQuery(sql);
                    sql = "DELETE FROM Cheques WHERE client_chq = " + id;
                    mySession.Cbdd.ExecuteNonQuery(sql);
                    sql = "DELETE FROM Cadeaux WHERE Client_kdo = " + id;
                    mySession.Cbdd.ExecuteNonQuery(sql);
                }

                //on enregistre aussi les données en archivage
                String longFn = Names.PATH_TEMP + "\\" + mySession.ParamsCommuns.CodeEtablissement.ToString() + "." + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + Names.ExtSupClients;
                ds.WriteXml(longFn, XmlWriteMode.WriteSchema);
                // Only the compressed copy, with the compressed-file extension added, is kept; the
                // plain XML is deleted next.
                GZipCompressor.CompresssFile(longFn, longFn + Names.ExtFileCompressed);
                System.IO.File.Delete(longFn); // On efface le fichier temporaire

                frmEn.Cacher();

                ctlMessageBox.ShowMessage("La suppression de " + ds.Tables[0].Rows.Count.ToString() + " fiche(s) a été effectuée", "Suppression", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return true;
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                mySession.Error.WriteError("DeleteClients", ex, false);

                return false;
            }
            finally
            {
                // Hiding the form can fail when it was already hidden, so the error is ignored
                // here.
                try { frmEn.Cacher(); }
                catch { }
            }
        }



        /// <summary>
        /// Exporter les clients dans un fichier csv
        /// </summary>
        /// <param name="strCols"></param>
        /// <param name="strWhere"></param>
        public static bool ExportClients(string strCols, string strWhere, bool WithHeader, String FileName = "")
        {
            try
            {
                // The default name ends with DateForFileName, which changes once per minute.
                if (FileName == "")
                    FileName = "Clients WeaponOffice du " + DateForFileName();

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Exportation fichier client";
                sfd.Filter = "Fichier csv (*.csv)|*.csv";
                sfd.InitialDirectory = mySession.RegEdit.GetSettings(Application.ProductName, "ExportClients", "FileName", Environment.SpecialFolder.Desktop.ToString());
                sfd.FileName = FileName;
                sfd.DefaultExt = ".csv";
                sfd.CheckFileExists = false;

                if (sfd.ShowDialog() != DialogResult.OK) { return false; }
                FileName = sfd.FileName;

                // The INNER JOIN leaves out clients whose civility has no match in Civilites;
                // strWhere follows directly, so it carries its own WHERE.
                string sql = " FROM Clients INNER JOIN Civilites ON Clients.civilite_cli = Civilites.id_civ ";

                sql = "SELECT " + strCols + sql + strWhere;

                DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                // Both a null result and an empty result throw. The catch below wraps the
                // exception, so the caller receives it rather than a false return.
                if (rows == null) throw new Exception("Aucune fiche client n'a été trouvée");
                if (rows.Count == 0) throw new Exception("Aucune fiche client n'a été trouvée");

                // strCols is reused to collect the header labels.
                strCols = "";
                bool header = false;

                System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName, false, Encoding.Default);
                foreach (DataRow row in rows)
                {
                    string sData = "";

                    foreach (DataColumn c in row.Table.Columns)
                    {
                        if (!header)
                            strCols += mySession.Cbdd.tradChampsBDD[c.ColumnName].ToString().Replace(";", " ") + ";";

                        sData += row[c.ColumnName].ToString().Replace(";", " ") + ";";
                    }

                    // The header is written once, before the first data line. When WithHeader is
                    // off, header never becomes true, so labels keep being collected but are never
                    // written.
                    if (!header & WithHeader)
                    {
                        if (strCols.EndsWith(";"))
                            strCols = strCols.Substring(0, strCols.Length - 1);

                        sw.WriteLine(strCols); header = true;
                    }

                    if (sData.EndsWith(";"))
                        sData = sData.Substring(0, sData.Length - 1);

                    sw.WriteLine(sData);
                }
                sw.Close();

                // The full path of the chosen file is saved under the key read back as
                // InitialDirectory on the next export.
                mySession.RegEdit.SetSettings(Application.ProductName, "ExportClients", "FileName", System.IO.Path.GetFullPath(sfd.FileName));


                ctlMessageBox.ShowMessage("Le fichier des clients a bien été exporté", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return true;
            }
            catch (Exception ex) { throw new Exception("ExportClients", ex); }

        }

        /// <summary>
        /// Créer une date pour le fichier
        /// </summary>
        public static string DateForFileName()
        {
            // Year, two-digit month and day, a dash, then two-digit hour and minute.
            return DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "-" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00");
        }
        #endregion

        /// <summary>
        /// Pairs an arbitrary key object with a display text, for use as a list item.
        /// </summary>
        public class KeyValuePair
        {
            public object m_objKey;
            public string m_strValue = "";

            public KeyValuePair(object NewKey, string NewValue)
            {
                m_objKey = NewKey;
                m_strValue = NewValue;
            }

            // Trés important !!!!!!
            public override string ToString()
            {
                // List controls show items through ToString, so this makes them display the text
                // instead of the type name.
                return m_strValue;
            }
        }
    }
}
