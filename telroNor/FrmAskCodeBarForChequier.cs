/*
 * Records a gift cheque from a mailing offer against one customer, found either by scanning a
 * badge or by picking a row from a name search. The barcode given to the constructor carries the
 * offer number, which selects the campaign and becomes the cheque's real id. Both paths load the
 * customer row into _dt_client, may refuse a second cheque for the same customer and offer, and
 * then call WriteCheque. WriteCheque inserts the cheque and hands over to ShowCheque, which shows
 * the result for three seconds and closes the form. The multi-cheque checkbox is read from the app
 * settings on load and saved back on every change.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;


namespace telroNor
{
    public partial class FrmAskCodeBarForChequier : Form
    {
        /// <summary>
        /// Parsed once from the constructor's barcode. Its NumeroOffreChequier finds the campaign,
        /// is stored as real_id_chq, and is used by both earlier-use checks.
        /// </summary>
        private CodeBarre _code_barre_cheque; 

       
        #region Life Cycle. 

        public FrmAskCodeBarForChequier(string CodeBarreCourrier)
        {
            InitializeComponent();

            this._code_barre_cheque = new CodeBarre(CodeBarreCourrier);
        }
        #endregion

        #region private members
        //**********************************************************************
        // Private Members
        //**********************************************************************

        private Error _error = new Error("Errors");
        private csConfiguration _conf = new csConfiguration();
        /// <summary>
        /// Set by TreatCodeBarre or TreatNomClient and read by ShowCheque, which needs it to show
        /// anything.
        /// </summary>
        private DataRow _dt_client = null;
        /// <summary>
        /// Set only by WriteCheque after an insert returns its identity. When no insert has run,
        /// the UTILISE display leaves the cheque fields empty.
        /// </summary>
        private DataRow _dt_cheque = null;

        //**********************************************************************
        // Private Functions
        //**********************************************************************

        //*****************************
        private void ShowCheque(string Titre)
        {
            // With no customer row the panel is not shown and the form stays open, even if a
            // cheque was just inserted.
            if (_dt_client == null)
            {
                MessageBox.Show("La fiche client n'a pas été trouvée dans la base de données", "Attenton");
                return; 
            }
            lblAlerte.Text = Titre;
            lblAttribueA.Text = _dt_client["prenom_cli"].ToString() + " " + _dt_client["nom_cli"].ToString();
            if (_dt_cheque != null)
            {
                lblValeur.Text = (_dt_cheque["valeur_chq"] == null) ? "" : _dt_cheque["valeur_chq"].ToString();
                // The stored gift text starts with the Names.RAD_SQL_CAMPAGNES prefix added by
                // WriteCheque. That prefix is cut off by its length for display, so this relies on
                // every stored value starting with it.
                lblKdo.Text = (_dt_cheque["cadeau_chq"] == null) ? "" : _dt_cheque["cadeau_chq"].ToString().Substring(Names.RAD_SQL_CAMPAGNES.Length);
                lblIDClient.Text = (_dt_cheque["client_chq"] == null) ? "" : _dt_cheque["client_chq"].ToString();
                lblChequeNum.Text = (_dt_cheque["real_id_chq"] == null) ? "" : _dt_cheque["real_id_chq"].ToString();
            }
            // The panel is moved to the top-left corner and the form is shrunk to about the
            // panel's size, so only the cheque is visible. Refresh paints it before Sleep blocks
            // the UI thread for 3000 ms.
            pnlChequeVisu.Location = new Point(0, 0);
            pnlChequeVisu.Visible = true;

            this.Size = new Size(741, 309); 
            this.Refresh();
            Common.Sleep(3000);
            Close(); 
        }
        //*****************************
        private bool WriteCheque(CodeBarre cb)
        {
            try
            {
                // Vérifier si la campagne existe ou, tout au moins, si un numero est passé. 

                string sql = "SELECT * FROM Campagnes WHERE Numero_camp = " + _code_barre_cheque.NumeroOffreChequier.ToString();
                DataRow _dt_campagne = CBdd.GetDataRow(sql); 
                if (_dt_campagne == null)
                    throw new Exception("Aucune campagne n'a été trouvée pour ce code");

                DateTime d = DateTime.Parse(_dt_campagne["Date_validite_camp"].ToString());
                TimeSpan t = DateTime.Now.Subtract(d);
                // The cast truncates the elapsed days. If the validity date is midnight and it is
                // now 18:00 the same day, TotalDays is 0.75, the cast gives 0, and the cheque is
                // accepted with no prompt. Only from a full day later does the question appear.
                if ((int)t.TotalDays > 0)
                {
                    // Answering No returns without inserting or showing anything, so the form
                    // stays open for another entry.
                    if (MessageBox.Show("La date de validité du chèque est dépassée, voulez-vous l'accepter quand même ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return true;
                }


                using (SqlCommand cmd = new SqlCommand())
                {
                    // The VALUES list is positional, so it follows the column order of Cheques.
                    // SELECT @@IDENTITY returns the new id as the first cell of the result. The
                    // cheque is stored as already used, with today as its use date and "Origine"
                    // as its scan establishment.
                    cmd.CommandText = "INSERT INTO Cheques VALUES (@Date, @IdCli, @DateValide, @Cadeau, @Valeur, @Real_id, @Utilise, @hide_media, @date_utilise_chq, @campagne_manuelle_chq, @Etab_scan_chq); SELECT @@IDENTITY";
                    cmd.Parameters.Add(new SqlParameter("@Date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@IdCli", (cb.CodeClient)));
                    cmd.Parameters.Add(new SqlParameter("@DateValide", DateTime.Parse(_dt_campagne["Date_validite_camp"].ToString())));
                    cmd.Parameters.Add(new SqlParameter("@Cadeau", (Names.RAD_SQL_CAMPAGNES + _dt_campagne["Designation_camp"].ToString())));
                    cmd.Parameters.Add(new SqlParameter("@valeur", (_dt_campagne["Valeur_camp"].ToString())));
                    cmd.Parameters.Add(new SqlParameter("@Real_id", _code_barre_cheque.NumeroOffreChequier));
                    cmd.Parameters.Add(new SqlParameter("@Utilise", "1"));
                    cmd.Parameters.Add(new SqlParameter("@hide_media", false));
                    cmd.Parameters.Add(new SqlParameter("@date_utilise_chq", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@campagne_manuelle_chq", true));
                    cmd.Parameters.Add(new SqlParameter("@Etab_scan_chq", "Origine"));
                    DataTable dt = CBdd.GetDataTableFromCommand(cmd);

                    if (dt != null)
                    {
                        // The inserted row is read back so that ShowCheque displays the stored
                        // values.
                        sql = "SELECT * FROM Cheques WHERE id_chq = " + dt.Rows[0][0].ToString();
                        _dt_cheque = CBdd.GetDataRow(sql);
                    }
                }

                // When the customer row exists, ShowCheque closes the form, so the return below
                // only matters otherwise.
                ShowCheque("VALIDE");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing campaign, is shown and logged. Neither caller
                // looks at the false result.
                MessageBox.Show("Erreur :" + Error.GetFullErrorMessage(ex));
                _error.WriteError("WriteCheque", ex, false);
                return false;
            }
        }

        //*****************************

        private void TreatNomClient()
        {
            if (dgvClient.SelectedRows.Count == 0)
                return;

            // The cells are read by the column aliases set in FillDataGridViewClient, and id_cli
            // is the hidden column.
            string nom_cli = dgvClient.SelectedRows[0].Cells["Nom"].Value.ToString();

            string sql = "SELECT * FROM Clients WHERE id_cli = " + dgvClient.SelectedRows[0].Cells["id_cli"].Value.ToString();
            _dt_client = CBdd.GetDataRow(sql);
            if (_dt_client == null)
            {
                MessageBox.Show("Impossible de retrouver la fiche du client " + nom_cli + " !", "Attention");
                txtNom.Focus();
                return;
            }
            // A customer with a badge gets a CodeBarre parsed from it. Otherwise an empty
            // CodeBarre carries just the database id, since the check and the insert below need
            // only CodeClient.
            CodeBarre cb = new CodeBarre();
            if (_dt_client["badge_cli"].ToString() != "")
                cb = new CodeBarre(_dt_client["badge_cli"].ToString());
            else
                cb.CodeClient = int.Parse(_dt_client["id_cli"].ToString());

            // Name search applies the same earlier-use check as TreatCodeBarre before the write.
            if (!chkMultiCheques.Checked)
            {
                sql = "SELECT client_chq FROM Cheques WHERE client_chq = " + cb.CodeClient.ToString() + " AND real_id_chq = " + this._code_barre_cheque.NumeroOffreChequier.ToString();
                if (CBdd.ExistRow(sql))
                {
                    ShowCheque("UTILISE");
                    return;
                }
            }
            WriteCheque(cb);
        }
        //***************************** 
        private void TreatCodeBarre()
        {
            string err = "";
            // The typed text is normalised by CodeBarre and written back. Refresh shows the result
            // before any message box appears.
            CodeBarre cb = new CodeBarre(txtBadge.Text);
            txtBadge.Text = cb.Code;
            Refresh();
            if (!cb.EstCodeBarreValide)
            {
                MessageBox.Show("Ce code barre n'est pas correct", "Attention");
                return;
            }
            // The return-mail badge skips these customer checks and, further down, the earlier-use
            // check as well.
            if (cb.Code != WO.BadgeRetourCourrierChéquiers)
            {
                    
                // The checks run in order and each failing one overwrites err, so only the last
                // failure is reported. For example, a non-badge code from another establishment
                // reports that it is not a badge.
                if (cb.CodeClient == -1) err = "Ce badge ne correspond pas à un client de l'établissement";
                if (!cb.EstCarteFideliteEtablissement(_conf.IdEtablissement)) err = "Le badge est enregistré dans un autre établissement";
                if (cb.TypeCode != CodeBarre.TypeCodeBarre.BADGE && cb.TypeCode != CodeBarre.TypeCodeBarre.FIDEL) err = "Ce code barre ne correspond pas à un badge";
                if (err != "")
                {
                    MessageBox.Show(err, "Attention"); 
                    txtBadge.Text = "";
                    txtNom.Text = "";
                    txtBadge.Focus();
                    return;
                }
            }

            // If no row matches, _dt_client is null. WriteCheque still inserts the cheque, but
            // ShowCheque then shows a message and leaves the form open.
            _dt_client = CBdd.GetDataRow("SELECT * FROM Clients WHERE id_cli = " + cb.CodeClient);

            if (!chkMultiCheques.Checked && cb.Code != WO.BadgeRetourCourrierChéquiers)
            {
                string sql = "SELECT client_chq FROM Cheques WHERE client_chq = " + cb.CodeClient.ToString() + " AND real_id_chq = " + this._code_barre_cheque.NumeroOffreChequier.ToString(); 
                if (CBdd.ExistRow(sql))
                {
                    ShowCheque("UTILISE");
                    return;
                }

            }


            WriteCheque(cb);

        }
        //***************************** 
        private void FillDataGridViewClient()
        {
            // id_cli is selected for TreatNomClient and hidden below. The widths are set by
            // position, so they follow this column order.
            string sql = "SELECT nom_cli AS Nom, prenom_cli AS Prénom, naissance_cli AS [Né le], gsm_cli AS Portable, id_cli FROM Clients "
                       + "WHERE UPPER(nom_cli) LIKE @Nom";

            DataTable dt;
            using (SqlCommand cmd = new SqlCommand(sql))
            {
                // This is a prefix match that ignores case because both sides are upper-cased:
                // "dup" matches every name starting with DUP. An empty box gives "%", which
                // matches every client.
                cmd.Parameters.Add(new SqlParameter("@Nom", txtNom.Text.ToUpper() + "%"));
                dt = CBdd.GetDataTableFromCommand(cmd);
            }
            if (dt == null)
            {
                MessageBox.Show("Aucun client n'a été trouvé.", "Attention");
                return;
            }
            dgvClient.DataSource = dt;
            dgvClient.Columns[0].Width = 215;
            dgvClient.Columns[1].Width = 190;
            dgvClient.Columns[2].Width = 100;
            dgvClient.Columns[3].Width = 100;
            dgvClient.Columns[4].Visible = false;
        }
        #endregion

        #region events
        //**********************************************************************
        // Events
        //**********************************************************************

        //*****************************
        private void txtBadge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            TreatCodeBarre();
        }
        //*****************************
        private void btExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        //***************************** 
        private void FrmAskCodeBarForChequier_Paint(object sender, PaintEventArgs e)
        {
            Fenetres.PaintControlGradient(this, WO.mColor, Color.White, e);
        }
        //***************************** 
        private void txtNom_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData is compared, so Return pressed with Shift or Ctrl is ignored here. The badge
            // box compares KeyCode instead.
            if (e.KeyData != Keys.Return)
                return;

            FillDataGridViewClient();
        }
        //***************************** 
        private void FrmAskCodeBarForChequier_Load(object sender, EventArgs e)
        {
            // The same size is set again before the settings are saved on closing. This keeps the
            // shrunken cheque view from being stored as the form's size.
            this.Size = new Size(740, 475); 
            Fenetres.CenterForm(this);
            Fenetres.GetFormSettings(this);

            AppConfiguration cpm = new AppConfiguration(false);
            string safile = cpm.GetAppSettings("cheques_mutiples", "0"); 
            // Any stored value other than "0" checks the box. A change to Checked here raises
            // CheckedChanged, which writes the value back and focuses the badge box.
            chkMultiCheques.Checked = (safile == "0") ? false : true;


        }
        //***************************** 
        private void FrmAskCodeBarForChequier_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Size = new Size(740, 475); 
            Fenetres.SetFormSettings(this);
        }
        //*****************************
        private void chkMultiCheques_CheckedChanged(object sender, EventArgs e)
        {
            AppConfiguration cpm = new AppConfiguration(false);
            // The choice is saved at once under the same key that Load reads.
            cpm.SetAppSettings("cheques_mutiples", (chkMultiCheques.Checked) ? "1" : "0");
            txtBadge.Focus(); 
        }

        
        //*****************************
        private void dgvClient_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            TreatNomClient();
        }

        //*****************************
        private void button1_Click(object sender, EventArgs e)
        {
            // A blank name does nothing here, unlike Enter in the name box, which lists all
            // clients.
            if (txtNom.Text.Trim() == "")
                return;

            FillDataGridViewClient(); 

        }
        //*****************************
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close(); 
        }
        //*****************************
        private void btCodeRetour_Click(object sender, EventArgs e)
        {
            // The return-mail badge is filled in and sent down the badge path. The cheque is then
            // recorded for that badge's CodeClient without the customer or earlier-use checks.
            txtBadge.Text = WO.BadgeRetourCourrierChéquiers;
            TreatCodeBarre(); 
        }
        #endregion

    }
}
