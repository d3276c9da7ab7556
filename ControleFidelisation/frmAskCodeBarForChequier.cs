/*
 * Records a gift cheque, whose barcode is passed to the constructor, against a customer found
 * either by a scanned or typed badge or by a name search. Badge entry goes through TreatCodeBarre,
 * and name search goes through FillDataGridViewClient and then TreatNomClient on double-click.
 * Both paths end in WriteCheque, which checks the campaign, duplicate use and campaign dates,
 * inserts a Cheques row, and hands over to ShowCheque, which shows the result for three seconds
 * and closes the form. _dt_client and _dt_cheque carry the customer row and the new cheque row
 * between these steps, and _active_control tells the on-screen keyboard which text box to write
 * into. _fenetres is created in Load, so every message box shown by these methods relies on Load
 * having run first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace 	ControleFidelisation
{
    public partial class FrmAskCodeBarForChequier : Form
    {
        /// <summary>
        /// Logger for exceptions caught in WriteCheque.
        /// </summary>
        private BeltaRo.Error _error = new BeltaRo.Error("Errors", BeltaRo.TypeWritingLogAndError.File);
        private BeltaRo.csConfiguration _conf = new BeltaRo.csConfiguration();
        /// <summary>
        /// Cheque barcode from the caller. Its NumeroOffreChequier serves both as the campaign
        /// number and as the stored real_id_chq, and its TypeCode chooses the designation prefix.
        /// </summary>
        private BeltaRo.CodeBarre _code_barre_cheque;
        /// <summary>
        /// Created in Load and needed by every message box in this form.
        /// </summary>
        private BeltaRo.Fenetres _fenetres;
        /// <summary>
        /// Customer row set by TreatNomClient or TreatCodeBarre. ShowCheque shows nothing but an
        /// error message while this is null.
        /// </summary>
        DataRow _dt_client = null;
        /// <summary>
        /// Row of the cheque inserted by WriteCheque. It stays null on the UTILISE path, so that
        /// view shows only the title and the customer name.
        /// </summary>
        DataRow _dt_cheque = null;
        /// <summary>
        /// Starts on txtBadge so that keyboard events have a target before any text box raises
        /// Enter.
        /// </summary>
        Control _active_control = null;

        public FrmAskCodeBarForChequier( BeltaRo.CodeBarre CB )
        {
            InitializeComponent();

            _code_barre_cheque = CB;

            _active_control = this.txtBadge;
        }
        #region Procedure

        /// <summary>
        /// Switches the form to a compact cheque view: hides the keyboard and the anonymous button,
        /// moves the panel to the top-left, resizes the form to fit it, paints, blocks for 3000 ms
        /// and then closes the form.
        /// </summary>
        private void ShowCheque( string Titre )
        {
            if (_dt_client == null)
            {
                _fenetres.ctlMessageBox.ShowMessage("La fiche client n'a pas été trouvée dans la base de données", "Attenton", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            lblAlerte.Text = Titre;
            lblAttribueA.Text = _dt_client["prenom_cli"].ToString() + " " + _dt_client["nom_cli"].ToString();
            if (_dt_cheque != null)
            {
                lblValeur.Text = (_dt_cheque["valeur_chq"] == null ? "" : _dt_cheque["valeur_chq"].ToString() );
                // Removes the first RAD_SQL_CAMPAGNES.Length characters, which is the prefix
                // WriteCheque puts in front of the campaign designation.
                lblKdo.Text = ( _dt_cheque["cadeau_chq"] == null ? "" : _dt_cheque["cadeau_chq"].ToString().Substring(BeltaRo.Names.RAD_SQL_CAMPAGNES.Length) );
                lblIDClient.Text = (_dt_cheque["client_chq"] == null ? "" : _dt_cheque["client_chq"].ToString() );
                lblChequeNum.Text = (_dt_cheque["real_id_chq"] == null ? "" : _dt_cheque["real_id_chq"].ToString() );
            }
            ctlClavier.Visible = false;
            btCodeRetour.Visible = false;
            pnlChequeVisu.Location = new System.Drawing.Point(0, 0);
            pnlChequeVisu.Visible = true;
            this.Size = new System.Drawing.Size(741, 309);
            // Refresh paints the panel now, because the Sleep that follows blocks the message
            // loop.
            this.Refresh();
            BeltaRo.mySession.Common.Sleep(3000);
            this.Close();
        }

        /// <summary>
        /// Returns true whenever no exception occurs, including when the user declines or the
        /// cheque was already used; in those cases the form is closed first. Returns false only
        /// after an exception has been shown and logged.
        /// </summary>
        private Boolean WriteCheque(BeltaRo.Client client)
        {
            try
            {
                // Recuperation du n° de la campagnes
                // On vérifie si le n° valide une campagnes (OBLIGATOIREMENT)
                string SQL = "SELECT * FROM Campagnes WHERE Numero_camp = " + _code_barre_cheque.NumeroOffreChequier.ToString();
                // A missing campaign throws here, so the catch block reports it and the method
                // returns false.
                DataRow drCampagne = BeltaRo.mySession.Cbdd.GetDataRow(SQL);
                if (drCampagne == null)
                    throw new Exception("Aucune campagne n'a été trouvée pour ce code");

                // Si le badge à un client
                if ( client != null && client.CB.BarCode != BeltaRo.WO.BadgeRetourCourrierChéquiers && chkMultiCheques.Checked == false )
                {
                    // On vérifie que le chèque n'est pas déjà utilisé
                    SQL = "SELECT * FROM Cheques WHERE real_id_chq = " + _code_barre_cheque.NumeroOffreChequier.ToString() + " AND client_chq = " + client.Code.ToString();
                    // This duplicate check is skipped for a null client, for the returned-mail
                    // badge, and when multiple cheques are allowed.
                    if (BeltaRo.mySession.Cbdd.ExistRow(SQL))
                    {
                        _fenetres.ctlMessageBox.ShowMessage("Ce chèque a déjà été utilisé par ce client.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                        return true;
                    }
                }

                // on regarde si l'offre est déjà active
                DateTime dtSrt = DateTime.Parse(drCampagne["Date_camp"].ToString());
                // The cast truncates toward zero. With Date_camp at tomorrow 00:00 and the time
                // now 10:00, the difference is -0.58 days, which becomes 0, so the user is not
                // asked. Only a start date at least a full day away counts as not yet active.
                TimeSpan ts = DateTime.Now.Subtract(dtSrt);
                if ( (int)ts.TotalDays < 0 )
                    if ( _fenetres.ctlMessageBox.ShowMessage("L'offre n'est pas encore active, voulez-vous l'accepter quand même ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No )
                    {
                        this.Close();
                        return true;
                    }
                
                // on regarde si le chèque n'est pas expiré
                dtSrt = DateTime.Parse(drCampagne["Date_validite_camp"].ToString());
                // Example: with a validity date of yesterday 00:00 and the time now 10:00 today,
                // the difference is 1.42 days, which becomes 1, so the user is asked. A validity
                // date of today 00:00 gives 0 and is accepted silently.
                ts = DateTime.Now.Subtract(dtSrt);
                if ((int)ts.TotalDays > 0)
                    if (_fenetres.ctlMessageBox.ShowMessage("La date de validité du chèque est dépassée, voulez-vous l'accepter quand même ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.Close();
                        return true;
                    }

                using (SqlCommand cmd = new SqlCommand())
                {
                    string PrefixeFields = "";

                    // The prefix stored in front of the designation records whether the cheque
                    // code was a mailed chequebook or a prospect code.
                    if (_code_barre_cheque.TypeCode == BeltaRo.TypeCodeBarre.CourrierChequier)
                        PrefixeFields = BeltaRo.Names.RAD_SQL_CAMPAGNES;
                    else
                        PrefixeFields = BeltaRo.Names.RAD_SQL_PROSPECTS;

                    // On prépare la commande SQL pour enregistrer le chèque
                    cmd.CommandText = "INSERT INTO Cheques " +
                                      "VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq); SELECT @@IDENTITY";
                    // The INSERT has no column list, so these values must follow the column order
                    // of Cheques. SELECT @@IDENTITY returns the new id as the first cell of the
                    // result.
                    cmd.Parameters.Add(new SqlParameter("@Date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@IdCli", client.Code.ToString()));
                    cmd.Parameters.Add(new SqlParameter("@DateValide", DateTime.Parse(drCampagne["Date_validite_camp"].ToString())));
                    cmd.Parameters.Add(new SqlParameter("@Cadeau", PrefixeFields + drCampagne["Designation_camp"].ToString()));
                    cmd.Parameters.Add(new SqlParameter("@valeur", drCampagne["Valeur_camp"].ToString()));
                    cmd.Parameters.Add(new SqlParameter("@Real_id", _code_barre_cheque.NumeroOffreChequier));
                    // The cheque is stored as already used, with the use date set to now and the
                    // manual-campaign flag set.
                    cmd.Parameters.Add(new SqlParameter("@Utilise", "1"));
                    cmd.Parameters.Add(new SqlParameter("@hide_media", false));
                    cmd.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", true));
                    cmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                    DataTable dtCheque = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cmd);
                    // The inserted row is read back so that ShowCheque displays the values as
                    // stored. If no table comes back, _dt_cheque keeps its earlier value.
                    if (dtCheque != null)
                    {
                        SQL = "SELECT * FROM Cheques WHERE id_chq = " + dtCheque.Rows[0][0].ToString();
                        _dt_cheque = BeltaRo.mySession.Cbdd.GetDataRow(SQL);
                    }
                }
                // ShowCheque closes the form, so nothing after it should touch the controls.
                ShowCheque("VALIDE");
                return true;
            }
            catch (Exception ex)
            {
                _fenetres.ctlMessageBox.ShowMessage("Erreur :" + _error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _error.WriteError("WriteCheque", ex, false);

                return false;
            }
        }

        /// <summary>
        /// Récupère le client sélectionné dans la grille, puis enregistre le chèque pour ce client.
        /// </summary>
        private void TreatNomClient()
        {
            // With no row selected, a double-click does nothing.
            if (dgvClient.SelectedRows.Count == 0)
                return;

            // "No" is the hidden id_cli column that FillDataGridViewClient fills.
            string NumClient = dgvClient.SelectedRows[0].Cells["No"].Value.ToString(); ;

            // Controle du client
            string SQL = "SELECT * FROM Clients WHERE id_cli = " + BeltaRo.mySession.Cbdd.SqlText(NumClient, 0);
            // The customer is read again from Clients so that _dt_client holds the full row that
            // ShowCheque needs.
            _dt_client = BeltaRo.mySession.Cbdd.GetDataRow(SQL);
            if (_dt_client == null)
            {
                _fenetres.ctlMessageBox.ShowMessage("Impossible de retrouver la fiche du client " + NumClient + " !", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtNom.Focus();
                return;
            }

            // The Client is built from the badge when the customer has one and from the numeric id
            // otherwise. The instance created first is replaced in both branches.
            BeltaRo.Client client = new BeltaRo.Client(true);
            if (_dt_client["badge_cli"].ToString() != "")
                client = new BeltaRo.Client(_dt_client["badge_cli"].ToString(), true);
            else
                client = new BeltaRo.Client(int.Parse(_dt_client["id_cli"].ToString()), true);

            WriteCheque(client);
        }

        /// <summary>
        /// A partir d'un code-barre, on vérifie si le chèque est déjà utilisé par ce badge, sinon on l'enregistre.
        /// </summary>
        private void TreatCodeBarre()
        {
            // An empty badge box is ignored.
            if (txtBadge.Text == "")
                return;

            string Erreur = "";

            // The box is rewritten with the barcode as CodeBarre parsed it.
            BeltaRo.CodeBarre cb = new BeltaRo.CodeBarre(txtBadge.Text);
            txtBadge.Text = cb.BarCode;

            BeltaRo.Client client = new BeltaRo.Client(cb.BarCode, true);
            this.Refresh();
            // The returned-mail badge skips both the customer-exists check and the badge-type
            // check.
            if (cb.BarCode != BeltaRo.CodeBarre.BadgeRetourCourrierChéquiers)
            {
                if (BeltaRo.mySession.Cbdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + client.Code.ToString()) == null)
                    Erreur = "Ce badge ne correspond pas à un client de l'établissement";
                // If both checks fail, this message wins because it is assigned last.
                if (cb.TypeCode != BeltaRo.TypeCodeBarre.Special && cb.TypeCode != BeltaRo.TypeCodeBarre.Normal)
                    Erreur = "Ce code barre ne correspond pas à un badge";

                if (Erreur != "")
                {
                    _fenetres.ctlMessageBox.ShowMessage(Erreur, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    txtBadge.Text = "";
                    txtNom.Text = "";
                    txtBadge.Focus();
                    return;
                }
            }


            // on lit les infos du client
            _dt_client = BeltaRo.mySession.Cbdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + client.Code.ToString());

            // si l'option cheque multiple n'est pas coché
            if (chkMultiCheques.Checked == false && cb.BarCode != BeltaRo.CodeBarre.BadgeRetourCourrierChéquiers)
            {
                // on vérifie si le client a un chèque en cours associé à cette campagne
                string SQL = "SELECT client_chq FROM Cheques WHERE client_chq = " + client.Code.ToString() + " AND real_id_chq = " + _code_barre_cheque.NumeroOffreChequier.ToString();
                // If the customer already has this offer, the UTILISE view is shown and nothing is
                // inserted.
                if (BeltaRo.mySession.Cbdd.ExistRow(SQL))
                {
                    ShowCheque("UTILISE");
                    return;
                }
            }

            WriteCheque(client);
        }

        /// <summary>
        /// Remplit la DataGridView avec les clients dont le nom commence par le nom tapé par l'utilisateur
        /// </summary>
        private void FillDataGridViewClient()
        {
            // A blank or all-space name does not start a search.
            if ( txtNom.Text.Trim() == "" )
                return;

            string SQL = "SELECT nom_cli AS Nom, prenom_cli AS Prénom, naissance_cli AS [Né le], gsm_cli AS Portable, id_cli AS No "
                + "FROM Clients WHERE UPPER(nom_cli) LIKE @Nom";
            DataTable dt;
            using (SqlCommand cmd = new SqlCommand(SQL))
            {
                // Prefix match on both sides in upper case: typing "dur" becomes "DUR%", which
                // matches DURAND.
                cmd.Parameters.Add(new SqlParameter("@Nom", txtNom.Text.ToUpper() + "%"));
                dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cmd);
            }
            if (dt == null)
            {
                _fenetres.ctlMessageBox.ShowMessage("Aucun client n'a été trouvé.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Column indexes follow the SELECT order. Index 4 is the No column, which is hidden
            // here but read by TreatNomClient.
            dgvClient.DataSource = dt;
            dgvClient.Columns[0].Width = 215;
            dgvClient.Columns[1].Width = 190;
            dgvClient.Columns[2].Width = 100;
            dgvClient.Columns[3].Width = 100;
            dgvClient.Columns[4].Visible = false;
        }
        #endregion

        #region Evenements
        private void txtBadge_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts processing, which suits scanners that send Return after the code.
            if (e.KeyCode != Keys.Return)
                return;

            this.TreatCodeBarre();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtNom_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData is compared exactly, so Return pressed with a modifier key does not search.
            if (e.KeyData == Keys.Return)
                FillDataGridViewClient();
        }

        private void FrmAskCodeBarForChequier_Load(object sender, EventArgs e)
        {
            _fenetres = new BeltaRo.Fenetres(this);
            _fenetres.CenterForm(true);
            // Without a touch screen, the keyboard is hidden and the form shrinks to the bottom of
            // grpName plus 50 px. With one, taller rows make the grid easier to tap.
            if (!BeltaRo.mySession.Conf.ConfTactile.IsTactile)
            {
                this.ctlClavier.Visible = false;
                this.Height = grpName.Top + grpName.Height + 50; // + barre de titre
            }
            else
                dgvClient.RowTemplate.Height = 50;

            // Setting Checked raises CheckedChanged, which writes the setting back and moves focus
            // to txtBadge.
            this.chkMultiCheques.Checked = BeltaRo.mySession.Conf.ChequesMultiples;            
        }

        private void FrmAskCodeBarForChequier_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Size = new System.Drawing.Size(740, 475);
        }

        private void chkMultiCheques_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is saved both in local settings and in the session configuration, so it
            // carries over to the next time the form opens.
            BeltaRo.mySession.Conf.LocalSettings.SetParameter( "cheques_mutiples", chkMultiCheques.Checked ? "1" : "0");
            BeltaRo.mySession.Conf.ChequesMultiples = this.chkMultiCheques.Checked;
            txtBadge.Focus();
        }

        private void dgvClient_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            TreatNomClient();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btCodeRetour_Click(object sender, EventArgs e)
        {
            // The anonymous button fills in the returned-mail badge and processes it as if it had
            // been scanned.
            txtBadge.Text = BeltaRo.WO.BadgeRetourCourrierChéquiers;
            TreatCodeBarre();
        }

        #region Evenement du clavier AlphaNumérique

        /// <summary>
        /// Records the text box being entered, copies its text and MaxLength into the keyboard, and
        /// switches the key sets: letters without comma or special characters for the name, digits
        /// only for the badge.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e)
        {
            if (!(sender is RadioButton))
                BeltaRo.mySession.Common.ChangerPourFondActif((Control)sender);

            _active_control = (Control)sender;
            if (sender is TextBox)
            {
                TextBox mytxt = (TextBox)sender;
                ctlClavier.Value = mytxt.Text;
                ctlClavier.MaxLength = mytxt.MaxLength;
            }

            // Selection de la bonne configuration pour le clavier
            if (_active_control == txtNom)
            {
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableCaractere(",", false);
                ctlClavier.EnableSpecialsCaracteres(false);
                ctlClavier.EnableClavierNumeric(false, true);
            }

            if (_active_control == txtBadge)
            {
                ctlClavier.EnableClavierAlpha(false);
                ctlClavier.EnableClavierNumeric(true, false);
            }
        }


        private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            try
            {
                // Any exception raised while assigning the text is ignored.
                _active_control.Text = e.Text;
            }
            catch { }

            if (_active_control is TextBox)
            {
                TextBox _mytxt = (TextBox)_active_control;
                // Both boxes allow 13 characters, so typing the 13th badge digit moves focus to
                // the next control.
                if( _mytxt.Text.Length >= _mytxt.MaxLength )
                    this.SelectNextControl(_active_control, true, true, true, true);

                // The keyboard's selection is copied back, with SelEnd used as the selection
                // length.
                _mytxt.SelectionStart = e.SelStart;
                _mytxt.SelectionLength = e.SelEnd;
            }
        }

        /// <summary>
        /// A move key works as validation: it runs the name search or badge processing for the
        /// active box, then moves focus forward for RIGHT or ALTRIGHT and backward otherwise.
        /// </summary>
        private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if( _active_control == this.txtNom )
                FillDataGridViewClient(); 

            if( _active_control == this.txtBadge )
                TreatCodeBarre();
 
            bool IsForward = (e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.RIGHT || e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.ALTRIGHT);
            this.SelectNextControl(_active_control, IsForward, true, true, true);
            // The caret goes to the end of the text of whichever text box is active after the
            // focus change.
            if (_active_control is TextBox)
            {
                ((TextBox)_active_control).SelectionStart = ((TextBox)_active_control).Text.Length;
                ((TextBox)_active_control).SelectionLength = 0;
            }
        }
        #endregion

        #endregion
    }
}
