/*
 * Loads, creates and updates one customer record from the Clients table, along with its history
 * rows in historique and its parent/child links in IdsParentsEnfants. Each constructor first
 * resolves a customer id from one of four sources: a numeric id, a badge, a CNIL value or an
 * identity record. InitClient then copies that row into public fields, fetches the latest spend
 * and the family links, and optionally builds a Fidelite object around this instance. Every query
 * and write goes through the session-wide mySession.Cbdd. Several writes (badge association,
 * visits, history deletion, starting points) leave the loaded fields as they were, so InitClient
 * must be called again to see their effect. Deleting a history line reverses its points and
 * balance, clamps the spend totals at zero and hides the line so the revenue aggregates skip it.
 */
namespace BeltaRo
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public class Client
    {
        #region Variables
        public string Nom;
        public string Prenom;

        /// <summary>
        /// Logger used by the catch blocks that log instead of rethrowing: ClientAccomp,
        /// WriteVisiteInHistorique, both DelHistorique overloads and SetPointsACreation.
        /// </summary>
        private Error _error = new Error("BeltaRo", TypeWritingLogAndError.WriteErrorOnly);
        /// <summary>
        /// Set by InitClient in three steps, where each later step overrides the earlier one: the
        /// session's associated type, then the row's TypeFidel_cli column if it exists, then the
        /// general type when data collection is on. An empty value stops InitClient from building
        /// Fidelite.
        /// </summary>
        public string TypeFidel;

        /// <summary>
        /// Customer id (id_cli). It is -1 after the parameterless constructor and after
        /// SupprimerClient. It stays 0 when the badge constructor stops early, whether the badge is
        /// invalid, unknown or its id is not numeric.
        /// </summary>
        public int Code;
        /// <summary>
        /// Built only by InitClient, and only when loyalty initialisation is enabled and TypeFidel
        /// is non-empty. SetPointsACreation always dereferences it; DelHistorique needs it only
        /// when a history row's balance is -1. Disconnect sets it back to null.
        /// </summary>
        public Fidelite Fidelite = null;
        public CodeBarre CB = null;
        /// <summary>
        /// Same collection as RowCli.Table.Columns, captured after photo_cli has been removed from
        /// it.
        /// </summary>
        public System.Data.DataColumnCollection Columns;
        /// <summary>
        /// Current customer row: read from Clients by InitClient, or a one-row in-memory table
        /// built by ClientAccomp. It is null when no row was found and after SupprimerClient.
        /// </summary>
        public DataRow RowCli = null;
        public DateTime dtCreation;
        public DateTime dtModification;
        public DateTime dtDerniereVisite;

        /// <summary>
        /// Spend-side balance and points, read from solde_cli and points_cli. The passage pair
        /// below comes from the *_entree_cli columns. InitClient zeroes all four before querying,
        /// so a missing row leaves them at 0.
        /// </summary>
        public float SoldeDepense = 0;
        public int PointsDepense = 0;

        public float SoldePassage = 0;
        public int PointsPassage = 0;

        /// <summary>
        /// Filled by GetLastDepense from the most recent spend or correction line; both are 0 when
        /// there is none.
        /// </summary>
        public float SoldeDernierDepense = 0;
        public int PointsDerniereDepense = 0;
        public bool Adolescent = false;
        public int CodeIdentity;
        /// <summary>
        /// Left at TableClient except in ClientAccomp, which sets it to AccompIdentity.
        /// </summary>
        public InitFrom Init_From = InitFrom.TableClient;
        /// <summary>
        /// Tells InitClient whether to build Fidelite. Once true, InitClient's own argument cannot
        /// switch it back off.
        /// </summary>
        private bool _init_fidel = false;
        #endregion

        /// <summary>
        /// Both are filled by GetParentAndListeEnfants. IdParent stays -1 when no link row names
        /// this client as a child.
        /// </summary>
        public List<int> IdEnfants = new List<int>();
        public int IdParent = -1;

        /// <summary>
        /// Loads the row right away. Database failures surface as an exception named "InitClient"
        /// that wraps the original error.
        /// </summary>
        public Client(int Code, bool InitFidel = true)
        {
            this.Code = Code;
            _init_fidel = InitFidel;
            InitClient();
        }

        public Client(string BarCode, bool InitFidel = true)
        {
            // Only a barcode that CodeBarre accepts as valid is looked up. Otherwise construction
            // ends with nothing loaded and Code at its default 0.
            CodeBarre cb = new CodeBarre(BarCode);
            if (!cb.EstCodeBarreValide())
                return;

            string Sql = "SELECT id_cli FROM Clients WHERE badge_cli = " + mySession.Cbdd.SqlText(BarCode);
            DataRow row = mySession.Cbdd.GetDataRow(Sql);
            if (row == null)
                return;

            // TryParse writes 0 into Code when it fails, so a non-numeric id also leaves Code at
            // 0.
            if (!int.TryParse(row["id_cli"].ToString(), out this.Code))
                return;

            _init_fidel = InitFidel;
            InitClient();
        }

        public Client(bool InitFidel = true)
        {
            // No real id is known, so InitClient looks up id -1 and the fields stay at their
            // defaults unless such a row exists.
            this.Code = -1;
            _init_fidel = InitFidel;
            InitClient();
        }

        public Client(string Code, InitFrom Init)
        {
            // TableClient matches neither branch, so it builds an empty instance. CodeBarre is an
            // alias of Cnil and therefore goes through the CNIL lookup. For AccompIdentity,
            // int.Parse throws a FormatException on a non-numeric Code before any query runs.
            if (Init == InitFrom.AccompIdentity)
                ClientAccomp(int.Parse(Code));
            else if (Init == InitFrom.Cnil)
                ClientCnil(Code);
        }

        public bool Devalidated
        {
            get
            {
                // Reads date_devalide from the loaded row. Returns false when no row is loaded or
                // the value does not parse as a date.
                if (RowCli == null)
                    return false;
                DateTime t = new DateTime();
                if (!DateTime.TryParse(RowCli["date_devalide"].ToString(), out t))
                    return false;
                // The date 1900-01-01 counts as devalidated, and so does any date after the
                // current time. Any other past date gives false.
                if (t.Year == 1900 && t.Month == 1 && t.Day == 1)
                    return true;
                if (t > DateTime.Now)
                    return true;
                return false;
            }
        }

        void ClientCnil(string Cnil, bool InitFidel = true)
        {
            // Same flow as the badge constructor, but matches on cnil_cli. Because InitFidel
            // defaults to true here, the CNIL route through the two-argument constructor builds
            // Fidelite whenever TypeFidel allows it.
            string Sql = "SELECT id_cli FROM Clients WHERE cnil_cli = " + mySession.Cbdd.SqlText(Cnil);
            DataRow row = mySession.Cbdd.GetDataRow(Sql);
            if (row == null)
                return;

            if (!int.TryParse(row["id_cli"].ToString(), out this.Code))
                return;

            _init_fidel = InitFidel;
            InitClient();
        }

        public bool CreerClientFromCnil(string Cnil)
        {
            // This local shadows the field. It only sets the typefidel_cli value written for the
            // new row, and is left null when several loyalty types are configured.
            string TypeFidel = mySession.Conf.FidelisationAssociee;
            if (mySession.Conf.IsMultiFidelisation)
                TypeFidel = null;

            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.Add(new SqlParameter("@cnil_cli", Cnil));
                    cmd.Parameters.Add(new SqlParameter("@need_sync_cli", true));
                    cmd.Parameters.Add(new SqlParameter("@creation_cli", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@pays_cli", 1));
                    cmd.Parameters.Add(new SqlParameter("@adresse_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@adresse_2_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@ville_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@cp_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@gsm_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@mail_cli", ""));
                    cmd.Parameters.Add(new SqlParameter("@npai_cli", "False"));
                    cmd.Parameters.Add(new SqlParameter("@gsm_invalide_cli", "False"));
                    cmd.Parameters.Add(new SqlParameter("@mail_invalide_cli", "False"));
                    cmd.Parameters.Add(new SqlParameter("@etablissement_cli", mySession.Conf.EtablissementSelectionne));
                    cmd.Parameters.Add(new SqlParameter("@typefidel_cli", TypeFidel == null ? System.DBNull.Value.ToString() : TypeFidel));

                    string columnNames = "";
                    string parameterNames = "";
                    // Builds the column and value lists from the parameter names themselves. For
                    // example, "@cnil_cli" gives the column cnil_cli and the value @cnil_cli, so
                    // adding a parameter above is enough to add a column to the insert.
                    foreach (SqlParameter p in cmd.Parameters)
                    {
                        columnNames = columnNames + p.ParameterName.Replace("@", "") + ", ";
                        parameterNames = parameterNames + p.ParameterName + ", ";
                    }

                    // Removes the trailing ", " left by the loop; there are always at least
                    // fifteen parameters, so the length never goes below 2.
                    columnNames = columnNames.Substring(0, columnNames.Length - 2);
                    parameterNames = parameterNames.Substring(0, parameterNames.Length - 2);

                    // The batch inserts the row and then returns the new identity value as the
                    // first cell of the result table.
                    cmd.CommandText = "INSERT INTO Clients (" + columnNames + ")  VALUES (" + parameterNames + "); SELECT @@IDENTITY";
                    DataTable dtRet = mySession.Cbdd.GetDataTableFromCommand(cmd);
                    if (dtRet == null)
                        return false;

                    // Code takes the new id before the balance reset and before InitClient,
                    // because both of them select on id_cli = Code.
                    Code = int.Parse(dtRet.Rows[0][0].ToString());
                    mySession.Cbdd.ExecuteNonQuery("UPDATE Clients SET solde_cli = 0, points_cli = 0 WHERE id_cli = " + Code.ToString());
                }

                InitClient();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a result table with no rows, is rethrown under the
                // method's name with the original error as inner exception.
                throw new Exception("CreerClientFromCnil", ex);
            }
        }

        /// <summary>
        /// Builds a SUM or AVG over valeur_his for this client. Year limits it to rows dated in the
        /// current calendar year, and AutrePV limits it to rows whose infos_his contains "Autre
        /// PV".
        /// </summary>
        private float GetAggregateCA(ClientCA TypeCa)
        {
            string AggregateFunction = "";
            string AggHist = "";

            switch (TypeCa)
            {
                case ClientCA.All:
                    AggregateFunction = "SUM";
                    AggHist = "";
                    break;
                case ClientCA.Year:
                    AggregateFunction = "SUM";
                    AggHist = "AND DATEPART(yy,date_his) = " + DateTime.Now.Year.ToString() + " ";
                    break;
                case ClientCA.Mid:
                    AggregateFunction = "AVG";
                    AggHist = "";
                    break;
                case ClientCA.AutrePV:
                    AggregateFunction = "SUM";
                    AggHist = "AND infos_his LIKE '%Autre PV%' ";
                    break;
            }

            // Counts only rows whose type_his is numerically at or below TypeHis.Depense, and
            // skips rows that DelHistorique marked with hide_media = 1.
            string Sql = "SELECT " + AggregateFunction + "(valeur_his) " + "FROM historique " + "WHERE client_his= " + Code.ToString() + " AND type_his <= " + ((int)Fidelite.TypeHis.Depense).ToString() + " " + "" + AggHist + "AND hide_media = 0";

            DataRow row = mySession.Cbdd.GetDataRow(Sql);
            if (row == null)
                return 0;

            // With no matching rows SQL returns NULL. The parse then fails and f stays 0, so the
            // method returns 0 rather than throwing.
            float f = 0;
            float.TryParse(row[0].ToString(), out f);
            return f;
        }

        public float CaTotal
        {
            get
            {
                return GetAggregateCA(ClientCA.All);
            }
        }

        /// <summary>
        /// Builds RowCli from a Clients_Identity record instead of the Clients table. InitClient is
        /// not called, so balances, family links and Fidelite stay at their defaults.
        /// </summary>
        private void ClientAccomp(int codeIdentity)
        {
            try
            {
                this.CodeIdentity = codeIdentity;
                Init_From = InitFrom.AccompIdentity;
                string Sql = "SELECT * FROM Clients_Identity WHERE id = " + this.CodeIdentity.ToString();
                DataRow row = mySession.Cbdd.GetDataRow(Sql);
                if (row == null)
                    return;

                Code = int.Parse(row["id_cli_id"].ToString());

                System.Data.DataTable dt = new DataTable("Clients");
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

                // Values are added by position, so their order must follow the column list above
                // exactly. For example, the third value, date_id, fills derniere_visite_cli.
                object[] o = new object[dt.Columns.Count];
                int i = 0;
                o[i++] = CodeIdentity;
                o[i++] = int.Parse(row["id_cli_id"].ToString());
                o[i++] = DateTime.Parse(row["date_id"].ToString());
                o[i++] = row["nom_id"].ToString();
                o[i++] = row["prenom_id"].ToString();
                o[i++] = DateTime.Parse(row["date_naissance_id"].ToString());
                o[i++] = int.Parse(row["age_id"].ToString());
                o[i++] = row["adresse_id"].ToString();
                o[i++] = row["code_postal_id"].ToString();
                o[i++] = row["ville_id"].ToString();

                // A NULL photo becomes a null array instead of failing the byte[] cast.
                o[i++] = row["photo_id"] != System.DBNull.Value ? (byte[])row["photo_id"] : null;

                dt.Rows.Add(o);
                this.RowCli = dt.Rows[0];
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown. Code may already be set even though RowCli stays
                // null.
                _error.WriteError("Client CodeIdentity", ex, false);
            }
        }

        /// <summary>
        /// The finalizer calls Disconnect directly, not through Dispose(false), so it runs whatever
        /// the disposed flag says.
        /// </summary>
        ~Client()
        {
            Disconnect();
        }

        bool disposed = false;

        /// <summary>
        /// The disposed flag makes repeated Dispose calls run Disconnect only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    Disconnect();
                }
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Clear les objets objets et déconnecte la communication bdd
        /// </summary>
        public void Disconnect()
        {
            // Disposes mySession.Cbdd, the session-wide database object that every method of this
            // class and every other Client instance use, and then drops Fidelite.
            mySession.Cbdd.Dispose();
            try
            {
                this.Fidelite = null;
            }
            catch { }
        }

        /// <summary>
        /// Init informations clients et fidélité à partir de la base
        /// </summary>
        /// <param name="InitFidel"></param>
        public void InitClient(bool InitFidel = false)
        {
            try
            {
                // Passing true turns loyalty initialisation on for this and later calls. Passing
                // false never turns off a value a constructor has already set.
                if (!_init_fidel)
                    _init_fidel = InitFidel;

                // Zeroing before the query means a missing row leaves zero balances instead of
                // values from an earlier load.
                this.SoldeDepense = 0;
                this.PointsDepense = 0;

                this.SoldePassage = 0;
                this.PointsPassage = 0;

                string Sql = "SELECT * FROM Clients WHERE id_cli = " + Code.ToString();

                this.RowCli = mySession.Cbdd.GetDataRow(Sql);
                if (this.RowCli == null)
                    return;

                // Removing the image column keeps it out of the loaded row.
                // DataColumnCollection.Remove throws when the column is absent, and that error
                // comes out wrapped as "InitClient".
                this.RowCli.Table.Columns.Remove("photo_cli");

                this.TypeFidel = mySession.Conf.FidelisationAssociee;

                Nom = RowCli["nom_cli"].ToString();
                Prenom = RowCli["prenom_cli"].ToString();

                this.Columns = this.RowCli.Table.Columns;
                this.CB = new CodeBarre(RowCli["badge_cli"].ToString());
                // The empty catch covers a Clients table without a TypeFidel_cli column; the
                // session's associated type is then kept.
                try
                {
                    this.TypeFidel = RowCli["TypeFidel_cli"].ToString();
                }
                catch { }
                if (mySession.ParamsCommuns.CollecteDonnee)
                {
                    this.TypeFidel = Names.TYPE_FIDELISATION_GENERAL;
                }

                DateTime.TryParse(RowCli["creation_cli"].ToString(), out dtCreation);
                DateTime.TryParse(RowCli["maj_cli"].ToString(), out dtModification);
                DateTime.TryParse(RowCli["derniere_visite_cli"].ToString(), out dtDerniereVisite);

                float.TryParse(RowCli["solde_cli"].ToString(), out SoldeDepense);
                int.TryParse(RowCli["points_cli"].ToString(), out PointsDepense);

                float.TryParse(RowCli["solde_entree_cli"].ToString(), out SoldePassage);
                int.TryParse(RowCli["points_entree_cli"].ToString(), out PointsPassage);

                // Both helpers select on Code. Fidelite is built last so that it receives an
                // instance whose balances, dates and family links are already loaded.
                GetLastDepense();
                GetParentAndListeEnfants();
                // When this condition is false, Fidelite is not reset, so an object from an
                // earlier load stays in place.
                if (_init_fidel && TypeFidel != "")
                    this.Fidelite = new Fidelite(this);
            }
            catch (Exception ex)
            {
                throw new Exception("InitClient", ex);
            }
        }

        /// <summary>
        /// Récupérer la liste des comptes enfants + code parent ou -1.
        /// </summary>
        private void GetParentAndListeEnfants()
        {
            // Resetting first keeps reloads from piling up children or keeping an old parent when
            // the link rows have changed.
            this.IdEnfants.Clear();
            this.IdParent = -1;
            string Sql = "SELECT * FROM IdsParentsEnfants WHERE IdParent = " + Code.ToString();

            DataRowCollection dc = mySession.Cbdd.GetDataRows(Sql);
            if (dc != null)
            {
                foreach (DataRow d in dc)
                {
                    int i;
                    // Link rows with a non-numeric IdEnfant are skipped instead of aborting the
                    // load.
                    if (!int.TryParse(d["IdEnfant"].ToString(), out i))
                        continue;
                    this.IdEnfants.Add(i);
                }
            }

            // Only the first matching row sets the parent, even if several rows list this client
            // as a child.
            Sql = "SELECT * FROM IdsParentsEnfants WHERE IdEnfant = " + Code.ToString();
            DataRow dr = mySession.Cbdd.GetDataRow(Sql);
            int IdParent;
            if (dr != null)
                if (int.TryParse(dr["IdParent"].ToString(), out IdParent))
                    this.IdParent = IdParent;
        }

        /// <summary>
        /// Associer un badge à un compte client
        /// </summary>
        /// <param name="Badge"></param>
        /// <param name="TypeFidel"></param>
        /// <returns></returns>
        public Result AssocierBadge(string Badge, string TypeFidel)
        {
            try
            {
                // Only normal or special badge codes are accepted. Any failure below, including
                // the rejection, comes back as a Result with Ok false rather than an exception.
                CodeBarre cb = new CodeBarre(Badge);

                if (cb.TypeCode != TypeCodeBarre.Code_Badge_Normal && cb.TypeCode != TypeCodeBarre.Special)
                {
                    throw new Exception("Le code barre ne correspond pas à un badge valide");
                }

                // A badge already linked to any client is refused, and the message names that
                // client.
                Client cl = new ClientCommon().GetClientFromBadge(Badge);
                if (cl != null)
                    throw new Exception("Le badge est déjà associé au client : " + cl.Prenom + " " + cl.Nom);

                string PersoString = "";
                // With a single configured loyalty type the loop stops at once and no perso flag
                // is set. Otherwise the matching type sets its flag; for example, IndexInTable 2
                // gives "perso_2_cli = 1, ". If several types match, the last one wins.
                foreach (OneFidelite Fidel in mySession.AllFidelites)
                {
                    if (mySession.AllFidelites.Count == 1)
                    {
                        break;
                    }

                    if (Fidel.TypeFidel == TypeFidel)
                        PersoString = "perso_" + Fidel.IndexInTable + "_cli = 1, ";
                }

                // Writes the badge and type to the database only; CB and TypeFidel on this
                // instance keep their old values until InitClient runs again.
                string Sql = "UPDATE Clients SET badge_cli = " + mySession.Cbdd.SqlText(Badge) + ", "
                    + PersoString + "typefidel_cli = " + mySession.Cbdd.SqlText(TypeFidel) + " WHERE id_cli = " + Code.ToString();

                mySession.Cbdd.ExecuteNonQuery(Sql);
                return new Result(true, "");
            }
            catch (Exception ex)
            {
                return new Result(false, mySession.Error.GetFullErrorMessage(ex));
            }
        }

        /// <summary>
        /// Supprimer compte client
        /// </summary>
        public void SupprimerClient()
        {
            try
            {
                // The client row is deleted first and its id is then recorded in
                // clients_supprimes. If the second statement fails, the row is already gone but
                // Code and RowCli keep their values.
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM clients WHERE id_cli=" + Code.ToString());
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO clients_supprimes(client_del) VALUES(" + Code.ToString() + ")");
                // After deletion, Code -1 and a null RowCli mark the instance as holding no
                // client.
                this.RowCli = null;
                Code = -1;
            }
            catch (Exception ex)
            {
                // This local logger shadows the _error field.
                var _error = new Error("BeltaRo", TypeWritingLogAndError.WriteErrorOnly);
                _error.WriteError("Form1.FrmPrincipale", ex, false);
            }
        }

        /// <summary>
        /// Inscrire une visite dans l'historique
        /// </summary>
        /// <param name="date"></param>
        /// <param name="TypeHis"></param>
        public void WriteVisiteInHistorique(DateTime date, Fidelite.TypeHis TypeHis)
        {
            try
            {
                // Writes the visit line and then stamps the client row. The two statements are
                // separate commands, so a failure between them leaves the history line without the
                // client update.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Clear();

                cmd.CommandText = "INSERT INTO historique(client_his, date_his, type_his, infos_his, user_his, poste_his) VALUES(@id, @date, @type, @infos, @user_his, @poste_his); ";
                cmd.Parameters.Add(new SqlParameter("@id", this.Code));
                cmd.Parameters.Add(new SqlParameter("@type", (int)TypeHis));
                cmd.Parameters.Add(new SqlParameter("@infos", "Visite"));
                cmd.Parameters.Add(new SqlParameter("@date", date));
                cmd.Parameters.Add(new SqlParameter("@user_his", mySession.User.UserName));
                cmd.Parameters.Add(new SqlParameter("@poste_his", mySession.Conf.Poste));

                mySession.Cbdd.ExecuteCommand(cmd);
                cmd = new SqlCommand();
                cmd.Parameters.Add(new SqlParameter("@dat", DateTime.Now));
                // The last-visit column takes the current time, not the date argument, and
                // need_sync_cli is set to 1 alongside it.
                cmd.CommandText = "UPDATE clients SET derniere_visite_cli = @dat, need_sync_cli = 1 WHERE id_cli=" + this.Code.ToString();
                mySession.Cbdd.ExecuteCommand(cmd);
            }
            catch (Exception ex)
            {
                this._error.WriteError("Client.WriteVisiteInHistorique", ex, false);
            }
        }

        /// <summary>
        /// Supprimer une ligne d'historique
        /// </summary>
        /// <param name="IdHistorique"></param>
        public void DelHistorique(string IdHistorique, bool ShowMessage = true)
        {
            // A call with only the id binds to the one-parameter overload further down, since C#
            // prefers a candidate that needs no default arguments. This overload runs only when
            // ShowMessage is passed explicitly.
            string SqlQ = "";
            // Becomes true once the balance update has run. The catch block uses it to decide
            // between cleanup and logging only.
            bool soldesCorriges = false;
            try
            {
                int ValeurH = -1;
                float SoldeH = 0;
                SqlQ = "SELECT * FROM Historique WHERE id_his = @idhis";
                DataRow row = null;
                using (SqlCommand selCmd = new SqlCommand(SqlQ))
                {
                    selCmd.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                    DataTable dtHis = mySession.Cbdd.GetDataTableFromCommand(selCmd);
                    if (dtHis != null && dtHis.Rows.Count > 0)
                        row = dtHis.Rows[0];
                }
                if (row == null)
                    return;

                // A non-numeric type_his makes int.Parse throw, which ends in the catch block
                // without changing any balance.
                Fidelite.TypeHis TypeH = (Fidelite.TypeHis)int.Parse(row["type_his"].ToString());

                // The points value is truncated toward zero, so a valeur_his of 12.7 reverses 12
                // points.
                float vh = -1;
                if (float.TryParse(row["valeur_his"].ToString(), out vh))
                    ValeurH = (int)vh;
                float.TryParse(row["solde_his"].ToString(), out SoldeH);

                // A line with zero points changes no balance and is not hidden either.
                if (ValeurH == 0)
                {
                    return;
                }

                // -1 in solde_his means no balance was recorded for the line. It is then rebuilt
                // from the points; for example, 50 points at 0.1 per point gives 5. This branch
                // needs Fidelite to be loaded.
                if (SoldeH == -1)
                    SoldeH = ValeurH * this.Fidelite.PointsVersEuros;

                using (SqlCommand mCmd = new SqlCommand())
                {
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pts", ValeurH));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@solde", SoldeH));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", this.Code));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@idhis", IdHistorique));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync", 1));

                    mCmd.CommandText = "UPDATE clients SET points_cli=points_cli-@pts, solde_cli=solde_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";
                    // Passage lines (Entree) reverse the *_entree_cli columns; every other type
                    // reverses the spend columns.
                    if (TypeH == Fidelite.TypeHis.Entree)
                        mCmd.CommandText = "UPDATE clients SET points_entree_cli=points_entree_cli-@pts, solde_entree_cli=solde_entree_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";

                    mySession.Cbdd.ExecuteCommand(mCmd);
                    soldesCorriges = true;

                    // Only points_cli and solde_cli are clamped at zero; the passage columns may
                    // go negative after a reversal.
                    mCmd.CommandText = "UPDATE clients SET points_cli= 0 WHERE points_cli < 0 AND id_cli=@id;" +
                        "UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0 AND id_cli=@id";
                    mySession.Cbdd.ExecuteCommand(mCmd);

                    // Cacher la ligne d'historique une fois les soldes corrigés.
                    mCmd.CommandText = "UPDATE historique SET hide_media=1 WHERE id_his=@idhis";
                    // Hidden lines are skipped by GetAggregateCA through its hide_media = 0
                    // filter.
                    mySession.Cbdd.ExecuteCommand(mCmd);
                }
            }
            catch (Exception ex)
            {
                // Nettoyage au cas où...
                if (soldesCorriges)
                {
                    // If the failure came after the balances were reduced, the history line is
                    // deleted outright instead of staying visible. The error is logged in both
                    // cases.
                    SqlQ = "DELETE FROM historique WHERE id_his = @idhis";
                    using (SqlCommand delCmd = new SqlCommand(SqlQ))
                    {
                        delCmd.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                        mySession.Cbdd.ExecuteCommand(delCmd);
                    }
                }
                this._error.WriteError("Client.DelHistorique", ex, false);
            }
        }

        #region Points départ
        /// <summary>
        /// Stocke les points et/ou le solde de départ dans la BDD.
        /// </summary>
        public void SetPointsACreation()
        {
            // Fidelite must be loaded before calling this. The check sits outside the try block,
            // so a null Fidelite throws straight to the caller.
            if (this.Fidelite.PointsCreation == 0)
                return;

            try
            {
                string Sql = "";

                int Pts_Depart = this.Fidelite.PointsCreation;
                // Starting balance is points times the rate; for example, 100 points at 0.05 gives
                // 5.
                float Sld_Depart = Pts_Depart * this.Fidelite.PointsVersEuros;
                int TypeHis = 0;

                // Local-and-passage programs store the starting values in the *_entree_cli
                // columns, the others in points_cli and solde_cli. The balance column is written
                // only when points convert to euros.
                if (this.Fidelite.IsLocalAndPassage)
                {
                    Sql = "UPDATE Clients SET points_entree_cli = " + Pts_Depart + "  WHERE id_cli = " + this.Code.ToString();
                    mySession.Cbdd.ExecuteNonQuery(Sql);

                    if (this.Fidelite.IsPointsVersEuros)
                    {
                        Sql = "UPDATE Clients SET solde_entree_cli = " + mySession.Cbdd.SqlDouble(Sld_Depart) + "  WHERE id_cli = " + this.Code.ToString();
                        mySession.Cbdd.ExecuteNonQuery(Sql);
                    }
                }
                else
                {
                    Sql = "UPDATE Clients SET points_cli = " + Pts_Depart.ToString() + " WHERE id_cli = " + this.Code.ToString();
                    mySession.Cbdd.ExecuteNonQuery(Sql);

                    if (this.Fidelite.IsPointsVersEuros)
                    {
                        Sql = "UPDATE Clients SET solde_cli = "
                            + mySession.Cbdd.SqlDouble(Sld_Depart) + " WHERE id_cli = " + this.Code.ToString();
                        mySession.Cbdd.ExecuteNonQuery(Sql);
                    }
                }

                // The history line records type 0 and the computed balance, even when no balance
                // column was written above.
                Sql = "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his, valeur_point_his, user_his, poste_his) " +
                            "VALUES(@id, @date, @type, @infos, @valeur, @solde_his, @valeur_point_his, @user_his, @poste_his); ";

                SqlCommand cmd = new SqlCommand(Sql);
                cmd.Parameters.AddWithValue("@id", this.Code);
                cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                cmd.Parameters.Add(new SqlParameter("@type", TypeHis));
                cmd.Parameters.Add(new SqlParameter("@infos", Pts_Depart.ToString() + " points à la création, +" + Sld_Depart.ToString() + "€"));
                cmd.Parameters.Add(new SqlParameter("@valeur", Pts_Depart));
                cmd.Parameters.Add(new SqlParameter("@solde_his", Sld_Depart));
                cmd.Parameters.Add(new SqlParameter("@valeur_point_his", this.Fidelite.PointsVersEuros));
                cmd.Parameters.Add(new SqlParameter("@user_his", mySession.User.UserName));
                cmd.Parameters.Add(new SqlParameter("@poste_his", mySession.Conf.Poste));
                mySession.Cbdd.ExecuteCommand(cmd);

                // SET DATEFORMAT dmy makes SQL Server read the date text as day, month, year
                // within this batch.
                Sql = "SET DATEFORMAT dmy;" +
                            "UPDATE Clients SET need_sync_cli = 1, " +
                            "derniere_visite_cli = " + mySession.Cbdd.SqlText(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()) + " WHERE id_cli = " + this.Code.ToString();
                mySession.Cbdd.ExecuteNonQuery(Sql);
                this.Fidelite.GetOperationInHis(DateTime.Now, Pts_Depart, Pts_Depart, Sld_Depart);

                // This writes a Creation visit line, which also sets derniere_visite_cli to the
                // current time and need_sync_cli to 1 a second time.
                WriteVisiteInHistorique(DateTime.Now, Fidelite.TypeHis.Creation);
            }
            catch (Exception ex)
            {
                this._error.WriteError("Client.SetPointsACreation", ex, false);
            }
        }
        #endregion

        /// <summary>
        /// Supprimer une ligne d'historique
        /// </summary>
        /// <param name="IdHistorique"></param>
        public void DelHistorique(string IdHistorique)
        {
            // Same reversal as the overload above, but a failure is only logged: there is no flag
            // and no cleanup of the history line.
            try
            {
                int ValeurH = -1;
                float SoldeH = 0;
                string sqlHis = "SELECT * FROM Historique WHERE id_his = @idhis";
                DataRow row = null;
                using (SqlCommand selCmd = new SqlCommand(sqlHis))
                {
                    selCmd.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                    DataTable dtHis = mySession.Cbdd.GetDataTableFromCommand(selCmd);
                    if (dtHis != null && dtHis.Rows.Count > 0)
                        row = dtHis.Rows[0];
                }
                if (row == null)
                    return;

                Fidelite.TypeHis TypeH = (Fidelite.TypeHis)int.Parse(row["type_his"].ToString());

                float vh = -1;
                if (float.TryParse(row["valeur_his"].ToString(), out vh))
                    ValeurH = (int)vh;
                float.TryParse(row["solde_his"].ToString(), out SoldeH);

                if (ValeurH == 0)
                {
                    return;
                }

                if (SoldeH == -1)
                    SoldeH = ValeurH * this.Fidelite.PointsVersEuros;

                using (SqlCommand mCmd = new SqlCommand())
                {
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pts", ValeurH));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@solde", SoldeH));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", this.Code));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@idhis", IdHistorique));
                    mCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync", 1));
                    mCmd.CommandText = "UPDATE clients SET points_cli=points_cli-@pts, solde_cli=solde_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";
                    if (TypeH == Fidelite.TypeHis.Entree)
                        mCmd.CommandText = "UPDATE clients SET points_entree_cli=points_entree_cli-@pts, solde_entree_cli=solde_entree_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";

                    mySession.Cbdd.ExecuteCommand(mCmd);

                    mCmd.CommandText = "UPDATE clients SET points_cli= 0 WHERE points_cli < 0 AND id_cli=@id;" +
                        "UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0 AND id_cli=@id";
                    mySession.Cbdd.ExecuteCommand(mCmd);

                    // Cacher la ligne d'historique une fois les soldes corrigés.
                    mCmd.CommandText = "UPDATE historique SET hide_media=1 WHERE id_his=@idhis";
                    mySession.Cbdd.ExecuteCommand(mCmd);
                }
            }
            catch (Exception ex)
            {
                this._error.WriteError("Client.DelHistorique", ex, false);
            }
        }

        /// <summary>
        /// Récupérer la date de dernier passage depuis l'historique
        /// </summary>
        public DateTime GetLastEntree
        {
            get
            {
                // Returns 1900-01-01 when the client has no passage line. A value that does not
                // parse makes TryParse return DateTime.MinValue instead.
                DateTime DtTmp = new DateTime(1900, 1, 1);
                string Sql = "SELECT TOP 1 date_his FROM Historique WHERE client_his = " + this.Code.ToString()
                    + " AND type_his = " + ((int)Fidelite.TypeHis.Entree).ToString() + " ORDER BY date_his DESC";

                DataRow row = mySession.Cbdd.GetDataRow(Sql);

                if (row == null)
                    return DtTmp;

                DateTime.TryParse(row[0].ToString(), out DtTmp);
                return DtTmp;
            }
        }

        public void GetLastDepense()
        {
            // Both values are reset first, so a client with no spend or correction line ends with
            // zeros.
            SoldeDernierDepense = 0;
            PointsDerniereDepense = 0;

            string Sql = "SELECT TOP 1 * FROM Historique WHERE Client_his = " + this.Code.ToString()
                + System.Environment.NewLine + "AND (Type_his = " + ((int)Fidelite.TypeHis.Depense).ToString()
                + " OR Type_his = " + ((int)Fidelite.TypeHis.Correction).ToString() + ")" + System.Environment.NewLine + "ORDER BY Date_his DESC";

            DataRow row = mySession.Cbdd.GetDataRow(Sql);
            if (row == null)
                return;

            double PointValue = 0;
            double.TryParse(row["valeur_point_his"].ToString(), out PointValue);
            float.TryParse(row["solde_his"].ToString(), out SoldeDernierDepense);
            // Points are the balance divided by the per-point value stored on the line, truncated;
            // for example, 12.5 / 0.25 gives 50. A zero or unreadable rate leaves them at 0.
            if (PointValue != 0)
                PointsDerniereDepense = (int)(SoldeDernierDepense / PointValue);
        }

        /// <summary>
        /// Selects the aggregate GetAggregateCA builds: All and Year use SUM, Mid uses AVG, and
        /// AutrePV uses SUM filtered on infos_his.
        /// </summary>
        public enum ClientCA
        {
            All,
            Year,
            Mid,
            AutrePV
        }

        public enum InitFrom
        {
            TableClient,
            AccompIdentity,
            Cnil,
            /// <summary>
            /// CodeBarre has the same underlying value as Cnil, so the string constructor treats
            /// the two identically.
            /// </summary>
            CodeBarre = Cnil
        }

        public class Result
        {
            public bool Ok;
            public string Message = "";

            /// <summary>
            /// With no arguments a Result means success with an empty message.
            /// </summary>
            public Result(bool ok = true, string message = "")
            {
                this.Ok = ok;
                this.Message = message;
            }
        }

        /// <summary>
        /// Récupérer CA annuel client depuis la table historique
        /// </summary>
        public float CaAnnuel
        {
            // SUM of the client's visible spend lines dated in the current calendar year.
            get
            {
                return GetAggregateCA(ClientCA.Year);
            }
        }

        /// <summary>
        /// Récupérer CA moyen client depuis la table historique
        /// </summary>
        public float CaMoyen
        {
            // AVG of valeur_his over the same visible lines that CaTotal sums.
            get
            {
                return GetAggregateCA(ClientCA.Mid);
            }
        }

        public float CaAutrePV
        {
            // SUM of the visible spend lines whose infos_his contains "Autre PV".
            get
            {
                return GetAggregateCA(ClientCA.AutrePV);
            }
        }
    }
}
