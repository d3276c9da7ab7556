/*
 * Loads, creates and deletes customer records in the Clients table and its related tables through
 * the CBdd helper, and exposes balances and loyalty settings read from the loaded row. Most
 * constructors settle on a customer id and then call InitClient, which fills RowCli, Columns, CB,
 * Fidelite and the spend and entry balances. The identity constructor instead builds a one-row
 * in-memory table and skips InitClient. Instance methods that write to the database use Code as
 * the key, so a constructor or CreerClientFromCnil must set it first. Static helpers delete
 * batches of customers after confirmation with a compressed XML backup, and look a customer up by
 * cnil or badge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace telroNor
{
    public class Client
    {
        /// <summary>
        /// Selects where RowCli comes from: the Clients table or the Clients_Identity table.
        /// Init_From starts as TableClient and only the identity constructor switches it.
        /// </summary>
        public enum InitFrom
        {
            TableClient,
            AccompIdentity
        }

        /// <summary>
        /// Starts from the configured loyalty type in InitClient, then takes the row's
        /// TypeFidel_cli value when that column can be read.
        /// </summary>
        public string TypeFidel;
        public int Code;
        /// <summary>
        /// Schema of Clients, taken from the loaded row's table, or fetched on its own when no row
        /// matches Code, so callers still get column metadata for an unknown customer.
        /// </summary>
        public DataColumnCollection Columns;
        public int CodeIdentity;

        Error _error = new Error("Errors");

        public Fidelite Fidelite = null;
        public CodeBarre CB = null;
        public DataRow RowCli = null;
        /// <summary>
        /// Spend balances come from solde_cli and points_cli. The Passage pair below comes from the
        /// same columns or from the entry columns, depending on Fidelite.IsCourrierAndPassage.
        /// </summary>
        public float SoldeDepense = 0;
        public int PointsDepense = 0;
        public float SoldePassage = 0;
        public int PointsPassage = 0;
        public bool Adolescent = false;
        public InitFrom Init_From = InitFrom.TableClient;
        /// <summary>
        /// Tells InitClient whether to build the Fidelite object for this customer.
        /// </summary>
        bool _init_fidel = false;

        csConfiguration _conf = new csConfiguration();

        public Client(int Code, bool InitFidel = true)
        {
            this.Code = Code;
            this._init_fidel = InitFidel;
            InitClient();
        }
        /// <summary>
        /// Loads with id -1; when no row has that id, InitClient only fills Columns and TypeFidel.
        /// </summary>
        public Client(bool InitFidel = true)
        {
            this.Code = -1;
            this._init_fidel = InitFidel;
            InitClient();
        }
        /// <summary>
        /// Returns early, before InitClient runs, when the barcode is invalid, no customer has this
        /// badge, or id_cli does not parse. In that case RowCli stays null and Code is 0, because
        /// int.TryParse writes 0 on failure.
        /// </summary>
        public Client(string BarCode, bool InitFidel = true)
        {
            CodeBarre cb = new CodeBarre(BarCode);
            if (!cb.EstCodeBarreValide)
                return;
            string sqlQuery = "SELECT id_cli FROM Clients WHERE badge_cli = " + CBdd.SqlText(BarCode);
            DataRow row = CBdd.GetDataRow(sqlQuery);
            if (row == null)
                return;
            if (!int.TryParse(row["id_cli"].ToString(), out Code))
                return;
            this._init_fidel = InitFidel;
            InitClient();
        }
        /// <summary>
        /// initialisation d'un compte identité
        /// </summary>
        public Client(int codeIdentity, InitFrom Init)
        {
            // Any exception is shown to the user and logged, leaving the object partly filled. A
            // call with TableClient returns immediately with an empty client.
            try
            {
                if (Init != InitFrom.AccompIdentity)
                    return;
                CodeIdentity = codeIdentity;
                Init_From = InitFrom.AccompIdentity;
                string sqlQuery = "SELECT * FROM Clients_Identity WHERE id = " + CodeIdentity.ToString();
                DataRow row = CBdd.GetDataRow(sqlQuery);
                if (row == null)
                    return;
                // Code is the linked customer id taken from id_cli_id, while CodeIdentity keeps
                // the identity row id.
                Code = int.Parse(row["id_cli_id"].ToString());                
                // Builds a one-row table named Clients whose columns reuse Clients column names,
                // so RowCli can be read by those names for an identity account. Columns, CB and
                // Fidelite are not set on this path.
                DataTable dt = new DataTable("Clients");
                dt.Columns.Add("id_identity_cli", typeof(int));
                dt.Columns.Add("id_cli", typeof(int));
                dt.Columns.Add("derniere_visite_cli", typeof(DateTime));
                dt.Columns.Add("nom_cli", typeof(string));
                dt.Columns.Add("prenom_cli", typeof(string));
                dt.Columns.Add("naissance_cli", typeof(DateTime));
                dt.Columns.Add("age_cli", typeof(int));
                dt.Columns.Add("adresse_cli", typeof(string));
                dt.Columns.Add("cp_cli", typeof(string));
                dt.Columns.Add("ville_cli", typeof(string));
                dt.Columns.Add("photo_cli", typeof(byte[]));
                // Values must be written in the same order the columns were added, because indice
                // advances by one per column.
                object[] objRow = new object[dt.Columns.Count];
                int indice = 0;
                objRow[indice++] = CodeIdentity;
                objRow[indice++] = int.Parse(row["id_cli_id"].ToString());
                // The identity row's date_id is stored as derniere_visite_cli.
                objRow[indice++] = DateTime.Parse(row["date_id"].ToString());
                objRow[indice++] = row["nom_id"].ToString();
                objRow[indice++] = row["prenom_id"].ToString();
                objRow[indice++] = DateTime.Parse(row["date_naissance_id"].ToString());
                objRow[indice++] = int.Parse(row["age_id"].ToString());
                objRow[indice++] = row["adresse_id"].ToString();
                objRow[indice++] = row["code_postal_id"].ToString();
                objRow[indice++] = row["ville_id"].ToString();
                // A database null photo is passed as null instead of being cast, since casting
                // DBNull to byte[] would throw.
                objRow[indice++] = row["photo_id"] != DBNull.Value ? ((byte[])row["photo_id"]) : null;
                dt.Rows.Add(objRow);
                RowCli = dt.Rows[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + telroNor.Error.GetFullErrorMessage(ex), "Attention");
                Error error = new Error("Errors");
                error.WriteError("Client CodeIdentity", ex, false);
            }
        }
        /// <summary>
        /// Resets the four balances first, so reloading an existing object never keeps earlier
        /// values. If the row is missing, it fetches the Clients schema and returns without
        /// touching CB or Fidelite.
        /// </summary>
        public void InitClient()
        {
            this.SoldeDepense = 0;
            this.PointsDepense = 0;
            this.SoldePassage = 0;
            this.PointsPassage = 0;
            string sqlQuery = "SELECT * FROM Clients WHERE id_cli = " + Code.ToString();
            this.RowCli = CBdd.GetDataRow(sqlQuery);

            this.TypeFidel = _conf.TypeFidelisation;
            if (this.RowCli == null)
            {
                this.Columns = CBdd.GetDataColumns("Clients");
                return;
            }
            this.Columns = RowCli.Table.Columns;
            this.CB = new CodeBarre(this.RowCli["badge_cli"].ToString());
            // The DataRow indexer throws when TypeFidel_cli does not exist in the result, and the
            // empty catch keeps the configured type in that case.
            try { TypeFidel = RowCli["TypeFidel_cli"].ToString(); }
            catch { }
            if (_init_fidel)
                this.Fidelite = new Fidelite(this);

            // TryParse writes 0 on failure, so a NULL column (read as an empty string) gives a
            // zero balance.
            Single.TryParse(this.RowCli["solde_cli"].ToString(), out this.SoldeDepense);
            int.TryParse(this.RowCli["points_cli"].ToString(), out this.PointsDepense);

            // When IsCourrierAndPassage is set, the Passage values copy the spend values.
            // Otherwise they come from solde_entree_cli and points_entree_cli.
            if (this.Fidelite.IsCourrierAndPassage)
            {
                Single.TryParse(this.RowCli["solde_cli"].ToString(), out this.SoldePassage);
                int.TryParse(this.RowCli["points_cli"].ToString(), out this.PointsPassage);
            }
            else
            {
                Single.TryParse(this.RowCli["solde_entree_cli"].ToString(), out this.SoldePassage);
                int.TryParse(this.RowCli["points_entree_cli"].ToString(), out this.PointsPassage);
            }

            // si accompagnement activé et adolescent
            if (new csAdoAccomp().Actif && this.Fidelite.TypeFidel == Names.TYPE_FIDELISATION_ADOLESCENT)
                Adolescent = true;
        }
        /// <summary>
        /// strWhere must begin with a WHERE clause, because it follows the table alias directly and
        /// " AND ..." is appended to it. Rows are counted, confirmed once (twice when there are
        /// several), deleted, then backed up to a compressed file.
        /// </summary>
        public static bool DeleteListeClients(string strWhere, Error error, Form frm)
        {
            csConfiguration conf = new csConfiguration();
            FrmWorking frmWork = new FrmWorking();
            try
            {
                // Adds the condition built by WO.WhereClientExcepBadgeRetourCourriers for alias
                // C1, so the query below must keep the alias C1.
                strWhere = strWhere + " AND " + WO.WhereClientExcepBadgeRetourCourriers("C1");

                string sqlQuery = "SELECT * FROM Clients C1 " + strWhere;
                DataSet ds = CBdd.GetDataSet(sqlQuery);
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("Aucune fiche client n'a été trouvée pour ces critères.", "Attention");
                    return false;
                }
                // Chooses the singular or plural wording from the row count, for example 3 gives
                // "fiches clients".
                string question = ds.Tables[0].Rows.Count > 1 ? "fiches clients" : "fiche client";
                question = ("Vous êtes sur le point de supprimer " + ds.Tables[0].Rows.Count.ToString() + " " + question + ".").ToUpper() +
                System.Environment.NewLine + System.Environment.NewLine + "Voulez-vous effectuer cette opération ?";
                if (MessageBox.Show(question, "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
                // The second disclaimer prompt only appears when more than one record is selected.
                if (ds.Tables[0].Rows.Count > 1)
                {
                    question = "La Société Lanlerix ne pourra en aucun cas être tenue pour responsable des conséquences de la suppression des données de vos clients";
                    if (MessageBox.Show(question, "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
                frmWork.Afficher("Suppression de fiches clients...");
                // Drops the photo column from the in-memory set, so the XML backup written later
                // carries no photos.
                ds.Tables[0].Columns.Remove("photo_cli");
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    // For each id, records it in clients_supprimes, then removes the customer row,
                    // its history, cheques and gifts. Each statement runs on its own.
                    string currentID = row["id_cli"].ToString();
                    CBdd.ExecuteNonQuery("INSERT INTO clients_supprimes (client_del) VALUES(" + currentID + ")");
                    sqlQuery = "DELETE FROM Clients WHERE id_cli = " + currentID;
                    CBdd.ExecuteNonQuery(sqlQuery);
                    sqlQuery = "DELETE FROM Historique WHERE client_his = " + currentID;
                    CBdd.ExecuteNonQuery(sqlQuery);
                    sqlQuery = "DELETE FROM Cheques WHERE client_chq = " + currentID;
                    CBdd.ExecuteNonQuery(sqlQuery);
                    sqlQuery = "DELETE FROM Cadeaux WHERE Client_kdo = " + currentID;
                    CBdd.ExecuteNonQuery(sqlQuery);
                }

                // Builds the backup name as
                // PATH_TEMP\<IdEtablissement>.<yyyyMMdd_HHmmss><ExtSupClients>, so each run gets a
                // timestamped file.
                string fullFilename = Names.PATH_TEMP + "\\" + conf.IdEtablissement +
                    "." + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + Names.ExtSupClients;

                // Writes the selected rows with their schema, compresses them to the same name
                // plus .wogz, then deletes the uncompressed file.
                ds.WriteXml(fullFilename, XmlWriteMode.WriteSchema);
                GZipCompressor.CompresssFile(fullFilename, fullFilename + ".wogz");
                System.IO.File.Delete(fullFilename);
                
                // The working form is hidden here before the final message, and again in finally,
                // where a second hide or a failure is swallowed.
                frmWork.Cacher(frm);
                MessageBox.Show("La suppression de " + ds.Tables[0].Rows.Count.ToString() + " fiche(s) a été effectuée", "Suppression");
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erreur : " + Error.GetFullErrorMessage(Ex), "Attention");
                error.WriteError("DeleteClients", Ex,false);
                return false;
            }
            finally
            {
                try { frmWork.Cacher(frm); }
                catch { }
            }
        }
        public bool CreerClientFromCnil(string Cnil)
        {
            string typeFidel = _conf.TypeFidelisation;
            // With multi-loyalty configured, no loyalty type is stored on the new customer.
            if (_conf.IsMultiFidelisation)
                typeFidel = null;
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.Add(new SqlParameter("@cnil", Cnil));
                    cmd.Parameters.Add(new SqlParameter("@sync", true));
                    cmd.Parameters.Add(new SqlParameter("@crea", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@pays", 1));
                    cmd.Parameters.Add(new SqlParameter("@etablissement", BeltaRo.mySession.Conf.Poste));
                    // When typeFidel is null the value is DBNull.Value.ToString(), which is an
                    // empty string, so the column receives an empty string rather than SQL NULL.
                    cmd.Parameters.Add(new SqlParameter("@typefidel_cli", typeFidel == null ? System.DBNull.Value.ToString() : typeFidel.ToString()));
                    cmd.CommandText = "INSERT INTO clients " + Environment.NewLine +
                                                "(cnil_cli, need_sync_cli, creation_cli, pays_cli, etablissement_cli, typefidel_cli) " + Environment.NewLine +
                                                "VALUES (@cnil, @sync, @crea, @pays, @etablissement, @typefidel_cli);" + Environment.NewLine +
                                                "SELECT @@IDENTITY";
                    DataTable dt = CBdd.GetDataTableFromCommand(cmd);
                    if (dt == null)
                        return false;
                    // The single cell of the first result row holds the new identity value.
                    Code = int.Parse(dt.Rows[0][0].ToString());
                }
                InitClient();
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("CreerClient : " + Error.GetFullErrorMessage(Ex));
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row is loaded or date_devalide does not parse, which includes
        /// NULL. Returns true when the date equals the fixed date tested below or lies in the
        /// future: a date one day ahead gives true, one day past gives false.
        /// </summary>
        public bool Devalidated
        {
            get
            {
                if (this.RowCli == null)
                {
                    return false;
                }
                DateTime dateDevalide;
                dateDevalide = new DateTime();
                if (!DateTime.TryParse(this.RowCli["date_devalide"].ToString(), out dateDevalide))
                {
                    return false;
                }
                if (dateDevalide.Year == 1900
                    && dateDevalide.Month == 1
                    && dateDevalide.Day == 1)
                {
                    return true;
                }
                if (dateDevalide > System.DateTime.Now)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Removes only the Clients row, not its history, then records the id in clients_supprimes.
        /// Clearing RowCli and setting Code to -1 stops later instance calls from targeting the
        /// removed id. Errors are only logged.
        /// </summary>
        public void SupprimerClient()
        {
            try
            {
                CBdd.ExecuteNonQuery("DELETE FROM clients WHERE id_cli=" + this.Code.ToString());
                CBdd.ExecuteNonQuery("INSERT INTO clients_supprimes(client_del) VALUES(" + this.Code.ToString() + ")");
                this.RowCli = null;
                this.Code = -1;
            }
            catch (Exception Ex)
            {
                Error err = new Error("Errors");
                err.WriteError("Form1.FrmPrincipale", Ex, false);
            }
        }
        /// <summary>
        /// Runs two separate commands: a MessageInterne history entry reading "Visite" with the
        /// user and establishment, then a last-visit update that flags the row for sync. An error
        /// in either is only logged, so the history row can exist without the update.
        /// </summary>
        public void WriteVisiteInHistorique(User user)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "INSERT INTO historique(client_his, date_his, type_his, infos_his, user_his, poste_his) " +
                              "VALUES(@id, @date, @type, @infos, @user_his, @poste_his); ";
                    cmd.Parameters.Add(new SqlParameter("@id", this.Code));
                    cmd.Parameters.Add(new SqlParameter("@type", (int)Fidelite.TypeHis.MessageInterne));
                    cmd.Parameters.Add(new SqlParameter("@infos", "Visite"));
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@user_his", user.nom_utilisateur));
                    cmd.Parameters.Add(new SqlParameter("@poste_his", _conf.Etablissement));
                    CBdd.ExecuteCommand(cmd);
                }

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Parameters.Add(new SqlParameter("@dat", DateTime.Now));
                    cmd.CommandText = "UPDATE clients SET derniere_visite_cli = @dat, need_sync_cli = 1 WHERE id_cli=" + this.Code.ToString();
                    CBdd.ExecuteCommand(cmd);
                }
            }
            catch (Exception Ex)
            {
                this._error.WriteError("Client.WriteVisiteInHistorique", Ex, false);
            }
        }
        /// <summary>
        /// Reverses one history entry: reads it by id, subtracts its points and amount from the
        /// spend or entry balances, clamps the spend balances at zero, then deletes the entry. An
        /// unknown id returns silently.
        /// </summary>
        public void DelHistorique(string IdHistorique, bool ShowMessage = true)
        {
            try
            {
                // pts stays -1 unless valeur_his parses. A parsed value is truncated, so 12.7
                // gives 12 points.
                int pts = -1;
                Single solde = 0;

                DataRow row = null;
                using (SqlCommand cmdHis = new SqlCommand("SELECT * FROM Historique WHERE id_his = @idhis"))
                {
                    cmdHis.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                    DataTable dtHis = CBdd.GetDataTableFromCommand(cmdHis);
                    if (dtHis != null && dtHis.Rows.Count > 0)
                        row = dtHis.Rows[0];
                }
                if (row == null)
                    return;
                Fidelite.TypeHis typeHis = (Fidelite.TypeHis)int.Parse(row["type_his"].ToString());
                float ptsf = -1;
                if (Single.TryParse(row["valeur_his"].ToString(), out ptsf))
                    pts = (int)ptsf;
                // solde becomes 0 when solde_his is NULL or cannot be parsed.
                Single.TryParse(row["solde_his"].ToString(), out solde);

                // An entry worth zero points has nothing to reverse; the message only appears when
                // ShowMessage is true.
                if (pts == 0)
                {
                    if (ShowMessage)
                        MessageBox.Show("Aucune dépense à annuler.");
                    return;
                }

                // A stored amount of -1 is recomputed from points, for example 50 points at a rate
                // of 0.1 gives 5. This reads Fidelite, so the client must have been loaded with
                // InitFidel.
                if (solde == -1)
                    solde = pts * this.Fidelite.PointsVersEuros;

                // With ShowMessage false the reversal runs without asking for confirmation.
                if (ShowMessage
                    && MessageBox.Show("Êtes-vous sûr de vouloir annuler la dernière dépense de ce client ?"
                    + "\nPoints enlevés: " + pts.ToString() + "\nEuros débités: " + solde.ToString(),
                    "Attention", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Parameters.Add(new SqlParameter("@pts", pts));
                    cmd.Parameters.Add(new SqlParameter("@solde", solde));

                    cmd.Parameters.Add(new SqlParameter("@id", this.Code));
                    cmd.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                    cmd.Parameters.Add(new SqlParameter("@sync", 1));

                    cmd.CommandText = "UPDATE clients SET points_cli=points_cli-@pts, solde_cli=solde_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";
                    // Entree history entries are subtracted from the entry columns; every other
                    // type is subtracted from the spend columns.
                    if (typeHis == Fidelite.TypeHis.Entree)
                        cmd.CommandText = "UPDATE clients SET points_entree_cli=points_entree_cli-@pts, solde_entree_cli=solde_entree_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";
                    CBdd.ExecuteCommand(cmd);

                    // Reuses the same parameters to reset negative points_cli and solde_cli to
                    // zero; the entry columns are not clamped.
                    cmd.CommandText = "UPDATE clients SET points_cli= 0 WHERE points_cli < 0 AND id_cli=@id;"
                                    + "UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0 AND id_cli=@id";
                    CBdd.ExecuteCommand(cmd);

                    // The history row is deleted last, after the balances have been adjusted.
                    cmd.CommandText = "DELETE FROM historique WHERE id_his=@idhis";
                    CBdd.ExecuteCommand(cmd);
                }
            }
            catch (Exception Ex)
            {
                _error.WriteError("Client.DelHistorique", Ex, false);
            }
        }
        /// <summary>
        /// Grants the configured starting points, doing nothing when PointsCreation is 0. The
        /// balances are set rather than added, for example 100 points at a rate of 0.05 gives a
        /// balance of 5. A Conso history entry is then written and the row is flagged for sync.
        /// </summary>
        public void SetPointsACreation()
        {
            if (this.Fidelite.PointsCreation == 0)
                return;
            try
            {
                string sqlCommand = "";
                int pts = this.Fidelite.PointsCreation;
                float sld = pts * this.Fidelite.PointsVersEuros;
                // IsLocalAndPassage sends the starting values to the entry columns instead of the
                // spend columns.
                if (this.Fidelite.IsLocalAndPassage)
                {
                    sqlCommand = "UPDATE Clients SET points_entree_cli = " + pts + "  WHERE id_cli = " + this.Code.ToString();
                    CBdd.ExecuteNonQuery(sqlCommand);
                    if (Fidelite.IsPointsVersEuros)
                    {
                        sqlCommand = "UPDATE Clients SET solde_entree_cli = " + CBdd.SqlDouble(sld) + "  WHERE id_cli = " + this.Code.ToString();
                        CBdd.ExecuteNonQuery(sqlCommand);
                    }
                }
                else
                {
                    sqlCommand = "UPDATE Clients SET points_cli = " + pts.ToString() + " WHERE id_cli = " + Code.ToString();
                    CBdd.ExecuteNonQuery(sqlCommand);
                    if (Fidelite.IsPointsVersEuros)
                    {
                        sqlCommand = "UPDATE Clients SET solde_cli = " + CBdd.SqlDouble(sld) + " WHERE id_cli = " + Code.ToString();
                        CBdd.ExecuteNonQuery(sqlCommand);
                    }
                }

                sqlCommand = "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his) " +
                             "VALUES(@id, @date, @type, @infos, @valeur, @solde_his); ";

                using (SqlCommand cmd = new SqlCommand(sqlCommand))
                {
                    int intType = (int)Fidelite.TypeHis.Conso;

                    cmd.Parameters.AddWithValue("@id", this.Code);
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@type", intType));
                    cmd.Parameters.Add(new SqlParameter("@infos", pts.ToString() + " points à la création, +" + sld.ToString() + "€"));
                    cmd.Parameters.Add(new SqlParameter("@valeur", pts));
                    cmd.Parameters.Add(new SqlParameter("@solde_his", sld));

                    CBdd.ExecuteCommand(cmd);

                    // SET DATEFORMAT dmy makes SQL Server read the text date with the day before
                    // the month.
                    sqlCommand = "SET DATEFORMAT dmy;" +
                        "UPDATE Clients SET need_sync_cli = 1, derniere_visite_cli = "
                        + CBdd.SqlText(DateTime.Now.ToShortDateString() + " "
                        + DateTime.Now.ToShortTimeString(), 0, true) + " WHERE id_cli = " + this.Code.ToString();
                    CBdd.ExecuteNonQuery(sqlCommand);
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show("Erreur Client.SetPointsACreation : " + Error.GetFullErrorMessage(Ex));
                _error.WriteError("Client.SetPointsACreation", Ex, false);
            }
        }
        /// <summary>
        /// Agg is inserted into the SQL as the aggregate function, either SUM or AVG from the
        /// properties below. Only this customer's history counts, for types numerically up to
        /// ConsoAnnu and within the current calendar year. With no matching rows the aggregate is
        /// NULL, which parses to 0.
        /// </summary>
        private float GetAggregateCA(string Agg)
        {
            string sqlQuery = "SELECT " + Agg + "(valeur_his) FROM historique " +
                              "WHERE client_his= " + this.Code.ToString() +
                              " AND type_his <= " + ((int)Fidelite.TypeHis.ConsoAnnu).ToString() +
                              " AND DATEPART(yy,date_his) = " + System.DateTime.Now.Year.ToString();
            DataRow row = CBdd.GetDataRow(sqlQuery);
            if (row == null)
                return 0f;
            float value = 0f;
            Single.TryParse(row[0].ToString(), out value);
            return value;
        }
        /// <summary>
        /// Returns the shared parameter dernier_bon_cnil as an integer, parsed by int.TryParse.
        /// </summary>
        public static int LastBonCnil()
        {
            int cnil = 1;
            int.TryParse(Settings.GetValueFromParamCommun("dernier_bon_cnil"), out cnil);
            return cnil;
        }
        /// <summary>
        /// Returns null when the helper returns no collection, when several customers share the
        /// cnil, or on error. An empty collection makes rows[0] throw, which is logged and gives
        /// null.
        /// </summary>
        public static Client GetClientFromCnil(string Cnil)
        {
            Error error = new Error("Errors");
            try
            {
                string sqlQuery = "SELECT * FROM Clients WHERE cnil_cli = " + CBdd.SqlText(Cnil);
                DataRowCollection rows = CBdd.GetDataRows(sqlQuery);
                if (rows == null)
                    return null;
                if(rows.Count>1)
                    return null;
                return new Client(int.Parse(rows[0]["id_cli"].ToString()));
            }
            catch(Exception Ex)
            {
                error.WriteError("Client.GetClientFromCnil", Ex, false);
                return null;
            }
        }
        /// <summary>
        /// Same lookup rules as GetClientFromCnil, but matched on badge_cli; the returned client is
        /// fully initialised with loyalty data.
        /// </summary>
        public static Client GetClientFromBadge(string badge)
        {
            Error error = new Error("Errors");
            try
            {
                string sqlQuery = "SELECT * FROM Clients WHERE badge_cli = " + CBdd.SqlText(badge);
                DataRowCollection rows = CBdd.GetDataRows(sqlQuery);
                if (rows == null)
                    return null;
                if (rows.Count > 1)
                    return null;
                return new Client(int.Parse(rows[0]["id_cli"].ToString()));
            }
            catch (Exception Ex)
            {
                error.WriteError("Client.GetClientFromBadge", Ex, false);
                return null;
            }
        }
        /// <summary>
        /// Date of the most recent Entree history entry for this customer, or the default built
        /// below when there is none. An unparseable value gives DateTime.MinValue.
        /// </summary>
        public DateTime GetLastEntree
        {
            get
            {
                DateTime date = new DateTime(1900, 1, 1);
                string sqlQuery = "SELECT TOP 1 date_his FROM Historique " +
                                  "WHERE client_his = " + Code.ToString() +
                                  " AND type_his = " + ((int)Fidelite.TypeHis.Entree).ToString() +
                                  " ORDER BY date_his DESC";
                DataRow row = CBdd.GetDataRow(sqlQuery);
                if (row == null)
                    return date;
                DateTime.TryParse(row[0].ToString(), out date);
                return date;
            }
        }
        /// <summary>
        /// Total value_his for the current year over the history types counted by GetAggregateCA.
        /// </summary>
        public float CaAnnuel
        {
            get
            {
                return this.GetAggregateCA("SUM");
            }
        }
        /// <summary>
        /// Average value_his per counted history entry for the current year.
        /// </summary>
        public float CaMoyen
        {
            get
            {
                return this.GetAggregateCA("AVG");
            }
        }
    }
}
