/*
 * Shows one client's history in three grids: general history entries, cheques merged with gifts,
 * and SMS/mail entries. The constructor loads the client and its loyalty settings and keeps the
 * calling FrmNouveauClient. On load, InitHistoriques queries the database through CBdd and binds
 * each result to its grid. Each context-menu delete goes through DeleteHis, which asks for
 * confirmation, deletes the selected rows, reloads all three grids and refreshes the caller's
 * media control. Loading and closing restore and save the window settings, and both make the
 * calling form visible.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace telroNor
{
    public partial class FrmHistoriqueClient : Form
    {
        /// <summary>
        /// Holds the permissions; it is read only in the constructor, where del_cli_ok enables or
        /// disables every delete menu.
        /// </summary>
        private User _user;

        /// <summary>
        /// Loaded once from the id given to the constructor; its Code is put into every query and
        /// into the refresh of the calling form.
        /// </summary>
        private Client _client;
        /// <summary>
        /// Its IsDepense and IsPassage flags decide which history types the general grid lists.
        /// </summary>
        private Fidelite _fid;
        /// <summary>
        /// The calling form; it is made visible on load and on closing, and its controleMedias1 is
        /// refreshed after each deletion.
        /// </summary>
        private FrmNouveauClient _frm_org;
        /// <summary>
        /// Logs exceptions from loading and deleting, so that failures do not close the form.
        /// </summary>
        private Error _error = new Error("Errors");
        ///<summary>
        /// Creates an instance of FrmHistoriqueClient
        ///</summary>
        public FrmHistoriqueClient(Int32 IdClient, FrmNouveauClient FrmNouveau, User user)
        {
            // Must run first, because the next lines set Enabled on menu items that it creates.
            InitializeComponent();

            _client = new Client(IdClient, true);
            _fid = _client.Fidelite;
            _frm_org = FrmNouveau;

            _user = user;
            // The chained assignment gives all four the same flag; for the cheque grid it disables
            // the whole ContextMenuStrip, not just its item.
            ctxDeleteHis.Enabled = ctxMenuHisChq.Enabled = ctxDeleteChq.Enabled = ctxDeleteSms.Enabled = _user.del_cli_ok;
        }

        #region Methodes
        /// <summary>
        /// TableName and Index are used only for the SMS grid. Cheque-grid rows pick their table
        /// from Source, and general history rows ignore both. Any exception shows a message and is
        /// logged; rows deleted before the failure stay deleted, and the reload is skipped.
        /// </summary>
        private void DeleteHis(DataGridView dgv, String TableName, String Index)
        {
            #region Controle Selection
            try
            {
                // With no selection nothing is deleted and no query is run.
                if (dgv.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Aucune ligne n'a été sélectionnée", "Attention");
                    return;
                }

                String reponse = "";

                if (dgv.SelectedRows.Count == 1)
                {
                    DataGridViewRow row = dgv.SelectedRows[0];

                    // The single-row prompt joins cells 1 to 3; for the general grid that is date,
                    // type number and label.
                    String sel = row.Cells[1].Value.ToString() + " - " + row.Cells[2].Value.ToString()
                        + " - " + row.Cells[3].Value.ToString();

                    reponse = "Voulez-vous supprimer cette ligne : " + Environment.NewLine
                        + sel + " ?";
                }
                else
                {
                    reponse = "Voulez-vous supprimer ces lignes ?";
                }

                // Answering No leaves every row untouched.
                if (MessageBox.Show(reponse, "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                #endregion
                // Each selected row is deleted by the id in its column 0, one statement per row.
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // Only these two grids use a table and index; cheque-grid rows take them from
                    // their own Source. Rows from dgvHisto always go through _client.DelHistorique.
                    if (dgv == dgvHistoSms || dgv == dgvHistoChq)
                    {
                        // The defaults come from the caller; the cheque grid overwrites them below
                        // for each row.
                        String table = TableName, idx = Index;
                        if (dgv == dgvHistoChq)
                        {
                            // Source holds the literal added by the load queries, either 'Chèque'
                            // or 'Cadeau', so a mixed selection deletes from both tables.
                            Boolean isChq = row.Cells["Source"].Value.ToString() == "Chèque";
                            table = isChq ? "Cheques" : "Cadeaux";
                            idx = isChq ? "id_chq" : "id_kdo";
                        }
                        // The id is converted to Int64 first, so a non-numeric value throws before
                        // any SQL is sent.
                        String sql = "DELETE FROM " + table + " WHERE " + idx + " = " + Convert.ToInt64(row.Cells[0].Value).ToString();
                        CBdd.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        // General history rows are deleted through the client object by their id
                        // text, not by a direct statement.
                        _client.DelHistorique(row.Cells[0].Value.ToString(), false);
                    }
                }
                //On met à jour la liste des historiques
                InitHistoriques();
                // Both the grids and the caller's media control are reloaded, so each shows the
                // deleted rows gone.
                _frm_org.controleMedias1.InitControle(_client.Code.ToString(), TypeHis.Tous);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur dans la suppression du chèque.", "Attention");
                _error.WriteError("FrmHistorique.DeleteHis", ex, false);
            }
        }
        /// <summary>
        /// Chargement de l'historique du client.
        /// </summary>
        private void InitHistoriques()
        {
            // The working window is shown while the queries run; the finally block hides it even
            // if loading fails.
            FrmWorking frm_working = new FrmWorking();

            // Unbinding first means that grids not reached before an exception stay empty instead
            // of showing stale rows.
            dgvHisto.DataSource = null;
            dgvHistoChq.DataSource = null;
            dgvHistoSms.DataSource = null;
            try
            {
                frm_working.Afficher("Génération de l'historique...");
                #region Historique
                //NB: pour l'historique. =>
                // si on est en mode dépense il faut rentrer tout l'historique dans la fiche
                // sinon, Il faut s'affranchir des utilisations de cheques ou de l'attribution de cadeaux.

                String sql = "SELECT id_his, date_his,type_his, infos_his as Objet, infos_his, utilise_his "
                    + " FROM historique "
                    + " WHERE client_his=" + _client.Code.ToString() + " "
                        + (_fid.IsDepense && !_fid.IsPassage ? "AND type_his <= " + ((Int32)TypeHis.Depense).ToString() + " " : "")
                        + (!_fid.IsDepense && _fid.IsPassage ? "AND type_his <= " + ((Int32)TypeHis.Passage).ToString() + " " : "")
                        + (_fid.IsDepense && _fid.IsPassage ? "AND (type_his <= " + ((Int32)TypeHis.Depense).ToString() + " OR type_his = " + ((Int32)TypeHis.Entree).ToString() + ") " : "")
                    + " ORDER BY date_his DESC;";

                // The three history filters are mutually exclusive, so at most one AND clause is
                // added. Spending only keeps types up to Depense, visits only keeps types up to
                // Passage, and both keeps types up to Depense plus Entree. With neither, every
                // type is listed. infos_his is selected twice so that Objet can be overwritten
                // with a label while Infos keeps the raw text.
                DataTable dtHis = CBdd.GetDataTableEnvenEmpty(sql);

                // Binding creates the columns in SELECT order, which is why headers and widths are
                // set by position with i++.
                dgvHisto.DataSource = dtHis;
                Int32 i = 0;
                //désignation des noms de champs

                dgvHisto.Columns[i++].HeaderText = "Id";
                dgvHisto.Columns[i++].HeaderText = "Date";
                dgvHisto.Columns[i++].HeaderText = "-";
                dgvHisto.Columns[i++].HeaderText = "Objet";
                dgvHisto.Columns[i++].HeaderText = "Infos";
                dgvHisto.Columns[i++].HeaderText = "Utilisé";

                // Columns 0 (id) and 2 (type number) are hidden; the type stays in the row because
                // the loop below reads it.
                i = 0;
                // définition de l'affichage dans le grid.
                dgvHisto.Columns[i++].Visible = false;
                dgvHisto.Columns[i++].Width = 115;
                dgvHisto.Columns[i++].Visible = false;
                dgvHisto.Columns[i++].Width = 70;
                dgvHisto.Columns[i++].Width = 390;
                dgvHisto.Columns[i++].Width = 40;

                // ce n'est pas beau mais c'est l'occasion d'apprendre que l'on peut changer les lignes du grid
                // il est bien sur plus efficace de le faire avec le statement SQL, mais bon...
                if (dgvHisto.Rows.Count > 0) dgvHisto.Rows[0].Selected = false;
                // Writes a label into Objet (column 3) from the type number in column 2; for
                // example a row whose type equals TypeHis.Depense shows "Dépense". Types with no
                // label keep the raw infos text.
                foreach (DataGridViewRow dgvRow in dgvHisto.Rows)
                {
                    if (dgvRow.Cells[2].Value.ToString() == ((Int32)TypeHis.Creation).ToString())
                        dgvRow.Cells[3].Value = "Création";
                    if (dgvRow.Cells[2].Value.ToString() == ((Int32)TypeHis.Depense).ToString())
                        dgvRow.Cells[3].Value = "Dépense";
                    if (dgvRow.Cells[2].Value.ToString() == ((Int32)TypeHis.Passage).ToString())
                        dgvRow.Cells[3].Value = "Passage";
                    if (dgvRow.Cells[2].Value.ToString() == ((Int32)TypeHis.Visite).ToString())
                        dgvRow.Cells[3].Value = "Visite";
                    if (dgvRow.Cells[2].Value.ToString() == ((Int32)TypeHis.Entree).ToString())
                        dgvRow.Cells[3].Value = "Entrée";
                }
                #endregion
                #region Cheques
                // If cadeau_chq starts with Names.RAD_SQL_CAMPAGNES, that prefix is cut off: for a
                // prefix of length n, the text is read from position n+1. Other values pass
                // through unchanged, and the result is cast to varchar(100).
                String sql_chq_cad = "CAST(CASE WHEN SUBSTRING (cadeau_chq, 1, " + Names.RAD_SQL_CAMPAGNES.Length + ") LIKE '" + Names.RAD_SQL_CAMPAGNES + "' THEN " +
    "SUBSTRING (cadeau_chq, " + ((Int32)(Names.RAD_SQL_CAMPAGNES.Length + 1)).ToString() +  ", 1000) ELSE cadeau_chq END AS varchar (100)) as cadeau_chq";
                // The 'Chèque' literal tags each row so that deletion can tell cheques from gifts.
                sql = "SELECT id_chq, date_chq," + sql_chq_cad +
                        ",valeur_chq, utilise_chq, 'Chèque' as Source FROM cheques WHERE client_chq="
                        + _client.Code.ToString() + " ORDER BY date_chq DESC;";

                DataTable dtChq = CBdd.GetDataTableEnvenEmpty(sql);
                // Gift columns are aliased and converted to the cheque column names so that Merge
                // places them in the same columns. Gifts are always marked used and tagged
                // 'Cadeau'.
                sql = "SELECT CONVERT (bigint, Id_kdo) AS id_chq, Date_kdo AS date_chq, CONVERT (text, Cadeau_kdo) AS cadeau_chq, CAST (Montant_kdo AS varchar (100)) AS valeur_chq, CONVERT (smallint, 1) as utilise_chq, 'Cadeau' as Source "
                    + "FROM Cadeaux WHERE Client_kdo=" + _client.Code + " ORDER BY Date_kdo DESC;";
                // Merge appends the gift rows, so the grid lists cheques first and then gifts,
                // each group newest first.
                dtChq.Merge(CBdd.GetDataTableEnvenEmpty(sql));

                dgvHistoChq.DataSource = dtChq;
                i = 0;

                dgvHistoChq.Columns[i++].HeaderText = "Id";
                dgvHistoChq.Columns[i++].HeaderText = "Date";
                dgvHistoChq.Columns[i++].HeaderText = "Objet";
                dgvHistoChq.Columns[i++].HeaderText = "Valeur";
                dgvHistoChq.Columns[i++].HeaderText = "Utilisé";
                dgvHistoChq.Columns[i++].HeaderText = "Source";
                // Hidden rather than removed, because DeleteHis and the menu handler read it.
                dgvHistoChq.Columns["Source"].Visible = false;

                // Added after binding, this column appears last in the grid. It turns the raw
                // utilise_chq value into a Boolean.
                dtChq.Columns.Add("Utilise", typeof(Boolean));

                foreach (DataRow r in dtChq.Rows)
                {
                    // Only the text "1" counts as used; a DBNull value gives empty text and
                    // therefore false.
                    r["Utilise"] = (r["utilise_chq"] != null && r["utilise_chq"].ToString() == "1");
                }

                // Widths are set by position again; column 4, the raw utilise_chq, is hidden in
                // favour of the Boolean column.
                i = 0;

                dgvHistoChq.Columns[i++].Visible = false;
                dgvHistoChq.Columns[i++].Width = 105;
                dgvHistoChq.Columns[i++].Width = 95;
                dgvHistoChq.Columns[i++].Width = 50;
                dgvHistoChq.Columns[i++].Visible = false;
                dgvHistoChq.Columns[i++].Width = 40;

                if (dgvHistoChq.Rows.Count > 0) dgvHistoChq.Rows[0].Selected = false;
                #endregion
                #region Campagne SMS
                // Same shape as the general history query, with Media as the duplicate column,
                // restricted to the Sms and Mail types.
                sql = "SELECT id_his, date_his,type_his, infos_his as Media, infos_his, utilise_his "
                    + " FROM historique "
                    + " WHERE client_his=" + _client.Code.ToString() + " "
                        + " AND (type_his = " + ((Int32)TypeHis.Sms).ToString() + " "
                        + " OR type_his = " + ((Int32)TypeHis.Mail).ToString() + ") "
                    + " ORDER BY date_his DESC;";

                DataTable dt = CBdd.GetDataTableEnvenEmpty(sql);
                dgvHistoSms.DataSource = dt;
                i = 0;
                //désignation des noms de champs

                dgvHistoSms.Columns[i++].HeaderText = "Id";
                dgvHistoSms.Columns[i++].HeaderText = "Date";
                dgvHistoSms.Columns[i++].HeaderText = "Objet";
                dgvHistoSms.Columns[i++].HeaderText = "Média";
                dgvHistoSms.Columns[i++].HeaderText = "Infos";
                dgvHistoSms.Columns[i++].HeaderText = "Utilisé";
                foreach (DataGridViewRow row in dgvHistoSms.Rows)
                {
                    // Any type other than Sms is shown as "Mail", which holds because the query
                    // keeps only those two types.
                    row.Cells[3].Value = (row.Cells[2].Value.ToString() == ((Int32)TypeHis.Sms).ToString()
                        ? "SMS" : "Mail");

                    // Replace removes every "CAMPAGNE:" in the text, not just a leading one.
                    row.Cells[4].Value = row.Cells[4].Value.ToString().Replace("CAMPAGNE:", "");
                }
                i = 0;
                // définition de l'affichage dans le grid.
                dgvHistoSms.Columns[i++].Visible = false;
                dgvHistoSms.Columns[i++].Width = 115;
                dgvHistoSms.Columns[i++].Visible = false;
                dgvHistoSms.Columns[i++].Width = 90;
                dgvHistoSms.Columns[i++].Width = 300;
                dgvHistoSms.Columns[i++].Width = 40;
                if (dgvHistoSms.Rows.Count > 0) dgvHistoSms.Rows[0].Selected = false;
                #endregion
                // Grids with no rows lose their context menu. Nothing here reattaches it, so a
                // grid emptied by a deletion keeps no menu afterwards.
                SetContextMenu(dgvHisto);
                SetContextMenu(dgvHistoChq);
                SetContextMenu(dgvHistoSms);
            }
            catch (Exception ex)
            {
                // The error is logged and the form stays open with whatever grids were bound
                // before the failure.
                _error.WriteError("Form1.FrmHistoriqueClient_Load", ex, false);
            }
            finally
            {
                frm_working.Cacher(this);
            }
        }

        private void SetContextMenu(DataGridView dgv)
        {
            if (dgv.Rows.Count == 0) dgv.ContextMenuStrip = null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Restores the saved window settings before loading, then shows the calling form.
        /// </summary>
        private void FrmHistoriqueClient_Load(object sender, EventArgs e)
        {
            Fenetres.GetFormSettings(this);
            InitHistoriques();
            _frm_org.Visible = true;
        }

        private void dgvHisto_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Turns a type number in column 1 into a label. Because of the else-if order the first
        /// match wins, so the literal "3" branch is reached only when no earlier type has that
        /// value.
        /// </summary>
        private void dgvHisto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 1)
                {
                    if (e.Value != null)
                    {
                        if (e.Value.ToString() == ((Int32)TypeHis.Visite).ToString())
                        {
                            e.Value = "Visite";
                        }
                        else if (e.Value.ToString() == ((Int32)TypeHis.Passage).ToString())
                        {
                            e.Value = "Gain au passage";
                        }
                        else if (e.Value.ToString() == "3")
                        {
                            e.Value = "Débit sur carte";
                        }
                        else if (e.Value.ToString() == ((Int32)TypeHis.Depense).ToString())
                        {
                            e.Value = "Dépense";
                        }
                        else if (e.Value.ToString() == ((Int32)TypeHis.Sms).ToString())
                        {
                            e.Value = "SMS";
                        }
                        else if (e.Value.ToString() == ((Int32)TypeHis.Mail).ToString())
                        {
                            e.Value = "Mail";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the window settings and shows the calling form again.
        /// </summary>
        private void FrmHistoriqueClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            Fenetres.SetFormSettings(this);
            _frm_org.Visible = true;
        }

        private void ctxMenuHisDelete_Click(object sender, EventArgs e)
        {
            // An empty selection returns here, without the message DeleteHis would show.
            if (dgvHistoChq.SelectedRows.Count == 0) return;
            // The first selected row's Source gives the default table; DeleteHis then picks each
            // selected row's table from its own Source.
            if(dgvHistoChq.SelectedRows[0].Cells["Source"].Value.ToString() == "Chèque")
                DeleteHis(dgvHistoChq, "Cheques", "id_chq");
            else
                DeleteHis(dgvHistoChq, "Cadeaux", "id_kdo");
        }

        /// <summary>
        /// The SMS grid is the one grid whose deletion uses these table and column names.
        /// </summary>
        private void ctxDeleteSms_Click(object sender, EventArgs e)
        {
            DeleteHis(dgvHistoSms, "Historique", "id_his");
        }

        /// <summary>
        /// These arguments are passed but not used, because general history rows are deleted
        /// through the client object.
        /// </summary>
        private void ctxDeleteHis_Click(object sender, EventArgs e)
        {
            DeleteHis(dgvHisto, "Historique", "id_his");
        }

        /// <summary>
        /// Each grid hands its mouse-down event to DataGridViewGen.SelectRowRightClick. The delete
        /// handlers act on SelectedRows, so the selection left by that call is what gets deleted.
        /// </summary>
        private void dgvHisto_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewGen.SelectRowRightClick(dgvHisto, e);
        }

        private void dgvHistoChq_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewGen.SelectRowRightClick(dgvHistoChq, e);
        }

        private void dgvHistoSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewGen.SelectRowRightClick(dgvHistoSms, e);
        }
        #endregion
    }
}
