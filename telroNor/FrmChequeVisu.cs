/*
 * Checks a scanned voucher against the database for this shop and, when accepted, marks it used,
 * with the outcome left in ResultScan for the caller. The constructor loads the configured voucher
 * value and the deduction flag. The real work runs once, on the first activation, in InitActivate.
 * It pulls the number out of the scanned reference, looks it up in cheques, and refuses it if it
 * is used, expired (unless staff confirm) or recorded from another establishment. Accepted
 * vouchers are updated and then written to ChequesAutreEtab. A number missing from cheques is
 * either shared with the partner establishments or, when none are set up, attached to a customer
 * whose badge is then scanned through GetClient.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using BeltaRo;


namespace telroNor
{
    public partial class FrmChequeVisu : Form
    {
        /// <summary>
        /// Every catch block in this class logs here; the false argument is passed on each call.
        /// </summary>
        private Error _error = new Error("Errors");

        string _id_etab;
        /// <summary>
        /// The raw scanned reference. InitActivate reads the 10 characters that start at index 2,
        /// so it must hold at least 12 characters.
        /// </summary>
        string refCheque = "";
        /// <summary>
        /// Public so the caller can read the outcome after the dialog closes. CodeRetour starts as
        /// ChequeInconnu and is overwritten as checks succeed or fail.
        /// </summary>
        public BeltaRo.Result ResultScan = new BeltaRo.Result();

        /// <summary>
        /// Stays -1 until InitActivate parses the number. GetClient stores it as Real_id, and the
        /// badge panel only appears after that parse has succeeded.
        /// </summary>
        int _num_cheque = -1;

        /// <summary>
        /// Stays 0 when the setting is missing or does not parse as a float.
        /// </summary>
        float _valeur_cheque = 0;
        bool _deduire_cheque = true;
        /// <summary>
        /// Set on the first activation so the checks and database writes run once per form.
        /// </summary>
        bool _activated = false;

        public FrmChequeVisu(string numCheque)
        {

            InitializeComponent();

            pnlSaisieBadge.Visible = false;
            refCheque = numCheque;
            // This is the outcome if InitActivate returns early, for instance when the number does
            // not parse.
            ResultScan.TypeCode = TypeCodeBarre.Frequence;
            ResultScan.CodeRetour = TypeCodeRetour.ChequeInconnu;


            float.TryParse(Settings.GetValueFromParamCommun("fidel_valeur_cheque", "parametres_communs", "", "", "", ""), out _valeur_cheque);
            // Deduction is enabled only when the setting is exactly "1"; any other value disables
            // it.
            _deduire_cheque = Settings.GetValueFromParamCommun("fidel_deduire_cheque", "parametres_communs", "", "", "", "") == "1";
            _id_etab = new csConfiguration().IdEtablissement.ToString();
            lblAlerte.Text = "";
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closes with OK whatever the outcome, so callers must inspect ResultScan.CodeRetour
            // rather than the dialog result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void FrmChequeVisu_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reached only for a number with no cheques row and no sharing target. On Yes it shows the
        /// badge panel with the configured value and focuses txtBadge, so a scan ending in Enter
        /// reaches txtBadge_KeyUp.
        /// </summary>
        private void GetClientChequeInconnu()
        {
            try
            {
                this.lblKdo.Text = "FIDELITE";
                this.lblAlerte.Text = "CHEQUE INCONNU";
                String msg = "Ce chèque doit être attribué, voulez-vous scanner le badge du client ?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.Close();
                }
                this.lblValeur.Text = _valeur_cheque.ToString();
                this.pnlSaisieBadge.Visible = true;
                this.txtBadge.Focus();
            }
            catch (Exception ex) { _error.WriteError("FrmChequeVisu.load", ex, false); MessageBox.Show("Erreur : " + Error.GetFullErrorMessage(ex)); }
        }

        /// <summary>
        /// Writes one ChequesAutreEtab row for each establishment with Share_cheque_etab = 1, then
        /// one for this shop, all with the given origin and a trailing 0. Example: two flagged
        /// establishments give three rows. The INSERT has no column list, so it depends on the
        /// table's column order.
        /// </summary>
        private bool SendChequeForOtherEtab(string IdCheque, string EtabOrg = "-1")
        {
            try
            {
                string sql_test = "SELECT code_etab FROM EtablissementsAutorises WHERE Share_cheque_etab = 1";
                DataRowCollection etabs = CBdd.GetDataRows(sql_test);

                // With no flagged establishments nothing is written and false is returned, which
                // sends InitActivate to the badge flow.
                if (etabs == null) return false;
                if (etabs.Count == 0) return false;

                string idEtabs = "";
                foreach (DataRow d in etabs)
                {
                    idEtabs = d["code_etab"].ToString();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Parameters.Add(new SqlParameter("@Date_cae", DateTime.Now));
                        command.Parameters.Add(new SqlParameter("@Etab_cae", idEtabs));
                        command.Parameters.Add(new SqlParameter("@EtabOrg_cae", EtabOrg));
                        command.Parameters.Add(new SqlParameter("@IdCheque_cae", IdCheque));
                        command.CommandText = "INSERT INTO ChequesAutreEtab VALUES (@Date_cae, @Etab_cae, @EtabOrg_cae, @IdCheque_cae, 0)";
                        CBdd.ExecuteCommand(command);
                    }
                }
                using (SqlCommand command = new SqlCommand())
                {
                    command.Parameters.Add(new SqlParameter("@Date_cae", DateTime.Now));
                    command.Parameters.Add(new SqlParameter("@Etab_cae", _id_etab));
                    command.Parameters.Add(new SqlParameter("@EtabOrg_cae", EtabOrg));
                    command.Parameters.Add(new SqlParameter("@IdCheque_cae", IdCheque));
                    command.CommandText = "INSERT INTO ChequesAutreEtab VALUES (@Date_cae, @Etab_cae, @EtabOrg_cae, @IdCheque_cae, 0)";
                    CBdd.ExecuteCommand(command);
                }
                return true;
            }
            catch (Exception ex) { _error.WriteError("FrmChequeVisu.load", ex, false); return false; }
        }

        /// <summary>
        /// True when a sharing row exists for this number whose origin differs from this shop,
        /// including rows written with origin "-1". int.Parse drops leading zeros ("0000012345"
        /// becomes 12345). A parse or query failure yields false.
        /// </summary>
        private bool EstUtiliseAutreEtab(string tmpChqNume)
        {
            try
            {
                string sql_test = "SELECT * FROM ChequesAutreEtab WHERE IdCheque_cae = " + int.Parse(tmpChqNume) + " AND EtabOrg_cae <> " + _id_etab + "";
                return CBdd.ExistRow(sql_test);
            }
            catch (Exception ex) { _error.WriteError("EstUtilseAutreEtab.load", ex, false); return false; }
        }

        /// <summary>
        /// Activated fires each time the form regains focus, including after a MessageBox closes,
        /// hence the _activated guard.
        /// </summary>
        private void InitActivate()
        {

            if (_activated) return;

            _activated = true;


            try
            {
                bool pasCheque = false;
                bool perime = false;
                bool deja_utilise = false;

                // Example: "AB0000012345" yields "0000012345", which parses to 12345. A reference
                // shorter than 12 characters throws here, and the outer catch logs it.
                string tmpChqNume = refCheque.Substring(2, 10);
                if (tmpChqNume == null) return;
                // A non-numeric slice returns with ResultScan still ChequeInconnu and an empty
                // alert.
                if (!int.TryParse(tmpChqNume, out _num_cheque)) return;



                //ON REGARDE SI LE CHEQUE EXISTE
                //********************************
                DataTable dtCheque = CBdd.GetDataTable("SELECT client_chq,real_id_chq,date_validite_chq,utilise_chq,cadeau_chq,valeur_chq FROM cheques WHERE real_id_chq=" + _num_cheque);
                // A failed query and a query with no rows are both handled as an unknown voucher.
                if (dtCheque == null)
                {
                    pasCheque = true;
                }
                else if (dtCheque.Rows.Count == 0)
                {
                    pasCheque = true;
                }




                //ON REGARDE SI IL EXISTE DANS UN AUTRE ETAB
                //********************************
                if (pasCheque == true)
                {
                    // An unknown number that another establishment has already recorded is
                    // refused.
                    if (EstUtiliseAutreEtab(tmpChqNume))
                    {
                        ResultScan.CodeRetour = TypeCodeRetour.Cheque_Inconnu;
                        ResultScan.Comment = "UTILISÉ AUTRE ETABLISSEMENT";
                        lblAlerte.Text = ResultScan.Comment;
                        lblAlerte.Font = new System.Drawing.Font("Arial", 17F, FontStyle.Bold);
                        return;
                    }
                    // Otherwise the number is shared with origin "-1". Only if sharing writes
                    // nothing or fails does staff get the badge-scan flow.
                    if (SendChequeForOtherEtab(tmpChqNume, "-1") == true)
                    {
                        ResultScan.CodeRetour = TypeCodeRetour.Cheque_Inconnu;
                        ResultScan.Comment = "AUTRE ETABLISSEMENT";
                        lblAlerte.Text = ResultScan.Comment;

                        return;
                    }
                    else
                    {
                        GetClientChequeInconnu();
                    }
                    return;
                }


                //ON REGARDE SI IL EST DEJA UTILISER
                //********************************
                if (dtCheque.Rows[0]["utilise_chq"] != null)
                {
                    // Used is stored as "1"; any other value, including an empty field, leaves the
                    // voucher unused.
                    if (dtCheque.Rows[0]["utilise_chq"].ToString() == "1")
                    {
                        deja_utilise = true;
                        ResultScan.CodeRetour = TypeCodeRetour.ChequeDejaUtilise;
                        ResultScan.Comment = "DEJA UTILISÉ";
                        lblAlerte.Text = ResultScan.Comment;
                    }
                }


                //ON REGARDE LA VALIDITE
                //********************************
                if (dtCheque.Rows[0]["date_validite_chq"] != null)
                {
                    DateTime validiteCheque = DateTime.MinValue;
                    if (DateTime.TryParse(dtCheque.Rows[0]["date_validite_chq"].ToString(), out validiteCheque))
                    {
                        // The cast truncates toward zero. Validity 0.5 days in the past gives
                        // -0.5, which becomes 0 and is not expired. Validity 10 days in the past
                        // gives -10 and sets perime.
                        if ((int)validiteCheque.Subtract(DateTime.Now).TotalDays < 0)
                        {
                            perime = true;
                            ResultScan.CodeRetour = TypeCodeRetour.ChequePerime;
                            ResultScan.Comment = "PERIME";
                            lblAlerte.Text = ResultScan.Comment;
                        }
                    }
                }

                int tmpClientCheque = -1;
                // The client lookup runs only when client_chq parses as an int; otherwise the
                // labels stay empty and the checks continue.
                if (int.TryParse(dtCheque.Rows[0]["client_chq"].ToString(), out tmpClientCheque))
                {
                    DataTable DtClient = CBdd.GetDataTable("SELECT nom_cli,prenom_cli,naissance_cli FROM clients WHERE id_cli=" + tmpClientCheque);

                    if (DtClient == null)
                    {
                        MessageBox.Show("Aucun client n'a été trouvé pour ce chèque, il a probablement été supprimé.", "Attention");
                        Close();
                        return;
                    }
                    // Overwrites any refusal code set above; only the exact text "Fidélité" counts
                    // as loyalty, and anything else maps to ChequeAniv.
                    ResultScan.CodeRetour = (dtCheque.Rows[0]["cadeau_chq"].ToString() == "Fidélité") ? TypeCodeRetour.ChequeFidelite : TypeCodeRetour.ChequeAniv;

                    // Assumes the client query returned a row; an empty table throws here and ends
                    // in the outer catch.
                    this.lblAttribueA.Text = DtClient.Rows[0]["prenom_cli"].ToString() + " " + DtClient.Rows[0]["nom_cli"].ToString();
                    this.lblValeur.Text = dtCheque.Rows[0]["valeur_chq"] == null ? "" : dtCheque.Rows[0]["valeur_chq"].ToString();
                    this.lblKdo.Text = dtCheque.Rows[0]["cadeau_chq"] == null ? "" : dtCheque.Rows[0]["cadeau_chq"].ToString();
                    this.lblIDClient.Text = dtCheque.Rows[0]["client_chq"] == null ? "" : dtCheque.Rows[0]["client_chq"].ToString();
                    this.lblChequeNum.Text = dtCheque.Rows[0]["real_id_chq"] == null ? "" : dtCheque.Rows[0]["real_id_chq"].ToString();

                }

                // Used vouchers stop here, before the update. Expired ones go on only if staff
                // confirm.
                // The refusal code is set again here, as the client lookup above replaced it.
                if (deja_utilise) { ResultScan.CodeRetour = TypeCodeRetour.ChequeDejaUtilise; return; }
                // An expired voucher goes on only after staff answer Yes; No records ChequePerime
                // and leaves the row unchanged.
                if (perime)
                {
                    string msgPerime = "Attention, le chèque est périmé, souhaitez-vous néanmoins accepter cette remise ?" + Environment.NewLine + "Si oui, ce retour sera comptabilisé dans vos statistiques.";
                    if (MessageBox.Show(msgPerime, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { ResultScan.CodeRetour = TypeCodeRetour.ChequePerime; return; }
                }

                // Checked again just before the update, so a number recorded from another
                // establishment is never marked used here.
                if (EstUtiliseAutreEtab(tmpChqNume))
                {
                    lblAlerte.Text = "DEJA UTILISÉ";
                    return;
                }

                // Green is set only on the path that accepts the voucher.
                lblAlerte.ForeColor = System.Drawing.Color.Green;
                using (SqlCommand command = new SqlCommand())
                {
                    // Matches on real_id_chq, the number parsed from the reference, and stamps the
                    // current time.
                    command.CommandText = "UPDATE cheques SET utilise_chq=1, date_utilise_chq=@date_utilise_chq WHERE real_id_chq=@id_cheque;";
                    command.Parameters.Add(new SqlParameter("@id_cheque", _num_cheque));
                    command.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    CBdd.ExecuteCommand(command);


                    // The separator is normalised before parsing; if parsing fails, Montant is
                    // left at 0.
                    string montant = Common.SetDecimalSeparator(dtCheque.Rows[0]["valeur_chq"].ToString());
                    double.TryParse(montant, out ResultScan.Montant);

                    ResultScan.Comment = "Chèque " + dtCheque.Rows[0]["cadeau_chq"].ToString();

                    // Records the use with this shop as origin, so partner shops see it through
                    // EstUtiliseAutreEtab. The return value is ignored; the voucher still shows as
                    // valid here if sharing fails.
                    SendChequeForOtherEtab(tmpChqNume, _id_etab);

                    this.lblAlerte.Text = "VALIDE";
                }


            }
            catch (Exception ex) { _error.WriteError("FrmChequeVisu.load", ex, false); }

        }

        /// <summary>
        /// Runs the checks on activation, when the form is already showing, so the message boxes
        /// and closes inside have a visible owner.
        /// </summary>
        private void FrmChequeVisu_Activated(object sender, EventArgs e)
        {
            InitActivate();
        }

        /// <summary>
        /// Resolves the customer from txtBadge. A valid barcode loads the client by its code; other
        /// text goes to SearchClient and that client's barcode is used. It then inserts a cheques
        /// row already marked used, valid for 30 days. For a loyalty voucher with deduction
        /// enabled, it also lowers the balance. Returns false for an unknown badge or on error.
        /// </summary>
        private bool GetClient()
        {
            try
            {
                string msg = "Badge inconnu !";
                CodeBarre codeb = new CodeBarre(txtBadge.Text);
                Client client = null;

                if (!codeb.EstCodeBarreValide)
                {
                    client = CommonWO.SearchClient(codeb.Code);
                    if (client == null)
                    {
                        MessageBox.Show(msg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    codeb = client.CB;
                }
                else client = new Client(codeb.CodeClient, true);


                if (client.RowCli == null)
                {
                    MessageBox.Show(msg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                this.lblAttribueA.Text = client.RowCli["prenom_cli"].ToString() + " " + client.RowCli["nom_cli"].ToString();

                using (SqlCommand command = new SqlCommand())
                {
                    // Uses its own connection from SqlConnectionTmp, closed right after the
                    // insert. The INSERT again depends on the table's column order.
                    command.Connection = CBdd.SqlConnectionTmp(true);

                    command.CommandText = @"INSERT INTO Cheques 
													VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq)";
                    command.Parameters.Add(new SqlParameter("@Date", DateTime.Now));
                    command.Parameters.Add(new SqlParameter("@IdCli", client.Code));
                    command.Parameters.Add(new SqlParameter("@DateValide", DateTime.Now.AddDays(30)));
                    command.Parameters.Add(new SqlParameter("@Cadeau", (rdbFidel.Checked == true ? "Fidélité" : "Anniversaire")));
                    // Birthday vouchers are stored with value "0"; loyalty vouchers take the
                    // configured value.
                    command.Parameters.Add(new SqlParameter("@valeur", rdbFidel.Checked == true ? _valeur_cheque.ToString() : "0"));
                    command.Parameters.Add(new SqlParameter("@Real_id", _num_cheque));
                    command.Parameters.Add(new SqlParameter("@Utilise", "1"));
                    command.Parameters.Add(new SqlParameter("@hide_media", false));
                    command.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    command.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", false));
                    command.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                    command.ExecuteNonQuery();

                    command.Connection.Close();
                }
                // Only loyalty vouchers change the customer's balance.
                if (rdbFidel.Checked == true)
                {
                    if (_deduire_cheque)
                    {
                        float point_val = 0;
                        bool system_points = client.Fidelite.IsPointsVersEuros;

                        if (system_points) point_val = client.Fidelite.PointsVersEuros;

                        // Without a points-to-euros rate, both the balance and the points are
                        // reset to 0.
                        if (!system_points)
                        {
                            //SANS POINT VALEURS
                            CBdd.ExecuteNonQuery("UPDATE clients SET solde_cli=0, points_cli=0, need_sync_cli = 1 WHERE id_cli= " + client.Code);
                        }
                        else
                        {
                            // Example: balance 25, voucher 10 and PointsVersEuros 0.5 give 15,
                            // then 15 / 0.5 = 30 points. A voucher larger than the balance clamps
                            // both to 0. Convert.ToInt32 rounds to the nearest integer, halves to
                            // even.
                            float solde_cheque = float.Parse(client.RowCli["solde_cli"].ToString()) - _valeur_cheque;
                            int nb_points = Convert.ToInt32(solde_cheque / point_val);
                            if (solde_cheque < 0 || nb_points < 0)
                            {
                                nb_points = 0;
                                solde_cheque = 0;
                            }
                            // need_sync_cli = 1 is set alongside the new balance on both branches.
                            CBdd.ExecuteNonQuery("UPDATE clients SET solde_cli=" + CBdd.SqlDouble(solde_cheque) + ", points_cli= " + nb_points + ", need_sync_cli = 1 WHERE id_cli= " + client.Code);
                        }
                    }
                }
                this.lblAlerte.Text = "CHEQUE ATTRIBUE";
                // Hiding the panel stops a second scan from inserting another row for the same
                // number.
                pnlSaisieBadge.Visible = false;
                return true;

            }
            catch (Exception ex) { _error.WriteError("FrmChequeVisu.GetClient", ex, false); return false; }
        }

        private void txtBadge_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts only on Enter. On failure GetClient has already shown a message, and the panel
            // stays open so staff can scan again.
            if (e.KeyCode != Keys.Return) return;
            if (!GetClient())
            {
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. The display depends only on rdbFidel, so the pair
        /// of events fired by a switch agree.
        /// </summary>
        private void rdbFidel_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbFidel.Checked == true)
            {
                this.lblValeur.Text = _valeur_cheque.ToString();
                this.lblKdo.Text = "FIDELITE";
            }
            else
            {
                this.lblValeur.Text = "";
                this.lblKdo.Text = "ANNIVERSAIRE";
            }
        }
    }
}
