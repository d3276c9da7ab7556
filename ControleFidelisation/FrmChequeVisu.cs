/*
 * Checks a scanned loyalty cheque against the `cheques` table and shows its status (valid, already
 * used, expired, unknown, from another establishment) on a cheque-shaped panel. The checks run
 * once, from the first `Activated` event, through `InitActivate`. A known, unused cheque is marked
 * used and recorded in `ChequesAutreEtab`. An unknown cheque can be tied to a client scanned or
 * typed into `txtBadge`. `GetClient` then inserts it, deducts its value from the client's balance
 * and fills the public `Result` that the caller reads after the dialog closes. The on-screen
 * keyboard writes back into whichever text box was last entered or left.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BeltaRo;
using ControleClavierAlphaSpace;
using System.Drawing;

namespace ControleFidelisation
{
    public partial class FrmChequeVisu : Form
    {
        Error _error = new Error("Errors");
        Fenetres _fenetre;
        Control _active_control = null;
        /// <summary>
        /// Filled while the form runs and read by the caller. `CodeRetour` tells the caller which
        /// of the valid, used, expired, anniversary or campaign outcomes applied.
        /// </summary>
        public Result Result = new Result();
        CodeBarre _cb;
        /// <summary>
        /// Stays -1 until the cheque number taken from the barcode parses as an int.
        /// </summary>
        int _num_cheque = -1;
        /// <summary>
        /// Set only when the cheque is still unused and its validity date has passed. It triggers
        /// the accept-anyway prompt.
        /// </summary>
        bool _estPerime = false;
        bool _estDejaUtilise = false;
        float _valeur_cheque = 0;
        string _id_etab;
        /// <summary>
        /// When true, a loyalty cheque attributed in `GetClient` is subtracted from the client's
        /// balance and points.
        /// </summary>
        bool _deduire_cheque = true;
        /// <summary>
        /// Guards `InitActivate` so the lookup and database updates run once, even though
        /// `Activated` fires each time the form regains focus.
        /// </summary>
        bool _activated = false;

        User _user = null;

        /// <summary>
        /// Fenetre de visualisation d'un chèque.
        /// </summary>
        public FrmChequeVisu(CodeBarre CB)
        {
            // The badge panel stays hidden until a cheque turns out to be unknown locally. The
            // default cheque value and deduction flag come from the first loyalty configuration of
            // the session.
            InitializeComponent();
            pnlSaisieBadge.Visible = false;
            _cb = CB;
            _valeur_cheque = mySession.AllFidelites[0].ValeurCheque;
            _deduire_cheque = mySession.AllFidelites[0].DeduireCheque;
            _user = mySession.User;
            _id_etab = mySession.ParamsCommuns.CodeEtablissement.ToString();
            lblAlerte.Text = "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting `DialogResult` before closing lets the caller tell an OK close from the quit
            // button, which closes without setting it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmChequeVisu_Load(object sender, EventArgs e)
        {
            _fenetre = new Fenetres(this);
            _fenetre.CenterForm();
        }

        /// <summary>
        /// Used only when the cheque number is missing from the local table and no sharing
        /// establishment took it. It asks whether to scan the client's badge, then shows the
        /// default value and the badge panel so `GetClient` can attribute the cheque.
        /// </summary>
        private void GetClientChequeInconnu()
        {
            try
            {
                lblKdo.Text = "FIDELITE";
                lblAlerte.Text = "CHEQUE INCONNU";
                string message = "Ce chèque doit être attribué, voulez-vous scanner le badge du client ?";
                if (_fenetre.ShowMessage(message, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.Close();
                }
                lblValeur.Text = _valeur_cheque.ToString();
                pnlSaisieBadge.Visible = true;
                txtBadge.Focus();
            }
            catch (Exception ex)
            {
                _error.WriteError("FrmChequeVisu.load", ex);
                _fenetre.ShowMessage("Erreur : " + _error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #region Chèques non partageables

        /// <summary>
        /// Writes one `ChequesAutreEtab` row for each establishment flagged `Share_cheque_etab =
        /// 1`, plus one for this establishment, all with the same origin `EtabOrg` and a trailing
        /// 0. It returns false when no establishment shares cheques, or on any exception. Rows
        /// inserted before the exception remain.
        /// </summary>
        private bool SendChequeForOtherEtab(string IdCheque, string EtabOrg = "-1")
        {
            try
            {
                string sql = "SELECT code_etab FROM EtablissementsAutorises WHERE Share_cheque_etab = 1";
                DataRowCollection rows = mySession.Cbdd.GetDataRows(sql);
                // A null result and an empty result both mean that no establishment shares
                // cheques, so nothing is inserted.
                if (rows == null) return false;
                if (rows.Count == 0) return false;
                string etablissement = "";


                foreach (DataRow r in rows)
                {
                    etablissement = r["code_etab"].ToString();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Parameters.Add(new SqlParameter("@Date_cae", DateTime.Now));
                        cmd.Parameters.Add(new SqlParameter("@Etab_cae", etablissement));
                        cmd.Parameters.Add(new SqlParameter("@EtabOrg_cae", EtabOrg));
                        cmd.Parameters.Add(new SqlParameter("@IdCheque_cae", int.Parse(IdCheque)));
                        cmd.CommandText = "INSERT INTO ChequesAutreEtab VALUES (@Date_cae, @Etab_cae, @EtabOrg_cae, @IdCheque_cae, 0)";
                        mySession.Cbdd.ExecuteCommand(cmd);
                    }
                }

                // After the loop, this establishment also gets its own row, so its scan is
                // recorded next to the shared ones.
                using (SqlCommand cmd = new SqlCommand())
                {

                    cmd.Parameters.Add(new SqlParameter("@Date_cae", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@Etab_cae", _id_etab));
                    cmd.Parameters.Add(new SqlParameter("@EtabOrg_cae", EtabOrg));
                    cmd.Parameters.Add(new SqlParameter("@IdCheque_cae", int.Parse(IdCheque)));
                    cmd.CommandText = "INSERT INTO ChequesAutreEtab VALUES (@Date_cae, @Etab_cae, @EtabOrg_cae, @IdCheque_cae, 0)";
                    mySession.Cbdd.ExecuteCommand(cmd);
                }
                return true;
            }
            catch (Exception ex)
            {
                _error.WriteError("FrmChequeVisu.load", ex);
                return false;
            }
        }

        /// <summary>
        /// Treats the cheque as used elsewhere when any `ChequesAutreEtab` row for it has an origin
        /// other than this establishment. An unknown cheque recorded with the default origin "-1"
        /// also matches. A failing query is logged and counts as not used.
        /// </summary>
        private bool EstUtiliseAutreEtab(string tmpChqNume)
        {
            try
            {
                string sql = "SELECT * FROM ChequesAutreEtab WHERE IdCheque_cae = " + int.Parse(tmpChqNume) + " AND EtabOrg_cae <> " + _id_etab;
                return mySession.Cbdd.ExistRow(sql);
            }
            catch (Exception ex)
            {
                _error.WriteError("EstUtilseAutreEtab.load", ex);
                return false;
            }
        }

        #endregion

        private void InitActivate()
        {
            if (_activated) return;
            _activated = true;

            // On non-touch setups the on-screen keyboard and its title are hidden. On touch setups
            // the form goes borderless and maximised.
            if (!mySession.Conf.ConfTactile.IsTactile)
            {
                ctlClavier.Visible = false;
                lblTitre.Visible = false;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }

            _fenetre = new Fenetres(this);

            ctlClavier.SetUpperCase(ControleClavierAlpha.KeyMotion.NoMove);

            try
            {
                bool is_inconnu = false;

                // The cheque number is the 10 characters starting at index 2 of the barcode. A
                // barcode shorter than 12 characters throws here, and the outer catch only logs
                // it.
                string tmpChqNume = _cb.BarCode.Substring(2, 10);
                if (string.IsNullOrEmpty(tmpChqNume) || !int.TryParse(tmpChqNume, out _num_cheque)) return;

                string sql = "SELECT client_chq,real_id_chq,date_validite_chq,utilise_chq,cadeau_chq,valeur_chq FROM cheques WHERE real_id_chq=" + _num_cheque.ToString();
                DataTable dtVisu = mySession.Cbdd.GetDataTable(sql);
                if (dtVisu == null)
                {
                    is_inconnu = true;
                }
                else if (dtVisu.Rows.Count == 0)
                {
                    is_inconnu = true;
                }

                // An unknown number is resolved in order: already used elsewhere, then handed to
                // sharing establishments, and only if neither applies does the user attach a
                // client.
                if (is_inconnu)
                {
                    if (EstUtiliseAutreEtab(tmpChqNume))
                    {
                        lblAlerte.Text = "DEJA UTILISÉ AUTRE ETABLISSEMENT";
                        lblAlerte.Font = new Font("Arial", 17, FontStyle.Bold);
                        return;
                    }
                    else if (SendChequeForOtherEtab(tmpChqNume))
                    {
                        lblAlerte.Text = "AUTRE ETABLISSEMENT";
                        return;
                    }
                    // Le chèque n'existe pas dans la bdd mais il a des chances d'appartenir à ce réseau
                    // il faut trouver le client.
                    GetClientChequeInconnu();
                    return;
                }
                // A used flag of "1" marks the cheque as already used. The expiry check below is
                // then skipped, so the alert keeps "DEJA UTILISÉ".
                if (dtVisu.Rows[0]["utilise_chq"] != null)
                {
                    if (dtVisu.Rows[0]["utilise_chq"].ToString() == "1")
                    {
                        _estDejaUtilise = true;
                        lblAlerte.Text = "DEJA UTILISÉ";
                    }
                }
                if (dtVisu.Rows[0]["date_validite_chq"] != null)
                {
                    DateTime dV;
                    if (!_estDejaUtilise && DateTime.TryParse(dtVisu.Rows[0]["date_validite_chq"].ToString(), out dV))
                    {
                        // The day count is truncated toward zero. A date 12 hours in the past
                        // gives -0.5, cast to 0, so it is not yet expired; 30 hours in the past
                        // gives -1.25, cast to -1, so it is expired.
                        if ((int)dV.Subtract(DateTime.Now).TotalDays < 0)
                        {
                            _estPerime = true;
                            lblAlerte.Text = "PERIMÉ";
                        }
                    }
                }
                int id_cli = -1;
                // Client details and `Result` are filled only when `client_chq` parses as an int.
                // Otherwise the labels stay empty but the used, expired and validation steps still
                // run.
                if (int.TryParse(dtVisu.Rows[0]["client_chq"].ToString(), out id_cli))
                {
                    Client tmpClient = new Client(id_cli);
                    if (tmpClient == null)
                    {
                        _fenetre.ShowMessage("Aucun client n'a été trouvé pour ce chèque, il a probablement été supprimé.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Close();
                        return;
                    }

                    lblAttribueA.Text = tmpClient.Prenom + " " + tmpClient.Nom;
                    lblValeur.Text = dtVisu.Rows[0]["valeur_chq"] == null ? "" : dtVisu.Rows[0]["valeur_chq"].ToString().Replace(".", ",");
                    lblKdo.Text = dtVisu.Rows[0]["cadeau_chq"] == null ? "" : dtVisu.Rows[0]["cadeau_chq"].ToString();
                    lblIDClient.Text = dtVisu.Rows[0]["client_chq"] == null ? "" : dtVisu.Rows[0]["client_chq"].ToString();
                    lblChequeNum.Text = dtVisu.Rows[0]["real_id_chq"] == null ? "" : dtVisu.Rows[0]["real_id_chq"].ToString();

                    Result.NomClient = tmpClient.Nom;
                    Result.PrenomClient = tmpClient.Prenom;
                    Result.TypeCode = TypeCodeBarre.Normal;
                    Result.CodeBarre = tmpClient.CB.BarCode;
                    Result.Montant = 0;
                    Result.Points = tmpClient.PointsDepense;
                    Result.Solde = tmpClient.SoldeDepense;
                    double.TryParse(lblValeur.Text, out Result.Montant);
                    // Only the exact text "Fidélité" counts as a loyalty cheque; any other gift
                    // text gives anniversary. A gift starting with the campaign prefix overrides
                    // both: the prefix is stripped for display and the code becomes
                    // `CampagneCourrier`.
                    Result.CodeRetour = lblKdo.Text == "Fidélité" ? TypeCodeRetour.ChequeFidelite : TypeCodeRetour.ChequeAnniversaire;
                    if (lblKdo.Text.IndexOf(Names.RAD_SQL_CAMPAGNES) > -1)
                    {
                        lblKdo.Text = lblKdo.Text.Substring(Names.RAD_SQL_CAMPAGNES.Length);
                        Result.CodeRetour = TypeCodeRetour.CampagneCourrier;
                    }
                }

                // A used cheque returns before the database update, so its used date is not
                // overwritten.
                if (_estDejaUtilise)
                {
                    Result.CodeRetour = TypeCodeRetour.ChequeUtilise;
                    return;
                }

                // Answering Yes to the expiry prompt falls through and validates the cheque like a
                // current one. Answering No records `ChequePerime` and leaves the cheque unused.
                if (_estPerime)
                {
                    string messageError = "Attention, le chèque est périmé, souhaitez-vous néanmoins accepter cette remise ?" + Environment.NewLine + "Si oui, ce retour sera comptabilisé dans vos statistiques.";
                    if (_fenetre.ShowMessage(messageError, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        Result.CodeRetour = TypeCodeRetour.ChequePerime;
                        return;
                    }
                }

                // A known cheque is still refused when another establishment has already recorded
                // it. The alert shows the same text as a local reuse.
                if (EstUtiliseAutreEtab(tmpChqNume))
                {
                    lblAlerte.Text = "DEJA UTILISÉ";
                    return;
                }

                lblAlerte.ForeColor = Color.Green;
                using (SqlCommand cmd = new SqlCommand())
                {
                    // Marks the cheque used with the current time. `ChequesAutreEtab` rows are
                    // then added with this establishment as origin, so other sites see it through
                    // `EstUtiliseAutreEtab`.
                    cmd.CommandText = "UPDATE cheques SET utilise_chq=1, date_utilise_chq=@date_utilise_chq WHERE real_id_chq=@id_cheque;";
                    cmd.Parameters.Add(new SqlParameter("@id_cheque", _num_cheque));
                    cmd.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    mySession.Cbdd.ExecuteCommand(cmd);

                    // On envoie que s'il est encore valable... 
                    SendChequeForOtherEtab(tmpChqNume, _id_etab);

                    lblAlerte.Text = "VALIDE";
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("FrmChequeVisu.load", ex);
            }
        }

        private void FrmChequeVisu_Activated(object sender, EventArgs e)
        {
            InitActivate();
        }

        /// <summary>
        /// Tentative de récupérer le client.
        /// </summary>
        /// <returns>False si problème</returns>
        private bool GetClient()
        {
            // Reads `txtBadge`: a valid barcode loads the client directly, and any other text is
            // searched as a client name. On success it inserts the cheque as already used, deducts
            // its value when configured, fills `Result` and hides the badge panel. It returns
            // false when no client is found or on any exception.
            try
            {
                string messageError = "Badge inconnu !";
                CodeBarre tmpCB = new CodeBarre(txtBadge.Text);
                Client tmpClient = null;
                if (!tmpCB.EstCodeBarreValide())
                {
                    csSeachClient tmpSearch = new csSeachClient();
                    tmpClient = tmpSearch.SearchClientByName(txtBadge.Text);
                    if (tmpClient == null)
                    {
                        _fenetre.ShowMessage(messageError, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    tmpCB = tmpClient.CB;
                }
                else tmpClient = new Client(tmpCB.BarCode);

                // Both lookup paths can yield a client without a database row, and that case is
                // reported as an unknown badge.
                if (tmpClient.RowCli == null)
                {
                    _fenetre.ShowMessage(messageError, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                lblAttribueA.Text = tmpClient.RowCli["prenom_cli"].ToString() + " " + tmpClient.RowCli["nom_cli"].ToString();
                // Anniversary cheques carry a value of 0; loyalty cheques take the session's
                // default value.
                lblValeur.Text = rdbFidel.Checked ? _valeur_cheque.ToString() : "0";
                lblKdo.Text = rdbFidel.Checked ? "Fidélité" : "Anniversaire";
                lblIDClient.Text = tmpClient.Code.ToString();
                lblChequeNum.Text = _num_cheque.ToString();

                Result.NomClient = tmpClient.Nom;
                Result.PrenomClient = tmpClient.Prenom;
                Result.TypeCode = TypeCodeBarre.Normal;
                Result.CodeBarre = tmpClient.CB.BarCode;
                Result.Montant = rdbFidel.Checked ? _valeur_cheque : 0;
                // `Montant` is reassigned from the label text just set. If that text does not
                // parse, it ends at 0 rather than the value from the line above.
                double.TryParse(lblValeur.Text, out Result.Montant);
                Result.CodeRetour = lblKdo.Text == "Fidélité" ? TypeCodeRetour.ChequeFidelite : TypeCodeRetour.ChequeAnniversaire;

                // On l'insère dans Cheques.
                using (SqlCommand cmd = new SqlCommand())
                {
                    // This insert runs on its own temporary connection and closes it afterwards,
                    // rather than going through `ExecuteCommand`.
                    cmd.Connection = mySession.Cbdd.SqlConnectionTmp();

                    cmd.CommandText = "INSERT INTO Cheques VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq)";
                    cmd.Parameters.Add(new SqlParameter("@Date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@IdCli", tmpClient.Code));
                    // The new cheque row is valid for 30 days from now and is stored as already
                    // used, since it is being redeemed at this moment.
                    cmd.Parameters.Add(new SqlParameter("@DateValide", DateTime.Now.AddDays(30)));
                    cmd.Parameters.Add(new SqlParameter("@Cadeau", rdbFidel.Checked ? "Fidélité" : "Anniversaire"));
                    cmd.Parameters.Add(new SqlParameter("@valeur", rdbFidel.Checked ? _valeur_cheque.ToString("0.00") : "0"));
                    cmd.Parameters.Add(new SqlParameter("@Real_id", _num_cheque));
                    cmd.Parameters.Add(new SqlParameter("@Utilise", "1"));
                    cmd.Parameters.Add(new SqlParameter("@hide_media", false));
                    cmd.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", false));
                    cmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }

                // Deduction applies only to loyalty cheques. Without a points-to-euros ratio, the
                // balance and points are reset to 0 outright.
                if (rdbFidel.Checked && _deduire_cheque)
                {
                    float TmpConvert = 0;
                    bool isConvertion = tmpClient.Fidelite.IsPointsVersEuros;
                    if (isConvertion)
                        TmpConvert = tmpClient.Fidelite.PointsVersEuros;

                    // Si pas de convertion on met 0.
                    if (!isConvertion)
                    {
                        // il n'y a pas de ratio solde/points
                        mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET solde_cli=0, points_cli=0, need_sync_cli = 1 WHERE id_cli= " + tmpClient.Code.ToString());
                    }
                    else
                    {
                        // On fait les calculs.
                        float fTmpSolde = float.Parse(tmpClient.RowCli["solde_cli"].ToString()) - _valeur_cheque;
                        // Points are recomputed from the remaining balance; for example, a balance
                        // of 25 minus a 10 cheque leaves 15, and a ratio of 0.1 gives 150 points.
                        // `Convert.ToInt32` rounds to the nearest integer, and a negative balance
                        // or point count clamps both to 0.
                        int iTmpPoints = Convert.ToInt32(fTmpSolde / TmpConvert);

                        if (fTmpSolde < 0 || iTmpPoints < 0)
                        {
                            iTmpPoints = 0;
                            fTmpSolde = 0;
                        }
                        // On met à jour.
                        mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET solde_cli=" + mySession.Cbdd.SqlDouble(fTmpSolde) + ", points_cli= " + iTmpPoints.ToString() + ", need_sync_cli = 1 WHERE id_cli= " + tmpClient.Code.ToString());

                        // The client is reloaded so `Result` reports the points and balance after
                        // the update, not the values read before it.
                        tmpClient = new Client(tmpClient.Code);
                        Result.Points = tmpClient.PointsDepense;
                        Result.Solde = tmpClient.SoldeDepense;
                    }
                }

                lblAlerte.Text = "CHEQUE ATTRIBUE";
                pnlSaisieBadge.Visible = false;
                return true;
            }
            catch (Exception ex)
            {
                _error.WriteError("FrmChequeVisu.GetClient", ex);
                return false;
            }
        }

        private void txtBadge_KeyUp(object sender, KeyEventArgs e)
        {
            // Return from a scanner or keyboard triggers the lookup. The keyboard control is
            // synced first so its text matches the box.
            if (e.KeyCode != Keys.Return) return;
            ctlClavier.Value = ((TextBox)sender).Text;
            GetClient();
        }

        /// <summary>
        /// Handles both radio buttons, which share this handler. It only changes the displayed
        /// value and gift text; `GetClient` reads `rdbFidel.Checked` again when it runs.
        /// </summary>
        private void rdbFidel_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbFidel.Checked)
            {
                lblValeur.Text = _valeur_cheque.ToString();
                lblKdo.Text = "FIDELITE";
            }
            else
            {
                lblValeur.Text = "";
                lblKdo.Text = "ANNIVERSAIRE";
            }
        }

        private void btQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Clavier tactile

        private void ctlClavier_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // Keyboard keys act only when the last entered or left control is a text box. The
            // whole text and the selection are replaced by the keyboard's state.
            if (!(_active_control is TextBox)) return;
            TextBox active_text = (TextBox)_active_control;
            active_text.Text = e.Text;
            active_text.SelectionStart = e.SelStart;
            active_text.SelectionLength = e.SelEnd;
            active_text.Focus();
        }

        private void ctlClavier_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (!(_active_control is TextBox)) return;
            TextBox t = (TextBox)_active_control;
            t.Text = e.Text;
            t.SelectionStart = e.SelStart;
            t.SelectionLength = e.SelEnd;
            t.Focus();
            // A keyboard move event with text in `txtBadge` runs the client lookup, which plays
            // the same role as Return does in `txtBadge_KeyUp`.
            if (_active_control == txtBadge && txtBadge.Text.Length > 0)
            {
                GetClient();
            }
        }

        #endregion

        /// <summary>
        /// Entering and leaving both record the text box as the keyboard target. It therefore stays
        /// the target after focus moves to a keyboard button.
        /// </summary>
        private void txtBadge_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            if (sender is TextBox) ctlClavier.Value = ((TextBox)sender).Text;
        }

        private void txtBadge_Leave(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            if (sender is TextBox)
            {
                ctlClavier.Value = ((TextBox)sender).Text;
            }
        }

    }
}
