/*
 * Shows one loyalty client's history in three grids: scored history entries, cheques merged with
 * gifts, and SMS and mail sends. The Load event runs InitLoad, which applies the user's delete
 * right, fills every grid through InitHistoriques and then shows the calling client sheet. A
 * right-click selects the row under the mouse through DataGridViewGen, and the grid's menu item
 * passes that grid to DeleteHis. DeleteHis sends history rows to DelHistorique, which takes back
 * their points and hides them, and deletes other rows outright before reloading. Closing the form
 * saves its window settings and disposes the session database object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using BeltaRo;

namespace FidelTools
{
    public class FrmHistoriqueClient : Form
    {

        /// <summary>
        /// The calling client sheet. InitLoad shows it once loading ends, and DeleteHis refreshes
        /// its media control after each deletion.
        /// </summary>
        private FicheClient.frmFicheClient _frm_org;
        /// <summary>
        /// Supplies the Code that every query filters on and the loyalty settings used to price a
        /// reversal.
        /// </summary>
        private Client _client;
        /// <summary>
        /// Its IsDepense and IsPassage flags choose the type filter of the main history query.
        /// </summary>
        private Fidelite _fid;
        /// <summary>
        /// Set only in InitLoad. FormClosing calls it, so the form must have loaded before it
        /// closes.
        /// </summary>
        private Fenetres _fenetre;

        private DataGridView dgvHisto;
        private DataGridView dgvHistoChq;
        private Label label1;
        private ContextMenuStrip ctxMenuHisChq;
        private ToolStripMenuItem ctxDeleteChq;
        private Label label2;
        private DataGridView dgvHistoSms;
        private ContextMenuStrip ctxMenuHisSms;
        private ToolStripMenuItem ctxDeleteSms;
        private ContextMenuStrip ctxMenuHis;
        private ToolStripMenuItem ctxDeleteHis;
        private Panel pnlMediasAll;
        private Panel panel1;
        private Splitter splitter1;
        private Panel pnlChq;
        private Panel panel2;
        private Splitter splitter2;

        /// <summary>
        /// Nothing is read from the database here. The grids are filled when the Load event fires.
        /// </summary>
        public FrmHistoriqueClient(Client Client, FicheClient.frmFicheClient FrmNouveau)
        {
            InitializeComponent();

            _client = Client;
            _fid = _client.Fidelite;
            _frm_org = FrmNouveau;
        }

        private void FrmHistoriqueClient_Load(object sender, EventArgs e)
        {
            InitLoad();
        }

        /// <summary>
        /// Reverses one history entry. Its points and balance are subtracted from the client, and
        /// the entry is hidden rather than deleted. ShowMessage is false when the caller has
        /// already confirmed a whole selection.
        /// </summary>
        private void DelHistorique(string IdHistorique, bool ShowMessage = true)
        {
            try
            {
                // Stays -1 only when valeur_his does not parse as a number.
                int val_pts = -1;
                float val_solde = 0;

                long id_his;
                // A non-numeric id returns without a message or any database change.
                if (!long.TryParse(IdHistorique, out id_his)) return;
                // The query is built from the parsed long, so only digits reach the SQL text.
                string query_his = "SELECT * FROM Historique WHERE id_his = " + id_his.ToString();
                DataRow drow = mySession.Cbdd.GetDataRow(query_his);
                // An id with no matching row returns silently.
                if (drow == null) return;
                float fl_val_his = -1;
                // The cast truncates, so a stored value of 12.7 removes 12 points.
                if (float.TryParse(drow["valeur_his"].ToString(), out fl_val_his)) val_pts = (int)fl_val_his;
                // TryParse sets the value to 0 on failure, so an unreadable solde_his debits no
                // euros unless the -1 rule below applies.
                float.TryParse(drow["solde_his"].ToString(), out val_solde);
                // A stored balance of -1 means it is derived from the points. For example, 20
                // points at a PointsVersEuros of 0.05 debits 1 euro.
                if (val_solde == -1) val_solde = val_pts * _client.Fidelite.PointsVersEuros;

                // The database is only touched after this prompt. Answering No leaves everything
                // unchanged.
                if (ShowMessage && MessageBox.Show("Êtes-vous sûr de vouloir annuler la dernière dépense de ce client ?\nPoints enlevés: " + val_pts.ToString() + "\nEuros débités: " + val_solde.ToString(), "Attention", MessageBoxButtons.YesNo) == DialogResult.No) return;

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Parameters.Add(new SqlParameter("@pts", val_pts));
                    cmd.Parameters.Add(new SqlParameter("@solde", val_solde));
                    cmd.Parameters.Add(new SqlParameter("@id", _client.Code));
                    cmd.Parameters.Add(new SqlParameter("@idhis", IdHistorique));
                    // need_sync_cli is set to 1 so the changed client is picked up for
                    // synchronisation.
                    cmd.Parameters.Add(new SqlParameter("@sync", 1));
                    cmd.CommandText = "UPDATE clients SET points_cli=points_cli-@pts, solde_cli=solde_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";

                    // Entry records draw on the separate entree counters. Every other type debits
                    // the main points and balance.
                    Fidelite.TypeHis type_his = (Fidelite.TypeHis)int.Parse(drow["type_his"].ToString());
                    if (type_his == Fidelite.TypeHis.Entree) cmd.CommandText = "UPDATE clients SET points_entree_cli=points_entree_cli-@pts, solde_entree_cli=solde_entree_cli-@solde, need_sync_cli=@sync WHERE id_cli=@id";
                    // int.Parse above throws on a non-numeric type_his before any command runs, so
                    // the catch logs it and nothing is written.
                    mySession.Cbdd.ExecuteCommand(cmd);
                    // This runs after the subtraction, so a debit larger than the balance leaves
                    // points_cli or solde_cli at 0 instead of negative. The same command and
                    // parameters are reused, so @id still names this client.
                    cmd.CommandText = "UPDATE clients SET points_cli= 0 WHERE points_cli < 0 AND id_cli=@id;UPDATE clients SET solde_cli = 0 WHERE solde_cli < 0 AND id_cli=@id";
                    mySession.Cbdd.ExecuteCommand(cmd);
                    // The row is kept with hide_media=1. InitHistoriques only lists hide_media =
                    // 0, so it drops from the main grid.
                    cmd.CommandText = "UPDATE historique SET hide_media=1 WHERE id_his=@idhis";
                    mySession.Cbdd.ExecuteCommand(cmd);
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged. The user and the caller get no message and no result.
                mySession.Error.WriteError("Client.DelHistorique", ex);
            }
        }

        /// <summary>
        /// Deletes every selected row of one grid after a single confirmation, then reloads this
        /// form and the caller's media control. Cells[0] must hold the row id.
        /// </summary>
        private void DeleteHis(DataGridView dgv, string TableName, string Index)
        {
            try
            {
                // With nothing selected the user is told and no query runs.
                if (dgv.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Aucune ligne n'a été sélectionnée", "Attention");
                    return;
                }
                string msg = "";
                if (dgv.SelectedRows.Count == 1)
                {
                    DataGridViewRow row_del = dgv.SelectedRows[0];
                    // Columns 1 to 3 give a readable label for the confirmation.
                    string libelle = row_del.Cells[1].Value.ToString() + " - " + row_del.Cells[2].Value.ToString() + " - " + row_del.Cells[3].Value.ToString();
                    msg = "Voulez-vous supprimer cette ligne : " + Environment.NewLine + libelle + " ?";
                }
                else
                    msg = "Voulez-vous supprimer ces lignes ?";

                if (MessageBox.Show(msg, "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // Each selected row is handled in turn under the one confirmation above, which is
                // why DelHistorique is called with ShowMessage false.
                foreach (DataGridViewRow dRow in dgv.SelectedRows)
                {
                    // SMS, mail, cheque and gift rows are deleted outright. Main history rows go
                    // through DelHistorique so their points and balance are reversed.
                    if (dgv == dgvHistoSms || dgv == dgvHistoChq)
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            // The caller's table and key are defaults. For the cheque grid they
                            // are chosen again for every row, so a selection mixing cheques and
                            // gifts deletes each row from its own table.
                            string table = TableName, index = Index;
                            if (dgv == dgvHistoChq)
                            {
                                bool isChq = dRow.Cells["Source"].Value.ToString() == "Chèque";
                                table = isChq ? "Cheques" : "Cadeaux";
                                index = isChq ? "id_chq" : "id_kdo";
                            }
                            // Table and key names come only from constants in this class. The row
                            // id goes in as a parameter.
                            cmd.CommandText = "DELETE FROM " + table + " WHERE " + index + " = @id";
                            cmd.Parameters.Add(new SqlParameter("@id", dRow.Cells[0].Value));
                            mySession.Cbdd.ExecuteCommand(cmd);
                        }
                    }
                    else
                    {
                        DelHistorique(dRow.Cells[0].Value.ToString(), false);
                    }
                }

                // The reload runs once, after every selected row has been processed.
                InitHistoriques();
                // Refreshes the caller's media control for all history types so it matches the
                // rows that were removed.
                _frm_org.ctlMedias.InitControle(_client.Code.ToString(), TypeHis.Tous);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur dans la suppression du chèque.", "Attention");
                // A failure partway through the loop leaves the earlier rows deleted. The grids
                // are not reloaded.
                mySession.Error.WriteError("FrmHistorique.DeleteHis", ex);
            }
        }

        /// <summary>
        /// Reloads the three grids. Headers and widths are set by position, so each SELECT must
        /// keep its column order.
        /// </summary>
        private void InitHistoriques()
        {
            // Grids are unbound first, so a query that fails leaves them empty rather than showing
            // old rows.
            dgvHisto.DataSource = null;
            dgvHistoChq.DataSource = null;
            dgvHistoSms.DataSource = null;

            try
            {
                // The type filter follows the program's flags. Spending alone keeps types up to
                // Depense, passage alone up to Passage, both add Entree to the spending range, and
                // neither applies no type filter.
                string query = "SELECT id_his, date_his,type_his, infos_his as Objet, infos_his, utilise_his FROM historique WHERE client_his=" + _client.Code.ToString() +
                  " AND hide_media = 0 " +
                  (_fid.IsDepense && !_fid.IsPassage ? "AND type_his <= " + ((int)Fidelite.TypeHis.Depense).ToString() + " " : "") +
                  (!_fid.IsDepense && _fid.IsPassage ? "AND type_his <= " + ((int)Fidelite.TypeHis.Passage).ToString() + " " : "") +
                  (_fid.IsDepense && _fid.IsPassage ? "AND (type_his <= " + ((int)Fidelite.TypeHis.Depense).ToString() + " OR type_his = " + ((int)Fidelite.TypeHis.Entree).ToString() + ") " : "") + 
                  " ORDER BY date_his DESC;";

                // The header and width code below indexes columns 0 to 5, so the table must carry
                // all six selected columns.
                DataTable dt = mySession.Cbdd.GetDataTableEnvenEmpty(query);
                dgvHisto.DataSource = dt;
                // The same counter walks the columns twice, once for headers and once for widths,
                // and is reset before each pass.
                int i = 0;
                dgvHisto.Columns[i++].HeaderText = "Id";
                dgvHisto.Columns[i++].HeaderText = "Date";
                dgvHisto.Columns[i++].HeaderText = "-";
                dgvHisto.Columns[i++].HeaderText = "Objet";
                dgvHisto.Columns[i++].HeaderText = "Infos";
                dgvHisto.Columns[i++].HeaderText = "Utilisé";

                i = 0;
                // The id and type columns are hidden but still read: Cells[0] by DeleteHis and
                // Cells[2] by the label loop below.
                dgvHisto.Columns[i++].Visible = false;
                dgvHisto.Columns[i++].Width = 115;
                dgvHisto.Columns[i++].Visible = false;
                dgvHisto.Columns[i++].Width = 70;
                dgvHisto.Columns[i++].Width = 390;
                dgvHisto.Columns[i++].Width = 40;

                // Binding selects the first row. It is cleared so a delete never acts on a row the
                // user did not pick.
                if (dgvHisto.Rows.Count > 0) dgvHisto.Rows[0].Selected = false;

                foreach (DataGridViewRow dRow in dgvHisto.Rows)
                {
                    // type_his sits in the hidden column 2. Column 3 is a second copy of infos_his
                    // that is overwritten here with the type's label.
                    if (dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Creation).ToString()) dRow.Cells[3].Value = "Création";
                    if (dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Depense).ToString()) dRow.Cells[3].Value = "Dépense";
                    if (dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Passage).ToString()) dRow.Cells[3].Value = "Passage";
                    if (dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Carte).ToString()) dRow.Cells[3].Value = "Visite";
                    if (dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Entree).ToString()) dRow.Cells[3].Value = "Entrée";
                }
                // Strips the campaign prefix from the gift text when it starts with it. With a
                // 5-character prefix, the text is read from character 6 onward.
                string rad_cad = "CAST(CASE WHEN SUBSTRING (cadeau_chq, 1, " + mySession.Common.RAD_SQL_CAMPAGNES.Length + ") LIKE '" + mySession.Common.RAD_SQL_CAMPAGNES + "' THEN SUBSTRING (cadeau_chq, " + (mySession.Common.RAD_SQL_CAMPAGNES.Length + 1) + ", 1000) ELSE cadeau_chq END AS varchar (100)) as cadeau_chq";
                // The literal 'Chèque' tags each cheque row so the grid can later tell it from a
                // gift.
                query = "SELECT id_chq, date_chq," + rad_cad + ",valeur_chq, utilise_chq, 'Chèque' as Source FROM cheques WHERE client_chq=" + _client.Code.ToString() +
                  " ORDER BY date_chq DESC;";

                DataTable dtEvent = mySession.Cbdd.GetDataTableEnvenEmpty(query);
                // The aliases match the cheques column names because Merge joins columns by name.
                // Gifts are always marked as used.
                query = "SELECT CONVERT (bigint, Id_kdo) AS id_chq, Date_kdo AS date_chq, CONVERT (text, Cadeau_kdo) AS cadeau_chq, CAST (Montant_kdo AS varchar (100)) AS valeur_chq, CONVERT (smallint, 1) as utilise_chq, 'Cadeau' as Source FROM Cadeaux WHERE Client_kdo=" + _client.Code.ToString() +
                  " ORDER BY Date_kdo DESC;";
                
                // After the merge, Source is the only column that tells a cheque row from a gift
                // row.
                dtEvent.Merge(mySession.Cbdd.GetDataTableEnvenEmpty(query));
                dgvHistoChq.DataSource = dtEvent;
                i = 0;
                dgvHistoChq.Columns[i++].HeaderText = "Id";
                dgvHistoChq.Columns[i++].HeaderText = "Date";
                dgvHistoChq.Columns[i++].HeaderText = "Objet";
                dgvHistoChq.Columns[i++].HeaderText = "Valeur";
                dgvHistoChq.Columns[i++].HeaderText = "Utilisé";
                dgvHistoChq.Columns[i++].HeaderText = "Source";
                // Source stays in the data but is hidden. The delete handler reads it to choose
                // the table.
                dgvHistoChq.Columns["Source"].Visible = false;
                
                // Added after the header loop, this bool column lands at index 6 and shows as a
                // checkbox. The raw utilise_chq at index 4 is hidden below.
                dtEvent.Columns.Add("Utilise", typeof(bool));
                // Only the text "1" gives true. 0, any other value or a database null, which
                // prints as empty text, gives false.
                foreach (DataRow dr in dtEvent.Rows)
                {
                    dr["Utilise"] = (dr["utilise_chq"] != null && dr["utilise_chq"].ToString() == "1");
                }

                i = 0;
                // Widths cover indexes 0 to 5. Index 5 is the hidden Source, and the added Utilise
                // column at index 6 keeps the fill sizing.
                dgvHistoChq.Columns[i++].Visible = false;
                dgvHistoChq.Columns[i++].Width = 105;
                dgvHistoChq.Columns[i++].Width = 95;
                dgvHistoChq.Columns[i++].Width = 50;
                dgvHistoChq.Columns[i++].Visible = false;
                dgvHistoChq.Columns[i++].Width = 40;

                // Clears the selection that binding gives to the first row.
                if (dgvHistoChq.Rows.Count > 0) dgvHistoChq.Rows[0].Selected = false;

                // Unlike the main query, this one has no hide_media condition. Deletions in this
                // grid remove the row rather than hide it.
                query = "SELECT id_his, date_his,type_his, infos_his as Media, infos_his, utilise_his FROM historique WHERE client_his=" + _client.Code.ToString() +
                   " AND (type_his = " + ((int)Fidelite.TypeHis.Sms).ToString() + " OR type_his = " + ((int)Fidelite.TypeHis.Mail).ToString() + ") " +
                   "ORDER BY date_his DESC;";

                // dt is reused. The main grid keeps its own table, because its DataSource still
                // refers to it.
                dt = mySession.Cbdd.GetDataTableEnvenEmpty(query);
                dgvHistoSms.DataSource = dt;
                i = 0;
                dgvHistoSms.Columns[i++].HeaderText = "Id";
                dgvHistoSms.Columns[i++].HeaderText = "Date";
                dgvHistoSms.Columns[i++].HeaderText = "Objet";
                dgvHistoSms.Columns[i++].HeaderText = "Média";
                dgvHistoSms.Columns[i++].HeaderText = "Infos";
                dgvHistoSms.Columns[i++].HeaderText = "Utilisé";


                foreach (DataGridViewRow dRow in dgvHistoSms.Rows)
                {
                    // Only SMS and mail types are queried, so anything not SMS is shown as Mail.
                    dRow.Cells[3].Value = dRow.Cells[2].Value.ToString() == ((int)Fidelite.TypeHis.Sms).ToString() ? "SMS" : "Mail";
                    // Removes the campaign marker wherever it appears in the text.
                    dRow.Cells[4].Value = dRow.Cells[4].Value.ToString().Replace("CAMPAGNE:", "");
                }

                i = 0;
                // The type column is hidden once its code has been turned into the Média label in
                // column 3.
                dgvHistoSms.Columns[i++].Visible = false;
                dgvHistoSms.Columns[i++].Width = 115;
                dgvHistoSms.Columns[i++].Visible = false;
                dgvHistoSms.Columns[i++].Width = 90;
                dgvHistoSms.Columns[i++].Width = 300;
                dgvHistoSms.Columns[i++].Width = 40;
                if (dgvHistoSms.Rows.Count > 0) dgvHistoSms.Rows[0].Selected = false;
                
                // Runs last so that each grid's row count reflects the data just bound.
                SetContextMenu(dgvHisto);
                SetContextMenu(dgvHistoChq);
                SetContextMenu(dgvHistoSms);

            }
            catch (Exception ex)
            {
                // Any failure stops the remaining grids from loading. They stay unbound, and the
                // error is only logged.
                mySession.Error.WriteError("Form1.FrmHistoriqueClient_Load", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Order matters: position the form, apply the delete right, load the grids, then show the
        /// caller's form.
        /// </summary>
        public void InitLoad()
        {
            // Wraps this form for centering now and for saving its settings on close.
            _fenetre = new Fenetres(this);
            _fenetre.CenterForm();
            // Only users with del_cli_ok get the delete menu items.
            ctxDeleteChq.Enabled = ctxMenuHisChq.Enabled = ctxDeleteHis.Enabled = ctxDeleteSms.Enabled = mySession.User.del_cli_ok;
            InitHistoriques();
            // Shows the caller's form after this one has its data.
            _frm_org.Show();
        }

        private void FrmHistoriqueClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Relies on _fenetre, which InitLoad set during Load.
            _fenetre.SetFormSettings();
            mySession.Cbdd.Dispose();
        }

        private void ctxMenuHisDelete_Click(object sender, EventArgs e)
        {
            // Unlike DeleteHis, this returns silently when nothing is selected.
            if (dgvHistoChq.SelectedRows.Count == 0) return;
            // DeleteHis reads each selected row's Source to delete it from Cheques or Cadeaux.
            if (dgvHistoChq.SelectedRows[0].Cells["Source"].Value.ToString() == "Chèque")
                DeleteHis(dgvHistoChq, "Cheques", "id_chq");
            else
                DeleteHis(dgvHistoChq, "Cadeaux", "id_kdo");
        }

        /// <summary>
        /// Only ever clears a menu. A grid that has rows keeps whatever menu it already had.
        /// </summary>
        private void SetContextMenu(DataGridView dgv)
        {
            // An empty grid gets no context menu, so delete cannot be opened on nothing.
            if (dgv.Rows.Count == 0)
                dgv.ContextMenuStrip = null;
        }

        private void ctxDeleteSms_Click(object sender, EventArgs e)
        {
            DeleteHis(dgvHistoSms, "Historique", "id_his");
        }

        private void ctxDeleteHis_Click(object sender, EventArgs e)
        {
            DeleteHis(dgvHisto, "Historique", "id_his");
        }

        private void dgvHisto_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
           
        }

        /// <summary>
        /// Handles only dgvHisto. It changes the displayed text, and the bound value keeps its
        /// numeric code.
        /// </summary>
        private void dgvHisto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            
            // RowIndex -1 is the header row, which is left as is.
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 1)
                {
                    if (e.Value != null)
                    {
                        // Each code is compared as text against the enum value. Codes with no
                        // branch here show unchanged.
                        if (e.Value.ToString() == ((int)Fidelite.TypeHis.Visite).ToString())
                        {
                            e.Value = "Visite";
                        }
                        else if (e.Value.ToString() == ((int)Fidelite.TypeHis.Passage).ToString())
                        {
                            e.Value = "Gain au passage";
                        }
                        else if (e.Value.ToString() == "3")
                        {
                            e.Value = "Débit sur carte";
                        }

                        else if (e.Value.ToString() == ((int)Fidelite.TypeHis.Depense).ToString())
                        {
                            e.Value = "Dépense";
                        }
                        else if (e.Value.ToString() == ((int)Fidelite.TypeHis.Sms).ToString())
                        {
                            e.Value = "SMS";
                        }
                        else if (e.Value.ToString() == ((int)Fidelite.TypeHis.Mail).ToString())
                        {
                            e.Value = "Mail";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One instance without state serves the right-click selection of all three grids.
        /// </summary>
        DataGridViewGen _datagridview = new DataGridViewGen();
        /// <summary>
        /// Owns the three context menus and releases them in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Selection happens on mouse down, before the context menu opens, so DeleteHis sees the
        /// row that was clicked.
        /// </summary>
        private void dgvHisto_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _datagridview.SelectRowRightClick(dgvHisto, e);
        }

        private void dgvHistoChq_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _datagridview.SelectRowRightClick(dgvHistoChq, e);
        }

        private void dgvHistoSms_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            _datagridview.SelectRowRightClick(dgvHistoSms, e);
        }

        /// <summary>
        /// Disposing the container also disposes the context menus created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out dgvHisto at the top, splitter2 under it, and pnlMediasAll filling the rest,
        /// with the cheque panel on the left, splitter1, then the SMS panel. Controls are added in
        /// reverse docking order so each docked control takes its space in turn. Each grid gets its
        /// own context menu and right-click handler. Only dgvHisto gets the formatting and painting
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dgvHisto = new DataGridView();
            ctxMenuHis = new ContextMenuStrip(components);
            ctxDeleteHis = new ToolStripMenuItem();
            dgvHistoChq = new DataGridView();
            ctxMenuHisChq = new ContextMenuStrip(components);
            ctxDeleteChq = new ToolStripMenuItem();
            label1 = new Label();
            label2 = new Label();
            dgvHistoSms = new DataGridView();
            ctxMenuHisSms = new ContextMenuStrip(components);
            ctxDeleteSms = new ToolStripMenuItem();
            pnlMediasAll = new Panel();
            panel1 = new Panel();
            splitter1 = new Splitter();
            pnlChq = new Panel();
            panel2 = new Panel();
            splitter2 = new Splitter();
            ((ISupportInitialize)dgvHisto).BeginInit();
            ctxMenuHis.SuspendLayout();
            ((ISupportInitialize)dgvHistoChq).BeginInit();
            ctxMenuHisChq.SuspendLayout();
            ((ISupportInitialize)dgvHistoSms).BeginInit();
            ctxMenuHisSms.SuspendLayout();
            pnlMediasAll.SuspendLayout();
            panel1.SuspendLayout();
            pnlChq.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // dgvHisto
            // 
            dgvHisto.AllowUserToAddRows = false;
            dgvHisto.AllowUserToDeleteRows = false;
            dgvHisto.AllowUserToResizeRows = false;
            dgvHisto.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvHisto.BackgroundColor = Color.WhiteSmoke;
            dgvHisto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHisto.ContextMenuStrip = ctxMenuHis;
            dgvHisto.Dock = DockStyle.Top;
            dgvHisto.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvHisto.Location = new Point(0, 0);
            dgvHisto.Name = "dgvHisto";
            dgvHisto.RowHeadersVisible = false;
            dgvHisto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvHisto.Size = new Size(674, 254);
            dgvHisto.TabIndex = 0;
            dgvHisto.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvHisto_CellFormatting);
            dgvHisto.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvHisto_CellMouseDown);
            dgvHisto.CellPainting += new DataGridViewCellPaintingEventHandler(dgvHisto_CellPainting);
            // 
            // ctxMenuHis
            // 
            ctxMenuHis.Items.AddRange(new ToolStripItem[] { ctxDeleteHis });
            ctxMenuHis.Name = "ctxMenuHis";
            ctxMenuHis.ShowImageMargin = false;
            ctxMenuHis.Size = new Size(180, 26);
            // 
            // ctxDeleteHis
            // 
            ctxDeleteHis.Name = "ctxDeleteHis";
            ctxDeleteHis.Size = new Size(179, 22);
            ctxDeleteHis.Text = "Supprimer cet historique";
            ctxDeleteHis.Click += new EventHandler(ctxDeleteHis_Click);
            // 
            // dgvHistoChq
            // 
            dgvHistoChq.AllowUserToAddRows = false;
            dgvHistoChq.AllowUserToDeleteRows = false;
            dgvHistoChq.AllowUserToResizeColumns = false;
            dgvHistoChq.AllowUserToResizeRows = false;
            dgvHistoChq.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvHistoChq.BackgroundColor = Color.White;
            dgvHistoChq.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHistoChq.ContextMenuStrip = ctxMenuHisChq;
            dgvHistoChq.Dock = DockStyle.Fill;
            dgvHistoChq.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvHistoChq.Location = new Point(0, 23);
            dgvHistoChq.Name = "dgvHistoChq";
            dgvHistoChq.RowHeadersVisible = false;
            dgvHistoChq.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvHistoChq.Size = new Size(337, 217);
            dgvHistoChq.TabIndex = 1;
            dgvHistoChq.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvHistoChq_CellMouseDown);
            // 
            // ctxMenuHisChq
            // 
            ctxMenuHisChq.Items.AddRange(new ToolStripItem[] { ctxDeleteChq });
            ctxMenuHisChq.Name = "ctxMenuHis";
            ctxMenuHisChq.ShowImageMargin = false;
            ctxMenuHisChq.Size = new Size(156, 26);
            // 
            // ctxDeleteChq
            // 
            ctxDeleteChq.CheckOnClick = true;
            ctxDeleteChq.Name = "ctxDeleteChq";
            ctxDeleteChq.Size = new Size(155, 22);
            ctxDeleteChq.Text = "Supprimer ce media";
            ctxDeleteChq.Click += new EventHandler(ctxMenuHisDelete_Click);
            // 
            // label1
            // 
            label1.BackColor = Color.Gainsboro;
            label1.BorderStyle = BorderStyle.FixedSingle;
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.Maroon;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(337, 23);
            label1.TabIndex = 2;
            label1.Text = "Courriers";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.BackColor = Color.Gainsboro;
            label2.BorderStyle = BorderStyle.FixedSingle;
            label2.Dock = DockStyle.Top;
            label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Maroon;
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Size = new Size(333, 23);
            label2.TabIndex = 4;
            label2.Text = "Sms && Mails";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dgvHistoSms
            // 
            dgvHistoSms.AllowUserToAddRows = false;
            dgvHistoSms.AllowUserToDeleteRows = false;
            dgvHistoSms.AllowUserToResizeColumns = false;
            dgvHistoSms.AllowUserToResizeRows = false;
            dgvHistoSms.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvHistoSms.BackgroundColor = Color.White;
            dgvHistoSms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHistoSms.ContextMenuStrip = ctxMenuHisSms;
            dgvHistoSms.Dock = DockStyle.Fill;
            dgvHistoSms.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvHistoSms.Location = new Point(0, 23);
            dgvHistoSms.Name = "dgvHistoSms";
            dgvHistoSms.RowHeadersVisible = false;
            dgvHistoSms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvHistoSms.Size = new Size(333, 217);
            dgvHistoSms.TabIndex = 5;
            dgvHistoSms.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvHistoSms_CellMouseDown);
            // 
            // ctxMenuHisSms
            // 
            ctxMenuHisSms.Items.AddRange(new ToolStripItem[] { ctxDeleteSms });
            ctxMenuHisSms.Name = "ctxMenuHis";
            ctxMenuHisSms.ShowImageMargin = false;
            ctxMenuHisSms.Size = new Size(156, 26);
            // 
            // ctxDeleteSms
            // 
            ctxDeleteSms.Name = "ctxDeleteSms";
            ctxDeleteSms.Size = new Size(155, 22);
            ctxDeleteSms.Text = "Supprimer ce media";
            ctxDeleteSms.Click += new EventHandler(ctxDeleteSms_Click);
            // 
            // pnlMediasAll
            // 
            pnlMediasAll.Controls.Add(panel1);
            pnlMediasAll.Controls.Add(splitter1);
            pnlMediasAll.Controls.Add(pnlChq);
            pnlMediasAll.Dock = DockStyle.Fill;
            pnlMediasAll.Location = new Point(0, 261);
            pnlMediasAll.Name = "pnlMediasAll";
            pnlMediasAll.Size = new Size(674, 240);
            pnlMediasAll.TabIndex = 6;
            // 
            // panel1
            // 
            panel1.Controls.Add(dgvHistoSms);
            panel1.Controls.Add(label2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(341, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(333, 240);
            panel1.TabIndex = 6;
            // 
            // splitter1
            // 
            splitter1.BackColor = Color.Silver;
            splitter1.Location = new Point(337, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(4, 240);
            splitter1.TabIndex = 1;
            splitter1.TabStop = false;
            // 
            // pnlChq
            // 
            pnlChq.Controls.Add(panel2);
            pnlChq.Dock = DockStyle.Left;
            pnlChq.Location = new Point(0, 0);
            pnlChq.Name = "pnlChq";
            pnlChq.Size = new Size(337, 240);
            pnlChq.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(dgvHistoChq);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(337, 240);
            panel2.TabIndex = 3;
            // 
            // splitter2
            // 
            splitter2.BackColor = Color.Silver;
            splitter2.Dock = DockStyle.Top;
            splitter2.Location = new Point(0, 254);
            splitter2.Name = "splitter2";
            splitter2.Size = new Size(674, 7);
            splitter2.TabIndex = 7;
            splitter2.TabStop = false;
            // 
            // FrmHistoriqueClient
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(674, 501);
            Controls.Add(pnlMediasAll);
            Controls.Add(splitter2);
            Controls.Add(dgvHisto);
            Name = "FrmHistoriqueClient";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Historique du client";
            FormClosing += new FormClosingEventHandler(FrmHistoriqueClient_FormClosing);
            Load += new EventHandler(FrmHistoriqueClient_Load);
            ((ISupportInitialize)dgvHisto).EndInit();
            ctxMenuHis.ResumeLayout(false);
            ((ISupportInitialize)dgvHistoChq).EndInit();
            ctxMenuHisChq.ResumeLayout(false);
            ((ISupportInitialize)dgvHistoSms).EndInit();
            ctxMenuHisSms.ResumeLayout(false);
            pnlMediasAll.ResumeLayout(false);
            panel1.ResumeLayout(false);
            pnlChq.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// A nested helper with no fields, used through the shared _datagridview instance.
        /// </summary>
        public class DataGridViewGen
        {
            /// <summary>
            /// A right-click selects only the clicked row, so the context menu acts on that row. A
            /// click on a header has RowIndex -1, and the catch absorbs the exception it raises.
            /// </summary>
            public void SelectRowRightClick(DataGridView Dgv, DataGridViewCellMouseEventArgs e)
            {
                // Left clicks are ignored here and keep the grid's normal selection, including
                // multi-row selection.
                if (e.Button == MouseButtons.Right)
                {
                    try
                    {
                        Dgv.ClearSelection();
                        Dgv.Rows[e.RowIndex].Selected = true;
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
